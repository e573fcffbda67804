/*
 * Connects managed code to two native libraries and holds the support routines that a mixed native
 * and managed module needs. The extern declarations supply codec, string, COM, GDI+, exception,
 * memory and CRT entry points. The small wrappers copy, assign and destroy native objects by
 * reading and writing their first machine word. A few numeric helpers serve the wavelet
 * compressor: power-of-two rounding, tile alignment, arithmetic-coder flushing and a magnitude
 * comparison. Startup goes through LoadModuleSafely, which stores a failure message in a GC
 * handle, counts the domain and loads the module; OnAppDomainUnload and ExitOnException decrement
 * that count and call FinalizeProcess once it reaches zero.
 */
using CrtImplementationDetails;
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using System.Threading;

internal partial class Module1
{
    /// <summary>
    /// Progress state that ResetInitStateValue returns to its default. FixedAddressValueType keeps
    /// this static at one address for its whole lifetime, so native code can hold a pointer to it;
    /// the same holds for every field below.
    /// </summary>
    [FixedAddressValueType]
    internal static Progress.State InitState;
    /// <summary>
    /// Shutdown marker; ClearShutdownFlag sets it back to false.
    /// </summary>
    [FixedAddressValueType]
    internal static bool ShutdownFlag;
    /// <summary>
    /// Progress state that ResetUnloadState returns to its default.
    /// </summary>
    [FixedAddressValueType]
    internal static Progress.State LoadState;
    /// <summary>
    /// Progress state that ResetLoadState returns to its default.
    /// </summary>
    [FixedAddressValueType]
    internal static Progress.State UnloadState;
    /// <summary>
    /// Run-once guard for OnAppDomainUnload. Interlocked.Exchange there swaps in 1, and only the
    /// caller that saw 0 runs the exit callback. ResetExitGuard sets it back to 0 so the guard can
    /// fire again.
    /// </summary>
    [FixedAddressValueType]
    internal static int ExitCallbackGuard;
    /// <summary>
    /// OnAppDomainUnload does nothing while this is 0. ResetInitState sets it to 0.
    /// </summary>
    [FixedAddressValueType]
    internal static int ExitRegistered;
    /// <summary>
    /// Progress state that ResetReleaseState returns to its default.
    /// </summary>
    [FixedAddressValueType]
    internal static Progress.State ReleaseState;
    [FixedAddressValueType]
    internal static unsafe delegate*<void>* __onexitbegin_app_domain;
    [FixedAddressValueType]
    internal static unsafe delegate*<void>* __onexitend_app_domain;
    [FixedAddressValueType]
    internal static ulong __exit_list_size_app_domain;
    [FixedAddressValueType]
    internal static int ManagedLockCount;
    [FixedAddressValueType]
    internal static unsafe void* ManagedLockHandle;

