using System;
using System.Runtime.InteropServices;

namespace SYVOTRO.Solvers
{
    // The lost native half of this mixed assembly, which opens the layer and writes the file.
    // These calls do not run here (DllNotFoundException).
    internal static unsafe class NativeModule
    {
	internal const string Name = "PriveRo.SyvotroPlus.PlugIns.ImportExport.ExportLAS.dll";

	[DllImport(Name)] internal static extern IntPtr OpenLayer(char* fileName);
	[DllImport(Name)] internal static extern void CloseLayer(IntPtr layer);
	[DllImport(Name)] internal static extern ulong GetExportSize(IntPtr layer);
	[DllImport(Name)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool ExportLayer(IntPtr layer, char* destFileName, IntPtr geoCoorSys, IntPtr prjCoorSys, double* progress, bool* terminate);
    }
}
