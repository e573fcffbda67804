using System;
using System.Runtime.InteropServices;

namespace SYVOTRO.Solvers
{
    // The layer side of the storage engine (its lost native half, stubs/Sde): the grid layer the importer writes.
    internal static unsafe class NativeModule
    {
	internal const string Name = "PriveRo.Syvotro.Core.Sde.dll";

	[DllImport(Name)] internal static extern IntPtr CreateGridLayerFile(char* fileName, int cols, int rows, double xll, double yll, double cell, float noData, IntPtr geoCoorSys, IntPtr prjCoorSys);
	[DllImport(Name)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool WriteGridLayerBlock(IntPtr grid, int x, int y, int width, int height, float* buffer, int stride);
	[DllImport(Name)] internal static extern void CloseLayerFile(IntPtr layer);
    }
}
