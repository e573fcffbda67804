using System.Runtime.InteropServices;

// The native half of this mixed assembly (its DWF toolkit and HOOPS stream code, the C++ and ATL runtime)
// is lost; its functions and globals are reached through this one module name and do not run here.
internal unsafe partial class Module1
{
	internal const string NativeModule = "Autodesk.Catalyst.Freeway.Components.FIDWF.dll";

	// Globals of the native half: the atexit list, the stream camera, the large-capacity switch and the
	// importer context SetImporterContext stores.
	internal static std._Fac_node* kvb;
	internal static W3DCamera* hvp;
	internal static bool largeCapacityEnabled;
	internal static CHoopsImporterContext* guk;

	// The exporter's toolkit side that FIDWFExporter.Export drives: the HOOPS stream exporter, the DWF
	// file and the package publish (views, annotations, animations and the permissions go with it).
	[DllImport(NativeModule)] internal static extern CHoopsExporter* CreateHoopsExporter(CHoopsExporterContext* pContext);
	[DllImport(NativeModule)] internal static extern void DeleteHoopsExporter(CHoopsExporter* pExporter);
	[DllImport(NativeModule)] internal static extern DWFCore.DWFFile* CreateDWFFile([MarshalAs(UnmanagedType.LPWStr)] string fileName);
	[DllImport(NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool PublishDWF(CHoopsExporter* pExporter, CHoopsExporterContext* pContext, DWFCore.DWFFile* pFile, int nPermission);
	// The views importer's pass over a presentation resource (FIDWFImporter._ImportViews).
	[DllImport(NativeModule)] internal static extern void ImportPresentationViews(CViewsImporter* pViewsImporter, DWFToolkit.DWFContentPresentationResource* pRes, DWFCore.DWFString* kzID);

	[DllImport(NativeModule)] internal static extern void ___CxxCallUnwindDelDtor(delegate*<void*, void> p0, void* p1);
	[DllImport(NativeModule)] internal static extern int _atexit_m_appdomain(delegate*<void> p0);
	[DllImport(NativeModule)] internal static extern void AssignComponentEntryTree(std.ComponentEntryTree* p0, ComponentDefinitionEntry** p1);
	[DllImport(NativeModule)] internal static extern void AssignInstanceTree(std.InstanceTree* p0, std.InstanceTree* p1);
	[DllImport(NativeModule)] internal static extern void AssignObjectTree(std.ObjectTree* p0, std.ObjectTree* p1);
	[DllImport(NativeModule)] internal static extern void AssignSegmentTree(std.SegmentTree* p0, DWFSegment** p1);
	[DllImport(NativeModule)] internal static extern std.AnimationNodeList* BackAnimationNodeList(std.AnimationNodeListDeque* p0);
	[DllImport(NativeModule)] internal static extern void* BuyInstanceNode(std.InstanceTreeValue* p0, std.InstancePair* p1);
	[DllImport(NativeModule)] internal static extern void* BuyObjectNode(std.ObjectTreeValue* p0, std.ObjectPair* p1);
	[DllImport(NativeModule)] internal static extern void ClearBufferStorage(std.ExportBufferBase* p0);
	[DllImport(NativeModule)] internal static extern void ClearWorkPackageTree(std.WorkPackageTree* p0);
	[DllImport(NativeModule)] internal static extern CHoopsTKCameraHandler* ConstructCameraHandler(CHoopsTKCameraHandler* p0);
	[DllImport(NativeModule)] internal static extern CHoopsTKCircleHandler* ConstructCircleHandler(CHoopsTKCircleHandler* p0, int p1);
	[DllImport(NativeModule)] internal static extern CHoopsTKCloseSegmentHandler* ConstructCloseSegmentHandler(CHoopsTKCloseSegmentHandler* p0);
	[DllImport(NativeModule)] internal static extern CHoopsTKColorHandler* ConstructColorHandler(CHoopsTKColorHandler* p0);
	[DllImport(NativeModule)] internal static extern CHoopsTKColorRGBHandler* ConstructColorRGBHandler(CHoopsTKColorRGBHandler* p0);
	[DllImport(NativeModule)] internal static extern CHoopsTKCompressionHandler* ConstructCompressionHandler(CHoopsTKCompressionHandler* p0, int p1);
	[DllImport(NativeModule)] internal static extern CHoopsTKEllipseHandler* ConstructEllipseHandler(CHoopsTKEllipseHandler* p0, int p1);
	[DllImport(NativeModule)] internal static extern CHoopsTKHeuristicsHandler* ConstructHeuristicsHandler(CHoopsTKHeuristicsHandler* p0);
	[DllImport(NativeModule)] internal static extern CHoopsTKIncludeSegmentHandler* ConstructIncludeSegmentHandler(CHoopsTKIncludeSegmentHandler* p0);
	[DllImport(NativeModule)] internal static extern void ConstructInstanceIteratorBase(std.InstanceIteratorBase* p0);
	[DllImport(NativeModule)] internal static extern CHoopsTKLineHandler* ConstructLineHandler(CHoopsTKLineHandler* p0);
	[DllImport(NativeModule)] internal static extern CHoopsTKMatrixHandler* ConstructMatrixHandler(CHoopsTKMatrixHandler* p0, int p1);
	[DllImport(NativeModule)] internal static extern CHoopsTKNURBSCurveHandler* ConstructNURBSCurveHandler(CHoopsTKNURBSCurveHandler* p0);
	[DllImport(NativeModule)] internal static extern void ConstructObjectIteratorBase(std.ObjectIteratorBase* p0);
	[DllImport(NativeModule)] internal static extern CHoopsTKOpenSegmentHandler* ConstructOpenSegmentHandler(CHoopsTKOpenSegmentHandler* p0);
	[DllImport(NativeModule)] internal static extern CHoopsTKPolygonHandler* ConstructPolygonHandler(CHoopsTKPolygonHandler* p0, int p1);
	[DllImport(NativeModule)] internal static extern CHoopsTKRenderingOptionsHandler* ConstructRenderingOptionsHandler(CHoopsTKRenderingOptionsHandler* p0);
	[DllImport(NativeModule)] internal static extern CHoopsTKShellHandler* ConstructShellHandler(CHoopsTKShellHandler* p0);
	[DllImport(NativeModule)] internal static extern void ConstructSimpleString(ATL.SimpleString* p0, char* p1, int p2, ATL.IAtlStringMgr* p3);
	[DllImport(NativeModule)] internal static extern CHoopsTKTextureHandler* ConstructTextureHandler(CHoopsTKTextureHandler* p0);
	[DllImport(NativeModule)] internal static extern CHoopsTKVisibilityHandler* ConstructVisibilityHandler(CHoopsTKVisibilityHandler* p0);
	[DllImport(NativeModule)] internal static extern CHoopsW3DImageHandler* ConstructW3DImageHandler(CHoopsW3DImageHandler* p0);
	[DllImport(NativeModule)] internal static extern void ContainerPushBack(std.ContainerBase* p0, SegmentEntry** p1);
	[DllImport(NativeModule)] internal static extern void CopyConstructDWFString(DWFCore.DWFString* p0, DWFCore.DWFString* p1, int p2);
	[DllImport(NativeModule)] internal static extern std.WideString* CopyRangeFrom(std.WideString* p0, std.WideString* p1, ulong p2, ulong p3);
	[DllImport(NativeModule)] internal static extern std.TransformList* CopyTransformList(std.TransformList* p0, std.TransformList* p1);
	[DllImport(NativeModule)] internal static extern void @delete(void* p0);
	[DllImport(NativeModule)] internal static extern void @delete(void* p0, void* p1);
	[DllImport(NativeModule)] internal static extern void DestroyAnimationDataNode(AnimationDataNode* p0);
	[DllImport(NativeModule)] internal static extern void DestroyInstanceTree(std.InstanceTree* p0);
	[DllImport(NativeModule)] internal static extern void DestroyObjectTree(std.ObjectTree* p0);
	[DllImport(NativeModule)] internal static extern void DestroyViewData(CViewData* p0);
	[DllImport(NativeModule)] internal static extern void DestructSectionInstance(CDWFSectionInstance* p0);
	[DllImport(NativeModule)] internal static extern void DestructSectionInstances(CDWFSectionInstances* p0);
	[DllImport(NativeModule)] internal static extern void DestructTextureService(CTextureService* p0);
	[DllImport(NativeModule)] internal static extern void ExportComponentDefinition(CHoopsExporter* p0, CHoopsExporterContext* p1, [MarshalAs(UnmanagedType.IUnknown)] Autodesk.Catalyst.Components.Model.Objects.ComponentDefinition p2, [MarshalAs(UnmanagedType.U1)] bool p3);
	[DllImport(NativeModule)] internal static extern void ExportLineMesh(CHoopsExporter* p0, CHoopsExporterContext* p1, Autodesk.Catalyst.Components.Interfaces.Display.ILineMesh p2);
	[DllImport(NativeModule)] internal static extern void ExportSnapshot(CDWFAnimationExporter* p0, CHoopsExporterContext* p1, Autodesk.Catalyst.Components.Framework.Objects.Snapshot p2, Autodesk.Catalyst.Components.Framework.Objects.Transition p3, Autodesk.Catalyst.Components.Framework.Objects.Snapshot p4, Autodesk.Catalyst.Components.Framework.Objects.Transition p5, AnimationDataNode* p6);
	[DllImport(NativeModule)] internal static extern void ExportText(CHoopsExporter* p0, CHoopsExporterContext* p1, Autodesk.Catalyst.Components.Display.Geometry.Text p2);
	[DllImport(NativeModule)] internal static extern void ExportTriangleMesh(CHoopsExporter* p0, CHoopsExporterContext* p1, Autodesk.Catalyst.Components.Interfaces.Display.ITriangleMesh p2);
	[DllImport(NativeModule)] internal static extern void* FindInstanceNode(std.InstanceTree* p0, int* p1);
	[DllImport(NativeModule)] internal static extern void* FindObjectNode(std.ObjectTree* p0, int* p1);
	[DllImport(NativeModule)] internal static extern HINSTANCE__* FindResourceInstance(uint p0, int p1);
	[DllImport(NativeModule)] internal static extern void FreeInstanceHandle(awm* p0);
	[DllImport(NativeModule)] internal static extern ATL.ATLSTRINGRESOURCEIMAGE* GetStringResourceImage(HINSTANCE__* p0, ResourceHandle* p1, uint p2);
	[DllImport(NativeModule)] internal static extern void IncrementInstanceIteratorBase(std.InstanceIteratorBase* p0);
	[DllImport(NativeModule)] internal static extern void IncrementObjectIteratorBase(std.ObjectIteratorBase* p0);
	[DllImport(NativeModule)] internal static extern void InsertInstanceAt(std.InstanceTree* p0, std.InstanceTreeIterator* p1, std.InstanceConstIterator p2, void* p3);
	[DllImport(NativeModule)] internal static extern void InsertObjectAt(std.ObjectTree* p0, std.ObjectTreeIterator* p1, std.ObjectConstIterator p2, void* p3);
	[DllImport(NativeModule)] internal static extern void kvu(int p0);
	[DllImport(NativeModule)] internal static extern int LoadStringResourceIntoString(ATL.AtlString* p0, HINSTANCE__* p1, uint p2);
	[DllImport(NativeModule)] internal static extern void mvl(std.awu* p0);
	[DllImport(NativeModule)] internal static extern void* @new(ulong p0);
	[DllImport(NativeModule)] internal static extern void nha(std.ayj* p0);
	[DllImport(NativeModule)] internal static extern void nhd(std.ayq* p0);
	[DllImport(NativeModule)] internal static extern DWFToolkit.DWFInstance** njd(std.auv p0, std.auv p1, DWFToolkit.DWFInstance** p2, std.FormatInfo* p3, std._Nonscalar_ptr_iterator_tag p4);
	[DllImport(NativeModule)] internal static extern awm* njh(awm* p0, awm* p1, awm* p2, std.CodeTable* p3, void* p4, std._Nonscalar_ptr_iterator_tag p5);
	[DllImport(NativeModule)] internal static extern void njp(std.ResultSlot* p0, std.awu* p1, std.awu* p2);
	[DllImport(NativeModule)] internal static extern int nkq(char* p0, char* p1);
	[DllImport(NativeModule)] internal static extern void nlj(SegmentEntry* p0);
	[DllImport(NativeModule)] internal static extern Autodesk.Catalyst.Components.Model.Objects.ComponentInstance nlu(CHoopsImporterContext* p0);
	[DllImport(NativeModule)] internal static extern CHoopsImporterContext* nlw();
	[DllImport(NativeModule)] internal static extern void nmb(CHoopsImporterContext* p0, TK_Open_Segment* p1, string p2);
	[DllImport(NativeModule)] internal static extern void nmc(CHoopsImporterContext* p0);
	[DllImport(NativeModule)] internal static extern void nmf(CHoopsImporterContext* p0, TK_Matrix* p1);
	[DllImport(NativeModule)] internal static extern void nmg(CHoopsImporterContext* p0, TK_Matrix* p1);
	[DllImport(NativeModule)] internal static extern void nmm(CHoopsImporterContext* p0, TK_Color* p1);
	[DllImport(NativeModule)] internal static extern void nmm(CHoopsImporterContext* p0, TK_Color_RGB* p1);
	[DllImport(NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool nmo(CHoopsImporterContext* p0);
	[DllImport(NativeModule)] internal static extern void nmq(CHoopsImporterContext* p0);
	[DllImport(NativeModule)] internal static extern void nms(CHoopsImporterContext* p0, TK_Referenced_Segment* p1);
	[DllImport(NativeModule)] internal static extern void nmx(CHoopsImporterContext* p0, TK_Camera* p1);
	[DllImport(NativeModule)] internal static extern void nnl(std.bck* p0);
	[DllImport(NativeModule)] internal static extern void npt(std.bcy* p0);
	[DllImport(NativeModule)] internal static extern void nqd(std.ContainerIterator* p0);
	[DllImport(NativeModule)] internal static extern void nqe(std.bdc* p0);
	[DllImport(NativeModule)] internal static extern void* nro(std.bck* p0, ATL.om* p1);
	[DllImport(NativeModule)] internal static extern void* nsa(std.bcy* p0, ATL.om* p1);
	[DllImport(NativeModule)] internal static extern void nsl(std.bdc* p0, ATL.om* p1, ATL.om* p2);
	[DllImport(NativeModule)] internal static extern void ntm(std.bdp* p0);
	[DllImport(NativeModule)] internal static extern SegmentEntry** ntq(std.bdw* p0);
	[DllImport(NativeModule)] internal static extern void nuh(std.bdq* p0);
	[DllImport(NativeModule)] internal static extern void nvi(std.bck* p0, std.bcl* p1, std.bcf p2, void* p3);
	[DllImport(NativeModule)] internal static extern void nvn(std.bcy* p0, std.ContainerHandle* p1, std.IteratorHandle p2, void* p3);
	[DllImport(NativeModule)] internal static extern void nvy(std.bdp* p0);
	[DllImport(NativeModule)] internal static extern void nwa(std.bdq* p0);
	[DllImport(NativeModule)] internal static extern void* nwi(std.bdh* p0, std.bdb* p1);
	[DllImport(NativeModule)] internal static extern void* nwk(std.bdo* p0, std.ContainerIterator* p1);
	[DllImport(NativeModule)] internal static extern void nxl(std.FieldDesc* p0, std.ContainerIterator* p1, std.ContainerIterator* p2);
	[DllImport(NativeModule)] internal static extern void ocv(CInstanceInfo* p0);
	[DllImport(NativeModule)] internal static extern CInstanceInfo** ogy(std.ben p0, std.ben p1, CInstanceInfo** p2, std.TimerSlot* p3, std._Nonscalar_ptr_iterator_tag p4);
	[DllImport(NativeModule)] internal static extern void ohf(ContentCreationListener* p0);
	[DllImport(NativeModule)] internal static extern void oop(CViewsImporter* p0, CHoopsImporterContext* p1, DWFToolkit.DWFContent* p2);
	[DllImport(NativeModule)] internal static extern void oop(CViewsImporter* p0, CHoopsImporterContext* p1, DWFToolkit.DWFObjectDefinition* p2);
	[DllImport(NativeModule)] internal static extern void PopBackAnimationNodeList(std.AnimationNodeListDeque* p0);
	[DllImport(NativeModule)] internal static extern CTextureService* puo(CTextureService* p0);
	[DllImport(NativeModule)] internal static extern void PushBackAnimationNodeList(std.AnimationNodeListDeque* p0, std.AnimationNodeList* p1);
	[DllImport(NativeModule)] internal static extern void put(CTextureService* p0, DWFToolkit.DWFImageResource* p1);
	[DllImport(NativeModule)] internal static extern void qds(std._Fac_node* p0);
	[DllImport(NativeModule)] internal static extern void qez(DWFCore.DWFString* p0);
	[DllImport(NativeModule)] internal static extern void qfa(DWFCore.DWFString* p0, DWFCore.DWFString* p1, int p2);
	[DllImport(NativeModule)] internal static extern void qhp(DWFCore.DWFString* p0, DWFCore.DWFString* p1);
	[DllImport(NativeModule)] internal static extern int qjc(TK_Visibility* p0);
	[DllImport(NativeModule)] internal static extern int qjd(TK_Visibility* p0);
	[DllImport(NativeModule)] internal static extern TK_Status qjf(BBaseOpcodeHandler* p0, BStreamFileToolkit* p1);
	[DllImport(NativeModule)] internal static extern int qji(BBaseOpcodeHandler* p0);
	[DllImport(NativeModule)] internal static extern TK_Status qjt(TK_Compression* p0, BStreamFileToolkit* p1);
	[DllImport(NativeModule)] internal static extern int qkt(BStreamFileToolkit* p0);
	[DllImport(NativeModule)] internal static extern void qku(BStreamFileToolkit* p0, int p1);
	[DllImport(NativeModule)] internal static extern sbyte* qkv(TK_Open_Segment* p0);
	[DllImport(NativeModule)] internal static extern void qpp(int p0);
	[DllImport(NativeModule)] internal static extern void qpq(int p0);
	[DllImport(NativeModule)] internal static extern void SetSimpleString(ATL.SimpleString* p0, ATL.SimpleString* p1);
	[DllImport(NativeModule)] internal static extern void ThrowAtlException(int p0);

	// Win32 and C runtime functions the native half imports.
	[DllImport("msvcrt.dll")] internal static extern int _wcsicmp(char* p0, char* p1);
	[DllImport("kernel32.dll")] internal static extern ResourceHandle* FindResourceExW(HINSTANCE__* p0, char* p1, char* p2, ushort p3);
	[DllImport("kernel32.dll")] internal static extern ResourceHandle* FindResourceW(HINSTANCE__* p0, char* p1, char* p2);
	[DllImport("msvcrt.dll", EntryPoint = "_itoa")] internal static extern void itoa(int p0, sbyte* p1, int p2);
	[DllImport("msvcrt.dll")] internal static extern void* memchr(void* p0, sbyte p1, ulong p2);
	[DllImport("msvcrt.dll")] internal static extern void* memmove(void* p0, void* p1, ulong p2);
	[DllImport("msvcrt.dll")] internal static extern int memmove_s(void* p0, ulong p1, void* p2, ulong p3);
	[DllImport("kernel32.dll")] internal static extern int MultiByteToWideChar(int p0, uint p1, sbyte* p2, int p3, char* p4, int p5);
	[DllImport("oleaut32.dll")] internal static extern char* SysAllocStringLen(char* p0, uint p1);
	[DllImport("oleaut32.dll")] internal static extern void SysFreeString(char* p0);
	[DllImport("msvcrt.dll", CharSet = CharSet.Unicode)] internal static extern char* wcsrchr(char* p0, char p1);
	[DllImport("msvcrt.dll")] internal static extern char* wcsstr(char* p0, char* p1);
	[DllImport("msvcrt.dll")] internal static extern int wmemcpy_s(char* p0, ulong p1, char* p2, ulong p3);
}
