using System.Runtime.InteropServices;
using PriveRo.Syvotro.Core.Sde;

// The native module of this mixed assembly: its lost native half (opening the layer and writing the TIFF file), which
// the exporter calls. They run on its native stand-in, stubs/ExportTiff.
internal static unsafe class Module1
{
	internal const string NativeModule = "PriveRo.SyvotroPlus.PlugIns.ImportExport.ExportTiff.dll";

	[DllImport(NativeModule)] internal static extern ACLayer* OpenLayer(char* fileName);
	[DllImport(NativeModule)] internal static extern void CloseLayer(ACLayer* layer);
	[DllImport(NativeModule)] internal static extern void GetGridSize(ACLayer* layer, int* width, int* height);
	[DllImport(NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool WriteTiff(ACLayer* layer, char* fileName, ushort width, ushort length, ushort samplesPerPixel, ushort bitsPerSample, ushort photometric, ushort sampleFormat, ushort* red, ushort* green, ushort* blue, int sizeColors, double* progress, bool* terminate);
}
