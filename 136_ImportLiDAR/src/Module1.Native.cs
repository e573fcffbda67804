using System;
using System.Runtime.InteropServices;

// The native module of this mixed assembly: its lost native half, which the DllImport lines call. Those the importer calls run on its native stand-in, stubs/ImportLiDAR.
// Below: the native functions of that half that Module1 and the importer call and no file declares, typed from their callers.
internal unsafe partial class Module1
{
	internal const string NativeModule = "PriveRo.SyvotroPlus.PlugIns.ImportExport.ImportLiDAR.dll";

	// The C++ runtime's start-up state and the statics of the mixed image that Module1's runtime helpers read and
	// write; their values live with the lost native half, so here they start at their defaults (DllMain reasons unset).
	internal static uint __native_dllmain_reason = uint.MaxValue;
	internal static uint __native_vcclrit_reason = uint.MaxValue;
	internal static __enative_startup_state __native_startup_state;
	internal static bool cil;
	internal static bool cin;
	internal static bool cio;
	internal static bool cix;
	internal static int cip;
	internal static delegate*<void>* cko;
	internal static delegate*<void>* ckp;
	internal static ulong ckn;
	internal static std._Fac_node* cmb;

	/// <summary>
	/// Keeps value as the managed lock object, in a new handle in ManagedHandleSlot.
	/// </summary>
	internal static void dvj(object value)
	{
		ManagedHandleSlot = GCHandle.ToIntPtr(GCHandle.Alloc(value)).ToPointer();
	}

	/// <summary>
	/// The managed lock object, or null when none is kept.
	/// </summary>
	internal static object dvk()
	{
		return ManagedHandleSlot != null ? GCHandle.FromIntPtr(new IntPtr(ManagedHandleSlot)).Target : null;
	}

	/// <summary>
	/// Frees the handle of the managed lock object.
	/// </summary>
	internal static void dvl()
	{
		if (ManagedHandleSlot != null)
		{
			GCHandle.FromIntPtr(new IntPtr(ManagedHandleSlot)).Free();
			ManagedHandleSlot = null;
		}
	}

