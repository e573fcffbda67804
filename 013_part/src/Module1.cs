internal partial class Module1
{
    /// <summary>
    /// Progress state for startup. The only write shown here is ResetStartupProgress setting it
    /// back to 0. FixedAddressValueType keeps this static at one address for its whole lifetime, so
    /// native code can hold a pointer to it, as it can to the other fields marked the same way.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static global::CrtImplementationDetails.Progress.State StartupProgress;

    /// <summary>
    /// The only assignment shown here is ResetInitialized clearing it to false, so any code that
    /// sets it true lies elsewhere in the class.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static bool IsInitialized;

    /// <summary>
    /// Progress state for unloading. ResetUnloadProgress writes 0 into it, and no other write
    /// appears here.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static global::CrtImplementationDetails.Progress.State UnloadProgress;

    /// <summary>
    /// Progress state for exit. Only ResetExitProgress writes it here, storing 0.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static global::CrtImplementationDetails.Progress.State ExitProgress;

    /// <summary>
    /// Works as a one-shot latch for OnUnloadEvent. Interlocked.Exchange stores 1 and returns the
    /// old value, so only the first event to find 0 runs the unload work. ResetUnloadCount sets it
    /// back to 0, which lets the next event run that work again.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static int UnloadSignaled;

    /// <summary>
    /// Gate for OnUnloadEvent. While this is 0 the event does nothing at all, and it does not touch
    /// UnloadSignaled. ResetUnloadState writes 0 here.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static int HasUnloadHandler;

    /// <summary>
    /// Progress state for registration. ResetRegistrationProgress is its only writer here and
    /// stores 0.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static global::CrtImplementationDetails.Progress.State RegistrationProgress;

    /// <summary>
    /// A _Fac_tidy_reg_t value. TidyFacetRegistry takes a pointer of this type, ignores it and runs
    /// TidyFacets over the whole facet list.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static global::std._Fac_tidy_reg_t FacTidyRegistration;

    /// <summary>
    /// Capacity counter for the app-domain exit list. _initatexit_app_domain sets it to 32 when it
    /// allocates the 256-byte block.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static ulong __exit_list_size_app_domain;

    /// <summary>
    /// Start of the app-domain exit list. It is stored as an EncodePointer result, so it must go
    /// through DecodePointer before anything reads through it.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal unsafe static delegate*<void>* __onexitbegin_app_domain;

    /// <summary>
    /// End marker of the app-domain exit list, kept in the same encoded form as the start. Right
    /// after _initatexit_app_domain the two are equal, which means the list holds no entries yet.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal unsafe static delegate*<void>* __onexitend_app_domain;

    /// <summary>
    /// Count driven by IncrementAtexitRef and DecrementAtexitRef. It is reset to 0 whenever
    /// IncrementAtexitRef finds no managed handle, and cda runs when a decrement brings it back to
    /// 0. The arithmetic here is plain, not Interlocked.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static int AtexitRefCount;

    /// <summary>
    /// Raw pointer form of a GCHandle. GetManagedHandleValue rebuilds the handle from it with
    /// GCHandle.FromIntPtr when it is non-null. SetManagedHandleValue sets it to null before
    /// passing the new object to ccy.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal unsafe static void* ManagedHandle;

    /// <summary>
    /// Reverses KERNEL32's EncodePointer. The exit-list pointers that _initatexit_m and
    /// _initatexit_app_domain store are encoded, so code must decode them before dereferencing. The
    /// reliability contract allows a call to it inside a constrained execution region.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("KERNEL32.dll", EntryPoint = "DecodePointer")]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    [global::System.Security.SecurityCritical]
    [global::System.Runtime.ConstrainedExecution.ReliabilityContract(global::System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, global::System.Runtime.ConstrainedExecution.Cer.Success)]
    public unsafe static extern void* DecodePointer(void* Ptr);

    /// <summary>
    /// Returns the C runtime's encoded form of null. An encoded slot can be compared against this
    /// value to test for null without decoding the slot first.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("MSVCR100.dll", EntryPoint = "_encoded_null", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [global::System.Runtime.ConstrainedExecution.ReliabilityContract(global::System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, global::System.Runtime.ConstrainedExecution.Cer.Success)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    [global::System.Security.SecurityCritical]
    public unsafe static extern void* _encoded_null();

    /// <summary>
    /// Encodes a pointer for the current process. The result is not a usable address until
    /// DecodePointer turns it back. The two exit-list initializers pass their freshly allocated
    /// blocks through it.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("KERNEL32.dll", EntryPoint = "EncodePointer")]
    [global::System.Runtime.ConstrainedExecution.ReliabilityContract(global::System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, global::System.Runtime.ConstrainedExecution.Cer.Success)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    [global::System.Security.SecurityCritical]
    public unsafe static extern void* EncodePointer(void* Ptr);

    /// <summary>
    /// This and the DllImport declarations that follow bind to the library named by NativeModule
    /// with the Cdecl convention. SetLastError makes the runtime capture the native last-error
    /// value, so Marshal.GetLastWin32Error right after a call reports that call's error.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport(NativeModule, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int EnableWindow(global::HWND__* p0, int p1);

    /// <summary>
    /// HandleBrowserCommand switches on the int this returns, choosing for each value whether to
    /// enable, disable or leave the command alone.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport(NativeModule, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GetCommandCheckState(global::Autodesk.MaterialUI.Command* p0);

    /// <summary>
    /// Takes the browser by pointer and returns nothing, so the caller gets no result that reports
    /// failure.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport(NativeModule, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroyMaterialBrowser(global::Autodesk.MaterialUI.MaterialBrowser* p0);

    /// <summary>
    /// Takes the widget pointer followed by four int bounds values, passed in the order the caller
    /// gives them.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport(NativeModule, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SetWidgetBounds(global::Autodesk.MaterialUI.Widget* p0, int p1, int p2, int p3, int p4);

    /// <summary>
    /// Fills the tagRECT that p1 points to. The caller owns that memory and must pass a writable
    /// rectangle.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport(NativeModule, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GetClientRect(global::HWND__* p0, global::tagRECT* p1);

    /// <summary>
    /// MarshalAs U1 makes the native return a single byte: 0 maps to false and any other byte to
    /// true. The same rule holds for every U1 bool parameter and return in this class.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport(NativeModule, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static extern unsafe bool GetWidgetProperty(global::Autodesk.MaterialUI.Widget* p0, global::autodesk.platform.core.@string.WideString* p1, global::autodesk.platform.core.@string.WideString* p2);

    /// <summary>
    /// Returns a WideString pointer and also takes one as its first argument. Callers keep using
    /// whichever pointer the native side hands back.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport(NativeModule, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe global::autodesk.platform.core.@string.WideString* WideStringFromChars(global::autodesk.platform.core.@string.WideString* p0, char* p1);

    [global::System.Runtime.InteropServices.DllImport(NativeModule, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static extern unsafe bool SetWidgetProperty(global::Autodesk.MaterialUI.Widget* p0, global::autodesk.platform.core.@string.WideString* p1, global::autodesk.platform.core.@string.WideString* p2);

    [global::System.Runtime.InteropServices.DllImport(NativeModule, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ShowWidget(global::Autodesk.MaterialUI.Widget* p0);

    [global::System.Runtime.InteropServices.DllImport(NativeModule, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int ShowWindowCommand(global::CWnd* p0, int p1);

    [global::System.Runtime.InteropServices.DllImport(NativeModule, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void HideWidget(global::Autodesk.MaterialUI.Widget* p0);

    /// <summary>
    /// The bool is marshalled as one byte. HandleBrowserCommand passes true only when case 1 finds
    /// a selection with a nonzero count, and false in the disabling cases.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport(NativeModule, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SetCommandEnabled(global::Autodesk.MaterialUI.Command* p0, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool p1);

    /// <summary>
    /// Looks up a command on a browser by its CommandId enum value and returns a native Command
    /// pointer. The Command calls above accept that pointer.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport(NativeModule, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe global::Autodesk.MaterialUI.Command* GetBrowserCommand(global::Autodesk.MaterialUI.MaterialBrowser* p0, global::Autodesk.MaterialUI.MaterialBrowser.CommandId p1);

    [global::System.Runtime.InteropServices.DllImport(NativeModule, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SetCommandChecked(global::Autodesk.MaterialUI.Command* p0, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool p1);

    [global::System.Runtime.InteropServices.DllImport(NativeModule, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SetBrowserVisible(global::Autodesk.MaterialUI.MaterialBrowser* p0, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool p1);

    [global::System.Runtime.InteropServices.DllImport(NativeModule, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SetBrowserEditable(global::Autodesk.MaterialUI.MaterialBrowser* p0, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool p1);

    /// <summary>
    /// Takes one browser pointer and three WideString pointers and reports a one-byte bool result.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport(NativeModule, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static extern unsafe bool BrowserQueryValue(global::Autodesk.MaterialUI.MaterialBrowser* p0, global::autodesk.platform.core.@string.WideString* p1, global::autodesk.platform.core.@string.WideString* p2, global::autodesk.platform.core.@string.WideString* p3);

    [global::System.Runtime.InteropServices.DllImport(NativeModule, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static extern unsafe bool BrowserSetFlag(global::Autodesk.MaterialUI.MaterialBrowser* p0, global::autodesk.platform.core.@string.WideString* p1, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool p2);

    /// <summary>
    /// Releases a WideString given by pointer. DuplicateWideString returns a new WideString
    /// pointer, and that copy is a separate object from its source.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport(NativeModule, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ReleaseWideString(global::autodesk.platform.core.@string.WideString* p0);

    [global::System.Runtime.InteropServices.DllImport(NativeModule, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe global::autodesk.platform.core.@string.WideString* DuplicateWideString(global::autodesk.platform.core.@string.WideString* p0);

    [global::System.Runtime.InteropServices.DllImport(NativeModule, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SetBrowserHost(global::Autodesk.MaterialUI.MaterialBrowser* p0, global::Autodesk.MaterialUI.MaterialBrowserHost* p1);

    /// <summary>
    /// Takes a browser pointer, a parent window handle and two one-byte flags, and returns a
    /// browser pointer.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport(NativeModule, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe global::Autodesk.MaterialUI.MaterialBrowser* CreateMaterialBrowser(global::Autodesk.MaterialUI.MaterialBrowser* p0, global::HWND__* p1, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool p2, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool p3);

    /// <summary>
    /// AllocateMemoryBlock forwards to this with the byte count unchanged.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport(NativeModule, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* AllocateMemory(ulong p0);

    /// <summary>
    /// Returns a 64-bit value. OnCreateWindow narrows it to int, which keeps only the low 32 bits.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport(NativeModule, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe long GetWindowLongValue(global::CWnd* p0);

    [global::System.Runtime.InteropServices.DllImport(NativeModule, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe char* GetStringBuffer(global::ATL.cm* p0);

    /// <summary>
    /// Parameter list of a window-creation call: the CWnd, style words, class and window name
    /// strings, position and size, parent window, menu, and a final void* parameter.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport(NativeModule, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int CreateWindowEx(global::CWnd* p0, uint p1, char* p2, char* p3, uint p4, int p5, int p6, int p7, int p8, global::HWND__* p9, global::HMENU__* p10, void* p11);

    [global::System.Runtime.InteropServices.DllImport(NativeModule, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void GetWindowRectangle(global::CWnd* p0, global::tagRECT* p1);

    [global::System.Runtime.InteropServices.DllImport(NativeModule, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroyBstrBuffer(global::ATL.bt* p0);

    [global::System.Runtime.InteropServices.DllImport(NativeModule, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe global::HICON__* LoadCursorW(global::HINSTANCE__* p0, char* p1);

    [global::System.Runtime.InteropServices.DllImport(NativeModule, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe global::HICON__* LoadIconW(global::HINSTANCE__* p0, char* p1);

    [global::System.Runtime.InteropServices.DllImport(NativeModule, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe char* AfxRegisterWndClass(uint p0, global::HICON__* p1, global::HBRUSH__* p2, global::HICON__* p3);

    /// <summary>
    /// Both the ATL string object and the string manager are passed by pointer, and the string
    /// object pointer comes back as the result.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport(NativeModule, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe global::ATL.cm* AttachStringManager(global::ATL.cm* p0, global::ATL.IAtlStringMgr* p1);

    /// <summary>
    /// GetStringManager forwards here without changes.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport(NativeModule, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe global::ATL.IAtlStringMgr* AfxGetStringManager();

    [global::System.Runtime.InteropServices.DllImport(NativeModule, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ReleaseStringBuffer(global::ATL.cm* p0);

    [global::System.Runtime.InteropServices.DllImport(NativeModule, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe char* GetStringData(global::ATL.cm* p0);

    [global::System.Runtime.InteropServices.DllImport(NativeModule, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe global::ATL.bt* AssignBstr(global::ATL.bt* p0, char* p1);

    [global::System.Runtime.InteropServices.DllImport(NativeModule, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe global::ATL.bt* CopyBstrFromChars(global::ATL.bt* p0, char* p1);

    [global::System.Runtime.InteropServices.DllImport(NativeModule, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void FreeMemory(void* p0);

    /// <summary>
    /// Native delete. FreeMemoryBlock, DeallocateAbn and DestroyFacNode all release memory through
    /// it.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport(NativeModule, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void delete(void* p0);

    [global::System.Runtime.InteropServices.DllImport(NativeModule, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroyWindowObject(global::CWnd* p0);

    [global::System.Runtime.InteropServices.DllImport(NativeModule, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe global::CWnd* DetachWindow(global::CWnd* p0);

    /// <summary>
    /// GetBrowserRuntimeClass returns this result unchanged.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport(NativeModule, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe global::CRuntimeClass* GetRuntimeClass();

    /// <summary>
    /// This declaration and the other extern methods marked only with MethodImpl PreserveSig and
    /// Unmanaged carry no DllImport. The runtime binds them as unmanaged code inside this module
    /// image rather than by loading a library by name, and PreserveSig passes their signatures
    /// through unchanged.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe global::OGS.dl* ClearObjectRange(global::OGS.dl* p0);

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe global::OGS.dl* ConcatObjectRange(global::OGS.dl* p0, global::OGS.dl* p1);

    /// <summary>
    /// AssignObjectRange calls ClearObjectRange on the target first and then this routine, so the
    /// target ends up holding only what it copies from the source.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe global::OGS.dl* CopyObjectRange(global::OGS.dl* p0, global::OGS.dl* p1);

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroyEkObject(global::OGS.Objects.ek* p0);

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe global::OGS.Objects.gu* ClearGuObject(global::OGS.Objects.gu* p0);

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe global::OGS.Objects.gu* AssignGu(global::OGS.Objects.gu* p0, global::OGS.Objects.gu* p1);

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroyGu(global::OGS.Objects.gu* p0);

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe global::OGS.jh* ReleaseJh(global::OGS.jh* p0);

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe global::OGS.dz* ReleaseDz(global::OGS.dz* p0);

    /// <summary>
    /// ClearEf reaches this through a pointer cast of the same address.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe global::OGS.jp* ReleaseJp(global::OGS.jp* p0);

    /// <summary>
    /// ClearEi reaches this through a pointer cast of the same address.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe global::OGS.js* ReleaseJs(global::OGS.js* p0);

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe global::OGS.Objects.ek* AssignEk(global::OGS.Objects.ek* p0, global::OGS.Objects.ek* p1);

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ReleaseKt(global::OGS.Objects.kt* p0);

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ReleaseKu(global::OGS.Objects.ku* p0);

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ReleaseKv(global::OGS.Objects.kv* p0);

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ReleaseKw(global::OGS.Objects.kw* p0);

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ReleaseKy(global::OGS.Objects.ky* p0);

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ReleaseKz(global::OGS.Objects.kz* p0);

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ReleaseLa(global::OGS.Objects.la* p0);

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ReleaseLb(global::OGS.Objects.lb* p0);

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ReleaseLc(global::OGS.Objects.lc* p0);

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ReleaseLd(global::OGS.Objects.ld* p0);

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ReleaseLe(global::OGS.Objects.le* p0);

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ReleaseLf(global::OGS.Objects.lf* p0);

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ReleaseLg(global::OGS.Objects.lg* p0);

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ReleaseLh(global::OGS.Objects.lh* p0);

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe global::OGS.Objects.kh* AssignKh(global::OGS.Objects.kh* p0, global::OGS.Objects.kh* p1);

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe global::OGS.Objects.ln* AssignLn(global::OGS.Objects.ln* p0, global::OGS.Objects.ln* p1);

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe global::OGS.Objects.li* AssignLi(global::OGS.Objects.li* p0, global::OGS.Objects.li* p1);

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe global::OGS.Objects.lj* AssignLj(global::OGS.Objects.lj* p0, global::OGS.Objects.lj* p1);

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe global::OGS.Objects.lk* AssignLk(global::OGS.Objects.lk* p0, global::OGS.Objects.lk* p1);

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe global::OGS.Objects.ll* AssignLl(global::OGS.Objects.ll* p0, global::OGS.Objects.ll* p1);

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe global::OGS.Objects.lx* AssignLx(global::OGS.Objects.lx* p0, global::OGS.Objects.lx* p1);

    [global::System.Runtime.InteropServices.DllImport(NativeModule, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int _stricmp(sbyte* p0, sbyte* p1);

    [global::System.Runtime.InteropServices.DllImport(NativeModule, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe global::HINSTANCE__* GetModuleHandleW(char* p0);

    [global::System.Runtime.InteropServices.DllImport(NativeModule, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int IsWindowVisible(global::HWND__* p0);

    [global::System.Runtime.InteropServices.DllImport(NativeModule, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe global::CWinThread* AfxGetThread();

    [global::System.Runtime.InteropServices.DllImport(NativeModule, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static extern unsafe bool TryOpenMaterialUI(global::Autodesk.MaterialUI.MaterialUIManager* p0, global::autodesk.platform.core.@string.WideString* p1);

    [global::System.Runtime.InteropServices.DllImport(NativeModule, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static extern bool HasPendingCallbacks();

    [global::System.Runtime.InteropServices.DllImport(NativeModule, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static extern unsafe bool HasUnitPreference(global::autodesk.platform.core.units.UnitsManager* p0, char* p1);

    [global::System.Runtime.InteropServices.DllImport(NativeModule, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe global::autodesk.platform.core.units.UnitsManager* GetUnitsManager();

    [global::System.Runtime.InteropServices.DllImport(NativeModule, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static extern bool IsUnitsReady();

    [global::System.Runtime.InteropServices.DllImport(NativeModule, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static extern bool IsDllProcessAttached();

    [global::System.Runtime.InteropServices.DllImport(NativeModule, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static extern unsafe bool TryCoreUIAction(global::Autodesk.UICore.CoreUIManager* p0, char* p1);

    [global::System.Runtime.InteropServices.DllImport(NativeModule, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe global::Autodesk.UICore.CoreUIManager* GetCoreUIManager();

    [global::System.Runtime.InteropServices.DllImport(NativeModule, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static extern unsafe bool IsPointerValid(void* p0);

    [global::System.Runtime.InteropServices.DllImport(NativeModule, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static extern bool IsShuttingDown();

    [global::System.Runtime.InteropServices.DllImport(NativeModule, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SetMaterialUIName(global::Autodesk.MaterialUI.MaterialUIManager* p0, global::autodesk.platform.core.@string.WideString* p1);

    [global::System.Runtime.InteropServices.DllImport(NativeModule, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe global::Autodesk.MaterialUI.MaterialUIManager* GetMaterialUIManager();

    [global::System.Runtime.InteropServices.DllImport(NativeModule, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static extern unsafe bool TryRegisterVirtualDevice(global::autodesk.platform.assets.IAssetLibraryManager* p0, global::OGS.Devices.AVirtualDevice* p1);

    [global::System.Runtime.InteropServices.DllImport(NativeModule, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe global::OGS.Devices.AVirtualDevice* GetVirtualDeviceByName(global::OGS.Objects.UString* p0);

    [global::System.Runtime.InteropServices.DllImport(NativeModule, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* AllocateUnmanaged(ulong p0);

    [global::System.Runtime.InteropServices.DllImport(NativeModule, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe global::OGS.Objects.UString* CreateUString(char* p0);

    /// <summary>
    /// These three Interlocked helpers take a pointer to a 64-bit value, so the target must stay at
    /// a fixed address while the call runs.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe long InterlockedIncrementRef(long* p0);

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe long InterlockedDecrementRef(long* p0);

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe long InterlockedCompareExchangeRef(long* p0, long p1, long p2);

    [global::System.Runtime.InteropServices.DllImport(NativeModule, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe global::ATL.bt* ResetBstr(global::ATL.bt* p0);

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ReleaseAbj(global::OGS.Objects.abj* p0);

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ReleaseAbk(global::OGS.Objects.abk* p0);

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ReleaseAbl(global::OGS.Objects.abl* p0);

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ReleaseAbm(global::OGS.Objects.abm* p0);

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe global::OGS.Objects.abs* AssignAbs(global::OGS.Objects.abs* p0, global::OGS.Objects.abs* p1);

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe global::OGS.Objects.abu* AssignAbu(global::OGS.Objects.abu* p0, global::OGS.Objects.abu* p1);

    [global::System.Runtime.InteropServices.DllImport(NativeModule, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DeleteCriticalSection(global::_RTL_CRITICAL_SECTION* p0);

    /// <summary>
    /// CopyBstrToNative uses this byte length, not a character count, to size its copy.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport(NativeModule, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe uint SysStringByteLen(char* p0);

    /// <summary>
    /// ThrowIfFailed passes its HRESULT here whenever the value is not the one routed to
    /// AfxThrowMemoryException.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport(NativeModule, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void AfxThrowOleException(int p0);

    [global::System.Runtime.InteropServices.DllImport(NativeModule, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void AfxThrowMemoryException();

    /// <summary>
    /// Allocates a BSTR of the given byte length and copies that many bytes from the source
    /// pointer. CopyBstrToNative feeds it the old BSTR and its byte length.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport(NativeModule, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe char* SysAllocStringByteLen(sbyte* p0, uint p1);

    /// <summary>
    /// CopyVariant calls this and returns its HRESULT unchanged, so a failed copy reaches the
    /// caller as a negative value.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport(NativeModule, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int VariantCopy(global::tagVARIANT* p0, global::tagVARIANT* p1);

    [global::System.Runtime.InteropServices.DllImport(NativeModule, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe global::std.exception* AssignStdException(global::std.exception* p0, global::std.exception* p1);

    [global::System.Runtime.InteropServices.DllImport(NativeModule, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ReleaseStdException(global::std.exception* p0);

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* _getFiberPtrId();

    [global::System.Runtime.InteropServices.DllImport(NativeModule, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void _amsg_exit(int p0);

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void __security_init_cookie();

    [global::System.Runtime.InteropServices.DllImport(NativeModule, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void Sleep(uint p0);

    /// <summary>
    /// OnProcessExit calls this only while bkw is true, just before it resets the native startup
    /// state.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport(NativeModule, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void _cexit();

    [global::System.Runtime.InteropServices.DllImport(NativeModule, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int __FrameUnwindFilter(global::_EXCEPTION_POINTERS* p0);

    [global::System.Runtime.InteropServices.DllImport(NativeModule, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void terminate();

    /// <summary>
    /// AssignLocale uses this together with AddRefLocaleFacet, taking the new reference before
    /// releasing the old one.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport(NativeModule, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ReleaseLocaleFacet(global::std.locale.facet* p0);

    [global::System.Runtime.InteropServices.DllImport(NativeModule, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe global::std.locale.facet* AddRefLocaleFacet(global::std.locale.facet* p0);

    [global::System.Runtime.InteropServices.DllImport(NativeModule, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern int __CxxQueryExceptionSize();

    [global::System.Runtime.InteropServices.DllImport(NativeModule, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int __CxxDetectRethrow(void* p0);

    [global::System.Runtime.InteropServices.DllImport(NativeModule, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void _CxxThrowException(void* p0, global::_s__ThrowInfo* p1);

    [global::System.Runtime.InteropServices.DllImport(NativeModule, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void __CxxUnregisterExceptionObject(void* p0, int p1);

    [global::System.Runtime.InteropServices.DllImport(NativeModule, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);

    [global::System.Runtime.InteropServices.DllImport(NativeModule, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int __CxxRegisterExceptionObject(void* p0, void* p1);

    /// <summary>
    /// Unlike memcpy, memmove allows the source and destination ranges to overlap. wmemmove relies
    /// on this for overlapping character ranges.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport(NativeModule, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* memmove(void* p0, void* p1, ulong p2);

    [global::System.Runtime.InteropServices.DllImport(NativeModule, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void __ExceptionPtrCopy(void* p0, void* p1);

    [global::System.Runtime.InteropServices.DllImport(NativeModule, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ReleaseNativeString(sbyte* p0);

    /// <summary>
    /// TidyFacets calls this and UnregisterFacetTidy as a bracket around its list walk, passing the
    /// same id to both.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport(NativeModule, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void RegisterFacetTidy(int p0);

    [global::System.Runtime.InteropServices.DllImport(NativeModule, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void UnregisterFacetTidy(int p0);

    [global::System.Runtime.InteropServices.DllImport(NativeModule, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void FreeNativeBuffer(sbyte* p0);

    [global::System.Runtime.InteropServices.DllImport(NativeModule, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe global::std.exception* ConstructStdException(global::std.exception* p0, sbyte** p1);

    /// <summary>
    /// wmemcpy goes through this. Overlapping ranges are not allowed here, so wmemmove is the path
    /// for those.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport(NativeModule, CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* memcpy(void* p0, void* p1, ulong p2);

    /// <summary>
    /// Fixed answer: every material may be applied, and neither the host pointer nor the material
    /// is examined.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool CanApplyMaterial(global::ProteinMaterialBrowserHost* self, global::Autodesk.MaterialUI.MaterialInfo* material)
    {
        return true;
    }

    /// <summary>
    /// Always allows the material menu, whatever the menu or context.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool CanShowMaterialMenu(global::ProteinMaterialBrowserHost* self, global::Autodesk.MaterialUI.Menu* pMenu, global::Autodesk.MaterialUI.BrowserContext* context)
    {
        return true;
    }

    /// <summary>
    /// Always allows a material command to run, regardless of the command or context.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool CanExecuteMaterialCommand(global::ProteinMaterialBrowserHost* self, global::Autodesk.MaterialUI.Command* pCmd, global::Autodesk.MaterialUI.BrowserContext* context)
    {
        return true;
    }

    /// <summary>
    /// The empty body makes the initialize notification a no-op. The shutdown, activated and
    /// refresh notifications below behave the same way.
    /// </summary>
    internal unsafe static void OnHostInitialize(global::ProteinMaterialBrowserHost* self)
    {
    }

    internal unsafe static void OnHostShutdown(global::ProteinMaterialBrowserHost* self)
    {
    }

    internal unsafe static void OnHostActivated(global::ProteinMaterialBrowserHost* self, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool activated)
    {
    }

    internal unsafe static void OnHostRefresh(global::ProteinMaterialBrowserHost* self)
    {
    }

    /// <summary>
    /// Returns null for every definition and name, so no material instance is produced here.
    /// </summary>
    internal unsafe static global::autodesk.platform.assets.IAssetInstance* CreateMaterialInstance(global::ProteinMaterialBrowserHost* self, global::autodesk.platform.assets.IAssetDefinition* pDef, global::autodesk.platform.core.@string.WideString* materialUIName)
    {
        return null;
    }

    /// <summary>
    /// Returns false without touching filePath, which tells the caller no file was chosen.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool ShowFileDialog(global::ProteinMaterialBrowserHost* self, global::autodesk.platform.core.@string.WideString* title, global::autodesk.platform.core.@string.WideString** filter, int filterCount, int filterIndex, global::autodesk.platform.core.@string.WideString* filePath, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool openfile)
    {
        return false;
    }

    [return: global::System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool ApplyProteinMaterial(global::ProteinMaterialBrowserHost* self)
    {
        // Snapshot of the static apply callback. The static is read once into this local, so the
        // null check and the call use the same delegate even if the static is reassigned in
        // between.
        global::Autodesk.Catalyst.Components.ProteinMaterialUI.ApplyMaterialCallback callback;
        bool applied = false;

        callback = global::Autodesk.Catalyst.Components.ProteinMaterialUI.ProteinMaterialUIMgr.OnApplyMaterial;
        // A null delegate means nothing is subscribed, and applied keeps its false value. The cast
        // to MulticastDelegate makes the comparison use that type's operator.
        if ((global::System.MulticastDelegate)null != (global::System.MulticastDelegate)callback)
        {
            global::Autodesk.Catalyst.Components.ProteinMaterialUI.ApplyMaterialCallback handler = callback;
            string empty = string.Empty;

            // Passes two empty strings and the CancelPreview option. A multicast delegate returns
            // the value of its last invoked handler, so with two handlers returning true and then
            // false the result is false.
            applied = handler.Invoke(empty, empty, global::Autodesk.Catalyst.Components.ProteinMaterialUI.ApplyProteinMaterialOption.CancelPreview);
        }

        return applied;
    }

    /// <summary>
    /// Fixed false, whatever state the host is in.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool CanApplyProteinMaterial(global::ProteinMaterialBrowserHost* self)
    {
        return false;
    }

    /// <summary>
    /// Empty body: showing, hiding, editing and raising requests have no effect through this host.
    /// </summary>
    internal unsafe static void ShowMaterialBrowser(global::ProteinMaterialBrowserHost* self, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool show, global::Autodesk.MaterialUI.MaterialInfo* pMaterial, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool editable, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool raiseWindow)
    {
    }

    /// <summary>
    /// Returns null, so the caller gets no clone of the source material.
    /// </summary>
    internal unsafe static global::autodesk.platform.assets.IAssetInstance* CloneMaterialInstance(global::ProteinMaterialBrowserHost* self, global::autodesk.platform.assets.IAssetInstance* pSrcMaterial)
    {
        return null;
    }

    /// <summary>
    /// Deleting is always refused and editing always allowed, and neither method looks at the
    /// material.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool CanDeleteMaterial(global::ProteinMaterialBrowserHost* self, global::autodesk.platform.assets.IAssetInstance* pMaterial)
    {
        return false;
    }

    [return: global::System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool CanEditMaterial(global::ProteinMaterialBrowserHost* self, global::autodesk.platform.assets.IAssetInstance* pMaterial)
    {
        return true;
    }

    /// <summary>
    /// Reports a rename as done without applying newName to the material.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool RenameMaterial(global::ProteinMaterialBrowserHost* self, global::autodesk.platform.assets.IAssetInstance* pMaterial, global::autodesk.platform.core.@string.WideString* newName)
    {
        return true;
    }

    internal unsafe static void OnOpenMaterialFile(global::ProteinMaterialBrowserHost* self, global::autodesk.platform.core.@string.WideString* filePath)
    {
    }

    internal unsafe static void OnSaveMaterialFile(global::ProteinMaterialBrowserHost* self, global::autodesk.platform.core.@string.WideString* filePath)
    {
    }

    /// <summary>
    /// Ignores any window state and returns the class record that GetRuntimeClass provides.
    /// </summary>
    internal unsafe static global::CRuntimeClass* GetBrowserRuntimeClass()
    {
        return global::Module1.GetRuntimeClass();
    }

    /// <summary>
    /// Returns brz's result and does not read self.
    /// </summary>
    internal unsafe static global::AFX_MSGMAP* GetBrowserMessageMap(global::ProteinMaterialBrowserWindow* self)
    {
        return global::Module1.brz();
    }

    internal unsafe static void CloseBrowserWindow(global::ProteinMaterialBrowserWindow* self)
    {
        // The window command is issued first and its int result dropped. Only then does the
        // manager close the browser.
        _ = global::Module1.ShowWindowCommand((global::CWnd*)self, 0);

        // The result of get is discarded, so the call runs for its effect before
        // CloseMaterialBrowser.
        global::Autodesk.Catalyst.Components.ProteinMaterialUI.ProteinMaterialUIMgr.@get();

        global::Autodesk.Catalyst.Components.ProteinMaterialUI.ProteinMaterialUIMgr.CloseMaterialBrowser();
    }

    /// <summary>
    /// The window never reports itself dirty, so callers see nothing unsaved.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool IsWindowDirty(global::ProteinMaterialBrowserWindow* self)
    {
        return false;
    }
    [return: global::System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool CanShowMaterialList(global::ProteinMaterialBrowserWindow* self, global::Autodesk.MaterialUI.InSceneMaterialList* materialList)
    {
        return true;
    }

    /// <summary>
    /// Returns false only when pCmd is null. Every non-null command returns true, whether or not
    /// its enabled state changed.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool HandleBrowserCommand(global::ProteinMaterialBrowserWindow* self, global::Autodesk.MaterialUI.Command* pCmd)
    {
        if (pCmd == null)
        {
            return false;
        }

        // The int result picks the action: 1 enables by selection, 3, 4, 5, 6, 8, 10, 11 and 12
        // disable, and 2, 7, 9 and any other value leave the command as it was.
        switch (global::Module1.GetCommandCheckState(pCmd))
        {
            case 1:
                {
                    byte hasSelection;
                    global::Autodesk.Catalyst.Components.Framework.Objects.SelectionSet selection;
                    // With no active document the case does nothing, so the command keeps whatever
                    // enabled state it had.
                    global::Autodesk.Catalyst.Components.Framework.Objects.Document document = global::Autodesk.Catalyst.Components.Framework.Objects.Application.ApplicationInstance.ActiveDocument;
                    if (null != (object)document)
                    {
                        selection = document.SelectionSet;
                        // The selection is cast to its TypedPathedObjectSet base to read Count. A
                        // null selection and an empty one both count as having no selection.
                        if ((object)selection != null && ((global::Autodesk.Catalyst.Components.Core.Utility.TypedPathedObjectSet<object>)selection).Count != 0)
                        {
                            hasSelection = 1;
                        }
                        else
                        {
                            hasSelection = 0;
                        }
                        // Example: a document with 3 selected objects gives hasSelection 1, so the
                        // command is enabled; with 0 selected it is disabled.
                        global::Module1.SetCommandEnabled(pCmd, hasSelection != 0);
                    }
                }
                break;
            case 2:
                break;
            case 3:
                global::Module1.SetCommandEnabled(pCmd, false);
                break;
            case 4:
                global::Module1.SetCommandEnabled(pCmd, false);
                break;
            case 5:
                global::Module1.SetCommandEnabled(pCmd, false);
                break;
            case 6:
                global::Module1.SetCommandEnabled(pCmd, false);
                break;
            case 7:
                break;
            case 8:
                global::Module1.SetCommandEnabled(pCmd, false);
                break;
            case 9:
                break;
            case 10:
                global::Module1.SetCommandEnabled(pCmd, false);
                break;
            case 11:
                global::Module1.SetCommandEnabled(pCmd, false);
                break;
            case 12:
                global::Module1.SetCommandEnabled(pCmd, false);
                break;
            default:
                break;
        }

        return true;
    }

    internal unsafe static void ShowWindowMaterial(global::ProteinMaterialBrowserWindow* self, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool show, global::Autodesk.MaterialUI.MaterialInfo* pMaterial, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool editable)
    {
    }

    /// <summary>
    /// Fixed refusals for editing, pasting and duplicating; CanExportMaterial further down is the
    /// one that returns true.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool CanEditWindowMaterial(global::ProteinMaterialBrowserWindow* self, global::Autodesk.MaterialUI.MaterialInfo* material)
    {
        return false;
    }

    [return: global::System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool CanPasteMaterial(global::ProteinMaterialBrowserWindow* self, global::Autodesk.MaterialUI.MaterialInfo* material)
    {
        return false;
    }

    [return: global::System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool CanDuplicateMaterial(global::ProteinMaterialBrowserWindow* self, global::Autodesk.MaterialUI.MaterialInfo* material)
    {
        return false;
    }

    [return: global::System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool CanExportMaterial(global::ProteinMaterialBrowserWindow* self, global::Autodesk.MaterialUI.MaterialInfo* material)
    {
        return true;
    }

    /// <summary>
    /// Assignment is always refused and the window never reports read-only, whatever the material
    /// or window state.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool CanAssignMaterial(global::ProteinMaterialBrowserWindow* self, global::autodesk.platform.assets.IAssetInstance* pMaterial)
    {
        return false;
    }

    [return: global::System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool IsWindowReadOnly(global::ProteinMaterialBrowserWindow* self)
    {
        return false;
    }

    /// <summary>
    /// Empty bodies: data exchange, dumping, destruction and serialization do nothing for these
    /// objects.
    /// </summary>
    internal unsafe static void ExchangeWindowData(global::CWnd* self, global::CDataExchange* pDX)
    {
    }

    internal unsafe static void DumpObject(global::CObject* self, global::CDumpContext* dc)
    {
    }

    internal unsafe static void DestroyCObject(global::CObject* self)
    {
    }

    internal unsafe static void SerializeObject(global::CObject* self, global::CArchive* ar)
    {
    }

    /// <summary>
    /// The create struct is not read. The 64-bit value is narrowed with a plain cast, so
    /// 0x1_0000_0002 becomes 2 and only the low 32 bits survive.
    /// </summary>
    internal unsafe static int OnCreateWindow(global::CWnd* self, global::tagCREATESTRUCTW* lpCreateStruct)
    {
        return (int)global::Module1.GetWindowLongValue(self);
    }

    internal unsafe static global::ATL.IAtlStringMgr* GetStringManager()
    {
        return global::Module1.AfxGetStringManager();
    }

    internal unsafe static void DestructFactoryPrototype(global::OGS.Objects.FactoryPrototype* self)
    {
    }

    /// <summary>
    /// Clear first, then copy: the target's old contents are dropped before the source range is
    /// copied in, so the result is not a concatenation. Returns self so assignments can be chained.
    /// </summary>
    [global::System.Runtime.CompilerServices.SpecialName]
    internal unsafe static global::OGS.Objects._Range* AssignObjectRange(global::OGS.Objects._Range* self, global::OGS.Objects._Range* range)
    {
        global::Module1.ClearObjectRange((global::OGS.dl*)self);
        global::Module1.CopyObjectRange((global::OGS.dl*)self, (global::OGS.dl*)range);

        return self;
    }

    /// <summary>
    /// The cast reuses the same address as the other type, so this cleanup is ClearJe, which in
    /// turn calls ReleaseJh. Returning self allows chaining.
    /// </summary>
    internal unsafe static global::OGS.iz* ClearIz(global::OGS.iz* self)
    {
        global::Module1.ClearJe((global::OGS.je*)self);

        return self;
    }

    /// <summary>
    /// Same pattern: ClearJf runs on the same address and ends in ReleaseDz.
    /// </summary>
    internal unsafe static global::OGS.ja* ClearJa(global::OGS.ja* self)
    {
        global::Module1.ClearJf((global::OGS.jf*)self);

        return self;
    }

    /// <summary>
    /// Same pattern: ClearEf on the same address, ending in ReleaseJp.
    /// </summary>
    internal unsafe static global::OGS.jb* ClearJb(global::OGS.jb* self)
    {
        global::Module1.ClearEf((global::OGS.ef*)self);

        return self;
    }

    internal unsafe static global::OGS.ef* ClearEf(global::OGS.ef* self)
    {
        global::Module1.ReleaseJp((global::OGS.jp*)self);

        return self;
    }

    /// <summary>
    /// Same pattern: ClearEi on the same address, ending in ReleaseJs.
    /// </summary>
    internal unsafe static global::OGS.jc* ClearJc(global::OGS.jc* self)
    {
        global::Module1.ClearEi((global::OGS.ei*)self);

        return self;
    }

    internal unsafe static global::OGS.ei* ClearEi(global::OGS.ei* self)
    {
        global::Module1.ReleaseJs((global::OGS.js*)self);

        return self;
    }

    internal unsafe static global::OGS.je* ClearJe(global::OGS.je* self)
    {
        global::Module1.ReleaseJh((global::OGS.jh*)self);

        return self;
    }

    internal unsafe static global::OGS.jf* ClearJf(global::OGS.jf* self)
    {
        global::Module1.ReleaseDz((global::OGS.dz*)self);

        return self;
    }

    /// <summary>
    /// Has no effect on the value it is given.
    /// </summary>
    internal unsafe static void ClearLiValue(global::OGS.Objects.li* self)
    {
    }

    /// <summary>
    /// Each ValueList clear below hands its own address, cast to the matching type, to a single
    /// Release call and returns nothing.
    /// </summary>
    internal unsafe static void ClearKvValueList(global::OGS.Objects.en.ValueList* self)
    {
        global::Module1.ReleaseKv((global::OGS.Objects.kv*)self);
    }

    internal unsafe static void ClearLeValueList(global::OGS.Objects.hi.ValueList* self)
    {
        global::Module1.ReleaseLe((global::OGS.Objects.le*)self);
    }

    internal unsafe static void ClearKtValueList(global::OGS.Objects.ee.ValueList* self)
    {
        global::Module1.ReleaseKt((global::OGS.Objects.kt*)self);
    }

    internal unsafe static void ClearKyValueList(global::OGS.Objects.fo.ValueList* self)
    {
        global::Module1.ReleaseKy((global::OGS.Objects.ky*)self);
    }

    internal unsafe static void ClearLaValueList(global::OGS.Objects.gw.ValueList* self)
    {
        global::Module1.ReleaseLa((global::OGS.Objects.la*)self);
    }

    internal unsafe static void ClearLcValueList(global::OGS.Objects.gy.ValueList* self)
    {
        global::Module1.ReleaseLc((global::OGS.Objects.lc*)self);
    }

    internal unsafe static void ClearLgValueList(global::OGS.Objects.ir.ValueList* self)
    {
        global::Module1.ReleaseLg((global::OGS.Objects.lg*)self);
    }

    /// <summary>
    /// FreeMemoryBlock and AllocateMemoryBlock each forward to one native routine without changing
    /// the pointer or the size.
    /// </summary>
    internal unsafe static void FreeMemoryBlock(void* pointer)
    {
        global::Module1.delete(pointer);
    }

    internal unsafe static void* AllocateMemoryBlock(ulong nSize)
    {
        return global::Module1.AllocateMemory(nSize);
    }

    /// <summary>
    /// No success check happens here: every call ends in a throw routine. The one value -2147024882
    /// goes to AfxThrowMemoryException, and any other value, such as -2147467259, goes to
    /// AfxThrowOleException unchanged.
    /// </summary>
    internal static void ThrowIfFailed(int hr)
    {
        if (hr == -2147024882)
        {
            global::Module1.AfxThrowMemoryException();
        }

        global::Module1.AfxThrowOleException(hr);
    }

    /// <summary>
    /// The cast relies on the critical section being stored at the start of the object. Returns 0
    /// unconditionally.
    /// </summary>
    internal unsafe static int ReleaseCriticalSection(global::ATL.CComCriticalSection* self)
    {
        global::Module1.DeleteCriticalSection((global::_RTL_CRITICAL_SECTION*)self);

        return 0;
    }

    /// <summary>
    /// The first 8 bytes of the CComBSTR hold the BSTR pointer. A null pointer returns null.
    /// Otherwise a new BSTR is built from the same bytes, so "ab" with byte length 4 is copied as 4
    /// bytes. The caller owns the new BSTR and must free it.
    /// </summary>
    internal unsafe static char* CopyBstrToNative(global::ATL.CComBSTR* self)
    {
        ulong value = (ulong)(*(long*)self);
        if (value == 0ul)
        {
            return null;
        }

        if (value != 0ul)
        {
            return global::Module1.SysAllocStringByteLen((sbyte*)*(long*)self, global::Module1.SysStringByteLen((char*)value));
        }

        return global::Module1.SysAllocStringByteLen((sbyte*)0L, 0u);
    }

    /// <summary>
    /// True only for a null BSTR pointer. An allocated zero-length BSTR is not null, so it counts
    /// as non-empty.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool IsBstrEmpty(global::ATL.CComBSTR* self)
    {
        return *(long*)self == 0;
    }

    /// <summary>
    /// Treats the CComVariant as a tagVARIANT at the same address. VariantCopy clears the
    /// destination before copying.
    /// </summary>
    internal unsafe static int CopyVariant(global::ATL.CComVariant* self, global::tagVARIANT* pSrc)
    {
        return global::Module1.VariantCopy((global::tagVARIANT*)self, pSrc);
    }

    /// <summary>
    /// Copies the whole 8-byte span in one step and returns self for chaining.
    /// </summary>
    [global::System.Runtime.CompilerServices.SpecialName]
    internal unsafe static global::ATL.CFileTimeSpan* AssignFileTimeSpan(global::ATL.CFileTimeSpan* self, global::ATL.CFileTimeSpan* span)
    {
        *(long*)self = *(long*)span;

        return self;
    }

    /// <summary>
    /// Returns 0 and does no work.
    /// </summary>
    internal static int _AfxInitManaged()
    {
        return 0;
    }

    /// <summary>
    /// Copies nothing from dcSrc and returns self unchanged.
    /// </summary>
    [global::System.Runtime.CompilerServices.SpecialName]
    internal unsafe static global::CDumpContext* CopyDumpContext(global::CDumpContext* self, global::CDumpContext* dcSrc)
    {
        return self;
    }

    /// <summary>
    /// Reads the source value before zeroing it. The source ends empty and the target's old value
    /// is overwritten without being closed. If target and source are the same handle, the value is
    /// read, zeroed and written back, so it survives.
    /// </summary>
    [global::System.Runtime.CompilerServices.SpecialName]
    internal unsafe static global::ATL.CHandle* MoveHandle(global::ATL.CHandle* target, global::ATL.CHandle* source)
    {
        void* value = (void*)*(long*)source;

        *(long*)source = 0L;
        *(long*)target = (long)value;

        return target;
    }

    /// <summary>
    /// Overwrites the stored value without closing the one it held.
    /// </summary>
    internal unsafe static void SetHandleValue(global::ATL.CHandle* handle, void* value)
    {
        *(long*)handle = (long)value;
    }

    /// <summary>
    /// Returns the stored value and leaves 0 behind, so ownership passes to the caller and the
    /// handle no longer refers to it.
    /// </summary>
    internal unsafe static void* DetachHandle(global::ATL.CHandle* handle)
    {
        long value = *(long*)handle;

        *(long*)handle = 0L;

        return (void*)value;
    }

    /// <summary>
    /// Returns self unchanged.
    /// </summary>
    internal unsafe static global::ATL.CAtlReleaseManagedClassFactories* ReturnClassFactories(global::ATL.CAtlReleaseManagedClassFactories* self)
    {
        return self;
    }

    /// <summary>
    /// Registers bxt's address through _atexit_m. The cast gives it the no-argument void signature
    /// the exit list stores.
    /// </summary>
    internal unsafe static void RegisterAtExitCleanup()
    {
        global::Module1._atexit_m((delegate*<void>)(&global::Module1.bxt));
    }

    internal unsafe static void ClearAamValueList(global::OGS.Objects.aam.ValueList* self)
    {
        global::Module1.ReleaseAbj((global::OGS.Objects.abj*)self);
    }

    internal unsafe static void ClearAaoValueList(global::OGS.Objects.aao.ValueList* self)
    {
        global::Module1.ReleaseAbl((global::OGS.Objects.abl*)self);
    }

    /// <summary>
    /// True for any recorded DllMain reason except uint.MaxValue, which this check treats as
    /// nothing recorded.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsDllMainAttached()
    {
        int result;

        if (global::Module1.__native_dllmain_reason == uint.MaxValue)
        {
            result = 0;
        }
        else
        {
            result = 1;
        }

        return result != 0;
    }

    /// <summary>
    /// A single comparison: the reason equals 1 for the process-attach check and 0 for the detach
    /// check.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsProcessAttach()
    {
        return global::Module1.__native_dllmain_reason == 1u;
    }

    [return: global::System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsProcessDetach()
    {
        return global::Module1.__native_dllmain_reason == 0u;
    }

    /// <summary>
    /// Same test as IsDllMainAttached, applied to the vcclrit reason: any value other than
    /// uint.MaxValue yields true.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsVcclritAttached()
    {
        int result;

        if (global::Module1.__native_vcclrit_reason == uint.MaxValue)
        {
            result = 0;
        }
        else
        {
            result = 1;
        }

        return result != 0;
    }

    /// <summary>
    /// Returns false only when the DllMain reason is 0 or 1 and the vcclrit reason is
    /// uint.MaxValue. Examples: DllMain uint.MaxValue gives true; DllMain 2 with vcclrit
    /// uint.MaxValue gives true; DllMain 1 with vcclrit uint.MaxValue gives false.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsNativeStartupPending()
    {
        if (global::Module1.__native_dllmain_reason == uint.MaxValue)
        {
            return true;
        }

        if (global::Module1.__native_vcclrit_reason != uint.MaxValue)
        {
            return true;
        }

        int result;

        if (global::Module1.__native_dllmain_reason != 1u && global::Module1.__native_dllmain_reason != 0u)
        {
            result = 1;
        }
        else
        {
            result = 0;
        }

        return result != 0;
    }

    /// <summary>
    /// Carries both exceptions together, so the cause of the original load failure is not lost when
    /// cleanup throws again.
    /// </summary>
    internal static void ThrowHandlerException(global::System.Exception innerException, global::System.Exception nestedException)
    {
        throw new global::CrtImplementationDetails.ModuleLoadExceptionHandlerException("A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n", innerException, nestedException);
    }

    internal static void ThrowModuleLoadException(string errorMessage)
    {
        throw new global::CrtImplementationDetails.ModuleLoadException(errorMessage);
    }

    internal static void ThrowModuleLoadExceptionWithInner(string errorMessage, global::System.Exception innerException)
    {
        throw new global::CrtImplementationDetails.ModuleLoadException(errorMessage, innerException);
    }

    /// <summary>
    /// Adds the handler to ModuleUninitializer's list. OnUnloadRegistrationFailure registers
    /// OnUnloadEvent through this method.
    /// </summary>
    internal static void RegisterUnloadHandler(global::System.EventHandler handler)
    {
        global::CrtImplementationDetails.ModuleUninitializer.@_ModuleUninitializer.AddHandler(handler);
    }

    /// <summary>
    /// The cookie is not read. The only work is a GC.KeepAlive call on a boxed int before returning
    /// 0.
    /// </summary>
    [global::System.Security.SecuritySafeCritical]
    internal unsafe static int KeepAliveCookie(void* cookie)
    {
        global::System.GC.KeepAlive((object)int.MaxValue);

        return 0;
    }

    [global::System.Security.SecuritySafeCritical]
    [return: global::System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool ShouldRunStartup()
    {
        int result;

        // && binds tighter than ||, so this reads (bzt() and not bkk) or (bzu() and not bkn and
        // startup state 0). With bzt() true and bkk false the startup state is never examined.
        // OnProcessExit clears bkk and bkn, which can make this true again.
        if (global::Module1.bzt() && !global::Module1.bkk || global::Module1.bzu() && !global::Module1.bkn && (int)global::Module1.__native_startup_state == 0)
        {
            result = 1;
        }
        else
        {
            result = 0;
        }

        return result != 0;
    }

    /// <summary>
    /// Returns bkm as it stands.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsModuleReady()
    {
        return global::Module1.bkm;
    }

    /// <summary>
    /// Each reset writes a single field back to 0 or false. Clearing HasUnloadHandler stops
    /// OnUnloadEvent from acting at all, while clearing UnloadSignaled rearms it for one more run.
    /// </summary>
    internal static void ResetUnloadState()
    {
        global::Module1.HasUnloadHandler = 0;
    }

    internal static void ResetUnloadCount()
    {
        global::Module1.UnloadSignaled = 0;
    }

    internal static void ResetInitialized()
    {
        global::Module1.IsInitialized = false;
    }

    internal static void ResetStartupProgress()
    {
        global::Module1.StartupProgress = (global::CrtImplementationDetails.Progress.State)0;
    }

    internal static void ResetExitProgress()
    {
        global::Module1.ExitProgress = (global::CrtImplementationDetails.Progress.State)0;
    }

    internal static void ResetRegistrationProgress()
    {
        global::Module1.RegistrationProgress = (global::CrtImplementationDetails.Progress.State)0;
    }

    internal static void ResetUnloadProgress()
    {
        global::Module1.UnloadProgress = (global::CrtImplementationDetails.Progress.State)0;
    }

    [global::System.Security.SecurityCritical]
    internal unsafe static void OnDefaultAppDomainFailure(global::CrtImplementationDetails.LanguageSupport* self)
    {
        // The message goes into the handle before bzx runs, so a failure inside bzx can be
        // reported with this text when a caller reads it back with GetHandleMessage.
        global::Module1.SetHandleMessage((global::aio*)self, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
        global::Module1.bzx();
    }

    [global::System.Diagnostics.DebuggerStepThrough]
    [global::System.Security.SecurityCritical]
    internal unsafe static void OnUnloadRegistrationFailure(global::CrtImplementationDetails.LanguageSupport* self)
    {
        // Stores the message first, then registers OnUnloadEvent with ModuleUninitializer, so the
        // unload handler is in place once this returns.
        global::Module1.SetHandleMessage((global::aio*)self, "The C++ module failed to load during registration for the unload events.\n");
        global::Module1.RegisterUnloadHandler(new global::System.EventHandler(global::Module1.OnUnloadEvent));
    }

    [global::System.Security.SecurityCritical]
    internal static void RunAppExitCallback()
    {
        // Both unload paths call this before deciding whether cao runs.
        global::Module1._app_exit_callback();
    }

    [global::System.Security.SecurityCritical]
    internal unsafe static int OnProcessExit(void* cookie)
    {
        // Order: the exit callback runs first. Clearing bkk and bkn afterwards reopens
        // ShouldRunStartup's conditions. The C runtime exit and the startup-state reset happen
        // only while bkw is set, and bkw is then cleared so they do not run twice.
        global::Module1._exit_callback();
        global::Module1.bkk = false;
        if (global::Module1.bkw)
        {
            global::Module1._cexit();
            global::Module1.__native_startup_state = (__enative_startup_state)0;
            global::Module1.bkw = false;
        }

        global::Module1.bkn = false;
        return 0;
    }

    [global::System.Runtime.ConstrainedExecution.PrePrepareMethod]
    [global::System.Runtime.ConstrainedExecution.ReliabilityContract(global::System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, global::System.Runtime.ConstrainedExecution.Cer.Success)]
    [global::System.Security.SecurityCritical]
    internal static void OnUnloadEvent(object source, global::System.EventArgs arguments)
    {
        // Runs only when an unload handler is registered and only for the first signal: Exchange
        // returns 0 to one caller and 1 to every later one.
        if (global::Module1.HasUnloadHandler != 0 && global::System.Threading.Interlocked.Exchange(ref global::Module1.UnloadSignaled, 1) == 0)
        {
            // The count is decremented before the exit callback, and cao runs only if this
            // decrement reached 0. For example, a count of 2 drops to 1, so the callback runs but
            // cao does not.
            bool isLast = global::System.Threading.Interlocked.Decrement(ref global::Module1.bko) == 0;

            global::Module1.RunAppExitCallback();
            if (isLast)
            {
                global::Module1.cao();
            }
        }
    }

    /// <summary>
    /// Undoes the reference StartManagedModule took. Any exception from the callback or from cao is
    /// wrapped together with innerException, so the original load failure stays attached.
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThrough]
    [global::System.Runtime.ConstrainedExecution.ReliabilityContract(global::System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, global::System.Runtime.ConstrainedExecution.Cer.Success)]
    [global::System.Security.SecurityCritical]
    internal unsafe static void ReleaseUnloadReference(global::CrtImplementationDetails.LanguageSupport* self, global::System.Exception innerException)
    {
        try
        {
            bool isLast = global::System.Threading.Interlocked.Decrement(ref global::Module1.bko) == 0;

            global::Module1.RunAppExitCallback();
            if (isLast)
            {
                global::Module1.cao();
            }
        }
        catch (global::System.Exception ex)
        {
            global::Module1.ThrowHandlerException(innerException, ex);
        }
    }

    /// <summary>
    /// Allocates the GCHandle that SetHandleMessage and GetHandleMessage use later, and returns
    /// self for chaining.
    /// </summary>
    [global::System.Security.SecurityCritical]
    internal unsafe static global::CrtImplementationDetails.LanguageSupport* InitializeHandle(global::CrtImplementationDetails.LanguageSupport* self)
    {
        global::Module1.AllocateHandle((global::aio*)self);

        return self;
    }

    /// <summary>
    /// Frees that handle and zeroes its slot. A later SetHandleMessage or GetHandleMessage then
    /// converts a zero IntPtr, which GCHandle rejects with an exception.
    /// </summary>
    [global::System.Security.SecurityCritical]
    internal unsafe static void FreeHandle(global::CrtImplementationDetails.LanguageSupport* self)
    {
        global::Module1.FreeGcHandle((global::aio*)self);
    }

    [global::System.Diagnostics.DebuggerStepThrough]
    [global::System.Runtime.ConstrainedExecution.ReliabilityContract(global::System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, global::System.Runtime.ConstrainedExecution.Cer.Success)]
    [global::System.Security.SecurityCritical]
    internal unsafe static void StartManagedModule(global::CrtImplementationDetails.LanguageSupport* self)
    {
        // Records whether bko was incremented, so the catch block releases the reference only if
        // one was taken.
        bool referenced = false;

        global::System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
        try
        {
            // A generic message is stored first. It becomes the text of the ModuleLoadException if
            // cal throws before the message is replaced.
            global::Module1.SetHandleMessage((global::aio*)self, "The C++ module failed to load.\n");
            global::System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
            }
            finally
            {
                // The increment sits in a finally block under PrepareConstrainedRegions, so a
                // thread abort cannot land between the increment and setting the flag.
                _ = global::System.Threading.Interlocked.Increment(ref global::Module1.bko);
                referenced = true;
            }

            global::Module1.cal(self);
        }
        catch (global::System.Exception ex)
        {
            // Releases the reference before rethrowing. A failure during that release turns into
            // ModuleLoadExceptionHandlerException instead of the plain load exception.
            if (referenced)
            {
                global::Module1.ReleaseUnloadReference(self, ex);
            }

            global::Module1.ThrowModuleLoadExceptionWithInner(global::Module1.GetHandleMessage((global::aio*)self), ex);
        }
    }

    /// <summary>
    /// GCHandle.Alloc(null) creates a handle with no target yet, and its raw value goes into the
    /// first 8 bytes of self. SetHandleMessage fills in the target later.
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThrough]
    [global::System.Security.SecuritySafeCritical]
    internal unsafe static global::aio* AllocateHandle(global::aio* self)
    {
        global::System.IntPtr handle = (global::System.IntPtr)global::System.Runtime.InteropServices.GCHandle.Alloc(null);

        *(long*)self = (long)handle.ToPointer();
        return self;
    }

    [global::System.Security.SecurityCritical]
    [global::System.Diagnostics.DebuggerStepThrough]
    internal unsafe static void FreeGcHandle(global::aio* self)
    {
        // The handle is rebuilt from the stored value, freed, and the slot zeroed. Freeing the
        // same slot twice then fails on the zero value instead of freeing the handle again.
        global::System.IntPtr pointer = new global::System.IntPtr(*(long*)self);
        global::System.Runtime.InteropServices.GCHandle handle = (global::System.Runtime.InteropServices.GCHandle)pointer;

        handle.Free();

        *(long*)self = 0L;
    }

    [global::System.Diagnostics.DebuggerStepThrough]
    [global::System.Security.SecurityCritical]
    internal unsafe static global::aio* SetHandleMessage(global::aio* self, string message)
    {
        global::System.IntPtr pointer = new global::System.IntPtr(*(long*)self);
        global::System.Runtime.InteropServices.GCHandle handle = (global::System.Runtime.InteropServices.GCHandle)pointer;

        // Replaces any earlier message. Only the latest string survives in the handle.
        handle.Target = message;

        return self;
    }

    [global::System.Security.SecuritySafeCritical]
    internal unsafe static string GetHandleMessage(global::aio* self)
    {
        global::System.IntPtr pointer = new global::System.IntPtr(*(long*)self);
        global::System.Runtime.InteropServices.GCHandle handle = (global::System.Runtime.InteropServices.GCHandle)pointer;

        // A null target returns null. A target that is not a string makes the cast throw
        // InvalidCastException.
        return (string)handle.Target;
    }

    /// <summary>
    /// Delegates the copy to __ExceptionPtrCopy and returns self for chaining.
    /// </summary>
    [global::System.Runtime.CompilerServices.SpecialName]
    internal unsafe static global::std._Exception_ptr* AssignExceptionPtr(global::std._Exception_ptr* self, global::std._Exception_ptr* _Rhs)
    {
        global::Module1.__ExceptionPtrCopy((void*)self, (void*)_Rhs);

        return self;
    }

    /// <summary>
    /// The count is in characters and each character is 2 bytes, so 5 characters copy 10 bytes. The
    /// multiplication is unchecked, so counts of 2^63 or more wrap and must stay below that.
    /// </summary>
    internal unsafe static char* wmemcpy(char* _S1, char* _S2, ulong _N)
    {
        return (char*)global::Module1.memcpy((void*)_S1, (void*)_S2, _N * 2ul);
    }

    /// <summary>
    /// Same byte arithmetic as wmemcpy, but memmove allows the two ranges to overlap.
    /// </summary>
    internal unsafe static char* wmemmove(char* _S1, char* _S2, ulong _N)
    {
        return (char*)global::Module1.memmove((void*)_S1, (void*)_S2, _N * 2ul);
    }

    /// <summary>
    /// CopyWideChars and MoveWideChars pass their arguments straight to wmemcpy and wmemmove,
    /// keeping the copy-versus-move distinction.
    /// </summary>
    internal unsafe static char* CopyWideChars(char* _First1, char* _First2, ulong _Count)
    {
        return global::Module1.wmemcpy(_First1, _First2, _Count);
    }

    internal unsafe static char* MoveWideChars(char* _First1, char* _First2, ulong _Count)
    {
        return global::Module1.wmemmove(_First1, _First2, _Count);
    }

    /// <summary>
    /// Copies exactly one 2-byte character.
    /// </summary>
    internal unsafe static void CopyWideChar(char* _Left, char* _Right)
    {
        *(ushort*)_Left = *(ushort*)_Right;
    }

    /// <summary>
    /// Copies the parent's first 8 bytes into self only when a parent is given. A null parent
    /// leaves self unchanged rather than clearing it.
    /// </summary>
    internal unsafe static void CopyIteratorParent(global::std._Iterator_base12* self, global::std._Container_base12* _Parent)
    {
        if (_Parent != null)
        {
            *(long*)self = *(long*)_Parent;
        }
    }

    /// <summary>
    /// Returns self without copying anything from other.
    /// </summary>
    [global::System.Runtime.CompilerServices.SpecialName]
    internal unsafe static global::std.vs* AssignVs(global::std.vs* self, global::std.vs* other)
    {
        return self;
    }

    /// <summary>
    /// Each release step casts the same address to its base type. A stream failure becomes a
    /// system_error, then a runtime_error, then a std exception, and ReleaseStdException does the
    /// final work.
    /// </summary>
    internal unsafe static void ReleaseRuntimeError(global::std.runtime_error* self)
    {
        global::Module1.ReleaseStdException((global::std.exception*)self);
    }

    [global::System.Runtime.CompilerServices.SpecialName]
    internal unsafe static global::std.locale* AssignLocale(global::std.locale* self, global::std.locale* _Right)
    {
        // The facet pointer sits in the first 8 bytes of a locale, and it is read from _Right
        // before self's own facet is released.
        long facet = *(long*)_Right;

        // The facet shared from _Right is counted before the facet self held is released, so
        // assigning a locale to itself keeps its facet alive.
        global::Module1.AddRefLocaleFacet((global::std.locale.facet*)facet);
        global::Module1.ReleaseLocaleFacet(*(global::std.locale.facet**)self);
        *(long*)self = facet;

        // Returns self for chaining; self now shares _Right's facet.
        return self;
    }

    internal unsafe static void ReleaseSystemError(global::std.system_error* self)
    {
        global::Module1.ReleaseRuntimeError((global::std.runtime_error*)self);
    }

    internal unsafe static void ReleaseStreamFailure(global::std.ios_base.failure* self)
    {
        global::Module1.ReleaseSystemError((global::std.system_error*)self);
    }

    /// <summary>
    /// lockId stays 0 and is passed unchanged to both the register and unregister calls.
    /// </summary>
    internal unsafe static void TidyFacets()
    {
        global::std._Fac_node* node;
        int lockId;
        bool locked = false;

        lockId = 0;

        global::System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
        try
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
            }
            finally
            {
                // Registration happens in a constrained finally block, so locked is true exactly
                // when RegisterFacetTidy has returned, and the outer finally block unregisters
                // only in that case.
                global::Module1.RegisterFacetTidy(lockId);
                locked = true;
            }

            // Pops nodes until the list head is null. An empty list skips the loop but still
            // registers and unregisters.
            while (global::Module1.bnc != null)
            {
                node = global::Module1.bnc;
                // The head advances to the next pointer, stored in the node's first 8 bytes,
                // before the node is destroyed, because destruction frees that memory. With A
                // pointing to B pointing to null: A is destroyed with the head at B, then B with
                // the head at null.
                global::Module1.bnc = (global::std._Fac_node*)*(long*)global::Module1.bnc;
                global::Module1.DestroyFacNode(node, 1u);
            }
        }
        finally
        {
            if (locked)
            {
                global::Module1.UnregisterFacetTidy(lockId);
            }
        }
    }

    /// <summary>
    /// cbu always runs, and the memory is freed only when bit 0 of flags is set. TidyFacets passes
    /// 1, so its nodes are freed, while flags 0 leaves the memory in place. After a free the
    /// returned pointer must not be dereferenced.
    /// </summary>
    internal unsafe static void* DestroyFacNode(global::std._Fac_node* node, uint flags)
    {
        global::Module1.cbu(node);
        if ((flags & 1u) != 0u)
        {
            global::Module1.delete((void*)node);
        }

        return (void*)node;
    }

    /// <summary>
    /// Ignores self and tidies the whole list through TidyFacets.
    /// </summary>
    internal unsafe static void TidyFacetRegistry(global::std._Fac_tidy_reg_t* self)
    {
        global::Module1.TidyFacets();
    }

    /// <summary>
    /// Registers the no-argument wrapper with the app-domain exit list, since that list takes only
    /// delegate*&lt;void&gt; entries.
    /// </summary>
    internal unsafe static void RegisterFacetCleanup()
    {
        global::Module1._atexit_m_appdomain((delegate*<void>)(&global::Module1.TidyFacetsCallback));
    }

    internal static void TidyFacetsCallback()
    {
        global::Module1.TidyFacets();
    }

    /// <summary>
    /// Calls ccf on self with false and 0 first, then cce from _Right with offset 0 and count
    /// ulong.MaxValue. The order matters because the second call writes into self after the first.
    /// </summary>
    [global::System.Runtime.CompilerServices.SpecialName]
    internal unsafe static global::std.yc* AssignYc(global::std.yc* self, global::std.yc* _Right)
    {
        global::Module1.ccf(self, false, 0ul);
        global::Module1.cce(self, _Right, 0ul, ulong.MaxValue);

        return self;
    }

    /// <summary>
    /// Passes true to ccf where AssignYc passes false, and there is no cce step.
    /// </summary>
    internal unsafe static void DestroyYc(global::std.yc* self)
    {
        global::Module1.ccf(self, true, 0ul);
    }

    /// <summary>
    /// AssignAap, ConstructAbq, DestroyAbq and AssignAbn change nothing and return self where they
    /// return a value.
    /// </summary>
    [global::System.Runtime.CompilerServices.SpecialName]
    internal unsafe static global::std.aap* AssignAap(global::std.aap* self, global::std.aap* other)
    {
        return self;
    }

    internal unsafe static global::std.abq* ConstructAbq(global::std.abq* self, global::std.abn* _Al)
    {
        return self;
    }

    internal unsafe static void DestroyAbq(global::std.abq* self)
    {
    }

    [global::System.Runtime.CompilerServices.SpecialName]
    internal unsafe static global::std.abn* AssignAbn(global::std.abn* self, global::std.abn* other)
    {
        return self;
    }

    /// <summary>
    /// Frees the block through delete. The third parameter is not consulted.
    /// </summary>
    internal unsafe static void DeallocateAbn(global::std.abn* self, char* _Ptr, ulong __unnamed001)
    {
        global::Module1.delete(_Ptr);
    }

    /// <summary>
    /// One less than the limit MaxSizeAbn returns, which is long.MaxValue.
    /// </summary>
    internal unsafe static ulong MaxSizeYc(global::std.yc* self)
    {
        return 9223372036854775806ul;
    }

    /// <summary>
    /// Passes the count unchanged to ccv, with 0 as the second argument.
    /// </summary>
    internal unsafe static char* AllocateAbn(global::std.abn* self, ulong _Count)
    {
        return global::Module1.ccv(_Count, 0L);
    }

    internal unsafe static ulong MaxSizeAbn(global::std.abn* self)
    {
        return 9223372036854775807ul;
    }

    /// <summary>
    /// Returns the GCHandle boxed as a ValueType, or null when no handle pointer is stored.
    /// </summary>
    [global::System.Security.SecurityCritical]
    [global::System.Diagnostics.DebuggerStepThrough]
    internal unsafe static global::System.ValueType GetManagedHandleValue()
    {
        if (global::Module1.ManagedHandle != null)
        {
            global::System.IntPtr pointer = new global::System.IntPtr(global::Module1.ManagedHandle);
            return (global::System.ValueType)global::System.Runtime.InteropServices.GCHandle.FromIntPtr(pointer);
        }

        return null;
    }

    [global::System.Diagnostics.DebuggerStepThrough]
    [global::System.Security.SecurityCritical]
    internal unsafe static void SetManagedHandleValue(object value)
    {
        // The pointer field is set to null first, and ccy receives the new object afterwards.
        global::Module1.ManagedHandle = null;
        global::Module1.ccy(value);
    }

    /// <summary>
    /// True exactly when ccz returns a non-null object. Both the Try lock methods and the atexit
    /// reference methods check this first.
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThrough]
    [global::System.Security.SecuritySafeCritical]
    [return: global::System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool HasManagedHandle()
    {
        int result;

        if (global::Module1.ccz() == null)
        {
            result = 0;
        }
        else
        {
            result = 1;
        }

        return result != 0;
    }

    [global::System.Diagnostics.DebuggerStepThrough]
    [global::System.Security.SecurityCritical]
    internal static void IncrementAtexitRef()
    {
        // On the first call no handle exists, so a new object is stored and the count restarts at
        // 0 before the increment makes it 1. Later calls go 1 to 2, and so on.
        if (!global::Module1.HasManagedHandle())
        {
            global::Module1.SetManagedHandleValue(new object());
            global::Module1.AtexitRefCount = 0;
        }

        global::Module1.AtexitRefCount = global::Module1.AtexitRefCount + 1;
    }

    [global::System.Diagnostics.DebuggerStepThrough]
    [global::System.Security.SecurityCritical]
    internal static void DecrementAtexitRef()
    {
        // Decrements without a floor. Going from 1 to 0 calls cda, while 2 to 1 does nothing more.
        global::Module1.AtexitRefCount = global::Module1.AtexitRefCount + -1;
        if (global::Module1.AtexitRefCount == 0)
        {
            global::Module1.cda();
        }
    }

    [global::System.Diagnostics.DebuggerStepThrough]
    [global::System.Security.SecurityCritical]
    internal static void EnterManagedLock()
    {
        // Uses ccz's object as the Monitor lock. Monitor.Enter throws ArgumentNullException if
        // that object is null.
        global::System.Threading.Monitor.Enter(global::Module1.ccz());
    }

    [global::System.Diagnostics.DebuggerStepThrough]
    [global::System.Security.SecurityCritical]
    internal static void ExitManagedLock()
    {
        // Monitor.Exit throws SynchronizationLockException unless the calling thread holds the
        // lock, so each Enter must be matched on the same thread.
        global::System.Threading.Monitor.Exit(global::Module1.ccz());
    }

    /// <summary>
    /// Takes the lock only when the managed handle exists and reports whether it did. A true result
    /// must later be paired with TryExitManagedLock on the same thread.
    /// </summary>
    [global::System.Security.SecurityCritical]
    [global::System.Diagnostics.DebuggerStepThrough]
    [return: global::System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool TryEnterManagedLock()
    {
        bool result = false;

        if (global::Module1.HasManagedHandle())
        {
            global::Module1.EnterManagedLock();
            result = true;
        }

        return result;
    }

    [global::System.Diagnostics.DebuggerStepThrough]
    [global::System.Security.SecurityCritical]
    [return: global::System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool TryExitManagedLock()
    {
        bool result = false;

        if (global::Module1.HasManagedHandle())
        {
            global::Module1.ExitManagedLock();
            result = true;
        }

        return result;
    }

    /// <summary>
    /// Takes the reference first, then reports whether the handle exists. Because the increment
    /// creates the handle when it is missing, the result shows whether that creation succeeded.
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThrough]
    [global::System.Security.SecurityCritical]
    [return: global::System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool AcquireAtexitRef()
    {
        global::Module1.IncrementAtexitRef();

        return global::Module1.HasManagedHandle();
    }

    [global::System.Diagnostics.DebuggerStepThrough]
    [global::System.Security.SecurityCritical]
    internal static void ReleaseAtexitRef()
    {
        global::Module1.DecrementAtexitRef();
    }

    /// <summary>
    /// Returns 1 only when the reference was taken. Marshal.AllocHGlobal throws
    /// OutOfMemoryException on failure and does not zero the block.
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThrough]
    [global::System.Security.SecurityCritical]
    internal unsafe static int _initatexit_m()
    {
        bool expected = true;
        int result = 0;

        if (global::Module1.AcquireAtexitRef() == expected)
        {
            global::System.IntPtr block = global::System.Runtime.InteropServices.Marshal.AllocHGlobal(256);

            // The 32-entry count times the 8-byte pointer width that the long casts here assume
            // equals the 256 bytes allocated. The start and end are stored equal and encoded,
            // meaning an empty list.
            global::Module1.bpg = (delegate*<void>*)global::Module1.EncodePointer(block.ToPointer());
            global::Module1.bph = global::Module1.bpg;
            global::Module1.bpf = 32ul;
            result = 1;
        }

        return result;
    }

    /// <summary>
    /// Returns 1 even when the reference could not be taken. In that case the app-domain list
    /// fields are left unchanged.
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThrough]
    [global::System.Security.SecurityCritical]
    internal unsafe static int _initatexit_app_domain()
    {
        bool expected = true;

        if (global::Module1.AcquireAtexitRef() == expected)
        {
            global::System.IntPtr block = global::System.Runtime.InteropServices.Marshal.AllocHGlobal(256);

            global::Module1.__onexitbegin_app_domain = (delegate*<void>*)global::Module1.EncodePointer(block.ToPointer());
            global::Module1.__onexitend_app_domain = global::Module1.__onexitbegin_app_domain;
            global::Module1.__exit_list_size_app_domain = 32ul;
        }

        return 1;
    }

    /// <summary>
    /// Resolves the module through the ThisModule type, so tokens are looked up in this assembly's
    /// module.
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThrough]
    internal static global::System.ModuleHandle GetThisModuleHandle()
    {
        return typeof(global::CrtImplementationDetails.ThisModule).Module.ModuleHandle;
    }

    /// <summary>
    /// The function-pointer value is treated as a metadata token, and the cast through nint to int
    /// keeps only its low 32 bits. The token is resolved in this module and its native entry point
    /// returned, so only token values valid in this module can resolve.
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThrough]
    [global::System.Security.SecurityCritical]
    internal unsafe static delegate*<void*> ResolveMethodPointer(delegate*<void*> methodToken)
    {
        return (delegate*<void*>)global::Module1.GetThisModuleHandle().ResolveMethodHandle((int)(nint)methodToken).GetFunctionPointer().ToPointer();
    }
}