    /// <summary>
    /// Imports from the native wavelet module. The two-pointer forms take a destination first and a
    /// source second and return a pointer of the destination's type. All of them work on raw native
    /// objects whose storage the caller owns.
    /// </summary>
    [DllImport("Syvotro - Wavelet Compression Module.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern unsafe PriveRo.Syvotro.Core.GISCore.BaseCodec* CombineBaseCodec(PriveRo.Syvotro.Core.GISCore.BaseCodec* p0, PriveRo.Syvotro.Core.GISCore.BaseCodec* p1);

    [DllImport("Syvotro - Wavelet Compression Module.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern unsafe PriveRo.Syvotro.Core.GISCore.BaseCodec* AssignBaseCodec(PriveRo.Syvotro.Core.GISCore.BaseCodec* p0, PriveRo.Syvotro.Core.GISCore.BaseCodec* p1);

    /// <summary>
    /// InitBstrWrapper and DisposeBstrWrapper are meant as a pair around one wrapper's lifetime.
    /// </summary>
    [DllImport("Syvotro - Wavelet Compression Module.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern unsafe ATL.BstrWrapper* InitBstrWrapper(ATL.BstrWrapper* p0);

    [DllImport("Syvotro - Wavelet Compression Module.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern unsafe void DisposeBstrWrapper(ATL.BstrWrapper* p0);

    [DllImport("Syvotro - Wavelet Compression Module.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern unsafe std.TextValue* CombineCi(std.TextValue* p0, std.TextValue* p1);

    [DllImport("Syvotro - Wavelet Compression Module.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern unsafe void DisposeCi(std.TextValue* p0);

    /// <summary>
    /// Returns a pointer to the character data inside a TextValue. It points into the object's
    /// storage, so it is only usable while that object is alive.
    /// </summary>
    [DllImport("Syvotro - Wavelet Compression Module.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern unsafe sbyte* GetTextValueChars(std.TextValue* p0);

    /// <summary>
    /// Builds a StringBuffer on top of a string manager, such as the one GetStringManager returns.
    /// DisposeDf releases it.
    /// </summary>
    [DllImport("Syvotro - Wavelet Compression Module.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern unsafe ATL.StringBuffer* InitStringBuffer(ATL.StringBuffer* p0, ATL.IAtlStringMgr* p1);

    [DllImport("Syvotro - Wavelet Compression Module.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern unsafe void DisposeDf(ATL.StringBuffer* p0);

    [DllImport("Syvotro - Wavelet Compression Module.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern unsafe ATL.BstrWrapper* AssignBstrWrapper(ATL.BstrWrapper* p0, char* p1);

    [DllImport("Syvotro - Wavelet Compression Module.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern unsafe std.BlockSwapper* AssignBlockSwapper(std.BlockSwapper* p0, std.BlockSwapper* p1);

    [DllImport("Polyline2DContainer.0.dll", EntryPoint = "new", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern unsafe void* @new(ulong p0);

    [DllImport("Polyline2DContainer.0.dll", EntryPoint = "SysStringByteLen", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern unsafe uint SysStringByteLen(char* p0);

    [DllImport("Polyline2DContainer.0.dll", EntryPoint = "_CxxThrowException", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern unsafe void _CxxThrowException(void* p0, _s__ThrowInfo* p1);

    /// <summary>
    /// ThrowHResult calls this for every HRESULT except the one that it routes to
    /// AfxThrowMemoryException.
    /// </summary>
    [DllImport("Polyline2DContainer.0.dll", EntryPoint = "AfxThrowOleException", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern void AfxThrowOleException(int p0);

    [DllImport("Polyline2DContainer.0.dll", EntryPoint = "delete", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern unsafe void delete(void* p0);

    [DllImport("Polyline2DContainer.0.dll", EntryPoint = "??1_Container_base_aux_alloc_real@std@@QEAA@XZ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern unsafe void DisposeContainerAux(void* p0);

    [DllImport("Polyline2DContainer.0.dll", EntryPoint = "??1CException@@UEAA@XZ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern unsafe void ThrowCException(CException* p0);

    [DllImport("Polyline2DContainer.0.dll", EntryPoint = "AfxThrowMemoryException", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern void AfxThrowMemoryException();

    /// <summary>
    /// AllocComBstrCopy calls this to allocate a copy of a source string's raw bytes, using the
    /// byte length that SysStringByteLen reports.
    /// </summary>
    [DllImport("Polyline2DContainer.0.dll", EntryPoint = "SysAllocStringByteLen", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern unsafe char* SysAllocStringByteLen(sbyte* p0, uint p1);

    /// <summary>
    /// CopyVariant calls this; it returns an HRESULT rather than throwing.
    /// </summary>
    [DllImport("Polyline2DContainer.0.dll", EntryPoint = "VariantCopy", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern unsafe int VariantCopy(tagVARIANT* p0, tagVARIANT* p1);

    [DllImport("Polyline2DContainer.0.dll", EntryPoint = "AfxGetStringManager", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern unsafe ATL.IAtlStringMgr* AfxGetStringManager();

    /// <summary>
    /// GDI+ clone calls write the new handle through the second pointer and return a status code.
    /// </summary>
    [DllImport("Polyline2DContainer.0.dll", EntryPoint = "GdipCloneStringFormat", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern unsafe int GdipCloneStringFormat(Gdiplus.GpStringFormat* p0, Gdiplus.GpStringFormat** p1);

    [DllImport("Polyline2DContainer.0.dll", EntryPoint = "GdipClonePath", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern unsafe int GdipClonePath(Gdiplus.GpPath* p0, Gdiplus.GpPath** p1);

    [DllImport("Polyline2DContainer.0.dll", EntryPoint = "??0exception@std@@QEAA@AEBV01@@Z", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern unsafe std.exception* AssignStdException(std.exception* p0, std.exception* p1);

    [DllImport("Polyline2DContainer.0.dll", EntryPoint = "??1exception@std@@QEAA@XZ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern unsafe void ThrowStdException(std.exception* p0);

    [DllImport("Polyline2DContainer.0.dll", EntryPoint = "?InitInstance@CWinApp@@UEAAHXZ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern unsafe int RunWinApp(CWinApp* p0);

    [DllImport("Polyline2DContainer.0.dll", EntryPoint = "?ExitInstance@CWinApp@@UEAAHXZ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern unsafe void ExitWinApp(CWinApp* p0);

    [DllImport("Polyline2DContainer.0.dll", EntryPoint = "??0CWinApp@@QEAA@PEBD@Z", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern unsafe CWinApp* InitWinApp(CWinApp* p0, sbyte* p1);

    [DllImport("Polyline2DContainer.0.dll", EntryPoint = "_invalid_parameter_noinfo", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern void _invalid_parameter_noinfo();

    /// <summary>
    /// memset and memcpy take 64-bit byte counts here, matching native size_t on a 64-bit process.
    /// </summary>
    [DllImport("Polyline2DContainer.0.dll", EntryPoint = "memset", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern unsafe void* memset(void* p0, int p1, ulong p2);

    [DllImport("Polyline2DContainer.0.dll", EntryPoint = "??0exception@std@@QEAA@XZ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern unsafe std.exception* InitStdException(std.exception* p0);

    [DllImport("Polyline2DContainer.0.dll", EntryPoint = "??0CStringT@ATL@@QEAA@QEBD@Z", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern unsafe std.TextValue* InitTextValue(std.TextValue* p0, sbyte* p1);

    [DllImport("Polyline2DContainer.0.dll", EntryPoint = "__CxxUnregisterExceptionObject", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern unsafe void __CxxUnregisterExceptionObject(void* p0, int p1);

    [DllImport("Polyline2DContainer.0.dll", EntryPoint = "__CxxQueryExceptionSize", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern int __CxxQueryExceptionSize();

    [DllImport("Polyline2DContainer.0.dll", EntryPoint = "__CxxDetectRethrow", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern unsafe int __CxxDetectRethrow(void* p0);

    [DllImport("Polyline2DContainer.0.dll", EntryPoint = "__CxxRegisterExceptionObject", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern unsafe int __CxxRegisterExceptionObject(void* p0, void* p1);

    [DllImport("Polyline2DContainer.0.dll", EntryPoint = "__CxxExceptionFilter", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern unsafe int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);

    [DllImport("Polyline2DContainer.0.dll", EntryPoint = "??0exception@std@@QEAA@QEBQEBD@Z", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern unsafe std.exception* InitStdException(std.exception* p0, sbyte** p1);

    [DllImport("Polyline2DContainer.0.dll", EntryPoint = "??1CComBSTR@ATL@@QEAA@XZ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern unsafe PriveRo.Syvotro.Core.GISCore.BaseCodec* ReleaseBaseCodec(PriveRo.Syvotro.Core.GISCore.BaseCodec* p0);

    [DllImport("Polyline2DContainer.0.dll", EntryPoint = "abs", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern int abs(int p0);

    [DllImport("Polyline2DContainer.0.dll", EntryPoint = "memcpy", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern unsafe void* memcpy(void* p0, void* p1, ulong p2);

    [DllImport("Polyline2DContainer.0.dll", EntryPoint = "_isnan", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern int _isnan(double p0);

    [DllImport("Polyline2DContainer.0.dll", EntryPoint = "??_U@YAPEAX_K@Z", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern unsafe void* AllocArray(ulong p0);

    [DllImport("Polyline2DContainer.0.dll", EntryPoint = "fabs", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern double fabs(double p0);

    [DllImport("Polyline2DContainer.0.dll", EntryPoint = "AfxMessageBox", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern unsafe int AfxMessageBox(sbyte* p0, uint p1, uint p2);

    [DllImport("Polyline2DContainer.0.dll", EntryPoint = "?GetBuffer@CStringT@ATL@@QEAAPEADH@Z", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern unsafe sbyte* GetStringBufferData(ATL.StringBuffer* p0);

    [DllImport("Polyline2DContainer.0.dll", EntryPoint = "strcpy", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern unsafe sbyte* strcpy(sbyte* p0, sbyte* p1);

    [DllImport("Polyline2DContainer.0.dll", EntryPoint = "??4CComBSTR@ATL@@QEAAAEAV01@AEAV01@@Z", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern unsafe ATL.BstrWrapper* AssignBstrWrapper(ATL.BstrWrapper* p0, ATL.BstrWrapper* p1);

    [DllImport("Polyline2DContainer.0.dll", EntryPoint = "?Initialize@CException@@QEAAXXZ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern unsafe CException* InitializeException(CException* p0);

    [DllImport("Polyline2DContainer.0.dll", EntryPoint = "?GetRuntimeClass@CException@@UEAAPEAUCRuntimeClass@@XZ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern unsafe CRuntimeClass* GetExceptionRuntimeClass();

    /// <summary>
    /// malloc and free back AllocArithCoder, AllocBitStream and FreeNode. Blocks from malloc must
    /// be freed with free, not delete.
    /// </summary>
    [DllImport("Polyline2DContainer.0.dll", EntryPoint = "free", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern unsafe void free(void* p0);

    [DllImport("Polyline2DContainer.0.dll", EntryPoint = "malloc", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern unsafe void* malloc(ulong p0);

    /// <summary>
    /// Has no DllImport attribute, so it binds to native code inside this module rather than to one
    /// of the named libraries. The same applies to RawDllMain, _getFiberPtrId and
    /// __security_init_cookie.
    /// </summary>
    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern unsafe int InternalDllMain(HINSTANCE__* p0, uint p1, void* p2);

    [DllImport("Polyline2DContainer.0.dll", EntryPoint = "AfxIsModuleDll", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern int AfxIsModuleDll();

    [DllImport("Polyline2DContainer.0.dll", EntryPoint = "AfxGetInstanceHandleHelper", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern unsafe HINSTANCE__* AfxGetInstanceHandleHelper();

    /// <summary>
    /// Native entry hook. InitPostRawDllMain calls it with reason 1, and DestroyPostRawDllMain and
    /// DetachRawDllMain call it with reason 0, always with null handle and reserved pointers.
    /// </summary>
    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern unsafe int RawDllMain(HINSTANCE__* p0, uint p1, void* p2);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern unsafe void* _getFiberPtrId();

    [DllImport("Polyline2DContainer.0.dll", EntryPoint = "_amsg_exit", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern void _amsg_exit(int p0);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern void __security_init_cookie();

    [DllImport("Polyline2DContainer.0.dll", EntryPoint = "Sleep", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern void Sleep(uint p0);

    /// <summary>
    /// LoadModuleSafely passes the failure message held in the GC handle together with the caught
    /// exception, or null when the thrown object is not a System.Exception.
    /// </summary>
    [DllImport("Polyline2DContainer.0.dll", EntryPoint = "?SEHtoCXXExceptionTranslator@@YAXPEAXU_EXCEPTION_POINTERS@@@Z", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern void ReportFailure(string p0, Exception p1);

    [DllImport("Polyline2DContainer.0.dll", EntryPoint = "?_app_exit_callback@@YAXXZ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern void ReportFailure(string p0);

    [DllImport("Polyline2DContainer.0.dll", EntryPoint = "?_exit_callback@@YAXXZ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern void ReportFailureDefault();

    /// <summary>
    /// ExitOnException passes the exception that started the shutdown together with any exception
    /// raised while cleaning up, so both reach the native side.
    /// </summary>
    [DllImport("Polyline2DContainer.0.dll", EntryPoint = "?_identity_invoke@<AtlImplCLR>@@YAXPEA$AAVException@System@@0@Z", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern void ChainException(Exception p0, Exception p1);

    /// <summary>
    /// FailRegisterUnload registers OnAppDomainUnload through this.
    /// </summary>
    [DllImport("Polyline2DContainer.0.dll", EntryPoint = "?_test_UnhandledExceptionFilter_unload_handler@@YAXPEAVObject@System@@PEAVEventArgs@2@@Z", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern void RegisterUnloadHandler(EventHandler p0);

    /// <summary>
    /// OnExitCallback calls this only while CrtInitialized is true, so the C runtime is torn down
    /// at most once per initialization.
    /// </summary>
    [DllImport("Polyline2DContainer.0.dll", EntryPoint = "_cexit", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern void _cexit();

    [DllImport("Polyline2DContainer.0.dll", EntryPoint = "__FrameUnwindFilter", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern unsafe int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

    [DllImport("Polyline2DContainer.0.dll", EntryPoint = "terminate", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern void terminate();

    [DllImport("Polyline2DContainer.0.dll", EntryPoint = "?_Decref@facet@locale@std@@QEAAPEAV123@XZ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern unsafe std.locale.facet* ReleaseFacet(std.locale.facet* p0);

    /// <summary>
    /// _Fac_tidy_m brackets its facet-list cleanup with SetExitCode before and RestoreExitCode
    /// after, both called with the same value.
    /// </summary>
    [DllImport("Polyline2DContainer.0.dll", EntryPoint = "?_Lock_shared_ptr_spin_lock@@YAXXZ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern void SetExitCode(int p0);

    [DllImport("Polyline2DContainer.0.dll", EntryPoint = "?_Unlock_shared_ptr_spin_lock@@YAXXZ", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern void RestoreExitCode(int p0);

    [DllImport("Polyline2DContainer.0.dll", EntryPoint = "abort", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern void abort();

    /// <summary>
    /// The at-exit tables store their begin pointers in this encoded form; _decode_pointer reverses
    /// it, and _encoded_null gives the encoded form of null.
    /// </summary>
    [DllImport("Polyline2DContainer.0.dll", EntryPoint = "_encode_pointer", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern unsafe void* _encode_pointer(void* p0);

    [DllImport("Polyline2DContainer.0.dll", EntryPoint = "_decode_pointer", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern unsafe void* _decode_pointer(void* p0);

    [DllImport("Polyline2DContainer.0.dll", EntryPoint = "_encoded_null", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern unsafe void* _encoded_null();

    /// <summary>
    /// Converts a failing HRESULT into a native exception. One specific code goes to the memory
    /// exception and every other value goes to AfxThrowOleException.
    /// </summary>
    internal static void ThrowHResult(int hr)
    {
        // -2147024882 is the same 32-bit value that AssignComBstr writes as
        // unchecked((int)2147942414u). Both places therefore reach AfxThrowMemoryException.
        if (hr == -2147024882)
        {
            AfxThrowMemoryException();
        }
        else
        {
            AfxThrowOleException(hr);
        }
    }

    [SpecialName]
    internal static unsafe ATL.LongHolder* AssignFromLong(ATL.LongHolder* a, ATL.LongHolder* lp)
    {
        // Reads the source's first 8 bytes as a long and hands that value to AssignLongValue, so
        // only the first field of the holder is copied.
        AssignLongValue((ATL.LongSlot*)a, *(long*)lp);
        return a;
    }

    [SpecialName]
    internal static unsafe ATL.ComPtrHolder* AssignComPtrHolder(ATL.ComPtrHolder* a, ATL.ComPtrHolder* lp)
    {
        // Treats the source's first word as an IUnknown pointer and attaches it to the
        // destination. Any reference counting happens inside AttachComPtrSlot.
        AttachComPtr((ATL.ComPtrBase*)a, *(IUnknown**)lp);
        return a;
    }

    /// <summary>
    /// Releases through the slot view of the same object, so the COM pointer is expected in the
    /// first word.
    /// </summary>
    internal static unsafe void ReleaseComPtrBase(ATL.ComPtrBase* a) => ReleaseComPtrSlot((ATL.ComPtrSlot*)a);

    [SpecialName]
    internal static unsafe ATL.CComBSTR* AssignComBstr(ATL.CComBSTR* a, ATL.CComBSTR* src)
    {
        *(char**)a = AllocComBstrCopy(src);
        // An empty copy from a non-empty source means the allocation inside AllocComBstrCopy
        // returned null. That case becomes the memory error. An empty source that gives an empty
        // copy is a normal result and does not throw.
        if (!IsComBstrEmpty(src) && IsComBstrEmpty(a))
        {
            ThrowHResult(unchecked((int)2147942414u));
        }

        return a;
    }

    internal static unsafe char* AllocComBstrCopy(ATL.CComBSTR* a)
    {
        // An empty source, meaning a null first word, gives null. Otherwise a new string is
        // allocated with the same byte length, taken from SysStringByteLen, and the same raw
        // bytes.
        return IsComBstrEmpty(a) ? null : ((*(long*)a == 0L) ? SysAllocStringByteLen(null, 0u) : SysAllocStringByteLen(*(sbyte**)a, SysStringByteLen(*(char**)a)));
    }

    /// <summary>
    /// Empty means the first word, the string pointer, is zero. The U1 marshalling returns the bool
    /// as a single byte to native callers.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsComBstrEmpty(ATL.CComBSTR* a) => *(long*)a == 0L;

    [SpecialName]
    internal static unsafe ATL.CComVariant* AssignComVariant(ATL.CComVariant* a, ATL.CComVariant* varSrc)
    {
        *(short*)a = 0;
        // The type tag was zeroed just before this call, so CopyFromVariant starts from an empty
        // destination rather than from whatever bytes the storage held.
        CopyFromVariant(a, (tagVARIANT*)varSrc);
        return a;
    }

    /// <summary>
    /// Passes the HRESULT from VariantCopy straight back. Callers must check it, because nothing
    /// here throws on failure.
    /// </summary>
    internal static unsafe int CopyVariant(ATL.CComVariant* a, tagVARIANT* pSrc) => VariantCopy((tagVARIANT*)a, pSrc);

    /// <summary>
    /// A file-time span is a single 8-byte count, so assignment is a plain copy of that word.
    /// </summary>
    [SpecialName]
    internal static unsafe ATL.CFileTimeSpan* AssignFileTimeSpan(ATL.CFileTimeSpan* a, ATL.CFileTimeSpan* span)
    {
        *(long*)a = *(long*)span;
        return a;
    }

    /// <summary>
    /// Managed-side init hook that does nothing and reports success as 0.
    /// </summary>
    internal static int _AfxInitManaged() => 0;

    /// <summary>
    /// Has no effect. InitException calls it, so exception setup does no extra work here.
    /// </summary>
    internal static unsafe void InitObject(CObject* a)
    {
    }

    /// <summary>
    /// Serialization hook with an empty body: nothing is written to or read from the archive.
    /// </summary>
    internal static unsafe void SerializeObject(CObject* a, CArchive* ar)
    {
    }

    /// <summary>
    /// Frees a block from AllocBlock through the native delete; mixing it with malloc/free memory
    /// is not supported.
    /// </summary>
    internal static unsafe void DeleteBlock(void* p) => delete(p);

    internal static unsafe void* AllocBlock(ulong nSize) => @new(nSize);

    /// <summary>
    /// Validity check with an empty body; it never reports a problem.
    /// </summary>
    internal static unsafe void AssertObjectValid(CObject* a)
    {
    }

    internal static unsafe void DumpObject(CObject* a, CDumpContext* dc)
    {
    }

    internal static unsafe void InitException(CException* a) => InitObject((CObject*)a);

    /// <summary>
    /// Returns the destination unchanged; nothing is copied from dcSrc.
    /// </summary>
    [SpecialName]
    internal static unsafe CDumpContext* AssignDumpContext(CDumpContext* a, CDumpContext* dcSrc) => a;

    [SpecialName]
    internal static unsafe SharedHandleHolder* AssignSharedHandleHolder(SharedHandleHolder* a, SharedHandleHolder* cp)
    {
        // Copies through AssignSharedHandle, so the destination ends up sharing the source's
        // handle with one more reference.
        AssignSharedHandle((SharedHandle*)a, (SharedHandle*)cp);
        return a;
    }

    /// <summary>
    /// Assignment with no state to copy: the destination is returned as it is.
    /// </summary>
    [SpecialName]
    internal static unsafe std._Container_base_aux* AssignContainerBase(
        std._Container_base_aux* a,
        std._Container_base_aux* b)
    {
        return a;
    }

    /// <summary>
    /// Overwrites the wrapper's first word with the native path pointer. Whatever pointer was there
    /// before is neither released nor returned.
    /// </summary>
    internal static unsafe void AttachNativePath(Gdiplus.GraphicsPath* a, Gdiplus.GpPath* nativePath) => *(Gdiplus.GpPath**)a = nativePath;

    /// <summary>
    /// Copies the counter pointer and adds one shared reference to it. A null source copies as null
    /// and skips AddSharedRef, so two empty counts stay empty.
    /// </summary>
    [SpecialName]
    internal static unsafe boost.detail.shared_count* AssignSharedCount(boost.detail.shared_count* a, boost.detail.shared_count* r)
    {
        *(long*)a = *(long*)r;
        if (*(long*)a == 0L)
        {
            return a;
        }

        AddSharedRef(*(long*)a);
        return a;
    }

    /// <summary>
    /// Same pattern as AssignSharedCount, but AddWeakRef bumps the weak count; a null pointer is
    /// copied without touching any count.
    /// </summary>
    [SpecialName]
    internal static unsafe boost.detail.weak_count* AssignWeakCount(boost.detail.weak_count* a, boost.detail.weak_count* r)
    {
        *(long*)a = *(long*)r;
        if (*(long*)a == 0L)
        {
            return a;
        }

        AddWeakRef(*(long*)a);
        return a;
    }

    /// <summary>
    /// Passes the object, viewed as its std.exception base, to ThrowStdException.
    /// </summary>
    internal static unsafe void ThrowBadWeakPtr(boost.bad_weak_ptr* a) => ThrowStdException((std.exception*)a);

    /// <summary>
    /// Destroys through the WaveletCompressorBase view of the object, so base-level cleanup handles
    /// the 2D compressor.
    /// </summary>
    internal static unsafe void DestroyWavelet2D(PriveRo.Syvotro.WaveletCompressorCore.WaveletCompressor2D* a) => DestroyWaveletBase((PriveRo.Syvotro.WaveletCompressorCore.WaveletCompressorBase*)a);

    /// <summary>
    /// Runs the destructor, then frees the memory only when bit 0 of b is set. For example, b=1
    /// destroys and deletes, while b=0 only destroys. The pointer is returned in both cases, so
    /// after b=1 it must not be dereferenced.
    /// </summary>
    internal static unsafe void* DeleteWaveletCompressor(PriveRo.Syvotro.Core.SpatialAPI.WaveletCompressor* a, uint b)
    {
        DestroyWaveletCompressor(a);
        if ((b & 1) != 0)
        {
            delete(a);
        }

        return a;
    }

    /// <summary>
    /// Attaches through the slot view; the destination is returned so calls can be chained.
    /// </summary>
    internal static unsafe ATL.ComPtrBase* AttachComPtr(ATL.ComPtrBase* a, IUnknown* lp)
    {
        AttachComPtrSlot((ATL.ComPtrSlot*)a, lp);
        return a;
    }

    /// <summary>
    /// Copies the handle word and then adds a reference on the destination. There is no null check,
    /// unlike AssignSharedCount: AddSharedHandleRef is called even when the copied word is zero.
    /// </summary>
    [SpecialName]
    internal static unsafe SharedHandle* AssignSharedHandle(SharedHandle* a, SharedHandle* cp)
    {
        *(long*)a = *(long*)cp;
        AddSharedHandleRef(a);
        return a;
    }

    /// <summary>
    /// Drops one reference on the error-info holder.
    /// </summary>
    internal static unsafe void ReleaseErrorInfo(boost.exception_detail.ErrorInfoHolder* a) => ReleaseErrorInfoRef(a);

    internal static unsafe ATL.IAtlStringMgr* GetStringManager() => AfxGetStringManager();

    [SpecialName]
    internal static unsafe std.PairSwapper* AssignPairSwapper(
        std.PairSwapper* a,
        std.PairSwapper* b)
    {
        return a;
    }

    [SpecialName]
    internal static unsafe std.ValueSwapper* AssignValueSwapper(std.ValueSwapper* a, std.ValueSwapper* b) => a;

    /// <summary>
    /// Drops one reference on the shared handle; AssignSharedHandle is the matching add.
    /// </summary>
    internal static unsafe void ReleaseSharedHandle(SharedHandle* a) => ReleaseSharedHandleRef(a);

    /// <summary>
    /// Copies the holder's pointer word, then adds a reference on the destination. As in
    /// AssignSharedHandle, the add runs whatever value was copied.
    /// </summary>
    [SpecialName]
    internal static unsafe boost.exception_detail.ErrorInfoHolder* AssignErrorInfoHolder(boost.exception_detail.ErrorInfoHolder* a, boost.exception_detail.ErrorInfoHolder* x)
    {
        *(long*)a = *(long*)x;
        AddErrorInfoRef(a);
        return a;
    }

    /// <summary>
    /// Ignores the app instance and returns the base message map, so this app adds no message
    /// entries of its own.
    /// </summary>
    internal static unsafe AFX_MSGMAP* GetAppMessageMap(CWaveletApp* a) => GetBaseMessageMap();

    internal static unsafe void ExitWaveletApp(CWaveletApp* a) => ExitWinApp((CWinApp*)a);

    /// <summary>
    /// Runs the base InitInstance, discards its result and always reports 1, which means success.
    /// </summary>
    internal static unsafe int InitWaveletApp(CWaveletApp* a)
    {
        RunWinApp((CWinApp*)a);
        return 1;
    }

    /// <summary>
    /// Runs the 2D transform with direction +1 over arr in place. The coefficients are then passed
    /// to SortCoefficients only when useSort is true.
    /// </summary>
    internal static unsafe void ForwardTransform(PriveRo.Syvotro.WaveletCompressorCore.WaveLet2D* a, double* arr, [MarshalAs(UnmanagedType.U1)] bool useSort)
    {
        bool flag = true;
        int p = 1;
        Transform(a, p, arr);
        if (useSort == flag)
        {
            SortCoefficients(a);
        }
    }

    /// <summary>
    /// Runs the same Transform with direction -1, undoing ForwardTransform on the same array. There
    /// is no sorting step.
    /// </summary>
    internal static unsafe void InverseTransform(PriveRo.Syvotro.WaveletCompressorCore.WaveLet2D* a, double* arr)
    {
        int p = -1;
        Transform(a, p, arr);
    }

    /// <summary>
    /// Builds an item iterator from an element pointer and the owning vector by delegating to the
    /// base initializer.
    /// </summary>
    internal static unsafe std.ItemIterator* InitItemIterator(
        std.ItemIterator* a,
        PriveRo.Syvotro.WaveletCompressorCore.Item* _Ptr,
        std._Container_base_aux* _Pvector)
    {
        InitItemIteratorBase((std.ItemIteratorBase*)a, _Ptr, _Pvector);
        return a;
    }

    /// <summary>
    /// A new pointer iterator starts with no container; InitPointerIteratorBase clears that link
    /// through ResetContainer.
    /// </summary>
    internal static unsafe std.PointerIterator* InitPointerIterator(std.PointerIterator* a)
    {
        InitPointerIteratorBase((std.PointerIteratorBase*)a);
        return a;
    }

    internal static unsafe std.PointerIteratorBase* InitPointerIteratorBase(std.PointerIteratorBase* a)
    {
        ResetContainer((std._Iterator_base_aux*)a);
        return a;
    }

    /// <summary>
    /// Moves the iterator by _Off elements, where a negative offset moves backwards, and returns
    /// the same iterator.
    /// </summary>
    internal static unsafe std.ItemIterator* AdvanceItemIterator(std.ItemIterator* a, long _Off)
    {
        AdvanceItemIteratorBase((std.ItemIteratorBase*)a, _Off);
        return a;
    }

    /// <summary>
    /// Defined as the negation of ItemIteratorsEqual, so the two can never disagree.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IteratorsDiffer(std.ItemIteratorBase* a, std.ItemIteratorBase* _Right) => !ItemIteratorsEqual(a, _Right);

    /// <summary>
    /// Signed element distance from _Right to this iterator, computed by ItemIteratorDifference.
    /// </summary>
    internal static unsafe long IteratorDistance(std.ItemIterator* a, std.ItemIteratorBase* _Right) => ItemIteratorDifference((std.ItemIteratorBase*)a, _Right);

    /// <summary>
    /// Passing a default _Different_checked_iterator_base_type_tag selects the overload that
    /// unwraps the iterator through GetItemPointer.
    /// </summary>
    internal static unsafe PriveRo.Syvotro.WaveletCompressorCore.Item* CheckedBase(std.ItemIterator* _It)
    {
        std._Different_checked_iterator_base_type_tag tag = default(std._Different_checked_iterator_base_type_tag);
        return CheckedBase(_It, tag);
    }

    /// <summary>
    /// Passing the _Unchanged tag selects the overload that just dereferences the raw
    /// pointer-to-pointer.
    /// </summary>
    internal static unsafe PriveRo.Syvotro.WaveletCompressorCore.Item* UncheckedBase(PriveRo.Syvotro.WaveletCompressorCore.Item** _It)
    {
        std._Unchanged_checked_iterator_base_type_tag tag = default(std._Unchanged_checked_iterator_base_type_tag);
        return UncheckedBase(_It, tag);
    }

    /// <summary>
    /// Returns the tag storage it was given; only the parameter types matter to the caller.
    /// </summary>
    internal static unsafe std.random_access_iterator_tag* IteratorCategory(
        std.random_access_iterator_tag* a,
        PriveRo.Syvotro.WaveletCompressorCore.Item** _Unnamed_0,
        PriveRo.Syvotro.WaveletCompressorCore.Item** _Unnamed_1) => a;

    /// <summary>
    /// The undefined-move tag sends UninitializedMove to its copying path.
    /// </summary>
    internal static unsafe std._Undefined_move_tag MoveCategory(PriveRo.Syvotro.WaveletCompressorCore.Item** _Unnamed_0)
    {
        return default(std._Undefined_move_tag);
    }

    /// <summary>
    /// Constructs a copy of _Val in the raw storage at _Ptr; the allocator argument is not used.
    /// </summary>
    internal static unsafe void ConstructItem(std.ValueSwapper* a, PriveRo.Syvotro.WaveletCompressorCore.Item* _Ptr, PriveRo.Syvotro.WaveletCompressorCore.Item* _Val) => ConstructItemAt(_Ptr, _Val);

    internal static unsafe PriveRo.Syvotro.WaveletCompressorCore.Item* CheckedBase(
        std.ItemIterator* _It,
        std._Different_checked_iterator_base_type_tag _Unnamed_1) => GetItemPointer(_It);

    internal static unsafe PriveRo.Syvotro.WaveletCompressorCore.Item* UncheckedBase(PriveRo.Syvotro.WaveletCompressorCore.Item** _It, std._Unchanged_checked_iterator_base_type_tag _Unnamed_1) => *(PriveRo.Syvotro.WaveletCompressorCore.Item**)(void*)_It;

    /// <summary>
    /// With the undefined-move tag, "move" is an element-by-element copy into _Dest, so the source
    /// range is left intact.
    /// </summary>
    internal static unsafe PriveRo.Syvotro.WaveletCompressorCore.Item* UninitializedMove(
        PriveRo.Syvotro.WaveletCompressorCore.Item* _First,
        PriveRo.Syvotro.WaveletCompressorCore.Item* _Last,
        PriveRo.Syvotro.WaveletCompressorCore.Item* _Dest,
        std.ValueSwapper* _Al,
        std._Undefined_move_tag _Unnamed_4,
        std._Range_checked_iterator_tag _Unnamed_5) => UninitializedCopy(_First, _Last, _Dest, _Al);

    /// <summary>
    /// Exchanges the two items' values through SwapItemValues.
    /// </summary>
    internal static unsafe void SwapItems(PriveRo.Syvotro.WaveletCompressorCore.Item* _Left, PriveRo.Syvotro.WaveletCompressorCore.Item* _Right) => SwapItemValues(_Left, _Right);

    /// <summary>
    /// Both markers ignore their argument and return null.
    /// </summary>
    internal static unsafe long* ValueTypeMarker(PriveRo.Syvotro.WaveletCompressorCore.Item* _Unnamed_0) => null;

    internal static unsafe PriveRo.Syvotro.WaveletCompressorCore.Item* ItemTypeMarker(PriveRo.Syvotro.WaveletCompressorCore.Item* _Unnamed_0) => null;

    /// <summary>
    /// Two iterators belong to the same container when their first words, the container links, are
    /// equal.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool SameContainer(std._Iterator_base_aux* a, std._Iterator_base_aux* _Other) => *(long*)a == *(long*)_Other;

    /// <summary>
    /// Reads the first word of the aux object as the owning container's address.
    /// </summary>
    internal static unsafe std._Container_base_aux* GetContainer(std._Aux_cont* a) => (std._Container_base_aux*)(*(long*)a);

    /// <summary>
    /// An iterator with a zero container link belongs to no container.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HasContainer(std._Iterator_base_aux* a) => *(long*)a != 0L;

    /// <summary>
    /// Clears the container link; HasContainer will report false afterwards.
    /// </summary>
    internal static unsafe std._Iterator_base_aux* ResetContainer(std._Iterator_base_aux* a)
    {
        *(long*)a = 0L;
        return a;
    }

    /// <summary>
    /// Copies the container's first word into the iterator's link. InitAuxContainer, by contrast,
    /// stores the container's own address.
    /// </summary>
    internal static unsafe void SetContainer(std._Iterator_base_aux* a, std._Container_base_aux* _Pcont) => *(long*)a = *(long*)_Pcont;

    /// <summary>
    /// Returns 1 only when |it1| is strictly greater than |it2|, otherwise 0; each value is read
    /// from the first double of its item. For example, -3.0 against 2.0 compares 3.0 &gt; 2.0 and
    /// gives 1, and equal magnitudes such as -2.0 and 2.0 give 0.
    /// </summary>
    internal static unsafe int CompareAbsoluteValues(PriveRo.Syvotro.WaveletCompressorCore.Item* it1, PriveRo.Syvotro.WaveletCompressorCore.Item* it2)
    {
        double p = ((*(double*)it1 <= 0.0) ? (0.0 - *(double*)it1) : (*(double*)it1));
        double p2 = ((*(double*)it2 <= 0.0) ? (0.0 - *(double*)it2) : (*(double*)it2));
        return (p > p2) ? 1 : 0;
    }

    /// <summary>
    /// Items have no cleanup of their own, so destroying one frees nothing.
    /// </summary>
    internal static unsafe void DestroyItem(PriveRo.Syvotro.WaveletCompressorCore.Item* a)
    {
    }

    /// <summary>
    /// Runs the destructor, then frees the item only when bit 0 of b is set. The pointer is
    /// returned either way, so after freeing it must not be dereferenced.
    /// </summary>
    internal static unsafe void* DeleteItem(PriveRo.Syvotro.WaveletCompressorCore.Item* a, uint b)
    {
        DestroyItem(a);
        if ((b & 1) != 0)
        {
            delete(a);
        }

        return a;
    }

    /// <summary>
    /// Passes b=0, so the item is destroyed in place and its storage is kept for the container to
    /// release.
    /// </summary>
    internal static unsafe void DestroyItemAt(PriveRo.Syvotro.WaveletCompressorCore.Item* _Ptr) => DeleteItem(_Ptr, 0u);

    internal static unsafe void DestroyValue(std.ValueSwapper* a, PriveRo.Syvotro.WaveletCompressorCore.Item* _Ptr) => DestroyItemAt(_Ptr);

    internal static unsafe std._Nonscalar_ptr_iterator_tag PointerCategory(
        PriveRo.Syvotro.WaveletCompressorCore.Item** _Unnamed_0,
        PriveRo.Syvotro.WaveletCompressorCore.Item** _Unnamed_1) => default(std._Nonscalar_ptr_iterator_tag);

    /// <summary>
    /// Frees the block through delete; the element count is ignored.
    /// </summary>
    internal static unsafe void DeallocateItem(std.ValueSwapper* a, PriveRo.Syvotro.WaveletCompressorCore.Item* _Ptr, ulong _Unnamed_1) => delete(_Ptr);

    internal static unsafe std._Container_base_aux* InitContainerBase(std._Container_base_aux* a) => a;

    internal static unsafe std.AuxAllocator* InitAuxAllocator(std.AuxAllocator* a, std.ValueSwapper* b) => a;

    /// <summary>
    /// Placement form: it allocates nothing and returns the address it was given.
    /// </summary>
    internal static unsafe void* @new(ulong _Unnamed_0, void* _Where) => _Where;

    internal static unsafe std._Aux_cont* AllocateAux(std.AuxAllocator* a, ulong _Count) => AllocateAuxBlock(_Count, null);

    /// <summary>
    /// Placement delete counterpart: it frees nothing.
    /// </summary>
    internal static unsafe void delete(void* a, void* _Unnamed_1)
    {
    }

    /// <summary>
    /// Stores the container's address in the aux object's first word, which GetContainer later
    /// reads back.
    /// </summary>
    internal static unsafe std._Aux_cont* InitAuxContainer(std._Aux_cont* a, std._Container_base_aux* _Pcont)
    {
        *(long*)a = (long)_Pcont;
        return a;
    }

    internal static unsafe std.ValueSwapper* InitValueSwapper(std.ValueSwapper* a) => a;

    internal static unsafe void DestroyContainerBase(std._Container_base_aux* a)
    {
    }

    /// <summary>
    /// Frees the aux block through delete; the count is ignored.
    /// </summary>
    internal static unsafe void DeallocateAux(std.AuxAllocator* a, std._Aux_cont* _Ptr, ulong _Unnamed_1) => delete(_Ptr);

    internal static unsafe void DestroyContainerAllocator(std.ContainerAllocator* a) => DestroyContainerAllocatorBase((std.ContainerAllocatorBase*)a);

    /// <summary>
    /// The constant is 2^60 - 1. Because it is nonzero, the selection always keeps it, and the
    /// all-ones mask leaves every bit unchanged, so the result never varies.
    /// </summary>
    internal static unsafe ulong MaxItemCount(std.ValueSwapper* a)
    {
        ulong maxCount = 1152921504606846975L;
        return ((0uL < maxCount) ? maxCount : 1) & 0xFFFFFFFFFFFFFFFFuL;
    }

    /// <summary>
    /// Allocates raw storage for _Count items with no placement hint; the elements are not
    /// constructed.
    /// </summary>
    internal static unsafe PriveRo.Syvotro.WaveletCompressorCore.Item* AllocateItems(std.ValueSwapper* a, ulong _Count) => AllocateItemBlock(_Count, null);

    /// <summary>
    /// Destroys the 2D compressor, then frees it only when bit 0 of b is set. It returns the
    /// pointer in both cases.
    /// </summary>
    internal static unsafe void* DeleteWavelet2D(PriveRo.Syvotro.WaveletCompressorCore.WaveletCompressor2D* a, uint b)
    {
        DestroyWavelet2D(a);
        if ((b & 1) != 0)
        {
            delete(a);
        }

        return a;
    }

    /// <summary>
    /// Packed values are always reported as 32 bits wide, whatever compressor is passed.
    /// </summary>
    internal static unsafe int GetValueBits(PriveRo.Syvotro.Core.SpatialAPI.WaveletCompressor* a) => 32;

    /// <summary>
    /// Ignores every argument, writes nothing to value and returns 0.
    /// </summary>
    internal static unsafe int ReadPackedValue(
        PriveRo.Syvotro.Core.SpatialAPI.WaveletCompressor* a,
        void* packedBuffer,
        int packedSize,
        PriveRo.Syvotro.Core.GISCore.Dimension2D* dim,
        PriveRo.Syvotro.Core.GISCore.Dimension2D* pos,
        void* value) => 0;

    /// <summary>
    /// Destroys through the SPIHT view of the object; DestroySpiht has an empty body, so nothing is
    /// released.
    /// </summary>
    internal static unsafe void DestroyCompressor2D(Compressor_2D* a) => DestroySpiht((SPIHT*)a);

    internal static unsafe SPIHT* InitSpiht(SPIHT* a) => a;

    internal static unsafe void DestroySpiht(SPIHT* a)
    {
    }

    /// <summary>
    /// Initialises the SPIHT base and returns the same pointer; no other fields are set.
    /// </summary>
    internal static unsafe Compressor_2D* InitCompressor2D(Compressor_2D* a)
    {
        InitSpiht((SPIHT*)a);
        return a;
    }

    internal static unsafe void DestroyDaub97(Daub97* a)
    {
    }

    internal static unsafe Daub97* InitDaub97(Daub97* a) => a;

    /// <summary>
    /// Doubles power from 1 until it reaches at least N. For example, N=5 gives 8, N=8 gives 8, and
    /// N=0 gives 1. For N above 2^31 the doubling wraps power to 0 and the loop never ends, so
    /// callers must keep N at or below 2^31.
    /// </summary>
    internal static unsafe uint NextPowerOfTwo(PriveRo.Syvotro.WaveletCompressorCore.WaveletCompressorBase* a, uint N)
    {
        uint power;
        for (power = 1u; N > power; power <<= 1)
        {
        }

        return power;
    }

    /// <summary>
    /// Like the two-argument overload, but it also counts the doublings into *pow. For example, N=5
    /// gives 8 with *pow=3, and N=1 gives 1 with *pow=0. It has the same 2^31 limit on N.
    /// </summary>
    internal static unsafe uint NextPowerOfTwo(PriveRo.Syvotro.WaveletCompressorCore.WaveletCompressorBase* a, uint N, int* pow)
    {
        uint power = 1u;
        *pow = 0;
        while (N > power)
        {
            power <<= 1;
            (*pow)++;
        }

        return power;
    }

    /// <summary>
    /// The float overloads widen to double, call the native fabs and narrow the result back.
    /// </summary>
    internal static double abs(double _X) => fabs(_X);

    internal static float fabsf(float _X) => (float)fabs((double)_X);

    internal static float fabs(float _X) => fabsf(_X);

    internal static unsafe CRuntimeClass* GetRuntimeClass() => GetExceptionRuntimeClass();

    /// <summary>
    /// Emits the low 16 bits of the coder's first int, most significant first, testing bit 15
    /// against 32768 each round. It stops early and returns 4 as soon as OutputBit reports 4;
    /// otherwise it returns 0.
    /// </summary>
    internal static unsafe int DecodeArithmetic(PriveRo.Syvotro.WaveletCompressorCore.ArithmeticCoder* a, PriveRo.Syvotro.WaveletCompressorCore.ArithmeticCoder* arith_coder, PriveRo.Syvotro.WaveletCompressorCore.BitStream* bit_stream)
    {
        int bitIndex = 0;
        while (bitIndex < 16)
        {
            // When bit 15 is set, a 1 is emitted and that bit is removed. For example, 49152 emits
            // 1 and becomes 16384, then the shift makes it 32768. The next round emits 1 again,
            // and the value becomes 0, so 14 zeros follow.
            if (*(int*)arith_coder >= 32768)
            {
                if (OutputBit(a, arith_coder, bit_stream, 1) == 4)
                {
                    return 4;
                }

                *(int*)arith_coder -= 32768;
            }
            else if (OutputBit(a, arith_coder, bit_stream, 0) == 4)
            {
                return 4;
            }

            *(int*)arith_coder <<= 1;
            // Shifting after each emitted bit moves the next bit into position 15; after 16 rounds
            // every low bit has been sent.
            bitIndex++;
        }

        return 0;
    }

    /// <summary>
    /// A null node is ignored; otherwise it is freed with delete. The list itself is not touched,
    /// so unlinking is the caller's job.
    /// </summary>
    internal static unsafe void DeleteNode(PriveRo.Syvotro.WaveletCompressorCore.NodeList* a, PriveRo.Syvotro.WaveletCompressorCore.Node* node)
    {
        if (node != null)
        {
            delete(node);
        }
    }

    /// <summary>
    /// Returns 24 bytes of uninitialized storage from malloc. The caller must set the fields before
    /// use and release it only through FreeArithCoder.
    /// </summary>
    internal static unsafe ArithCoder* AllocArithCoder()
    {
        return (ArithCoder*)malloc(24uL);
    }

    internal static unsafe void FreeArithCoder(ArithCoder* arith_coder)
    {
        free(arith_coder);
    }

    /// <summary>
    /// Flushes the encoder with the same 16-round loop as DecodeArithmetic, sending each bit
    /// through BitPlusFolow. It returns 4 on the first failure from that call and 0 after all 16
    /// bits.
    /// </summary>
    internal static unsafe int DoneEncoder(ArithCoder* arith_coder, BitStream* bit_stream)
    {
        int bitIndex = 0;
        while (bitIndex < 16)
        {
            if (*(int*)arith_coder >= 32768)
            {
                if (BitPlusFolow(arith_coder, bit_stream, 1) == 4)
                {
                    return 4;
                }

                *(int*)arith_coder -= 32768;
            }
            else if (BitPlusFolow(arith_coder, bit_stream, 0) == 4)
            {
                return 4;
            }

            *(int*)arith_coder <<= 1;
            bitIndex++;
        }

        return 0;
    }

    /// <summary>
    /// Returns 40 bytes of uninitialized storage from malloc; release it only through
    /// FreeBitStream.
    /// </summary>
    internal static unsafe BitStream* AllocBitStream()
    {
        return (BitStream*)malloc(40uL);
    }

    internal static unsafe void FreeBitStream(BitStream* bit_stream)
    {
        free(bit_stream);
    }

    /// <summary>
    /// Filters len samples from x into y, with t as scratch space.
    /// </summary>
    internal static unsafe void ButterworthTransform(Butterwort* a, double* x, double* y, double* t, int len)
    {
        ButterworthFilter(a, x, y, t, len);
    }

    /// <summary>
    /// Chooses the number of wavelet scales from the tile counts and rounds both counts up to a
    /// multiple of 2^scales. For example, 96 columns have 5 trailing zeros and 200 rows have 3. The
    /// minimum, 3, is not above 5, so scales becomes 5; 96 is already a multiple of 32, and 200
    /// rounds up to 224.
    /// </summary>
    internal static unsafe void AlignTileCounts(
        Compressor_2D* a,
        uint InitNumTileRow,
        uint InitNumTileColumn,
        uint* AlignNumTileRow,
        uint* AlignNumTileColumn,
        int* scales)
    {
        int count = (int)InitNumTileColumn;
        int columnTrailingZeros = 0;
        // Counts trailing zero bits by shifting until the low bit is 1. A count of 0 never becomes
        // odd, so both tile counts must be nonzero for these loops to finish.
        while ((count & 1) != 1)
        {
            count >>= 1;
            columnTrailingZeros++;
        }

        count = (int)InitNumTileRow;
        int rowTrailingZeros;
        for (rowTrailingZeros = 0; (count & 1) != 1; count >>= 1, rowTrailingZeros++)
        {
        }

        // depth is the smaller of the two trailing-zero counts, then raised to 5 if it is lower.
        // For example, a minimum of 3 becomes 5, while 7 stays 7.
        int depth = ((columnTrailingZeros >= rowTrailingZeros) ? rowTrailingZeros : columnTrailingZeros);
        depth = ((depth > 5) ? ((columnTrailingZeros >= rowTrailingZeros) ? rowTrailingZeros : columnTrailingZeros) : 5);
        *scales = depth;
        // When the low scales bits are clear the count stays as it is. Otherwise those bits are
        // cleared and 2^scales is added. For example, with scales 5, 200 becomes 192 + 32 = 224.
        uint alignedColumns = ((((int)InitNumTileColumn & ((1 << *scales) - 1)) == 0) ? InitNumTileColumn : ((InitNumTileColumn & ~((1u << *scales) - 1u)) + (1u << *scales)));
        *(int*)AlignNumTileColumn = (int)alignedColumns;
        uint alignedRows = ((((int)InitNumTileRow & ((1 << *scales) - 1)) == 0) ? InitNumTileRow : ((InitNumTileRow & ~((1u << *scales) - 1u)) + (1u << *scales)));
        *(int*)AlignNumTileRow = (int)alignedRows;
    }

    internal static unsafe void DestroyImage(ImageRGBA* a)
    {
    }

    internal static unsafe ImageRGBA* InitImage(ImageRGBA* a) => a;

    internal static unsafe void DestroyButterworth(Butterwort* a)
    {
    }

    internal static unsafe Butterwort* InitButterworth(Butterwort* a) => a;

    /// <summary>
    /// Releases a node with free, so nodes passed here must come from malloc.
    /// </summary>
    internal static unsafe void FreeNode(_Node* node)
    {
        free(node);
    }

    /// <summary>
    /// Constructing this object calls RawDllMain with reason 1; DestroyPostRawDllMain makes the
    /// matching call with reason 0.
    /// </summary>
    internal static unsafe PostRawDllMain* InitPostRawDllMain(PostRawDllMain* a)
    {
        RawDllMain(null, 1u, null);
        return a;
    }

    internal static unsafe void DestroyPostRawDllMain(PostRawDllMain* a)
    {
        RawDllMain(null, 0u, null);
    }

    internal static unsafe void DetachRawDllMain() => RawDllMain(null, 0u, null);

    /// <summary>
    /// The reason fields hold uint.MaxValue until a reason is recorded, so any other value means
    /// one has been set.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsDllMainReasonSet() => (byte)((__native_dllmain_reason != uint.MaxValue) ? 1u : 0u) != 0;

    /// <summary>
    /// Reason 1 is the Windows process-attach code; IsProcessDetach checks for reason 0, the detach
    /// code.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsProcessAttach() => (byte)((__native_dllmain_reason == 1) ? 1u : 0u) != 0;

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsProcessDetach() => (byte)((__native_dllmain_reason == 0) ? 1u : 0u) != 0;

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsVcclritReasonSet() => (byte)((__native_vcclrit_reason != uint.MaxValue) ? 1u : 0u) != 0;

    /// <summary>
    /// Returns true when no DllMain reason has been recorded, or when the vcclrit reason has been
    /// recorded. Otherwise it returns true only when the DllMain reason is neither attach (1) nor
    /// detach (0). For example, a reason of 2 with the vcclrit reason unset gives true.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsOutsideLoaderLock()
    {
        uint unsetReason = unchecked((uint)(-1));
        if (__native_dllmain_reason == unsetReason)
        {
            return true;
        }

        if (__native_vcclrit_reason != unsetReason)
        {
            return true;
        }

        return __native_dllmain_reason != 1 && __native_dllmain_reason != 0;
    }

    /// <summary>
    /// Ignores the cookie and always returns 0.
    /// </summary>
    internal static unsafe int KeepAliveCookie(void* cookie)
    {
        GC.KeepAlive(int.MaxValue);
        return 0;
    }

    /// <summary>
    /// Pending means one of two cases. Either a native attach has happened without native
    /// initialization, or a native detach is under way while the domain is uninitialized and the
    /// startup state is still __uninitialized.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsStartupPending() => (byte)(((IsNativeAttach() && !NativeInitialized) || (IsNativeDetach() && !DomainInitialized && __native_startup_state == __enative_startup_state.__uninitialized)) ? 1 : 0) != 0;

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsExitingFlag() => ExitingFlag;

    /// <summary>
    /// Sets ExitRegistered to 0, which makes OnAppDomainUnload a no-op until it is set again.
    /// </summary>
    internal static void ResetInitState()
    {
        ExitRegistered = 0;
    }

    /// <summary>
    /// Sets ExitCallbackGuard back to 0, so the next OnAppDomainUnload can run the exit callback
    /// once more.
    /// </summary>
    internal static void ResetExitGuard()
    {
        ExitCallbackGuard = 0;
    }

    internal static void ClearShutdownFlag()
    {
        ShutdownFlag = false;
    }

    internal static void ResetInitStateValue()
    {
        InitState = default(Progress.State);
    }

    /// <summary>
    /// Despite its name, this clears UnloadState; ResetUnloadState below clears LoadState.
    /// </summary>
    internal static void ResetLoadState()
    {
        UnloadState = default(Progress.State);
    }

    internal static void ResetReleaseState()
    {
        ReleaseState = default(Progress.State);
    }

    internal static void ResetUnloadState()
    {
        LoadState = default(Progress.State);
    }

    /// <summary>
    /// Stores this step's failure message in the GC handle before calling InitializeDefaultDomain.
    /// If that call throws, a caller reading the handle reports this message.
    /// </summary>
    internal static unsafe void FailInitAppDomain(LanguageSupport* a)
    {
        SetGcHandleTarget((GcHandleSlot*)a, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
        InitializeDefaultDomain();
    }

    /// <summary>
    /// Puts the registration-stage message into the handle first, then hooks OnAppDomainUnload
    /// through RegisterUnloadHandler.
    /// </summary>
    [DebuggerStepThrough]
    internal static unsafe void FailRegisterUnload(LanguageSupport* a)
    {
        SetGcHandleTarget((GcHandleSlot*)a, "The C++ module failed to load during registration for the unload events.\n");
        RegisterUnloadHandler(OnAppDomainUnload);
    }

    internal static void RunAppExitCallback() => _app_exit_callback();

    /// <summary>
    /// Runs the native exit callback, then marks native code as uninitialized. The C runtime is
    /// shut down and its flags reset only if it was initialized, which keeps _cexit from running
    /// twice. DomainInitialized is cleared last, and the method always returns 0.
    /// </summary>
    internal static unsafe int OnExitCallback(void* cookie)
    {
        _exit_callback();
        NativeInitialized = false;
        if (CrtInitialized)
        {
            _cexit();
            __native_startup_state = __enative_startup_state.__uninitialized;
            CrtInitialized = false;
        }

        DomainInitialized = false;
        return 0;
    }

    /// <summary>
    /// Runs shutdown at most once while the exit callback is registered, using ExitCallbackGuard.
    /// It decrements the live-domain count before running the app exit callback, and only the
    /// caller that drops the count to zero then calls FinalizeProcess.
    /// </summary>
    [PrePrepareMethod]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    internal static void OnAppDomainUnload(object source, EventArgs arguments)
    {
        if (ExitRegistered != 0 && Interlocked.Exchange(ref ExitCallbackGuard, 1) == 0)
        {
            bool lastDomain = Interlocked.Decrement(ref ActiveDomainCount) == 0;
            _app_exit_callback();
            if (lastDomain)
            {
                FinalizeProcess();
            }
        }
    }

    /// <summary>
    /// Undoes the domain count taken in LoadModuleSafely, runs the app exit callback, and finalizes
    /// the process if this was the last domain. An exception raised during that cleanup is reported
    /// together with innerException rather than replacing it.
    /// </summary>
    [DebuggerStepThrough]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    internal static unsafe void ExitOnException(LanguageSupport* a, Exception innerException)
    {
        try
        {
            bool lastDomain = Interlocked.Decrement(ref ActiveDomainCount) == 0;
            RunAppExitCallback();
            if (lastDomain)
            {
                FinalizeProcess();
            }
        }
        catch (Exception ex)
        {
            ChainException(innerException, ex);
        }
        catch
        {
            ChainException(innerException, null);
        }
    }

    /// <summary>
    /// Loads the module for this domain. Any failure is reported with the message currently in the
    /// GC handle, so later steps can overwrite the message to say which stage failed.
    /// </summary>
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [DebuggerStepThrough]
    internal static unsafe void LoadModuleSafely(LanguageSupport* a)
    {
        bool flag = false;
        RuntimeHelpers.PrepareConstrainedRegions();
        try
        {
            SetGcHandleTarget((GcHandleSlot*)a, "The C++ module failed to load.\n");
            RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
            }
            finally
            {
                // The increment sits in the finally block of an empty constrained try, so a thread
                // abort cannot land between the count going up and flag recording it.
                Interlocked.Increment(ref ActiveDomainCount);
                flag = true;
            }

            LoadModule(a);
        }
        catch (Exception ex)
        {
            // The domain count is rolled back only when it was actually raised; a failure before
            // the increment skips ExitOnException.
            if (flag)
            {
                ExitOnException(a, ex);
            }

            ReportFailure(GetGcHandleTarget((GcHandleSlot*)a), ex);
        }
        catch
        {
            if (flag)
            {
                ExitOnException(a, null);
            }

            ReportFailure(GetGcHandleTarget((GcHandleSlot*)a), null);
        }
    }

    internal static unsafe LanguageSupport* InitLanguageSupport(LanguageSupport* a)
    {
        // Gives the language-support object a fresh GC handle that holds the failure messages.
        AllocGcHandle((GcHandleSlot*)a);
        return a;
    }

    internal static unsafe void DisposeLanguageSupport(LanguageSupport* a)
    {
        // Frees the handle that InitLanguageSupport allocated; the object must not be used after
        // this.
        FreeGcHandle((GcHandleSlot*)a);
    }

    [DebuggerStepThrough]
    internal static unsafe GcHandleSlot* AllocGcHandle(GcHandleSlot* a)
    {
        // Allocates a normal-strength handle with a null target and stores its raw pointer in the
        // slot's first word.
        IntPtr intPtr = (IntPtr)GCHandle.Alloc(null);
        *(void**)a = intPtr.ToPointer();
        return a;
    }

    [DebuggerStepThrough]
    internal static unsafe void FreeGcHandle(GcHandleSlot* a)
    {
        // Rebuilds the GCHandle from the stored pointer, frees it and zeroes the slot. A second
        // call would try to rebuild a handle from zero.
        IntPtr value = new IntPtr(*(void**)(void*)a);
        GCHandle gCHandle = (GCHandle)value;
        gCHandle.Free();
        *(long*)a = 0L;
    }

    /// <summary>
    /// Replaces the handle's target with the given string; the handle must have come from
    /// AllocGcHandle and must not yet be freed.
    /// </summary>
    [DebuggerStepThrough]
    internal static unsafe GcHandleSlot* SetGcHandleTarget(GcHandleSlot* a, string t)
    {
        IntPtr value = new IntPtr(*(void**)(void*)a);
        GCHandle gCHandle = (GCHandle)value;
        gCHandle.Target = t;
        return a;
    }

    /// <summary>
    /// Casts the target to string. A null target gives null, and a target of any other type throws
    /// InvalidCastException.
    /// </summary>
    internal static unsafe string GetGcHandleTarget(GcHandleSlot* a)
    {
        IntPtr value = new IntPtr(*(void**)(void*)a);
        GCHandle gCHandle = (GCHandle)value;
        return (string)gCHandle.Target;
    }

    /// <summary>
    /// Registers pf on the per-domain exit list. Any nonzero result from _atexit_m_appdomain aborts
    /// the process instead of returning.
    /// </summary>
    internal static unsafe void _AtModuleExit_m(delegate*<void> pf)
    {
        if (_atexit_m_appdomain(pf) != 0)
        {
            abort();
        }
    }

    /// <summary>
    /// Frees every node of the facet list while SetExitCode and RestoreExitCode bracket the work.
    /// The first call runs in the finally block of an empty constrained try so it cannot be
    /// interrupted, and flag makes sure the second runs only if the first did.
    /// </summary>
    internal static unsafe void _Fac_tidy_m()
    {
        bool flag = false;
        int p = 0;
        RuntimeHelpers.PrepareConstrainedRegions();
        try
        {
            RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
            }
            finally
            {
                SetExitCode(p);
                flag = true;
            }

            // The first word of each node links to the next node. The head is advanced before the
            // node is deleted, so the link is read while the node is still alive, and the loop
            // ends when the head becomes null.
            while (FacetListHead != null)
            {
                std._Fac_node* ptr = FacetListHead;
                FacetListHead = *(std._Fac_node**)FacetListHead;
                DeleteFacetNode(ptr, 1u);
            }
        }
        finally
        {
            if (flag)
            {
                RestoreExitCode(p);
            }
        }
    }

    /// <summary>
    /// Destroys the node, then frees it only when bit 0 of b is set; _Fac_tidy_m passes 1 so each
    /// node is freed.
    /// </summary>
    internal static unsafe void* DeleteFacetNode(std._Fac_node* a, uint b)
    {
        DestroyFacetNode(a);
        if ((b & 1) != 0)
        {
            delete(a);
        }

        return a;
    }

    [SpecialName]
    internal static unsafe std.ElementSwapper* AssignElementSwapper(std.ElementSwapper* a, std.ElementSwapper* b) => a;

    /// <summary>
    /// Returns the GCHandle built from ManagedLockHandle, boxed as a ValueType, or null when no
    /// handle pointer is stored.
    /// </summary>
    [DebuggerStepThrough]
    internal static unsafe ValueType GetManagedModuleValue()
    {
        if (ManagedLockHandle != null)
        {
            IntPtr intPtr = new IntPtr(ManagedLockHandle);
            return GCHandle.FromIntPtr(intPtr);
        }

        return null;
    }

    /// <summary>
    /// Clears the stored handle pointer and then sets value as the shared lock object.
    /// </summary>
    [DebuggerStepThrough]
    internal static unsafe void SetManagedModuleValue(object value)
    {
        ManagedLockHandle = null;
        SetManagedLockObject(value);
    }

    [DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool HasManagedLock() => (byte)((GetManagedLockObject() != null) ? 1u : 0u) != 0;

    /// <summary>
    /// The first scope creates a new lock object and starts the count at 0. Every call then adds
    /// one, so the first call leaves the count at 1.
    /// </summary>
    [DebuggerStepThrough]
    internal static unsafe void EnterManagedLockScope()
    {
        if (!HasManagedLock())
        {
            object value = new object();
            ManagedLockHandle = null;
            SetManagedLockObject(value);
            ManagedLockCount = 0;
        }

        ManagedLockCount++;
    }

    /// <summary>
    /// Closes one scope; the scope that brings the count to 0 clears the lock object, and the next
    /// EnterManagedLockScope creates a new one.
    /// </summary>
    [DebuggerStepThrough]
    internal static void ExitManagedLockScope()
    {
        ManagedLockCount--;
        if (ManagedLockCount == 0)
        {
            ClearManagedLockObject();
        }
    }

    /// <summary>
    /// Monitor.Enter throws ArgumentNullException on a null object, so this needs an open lock
    /// scope; TryEnterLock is the checking variant.
    /// </summary>
    [DebuggerStepThrough]
    internal static void EnterLock()
    {
        Monitor.Enter(GetManagedLockObject());
    }

    [DebuggerStepThrough]
    internal static void ExitLock()
    {
        Monitor.Exit(GetManagedLockObject());
    }

    /// <summary>
    /// Enters the monitor only if a lock object exists and reports whether it did. A caller should
    /// call TryExitLock only after a true result.
    /// </summary>
    [DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool TryEnterLock()
    {
        bool result = false;
        if (HasManagedLock())
        {
            Monitor.Enter(GetManagedLockObject());
            result = true;
        }

        return result;
    }

    /// <summary>
    /// Leaves the monitor when a lock object exists. Monitor.Exit throws if the current thread does
    /// not hold it, so it must pair with a successful TryEnterLock.
    /// </summary>
    [DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool TryExitLock()
    {
        bool result = false;
        if (HasManagedLock())
        {
            Monitor.Exit(GetManagedLockObject());
            result = true;
        }

        return result;
    }

    /// <summary>
    /// Opens a lock scope and confirms that a lock object now exists; the at-exit initializers
    /// proceed only on true.
    /// </summary>
    [DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool EnsureManagedLock()
    {
        EnterManagedLockScope();
        return HasManagedLock();
    }

    /// <summary>
    /// Same steps as ExitManagedLockScope: drop one scope and clear the lock object at zero.
    /// </summary>
    [DebuggerStepThrough]
    internal static void ReleaseManagedLockScope()
    {
        ManagedLockCount--;
        if (ManagedLockCount == 0)
        {
            ClearManagedLockObject();
        }
    }

    /// <summary>
    /// Sets up the module at-exit table, but only after EnsureManagedLock succeeds. It allocates
    /// 256 bytes of unmanaged memory, stores the begin pointer in encoded form and makes end equal
    /// to begin. It returns 1 on success and 0 when no lock could be set up.
    /// </summary>
    [DebuggerStepThrough]
    internal static unsafe int _initatexit_m()
    {
        int result = 0;
        bool num = true;
        if (EnsureManagedLock() == num)
        {
            IntPtr intPtr = Marshal.AllocHGlobal(256);
            OnExitListBegin = (delegate*<void>*)_encode_pointer(intPtr.ToPointer());
            OnExitListEnd = OnExitListBegin;
            // 0x20 entries of 8 bytes fill the 256 bytes just allocated.
            OnExitListSize = 0x20uL;
            result = 1;
        }

        return result;
    }

    /// <summary>
    /// Sets up the per-domain table the same way as _initatexit_m: 256 bytes, 32 entries, begin
    /// stored encoded, end equal to begin. It returns 1 even when EnsureManagedLock fails and
    /// nothing was allocated.
    /// </summary>
    [DebuggerStepThrough]
    internal static unsafe int _initatexit_app_domain()
    {
        bool num = true;
        if (EnsureManagedLock() == num)
        {
            IntPtr intPtr = Marshal.AllocHGlobal(256);
            __onexitbegin_app_domain = (delegate*<void>*)_encode_pointer(intPtr.ToPointer());
            __onexitend_app_domain = __onexitbegin_app_domain;
            __exit_list_size_app_domain = 32uL;
        }

        return 1;
    }

    /// <summary>
    /// Handle of the module that defines ThisModule; ResolveMethodPointer uses it to look up method
    /// tokens.
    /// </summary>
    [DebuggerStepThrough]
    internal static ModuleHandle GetThisModuleHandle() => typeof(ThisModule).Module.ModuleHandle;

    /// <summary>
    /// Treats the numeric value of methodToken as a metadata method token in this module. It
    /// resolves that token to a method handle and returns the method's native entry point as a
    /// function pointer.
    /// </summary>
    [DebuggerStepThrough]
    internal static unsafe delegate*<void*> ResolveMethodPointer(delegate*<void*> methodToken)
    {
        ModuleHandle moduleHandle = GetThisModuleHandle();
        return (delegate*<void*>)moduleHandle.ResolveMethodHandle((int)(nint)methodToken).GetFunctionPointer().ToPointer();
    }
}