	[DllImport(NativeModule)] internal static extern void _app_exit_callback();
	[DllImport(NativeModule)] internal static extern int _atexit_m_appdomain(delegate*<void> p0);
	[DllImport(NativeModule)] internal static extern void _exit_callback();
	[DllImport(NativeModule)] internal static extern void cos(PriveRo.SyvotroPlus.PlugIns.ImportExport.ImportLiDAR.PointLAS2PointZAttrParameters* p0);
	[DllImport(NativeModule)] internal static extern void cpj(std.ah* p0);
	[DllImport(NativeModule)] internal static extern void cpq(std.ai* p0);
	[DllImport(NativeModule)] internal static extern void cpu(std.af* p0);
	[DllImport(NativeModule)] internal static extern void cqa(std.ae* p0);
	[DllImport(NativeModule)] internal static extern void cqg(std.ag* p0);
	[DllImport(NativeModule)] internal static extern void crg(std.dh* p0);
	[DllImport(NativeModule)] internal static extern void crq(std.dj* p0);
	[DllImport(NativeModule)] internal static extern void cry(std.dl* p0);
	[DllImport(NativeModule)] internal static extern void csh(std.dp* p0);
	[DllImport(NativeModule)] internal static extern void csq(std.dr* p0);
	[DllImport(NativeModule)] internal static extern void ctc(std.dt* p0);
	[DllImport(NativeModule)] internal static extern void cuy(std.bc* p0, int* p1, std._Container_base_aux* p2);
	[DllImport(NativeModule)] internal static extern void cuz(std.bc* p0, long p1);
	[DllImport(NativeModule)] internal static extern void cwg(std.bl* p0, long* p1, std._Container_base_aux* p2);
	[DllImport(NativeModule)] internal static extern void cwh(std.bl* p0, long p1);
	[DllImport(NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool cwi(std.bl* p0, std.bl* p1);
	[DllImport(NativeModule)] internal static extern void cwj(std.bm* p0, PriveRo.Syvotro.Core.GISCore.MultiPointZ** p1, std._Container_base_aux* p2);
	[DllImport(NativeModule)] internal static extern void cwk(std.bm* p0, long p1);
	[DllImport(NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool cwl(std.bm* p0, std.bm* p1);
	[DllImport(NativeModule)] internal static extern void cwm(std.bn* p0, byte** p1, std._Container_base_aux* p2);
	[DllImport(NativeModule)] internal static extern void cwn(std.bn* p0, long p1);
	[DllImport(NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool cwo(std.bn* p0, std.bn* p1);
	[DllImport(NativeModule)] internal static extern void cwp(std.bo* p0, PriveRo.Syvotro.Core.GISCore.MultiPointZA** p1, std._Container_base_aux* p2);
	[DllImport(NativeModule)] internal static extern void cwq(std.bo* p0, long p1);
	[DllImport(NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool cwr(std.bo* p0, std.bo* p1);
	[DllImport(NativeModule)] internal static extern void cwt(std.bp* p0, PriveRo.Syvotro.Core.SpatialAPI.AttributeStorageParameters** p1, std._Container_base_aux* p2);
	[DllImport(NativeModule)] internal static extern void cxe(std.bp* p0, long p1);
	[DllImport(NativeModule)] internal static extern long* cya(ulong p0, long p1);
	[DllImport(NativeModule)] internal static extern int* cyf(ulong p0, long p1);
	[DllImport(NativeModule)] internal static extern PriveRo.Syvotro.Core.GISCore.MultiPointZ** cym(ulong p0, long p1);
	[DllImport(NativeModule)] internal static extern byte** cyq(ulong p0, long p1);
	[DllImport(NativeModule)] internal static extern PriveRo.Syvotro.Core.GISCore.MultiPointZA** cyu(ulong p0, long p1);
	[DllImport(NativeModule)] internal static extern PriveRo.Syvotro.Core.SpatialAPI.AttributeStorageParameters** cza(ulong p0, long p1);
	[DllImport(NativeModule)] internal static extern void dbc(int* p0, ulong p1, int* p2);
	[DllImport(NativeModule)] internal static extern void dbl(PriveRo.Syvotro.Core.SpatialAPI.AttributeStorageParameters** p0, ulong p1, PriveRo.Syvotro.Core.SpatialAPI.AttributeStorageParameters** p2);
	[DllImport(NativeModule)] internal static extern void dbo(long* p0, ulong p1, long* p2);
	[DllImport(NativeModule)] internal static extern void dbp(PriveRo.Syvotro.Core.GISCore.MultiPointZ** p0, ulong p1, PriveRo.Syvotro.Core.GISCore.MultiPointZ** p2);
	[DllImport(NativeModule)] internal static extern void dbq(byte** p0, ulong p1, byte** p2);
	[DllImport(NativeModule)] internal static extern void dbr(PriveRo.Syvotro.Core.GISCore.MultiPointZA** p0, ulong p1, PriveRo.Syvotro.Core.GISCore.MultiPointZA** p2);
	[DllImport(NativeModule)] internal static extern long* dbw(long* p0, long* p1, long* p2, AssignBridgeCh* p3);
	[DllImport(NativeModule)] internal static extern PriveRo.Syvotro.Core.GISCore.MultiPointZ** dbx(PriveRo.Syvotro.Core.GISCore.MultiPointZ** p0, PriveRo.Syvotro.Core.GISCore.MultiPointZ** p1, PriveRo.Syvotro.Core.GISCore.MultiPointZ** p2, AssignBridgeCl* p3);
	[DllImport(NativeModule)] internal static extern byte** dby(byte** p0, byte** p1, byte** p2, AssignBridgeCq* p3);
	[DllImport(NativeModule)] internal static extern PriveRo.Syvotro.Core.GISCore.MultiPointZA** dbz(PriveRo.Syvotro.Core.GISCore.MultiPointZA** p0, PriveRo.Syvotro.Core.GISCore.MultiPointZA** p1, PriveRo.Syvotro.Core.GISCore.MultiPointZA** p2, AssignBridgeCv* p3);
	[DllImport(NativeModule)] internal static extern int* dcc(int* p0, int* p1, int* p2, AssignBridgeCd* p3);
	[DllImport(NativeModule)] internal static extern PriveRo.Syvotro.Core.SpatialAPI.AttributeStorageParameters** dcl(PriveRo.Syvotro.Core.SpatialAPI.AttributeStorageParameters** p0, PriveRo.Syvotro.Core.SpatialAPI.AttributeStorageParameters** p1, PriveRo.Syvotro.Core.SpatialAPI.AttributeStorageParameters** p2, AssignBridgeCz* p3);
	[DllImport(NativeModule)] internal static extern std._Aux_cont* dcz(ulong p0, long p1);
	[DllImport(NativeModule)] internal static extern void deg(PriveRo.SyvotroPlus.PlugIns.ImportExport.ImportLiDAR.Histogram* p0);
	[DllImport(NativeModule)] internal static extern void der(PriveRo.SyvotroPlus.PlugIns.ImportExport.ImportLiDAR.BlockBuffer* p0);
	[DllImport(NativeModule)] internal static extern void dfc(PriveRo.SyvotroPlus.PlugIns.ImportExport.ImportLiDAR.BlocksBuffer* p0);
	[DllImport(NativeModule)] internal static extern void dgb(std.hn* p0);
	[DllImport(NativeModule)] internal static extern void dgr(std.hg* p0, PriveRo.SyvotroPlus.PlugIns.ImportExport.ImportLiDAR.BlockBuffer** p1, std._Container_base_aux* p2);
	[DllImport(NativeModule)] internal static extern void dgs(std.hg* p0, long p1);
	[DllImport(NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool dgt(std.hg* p0, std.hg* p1);
	[DllImport(NativeModule)] internal static extern PriveRo.SyvotroPlus.PlugIns.ImportExport.ImportLiDAR.BlockBuffer** dhd(ulong p0, long p1);
	[DllImport(NativeModule)] internal static extern void dhp(PriveRo.SyvotroPlus.PlugIns.ImportExport.ImportLiDAR.BlockBuffer** p0, ulong p1, PriveRo.SyvotroPlus.PlugIns.ImportExport.ImportLiDAR.BlockBuffer** p2);
	[DllImport(NativeModule)] internal static extern PriveRo.SyvotroPlus.PlugIns.ImportExport.ImportLiDAR.BlockBuffer** dhq(PriveRo.SyvotroPlus.PlugIns.ImportExport.ImportLiDAR.BlockBuffer** p0, PriveRo.SyvotroPlus.PlugIns.ImportExport.ImportLiDAR.BlockBuffer** p1, PriveRo.SyvotroPlus.PlugIns.ImportExport.ImportLiDAR.BlockBuffer** p2, AssignBridgeHi* p3);
	[DllImport(NativeModule)] internal static extern AFX_MSGMAP* dhv();
	[DllImport(NativeModule)] internal static extern void dju(ATL.CComVariant* p0, tagVARIANT* p1);
	[DllImport(NativeModule)] internal static extern void dkr(long p0);
	[DllImport(NativeModule)] internal static extern void dks(long p0);
	[DllImport(NativeModule)] internal static extern void dlc(ATL.jw* p0, long p1);
	[DllImport(NativeModule)] internal static extern void dlf(ATL.jx* p0);
	[DllImport(NativeModule)] internal static extern void dlk(ATL.jx* p0, IUnknown* p1);
	[DllImport(NativeModule)] internal static extern void dll(kf* p0);
	[DllImport(NativeModule)] internal static extern void dlm(boost.exception_detail.kl* p0);
	[DllImport(NativeModule)] internal static extern void dlt(std.ne* p0);
	[DllImport(NativeModule)] internal static extern void dly(kf* p0);
	[DllImport(NativeModule)] internal static extern void dlz(boost.exception_detail.kl* p0);
	[DllImport(NativeModule)] internal static extern void dmj(PriveRo.Syvotro.Core.GISCore.ParserExpression.ParseTree* p0);
	[DllImport(NativeModule)] internal static extern PriveRo.Syvotro.Core.GISCore.ParserExpression.ParseTree* dmu(ulong p0, long p1);
	[DllImport(NativeModule)] internal static extern void dnp(PriveRo.Syvotro.Core.GISCore.ParserExpression.ParseTree* p0, PriveRo.Syvotro.Core.GISCore.ParserExpression.ParseTree* p1);
	[DllImport(NativeModule)] internal static extern PriveRo.Syvotro.Core.GISCore.ParserExpression.ParseTree* dnt(std.am* p0);
	[DllImport(NativeModule)] internal static extern double* dri(CPtrArray* p0, long p1);
	[DllImport(NativeModule)] internal static extern long drk(CPtrArray* p0, void* p1);
	[DllImport(NativeModule)] internal static extern uint* dtj(CDWordArray* p0, long p1);
	[DllImport(NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool dub();
	[DllImport(NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool duc();
	[DllImport(NativeModule)] internal static extern void duf();
	[DllImport(NativeModule)] internal static extern void dut(CrtImplementationDetails.LanguageSupport* p0);
	[DllImport(NativeModule)] internal static extern void duw();
	[DllImport(NativeModule)] internal static extern void dvw(std._Fac_node* p0);
	[DllImport(NativeModule)] internal static extern void* GetAttribute(PriveRo.Syvotro.Core.GISCore.BaseObject* p0);
	[DllImport(NativeModule)] internal static extern uint GetAttributeSize(PriveRo.Syvotro.Core.GISCore.MultiPointZ* p0);
	[DllImport(NativeModule)] internal static extern char* GetCString(ATL.br* p0);
	[DllImport(NativeModule)] internal static extern void* GetPoints(PriveRo.Syvotro.Core.GISCore.MultiPointZ* p0);
	[DllImport(NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool HasAttributes(PriveRo.Syvotro.Core.GISCore.Object2D* p0);
	[DllImport(NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool IsAttributeKeepingEnabled(PriveRo.Syvotro.Core.GISCore.MultiPointZ* p0);
	[DllImport(NativeModule)] internal static extern int mmCheckLine(tagDPOINT* p0, tagDPOINT* p1, tagDPOINT* p2);
	[DllImport(NativeModule)] internal static extern int mmCheckLine(tagPOINT* p0, tagPOINT* p1, tagPOINT* p2);
	[DllImport(NativeModule)] internal static extern void muSortLong(int* p0, int p1, int p2);
	[DllImport(NativeModule)] internal static extern void PutCompressedGeometry2(PriveRo.Syvotro.Core.SpatialAPI.SpatialAPI* p0, int p1, void* p2, byte* p3, [MarshalAs(UnmanagedType.U1)] bool p4, [MarshalAs(UnmanagedType.U1)] bool p5, uint p6, int p7);
	[DllImport(NativeModule)] internal static extern void PutFilteredGeometry(PriveRo.Syvotro.Core.SpatialAPI.SpatialAPI* p0, int p1, uint p2, PriveRo.Syvotro.Core.GISCore.BaseObject* p3);
	[DllImport(NativeModule)] internal static extern void PutPointsTIN(PriveRo.Syvotro.Core.SpatialAPI.SpatialAPI* p0, int p1, void* p2, [MarshalAs(UnmanagedType.U1)] bool p3, [MarshalAs(UnmanagedType.U1)] bool p4, uint p5, void* p6);

	// The native half's point layer and its blocks, which the importer's missing half (ACImportLiDARCore.Import.cs)
	// hands the points to.
	[DllImport(NativeModule)] internal static extern PriveRo.Syvotro.Core.SpatialAPI.SpatialAPI* CreatePointLayer(char* p0, PriveRo.Syvotro.Core.GISCore.GeoCoorSys* p1, PriveRo.Syvotro.Core.GISCore.PrjCoorSys* p2, int p3, int p4, [MarshalAs(UnmanagedType.U1)] bool p5, [MarshalAs(UnmanagedType.U1)] bool p6);
	[DllImport(NativeModule)] internal static extern std.af* NewBlockStore(int p0);
	[DllImport(NativeModule)] internal static extern std.ag* NewBlockStoreL(int p0);
	[DllImport(NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool AddPointToBlock(std.af* p0, int p1, double p2, double p3, float p4, float p5, PriveRo.Syvotro.Core.SpatialAPI.SpatialAPI* p6, int p7);
	[DllImport(NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool AddPointToBlockL(std.ag* p0, int p1, double p2, double p3, float p4, float p5, PriveRo.Syvotro.Core.SpatialAPI.SpatialAPI* p6, int p7);
	[DllImport(NativeModule)] internal static extern void PutPointsZAttr(PriveRo.Syvotro.Core.SpatialAPI.SpatialAPI* p0, int p1, void* p2, byte* p3, [MarshalAs(UnmanagedType.U1)] bool p4, [MarshalAs(UnmanagedType.U1)] bool p5, uint p6, PriveRo.SyvotroPlus.PlugIns.ImportExport.ImportLiDAR.PointLAS2PointZAttrParameters* p7);
	[DllImport(NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool SaveAndCloseLayer(PriveRo.Syvotro.Core.SpatialAPI.SpatialAPI* p0, std.af* p1, std.ag* p2, [MarshalAs(UnmanagedType.U1)] bool p3, double* p4, bool* p5);
}
