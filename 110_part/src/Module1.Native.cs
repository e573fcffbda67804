using System;
using System.Runtime.InteropServices;

// The module name of this mixed assembly's lost native half, the native functions and C++ runtime
// globals Module1 uses that no line declares, and the runtime's lock-object slot helpers. Of the native
// functions, the wavelet transform runs on the plain stand-in stubs/WaveletCompression.
internal unsafe partial class Module1
{
	internal const string NativeModule = "Syvotro - Wavelet Compression Module.dll";

	internal static uint __native_dllmain_reason;
	internal static uint __native_vcclrit_reason;
	internal static __enative_startup_state __native_startup_state;
	internal static bool CrtInitialized;
	internal static bool DomainInitialized;
	internal static bool NativeInitialized;
	internal static bool ExitingFlag;
	internal static int ActiveDomainCount;
	internal static std._Fac_node* FacetListHead;
	internal static ulong OnExitListSize;
	internal static delegate*<void>* OnExitListBegin;
	internal static delegate*<void>* OnExitListEnd;

	/// <summary>
	/// Keeps value as the lock object, in a new handle in the lock slot.
	/// </summary>
	internal static void SetManagedLockObject(object value)
	{
		ManagedLockHandle = GCHandle.ToIntPtr(GCHandle.Alloc(value)).ToPointer();
	}

	/// <summary>
	/// The lock object, or null when none is stored.
	/// </summary>
	internal static object GetManagedLockObject()
	{
		ValueType handle = GetManagedModuleValue();
		return handle == null ? null : ((GCHandle)handle).Target;
	}

	/// <summary>
	/// Frees the lock object's handle and clears the slot.
	/// </summary>
	internal static void ClearManagedLockObject()
	{
		ValueType handle = GetManagedModuleValue();
		if (handle != null)
		{
			((GCHandle)handle).Free();
			ManagedLockHandle = null;
		}
	}

	[DllImport(NativeModule)] internal static extern void _app_exit_callback();
	[DllImport(NativeModule)] internal static extern int _atexit_m_appdomain(delegate*<void> p0);
	[DllImport(NativeModule)] internal static extern void _exit_callback();
	[DllImport(NativeModule)] internal static extern void AddErrorInfoRef(boost.exception_detail.ErrorInfoHolder* p0);
	[DllImport(NativeModule)] internal static extern void AddSharedHandleRef(SharedHandle* p0);
	[DllImport(NativeModule)] internal static extern void AddSharedRef(long p0);
	[DllImport(NativeModule)] internal static extern void AddWeakRef(long p0);
	[DllImport(NativeModule)] internal static extern void AdvanceItemIteratorBase(std.ItemIteratorBase* p0, long p1);
	[DllImport(NativeModule)] internal static extern std._Aux_cont* AllocateAuxBlock(ulong p0, void* p1);
	[DllImport(NativeModule)] internal static extern PriveRo.Syvotro.WaveletCompressorCore.Item* AllocateItemBlock(ulong p0, void* p1);
	[DllImport(NativeModule)] internal static extern void AssignLongValue(ATL.LongSlot* p0, long p1);
	[DllImport(NativeModule)] internal static extern void AttachComPtrSlot(ATL.ComPtrSlot* p0, IUnknown* p1);
	[DllImport(NativeModule)] internal static extern int BitPlusFolow(ArithCoder* p0, BitStream* p1, int p2);
	[DllImport(NativeModule)] internal static extern void ButterworthFilter(Butterwort* p0, double* p1, double* p2, double* p3, int p4);
	[DllImport(NativeModule)] internal static extern void ConstructItemAt(PriveRo.Syvotro.WaveletCompressorCore.Item* p0, PriveRo.Syvotro.WaveletCompressorCore.Item* p1);
	[DllImport(NativeModule)] internal static extern void CopyFromVariant(ATL.CComVariant* p0, tagVARIANT* p1);
	[DllImport(NativeModule)] internal static extern void DestroyContainerAllocatorBase(std.ContainerAllocatorBase* p0);
	[DllImport(NativeModule)] internal static extern void DestroyFacetNode(std._Fac_node* p0);
	[DllImport(NativeModule)] internal static extern void DestroyWaveletBase(PriveRo.Syvotro.WaveletCompressorCore.WaveletCompressorBase* p0);
	[DllImport(NativeModule)] internal static extern void DestroyWaveletCompressor(PriveRo.Syvotro.Core.SpatialAPI.WaveletCompressor* p0);
	[DllImport(NativeModule)] internal static extern void FinalizeProcess();
	[DllImport(NativeModule)] internal static extern AFX_MSGMAP* GetBaseMessageMap();
	[DllImport(NativeModule)] internal static extern PriveRo.Syvotro.WaveletCompressorCore.Item* GetItemPointer(std.ItemIterator* p0);
	[DllImport(NativeModule)] internal static extern void InitializeDefaultDomain();
	[DllImport(NativeModule)] internal static extern void InitItemIteratorBase(std.ItemIteratorBase* p0, PriveRo.Syvotro.WaveletCompressorCore.Item* p1, std._Container_base_aux* p2);
	[DllImport(NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool IsNativeAttach();
	[DllImport(NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool IsNativeDetach();
	[DllImport(NativeModule)] internal static extern long ItemIteratorDifference(std.ItemIteratorBase* p0, std.ItemIteratorBase* p1);
	[DllImport(NativeModule)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool ItemIteratorsEqual(std.ItemIteratorBase* p0, std.ItemIteratorBase* p1);
	[DllImport(NativeModule)] internal static extern void LoadModule(CrtImplementationDetails.LanguageSupport* p0);
	[DllImport(NativeModule)] internal static extern int OutputBit(PriveRo.Syvotro.WaveletCompressorCore.ArithmeticCoder* p0, PriveRo.Syvotro.WaveletCompressorCore.ArithmeticCoder* p1, PriveRo.Syvotro.WaveletCompressorCore.BitStream* p2, int p3);
	[DllImport(NativeModule)] internal static extern void ReleaseComPtrSlot(ATL.ComPtrSlot* p0);
	[DllImport(NativeModule)] internal static extern void ReleaseErrorInfoRef(boost.exception_detail.ErrorInfoHolder* p0);
	[DllImport(NativeModule)] internal static extern void ReleaseSharedHandleRef(SharedHandle* p0);
	[DllImport(NativeModule)] internal static extern void SortCoefficients(PriveRo.Syvotro.WaveletCompressorCore.WaveLet2D* p0);
	[DllImport(NativeModule)] internal static extern void SwapItemValues(PriveRo.Syvotro.WaveletCompressorCore.Item* p0, PriveRo.Syvotro.WaveletCompressorCore.Item* p1);
	[DllImport(NativeModule)] internal static extern void Transform(PriveRo.Syvotro.WaveletCompressorCore.WaveLet2D* p0, int p1, double* p2);
	[DllImport(NativeModule)] internal static extern PriveRo.Syvotro.WaveletCompressorCore.Item* UninitializedCopy(PriveRo.Syvotro.WaveletCompressorCore.Item* p0, PriveRo.Syvotro.WaveletCompressorCore.Item* p1, PriveRo.Syvotro.WaveletCompressorCore.Item* p2, std.ValueSwapper* p3);
}
