using System.Runtime.InteropServices;

// The native half of this mixed assembly (its RealDWG calls) is lost: these are the functions and
// the one global that FIDwgUtil and FIStreamMgr use. They do not run here.
internal static unsafe class Module1
{
	internal const string NativeModule = "Autodesk.Catalyst.Freeway.Components.FIDwgUtility.dll";

	// The native half's block length limit for FIStreamMgr; with that half gone it is null, so a
	// new FIStreamMgr stops at it.
	internal static void* qu;

	[DllImport(NativeModule)] internal static extern void vf(long database);
	[DllImport(NativeModule)] internal static extern void vq(char* styleTypeName, double dimlfac);
	[DllImport(NativeModule)] internal static extern void vy(double dimlfac);
	[DllImport(NativeModule)] internal static extern int vn([MarshalAs(UnmanagedType.U1)] bool bAngular);
	[DllImport(NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool ux(char* dimensionStyleFileName);
	[DllImport(NativeModule)] internal static extern int uv();
	[DllImport(NativeModule)] internal static extern int vs();
	[DllImport(NativeModule)] internal static extern int uw();
	[DllImport(NativeModule, CharSet = CharSet.Unicode)] internal static extern void GetFileVersion(string fileName, ref int fileVersion, ref int fileMaintenanceVersion, ref int formatVersion, ref int formatMaintenanceVersion, ref System.Guid fileGuid);
	[DllImport(NativeModule)] internal static extern void GetCurrentDocumentVersion(ref int docVersion, ref int docMaintenanceVersion, System.Guid fileGuid);
	[DllImport(NativeModule, CharSet = CharSet.Unicode)] internal static extern System.IntPtr GetThumbnail(string fileName);
	[DllImport(NativeModule)] internal static extern void vm();
	[DllImport(NativeModule)] internal static extern void vj();
	[DllImport(NativeModule)] internal static extern void vi();
	[DllImport(NativeModule)] internal static extern void vb();
	[DllImport(NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool vh();
	[DllImport(NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool vx();
	[DllImport(NativeModule)] internal static extern void uy();
	[DllImport(NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool un(char* fileName);
	[DllImport(NativeModule)] internal static extern void vl();

	// Drawing objects erased by the FIRequests parts (032).
	[DllImport(NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool RemoveDimension(ulong dimensionHandle);
	[DllImport(NativeModule)] internal static extern void DeleteBlockReference(ulong handle, [MarshalAs(UnmanagedType.U1)] bool bFlag);

	// Drawing blocks, references and solids of the ImmersiveRequests part (137).
	[DllImport(NativeModule, CharSet = CharSet.Unicode)] internal static extern void CreateDwgBlock(ref ulong blockHandle, string name);
	[DllImport(NativeModule)] internal static extern void CreateDwgBlockReference(ulong blockHandle, ref ulong blockReferenceHandle);
	[DllImport(NativeModule)] internal static extern void SetVisibility(ulong handle, [MarshalAs(UnmanagedType.U1)] bool visible);
	[DllImport(NativeModule)] internal static extern void DeleteBody(ulong solidHandle);

	// FIStreamMgr's blocks: one drawing object each, opened (reading) or created (writing) by index.
	[DllImport(NativeModule)] internal static extern long OpenStreamBlock(int block, [MarshalAs(UnmanagedType.U1)] bool bForWrite);
	[DllImport(NativeModule)] internal static extern int ReadStreamBlock(long handle, int start, byte* buffer, int count);
	[DllImport(NativeModule)] internal static extern void WriteStreamBlock(long handle, int start, byte* buffer, int count);
}
