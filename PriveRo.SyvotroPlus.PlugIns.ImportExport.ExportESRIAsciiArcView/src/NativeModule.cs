using System;
using System.Runtime.InteropServices;

namespace SYVOTRO.Solvers
{
    // The layer side of the storage engine (its lost native half, stubs/Sde): the grid layer the exporter reads.
    internal static unsafe class NativeModule
    {
	internal const string Name = "PriveRo.Syvotro.Core.Sde.dll";

	[DllImport(Name)] internal static extern IntPtr OpenLayerFile(char* fileName);
	[DllImport(Name)] internal static extern void CloseLayerFile(IntPtr layer);
	[DllImport(Name)] internal static extern int GetLayerFileClass(IntPtr layer);
	[DllImport(Name)] internal static extern void GetGridLayerDescription(IntPtr grid, int* cols, int* rows, double* xll, double* yll, double* cell, float* noData);
	[DllImport(Name)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool ReadGridLayerBlock(IntPtr grid, int x, int y, int width, int height, float* buffer, int stride);
    }
}
