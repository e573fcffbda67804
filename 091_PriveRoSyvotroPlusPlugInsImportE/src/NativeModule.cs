using System.Runtime.InteropServices;
using PriveRo.Syvotro.Core.GISCore;

namespace PriveRo.SyvotroPlus.PlugIns.ImportExport.ImportLAStoPoint;

/// <summary>
/// The native module of this mixed assembly: its lost native half (the block buffers, histograms and the LAS reader
/// and layer writer), typed from the importer's calls. They run on its native stand-in, stubs/ImportLAStoPoint.
/// </summary>
internal static unsafe class NativeModule
{
    internal const string ModuleName = "PriveRo.SyvotroPlus.PlugIns.ImportExport.ImportLAStoPoint.dll";

    // Called by the progress and cleanup code.
    [DllImport(ModuleName)] internal static extern uint LasCoorParamsCount(LasCoorParamsBlock* block);
    [DllImport(ModuleName)] internal static extern LasCoorParams** LasCoorParamsAt(LasCoorParamsBlock* block, uint index);
    [DllImport(ModuleName)] internal static extern byte** MpStringAt(MpStringBlock* block, uint index);
    [DllImport(ModuleName)] internal static extern double** AttrMinMaxAt(AttrMinMaxBlock* block, uint index);
    [DllImport(ModuleName)] internal static extern void Delete(LasCoorParams* coorParams);
    [DllImport(ModuleName)] internal static extern void Free(void* memory);
    [DllImport(ModuleName)] internal static extern void ClearLasCoorParams(LasCoorParamsBlock* block);
    [DllImport(ModuleName)] internal static extern void ClearMpStrings(MpStringBlock* block);
    [DllImport(ModuleName)] internal static extern void ClearAttrMinMax(AttrMinMaxBlock* block);
    [DllImport(ModuleName)] internal static extern void DestroyLasCoorParamsBlock(LasCoorParamsBlock* block, uint flags);
    [DllImport(ModuleName)] internal static extern void DestroyMpStringBlock(MpStringBlock* block, uint flags);
    [DllImport(ModuleName)] internal static extern void DestroyHistogram(Histogram* histogram, uint flags);
    [DllImport(ModuleName)] internal static extern void DestroyCacheBlock(CacheBlock* block, uint flags);
    [DllImport(ModuleName)] internal static extern void DestroyTimeBlock(TimeBlock* block, uint flags);
    [DllImport(ModuleName)] internal static extern char* GetString(TaskCharBuffer* text);

    // Called by the import code.
    [DllImport(ModuleName)] internal static extern TaskDescriptionHandle* NewTaskDescription();
    [DllImport(ModuleName)] internal static extern void DestroyTaskDescription(TaskDescriptionHandle* text, uint flags);
    [DllImport(ModuleName)] internal static extern PointLAS2PointZAttrParameters* NewConversionParameters(int coordinateType, double xPrecision, double yPrecision, int* attributeTypes, double* attributePrecisions, int attributeCount, int packer);
    [DllImport(ModuleName)] internal static extern void DestroyConversionParameters(PointLAS2PointZAttrParameters* parameters, uint flags);
    [DllImport(ModuleName)] internal static extern LasCoorParamsBlock* NewLasCoorParamsBlock(int count);
    [DllImport(ModuleName)] internal static extern MpStringBlock* NewMpStringBlock(int count);
    [DllImport(ModuleName)] internal static extern AttrMinMaxBlock* NewAttrMinMaxBlock(int count);
    [DllImport(ModuleName)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool ImportLasPoints(char* sourceFileName, char* destFileName, GeoCoorSys* coorSys, PrjCoorSys* projection, PointLAS2PointZAttrParameters* parameters, int nCols, int nRows, double startCol, double startRow, double cellCol, double cellRow, [MarshalAs(UnmanagedType.U1)] bool pyramide, [MarshalAs(UnmanagedType.U1)] bool indexing, [MarshalAs(UnmanagedType.U1)] bool indexingZ, [MarshalAs(UnmanagedType.U1)] bool indexingZIntensity, [MarshalAs(UnmanagedType.U1)] bool indexingClass, LasCoorParamsBlock* lcp, MpStringBlock* str, AttrMinMaxBlock* attrMinMax, CacheBlock** cache, TimeBlock** time, Histogram** histogramZ, Histogram** histogramIntensity, double* progress, bool* terminate, TaskDescriptionHandle* taskDescription);
    [DllImport(ModuleName)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool GetLasProjection(char* fileName, GeoCoorSys** coorSys, PrjCoorSys** projection);
}
