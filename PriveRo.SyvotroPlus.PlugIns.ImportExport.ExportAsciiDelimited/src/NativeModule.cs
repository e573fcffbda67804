using System;
using System.Runtime.InteropServices;

namespace PriveRo.SyvotroPlus.PlugIns.ImportExport.ExportAsciiDelimited
{
    // The layer side of the storage engine (its lost native half, stubs/Sde): the point layer the exporter reads.
    internal static unsafe class NativeModule
    {
	internal const string Name = "PriveRo.Syvotro.Core.Sde.dll";

	[DllImport(Name)] internal static extern IntPtr OpenLayerFile(char* fileName);
	[DllImport(Name)] internal static extern void CloseLayerFile(IntPtr layer);
	[DllImport(Name)] internal static extern int GetLayerFileClass(IntPtr layer);
	[DllImport(Name)] internal static extern ulong GetPointLayerCount(IntPtr layer);
	[DllImport(Name)] internal static extern ulong ReadPointLayerPoints(IntPtr layer, ulong start, ulong count, double* points);
    }
}
