using System;
using System.Runtime.InteropServices;

namespace PriveRo.SyvotroPlus.PlugIns.ImportExport
{
    // The lost native half of this mixed assembly, which reads the source file and writes the layer.
    // These calls do not run here (DllNotFoundException).
    internal static unsafe class NativeModule
    {
	internal const string Name = "PriveRo.SyvotroPlus.PlugIns.ImportExport.ImportTiffCore.dll";

	[DllImport(Name)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool CanImportFile(char* fileName, int parameters, IntPtr geoCoorSys, IntPtr prjCoorSys);
	[DllImport(Name)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool GetImportSize(char* fileName, int parameters, ulong* size);
	[DllImport(Name)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool ImportData(char* sourceFileName, char* destFileName, int parameters, IntPtr geoCoorSys, IntPtr prjCoorSys, double* progress, bool* terminate);
    }
}
