using System;
using System.Runtime.InteropServices;

namespace PriveRo.Syvotro.Core.SdeBridge
{
	public partial class QueryNet
	{
//=============================================================================
//  Holders
//=============================================================================

/// <summary>
/// Drops every managed holder and the native systems and ids kept for the query, then empties
/// the query's data when there is a query.
/// </summary>
unsafe public void Clear()
{
    userTag = null;
    userTagData = null;
    objectsForDraw = null;
    infoLayerList = null;
    legendInfo = null;
    thematicMapping = null;
    layerTables = null;
    tableRows = null;
    styleNet = null;
    fenceSetListNet = null;
    layerPreview = null;
    objectList = null;
    fieldDescriptionLists = null;
    semanticArrayHeaderNet = null;
    semanticArray = null;
    themeString = null;
    themesTypes = null;
    gridLocators = null;
    gridAttributes = null;
    sectionBitmaps = null;
    styleNetList = null;
    coorSys = null;
    projection = null;
    extent = null;
    themesNetList = null;
    idsNetList = null;
    inputObjectsNetList = null;
    inputStyleNetList = null;
    stylesIndices = null;
    themesList = null;
    boreholeTablesInfo = null;
    boreholeTables = null;
    semanticArrayTags = null;
    boreholeTablesRelations = null;
    m_LayerCaption = null;
    m_CompositeLayerCaptions = null;
    m_CompositeLayerRelationships = null;
    m_JaggeCellSizeList = null;
    storageTypeDescriptionList = null;
    m_TINModel = IntPtr.Zero;

    if (ids != null)
        Module1.ReleaseIdBuffer(ids);
    ids = null;
    if (tsids != null)
        Module1.ReleaseTsIdBuffer(tsids);
    tsids = null;
    if (tsrecords != null)
        Module1.ReleaseTsRecordBuffer(tsrecords);
    tsrecords = null;
    if (geoCoorSystems != null)
        Module1.ReleaseGeoCoorSysBuffer(geoCoorSystems);
    geoCoorSystems = null;
    if (prjCoorSystems != null)
        Module1.ReleasePrjCoorSysBuffer(prjCoorSystems);
    prjCoorSystems = null;

    if (query != null)
    {
        this.ClearInputData();
        this.ClearOutputData();
    }
}

/// <summary>
/// Keeps a native geographic system made for this query until Clear, so the query can use it.
/// </summary>
unsafe private void KeepGeoCoorSys(PriveRo.Syvotro.Core.GISCore.GeoCoorSys* coorSys)
{
    if (geoCoorSystems == null)
        geoCoorSystems = Module1.NewGeoCoorSysBuffer();
    Module1.AddToGeoCoorSysBuffer(geoCoorSystems, coorSys);
}

/// <summary>
/// Keeps a native projection made for this query until Clear, so the query can use it.
/// </summary>
unsafe private void KeepPrjCoorSys(PriveRo.Syvotro.Core.GISCore.PrjCoorSys* projection)
{
    if (prjCoorSystems == null)
        prjCoorSystems = Module1.NewPrjCoorSysBuffer();
    Module1.AddToPrjCoorSysBuffer(prjCoorSystems, projection);
}

//=============================================================================
//  Input data
//=============================================================================

unsafe public void AddFlag(DataType dataType, [MarshalAs(UnmanagedType.U1)] bool flag)
{
    bool value = flag;
    this.AddInputData(unchecked((int)dataType), &value, 1);
}

/// <summary>
/// The id is kept with the query's ids until Clear, so the query can use it.
/// </summary>
unsafe public void AddID(int layerID, int mapID, ulong objectID, uint subObjectID)
{
    if (ids == null)
        ids = Module1.NewIdBuffer();
    PriveRo.Syvotro.Core.GISCore.ATID* id = Module1.AddToIdBuffer(ids, layerID, mapID, objectID, subObjectID);
    this.AddInputData((int)DataType.DTID, id);
}

/// <summary>
/// A locator is passed as its coordinates, x, y and z, which the query copies.
/// </summary>
unsafe public void AddLocator(double x, double y, double z)
{
    double* locator = stackalloc double[3];
    locator[0] = x;
    locator[1] = y;
    locator[2] = z;
    this.AddInputData((int)DataType.DTLocatorZ, locator, 3 * sizeof(double));
}

unsafe public void AddLocator(double x, double y)
{
    double* locator = stackalloc double[2];
    locator[0] = x;
    locator[1] = y;
    this.AddInputData((int)DataType.DTLocator, locator, 2 * sizeof(double));
}

/// <summary>
/// An extent is passed as left, bottom, right, top, zMin and zMax, which the query copies.
/// </summary>
unsafe public void AddExtent(double left, double bottom, double right, double top, double zMin, double zMax)
{
    double* box = stackalloc double[6];
    box[0] = left;
    box[1] = bottom;
    box[2] = right;
    box[3] = top;
    box[4] = zMin;
    box[5] = zMax;
    this.AddInputData((int)DataType.DTExtent, box, 6 * sizeof(double));
}

//=============================================================================
//  Output data
//=============================================================================

[return: MarshalAs(UnmanagedType.U1)]
unsafe public bool GetNearestLocator(ref double x, ref double y, ref double z)
{
    double* locator = (double*)this.GetOutputData((int)DataType.DTGetNearestLocator);
    if (locator == null)
        return false;
    x = locator[0];
    y = locator[1];
    z = locator[2];
    return true;
}

[return: MarshalAs(UnmanagedType.U1)]
public bool GetNearestLocator(ref double x, ref double y)
{
    double z = 0;
    return this.GetNearestLocator(ref x, ref y, ref z);
}

[return: MarshalAs(UnmanagedType.U1)]
unsafe public bool GetNoValue(int nMap, ref double noValue)
{
    double* value = (double*)this.GetOutputData((int)DataType.DTNoValue, nMap);
    if (value == null)
        return false;
    noValue = *value;
    return true;
}

[return: MarshalAs(UnmanagedType.U1)]
unsafe public bool GetNoValue(int nMap, ref float noValue)
{
    float* value = (float*)this.GetOutputData((int)DataType.DTNoValue, nMap);
    if (value == null)
        return false;
    noValue = *value;
    return true;
}

/// <summary>
/// The raw no-data value of the map and its size in bytes; zero when the map has none.
/// </summary>
unsafe public IntPtr GetNoValue(int nMap, ref int bytePerAttribute)
{
    uint size = 0;
    void* value = this.GetOutputData((int)DataType.DTNoValue, &size, nMap);
    bytePerAttribute = (value != null) ? (int)size : 0;
    return new IntPtr(value);
}

/// <summary>
/// True when the value equals the map's no-data value of the same size; a value of another type
/// or size never does.
/// </summary>
[return: MarshalAs(UnmanagedType.U1)]
unsafe public bool IsNoValue(int nMap, object value)
{
    int size = 0;
    byte* noValue = (byte*)this.GetNoValue(nMap, ref size).ToPointer();
    if (noValue == null || value == null)
        return false;
    if (value is double)
        return size == sizeof(double) && *(double*)noValue == (double)value;
    if (value is float)
        return size == sizeof(float) && *(float*)noValue == (float)value;
    if (value is int)
        return size == sizeof(int) && *(int*)noValue == (int)value;
    if (value is short)
        return size == sizeof(short) && *(short*)noValue == (short)value;
    if (value is byte)
        return size == sizeof(byte) && *noValue == (byte)value;
    return false;
}

/// <summary>
/// The map's extent, as left, bottom, right, top, zMin and zMax.
/// </summary>
[return: MarshalAs(UnmanagedType.U1)]
unsafe public bool GetExtent(int nMap, ref double left, ref double bottom, ref double right, ref double top, ref double zMin, ref double zMax)
{
    double* box = (double*)this.GetOutputData((int)DataType.DTExtent, nMap);
    if (box == null)
        return false;
    left = box[0];
    bottom = box[1];
    right = box[2];
    top = box[3];
    zMin = box[4];
    zMax = box[5];
    return true;
}

[return: MarshalAs(UnmanagedType.U1)]
public bool GetExtent(int nMap, ref double left, ref double bottom, ref double right, ref double top)
{
    double zMin = 0, zMax = 0;
    return this.GetExtent(nMap, ref left, ref bottom, ref right, ref top, ref zMin, ref zMax);
}

/// <summary>
/// The attribute range of the map, held natively as two floats.
/// </summary>
[return: MarshalAs(UnmanagedType.U1)]
unsafe public bool GetMinMaxAttributes(int nMap, ref double aMin, ref double aMax)
{
    float* range = (float*)this.GetOutputData((int)DataType.DTMinMaxAttributes, nMap);
    if (range == null)
        return false;
    aMin = range[0];
    aMax = range[1];
    return true;
}

/// <summary>
/// The range of the second attribute (A) of the map, which the native query keeps apart from the
/// first.
/// </summary>
[return: MarshalAs(UnmanagedType.U1)]
unsafe public bool GetMinMaxAttributesA(int nMap, ref double aMin, ref double aMax)
{
    double min = 0, max = 0;
    if (!Module1.GetQueryMinMaxAttributesA(query, nMap, &min, &max))
        return false;
    aMin = min;
    aMax = max;
    return true;
}

[return: MarshalAs(UnmanagedType.U1)]
unsafe public bool GetCellSize(int nMap, ref double cellX, ref double cellY, ref double cellZ)
{
    double* size = (double*)this.GetOutputData((int)DataType.DTCellSize, nMap);
    if (size == null)
        return false;
    cellX = size[0];
    cellY = size[1];
    cellZ = size[2];
    return true;
}

[return: MarshalAs(UnmanagedType.U1)]
public bool GetCellSize(int nMap, ref double cellX, ref double cellY)
{
    double cellZ = 0;
    return this.GetCellSize(nMap, ref cellX, ref cellY, ref cellZ);
}

[return: MarshalAs(UnmanagedType.U1)]
unsafe public bool GetTileSize(int nMap, ref double tileX, ref double tileY, ref double tileZ)
{
    double* size = (double*)this.GetOutputData((int)DataType.DTTileSize, nMap);
    if (size == null)
        return false;
    tileX = size[0];
    tileY = size[1];
    tileZ = size[2];
    return true;
}

[return: MarshalAs(UnmanagedType.U1)]
public bool GetTileSize(int nMap, ref double tileX, ref double tileY)
{
    double tileZ = 0;
    return this.GetTileSize(nMap, ref tileX, ref tileY, ref tileZ);
}

[return: MarshalAs(UnmanagedType.U1)]
unsafe public bool GetGridSize(int nMap, ref int height, ref int width, ref int depth)
{
    int* size = (int*)this.GetOutputData((int)DataType.DTGridSize, nMap);
    if (size == null)
        return false;
    height = size[0];
    width = size[1];
    depth = size[2];
    return true;
}

[return: MarshalAs(UnmanagedType.U1)]
public bool GetGridSize(int nMap, ref int height, ref int width)
{
    int depth = 0;
    return this.GetGridSize(nMap, ref height, ref width, ref depth);
}

unsafe public String GetCaption(int nMap)
{
    char* caption = (char*)this.GetOutputData((int)DataType.DTCaption, nMap);
    return (caption != null) ? new string(caption) : null;
}

unsafe public String GetFileName()
{
    char* fileName = (char*)this.GetOutputData((int)DataType.DTFileName);
    return (fileName != null) ? new string(fileName) : null;
}

/// <summary>
/// The jagge's id and scale band, held natively packed: an int and two doubles.
/// </summary>
unsafe public Graph3DJaggeInfo GetGraph3DJaggeInfo(int index)
{
    byte* info = (byte*)this.GetOutputData((int)DataType.DTGraph3DJaggeInfo, index);
    Graph3DJaggeInfo result = new Graph3DJaggeInfo();
    if (info != null)
    {
        result.ID = *(int*)info;
        result.ScaleStart = *(double*)(info + sizeof(int));
        result.ScaleEnd = *(double*)(info + sizeof(int) + sizeof(double));
    }
    return result;
}

/// <summary>
/// The statistics value of the field and whether it is correct: a double and a flag after it.
/// </summary>
[return: MarshalAs(UnmanagedType.U1)]
unsafe public bool GetStatisticsValue(int nField, ref double value, ref bool correct)
{
    byte* statistics = (byte*)this.GetOutputData((int)DataType.DTStatisticsValue, nField);
    if (statistics == null)
        return false;
    value = *(double*)statistics;
    correct = *(statistics + sizeof(double)) != 0;
    return true;
}

[return: MarshalAs(UnmanagedType.U1)]
public bool GetStatisticsValue(int nField, ref double value)
{
    bool correct = false;
    return this.GetStatisticsValue(nField, ref value, ref correct) && correct;
}

[return: MarshalAs(UnmanagedType.U1)]
unsafe public bool GetHistogramObjectsCount(int nField, ref ulong count)
{
    long* value = (long*)this.GetOutputData((int)DataType.DTHistogramObjectsCount, nField);
    if (value == null)
        return false;
    count = (ulong)(*value);
    return true;
}

public ulong GetHistogramObjectsCount(int nField)
{
    ulong count = 0;
    this.GetHistogramObjectsCount(nField, ref count);
    return count;
}

unsafe public Guid GetInputLayerGUID(int index)
{
    Guid* guid = (Guid*)this.GetInputData((int)DataType.DTLayerGUID, index);
    return (guid != null) ? *guid : Guid.Empty;
}

unsafe public String GetInputFileName(int index)
{
    char* fileName = (char*)this.GetInputData((int)DataType.DTFileName, index);
    return (fileName != null) ? new string(fileName) : null;
}
	}
}
