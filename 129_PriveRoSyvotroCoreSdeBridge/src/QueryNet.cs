/*
 * Wraps a native query object so that managed callers can register input items and request output
 * kinds, each keyed by a DataType value, and then read results back through typed getters. Every
 * native entry goes through Module1 together with the query pointer. When an entry holds several
 * items, they are read by index, and the item count comes from a DTDataInt32 item when one exists.
 * Managed results such as bitmaps, tables, styles and object lists are kept in fields, and the
 * matching DTGet* kind is registered with no payload, so one query carries both native and managed
 * state. Dispose calls Clear and then releases the native query once.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using SystemNet = PriveRo.Syvotro.Core.SdeBridge.SystemNet;
using System.Runtime.InteropServices;

namespace PriveRo.Syvotro.Core.SdeBridge
{
	public partial class QueryNet : IDisposable
	{
		/// <summary>
		/// GetQueryStatus casts the raw byte from Module1.GetQueryStatus straight to this enum, so
		/// the numbers must stay as they are; zero is the enum's default.
		/// </summary>
		public enum QueryStatus : byte	{
			QSFail    = 2,
			QSSuccess = 1,
			QSUnknown = 0
		};
		/// <summary>
		/// Set once the first Dispose call has run, so later Dispose calls skip both Clear and
		/// ReleaseQuery.
		/// </summary>
		private bool disposed = false;
		/// <summary>
		/// Native query passed to every Module1 call in this class. Dispose releases it with
		/// Module1.ReleaseQuery and then sets it to null, so any call made after disposal passes
		/// null instead of the released pointer.
		/// </summary>
		unsafe private PriveRo.Syvotro.Core.GISCore.Query* query;
		unsafe private IdBuffer* ids;
		unsafe private TsIdBuffer* tsids;
		unsafe private TsRecordBuffer* tsrecords;
		unsafe private GeoCoorSysBuffer* geoCoorSystems;
		unsafe private PrjCoorSysBuffer* prjCoorSystems;
		/// <summary>
		/// GetInputDrawParameters returns this field as it stands.
		/// </summary>
		private DrawParameters drawParameters;
		/// <summary>
		/// GetInputInfoToolParameters returns this field as it stands.
		/// </summary>
		private InfoToolParameters infoToolParameters;
		/// <summary>
		/// SetUserTag sets this and registers DTGetUserTag; GetUserTag reads it back.
		/// </summary>
		private TagMapNet userTag = null;
		/// <summary>
		/// SetUserTagData sets this and registers DTUserTagData; GetUserTagData returns the same
		/// array reference.
		/// </summary>
		private byte[] userTagData = null;
		/// <summary>
		/// ClearOutputData resets this to null. It is the only managed result field that
		/// ClearOutputData touches, so every other Set* value outlives an output clear.
		/// </summary>
		private LayerObjectsForDrawNet					objectsForDraw = null;
		private ACLayerInfoNetList						infoLayerList = null;
		private LegendParameters						legendInfo = null;
		private ThematicMappingNet						thematicMapping = null;
		/// <summary>
		/// Per-table structures keyed by ACTSIDNet, set by SetLayerTableStructure and returned
		/// unchanged by GetLayerTableStructure.
		/// </summary>
		private Dictionary<ACTSIDNet, ACLayerTableStructure> layerTables = null;
		private System.Data.DataTable					tableRows = null;
		private BaseStyleNet styleNet = null;
		private FenceSetListNet fenceSetListNet = null;
		/// <summary>
		/// Written by SetLayerPreview and by both AddLayerPreview overloads. The IntPtr overload
		/// sets it to null, so GetLayerPreview only ever returns a bitmap passed by a
		/// managed-bitmap call.
		/// </summary>
		private System.Drawing.Bitmap layerPreview = null;
		/// <summary>
		/// Created on the first SetManagedObject call and grows by one entry per call; it stays
		/// null until then.
		/// </summary>
		private List<BaseObjectNet> objectList = null;
		/// <summary>
		/// Flat list holding four consecutive entries per map, in the order all fields, nodes,
		/// arcs, polygons. The GetFieldDescriptionListNet* getters read it at index nMap*4+k; for
		/// example, map 2 polygons is index 2*4+3 = 11.
		/// </summary>
		private List<List<FieldDescriptionInfo>> fieldDescriptionLists = null;
		/// <summary>
		/// Stored by SetSemanticArrayHeaderNet, which registers no output kind for it.
		/// </summary>
		private SemanticArrayHeaderNet semanticArrayHeaderNet = null;
		/// <summary>
		/// Stored by SetSemanticArrayNet, which likewise registers no output kind.
		/// </summary>
		private ArrayList semanticArray = null;
		private string themeString = null;
		private List<ThematicMappingNet.ThemeTypesNet> themesTypes = null;
		private List<LocatorZNet> gridLocators = null;
		private List<float[]>							gridAttributes = null;
		private List<System.Drawing.Bitmap>				sectionBitmaps = null;
		private List<BaseStyleNet>						styleNetList = null;
		/// <summary>
		/// Managed coordinate system set by SetCoorSys and returned by GetCoorSysNet. It is
		/// separate from the native DTGeoCoorSys entry that GetCoorSys converts.
		/// </summary>
		private CoorSys coorSys = null;
		/// <summary>
		/// Managed projection set by SetProjection and returned by GetProjectionNet. It is separate
		/// from the native DTPrjCoorSys entry.
		/// </summary>
		private Projection projection = null;
		/// <summary>
		/// Managed box set by SetExtent and returned by the parameterless GetExtent. The native
		/// per-map extents are read through the GetExtent2D and GetExtent3D paths instead.
		/// </summary>
		private Box2DNet extent = null;
		private List<ThemeNet>							themesNetList = null;
		private List<ATIDNet> idsNetList = null;
		private List<BaseObjectNet>						inputObjectsNetList = null;
		private List<BaseStyleNet>						inputStyleNetList = null;
		/// <summary>
		/// Set by SetStylesIndices and returned by GetStylesIndices.
		/// </summary>
		private List<int> stylesIndices = null;
		private Dictionary<string, string>				themesList = null;
		private Dictionary<string, BoreholeTableInfo>	boreholeTablesInfo = null;
		private Dictionary<string, List<UnmappedNet>>	boreholeTables = null;
		/// <summary>
		/// Tag-to-bytes map set by SetSemanticArrayTags and returned by GetSemanticArrayTags.
		/// </summary>
		private Dictionary<SemanticArrayHeaderNet.TagArrayDefs, byte[]> semanticArrayTags = null;
		private List<BoreholeTablesRelation>			boreholeTablesRelations = null;
		/// <summary>
		/// Set only by AddLayerCaption and read by GetInputLayerCaption; it is never registered in
		/// the native query.
		/// </summary>
		private string									m_LayerCaption = null;
		private List<string>							m_CompositeLayerCaptions = null;
		private List<BoreholeTablesRelation>			m_CompositeLayerRelationships = null;
		/// <summary>
		/// Full cell-size records. GetJaggeCellSizeList projects only CellSizeX from them, while
		/// GetJaggeCellSizeListFull returns the list itself.
		/// </summary>
		private List<JaggeCellSize>						m_JaggeCellSizeList = null;
		/// <summary>
		/// TIN model handle stored by SetTINModel and by AddTINModel, and IntPtr.Zero until then.
		/// Only SetTINModel also registers an output kind.
		/// </summary>
		private IntPtr									m_TINModel = IntPtr.Zero;
		private List<StorageTypeDescription>		storageTypeDescriptionList = null;

		/// <summary>
		/// Leaves every field at its declared default, including the null native query pointer.
		/// </summary>
		public QueryNet()
		{

		}

		/// <summary>
		/// Runs the disposal body and then suppresses finalization of this instance.
		/// </summary>
		public virtual void Dispose()
		{
			this.Dispose( true );
			GC.SuppressFinalize(this);           
		}

/// <summary>
/// Calls Clear before releasing the native query, then sets disposed. A second call finds disposed
/// set and does nothing at all.
/// </summary>
unsafe private void Dispose( [MarshalAs(UnmanagedType.U1)] bool disposing )
{
    if( !this.disposed )
    {
        this.Clear();
            
        // Dispose unmanaged code
        if( query != null )
            Module1.ReleaseQuery(query, 1u);
        query = null;

        this.disposed = true;
    }
}

/// <summary>
/// Input registration takes a data type, a payload pointer and a size. The overload without a size
/// forwards 0 as the size.
/// </summary>
unsafe private void AddInputData(int dataType, void* val, uint size)
{
    Module1.AddInputData(query, dataType, val, size);
}

unsafe private void AddInputData(int dataType, void* val)
{
    Module1.AddInputData(query, dataType, val, 0);
}

/// <summary>
/// Output registration with an explicit payload and size. The shorter overloads forward a size of 0
/// and, in the last form, a null payload.
/// </summary>
unsafe private void AddOutputData(int dataType, void* val, uint size)
{
    Module1.AddOutputData(query, dataType, val, size);
}

unsafe private void AddOutputData(int dataType, void* val)
{
    Module1.AddOutputData(query, dataType, val, 0);
}

/// <summary>
/// Registers only the output kind, with a null pointer and zero size. Every managed Set* method
/// uses this form, because its result lives in a field rather than in native memory.
/// </summary>
unsafe private void AddOutputData(int dataType)
{
    Module1.AddOutputData(query, dataType, null, 0);
}

/// <summary>
/// Reads the untyped DTData input item. The cast needs unchecked because DTData is above
/// int.MaxValue.
/// </summary>
unsafe public void* GetInputData(uint* dataSize)
{
    return GetInputData(unchecked((int)DataType.DTData), dataSize);
}

/// <summary>
/// Returns the first item of an input type and reports how many items the caller should read. The
/// count comes from the DTDataInt32 input item whenever one exists, otherwise it is 1. When
/// dataType is absent, count stays 0 and the method returns null. For example, with DTDataInt32
/// holding 5, count becomes 5.
/// </summary>
unsafe private void* GetInputData(int dataType, ref int count)
{
    count = 0;
    if (Module1.ExistInputDataType(query, dataType))
    {
        // The DTDataInt32 entry is shared by every type, so registering one sets the count
        // reported for any dataType read through this overload.
        if (Module1.ExistInputDataType(query, unchecked((int)DataType.DTDataInt32)))
            count = *((int*)Module1.GetInputData(query, unchecked((int)DataType.DTDataInt32), 0));
        else
            count = 1;

        return (void*)Module1.GetInputData(query, dataType, 0);
    }

    return null;
}

/// <summary>
/// Indexed and sized forms forward straight to Module1. Index 0 is the first item, and the forms
/// without an index use 0.
/// </summary>
unsafe private void* GetInputData(int dataType, uint* size, int index)
{
    return Module1.GetInputData(query, dataType, size, index);
}

unsafe private void* GetInputData(int dataType, int index)
{
    return Module1.GetInputData(query, dataType, index);
}

unsafe private void* GetInputData(int dataType, uint* size)
{
    return Module1.GetInputData(query, dataType, size, 0);
}

unsafe private void* GetInputData(int dataType)
{
    return Module1.GetInputData(query, dataType, 0);
}

/// <summary>
/// Output mirror of the counting input reader. If DTDataInt32 is present among the outputs, its
/// value is the count; otherwise an existing dataType counts as 1, and an absent one gives count 0
/// and null.
/// </summary>
unsafe private void* GetOutputData(int dataType, ref int count)
{
    count = 0;
    if (Module1.ExistOutputDataType(query, dataType))
    {
        if (Module1.ExistOutputDataType(query, unchecked((int)DataType.DTDataInt32)))
            count = *((int*)Module1.GetOutputData(query, unchecked((int)DataType.DTDataInt32), 0));
        else
            count = 1;

        return Module1.GetOutputData(query, dataType, 0);
    }
    else
    {
        return null;
    }
}

/// <summary>
/// Indexed and sized output readers forward directly to Module1 without checking that the entry
/// exists.
/// </summary>
unsafe private void* GetOutputData(int dataType, uint* size, int index)
{
    return Module1.GetOutputData(query, dataType, size, index);
}

unsafe private void* GetOutputData(int dataType, int index)
{
    return Module1.GetOutputData(query, dataType, index);
}

unsafe private void* GetOutputData(int dataType, uint* size)
{
    return Module1.GetOutputData(query, dataType, size, 0);
}

unsafe private void* GetOutputData(int dataType)
{
    return Module1.GetOutputData(query, dataType, 0);
}

/// <summary>
/// Item count for one input type; the public form takes the enum and the private form takes the raw
/// int.
/// </summary>
unsafe public int GetCountInputDataItem(DataType dataType)
{
    return Module1.GetCountInputDataItem(query, (int)dataType);
}

unsafe private int GetCountInputDataItem(int dataType)
{
    return Module1.GetCountInputDataItem(query, dataType);
}

/// <summary>
/// Item count for one output type, with the same public enum and private int pair as the input
/// form.
/// </summary>
unsafe public int GetCountOutputDataItem(DataType dataType)
{
    return Module1.GetCountOutputDataItem(query, (int)dataType);
}

unsafe private int GetCountOutputDataItem(int dataType)
{
    return Module1.GetCountOutputDataItem(query, dataType);
}

/// <summary>
/// Exposes the raw native query. After Dispose it returns null, because Dispose clears the field.
/// </summary>
unsafe public PriveRo.Syvotro.Core.GISCore.Query* GetQuery()
{
    return query;
}

unsafe public void ClearInputData()
{
    Module1.ClearInputData(query);
}

/// <summary>
/// Besides clearing the native outputs, it drops objectsForDraw. All other managed result fields
/// keep their values until overwritten or until Clear runs.
/// </summary>
unsafe public void ClearOutputData()
{
    Module1.ClearOutputData(query);
    objectsForDraw = null;
}

[return: MarshalAs(UnmanagedType.U1)]
unsafe public bool SetQueryStatus()
{
    return Module1.SetQueryStatus(query);
}

/// <summary>
/// Reinterprets the native status byte as QueryStatus without range checking.
/// </summary>
unsafe public QueryStatus GetQueryStatus()
{
    return (QueryStatus)Module1.GetQueryStatus(query);
}

[return: MarshalAs(UnmanagedType.U1)]
unsafe public bool GetResultQueryStatus(DataType dataType)
{
    return Module1.GetResultQueryStatus(query, (int)dataType);
}

[return: MarshalAs(UnmanagedType.U1)]
unsafe public bool ExistOutputDataType(DataType dataType)
{
    return Module1.ExistOutputDataType(query, (int)dataType);
}

unsafe public int GetCountInputDataType()
{
    return Module1.GetCountInputDataType(query);
}

unsafe public DataType GetInputDataType(int index)
{
    return (DataType)Module1.GetInputDataType(query, index);
}

[return: MarshalAs(UnmanagedType.U1)]
unsafe public bool ExistInputDataType(DataType dataType)
{
    return Module1.ExistInputDataType(query, (int)dataType);
}

unsafe public int GetCountOutputDataType()
{
    return Module1.GetCountOutputDataType(query);
}

unsafe public DataType GetOutputDataType(int index)
{
    return (DataType)Module1.GetOutputDataType(query, index);
}

unsafe public byte GetOutputDataTypePriority(int index)
{
    return Module1.GetOutputDataTypePriority(query, index);
}

/// <summary>
/// True only when Module1.IsFlag accepts the type, the input exists, and its first byte is nonzero.
/// The &amp;&amp; chain stops before the pointer is read whenever the entry is missing.
/// </summary>
[return: MarshalAs(UnmanagedType.U1)]
unsafe public bool GetValueFlag(DataType dataType)
{
    return (Module1.IsFlag((int)dataType) && ExistInputDataType(dataType) && (*((byte*)GetInputData((int)dataType)) != 0));
}

[return: MarshalAs(UnmanagedType.U1)]
public static bool IsPointer(DataType dataType)
{
    return Module1.IsPointer((int)dataType);
}

/// <summary>
/// Requests an output kind with an explicit priority byte, which GetOutputDataTypePriority later
/// reports per index.
/// </summary>
unsafe public void AddOutputDataType(DataType dataType, byte priority)
{
    Module1.AddOutputDataType(query, (int)dataType, priority);
}

/// <summary>
/// Uses 255, the largest byte value, as the default priority.
/// </summary>
unsafe public void AddOutputDataType(DataType dataType)
{
    Module1.AddOutputDataType(query, (int)dataType, 255);
}

/// <summary>
/// Keeps the managed box for the parameterless GetExtent and registers DTGetExtent with no payload.
/// </summary>
public void SetExtent(Box2DNet extent)
{
    this.extent = extent;
    this.AddOutputData((int)DataType.DTGetExtent);
}

/// <summary>
/// Converts the managed coordinate system to native memory through ReprojectionNet.CoorSysToU and
/// hands the pointer to KeepGeoCoorSys. It then registers the same pointer as the DTGeoCoorSys
/// output payload.
/// </summary>
unsafe public void SetGeoCoorSys(CoorSys coorSys)
{
    PriveRo.Syvotro.Core.GISCore.GeoCoorSys* gcsys = (PriveRo.Syvotro.Core.GISCore.GeoCoorSys*)ReprojectionNet.CoorSysToU(coorSys).ToPointer();
    this.KeepGeoCoorSys(gcsys);
    this.AddOutputData((int)DataType.DTGeoCoorSys, gcsys);
}

/// <summary>
/// Same path as SetGeoCoorSys for the projection: ProjectionToU, then KeepPrjCoorSys, then the
/// DTPrjCoorSys output.
/// </summary>
unsafe public void SetPrjCoorSys(Projection projection)
{
    PriveRo.Syvotro.Core.GISCore.PrjCoorSys* pcsys = (PriveRo.Syvotro.Core.GISCore.PrjCoorSys*)ReprojectionNet.ProjectionToU(projection).ToPointer();
    this.KeepPrjCoorSys(pcsys);
    this.AddOutputData((int)DataType.DTPrjCoorSys, pcsys);
}

/// <summary>
/// Registers the geographic system before the projection; each half follows its own conversion and
/// keep step.
/// </summary>
public void SetCoorSysProjection(CoorSys coorSys, Projection projection)
{
    SetGeoCoorSys(coorSys);
    SetPrjCoorSys(projection);
}

/// <summary>
/// A null argument returns without registering anything. Otherwise the native UnitAttribute from
/// GetUnitAttribute is passed to AddOutputData and then freed at once through Module1.delete, so
/// this class holds no reference to it afterwards.
/// </summary>
unsafe public void SetUnitAttribute(UnitAttributeNet unitAttributeNet)
{
    if (null == unitAttributeNet)
        return;

    PriveRo.Syvotro.Core.SpatialAPI.UnitAttribute* pua = unitAttributeNet.GetUnitAttribute();
    this.AddOutputData((int)DataType.DTUnitAttribute, pua);
    Module1.delete(pua);
    pua = null;
}

/// <summary>
/// Each Set* method of this form replaces its field and calls AddOutputData for the matching DTGet*
/// kind with no payload. Calling it again overwrites the field and calls AddOutputData again.
/// </summary>
public void SetLayerObjectsForDraw(LayerObjectsForDrawNet objectsForDraw)
{
    this.objectsForDraw = objectsForDraw;
    this.AddOutputData((int)DataType.DTGetObjectsForDraw);
}

public void SetInfoLayerList(ACLayerInfoNetList infoLayerList)
{
    this.infoLayerList = infoLayerList;
    this.AddOutputData((int)DataType.DTGetInfoLayers);
}

public void SetLegendInfo(LegendParameters legendInfo)
{
    this.legendInfo = legendInfo;
    this.AddOutputData((int)DataType.DTGetLegendInfo);
}

public void SetThematicMapping(ThematicMappingNet thematicMapping)
{
    this.thematicMapping = thematicMapping;
    this.AddOutputData((int)DataType.DTGetThematicMapping);
}

/// <summary>
/// Stores the per-table dictionary and registers DTGetTableStructure.
/// </summary>
public void SetLayerTableStructure(Dictionary<ACTSIDNet, ACLayerTableStructure> layerTables)
{
	this.layerTables = layerTables;
	this.AddOutputData( (int)DataType.DTGetTableStructure );
}

public void SetStorageTypeDescriptionList(List<StorageTypeDescription> stdList)
{
    storageTypeDescriptionList = stdList;
    this.AddOutputData((int)DataType.DTGetStorageTypeDescriptionList);
}

/// <summary>
/// The DataTable reference is kept as given; GetTableRows returns the same instance.
/// </summary>
public void SetTableRows(System.Data.DataTable tableRows)
{
    this.tableRows = tableRows;
    this.AddOutputData((int)DataType.DTGetTableRows);
}

public void SetStyleNet(BaseStyleNet styleNet)
{
    this.styleNet = styleNet;
    this.AddOutputData((int)DataType.DTGetStyle);
}

public void SetFenceSetList(FenceSetListNet fenceSetListNet)
{
    this.fenceSetListNet = fenceSetListNet;
    this.AddOutputData((int)DataType.DTGetFencesSetList);
}

/// <summary>
/// Sets the managed preview and requests DTGetLayerPreview. AddLayerPreview writes the same field
/// on the input side.
/// </summary>
public void SetLayerPreview(System.Drawing.Bitmap preview)
{
    layerPreview = preview;
    this.AddOutputData((int)DataType.DTGetLayerPreview);
}

/// <summary>
/// Appends rather than replaces, creating the list on the first call. Each call registers
/// DTGetObjectsNet again, so three calls leave three objects in objectList.
/// </summary>
public void SetManagedObject(BaseObjectNet baseObjectNet)
{
    if (objectList == null)
        objectList = new List<BaseObjectNet>();
    objectList.Add(baseObjectNet);
    this.AddOutputData((int)DataType.DTGetObjectsNet);
}

public void SetUserTag(TagMapNet userTag)
{
    this.userTag = userTag;
    this.AddOutputData((int)DataType.DTGetUserTag);
}

/// <summary>
/// The cast needs unchecked because DTUserTagData is above int.MaxValue.
/// </summary>
public void SetUserTagData(byte[] userTagData)
{
    this.userTagData = userTagData;
    this.AddOutputData(unchecked((int)DataType.DTUserTagData));
}

/// <summary>
/// Appends one list per call. For the nMap*4+k getters to line up, callers must add four lists per
/// map in the order all, nodes, arcs, polygons.
/// </summary>
public void SetFieldDescriptionList(List<FieldDescriptionInfo> fdlNet)
{
	if (null == fieldDescriptionLists)
		fieldDescriptionLists = new List<List<FieldDescriptionInfo>>();
	fieldDescriptionLists.Add(fdlNet);
	this.AddOutputData((int)DataType.DTGetFieldDescriptionList);
}

/// <summary>
/// Only stores the header; unlike most setters, it registers no output kind.
/// </summary>
public void SetSemanticArrayHeaderNet(SemanticArrayHeaderNet header)
{
    this.semanticArrayHeaderNet = header;
}

/// <summary>
/// Only stores the array; no output kind is registered.
/// </summary>
public void SetSemanticArrayNet(ArrayList semanticArray)
{
    this.semanticArray = semanticArray;
}

public void SetThemesTypes(List<ThematicMappingNet.ThemeTypesNet> themesTypes)
{
    this.themesTypes = themesTypes;
    this.AddOutputData((int)DataType.DTGetThemeType);
}

public void SetGridAttributes(List<float[]> gridAttributes)
{
    this.gridAttributes = gridAttributes;
    this.AddOutputData((int)DataType.DTGetGridAttributes);
}

public void SetSectionBitmaps(List<System.Drawing.Bitmap> sectionBitmaps)
{
    this.sectionBitmaps = sectionBitmaps;
    this.AddOutputData((int)DataType.DTGetGridSections);
}

public void SetStyleNetList(List<BaseStyleNet> styleNetList)
{
    this.styleNetList = styleNetList;
    this.AddOutputData((int)DataType.DTGetStyleList);
}

public void SetCoorSys(CoorSys coorSys)
{
    this.coorSys = coorSys;
    this.AddOutputData((int)DataType.DTGetCoorSys);
}

public void SetProjection(Projection projection)
{
    this.projection = projection;
    this.AddOutputData((int)DataType.DTGeProjection);
}

public void SetThemesNetList(List<ThemeNet> themesNetList)
{
    this.themesNetList = themesNetList;
    this.AddOutputData((int)DataType.DTGetThemesNet);
}

/// <summary>
/// The caller chooses which output kind to register, so the same ID list can answer different
/// requests.
/// </summary>
public void SetIdsNetList(List<ATIDNet> idsNetList, int outputDataType)
{
    this.idsNetList = idsNetList;
    this.AddOutputData(outputDataType);
}

/// <summary>
/// Registers an output kind with no managed or native payload.
/// </summary>
public void SetOutputDataItem(int outputDataType)
{
    this.AddOutputData(outputDataType);
}

public void SetStylesIndices(List<int> stylesIndices)
{
    this.stylesIndices = stylesIndices;
    this.AddOutputData((int)DataType.DTGetStyleIndices);
}

public void SetThemesList(Dictionary<string, string> themesList)
{
    this.themesList = themesList;
    this.AddOutputData((int)DataType.DTGetThemesList);
}

public void SetBoreholeTablesInfo(Dictionary<string, BoreholeTableInfo> boreholeTablesList)
{
    this.boreholeTablesInfo = boreholeTablesList;
    this.AddOutputData((int)DataType.DTGetBoreholeTablesInfo);
}

/// <summary>
/// The result type is supplied by the caller rather than fixed here.
/// </summary>
public void SetBoreholeTables(Dictionary<string, List<UnmappedNet>> boreholeTables, int resultType)
{
    this.boreholeTables = boreholeTables;
    this.AddOutputData(resultType);
}

public void SetSemanticArrayTags(Dictionary<SemanticArrayHeaderNet.TagArrayDefs, byte[]> semanticArrayTags)
{
    this.semanticArrayTags = semanticArrayTags;
    this.AddOutputData((int)DataType.DTGetSemanticArrayTags);
}

public void SetBoreholeTablesRelations(List<BoreholeTablesRelation> boreholeTablesRelations)
{
    this.boreholeTablesRelations = boreholeTablesRelations;
    this.AddOutputData((int)DataType.DTGetBoreholeTablesRelationsList);
}

public void SetCompositeLayerCaptions(List<string> layerCaptions)
{
    this.m_CompositeLayerCaptions = layerCaptions;
    this.AddOutputData((int)DataType.DTGetCompositeLayersCaptions);
}

public void SetCompositeLayerRelationships(List<BoreholeTablesRelation> compositeRelationships)
{
    this.m_CompositeLayerRelationships = compositeRelationships;
    this.AddOutputData((int)DataType.DTGetCompositeLayerRelationships);
}

public void SetJaggeCellSizeList(List<JaggeCellSize> jaggeCellSizeList)
{
    this.m_JaggeCellSizeList = jaggeCellSizeList;
    this.AddOutputData((int)DataType.DTGetJaggeCellSizeList);
}

/// <summary>
/// Stores the handle and registers DTGetTINModel. The AddTINModel overload stores the handle
/// without registering anything.
/// </summary>
public void SetTINModel(IntPtr model)
{
	this.m_TINModel = model;
	AddOutputData((int)QueryNet.DataType.DTGetTINModel);
}
//=============================================================================
//  Input data
//=============================================================================
//-----------------------------------------------------------------------------
//  Common
//-----------------------------------------------------------------------------

public void AddFlag(DataType dataType)
{
    // Delegates to the two-argument AddFlag with true.
    this.AddFlag(dataType, true);
}

unsafe public void AddPointer( System.IntPtr pointer )
{
    // The cast needs unchecked because DTPointer is above int.MaxValue.
    this.AddInputData(unchecked((int)DataType.DTPointer), pointer.ToPointer());
}

/// <summary>
/// The ushort size widens to the uint parameter, so a payload size above 65535 cannot be expressed
/// through this call.
/// </summary>
unsafe public void AddArray(IntPtr data, ushort size)
{
    this.AddInputData(unchecked((int)DataType.DTData), data.ToPointer(), size);
}

unsafe public void AddObjectsWhereabout(ObjectsWhereaboutsNet ow)
{
    // Passes the native pointer obtained from the ObjectsWhereaboutsNet wrapper as the
    // DTObjectsWhereabouts input.
    this.AddInputData((int)DataType.DTObjectsWhereabouts, ow.GetObjectsWhereabouts());
}

public void AddID(int layerID, int mapID, ulong objectID)
{
    // Fills the missing sub-object ID with UInt32.MaxValue, 4294967295.
    this.AddID(layerID, mapID, objectID, UInt32.MaxValue);
}

unsafe public void AddID(System.IntPtr id)
{
    this.AddInputData((int)DataType.DTID, id.ToPointer());
}

/// <summary>
/// A null list adds nothing. Null entries are skipped, so the list [a, null, b] adds two IDs, in
/// the order a then b.
/// </summary>
public void AddIdsList(List<ATIDNet> idsNetList)
{
    ATIDNet atId = null;

    if (null == idsNetList)
        return;

    atId = null;
    for (int i = 0; i < idsNetList.Count; i++)
    {
        atId = idsNetList[i];
        if (null == atId)
            continue;
        // Forwards all four ID parts, including the entry's own SubObjectID rather than the
        // UInt32.MaxValue default.
        this.AddID(atId.LayerID, atId.MapID, atId.ObjectID, atId.SubObjectID);
    }
}

/// <summary>
/// The clone flag chooses between DTStyleClone and DTStyle. GetStyle checks DTStyle first when
/// reading back.
/// </summary>
unsafe public void AddStyle(System.IntPtr style, [MarshalAs(UnmanagedType.U1)] bool clone)
{
    if (clone)
        this.AddInputData((int)DataType.DTStyleClone, style.ToPointer());
    else
        this.AddInputData((int)DataType.DTStyle, style.ToPointer());
}

/// <summary>
/// Same clone-flag choice for style lists, between DTStyleListClone and DTStyleList.
/// </summary>
unsafe public void AddStyleList(System.IntPtr styleList, [MarshalAs(UnmanagedType.U1)] bool clone)
{
    if (clone)
        this.AddInputData((int)DataType.DTStyleListClone, styleList.ToPointer());
    else
        this.AddInputData((int)DataType.DTStyleList, styleList.ToPointer());
}

unsafe public void AddStyleCollection(System.IntPtr collection)
{
    this.AddInputData((int)DataType.DTStyleCollection, collection.ToPointer());
}

/// <summary>
/// Converts both managed values to native memory and passes each pointer to its Keep method. It
/// then adds DTGeoCoorSys before DTPrjCoorSys as inputs.
/// </summary>
unsafe public void AddCoorSysProjection( CoorSys coorSys, Projection projection )
{
    PriveRo.Syvotro.Core.GISCore.GeoCoorSys* gcsys = (PriveRo.Syvotro.Core.GISCore.GeoCoorSys*)ReprojectionNet.CoorSysToU(coorSys).ToPointer();
    
    PriveRo.Syvotro.Core.GISCore.PrjCoorSys* pcsys = (PriveRo.Syvotro.Core.GISCore.PrjCoorSys*)ReprojectionNet.ProjectionToU(projection).ToPointer();
    
    this.KeepGeoCoorSys(gcsys);
    this.KeepPrjCoorSys(pcsys);
    
    this.AddInputData((int)DataType.DTGeoCoorSys, gcsys);
    this.AddInputData((int)DataType.DTPrjCoorSys, pcsys);
}

/// <summary>
/// Raw native pointers go in unchanged, with no conversion and no Keep call.
/// </summary>
unsafe public void AddCoorSysProjection( System.IntPtr coorSys, System.IntPtr projection )
{
    this.AddInputData((int)DataType.DTGeoCoorSys, coorSys.ToPointer());
    this.AddInputData((int)DataType.DTPrjCoorSys, projection.ToPointer());
}

unsafe public void AddObject(System.IntPtr obj)
{
    this.AddInputData((int)DataType.DTObject, obj.ToPointer());
}

unsafe public void AddObjectCollection(System.IntPtr collection)
{
    this.AddInputData((int)DataType.DTObjectCollection, collection.ToPointer());
}

/// <summary>
/// Forwards the locator's coordinates to the three-coordinate AddLocator.
/// </summary>
public void AddLocator(LocatorZNet loc)
{
    this.AddLocator(loc.x, loc.y, loc.z);
}

/// <summary>
/// Forwards x and y to the two-coordinate AddLocator.
/// </summary>
public void AddLocator(LocatorNet loc)
{
    this.AddLocator(loc.x, loc.y);
}

/// <summary>
/// A 2D extent is passed on with zMin and zMax both 0. For example, (0, 0, 10, 5) becomes (0, 0,
/// 10, 5, 0, 0).
/// </summary>
public void AddExtent(double left, double bottom, double right, double top)
{
    this.AddExtent(left, bottom, right, top, 0, 0);
}

/// <summary>
/// Passes all six box bounds, including the z range.
/// </summary>
public void AddExtent(Box3DNet box)
{
    this.AddExtent(box.left, box.bottom, box.right, box.top, box.zMin, box.zMax);
}

public void AddExtent(Box2DNet box)
{
    this.AddExtent(box.left, box.bottom, box.right, box.top);
}

/// <summary>
/// The clone flag selects DTLayerClone or DTLayer. GetLayer prefers DTLayer when both exist.
/// </summary>
unsafe public void AddLayer(System.IntPtr layer, [MarshalAs(UnmanagedType.U1)] bool clone)
{
    if (clone)
        this.AddInputData((int)DataType.DTLayerClone, layer.ToPointer());
    else
        this.AddInputData((int)DataType.DTLayer, layer.ToPointer());
}

/// <summary>
/// The clone flag selects DTLayerCloneList or DTLayerList; GetLayerList uses the same order of
/// preference.
/// </summary>
unsafe public void AddLayerList(System.IntPtr layerList, [MarshalAs(UnmanagedType.U1)] bool clone)
{
    if (clone)
        this.AddInputData((int)DataType.DTLayerCloneList, layerList.ToPointer());
    else
        this.AddInputData((int)DataType.DTLayerList, layerList.ToPointer());
}

/// <summary>
/// Passes the parser's native pointer from GetParserUnmanaged.
/// </summary>
unsafe public void AddParserExpression(ParserNet parser)
{
    this.AddInputData((int)DataType.DTParserExpression, parser.GetParserUnmanaged());
}

unsafe public void AddInfoLayers(System.IntPtr info)
{
    this.AddInputData((int)DataType.DTInfoLayers, info.ToPointer());
}

unsafe public void AddExternalSpatialAPI(System.IntPtr api)
{
    this.AddInputData((int)DataType.DTExternalSpatialAPI, api.ToPointer());
}

/// <summary>
/// Unlike SetUnitAttribute, the native pointer from GetUnitAttribute is added as an input and is
/// not deleted here.
/// </summary>
unsafe public void AddUnitAttribute(UnitAttributeNet unit)
{
    this.AddInputData((int)DataType.DTUnitAttribute, unit.GetUnitAttribute());
}

/// <summary>
/// Adds four DTFieldDescriptionList items, in the order whole, nodes, arcs, polygons. This matches
/// the nMap*4+k indexing of the GetFieldDescriptionList* readers; for example, the second map's
/// arcs land at index 1*4+2 = 6.
/// </summary>
unsafe public void AddFieldDescriptionList(IntPtr fdl, IntPtr fdlNodes, IntPtr fdlArcs, IntPtr fdlPolygons)
{
	this.AddInputData((int)DataType.DTFieldDescriptionList, fdl.ToPointer());
	this.AddInputData((int)DataType.DTFieldDescriptionList, fdlNodes.ToPointer());
	this.AddInputData((int)DataType.DTFieldDescriptionList, fdlArcs.ToPointer());
	this.AddInputData((int)DataType.DTFieldDescriptionList, fdlPolygons.ToPointer());
}

/// <summary>
/// Adds a single item, so only the whole-list reader at index nMap*4 is filled for this call.
/// </summary>
unsafe public void AddFieldDescriptionList(IntPtr fdl)
{
	this.AddInputData((int)DataType.DTFieldDescriptionList, fdl.ToPointer());
}

unsafe public void AddProgress(System.IntPtr progress)
{
    this.AddInputData((int)DataType.DTProgress, progress.ToPointer());
}

unsafe public void AddProgressDescription(System.IntPtr descr)
{
    this.AddInputData((int)DataType.DTProgressDescription, descr.ToPointer());
}

unsafe public void AddProgressTerminateFlag(System.IntPtr flag)
{
    this.AddInputData((int)DataType.DTProgressTerminateFlag, flag.ToPointer());
}

/// <summary>
/// Keeps the managed bitmap in the field and registers DTLayerPreview with a null payload, so only
/// the kind is recorded natively.
/// </summary>
unsafe public void AddLayerPreview(System.Drawing.Bitmap preview)
{
    layerPreview = preview;
    this.AddInputData(unchecked((int)DataType.DTLayerPreview), null);
}

/// <summary>
/// Clears the managed bitmap and passes the native preview pointer instead, so GetLayerPreview then
/// returns null.
/// </summary>
unsafe public void AddLayerPreview(System.IntPtr preview)
{
    layerPreview = null;
    this.AddInputData(unchecked((int)DataType.DTLayerPreview), preview.ToPointer());
}

/// <summary>
/// Only stores the caption; nothing is added to the native query.
/// </summary>
public void AddLayerCaption(string caption)
{
	this.m_LayerCaption = caption;
}

/// <summary>
/// Only stores the handle; SetTINModel stores it and also registers DTGetTINModel.
/// </summary>
public void AddTINModel(IntPtr model)
{
	m_TINModel = model;
}
//-----------------------------------------------------------------------------
//  Output
//-----------------------------------------------------------------------------
unsafe public IntPtr GetLayer()
{
    if (this.ExistOutputDataType(DataType.DTLayer))
        return new System.IntPtr((void*)this.GetOutputData((int)DataType.DTLayer));
    else if (this.ExistOutputDataType(DataType.DTLayerClone))
        return new System.IntPtr((void*)this.GetOutputData((int)DataType.DTLayerClone));
    else
        return System.IntPtr.Zero;
}

/// <summary>
/// Same order as GetLayer: DTLayerList first, then DTLayerCloneList, then IntPtr.Zero.
/// </summary>
unsafe public IntPtr GetLayerList()
{
    if (this.ExistOutputDataType(DataType.DTLayerList))
        return new System.IntPtr((void*)this.GetOutputData((int)DataType.DTLayerList));
    else if (this.ExistOutputDataType(DataType.DTLayerCloneList))
        return new System.IntPtr((void*)this.GetOutputData((int)DataType.DTLayerCloneList));
    else
        return System.IntPtr.Zero;
}

/// <summary>
/// DTStyle is read before DTStyleClone; IntPtr.Zero is returned when neither exists.
/// </summary>
unsafe public IntPtr GetStyle()
{
    if (this.ExistOutputDataType(DataType.DTStyle))
        return new System.IntPtr((void*)this.GetOutputData((int)DataType.DTStyle));
    else if (this.ExistOutputDataType(DataType.DTStyleClone))
        return new System.IntPtr((void*)this.GetOutputData((int)DataType.DTStyleClone));
    else
        return System.IntPtr.Zero;
}

/// <summary>
/// DTStyleList is read before DTStyleListClone; IntPtr.Zero is returned when neither exists.
/// </summary>
unsafe public IntPtr GetStyleList()
{
    if (this.ExistOutputDataType(DataType.DTStyleList))
        return new System.IntPtr((void*)this.GetOutputData((int)DataType.DTStyleList));
    else if (this.ExistOutputDataType(DataType.DTStyleListClone))
        return new System.IntPtr((void*)this.GetOutputData((int)DataType.DTStyleListClone));
    else
        return System.IntPtr.Zero;
}

/// <summary>
/// Has no existence check. A missing entry yields a null pointer, which new IntPtr turns into
/// IntPtr.Zero.
/// </summary>
unsafe public IntPtr GetStyleCollection()
{
    return new System.IntPtr((void*)GetOutputData((int)DataType.DTStyleCollection));
}

/// <summary>
/// Reads the nObject-th DTObject output item, where 0 is the first.
/// </summary>
unsafe public IntPtr GetObject_(int nObject)
{
    return new System.IntPtr((void*)GetOutputData((int)DataType.DTObject, nObject));
}

public IntPtr GetObject_()
{
    return this.GetObject_(0);
}

unsafe public IntPtr GetObjectCollection()
{
    return new System.IntPtr((void*)GetOutputData((int)DataType.DTObjectCollection));
}

/// <summary>
/// Looks only at the single nearest-object result and returns IntPtr.Zero without it.
/// </summary>
unsafe public IntPtr GetObjectID()
{
    if (this.ExistOutputDataType(DataType.DTGetNearestObjectID))
        return new System.IntPtr((void*)GetOutputData((int)DataType.DTGetNearestObjectID));
    else
        return System.IntPtr.Zero;
}

/// <summary>
/// Checks the ID outputs in fixed order: objects, cross, all, nearest list, nearest single. If both
/// DTGetObjectsID and DTGetAllObjectsID exist, the first wins. Count comes from the counting
/// reader, meaning DTDataInt32 or else 1, except for the single nearest ID, which sets count to 1
/// directly.
/// </summary>
unsafe public IntPtr GetObjectsID(ref int count)
{
    if (this.ExistOutputDataType(DataType.DTGetObjectsID))
        return new System.IntPtr((void*)GetOutputData((int)DataType.DTGetObjectsID, ref count));
    else if (this.ExistOutputDataType(DataType.DTGetCrossObjectsID))
        return new System.IntPtr((void*)GetOutputData((int)DataType.DTGetCrossObjectsID, ref count));
    else if (this.ExistOutputDataType(DataType.DTGetAllObjectsID))
        return new System.IntPtr((void*)GetOutputData((int)DataType.DTGetAllObjectsID, ref count));
    else if (this.ExistOutputDataType(DataType.DTGetNearestObjectsID))
        return new System.IntPtr((void*)GetOutputData((int)DataType.DTGetNearestObjectsID, ref count));
    else if (this.ExistOutputDataType(DataType.DTGetNearestObjectID))
    {
        count = 1;
        return new System.IntPtr((void*)GetOutputData((int)DataType.DTGetNearestObjectID));
    }
    else
    {
        // With no ID output of any kind, count is set to 0 and IntPtr.Zero is returned.
        count = 0;
        return System.IntPtr.Zero;
    }
}

[return: MarshalAs(UnmanagedType.U1)]
public bool GetNearestLocator(LocatorZNet loc)
{
    // Passes the locator's fields by reference, so the coordinates are written straight into the
    // caller's object.
    return this.GetNearestLocator(ref loc.x, ref loc.y, ref loc.z);
}

[return: MarshalAs(UnmanagedType.U1)]
public bool GetNearestLocator(LocatorNet loc)
{
    return this.GetNearestLocator(ref loc.x, ref loc.y);
}

/// <summary>
/// Builds a fresh locator and returns null when the lookup fails, so callers never see a partly
/// filled one.
/// </summary>
public LocatorNet GetNearestLocator()
{
    LocatorNet aln = null;
    aln = new LocatorNet();
    if (this.GetNearestLocator(aln))
        return aln;
    else
        return null; ;
}

/// <summary>
/// Same as GetNearestLocator but for the three-coordinate locator.
/// </summary>
public LocatorZNet GetNearestLocatorZ()
{
    LocatorZNet aln = null;
    aln = new LocatorZNet();
    if (this.GetNearestLocator(aln))
        return aln;
    else
        return null; ;
}

/// <summary>
/// Reads the stored value as int and converts it to uint, returning 0 when the entry is missing. A
/// stored -1 becomes 4294967295.
/// </summary>
unsafe public uint GetFunctionalityFlag()
{
    uint* pflag = (uint*)this.GetOutputData((int)DataType.DTFunctionalityFlag);
    
    return (uint)((pflag != null) ? *(int*)pflag : 0);
}

/// <summary>
/// Each boolean reader of this form reads the first byte at the output pointer and treats any
/// nonzero value as true. A missing entry gives false; nLayer selects the item.
/// </summary>
[return: MarshalAs(UnmanagedType.U1)]
unsafe public bool ExistLayer(int nLayer)
{
    bool* pflag = (bool*)this.GetOutputData((int)DataType.DTExistLayer, nLayer);
    
    return ((pflag != null) && (*((byte*)pflag) != 0));
}

[return: MarshalAs(UnmanagedType.U1)]
public bool ExistLayer()
{
    return this.ExistLayer(0);
}

[return: MarshalAs(UnmanagedType.U1)]
unsafe public bool ExistPyramide()
{
    bool* pflag = (bool*)this.GetOutputData((int)DataType.DTExistPyramide);
    
    return ((pflag != null) && (*((byte*)pflag) != 0));
}

[return: MarshalAs(UnmanagedType.U1)]
unsafe public bool IsChangedLayer()
{
    bool* pflag = (bool*)this.GetOutputData((int)DataType.DTIsChangedLayer);
    
    return ((pflag != null) && (*((byte*)pflag) != 0));
}

[return: MarshalAs(UnmanagedType.U1)]
unsafe public bool IsEditingLayer()
{
    bool* pflag = (bool*)this.GetOutputData((int)DataType.DTIsEditingLayer);
    
    return ((pflag != null) && (*((byte*)pflag) != 0));
}

[return: MarshalAs(UnmanagedType.U1)]
public bool IsChangedOrEditingLayer()
{
    // Because || short-circuits, the editing flag is not read when the changed flag is already
    // true.
    return ((this.IsChangedLayer() || this.IsEditingLayer()));
}

[return: MarshalAs(UnmanagedType.U1)]
unsafe public bool IsMultiGridLayer()
{
    bool* pflag = (bool*)this.GetOutputData((int)DataType.DTIsMultiGridLayer);
    
    return ((pflag != null) && (*((byte*)pflag) != 0));
}

[return: MarshalAs(UnmanagedType.U1)]
unsafe public bool IsCosmeticLayer()
{
    bool* pflag = (bool*)this.GetOutputData((int)DataType.DTIsCosmeticLayer);
    
    return ((pflag != null) && (*((byte*)pflag) != 0));
}

[return: MarshalAs(UnmanagedType.U1)]
unsafe public bool IsRemoteLayer()
{
    bool* pflag = (bool*)this.GetOutputData((int)DataType.DTIsRemoteLayer);
    
    return ((pflag != null) && (*((byte*)pflag) != 0));
}

[return: MarshalAs(UnmanagedType.U1)]
unsafe public bool IsCompressedLayer()
{
    bool* pflag = (bool*)this.GetOutputData((int)DataType.DTIsCompressedLayer);
    
    return ((pflag != null) && (*((byte*)pflag) != 0));
}

[return: MarshalAs(UnmanagedType.U1)]
unsafe public bool IsBlockedLayer()
{
    bool* pflag = (bool*)this.GetOutputData((int)DataType.DTIsBlockedLayer);
    
    return ((pflag != null) && (*((byte*)pflag) != 0));
}

[return: MarshalAs(UnmanagedType.U1)]
unsafe public bool IsLockedByEditorLayer()
{
    bool* pflag = (bool*)this.GetOutputData((int)DataType.DTIsLockedByEditorLayer);
    
    return ((pflag != null) && (*((byte*)pflag) != 0));
}

/// <summary>
/// Reads the signed 64-bit value stored under DTBlockLayer and converts it to ulong, returning 0
/// when the entry is missing.
/// </summary>
unsafe public ulong GetBlockingCode()
{
    long* pflag = (long*)this.GetOutputData((int)DataType.DTBlockLayer);
    
    return (ulong)((pflag != null) ? *pflag : 0);
}

/// <summary>
/// The count readers below read a signed 64-bit value and convert it to ulong, returning 0 when the
/// entry is missing.
/// </summary>
unsafe public ulong GetRecordsCount()
{
    long* pflag = (long*)this.GetOutputData((int)DataType.DTRecordsCount);
    
    return (ulong)((pflag != null) ? *pflag : 0);
}

/// <summary>
/// nMap selects which map's object count is read; the parameterless form uses map 0.
/// </summary>
unsafe public ulong GetObjectsCount(int nMap)
{
    long* pobj = (long*)this.GetOutputData((int)DataType.DTObjectsCount, nMap);
    
    return (ulong)((pobj != null) ? *pobj : 0);
}

public ulong GetObjectsCount()
{
    return this.GetObjectsCount(0);
}

unsafe public ulong GetVerticesCount(int nMap)
{
    long* pver = (long*)this.GetOutputData((int)DataType.DTVerticesCount, nMap);
    
    return (ulong)((pver != null) ? *pver : 0);
}

public ulong GetVerticesCount()
{
    return this.GetVerticesCount(0);
}

unsafe public ulong GetDeletedObjectsCount(int nMap)
{
    long* pver = (long*)this.GetOutputData((int)DataType.DTDeletedObjectsCount, nMap);

    return (ulong)((pver != null) ? *pver : 0);
}

public ulong GetDeletedObjectsCount()
{
    return this.GetDeletedObjectsCount(0);
}

/// <summary>
/// The whole-field list for a map sits at item nMap*4; for example, map 1 reads item 4.
/// </summary>
unsafe public IntPtr GetFieldDescriptionList(int nMap)
{
    return new System.IntPtr((void*)this.GetOutputData((int)DataType.DTFieldDescriptionList, nMap * 4 + 0));
}

public IntPtr GetFieldDescriptionList()
{
    return this.GetFieldDescriptionList(0);
}

unsafe public IntPtr GetFieldDescriptionListNodes(int nMap)
{
	// Node fields for a map sit at item nMap*4+1.
	return new System.IntPtr((void*)this.GetOutputData((int)DataType.DTFieldDescriptionList, nMap * 4 + 1));
}

public IntPtr GetFieldDescriptionListNodes()
{
	return this.GetFieldDescriptionListNodes(0);
}

unsafe public IntPtr GetFieldDescriptionListArcs(int nMap)
{
	// Arc fields for a map sit at item nMap*4+2.
	return new System.IntPtr((void*)this.GetOutputData((int)DataType.DTFieldDescriptionList, nMap * 4 + 2));
}

public IntPtr GetFieldDescriptionListArcs()
{
	return this.GetFieldDescriptionListArcs(0);
}

unsafe public IntPtr GetFieldDescriptionListPolygons(int nMap)
{
	// Polygon fields for a map sit at item nMap*4+3; for example, map 0 reads item 3.
	return new System.IntPtr((void*)this.GetOutputData((int)DataType.DTFieldDescriptionList, nMap * 4 + 3));
}

public IntPtr GetFieldDescriptionListPolygons()
{
	return this.GetFieldDescriptionListPolygons(0);
}

/// <summary>
/// The no-value overloads read map 0; the int form returns a pointer and writes the
/// bytes-per-attribute count.
/// </summary>
[return: MarshalAs(UnmanagedType.U1)]
public bool GetNoValue(ref double noValue)
{
    return this.GetNoValue(0, ref noValue);
}

[return: MarshalAs(UnmanagedType.U1)]
public bool GetNoValue(ref float noValue)
{
    return this.GetNoValue(0, ref noValue);
}

public IntPtr GetNoValue(ref int bytePerAttribute)
{
    return this.GetNoValue(0, ref bytePerAttribute);
}

/// <summary>
/// Returns NullObject when the map's DTObjectType item is missing; otherwise it casts the stored
/// int.
/// </summary>
unsafe public SystemNet.ObjectsNetEnum GetObjectType(int nMap)
{
    int* ptype = (int*)this.GetOutputData((int)DataType.DTObjectType, nMap);

    return (ptype != null) ? (SystemNet.ObjectsNetEnum)(*ptype) : SystemNet.ObjectsNetEnum.NullObject;
}

public SystemNet.ObjectsNetEnum GetObjectType()
{
    return this.GetObjectType(0);
}

/// <summary>
/// Returns SDNull when the DTSpatialType item is missing.
/// </summary>
unsafe public SystemNet.SpatialDataEnum GetSpatialType(int nMap)
{
    int* ptype = (int*)this.GetOutputData((int)DataType.DTSpatialType, nMap);

    return (ptype != null) ? (SystemNet.SpatialDataEnum)(*ptype) : SystemNet.SpatialDataEnum.SDNull;
}

public SystemNet.SpatialDataEnum GetSpatialType()
{
    return this.GetSpatialType(0);
}

/// <summary>
/// The pointer getters of this form return IntPtr.Zero when the output entry is missing, because a
/// null pointer wraps to zero.
/// </summary>
unsafe public IntPtr GetInfoLayers()
{
    return new System.IntPtr((void*)this.GetOutputData((int)DataType.DTInfoLayers));
}

unsafe public IntPtr GetTableStructure()
{
    return new System.IntPtr((void*)this.GetOutputData((int)DataType.DTTableStructure));
}

unsafe public IntPtr GetLayerTableSelectExport()
{
    return new System.IntPtr((void*)this.GetOutputData((int)DataType.DTTableSelectExport));
}

unsafe public ulong GetFileSize()
{
    long* psize = (long*)this.GetOutputData((int)DataType.DTFileSize);

    return (ulong)((psize != null) ? *psize : 0);
}

/// <summary>
/// Converts the native geographic system to a managed CoorSys, or returns null when none was
/// produced.
/// </summary>
unsafe public CoorSys GetCoorSys()
{
    PriveRo.Syvotro.Core.GISCore.GeoCoorSys* pgc = (PriveRo.Syvotro.Core.GISCore.GeoCoorSys*)this.GetOutputData((int)DataType.DTGeoCoorSys);
    return (pgc != null) ? ReprojectionNet.CoorSysToManaged(pgc) : null;
}

/// <summary>
/// Converts the native projection to a managed Projection, or returns null when none exists.
/// </summary>
unsafe public Projection GetProjection()
{
    PriveRo.Syvotro.Core.GISCore.PrjCoorSys* ppsys = (PriveRo.Syvotro.Core.GISCore.PrjCoorSys*)this.GetOutputData((int)DataType.DTPrjCoorSys);
    return (ppsys != null) ? ReprojectionNet.ProjectionToManaged(ppsys) : null;
}

/// <summary>
/// Returns the raw native pointer of the same entry that GetCoorSys converts.
/// </summary>
unsafe public IntPtr GetCoorSysUnmanaged()
{
    return new System.IntPtr((void*)this.GetOutputData((int)DataType.DTGeoCoorSys));
}

unsafe public IntPtr GetProjectionUnmanaged()
{
    return new System.IntPtr((void*)this.GetOutputData((int)DataType.DTPrjCoorSys));
}

unsafe public IntPtr GetDBIndicesAPI()
{
    return new System.IntPtr((void*)this.GetOutputData((int)DataType.DTDBIndicesAPI));
}

unsafe public IntPtr GetThematicMappingAPI()
{
    return new System.IntPtr((void*)this.GetOutputData((int)DataType.DTThematicMappingAPI));
}

unsafe public IntPtr GetStatisticsAPI()
{
    return new System.IntPtr((void*)this.GetOutputData((int)DataType.DTStatisticsAPI));
}

unsafe public IntPtr GetFencesSetAPI()
{
    return new System.IntPtr((void*)this.GetOutputData((int)DataType.DTFencesSetAPI));
}

/// <summary>
/// Fills a fresh box through GetExtent(nMap, box) and returns null when that call reports failure.
/// </summary>
public Box2DNet GetExtent2D(int nMap)
{
    Box2DNet box = null;
    box = new Box2DNet();
    if (this.GetExtent(nMap, box))
        return box;
    else
        return null;
}

public Box2DNet GetExtent2D()
{
    return this.GetExtent2D(0);
}

/// <summary>
/// 3D counterpart of GetExtent2D; it also returns null on failure.
/// </summary>
public Box3DNet GetExtent3D(int nMap)
{
    Box3DNet box = null;
    box = new Box3DNet();
    if (this.GetExtent(nMap, box))
        return box;
    else
        return null;
}

public Box3DNet GetExtent3D()
{
    return this.GetExtent3D(0);
}

/// <summary>
/// Returns the managed box stored by SetExtent, not a native extent.
/// </summary>
public Box2DNet GetExtent()
{
    return this.extent;
}

/// <summary>
/// The parameterless-map overloads forward with map 0, writing results into the ref arguments and
/// returning the success flag.
/// </summary>
[return: MarshalAs(UnmanagedType.U1)]
public bool GetExtent(ref double left, ref double bottom, ref double right, ref double top, ref double zMin, ref double zMax)
{
    return this.GetExtent(0, ref left, ref bottom, ref right, ref top, ref zMin, ref zMax);
}

[return: MarshalAs(UnmanagedType.U1)]
public bool GetExtent(ref double left, ref double bottom, ref double right, ref double top)
{
    return this.GetExtent(0, ref left, ref bottom, ref right, ref top);
}

[return: MarshalAs(UnmanagedType.U1)]
public bool GetExtent(int nMap, Box3DNet box)
{
    return this.GetExtent(nMap, ref box.left, ref box.bottom, ref box.right, ref box.top, ref box.zMin, ref box.zMax);
}

[return: MarshalAs(UnmanagedType.U1)]
public bool GetExtent(Box3DNet box)
{
    return this.GetExtent(0, ref box.left, ref box.bottom, ref box.right, ref box.top, ref box.zMin, ref box.zMax);
}

[return: MarshalAs(UnmanagedType.U1)]
public bool GetExtent(int nMap, Box2DNet box)
{
    return this.GetExtent(nMap, ref box.left, ref box.bottom, ref box.right, ref box.top);
}

[return: MarshalAs(UnmanagedType.U1)]
public bool GetExtent(Box2DNet box)
{
    return this.GetExtent(0, ref box.left, ref box.bottom, ref box.right, ref box.top);
}

[return: MarshalAs(UnmanagedType.U1)]
public bool GetMinMaxAttributes(ref double aMin, ref double aMax)
{
    return this.GetMinMaxAttributes(0, ref aMin, ref aMax);
}

[return: MarshalAs(UnmanagedType.U1)]
public bool GetMinMaxAttributesA(ref double aMin, ref double aMax)
{
    return this.GetMinMaxAttributesA(0, ref aMin, ref aMax);
}

[return: MarshalAs(UnmanagedType.U1)]
public bool GetCellSize(ref double cellX, ref double cellY, ref double cellZ)
{
    return this.GetCellSize(0, ref cellX, ref cellY, ref cellZ);
}

[return: MarshalAs(UnmanagedType.U1)]
public bool GetCellSize(ref double cellX, ref double cellY)
{
    return this.GetCellSize(0, ref cellX, ref cellY);
}

[return: MarshalAs(UnmanagedType.U1)]
public bool GetTileSize(ref double tileX, ref double tileY, ref double tileZ)
{
    return this.GetTileSize(0, ref tileX, ref tileY, ref tileZ);
}

[return: MarshalAs(UnmanagedType.U1)]
public bool GetTileSize(ref double tileX, ref double tileY)
{
    return this.GetTileSize(0, ref tileX, ref tileY);
}

[return: MarshalAs(UnmanagedType.U1)]
public bool GetGridSize(ref int height, ref int width, ref int depth)
{
    return this.GetGridSize(0, ref height, ref width, ref depth);
}

[return: MarshalAs(UnmanagedType.U1)]
public bool GetGridSize(ref int height, ref int width)
{
    return this.GetGridSize(0, ref height, ref width);
}

[return: MarshalAs(UnmanagedType.U1)]
public bool IsNoValue(object value)
{
    return this.IsNoValue(0, value);
}

/// <summary>
/// Returns 0 when DTMapsCount is missing.
/// </summary>
unsafe public int GetMapsCount()
{
    int* pcount = (int*)this.GetOutputData((int)DataType.DTMapsCount);

    return (pcount != null) ? *pcount : 0;
}

/// <summary>
/// nMap selects which map's jagge count is read; a missing entry gives 0.
/// </summary>
unsafe public int GetJaggesCount(int nMap)
{
    int* pcount = (int*)this.GetOutputData((int)DataType.DTJaggesCount, nMap);
    
    return (pcount != null) ? *pcount : 0;
}

public int GetJaggesCount()
{
    return this.GetJaggesCount(0);
}

/// <summary>
/// Has no null check, so a missing entry still produces a UnitAttributeNet built around a null
/// pointer.
/// </summary>
unsafe public UnitAttributeNet GetUnitAttribute(int nMap)
{
    PriveRo.Syvotro.Core.SpatialAPI.UnitAttribute* pua = (PriveRo.Syvotro.Core.SpatialAPI.UnitAttribute*)this.GetOutputData((int)DataType.DTUnitAttribute, nMap);

    return new UnitAttributeNet(pua);
}

public UnitAttributeNet GetUnitAttribute()
{
    return this.GetUnitAttribute(0);
}

public String GetCaption()
{
    return this.GetCaption(0);
}

/// <summary>
/// Needs a DTLayerID input; without one it returns null. All per-map values come from the map-0
/// overloads, and the given list is stored as passed.
/// </summary>
unsafe public LayerInfo GetLayerInfo(ArrayList mapDirectoryInfoList)
{
    int* pindex = (int*)this.GetInputData((int)DataType.DTLayerID);
    if (pindex == null)
    	return null;

	LayerInfo layerInfo = new LayerInfo();
	layerInfo.ID = *pindex;
	layerInfo.APIType = this.GetSpatialAPIType();
	layerInfo.Type = this.GetSpatialType();
	layerInfo.History = this.GetHistory();
	layerInfo.Description = this.GetDescription();
	layerInfo.FileName = this.GetFileName();
	layerInfo.FileSize = this.GetFileSize();
	layerInfo.ObjectsCount = this.GetObjectsCount();
	layerInfo.VerticesCount = this.GetVerticesCount();
	layerInfo.DeletedObjectsCount = this.GetDeletedObjectsCount();
	layerInfo.Extent = this.GetExtent3D();
	// Min and max are written through ref straight into the result object, and the returned flag
	// records whether they were filled.
	layerInfo.InitMinMaxAttributes = this.GetMinMaxAttributes(ref layerInfo.AttributeMin, ref layerInfo.AttributeMax);
	layerInfo.InitMinMaxAttributesA = this.GetMinMaxAttributesA(ref layerInfo.AttributeMinA, ref layerInfo.AttributeMaxA);
	layerInfo.StyleList = this.GetStyleList();
	layerInfo.CoorSys = this.GetCoorSys();
	layerInfo.Projection = this.GetProjection();
	layerInfo.DBIndices = this.GetDBIndicesAPI();
	layerInfo.ThematicMappingAPI = this.GetThematicMappingAPI();
	layerInfo.StatisticsAPI = this.GetStatisticsAPI();
	layerInfo.FencesSetAPI = this.GetFencesSetAPI();
	layerInfo.FunctionalityFlag = this.GetFunctionalityFlag();
	layerInfo.ExistLayer = this.ExistLayer();
	layerInfo.ExistPyramide = this.ExistPyramide();
	layerInfo.IsCosmetic = this.IsCosmeticLayer();
	layerInfo.IsChanged = this.IsChangedLayer();
	layerInfo.IsEditing = this.IsEditingLayer();
	layerInfo.IsMultiGrid = this.IsMultiGridLayer();
	layerInfo.IsRemote = this.IsRemoteLayer();
	layerInfo.IsCompressed = this.IsCompressedLayer();
	layerInfo.MapsCount = this.GetMapsCount();
	layerInfo.MapDirectoryInfoList = mapDirectoryInfoList;

    return layerInfo;
}

/// <summary>
/// Passes a null map directory list.
/// </summary>
public LayerInfo GetLayerInfo()
{
    return this.GetLayerInfo(null);
}

/// <summary>
/// Counts the DTMapID input items and returns null when there are none. A single item equal to -1
/// stands for every map, so the count is replaced by GetMapsCount. For example, with one -1 entry
/// and 3 maps, entries 0 to 2 are built.
/// </summary>
unsafe public ArrayList GetMapDirectoryInfoList()
{
	int i;
	int count;
	ArrayList mapDirectoryInfoList = null;   
    
    count = this.GetCountInputDataItem(DataType.DTMapID);
    if (count == 0)
    	return null;

	int* pmapstid = (int*)this.GetInputData((int)DataType.DTMapID);
	if ((count == 1) && (pmapstid != null) && (*pmapstid == -1))
	{
		count = GetMapsCount();
	}
	
	mapDirectoryInfoList = new ArrayList();
	for (i = 0; i < count; i++)
	{
	   // GetMapDirectoryInfo can return null, and the null is still added, so the list may contain
	   // null entries.
	   mapDirectoryInfoList.Add(this.GetMapDirectoryInfo(i));
	}

	return mapDirectoryInfoList;
}
    
/// <summary>
/// Resolves which map ID applies to position nMap, then gathers that map's output values. It
/// returns null when no DTMapID input exists or when the resolved ID is -1.
/// </summary>
unsafe public MapDirectoryInfo GetMapDirectoryInfo(int nMap)
{
	MapDirectoryInfo mapDirectoryInfo = null;
	int* pindex;
	int  mapStId;
	
	int count = this.GetCountInputDataItem(DataType.DTMapID);
	if (count == 0)
		return null;
		
	mapStId = -1;
	pindex = (int*)this.GetInputData((int)DataType.DTMapID);
	// A single -1 entry means every map, so the ID equals the position: nMap 2 gives ID 2.
	if ((count == 1) && (pindex != null) && (*pindex == -1))
	{
		mapStId = nMap;
	}
	else
	{
		// Otherwise the nMap-th input ID is used; a missing item leaves -1 and the method returns
		// null.
		pindex = (int*)this.GetInputData((int)DataType.DTMapID, nMap);
		if (pindex != null)
			mapStId = *pindex;
	}
		
	if (mapStId == -1)
		return null;

	mapDirectoryInfo = new MapDirectoryInfo();
	mapDirectoryInfo.ID = mapStId;
	// The per-map output reads below are indexed by the position nMap, not by the resolved map ID.
	mapDirectoryInfo.Type = this.GetObjectType(nMap);
	mapDirectoryInfo.ObjectsCount = this.GetObjectsCount(nMap);
	mapDirectoryInfo.VerticesCount = this.GetVerticesCount(nMap);
	mapDirectoryInfo.DeletedObjectsCount = this.GetDeletedObjectsCount(nMap);
	mapDirectoryInfo.Caption = this.GetCaption(nMap);
	mapDirectoryInfo.FieldsDesc = this.GetFieldDescriptionList(nMap);
	mapDirectoryInfo.FieldsDescNodes = this.GetFieldDescriptionListNodes(nMap);
	mapDirectoryInfo.FieldsDescArcs = this.GetFieldDescriptionListArcs(nMap);
	mapDirectoryInfo.FieldsDescPolygons = this.GetFieldDescriptionListPolygons(nMap);
	mapDirectoryInfo.Extent = this.GetExtent3D(nMap);
	mapDirectoryInfo.Unit = this.GetUnitAttribute(nMap);
	mapDirectoryInfo.InitMinMaxAttributes = this.GetMinMaxAttributes(nMap, ref mapDirectoryInfo.AttributeMin, ref mapDirectoryInfo.AttributeMax);
	mapDirectoryInfo.InitMinMaxAttributesA = this.GetMinMaxAttributesA(nMap, ref mapDirectoryInfo.AttributeMinA, ref mapDirectoryInfo.AttributeMaxA);
	mapDirectoryInfo.InitCellSize = this.GetCellSize(nMap, ref mapDirectoryInfo.CellSizeX, ref mapDirectoryInfo.CellSizeY, ref mapDirectoryInfo.CellSizeZ);
	mapDirectoryInfo.InitTileSize = this.GetTileSize(nMap, ref mapDirectoryInfo.TileSizeX, ref mapDirectoryInfo.TileSizeY, ref mapDirectoryInfo.TileSizeZ);
	mapDirectoryInfo.InitSize = this.GetGridSize(nMap, ref mapDirectoryInfo.Height, ref mapDirectoryInfo.Width, ref mapDirectoryInfo.Depth);
	// GetNoValue returns a pointer to the no-value bytes and writes their width into
	// BytePerAttribute.
	mapDirectoryInfo.NoValue = this.GetNoValue(nMap, ref mapDirectoryInfo.BytePerAttribute);
	mapDirectoryInfo.JaggesCount = this.GetJaggesCount(nMap);

	return mapDirectoryInfo;
}

public MapDirectoryInfo GetMapDirectoryInfo()
{
    return this.GetMapDirectoryInfo(0);
}

/// <summary>
/// Works like GetMapDirectoryInfoList but for DTJaggeID. A single -1 item is replaced by
/// GetJaggesCount for map 0, and zero items give null.
/// </summary>
unsafe public ArrayList GetGraph3DJaggeInfoList()
{
	int i;
	int count;
	ArrayList jaggeInfoList = null;
	
	count = this.GetCountInputDataItem(DataType.DTJaggeID);
	if (count == 0)
		return null;
    
    int* pjagge = (int*)this.GetInputData((int)DataType.DTJaggeID);
	if ((count == 1) && (pjagge != null) && (*pjagge == -1))
	{
		count = GetJaggesCount();
	}
	
	jaggeInfoList = new ArrayList();
	for (i = 0; i < count; i++)
	{
	   jaggeInfoList.Add(this.GetGraph3DJaggeInfo(i));
	}
	    
	return jaggeInfoList;
}

public Graph3DJaggeInfo GetGraph3DJaggeInfo()
{
    return this.GetGraph3DJaggeInfo(0);
}

unsafe public IntPtr GetExternalSpatialAPI()
{
    return new System.IntPtr((void*)this.GetOutputData((int)DataType.DTExternalSpatialAPI));
}

/// <summary>
/// Returns ST_Unknown when DTSpatialAPIType is missing.
/// </summary>
unsafe public SystemNet.SpatialAPIType GetSpatialAPIType()
{
    int* ptype = (int*)this.GetOutputData((int)DataType.DTSpatialAPIType);
    
    return (ptype != null) ? (SystemNet.SpatialAPIType)(*ptype) : SystemNet.SpatialAPIType.ST_Unknown;
}

/// <summary>
/// Copies the null-terminated byte string into a managed string, or returns null when the entry is
/// missing.
/// </summary>
unsafe public String GetHistory()
{
    sbyte* str = (sbyte*)this.GetOutputData((int)DataType.DTHistory);
    
    return (str != null) ? new string(str) : null;
}

unsafe public String GetDescription()
{
    sbyte* str = (sbyte*)this.GetOutputData((int)DataType.DTDescription);
    
    return (str != null) ? new string(str) : null;
}

/// <summary>
/// Returns -1 when the DTGetAttributeInfo result is missing. The three readers below treat -1 as no
/// result.
/// </summary>
unsafe public int GetAttributeInfoResult()
{
    int* presult = (int*)this.GetOutputData((int)DataType.DTGetAttributeInfo);
    
    return (presult != null) ? *presult : -1;
}

/// <summary>
/// Reads the DTDataDouble output only when an attribute result exists; otherwise it returns 0.
/// </summary>
unsafe public double GetAttributeValue()
{
    double* pvalue = (double*)this.GetOutputData(unchecked((int)DataType.DTDataDouble));
    
    return (this.GetAttributeInfoResult() != -1 && pvalue != null) ? *pvalue : 0;
}

/// <summary>
/// Returns an empty string rather than null when there is no result or no string.
/// </summary>
unsafe public String GetAttributeCellInfo()
{
    sbyte* str = (sbyte*)this.GetOutputData(unchecked((int)DataType.DTData));

    return (this.GetAttributeInfoResult() != -1 && str != null) ? new string(str) : string.Empty;
}

/// <summary>
/// Returns 0 when there is no attribute result or no color value.
/// </summary>
unsafe public int GetAttributeColorInfo()
{
    int* color = (int*)this.GetOutputData(unchecked((int)DataType.DTDataInt32));

    return (this.GetAttributeInfoResult() != -1 && color != null) ? *color : 0;
}

/// <summary>
/// Returns null, not an empty list, when there are no names. A null item becomes an empty string,
/// so positions stay aligned with the field indices.
/// </summary>
unsafe public ArrayList GetFieldsNames()
{
    int i;
    int count;
    ArrayList names = null;

    count = this.GetCountOutputDataItem(DataType.DTGetFieldsNames);

    if (count == 0)
        return null;

    names = new ArrayList();
    for (i = 0; i < count; i++)
    {
        sbyte* name = (sbyte*)this.GetOutputData((int)DataType.DTGetFieldsNames, i);
        names.Add((name != null) ? new string(name) : string.Empty);
    }

    return names;
}

public FenceSetListNet GetFenceSetList()
{
    return this.fenceSetListNet;
}

/// <summary>
/// n selects which statistics item is read; a missing entry reads as false.
/// </summary>
[return: MarshalAs(UnmanagedType.U1)]
unsafe public bool ExistStatistics(int n)
{
    bool* pvalue = (bool*)this.GetOutputData((int)DataType.DTExistStatistics, n);
    
    return (pvalue != null) && (*((byte*)pvalue) != 0);
}

[return: MarshalAs(UnmanagedType.U1)]
public bool ExistStatistics()
{
    return this.ExistStatistics(0);
}

/// <summary>
/// Same byte test as ExistStatistics, applied to the correct-statistics entry.
/// </summary>
[return: MarshalAs(UnmanagedType.U1)]
unsafe public bool ExistCorrectStatistics(int n)
{
    bool* pvalue = (bool*)this.GetOutputData((int)DataType.DTExistCorrectStatistics, n);

    return (pvalue != null) && (*((byte*)pvalue) != 0);
}

[return: MarshalAs(UnmanagedType.U1)]
public bool ExistCorrectStatistics()
{
    return this.ExistCorrectStatistics(0);
}

[return: MarshalAs(UnmanagedType.U1)]
public bool GetStatisticsValue(ref double value, ref bool correct)
{
    return this.GetStatisticsValue(0, ref value, ref correct);
}

[return: MarshalAs(UnmanagedType.U1)]
public bool GetStatisticsValue(ref double value)
{
    return this.GetStatisticsValue(0, ref value);
}

/// <summary>
/// Converts the stored int to uint and returns 0 when the field's count is missing.
/// </summary>
unsafe public uint GetHistogramsCount(int nField)
{
    int* phistogramsCount = (int*)this.GetOutputData((int)DataType.DTHistogramsCount, nField);
    
    return (phistogramsCount != null) ? (uint)(*phistogramsCount) : 0;
}

public uint GetHistogramsCount()
{
    return this.GetHistogramsCount(0);
}

[return: MarshalAs(UnmanagedType.U1)]
public bool GetHistogramObjectsCount(ref ulong count)
{
    return this.GetHistogramObjectsCount(0, ref count);
}

public ulong GetHistogramObjectsCount()
{
    return this.GetHistogramObjectsCount(0);
}

/// <summary>
/// True only when the entry exists and its first byte is nonzero.
/// </summary>
[return: MarshalAs(UnmanagedType.U1)]
unsafe public bool CheckUniqueFieldValues()
{
    bool* pvalue = (bool*)this.GetOutputData((int)DataType.DTCheckUniqueFieldValues);
    
    return (pvalue != null) && (*((byte*)pvalue) != 0);
}

/// <summary>
/// Returns -1.0 when the entry is missing, which callers can tell apart from a real zero distance.
/// </summary>
unsafe public double GetDistance()
{
    double* pvalue = (double*)this.GetOutputData((int)DataType.DTDistance);
    
    return (pvalue != null) ? *pvalue : -1.0;
}

/// <summary>
/// The managed getters from here on return the stored reference as it is, and each is null until
/// its setter has run.
/// </summary>
public LayerObjectsForDrawNet GetLayerObjectsForDraw()
{
    return objectsForDraw;
}

public ACLayerInfoNetList GetInfoLayerList()
{
    return infoLayerList;
}

public LegendParameters GetLegendParameters()
{
    return legendInfo;
}

public ThematicMappingNet GetThematicMapping()
{
    return thematicMapping;
}

public Dictionary<ACTSIDNet, ACLayerTableStructure> GetLayerTableStructure()
{
    return layerTables;
}

public List<StorageTypeDescription> GetStorageTypeDescriptionList()
{
    return storageTypeDescriptionList;
}

public System.Data.DataTable GetTableRows()
{
    return tableRows;
}

public BaseStyleNet GetStyleNet()
{
    return this.styleNet;
}

public System.Drawing.Bitmap GetLayerPreview()
{
    return layerPreview;
}

public List<BaseObjectNet> GetObjectsNetList()
{
    return objectList;
}

public TagMapNet GetUserTag()
{
    return userTag;
}

public byte[] GetUserTagData()
{
    return userTagData;
}

/// <summary>
/// Indexes the flat list at nMap*4. If no list was added, the field is null and indexing throws
/// NullReferenceException; with too few entries it throws ArgumentOutOfRangeException.
/// </summary>
public List<FieldDescriptionInfo> GetFieldDescriptionListNet(int nMap)
{
	return fieldDescriptionLists[nMap * 4 + 0];
}

public List<FieldDescriptionInfo> GetFieldDescriptionListNet()
{
	return GetFieldDescriptionListNet(0);
}

/// <summary>
/// Node fields for a map, at index nMap*4+1.
/// </summary>
public List<FieldDescriptionInfo> GetFieldDescriptionListNetNodes(int nMap)
{
	return fieldDescriptionLists[nMap * 4 + 1];
}

public List<FieldDescriptionInfo> GetFieldDescriptionListNetNodes()
{
	return GetFieldDescriptionListNetNodes(0);
}
		
/// <summary>
/// Arc fields for a map, at index nMap*4+2.
/// </summary>
public List<FieldDescriptionInfo> GetFieldDescriptionListNetArcs(int nMap)
{
	return fieldDescriptionLists[nMap * 4 + 2];
}

public List<FieldDescriptionInfo> GetFieldDescriptionListNetArcs()
{
	return GetFieldDescriptionListNetArcs(0);
}

/// <summary>
/// Polygon fields for a map, at index nMap*4+3.
/// </summary>
public List<FieldDescriptionInfo> GetFieldDescriptionListNetPolygons(int nMap)
{
	return fieldDescriptionLists[nMap * 4 + 3];
}

public List<FieldDescriptionInfo> GetFieldDescriptionListNetPolygons()
{
	return GetFieldDescriptionListNetPolygons(0);
}

public List<List<FieldDescriptionInfo>> GetFieldDescriptionLists()
{
	return fieldDescriptionLists;
}

public Dictionary<string, BoreholeTableInfo> GetBoreholeTablesInfo()
{
	return boreholeTablesInfo;
}

public Dictionary<string, List<UnmappedNet>> GetBoreholeTables()
{
	return boreholeTables;
}

public List<ThematicMappingNet.ThemeTypesNet> GetThemesTypes()
{
	return themesTypes;
}

public List<float[]> GetGridAttributes()
{
	return gridAttributes;
}

public List<System.Drawing.Bitmap> GetGridSections()
{
	return sectionBitmaps;
}

public List<BaseStyleNet> GetStyleNetList()
{
	return styleNetList;
}

public CoorSys GetCoorSysNet()
{
	return coorSys;
}

public Projection GetProjectionNet()
{
	return projection;
}

public List<ThemeNet> GetThemesNet()
{
	return themesNetList;
}

public List<ATIDNet> GetIdsNet()
{
	return idsNetList;
}

public List<int> GetStylesIndices()
{
	return stylesIndices;
}

public Dictionary<string, string> GetThemesList()
{
	return themesList;
}

public Dictionary<SemanticArrayHeaderNet.TagArrayDefs, byte[]> GetSemanticArrayTags()
{
	return semanticArrayTags;
}

public List<BoreholeTablesRelation> GetBoreholeTablesRelation()
{
	return boreholeTablesRelations;
}

public List<string> GetCompositeLayerCaptions()
{
	return this.m_CompositeLayerCaptions;
}

/// <summary>
/// Always returns a new list, which is empty when no cell sizes were set. It keeps only each
/// record's CellSizeX; for example, two records give two X values.
/// </summary>
public List<double> GetJaggeCellSizeList()
{
	int i;
	List<double> retVal = null;

    retVal = new List<double>();

	if (this.m_JaggeCellSizeList != null)
	{
		for (i = 0; i < m_JaggeCellSizeList.Count; i++)
		{
			retVal.Add(this.m_JaggeCellSizeList[i].CellSizeX);
		}
	}

	return retVal;
}

/// <summary>
/// Returns the full records, or null when none were set.
/// </summary>
public List<JaggeCellSize> GetJaggeCellSizeListFull()
{
	return this.m_JaggeCellSizeList;
}

public IntPtr GetTINModel()
{
	return m_TINModel;
}

#region Input data

/// <summary>
/// Reads only the DTLayer input, not DTLayerClone, and returns IntPtr.Zero when it is missing.
/// </summary>
unsafe public IntPtr GetInputLayer()
{
    return new System.IntPtr((void*)GetInputData((int)DataType.DTLayer));
}

/// <summary>
/// Tries DTLayerID, then DTTSID, then DTObjectsWhereabouts, taking the leading int of the first
/// that exists at index n. It returns -1 when none of them exists.
/// </summary>
unsafe public int GetInputLayerID(int n)
{
    void* pvoid;

    pvoid = (int*)GetInputData((int)DataType.DTLayerID, n);

    if (pvoid != null)
    {
      return *(int*)pvoid;
    }

    pvoid = (int*)GetInputData((int)DataType.DTTSID, n);
    
    if (pvoid != null)
    {
      return *(int*)pvoid;
    }

    pvoid = (int*)GetInputData((int)DataType.DTObjectsWhereabouts, n);
    
    if (pvoid != null)
    {
      return *(int*)pvoid;
    }

    return -1;
}

public int GetInputLayerID()
{
    return this.GetInputLayerID(0);
}

public Guid GetInputLayerGUID()
{
    return this.GetInputLayerGUID(0);
}

public String GetInputFileName()
{
    return this.GetInputFileName(0);
}

/// <summary>
/// Dereferences the first DTMapID input item directly, so that item must have been added before
/// this call.
/// </summary>
unsafe public int GetInputMapId()
{
	int mapStId = *((int*)this.GetInputData((int)DataType.DTMapID));
	return mapStId;
}


/// <summary>
/// Reads the DTFForView input flag, returning false when it is missing and otherwise testing its
/// first byte for nonzero.
/// </summary>
[return: MarshalAs(UnmanagedType.U1)]
unsafe public bool GetInputForViewParameter()
{
    return (Module1.ExistInputDataType(query, unchecked((int)DataType.DTFForView)) ? (*((byte*)Module1.GetInputData(query, unchecked((int)DataType.DTFForView), 0)) != 0) : false);
}

unsafe public System.IntPtr GetInputObjectCollection()
{
    return new System.IntPtr((void*)this.GetInputData((int)DataType.DTObjectCollection));
}

/// <summary>
/// Converts the native input coordinate system to managed, or returns null when it is missing.
/// </summary>
unsafe public CoorSys GetInputCoorSys()
{
    PriveRo.Syvotro.Core.GISCore.GeoCoorSys *gcs = (PriveRo.Syvotro.Core.GISCore.GeoCoorSys *)this.GetInputData(
        (int)DataType.DTGeoCoorSys);
    
    return (gcs != null) ? ReprojectionNet.CoorSysToManaged(gcs) : null;
}

unsafe public Projection GetInputProjection()
{
    PriveRo.Syvotro.Core.GISCore.PrjCoorSys* pcs = (PriveRo.Syvotro.Core.GISCore.PrjCoorSys*)this.GetInputData((int)DataType.DTPrjCoorSys);
    return (pcs != null) ? ReprojectionNet.ProjectionToManaged(pcs) : null;
}

/// <summary>
/// Returns the raw input pointers without conversion; each is null when its entry is missing.
/// </summary>
unsafe public PriveRo.Syvotro.Core.GISCore.GeoCoorSys* GetInputCoorSysPtr()
{
    PriveRo.Syvotro.Core.GISCore.GeoCoorSys* gcs = (PriveRo.Syvotro.Core.GISCore.GeoCoorSys*)this.GetInputData((int)DataType.DTGeoCoorSys);
    return gcs;
}

unsafe public PriveRo.Syvotro.Core.GISCore.PrjCoorSys* GetInputProjectionPtr()
{
    PriveRo.Syvotro.Core.GISCore.PrjCoorSys* pcs = (PriveRo.Syvotro.Core.GISCore.PrjCoorSys*)this.GetInputData((int)DataType.DTPrjCoorSys);
    return pcs;
}

public DrawParameters GetInputDrawParameters()
{
    return this.drawParameters;
}

public InfoToolParameters GetInputInfoToolParameters()
{
    return this.infoToolParameters;
}

/// <summary>
/// Returns null when DTTSID is missing or its pointer is null. Otherwise it copies the native TSID
/// into a new ACTSIDNet through SetTSID.
/// </summary>
unsafe public ACTSIDNet GetInputTSID()
{
	ACTSIDNet tsid = null;
    
    if (this.ExistInputDataType(DataType.DTTSID))
    {
        PriveRo.Syvotro.Core.GISCore.ATTSID* pTsid = (PriveRo.Syvotro.Core.GISCore.ATTSID*)this.GetInputData((int)DataType.DTTSID);

		tsid = null;
		if (pTsid != null)
		{
			tsid = new ACTSIDNet();
			tsid.SetTSID(pTsid);
		}

		return tsid;
    }
    else
    return null;
}

/// <summary>
/// Same pattern as GetInputTSID for the record, filled through SetTSRecord.
/// </summary>
unsafe public ACTSRecordNet GetInputTSRecord()
{
	ACTSRecordNet tsrecord = null;
    
    if (this.ExistInputDataType(DataType.DTTSRecord))
    {
        PriveRo.Syvotro.Core.GISCore.ATTSRecord* pTsrecord = (PriveRo.Syvotro.Core.GISCore.ATTSRecord*)this.GetInputData((int)DataType.DTTSRecord);

		tsrecord = null;
		if (pTsrecord != null)
		{
			tsrecord = new ACTSRecordNet();
			tsrecord.SetTSRecord(pTsrecord);
		}

		return tsrecord;
    }
    else
    return null;
}

/// <summary>
/// Returns 0 when DTRecordsCount is missing; otherwise it reads the signed 64-bit value and
/// converts it to ulong.
/// </summary>
unsafe public ulong GetInputRecordsCount()
{
    return (this.ExistInputDataType(DataType.DTRecordsCount)) ? (ulong)(*(long*)Module1.GetInputData(query,
        (int)DataType.DTRecordsCount, 0)) : 0;
}

/// <summary>
/// Has no existence check, so item index of DTObjectID must exist.
/// </summary>
unsafe public ulong GetInputObjectId(int index)
{
    return (ulong)(*((long*)GetInputData((int)DataType.DTObjectID, index)));
}

/// <summary>
/// Same direct read for DTNumberRecord, so item index must exist.
/// </summary>
unsafe public ulong GetInputNumberRecord(int index)
{
    return (ulong)(*((long*)GetInputData((int)DataType.DTNumberRecord, index)));
}

/// <summary>
/// Reads the first DTFieldIndex input as a 16-bit unsigned value.
/// </summary>
unsafe public ushort GetInputFieldIndex()
{
    return (ushort)(*((ushort*)GetInputData((int)DataType.DTFieldIndex)));
}

/// <summary>
/// Returns the raw native ID pointer at the given index, which is null when the item is missing.
/// </summary>
unsafe public PriveRo.Syvotro.Core.GISCore.ATID* GetInputATID(int index)
{
    PriveRo.Syvotro.Core.GISCore.ATID* pAtid = (PriveRo.Syvotro.Core.GISCore.ATID*)GetInputData((int)DataType.DTID, index);
    return pAtid;
}

unsafe public PriveRo.Syvotro.Core.GISCore.ATID* GetInputATID()
{
    PriveRo.Syvotro.Core.GISCore.ATID* pAtid = (PriveRo.Syvotro.Core.GISCore.ATID*)GetInputData((int)DataType.DTID);
    return pAtid;
}

/// <summary>
/// Wraps the native ID at index with table type TT_Non.
/// </summary>
unsafe public ATIDNet GetInputATIDNet(int index)
{
    return new ATIDNet((PriveRo.Syvotro.Core.GISCore.ATID*)GetInputData((int)DataType.DTID, index), SystemNet.TableType.TT_Non);
}

unsafe public ATIDNet GetInputATIDNet()
{
    return new ATIDNet((PriveRo.Syvotro.Core.GISCore.ATID*)GetInputData((int)DataType.DTID), SystemNet.TableType.TT_Non);
}

/// <summary>
/// Reads the stored int and casts it to TableType without range checking.
/// </summary>
unsafe public SystemNet.TableType GetInputTableType()
{
    return (SystemNet.TableType)(*((int*)GetInputData((int)DataType.DTTableType)));
}

public String GetInputThemeString()
{
    return this.themeString;
}

public List<LocatorZNet> GetInputGridLocators()
{
    return this.gridLocators;
}

/// <summary>
/// Returns 0 when the input distance is missing, unlike the output reader GetDistance, which
/// returns -1.0.
/// </summary>
unsafe public double GetInputDistance()
{
    return (Module1.ExistInputDataType(query, (int)DataType.DTDistance) ? (*((double*)Module1.GetInputData(query, (int)DataType.DTDistance, 0))) : 0);
}

public List<BaseObjectNet> GetInputObjectListNet()
{
    return inputObjectsNetList;
}

public List<BaseStyleNet> GetInputStyleNet()
{
    return inputStyleNetList;
}

public String GetInputLayerCaption()
{
    return this.m_LayerCaption;
}
#endregion

        /// <summary>
        /// Declared as uint because several values are above int.MaxValue, so every cast of those
        /// to int uses unchecked. For example, DTData 3506446592 becomes 3506446592 - 4294967296 =
        /// -788520704. The resulting int is what Module1 receives, so changing a value changes
        /// which native entry a call addresses.
        /// </summary>
        public enum DataType : uint
        {
            DTSetObjectSemantic = 13369344,
            DTGetJaggeCellSizeList = 13434880,
            DTGetCompositeLayerRelationships = 13500416,
            DTGetCompositeLayersCaptions = 13565952,
            DTGetStorageTypeDescriptionList = 13959168,
            DTSetTINModel = 14024704,
            DTGetTINModel = 14090240,
            DTSaveTINModel = 14155776,
            DTLoadTINModel = 14221312,
            DTGetBoreholeTablesReverseRelation = 14286848,
            DTGetBoreholeTablesRelationsList = 14352384,
            DTGetBoreholeRelatedTableCaption = 14417920,
            DTGetSemanticArrayTags = 14483456,
            DTGetBoreholeTablesRelation = 14548992,
            DTGetBoreholeTablesList = 14614528,
            DTGetBoreholeTablesInfo = 14745600,
            DTGetThemesList = 14811136,
            DTGetStyleIndices = 14876672,
            DTGetSelectedObjectsExtent = 14942208,
            DTReplaceObjectsNet = 15007744,
            DTAddNewObjectsNet = 15073280,
            DTGetCrossObjectsIDNet = 15138816,
            DTGetNearestObjectsIDNet = 15204352,
            DTGetThemesNet = 15269888,
            DTGeProjection = 15335424,
            DTGetCoorSys = 15400960,
            DTGetStyleList = 15466496,
            DTGetGridSections = 15532032,
            DTGetExtent = 15597568,
            DTGetGridAttributes = 15663104,
            DTGetThemeType = 15728640,
            DTGetFieldDescriptionList = 15794176,
            DTSetUserTag = 15859712,
            DTGetUserTag = 15925248,
            DTSetLayerPreview = 15990784,
            DTGetLayerPreview = 16056320,
            DTSetFencesSetList = 16121856,
            DTGetFencesSetList = 16187392,
            DTGetObjectsNet = 16252928,
            DTGetStyle = 16318464,
            DTGetTableRows = 16384000,
            DTGetTableStructure = 16449536,
            DTGetThematicMapping = 16515072,
            DTGetLegendInfo = 16580608,
            DTGetInfoLayers = 16646144,
            DTGetObjectsForDraw = 16711680,
            DTUpdateColumn = 5308416,
            DTCheckUniqueFieldValues = 4849666,
            DTExistCorrectStatistics = 5177346,
            DTExistStatistics = 5111810,
            DTGetFieldsNames = 4595968,
            DTGetAttributeInfo = 4521988,
            DTAddHistory = 5046272,
            DTSetFieldName = 4718592,
            DTSetMapCaption = 4653056,
            DTSetUnitAttribute = 4456448,
            DTSetDescription = 4390912,
            DTSetLicensingMode = 4194304,
            DTBuildPyramide = 3342336,
            DTSetLayerProjection = 3276800,
            DTReleaseInfoLayers = 3211264,
            DTSetSemanticToZColumn = 2686976,
            DTFreePointer = 2621440,
            DTTableSelectRows = 3154176,
            DTTableSelectExport = 3084292,
            DTReleaseCoorSysProjection = 4259840,
            DTReleaseObjectCollection = 2949120,
            DTReleaseObject = 2883584,
            DTReleaseStyleCollection = 3014656,
            DTReleaseStyleListClone = 2818048,
            DTReleaseStyleClone = 2752512,
            DTUnlockByEditorLayer = 5505024,
            DTLockByEditorLayer = 5439488,
            DTIsLockedByEditorLayer = 5373954,
            DTUnblockLayer = 2490368,
            DTBlockLayer = 2424840,
            DTIsBlockedLayer = 3670018,
            DTBlockingCode = 3604488,
            DTExistPyramide = 4325378,
            DTExistLayer = 3407874,
            DTIsCompressedLayer = 5242882,
            DTIsRemoteLayer = 4980738,
            DTIsMultiGridLayer = 3735554,
            DTIsCosmeticLayer = 2293762,
            DTIsEditingLayer = 2228226,
            DTIsChangedLayer = 2162690,
            DTAssociationLayer = 1966080,
            DTRegistrationLayer = 1900544,
            DTDeleteLayer = 1835008,
            DTReopenLayer = 4915200,
            DTOpenLayer = 1769472,
            DTAddCosmeticLayer = 1703936,
            DTAddLayer = 1638400,
            DTReleaseLayerCloneList = 1572864,
            DTReleaseLayerList = 1507328,
            DTReleaseLayerClone = 1441792,
            DTReleaseLayer = 4784128,
            DTGetNearestSegment = 2031690,
            DTGetNearestLocator = 1376282,
            DTGetAllObjectsID = 1249284,
            DTGetCrossObjectsID = 1183748,
            DTGetNearestObjectsID = 1118212,
            DTGetNearestObjectID = 1052676,
            DTGetObjectsID = 3477508,
            DTRedoEditLayer = 983040,
            DTUndoEditLayer = 917504,
            DTCancelEditLayer = 851968,
            DTSaveEditCosmeticLayer = 786432,
            DTSaveEditLayer = 720896,
            DTChangeStyleObjects = 655360,
            DTChangeSemanticObjects = 589824,
            DTChangeSpatialSemanticObjects = 524288,
            DTChangeSpatialCoordinatesObjects = 458752,
            DTReplaceObjects = 393216,
            DTDeleteObjects = 327680,
            DTAddNewObjects = 262144,
            DTCloseIndexFile = 196608,
            DTOpenIndexFile = 131072,
            DTRemoveIndexFile = 65536,
            DTFCopySpatialIndex = 4244652034,
            DTFCopySemanticIndex = 4227874818,
            DTFCopyStatistics = 4211097602,
            DTFCopyProjection = 4194320386,
            DTFUCSOImageStyle = 4177543170,
            DTFRemoteLayer = 4160765954,
            DTFWithFiles = 4143988738,
            DTFFieldIndexOnlySemantic = 4127211522,
            DTFWithSemanticArrays = 4110434306,
            DTFWithSemantic = 4093657090,
            DTFCellFixed = 4076879874,
            DTFFor3D = 4060102658,
            DTFForView = 4043325442,
            DTFOpenLayerAfterAction = 4026548226,
            DTTableCaption = 4110417922,
            DTStyleListNet = 4127195138,
            DTObjectListNet = 4143972354,
            DTGridLocators = 4160749570,
            DTThemeName = 4177526786,
            DTUserTagData = 4194304002,
            DTUserTag = 4211081218,
            DTLayerPreview = 4227862532,
            DTFencesSetList = 4244635650,
            DTInfoToolParameters = 4261412866,
            DTDrawParameters = 4278190082,
            DTAttrStorageDescription = 1677725700,
            DTDeletedObjectsCount = 1660944392,
            DTTileSize = 1644167192,
            DTHistogramObjectsCount = 1577058314,
            DTHistogramParameters = 1560281128,
            DTHistogramData = 1543512320,
            DTHistogramsCount = 1526726660,
            DTHistogramIndex = 1509949444,
            DTStatisticsValue = 1493172236,
            DTStatisticsFieldID = 1476395012,
            DTStatisticsType = 1459617796,
            DTStatisticsAPI = 1442844676,
            DTIntervalsCount = 1627389956,
            DTFencesSetAPI = 1610616836,
            DTSemanticArrayHeader = 1409286176,
            DTSemanticArray = 1392517376,
            DTNormalValue = 1358954500,
            DTNormal = 1342177284,
            DTSortDirection = 1325400068,
            DTTableType = 1308622852,
            DTProgressTerminateFlag = 1291849732,
            DTProgressDescription = 1275072516,
            DTProgress = 1258295300,
            DTCaption = 1241522432,
            DTLegendListItem = 1426063362,
            DTLegendInfo = 1224736792,
            DTStyleCollection = 1207963652,
            DTAttributeIndex = 1191182340,
            DTHistory = 1174413568,
            DTDescription = 1157636352,
            DTUnitAttribute = 1140854788,
            DTGridSize = 1124073484,
            DTFileSize = 1107296264,
            DTGraph3DJaggeInfo = 1090519060,
            DTJaggesCount = 1073741828,
            DTJaggeID = 1056964612,
            DTSpatialAPIType = 1040187396,
            DTExternalSpatialAPI = 1023414276,
            DTFunctionalityFlag = 1006632964,
            DTLicensingMode = 989855748,
            DTLicenseInfo = 973086976,
            DTVendorInfo = 956309760,
            DTNoValue = 939532544,
            DTCellSize = 922746904,
            DTMinMaxAttributes = 905969674,
            DTExtent = 889192498,
            DTMapsCount = 872415236,
            DTThematicMappingAPI = 855642116,
            DTDBIndicesAPI = 838864900,
            DTInfoLayers = 805310468,
            DTFieldName = 788537600,
            DTParserExpression = 771756036,
            DTObjectCollection = 754978820,
            DTVerticesCount = 738197512,
            DTObjectsCount = 721420296,
            DTRecordsCount = 704643080,
            DTTSRecord = 687869956,
            DTFieldDescriptionList = 671092740,
            DTMapID = 654311428,
            DTStyleIndex = 637534212,
            DTFileName = 620765440,
            DTLocatorZ = 570425368,
            DTLocator = 553648144,
            DTInterval = 1593835536,
            DTDistance = 536870920,
            DTObject = 503320580,
            DTPrjCoorSys = 486543364,
            DTGeoCoorSys = 469766148,
            DTStyleListClone = 452988932,
            DTStyleList = 436211716,
            DTStyleClone = 419434500,
            DTStyle = 402657284,
            DTID = 385880068,
            DTTableStructure = 369102852,
            DTObjectsWhereabouts = 352325636,
            DTTSID = 335548420,
            DTLayerCloneList = 318771204,
            DTLayerList = 301993988,
            DTLayerClone = 285216772,
            DTLayer = 268439556,
            DTLayerGUID = 1375731728,
            DTLayerID = 251658244,
            DTFieldIndex = 234881026,
            DTNumberRecord = 218103816,
            DTObjectID = 201326600,
            DTDBIndexType = 184549380,
            DTSpatialType = 822083588,
            DTObjectType = 167772164,
            DTDataDateTime = 3674210312,
            DTDataString = 3657441536,
            DTDataBoolean = 3640655874,
            DTDataDouble = 3623878664,
            DTDataFloat = 3607101444,
            DTDataInt64 = 3590324232,
            DTDataInt32 = 3573547012,
            DTDataInt16 = 3556769794,
            DTDataInt8 = 3539992577,
            DTData = 3506446592,
            DTPointer = 3489665028,
            /// <summary>
            /// Zero, the enum's default value.
            /// </summary>
            DTNon = 0,
        };
    }
}
