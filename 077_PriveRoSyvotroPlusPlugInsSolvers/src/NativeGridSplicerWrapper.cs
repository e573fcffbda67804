using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;
using PriveRo.Syvotro.Core.GISCore;

// The native grid splicer of this mixed assembly and its wrapper functions: the native half, which the DllImport
// lines call. They run on the plain stand-in stubs/ACGridSplicerNet (ESRI ASCII grids).
namespace NativeGridSplicerWrapper
{
    [StructLayout(LayoutKind.Sequential, Size=1), NativeCppClass] internal struct ACGridSplicer { }

    internal static class NativeWrapper
    {
        internal static unsafe class GridSplicerWrapper
        {
            internal const string NativeModule = "PriveRo.SyvotroPlus.PlugIns.Solvers.ACGridSplicerNet.dll";

            [DllImport(NativeModule)] internal static extern double getProgress(ACGridSplicer* splicer);
            [DllImport(NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool terminateCalculation(ACGridSplicer* splicer);
            [DllImport(NativeModule)] internal static extern void* getResult(ACGridSplicer* splicer);
            [DllImport(NativeModule)] internal static extern void EchDelete(ACGridSplicer* splicer);
            [DllImport(NativeModule)] internal static extern ulong size(void* list);
            [DllImport(NativeModule)] internal static extern void** at(void* list, uint index);
            [DllImport(NativeModule)] internal static extern void delete(void* element);
            [DllImport(NativeModule)] internal static extern float getCellSize(ACGridSplicer* splicer);
            [DllImport(NativeModule)] internal static extern float getMinCellSize(ACGridSplicer* splicer);
            [DllImport(NativeModule)] internal static extern int checkGeoCoorSys(GeoCoorSys* coorSys);
            [DllImport(NativeModule)] internal static extern int prjsCompability(PrjCoorSys* gridPrj, GeoCoorSys* gridGeo, GeoCoorSys* geo, PrjCoorSys* prj);
            [DllImport(NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool prjAndCoordSysEq(GeoCoorSys* geo1, GeoCoorSys* geo2);
            [DllImport(NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool prjSysEq(PrjCoorSys* prj1, PrjCoorSys* prj2);
            [DllImport(NativeModule)] internal static extern void releaseGeoCoorSys(GeoCoorSys* coorSys);
            [DllImport(NativeModule)] internal static extern void releasePrjCoorSys(PrjCoorSys* prj);
            // Used by the merge half (ACGridSplicerNet.Merge.cs).
            [DllImport(NativeModule)] internal static extern char* getTaskDescription(ACGridSplicer* splicer);
            [DllImport(NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool getGridInfo(char* fileName, double* cellSize, double* extent, GeoCoorSys** geo, PrjCoorSys** prj);
            [DllImport(NativeModule)] internal static extern ACGridSplicer* newSplicer(int overlapMode, double cellSize, [MarshalAs(UnmanagedType.U1)] bool compress, GeoCoorSys* geo, PrjCoorSys* prj);
            [DllImport(NativeModule)] internal static extern void addGrid(ACGridSplicer* splicer, char* fileName, [MarshalAs(UnmanagedType.U1)] bool needToReproject);
            [DllImport(NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool splice(ACGridSplicer* splicer, char* destFileName);
        }
    }
}
