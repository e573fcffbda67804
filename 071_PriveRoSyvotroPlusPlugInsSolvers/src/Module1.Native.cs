using System.Runtime.InteropServices;
using PriveRo.Syvotro.Core.SpatialAPI;

// The native module of this mixed assembly: its native half (the grid layers the filler reads and writes), which
// the DllImport(NativeModule) lines call; here they run on its native stand-in, stubs/GapFillerBase. The C runtime's heap functions come from msvcrt.dll,
// which Mono maps to the C library.
internal static unsafe class Module1
{
	internal const string NativeModule = "PriveRo.SyvotroPlus.PlugIns.Solvers.GapFillerBase.dll";

	[DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl)] internal static extern void* malloc(ulong size);
	[DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl)] internal static extern void free(void* block);

	[DllImport(NativeModule)] internal static extern void GetGridDescription(SpatialAPI* grid, int* width, int* height, int* tileWidth, int* tileHeight, int* bpp, float* noData);
	[DllImport(NativeModule)] internal static extern SpatialAPI* CreateGridLike(SpatialAPI* grid, char* path);
	[DllImport(NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool ReadGridBlock(SpatialAPI* grid, int x, int y, int width, int height, void* buffer, int stride);
	[DllImport(NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool WriteGridBlock(SpatialAPI* grid, int x, int y, int width, int height, void* buffer, int stride);
	[DllImport(NativeModule)] internal static extern void CloseGrid(SpatialAPI* grid);
}
