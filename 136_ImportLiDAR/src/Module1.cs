/*
 * Gathers, in one partial class, the native entry points and the managed helpers of a mixed
 * managed and native C++ module that imports LiDAR data. Fixed-address static fields hold start-up
 * and exit state that native code can point at. A long run of Cdecl platform-invoke declarations
 * binds CRT, Win32, OLE, GDI+, MFC and spatial-engine exports, and the helper methods below wrap
 * them. Most helpers follow a few patterns: destroy and then free only when bit 0 of a flags
 * argument is set, copy by forwarding to a base-type entry point, allocator bridges whose
 * construct and assign leave self untouched, and iterator or smart-pointer helpers that read or
 * write the first 8 bytes of an object. The last section runs module load and unload: a GCHandle
 * slot carries the current failure message, the unload handlers decrement a shared domain counter
 * and run exit callbacks, and a lock-depth counter pairs EnsureManagedHandle with its Decrement
 * calls.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;

internal partial class Module1 {
    /// <summary>
    /// FixedAddressValueType keeps this static at one address for the life of the app domain, so
    /// native code may hold a pointer to it. ResetProgressStateFirst is the only method here that
    /// writes it, and it writes the default State.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static CrtImplementationDetails.Progress.State ProgressStateFirst;
    /// <summary>
    /// ClearStartupFlag sets this to false. No method here sets it to true.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static bool StartupFlag;
    /// <summary>
    /// ResetProgressStateSecond puts this back to the default State. The four progress fields are
    /// reset by separate methods, so each can be cleared on its own.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static CrtImplementationDetails.Progress.State ProgressStateSecond;
    /// <summary>
    /// Cleared to the default State by ResetProgressStateThird.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static CrtImplementationDetails.Progress.State ProgressStateThird;
    /// <summary>
    /// One-shot gate for OnAppDomainUnload, which swaps in 1 with Interlocked.Exchange and goes on
    /// only when the old value was 0. The exit callback therefore runs at most once until
    /// ResetExitCallbackState stores 0 again.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static int ExitCallbackState;
    /// <summary>
    /// OnAppDomainUnload does nothing while this is 0. ResetExitCount zeroes it.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static int ExitRequestCount;
    /// <summary>
    /// Reset to the default State by ResetProgressStateFourth.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static CrtImplementationDetails.Progress.State ProgressStateFourth;
    /// <summary>
    /// Capacity, in entries, of the app-domain exit list. _initatexit_app_domain sets it to 32,
    /// which fills its 256-byte block with 8-byte function pointers.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static ulong __exit_list_size_app_domain;
    /// <summary>
    /// Start of the app-domain exit list, kept in the form returned by _encode_pointer rather than
    /// as a raw address, so it must be decoded before use.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static unsafe delegate*<void>* __onexitbegin_app_domain;
    /// <summary>
    /// _initatexit_app_domain sets this equal to the start pointer, so a freshly set-up list holds
    /// no entries.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static unsafe delegate*<void>* __onexitend_app_domain;
    /// <summary>
    /// Nesting count for the managed lock object. EnsureManagedHandle zeroes it when it has to
    /// create the object and then increments it on every call; the Decrement methods call dvl when
    /// it drops to 0.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static int ManagedLockDepth;
    /// <summary>
    /// Raw IntPtr value of a GCHandle. GetManagedHandleValue rebuilds the handle from it with
    /// GCHandle.FromIntPtr, and null means there is no handle.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static unsafe void* ManagedHandleSlot;

    /// <summary>
    /// Each declaration in this run binds an export of NativeModule with the Cdecl convention.
    /// SetLastError lets Marshal.GetLastWin32Error read the error code after the call, and
    /// SuppressUnmanagedCodeSecurity skips the stack walk for the unmanaged-code permission.
    /// Parameters are named p0, p1 and so on by position.
    /// </summary>
    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe PriveRo.Syvotro.Core.SpatialAPI.BaseDataPackerParams* dwc(PriveRo.Syvotro.Core.SpatialAPI.BaseDataPackerParams* p0, PriveRo.Syvotro.Core.SpatialAPI.BaseDataPackerParams* p1);

    /// <summary>
    /// CopyLzmaPackerParams, CopyLzoPackerParams and CopyNullDataPackerParams all reach this entry
    /// point with both arguments cast to BaseDataPackerParams. They return their own self pointer
    /// and ignore this result.
    /// </summary>
    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe PriveRo.Syvotro.Core.SpatialAPI.BaseDataPackerParams* dwd(PriveRo.Syvotro.Core.SpatialAPI.BaseDataPackerParams* p0, PriveRo.Syvotro.Core.SpatialAPI.BaseDataPackerParams* p1);

    /// <summary>
    /// Has the same two-pointer shape as dwf below, but the packer copy helpers in this class call
    /// dwf and not this entry point.
    /// </summary>
    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe PriveRo.Syvotro.Core.SpatialAPI.BaseDataPacker* dwe(PriveRo.Syvotro.Core.SpatialAPI.BaseDataPacker* p0, PriveRo.Syvotro.Core.SpatialAPI.BaseDataPacker* p1);

    /// <summary>
    /// CopyLzmaPacker and CopyNullDataPacker forward both packer pointers here as BaseDataPacker
    /// and discard the returned pointer.
    /// </summary>
    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe PriveRo.Syvotro.Core.SpatialAPI.BaseDataPacker* dwf(PriveRo.Syvotro.Core.SpatialAPI.BaseDataPacker* p0, PriveRo.Syvotro.Core.SpatialAPI.BaseDataPacker* p1);

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe void dwg(PriveRo.Syvotro.Core.GISCore.GeoCoorSys* p0);

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe void dwh(PriveRo.Syvotro.Core.GISCore.PrjCoorSys* p0);

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe PriveRo.Syvotro.Core.GISCore.ACStyleList* dwi(PriveRo.Syvotro.Core.GISCore.ACStyleList* p0);

    /// <summary>
    /// IsNumericString calls this with each index from 0 up to dzz's count and compares the
    /// returned signed byte with 101 and 69.
    /// </summary>
    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe sbyte dwj(ATL.br* p0, int p1);

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe int dwk(ATL.ad* p0, int p1, int p2);

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe ATL.ad* dwl(ATL.ad* p0);

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe char* dwm(ATL.bs* p0);

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe ATL.ad* dwn(ATL.ad* p0, char* p1);

    /// <summary>
    /// First of two dwo overloads. This one takes a narrow char pointer as the second argument, and
    /// the later one takes another std.gd pointer.
    /// </summary>
    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe std.gd* dwo(std.gd* p0, sbyte* p1);

    /// <summary>
    /// Three overloads share this name: one with no further argument, one taking a pointer to a
    /// narrow string pointer, and one taking a second std.exception pointer.
    /// </summary>
    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe std.exception* dwp(std.exception* p0);

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe std.exception* dwp(std.exception* p0, sbyte** p1);

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe std.exception* dwp(std.exception* p0, std.exception* p1);

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe std.gd* dwo(std.gd* p0, std.gd* p1);

    /// <summary>
    /// ThrowBadWeakPtr hands its boost.bad_weak_ptr to this entry point after reinterpreting it as
    /// std.exception.
    /// </summary>
    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe void dwq(std.exception* p0);

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe void dwr(std.gd* p0);

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe sbyte* dws(std.gd* p0);

    /// <summary>
    /// Takes no arguments, so a caller cannot tell the CRT invalid-parameter handler which argument
    /// or function was rejected.
    /// </summary>
    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static void _invalid_parameter_noinfo();

    /// <summary>
    /// MarshalAs U1 passes the bool as one byte, 0 or 1, so the native side must take a one-byte
    /// bool and not a four-byte BOOL. The same rule applies to every U1 parameter and return below.
    /// </summary>
    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe PriveRo.Syvotro.Core.SpatialAPI.AttributeOriginalStorageParameters* dwt(PriveRo.Syvotro.Core.SpatialAPI.AttributeOriginalStorageParameters* p0, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool p1);

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe PriveRo.Syvotro.Core.SpatialAPI.AttributeFloatStorageParameters* dwu(PriveRo.Syvotro.Core.SpatialAPI.AttributeFloatStorageParameters* p0, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool p1);

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe PriveRo.Syvotro.Core.SpatialAPI.AttributeDictionaryStorageParameters* dwv(PriveRo.Syvotro.Core.SpatialAPI.AttributeDictionaryStorageParameters* p0);

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe PriveRo.Syvotro.Core.SpatialAPI.AttributeBitsetStorageParameters* dww(PriveRo.Syvotro.Core.SpatialAPI.AttributeBitsetStorageParameters* p0, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool p1);

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe PriveRo.Syvotro.Core.SpatialAPI.XYFloatStorageParameters* dwx(PriveRo.Syvotro.Core.SpatialAPI.XYFloatStorageParameters* p0, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool p1);

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe PriveRo.Syvotro.Core.SpatialAPI.XYDoubleStorageParameters* dwy(PriveRo.Syvotro.Core.SpatialAPI.XYDoubleStorageParameters* p0, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool p1);

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static int dwz(int p0);

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static ushort dxa(int p0);

    /// <summary>
    /// Both the one-byte U1 return and p4 carry bools. p4 points at a managed bool, which is one
    /// byte, so native code must write exactly one byte through it.
    /// </summary>
    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    public extern static unsafe bool dxb(PriveRo.Syvotro.Core.SpatialAPI.SpatialAPI* p0, double p1, double p2, double* p3, bool* p4, ATL.ad* p5, PriveRo.Syvotro.Core.SpatialAPI.FragmentationParams* p6, double p7, int p8, PriveRo.Syvotro.Core.GISCore.Box2D* p9);

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe void dxc(PriveRo.Syvotro.Core.SpatialAPI.BaseSpatialAPI* p0, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool p1);

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    public extern static unsafe bool dxd(PriveRo.Syvotro.Core.SpatialAPI.SpatialAPI* p0, int p1, uint p2);

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe void dxe(PriveRo.Syvotro.Core.SpatialAPI.BaseSpatialAPI* p0, PriveRo.Syvotro.Core.GISCore.PrjCoorSys* p1);

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe void dxf(PriveRo.Syvotro.Core.SpatialAPI.BaseSpatialAPI* p0, PriveRo.Syvotro.Core.GISCore.GeoCoorSys* p1);

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe void dxg(PriveRo.Syvotro.Core.SpatialAPI.SYVOTROSpatialAPI* p0, PriveRo.Syvotro.Core.GISCore.ACStyleList* p1);

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe int dxh(PriveRo.Syvotro.Core.GISCore.ACStyleList* p0, PriveRo.Syvotro.Core.GISCore.ACStyle* p1);

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe void dxi(PriveRo.Syvotro.Core.GISCore.ACBrush* p0, uint p1);

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe void dxj(PriveRo.Syvotro.Core.GISCore.ACSymbolB* p0, ushort p1);

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe PriveRo.Syvotro.Core.GISCore.ACSymbolB* dxk();

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe void dxl(PriveRo.Syvotro.Core.GISCore.ACStyleList* p0);

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe void dxm(ATL.bq* p0);

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe PriveRo.Syvotro.Core.SpatialAPI.SpatialAPI* dxn(PriveRo.Syvotro.Core.SpatialAPI.SpatialAPI* p0);

    /// <summary>
    /// In C#, char* points at 16-bit UTF-16 units, so p0 must be a wide, null-terminated string. p1
    /// points to a 64-bit unsigned integer.
    /// </summary>
    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    public extern static unsafe bool dxo(char* p0, ulong* p1);

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe PriveRo.Syvotro.Core.GISCore.PrjCoorSys* dxp(PriveRo.Syvotro.Core.GISCore.PrjCoorSys* p0);

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe PriveRo.Syvotro.Core.GISCore.GeoCoorSys* dxq(PriveRo.Syvotro.Core.GISCore.GeoCoorSys* p0);

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe void dxr(CPtrArray* p0);

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe CPtrArray* dxs(CPtrArray* p0);

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe sbyte* dxt(ATL.br* p0);

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe ATL.ad* dxu(ATL.ad* p0, ATL.ad* p1);

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe void dxv(CStdioFile* p0);

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe CStdioFile* dxw(CStdioFile* p0, _iobuf* p1);

    /// <summary>
    /// CRT wide-character fopen: both the path and the mode are UTF-16 strings, and the result is
    /// null when the file cannot be opened.
    /// </summary>
    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe _iobuf* _wfopen(char* p0, char* p1);

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe PriveRo.Syvotro.Core.GISCore.AFileW* dxx(PriveRo.Syvotro.Core.SpatialAPI.SYVOTROSpatialAPI* p0);

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe long dxy(PriveRo.Syvotro.Core.SpatialAPI.SYVOTROSpatialAPI* p0);

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe PriveRo.Syvotro.Core.SpatialAPI.BaseBlock* dxz(PriveRo.Syvotro.Core.SpatialAPI.FeatureMap* p0, uint p1, int p2);

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe void dya(void* p0);

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe uint dyb(PriveRo.Syvotro.Core.SpatialAPI.FeatureMap* p0, int p1);

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe PriveRo.Syvotro.Core.GISCore.AttributeDescriptionList* dyc(PriveRo.Syvotro.Core.SpatialAPI.MapDirectory* p0);

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe PriveRo.Syvotro.Core.GISCore.AttributeDescriptionList* dyd(PriveRo.Syvotro.Core.GISCore.AttributeDescriptionList* p0, PriveRo.Syvotro.Core.GISCore.AttributeDescriptionList* p1);

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe PriveRo.Syvotro.Core.GISCore.ATBox* dye(PriveRo.Syvotro.Core.GISCore.ATBox* p0);

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe PriveRo.Syvotro.Core.GISCore.Box2D* dyf(PriveRo.Syvotro.Core.GISCore.Box2D* p0, PriveRo.Syvotro.Core.GISCore.Box2D* p1);

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe void dyg(PriveRo.Syvotro.Core.GISCore.BaseObject* p0);

    /// <summary>
    /// Raises a native C++ exception for object p0, described by throw information p1. Control does
    /// not come back to the caller in the normal way.
    /// </summary>
    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe void _CxxThrowException(void* p0, _s__ThrowInfo* p1);

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe ushort dyh(PriveRo.Syvotro.Core.GISCore.ACFieldDescriptionList* p0);

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static uint dyi(ushort p0);

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe PriveRo.Syvotro.Core.GISCore.ACFieldDescriptionList* dyj(PriveRo.Syvotro.Core.SpatialAPI.BaseMapDirectory* p0);

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe uint dyk(PriveRo.Syvotro.Core.GISCore.ACFieldDescriptionList* p0);

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe int dyl(PriveRo.Syvotro.Core.SpatialAPI.SpatialAPI* p0, int p1, PriveRo.Syvotro.Core.GISCore.AttributeDescriptionList* p2, PriveRo.Syvotro.Core.SpatialAPI.CoordinatesStorageParameters* p3, std.bw* p4, std.bw* p5);

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe uint dym(PriveRo.Syvotro.Core.GISCore.AttributeDescriptionList* p0);

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe void dyn(PriveRo.Syvotro.Core.GISCore.AttributeDescription* p0);

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe ATL.ad* dwn(ATL.ad* p0, sbyte* p1);

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe ATL.ad* dxu(ATL.ad* p0, sbyte* p1);

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe PriveRo.Syvotro.Core.GISCore.AttributeDescription* dyo(PriveRo.Syvotro.Core.GISCore.AttributeDescription* p0, ATL.ad* p1, int p2, ushort p3);

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe void dyp(PriveRo.Syvotro.Core.GISCore.AttributeDescriptionList* p0, PriveRo.Syvotro.Core.GISCore.AttributeDescription* p1);

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe int dyq(PriveRo.Syvotro.Core.SpatialAPI.AttributeStorageParameters* p0);

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe void dyr(PriveRo.Syvotro.Core.GISCore.AttributeDescriptionList* p0);

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe PriveRo.Syvotro.Core.GISCore.AttributeDescriptionList* dyd(PriveRo.Syvotro.Core.GISCore.AttributeDescriptionList* p0);

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe void dys(PriveRo.Syvotro.Core.SpatialAPI.SYVOTROSpatialAPI* p0, PriveRo.Syvotro.Core.SpatialAPI.BaseDataPacker* p1);

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe int dyt(PriveRo.Syvotro.Core.SpatialAPI.CoordinatesStorageParameters* p0);

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    public extern static unsafe bool dyu(PriveRo.Syvotro.Core.SpatialAPI.SpatialAPI* p0, byte p1);

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe void dyv(PriveRo.Syvotro.Core.SpatialAPI.MapDirectory* p0, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool p1);

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe uint dyw(PriveRo.Syvotro.Core.SpatialAPI.SpatialAPI* p0, int p1, PriveRo.Syvotro.Core.GISCore.LocatorZArray* p2, PriveRo.Syvotro.Core.GISCore.Box2D* p3, double p4, double p5, int p6);

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe uint dyx(PriveRo.Syvotro.Core.SpatialAPI.SpatialAPI* p0, int p1, void* p2, uint p3, PriveRo.Syvotro.Core.GISCore.Box2D* p4, double p5, double p6, double* p7);

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe PriveRo.Syvotro.Core.GISCore.LocatorZ* dyy(PriveRo.Syvotro.Core.GISCore.LocatorZArray* p0, int p1);

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe int dyz(PriveRo.Syvotro.Core.GISCore.LocatorZArray* p0);

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe PriveRo.Syvotro.Core.GISCore.LocatorZArray* dza(PriveRo.Syvotro.Core.GISCore.MultiPointZ* p0);

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe double dzb(PriveRo.Syvotro.Core.GISCore.MultiPointZ* p0);

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe double dzc(PriveRo.Syvotro.Core.GISCore.MultiPointZ* p0);

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe uint dzd(PriveRo.Syvotro.Core.SpatialAPI.SpatialAPI* p0, int p1, PriveRo.Syvotro.Core.GISCore.LocatorZArray* p2, void* p3, PriveRo.Syvotro.Core.GISCore.Box2D* p4, double p5, double p6, int p7);

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe PriveRo.Syvotro.Core.GISCore.MultiPointZA* dze(PriveRo.Syvotro.Core.GISCore.MultiPointZA* p0);

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe ulong dzf(PriveRo.Syvotro.Core.SpatialAPI.SpatialAPI* p0, int p1, uint p2, PriveRo.Syvotro.Core.GISCore.BaseObject* p3);

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe PriveRo.Syvotro.Core.GISCore.LocatorZAArray* dzg(PriveRo.Syvotro.Core.GISCore.MultiPointZA* p0);

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe PriveRo.Syvotro.Core.GISCore.Box2D* dzh(PriveRo.Syvotro.Core.GISCore.Object2D* p0);

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe float dzi(PriveRo.Syvotro.Core.GISCore.MultiPointZA* p0);

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe float dzj(PriveRo.Syvotro.Core.GISCore.MultiPointZA* p0);

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe float dzk(PriveRo.Syvotro.Core.GISCore.MultiPointZA* p0);

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe float dzl(PriveRo.Syvotro.Core.GISCore.MultiPointZA* p0);

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe int dzm(PriveRo.Syvotro.Core.GISCore.BaseObject* p0);

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe uint dzn(PriveRo.Syvotro.Core.SpatialAPI.SpatialAPI* p0, int p1, PriveRo.Syvotro.Core.GISCore.LocatorZAArray* p2, PriveRo.Syvotro.Core.GISCore.Box2D* p3, float p4, float p5, float p6, float p7, int p8);

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe void dzo(PriveRo.Syvotro.Core.GISCore.MultiPointZ* p0);

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe void dzp(PriveRo.Syvotro.Core.GISCore.BaseObject* p0, int p1);

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe PriveRo.Syvotro.Core.GISCore.MultiPointZ* dzq(PriveRo.Syvotro.Core.GISCore.MultiPointZ* p0);

    /// <summary>
    /// CRT square root. A negative argument gives NaN.
    /// </summary>
    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static double sqrt(double p0);

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static int dzr(double p0);

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe void dzs(PriveRo.Syvotro.Core.GISCore.ATBox* p0, double p1, double p2, double p3);

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe void dzt(PriveRo.Syvotro.Core.GISCore.ATBox* p0, double p1, double p2, double p3);

    /// <summary>
    /// CRT allocation of p0 bytes. It returns null on failure, and the block belongs with free, not
    /// with the delete used by the helpers below.
    /// </summary>
    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe void* malloc(ulong p0);

    /// <summary>
    /// The two regions must not overlap. memmove, declared further down, allows overlap.
    /// </summary>
    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe void* memcpy(void* p0, void* p1, ulong p2);

    /// <summary>
    /// Parses a narrow string as a double. It returns 0.0 when no number can be read, so a literal
    /// 0 cannot be told apart from a failed parse.
    /// </summary>
    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe double atof(sbyte* p0);

    /// <summary>
    /// Writes the low byte of p1 into each of p2 bytes. ZeroCdBaseFDesc calls it with 0 and 40.
    /// </summary>
    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe void* memset(void* p0, int p1, ulong p2);

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe void dzu(CFile* p0);

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe CFile* dzv(CFile* p0, void* p1);

    /// <summary>
    /// Win32 open or create. Failure comes back as INVALID_HANDLE_VALUE rather than null, and
    /// SetLastError on the import keeps the reason readable through Marshal.GetLastWin32Error.
    /// </summary>
    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe void* CreateFileW(char* p0, uint p1, uint p2, _SECURITY_ATTRIBUTES* p3, uint p4, uint p5, void* p6);

    /// <summary>
    /// Returns nonzero when the path names an existing file or directory, and 0 otherwise.
    /// </summary>
    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe int PathFileExistsW(char* p0);

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe ATL.bq* dzw(ATL.bq* p0);

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe ATL.bq* dzw(ATL.bq* p0, char* p1);

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe ATL.bq* dzw(ATL.bq* p0, ATL.bq* p1);

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe void dzx(ATL.bq* p0);

    /// <summary>
    /// This run of __Cxx imports exposes C++ exception-object registration, size query, rethrow
    /// detection and filtering to managed code. Each takes raw pointers whose layout the CRT
    /// defines.
    /// </summary>
    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe void __CxxUnregisterExceptionObject(void* p0, int p1);

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static int __CxxQueryExceptionSize();

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe int __CxxDetectRethrow(void* p0);

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe int __CxxRegisterExceptionObject(void* p0, void* p1);

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);

    /// <summary>
    /// Releases memory obtained from malloc, calloc or realloc. A null argument is accepted and
    /// does nothing.
    /// </summary>
    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe void free(void* p0);

    /// <summary>
    /// Allocates p0 times p1 bytes and sets them to zero. It returns null on failure, including
    /// when that product would overflow.
    /// </summary>
    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe void* calloc(ulong p0, ulong p1);

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe void dzy(ATL.ad* p0);

    /// <summary>
    /// Bounded move: p1 is the destination capacity and p3 the byte count. A nonzero return means
    /// the move was refused, for example when the count exceeds the capacity.
    /// </summary>
    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe int memmove_s(void* p0, ulong p1, void* p2, ulong p3);

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe int dzz(ATL.br* p0);

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe ATL.ad* dwn(ATL.ad* p0, ATL.ad* p1);

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe ATL.br* eaa(ATL.br* p0, ATL.IAtlStringMgr* p1);

    /// <summary>
    /// GetAtlStringManager forwards to this export without any extra work.
    /// </summary>
    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe ATL.IAtlStringMgr* AfxGetStringManager();

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe void eab(ATL.br* p0);

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe ATL.ad* dxu(ATL.ad* p0);

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static int _set_sbh_threshold(ulong p0);

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe PriveRo.Syvotro.Core.SpatialAPI.NullDataPacker* con(PriveRo.Syvotro.Core.SpatialAPI.NullDataPacker* p0);

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe PriveRo.Syvotro.Core.SpatialAPI.AttributePrincipalValueStorageParameters* eac(PriveRo.Syvotro.Core.SpatialAPI.AttributePrincipalValueStorageParameters* p0, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool p1);

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe PriveRo.Syvotro.Core.SpatialAPI.AttributeIntegerStorageParameters* ead(PriveRo.Syvotro.Core.SpatialAPI.AttributeIntegerStorageParameters* p0, double p1, double p2, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool p3);

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe PriveRo.Syvotro.Core.SpatialAPI.XYIntegerStorageParameters* eae(PriveRo.Syvotro.Core.SpatialAPI.XYIntegerStorageParameters* p0, double p1, double p2, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool p3);

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe void* @new(ulong p0);

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe void eaf(PriveRo.Syvotro.Core.SpatialAPI.NullDataPacker* p0);

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe void eag(PriveRo.Syvotro.Core.SpatialAPI.NullDataPackerParams* p0);

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe void eah(PriveRo.Syvotro.Core.SpatialAPI.LzoPackerParams* p0);

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe void eai(PriveRo.Syvotro.Core.SpatialAPI.BaseDataPacker* p0);

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe void eaj(void* p0);

    /// <summary>
    /// The Delete, DestroyWithFree and Free*Buffer helpers in this class release memory through
    /// this export, after running any teardown step of their own.
    /// </summary>
    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe void delete(void* p0);

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe void eak(PriveRo.Syvotro.Core.SpatialAPI.LZMAPackerParams* p0);

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe void eal(PriveRo.Syvotro.Core.SpatialAPI.BaseDataPackerParams* p0);

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe uint eam(PriveRo.Syvotro.Core.SpatialAPI.SpatialAPI* p0, byte p1, void* p2, uint p3, PriveRo.Syvotro.Core.GISCore.Box2D* p4, double p5, double p6, double p7, double p8, double* p9);

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe PriveRo.Syvotro.Core.GISCore.AttributeDescription* ean(PriveRo.Syvotro.Core.GISCore.AttributeDescriptionList* p0, uint p1);

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe ushort eao(PriveRo.Syvotro.Core.GISCore.AttributeDescription* p0);

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe void dzt(PriveRo.Syvotro.Core.GISCore.ATBox* p0, PriveRo.Syvotro.Core.GISCore.LocatorZ* p1);

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe void dzs(PriveRo.Syvotro.Core.GISCore.ATBox* p0, PriveRo.Syvotro.Core.GISCore.LocatorZ* p1);

    /// <summary>
    /// On failure it returns null and the old block stays valid. On success the old pointer must no
    /// longer be used.
    /// </summary>
    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe void* realloc(void* p0, ulong p1);

    /// <summary>
    /// Second dye overload, taking a source ATL box. The first overload takes only the target.
    /// </summary>
    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe PriveRo.Syvotro.Core.GISCore.ATBox* dye(PriveRo.Syvotro.Core.GISCore.ATBox* p0, PriveRo.Syvotro.Core.GISCore.ATBox* p1);

    /// <summary>
    /// RunImportLiDARApp calls this with the application cast to CWinApp and ignores the int it
    /// returns.
    /// </summary>
    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe int eap(CWinApp* p0);

    /// <summary>
    /// ExitImportLiDARApp forwards here with the application cast to CWinApp.
    /// </summary>
    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe void eaq(CWinApp* p0);

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe CWinApp* ear(CWinApp* p0, sbyte* p1);

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe AssignBridgeOc* eas(AssignBridgeOc* p0, AssignBridgeOc* p1);

    /// <summary>
    /// Returns the byte length of a BSTR, not counting the terminator, and 0 for null. CopyCComBstr
    /// uses it so that the copy keeps every byte, including embedded zeros.
    /// </summary>
    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe uint SysStringByteLen(char* p0);

    /// <summary>
    /// Throws an MFC OLE exception carrying p0 as its status code. ThrowIfHResultFailed sends every
    /// value except one here.
    /// </summary>
    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static void AfxThrowOleException(int p0);

    /// <summary>
    /// Throws an MFC memory exception. ThrowIfHResultFailed reaches it for exactly one status
    /// value.
    /// </summary>
    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static void AfxThrowMemoryException();

    /// <summary>
    /// Allocates a BSTR of p1 bytes and copies from p0 when p0 is not null. It returns null when
    /// allocation fails, which AssignCComBstr checks for.
    /// </summary>
    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe char* SysAllocStringByteLen(sbyte* p0, uint p1);

    /// <summary>
    /// Clears the destination's current contents before copying, so the destination must already
    /// hold a valid VARIANT. CopyVariantTo wraps it.
    /// </summary>
    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe int VariantCopy(tagVARIANT* p0, tagVARIANT* p1);

    /// <summary>
    /// Returns a GDI+ status, where 0 means Ok. The clone is written through the double pointer and
    /// belongs to the caller.
    /// </summary>
    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe int GdipCloneStringFormat(Gdiplus.GpStringFormat* p0, Gdiplus.GpStringFormat** p1);

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe int GdipClonePath(Gdiplus.GpPath* p0, Gdiplus.GpPath** p1);

    /// <summary>
    /// Copies p2 bytes, and the regions may overlap.
    /// </summary>
    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe void* memmove(void* p0, void* p1, ulong p2);

    /// <summary>
    /// ResetCPtrArray calls this with the arguments 0 and -1.
    /// </summary>
    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe void eat(CPtrArray* p0, long p1, long p2);

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe void eau(CPtrArray* p0, long p1, long p2);

    /// <summary>
    /// Throws an MFC invalid-argument exception and does not return.
    /// </summary>
    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static void AfxThrowInvalidArgException();

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe void eav(CPtrArray* p0, long p1, void* p2, long p3);

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe void eaw(CPtrArray* p0, long p1, void* p2);

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe void eax(ATL.br* p0, int p1);

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe int eay(ATL.ad* p0, sbyte* p1);

    /// <summary>
    /// EqualsAtlString treats a return of 0 as equal and any other value as different.
    /// </summary>
    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe int eaz(ATL.ad* p0, sbyte* p1);

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    public extern static unsafe bool eba(PriveRo.Syvotro.Core.GISCore.BaseObject* p0, PriveRo.Syvotro.Core.GISCore.ACFieldDescriptionList* p1, int p2, void* p3);

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe ATL.ad* fvr(ATL.ad* p0, sbyte* p1);

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    public extern static unsafe bool ebb(PriveRo.Syvotro.Core.GISCore.BaseObject* p0, PriveRo.Syvotro.Core.GISCore.ACFieldDescriptionList* p1, int p2);

    /// <summary>
    /// Counts bytes before the first zero byte. The argument must be null-terminated.
    /// </summary>
    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe ulong strlen(sbyte* p0);

    /// <summary>
    /// Fills the tm struct from the 64-bit time value. It returns 0 on success and an error code on
    /// failure, in which case the struct must not be used.
    /// </summary>
    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe int _localtime64_s(tm* p0, long* p1);

    /// <summary>
    /// Returns seconds since the epoch. CreateCurrentCTime passes null, so the value is only
    /// returned and not also stored through the argument.
    /// </summary>
    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe long _time64(long* p0);

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe CFile* dzv(CFile* p0);

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe sbyte* ebc(ATL.br* p0, int p1);

    /// <summary>
    /// Returns the angle of the point (p1, p0) in radians, within [-π, π]. The y coordinate comes
    /// first and x second.
    /// </summary>
    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static double atan2(double p0, double p1);

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static double fabs(double p0);

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe ATL.ad* ebd(ATL.ad* p0, ATL.br* p1);

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe ATL.ad* ebd(ATL.ad* p0, sbyte* p1);

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe ATL.ad* ebe(ATL.ad* p0);

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe void ebf(ATL.br* p0, sbyte* p1, int p2, sbyte* p3, int p4);

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe ATL.ad* dxu(ATL.ad* p0, ATL.IAtlStringMgr* p1);

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe ATL.IAtlStringMgr* ebg(ATL.ad* p0);

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe void ebi(CFile* p0, void* p1, uint p2);

    /// <summary>
    /// Appends a backslash when the path lacks one and returns a pointer to the new terminator. The
    /// buffer must have room for one more character.
    /// </summary>
    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe sbyte* PathAddBackslashA(sbyte* p0);

    /// <summary>
    /// Returns INVALID_HANDLE_VALUE when nothing matches. Any valid handle it returns must later be
    /// closed with FindClose.
    /// </summary>
    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe void* FindFirstFileA(sbyte* p0, _WIN32_FIND_DATAA* p1);

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe void ebj(CStringArray* p0, long p1, ATL.ad* p2);

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe int ebk(sbyte* p0);

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe void ebl(CUIntArray* p0, long p1, long p2);

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe void ebm(CUIntArray* p0, long p1, uint p2);

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe int ebn(ATL.bs* p0);

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe void ebo(CDWordArray* p0, long p1, long p2);

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe void ebp(CDWordArray* p0, long p1, uint p2);

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe void ebq(CDWordArray* p0);

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe CDWordArray* ebr(CDWordArray* p0);

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe void ebs(CFile* p0);

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe uint ebt(CFile* p0, void* p1, uint p2);

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe ulong ebu(CFile* p0, long p1, uint p2);

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe ATL.ad* ebv(ATL.ad* p0);

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe ATL.ad* ebw(ATL.ad* p0, ATL.ad* p1, sbyte* p2);

    /// <summary>
    /// CRT ceiling: the smallest whole number not less than p0, returned as a double.
    /// </summary>
    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static double ceil(double p0);

    /// <summary>
    /// Unlike the surrounding declarations, this carries no DllImport, only the MethodImpl flags,
    /// so it is not bound to NativeModule by name.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe int InternalDllMain(HINSTANCE__* p0, uint p1, void* p2);

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static int AfxIsModuleDll();

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe HINSTANCE__* AfxGetInstanceHandleHelper();

    /// <summary>
    /// Takes a module handle, a reason code and a reserved pointer. RunPostRawDllMain calls it with
    /// reason 1, and the two exit helpers with reason 0; both pass null for the handle and the
    /// pointer.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe int RawDllMain(HINSTANCE__* p0, uint p1, void* p2);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe void* _getFiberPtrId();

    /// <summary>
    /// CRT fatal-error exit with message number p0. It does not return.
    /// </summary>
    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static void _amsg_exit(int p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static void __security_init_cookie();

    /// <summary>
    /// Suspends the calling thread for p0 milliseconds. A value of 0 gives up the rest of the time
    /// slice.
    /// </summary>
    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static void Sleep(uint p0);

    /// <summary>
    /// LoadNativeModule calls this two-argument form with the message read from the GCHandle slot
    /// and the exception it caught.
    /// </summary>
    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static void ebx(string p0, System.Exception p1);

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static void ebx(string p0);

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static void eby();

    /// <summary>
    /// OnUnloadFailure passes two exceptions here: the one that started the failure and the one
    /// thrown during its cleanup.
    /// </summary>
    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static void ebz(System.Exception p0, System.Exception p1);

    /// <summary>
    /// RegisterUnloadEvents passes a new EventHandler bound to OnAppDomainUnload.
    /// </summary>
    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static void eca(System.EventHandler p0);

    /// <summary>
    /// Runs CRT termination work without ending the process. OnProcessExit calls it only while cix
    /// is set.
    /// </summary>
    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static void _cexit();

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static void terminate();

    /// <summary>
    /// The two _initatexit methods store the start of each exit list only in the encoded form this
    /// returns, so readers must pass the value through _decode_pointer.
    /// </summary>
    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe void* _encode_pointer(void* p0);

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe void* _decode_pointer(void* p0);

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe void* _encoded_null();

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static unsafe std.locale.facet* ecc(std.locale.facet* p0);

    /// <summary>
    /// _Fac_tidy_m calls ecd(0) before walking its node list and ece(0) afterwards. ece is skipped
    /// if ecd never completed.
    /// </summary>
    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static void ecd(int p0);

    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static void ece(int p0);

    /// <summary>
    /// _AtModuleExit_m ends the process through this when registration fails.
    /// </summary>
    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static void abort();

    /// <summary>
    /// Copies through dwd, with both addresses reinterpreted as BaseDataPackerParams, so this
    /// depends on that base sitting at offset 0 of LZMAPackerParams. It returns self and ignores
    /// dwd's result.
    /// </summary>
    internal static unsafe PriveRo.Syvotro.Core.SpatialAPI.LZMAPackerParams* CopyLzmaPackerParams(PriveRo.Syvotro.Core.SpatialAPI.LZMAPackerParams* self, PriveRo.Syvotro.Core.SpatialAPI.LZMAPackerParams* other)
    {
        dwd((PriveRo.Syvotro.Core.SpatialAPI.BaseDataPackerParams*)self, (PriveRo.Syvotro.Core.SpatialAPI.BaseDataPackerParams*)other);
        return (PriveRo.Syvotro.Core.SpatialAPI.LZMAPackerParams*)self;
    }

    /// <summary>
    /// Destroy-then-maybe-free pattern: eak tears the object down in place, and delete releases its
    /// memory only when bit 0 of flags is set. The same pointer is returned either way, so callers
    /// must not dereference it after a free.
    /// </summary>
    internal static unsafe void* DestroyLzmaPackerParams(PriveRo.Syvotro.Core.SpatialAPI.LZMAPackerParams* self, uint flags)
    {
        eak(self);
        // Only bit 0 counts. For example, flags 1 or 3 free the memory, while 0 or 2 leave the
        // storage with the caller.
        if ((int)(flags & 1u) != 0)
        {
            delete((void*)self);
        }
        return (void*)self;
    }

    /// <summary>
    /// Has no teardown of its own: the whole packer goes to the base-type teardown eai.
    /// </summary>
    internal static unsafe void DestroyLzmaPacker(PriveRo.Syvotro.Core.SpatialAPI.LZMAPacker* self) =>
        eai((PriveRo.Syvotro.Core.SpatialAPI.BaseDataPacker*)self);

    /// <summary>
    /// Copies through dwf on the BaseDataPacker view of both objects and returns self.
    /// </summary>
    internal static unsafe PriveRo.Syvotro.Core.SpatialAPI.LZMAPacker* CopyLzmaPacker(PriveRo.Syvotro.Core.SpatialAPI.LZMAPacker* self, PriveRo.Syvotro.Core.SpatialAPI.LZMAPacker* other)
    {
        dwf((PriveRo.Syvotro.Core.SpatialAPI.BaseDataPacker*)self, (PriveRo.Syvotro.Core.SpatialAPI.BaseDataPacker*)other);
        return self;
    }

    /// <summary>
    /// The teardown step is DestroyLzmaPacker, so only the base eai runs before the optional free.
    /// </summary>
    internal static unsafe void* DeleteLzmaPacker(PriveRo.Syvotro.Core.SpatialAPI.LZMAPacker* self, uint flags)
    {
        DestroyLzmaPacker(self);
        if ((int)(flags & 1u) != 0)
        {
            delete((void*)self);
        }
        return (void*)self;
    }

    /// <summary>
    /// Same copy-through-base rule as the LZMA variant, relying on BaseDataPackerParams sitting at
    /// the start of LzoPackerParams.
    /// </summary>
    internal static unsafe PriveRo.Syvotro.Core.SpatialAPI.LzoPackerParams* CopyLzoPackerParams(PriveRo.Syvotro.Core.SpatialAPI.LzoPackerParams* self, PriveRo.Syvotro.Core.SpatialAPI.LzoPackerParams* other)
    {
        dwd((PriveRo.Syvotro.Core.SpatialAPI.BaseDataPackerParams*)self, (PriveRo.Syvotro.Core.SpatialAPI.BaseDataPackerParams*)other);
        return (PriveRo.Syvotro.Core.SpatialAPI.LzoPackerParams*)self;
    }

    /// <summary>
    /// Teardown is eah on the LZO parameters; bit 0 of flags decides the free, as in
    /// DestroyLzmaPackerParams.
    /// </summary>
    internal static unsafe void* DestroyLzoPackerParams(PriveRo.Syvotro.Core.SpatialAPI.LzoPackerParams* self, uint flags)
    {
        eah(self);
        if ((int)(flags & 1u) != 0)
        {
            delete((void*)self);
        }
        return (void*)self;
    }

    /// <summary>
    /// Forwards the whole packer to the base-type teardown eai.
    /// </summary>
    internal static unsafe void DestroyLzoPacker(PriveRo.Syvotro.Core.SpatialAPI.LzoPacker* self) =>
        eai((PriveRo.Syvotro.Core.SpatialAPI.BaseDataPacker*)self);

    /// <summary>
    /// Runs DestroyLzoPacker, then frees only when flags is odd.
    /// </summary>
    internal static unsafe void* DeleteLzoPacker(PriveRo.Syvotro.Core.SpatialAPI.LzoPacker* self, uint flags)
    {
        DestroyLzoPacker(self);
        if ((int)(flags & 1u) != 0)
        {
            delete((void*)self);
        }
        return (void*)self;
    }

    /// <summary>
    /// Copy-through-base for the null packer parameters. dwd's return value is not used.
    /// </summary>
    internal static unsafe PriveRo.Syvotro.Core.SpatialAPI.NullDataPackerParams* CopyNullDataPackerParams(PriveRo.Syvotro.Core.SpatialAPI.NullDataPackerParams* self, PriveRo.Syvotro.Core.SpatialAPI.NullDataPackerParams* other)
    {
        dwd((PriveRo.Syvotro.Core.SpatialAPI.BaseDataPackerParams*)self, (PriveRo.Syvotro.Core.SpatialAPI.BaseDataPackerParams*)other);
        return (PriveRo.Syvotro.Core.SpatialAPI.NullDataPackerParams*)self;
    }

    /// <summary>
    /// eag tears the null packer parameters down before the optional free.
    /// </summary>
    internal static unsafe void* DestroyNullDataPackerParams(PriveRo.Syvotro.Core.SpatialAPI.NullDataPackerParams* self, uint flags)
    {
        eag(self);
        if ((int)(flags & 1u) != 0)
        {
            delete((void*)self);
        }
        return (void*)self;
    }

    /// <summary>
    /// Goes through dwf like CopyLzmaPacker and returns self.
    /// </summary>
    internal static unsafe PriveRo.Syvotro.Core.SpatialAPI.NullDataPacker* CopyNullDataPacker(PriveRo.Syvotro.Core.SpatialAPI.NullDataPacker* self, PriveRo.Syvotro.Core.SpatialAPI.NullDataPacker* other)
    {
        dwf((PriveRo.Syvotro.Core.SpatialAPI.BaseDataPacker*)self, (PriveRo.Syvotro.Core.SpatialAPI.BaseDataPacker*)other);
        return self;
    }

    /// <summary>
    /// Unlike the LZMA and LZO packers, teardown here calls eaf directly rather than the base eai.
    /// </summary>
    internal static unsafe void* DeleteNullDataPacker(PriveRo.Syvotro.Core.SpatialAPI.NullDataPacker* self, uint flags)
    {
        eaf(self);
        if ((int)(flags & 1u) != 0)
        {
            delete((void*)self);
        }
        return (void*)self;
    }

    /// <summary>
    /// cos tears the attribute parameters down in place. Memory goes back through delete only when
    /// bit 0 of flags is set.
    /// </summary>
    internal static unsafe void* DeleteImportLasAttrParameters(PriveRo.SyvotroPlus.PlugIns.ImportExport.ImportLiDAR.PointLAS2PointZAttrParameters* self, uint flags)
    {
        cos(self);
        if ((int)(flags & 1u) != 0)
        {
            delete((void*)self);
        }
        return (void*)self;
    }

    /// <summary>
    /// Tears down with cpj, then frees on odd flags.
    /// </summary>
    internal static unsafe void* DeleteFileBufferCache(std.ah* self, uint flags)
    {
        cpj(self);
        if ((int)(flags & 1u) != 0)
        {
            delete((void*)self);
        }
        return (void*)self;
    }

    /// <summary>
    /// Same pattern as DeleteFileBufferCache, with cpq as the teardown on std.ai.
    /// </summary>
    internal static unsafe void* DeleteFileBufferCacheAlt(std.ai* self, uint flags)
    {
        cpq(self);
        if ((int)(flags & 1u) != 0)
        {
            delete((void*)self);
        }
        return (void*)self;
    }

    /// <summary>
    /// deg performs the teardown. With flags 0 the Histogram's storage stays allocated.
    /// </summary>
    internal static unsafe void* DeleteHistogram(PriveRo.SyvotroPlus.PlugIns.ImportExport.ImportLiDAR.Histogram* self, uint flags)
    {
        deg(self);
        if ((int)(flags & 1u) != 0)
        {
            delete((void*)self);
        }
        return (void*)self;
    }

    /// <summary>
    /// Tears down the ATL.ad object with dzy before the optional delete.
    /// </summary>
    internal static unsafe void* DeleteAtlStringBuffer(ATL.ad* self, uint flags)
    {
        dzy(self);
        if ((int)(flags & 1u) != 0)
        {
            delete((void*)self);
        }
        return (void*)self;
    }

    /// <summary>
    /// cpu is the teardown step for std.af.
    /// </summary>
    internal static unsafe void* DeleteBufferStore(std.af* self, uint flags)
    {
        cpu(self);
        if ((int)(flags & 1u) != 0)
        {
            delete((void*)self);
        }
        return (void*)self;
    }

    /// <summary>
    /// cqg is the teardown step for std.ag.
    /// </summary>
    internal static unsafe void* DeleteStoreGroup(std.ag* self, uint flags)
    {
        cqg(self);
        if ((int)(flags & 1u) != 0)
        {
            delete((void*)self);
        }
        return (void*)self;
    }

    /// <summary>
    /// cqa is the teardown step for std.ae.
    /// </summary>
    internal static unsafe void* DeleteStoreEntryArray(std.ae* self, uint flags)
    {
        cqa(self);
        if ((int)(flags & 1u) != 0)
        {
            delete((void*)self);
        }
        return (void*)self;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsNumericString(ATL.ad* str)
    {
        // The bound is read again from dzz on every pass. With a count of 3, positions 0, 1 and 2
        // are checked.
        for (int i = 0; i < dzz((ATL.br*)str); i++)
        {
            // When the first comparison fails, dwj is called a second time for the same index.
            if (dwj((ATL.br*)str, i) == 101 || dwj((ATL.br*)str, i) == 69)
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Forwards to crg on the same address seen as std.dh, so std.cg must begin with std.dh's
    /// layout. The other five Destroy*Container methods below follow this rule with their own pair
    /// of types.
    /// </summary>
    internal static unsafe void DestroyCgContainer(std.cg* self)
    {
        crg((std.dh*)self);
    }

    internal static unsafe void DestroyCkContainer(std.ck* self)
    {
        // Teardown on the std.dj view through crq.
        crq((std.dj*)self);
    }

    internal static unsafe void DestroyCoContainer(std.co* self)
    {
        // Teardown on the std.dl view through cry.
        cry((std.dl*)self);
    }

    internal static unsafe void DestroyCuContainer(std.cu* self)
    {
        // Teardown on the std.dp view through csh.
        csh((std.dp*)self);
    }

    internal static unsafe void DestroyCyContainer(std.cy* self)
    {
        // Teardown on the std.dr view through csq.
        csq((std.dr*)self);
    }

    internal static unsafe void DestroyDeContainer(std.de* self)
    {
        // Teardown on the std.dt view through ctc.
        ctc((std.dt*)self);
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe AssignBridgeBx* AssignBxIterator(AssignBridgeBx* self, AssignBridgeBx* other)
    {
        return self;
    }

    /// <summary>
    /// Default construction writes nothing. The copy overload below also ignores its source, so any
    /// two bridges of this type are interchangeable.
    /// </summary>
    internal static unsafe AssignBridgeCh* ConstructAllocatorCh(AssignBridgeCh* self)
    {
        return self;
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe AssignBridgeCh* ConstructAllocatorCh(AssignBridgeCh* self, AssignBridgeCh* other)
    {
        return self;
    }

    /// <summary>
    /// Returns self without touching memory. The AssignBridgeCd allocator behavior lives in
    /// AllocateCdBuffer and FreeCdBuffer.
    /// </summary>
    internal static unsafe AssignBridgeCd* ConstructAllocatorCd(AssignBridgeCd* self)
    {
        return self;
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe AssignBridgeCd* ConstructAllocatorCd(AssignBridgeCd* self, AssignBridgeCd* other)
    {
        return self;
    }

    /// <summary>
    /// Default construction of the MultiPointZ pointer allocator bridge writes no fields.
    /// </summary>
    internal static unsafe AssignBridgeCl* ConstructAllocatorCl(AssignBridgeCl* self)
    {
        return self;
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe AssignBridgeCl* ConstructAllocatorCl(AssignBridgeCl* self, AssignBridgeCl* other)
    {
        return self;
    }

    /// <summary>
    /// Default construction of the byte-pointer allocator bridge writes no fields.
    /// </summary>
    internal static unsafe AssignBridgeCq* ConstructAllocatorCq(AssignBridgeCq* self)
    {
        return self;
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe AssignBridgeCq* ConstructAllocatorCq(AssignBridgeCq* self, AssignBridgeCq* other)
    {
        return self;
    }

    /// <summary>
    /// Default construction of the MultiPointZA pointer allocator bridge writes no fields.
    /// </summary>
    internal static unsafe AssignBridgeCv* ConstructAllocatorCv(AssignBridgeCv* self)
    {
        return self;
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe AssignBridgeCv* ConstructAllocatorCv(AssignBridgeCv* self, AssignBridgeCv* other)
    {
        return self;
    }

    /// <summary>
    /// Hands the element pointer and the owning container to cuy on the std.bc view, then returns
    /// self so calls can be chained.
    /// </summary>
    internal static unsafe std.bv* AssignBvIteratorOffset(std.bv* self, int* _Ptr, std._Container_base_aux* _Pvector)
    {
        cuy((std.bc*)self, _Ptr, _Pvector);
        return self;
    }

    /// <summary>
    /// Moves by _Off through cuz and returns self. A negative offset is passed through unchanged.
    /// </summary>
    internal static unsafe std.bv* AdvanceBvIterator(std.bv* self, long _Off)
    {
        cuz((std.bc*)self, _Off);
        return self;
    }

    /// <summary>
    /// Default construction of the storage-parameter pointer allocator bridge writes no fields.
    /// </summary>
    internal static unsafe AssignBridgeCz* ConstructAllocatorCz(AssignBridgeCz* self)
    {
        return self;
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe AssignBridgeCz* ConstructAllocatorCz(AssignBridgeCz* self, AssignBridgeCz* other)
    {
        return self;
    }

    /// <summary>
    /// Frees the block with delete. The element count is ignored, so callers need not remember the
    /// size.
    /// </summary>
    internal static unsafe void FreeChBuffer(AssignBridgeCh* self, long* _Ptr, ulong __unnamed001)
    {
        delete((void*)_Ptr);
    }

    /// <summary>
    /// Allocates through cya with the count and a 0 second argument. The block must go back through
    /// FreeChBuffer.
    /// </summary>
    internal static unsafe long* AllocateChBuffer(AssignBridgeCh* self, ulong _Count)
    {
        return cya(_Count, 0L);
    }

    /// <summary>
    /// Releases an int block from AllocateCdBuffer. The size argument is not used.
    /// </summary>
    internal static unsafe void FreeCdBuffer(AssignBridgeCd* self, int* _Ptr, ulong __unnamed001)
    {
        delete((void*)_Ptr);
    }

    /// <summary>
    /// Allocates through cyf. The result is typed int*, matching what FreeCdBuffer takes back.
    /// </summary>
    internal static unsafe int* AllocateCdBuffer(AssignBridgeCd* self, ulong _Count)
    {
        return cyf(_Count, 0L);
    }

    /// <summary>
    /// Frees only the array of MultiPointZ pointers. The objects they point to are not touched.
    /// </summary>
    internal static unsafe void FreeClBuffer(AssignBridgeCl* self, PriveRo.Syvotro.Core.GISCore.MultiPointZ** _Ptr, ulong __unnamed001)
    {
        delete((void*)_Ptr);
    }

    /// <summary>
    /// Asks cym for _Count pointer slots. The slots hold pointers, not MultiPointZ objects.
    /// </summary>
    internal static unsafe PriveRo.Syvotro.Core.GISCore.MultiPointZ** AllocateClBuffer(AssignBridgeCl* self, ulong _Count)
    {
        return cym(_Count, 0L);
    }

    /// <summary>
    /// Frees the pointer array only, not the byte buffers it refers to.
    /// </summary>
    internal static unsafe void FreeCqBuffer(AssignBridgeCq* self, byte** _Ptr, ulong __unnamed001)
    {
        delete((void*)_Ptr);
    }

    /// <summary>
    /// Allocates through cyq for _Count byte pointers.
    /// </summary>
    internal static unsafe byte** AllocateCqBuffer(AssignBridgeCq* self, ulong _Count)
    {
        return cyq(_Count, 0L);
    }

    /// <summary>
    /// Frees only the array of MultiPointZA pointers.
    /// </summary>
    internal static unsafe void FreeCvBuffer(AssignBridgeCv* self, PriveRo.Syvotro.Core.GISCore.MultiPointZA** _Ptr, ulong __unnamed001)
    {
        delete((void*)_Ptr);
    }

    /// <summary>
    /// Allocates through cyu for _Count MultiPointZA pointers.
    /// </summary>
    internal static unsafe PriveRo.Syvotro.Core.GISCore.MultiPointZA** AllocateCvBuffer(AssignBridgeCv* self, ulong _Count)
    {
        return cyu(_Count, 0L);
    }

    /// <summary>
    /// Frees the array of storage-parameter pointers, not the parameter objects.
    /// </summary>
    internal static unsafe void FreeCzBuffer(AssignBridgeCz* self, PriveRo.Syvotro.Core.SpatialAPI.AttributeStorageParameters** _Ptr, ulong __unnamed001)
    {
        delete((void*)_Ptr);
    }

    /// <summary>
    /// Allocates through cza for _Count storage-parameter pointers.
    /// </summary>
    internal static unsafe PriveRo.Syvotro.Core.SpatialAPI.AttributeStorageParameters** AllocateCzBuffer(AssignBridgeCz* self, ulong _Count)
    {
        return cza(_Count, 0L);
    }

    /// <summary>
    /// Binds the std.bl view of the iterator to element _Ptr of _Pvector through cwg.
    /// </summary>
    internal static unsafe std.di* AssignDiIteratorOffset(std.di* self, long* _Ptr, std._Container_base_aux* _Pvector)
    {
        cwg((std.bl*)self, _Ptr, _Pvector);
        return self;
    }

    /// <summary>
    /// Offsets the iterator by _Off through cwh and returns self.
    /// </summary>
    internal static unsafe std.di* AdvanceDiIterator(std.di* self, long _Off)
    {
        cwh((std.bl*)self, _Off);
        return self;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IteratorNotEqualBl(std.bl* self, std.bl* _Right)
    {
        return cwi(self, _Right) ? false : true;
    }

    /// <summary>
    /// Binds the iterator to a MultiPointZ pointer slot in _Pvector through cwj.
    /// </summary>
    internal static unsafe std.dk* AssignDkIteratorOffset(std.dk* self, PriveRo.Syvotro.Core.GISCore.MultiPointZ** _Ptr, std._Container_base_aux* _Pvector)
    {
        cwj((std.bm*)self, _Ptr, _Pvector);
        return self;
    }

    /// <summary>
    /// Offsets by _Off through cwk.
    /// </summary>
    internal static unsafe std.dk* AdvanceDkIterator(std.dk* self, long _Off)
    {
        cwk((std.bm*)self, _Off);
        return self;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IteratorNotEqualBm(std.bm* self, std.bm* _Right)
    {
        return cwl(self, _Right) ? false : true;
    }

    /// <summary>
    /// Binds the iterator to a byte-pointer slot through cwm.
    /// </summary>
    internal static unsafe std.dn* AssignDnIteratorOffset(std.dn* self, byte** _Ptr, std._Container_base_aux* _Pvector)
    {
        cwm((std.bn*)self, _Ptr, _Pvector);
        return self;
    }

    /// <summary>
    /// Offsets by _Off through cwn.
    /// </summary>
    internal static unsafe std.dn* AdvanceDnIterator(std.dn* self, long _Off)
    {
        cwn((std.bn*)self, _Off);
        return self;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IteratorNotEqualBn(std.bn* self, std.bn* _Right)
    {
        return cwo(self, _Right) ? false : true;
    }

    /// <summary>
    /// Binds the iterator to a MultiPointZA pointer slot through cwp.
    /// </summary>
    internal static unsafe std.dq* AssignDqIteratorOffset(std.dq* self, PriveRo.Syvotro.Core.GISCore.MultiPointZA** _Ptr, std._Container_base_aux* _Pvector)
    {
        cwp((std.bo*)self, _Ptr, _Pvector);
        return self;
    }

    /// <summary>
    /// Offsets by _Off through cwq.
    /// </summary>
    internal static unsafe std.dq* AdvanceDqIterator(std.dq* self, long _Off)
    {
        cwq((std.bo*)self, _Off);
        return self;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IteratorNotEqualBo(std.bo* self, std.bo* _Right)
    {
        return cwr(self, _Right) ? false : true;
    }

    /// <summary>
    /// Binds the iterator to a storage-parameter pointer slot through cwt.
    /// </summary>
    internal static unsafe std.ds* AssignDsIteratorOffset(std.ds* self, PriveRo.Syvotro.Core.SpatialAPI.AttributeStorageParameters** _Ptr, std._Container_base_aux* _Pvector)
    {
        cwt((std.bp*)self, _Ptr, _Pvector);
        return self;
    }

    /// <summary>
    /// The call chain ends in ResetIteratorBase, so the net effect is a 0 stored in the first 8
    /// bytes of self. That is the slot that AssignIteratorContainer fills and IteratorBaseNonZero
    /// tests.
    /// </summary>
    internal static unsafe std.dy* AdvanceDyIterator(std.dy* self)
    {
        AdvanceDzIterator((std.dz*)self);
        return self;
    }

    /// <summary>
    /// Clears the first 8 bytes of self through ResetIteratorBase and returns self.
    /// </summary>
    internal static unsafe std.dz* AdvanceDzIterator(std.dz* self)
    {
        ResetIteratorBase((std._Iterator_base_aux*)self);
        return self;
    }

    /// <summary>
    /// Returns a fixed maximum element count for the long buffers. The comparison with 1 only
    /// guards against a zero limit, and with this constant it always yields the constant.
    /// </summary>
    internal static unsafe ulong MaxSizeCh(AssignBridgeCh* self)
    {
        // Equals ulong.MaxValue / 8, that is 2^61 - 1. Multiplying it by 8 stays below 2^64, so a
        // byte count for this many 8-byte elements cannot overflow a ulong.
        ulong bytes = 2305843009213693951uL;
        return ((1uL <= bytes) ? bytes : 1uL);
    }

    internal static unsafe ulong MaxSizeCd(AssignBridgeCd* self)
    {
        // Equals ulong.MaxValue / 4, that is 2^62 - 1, twice the 8-byte limits. Times 4 it still
        // fits in a ulong, matching the int elements of AllocateCdBuffer.
        ulong bytes = 4611686018427387903uL;
        return ((1uL <= bytes) ? bytes : 1uL);
    }

    /// <summary>
    /// Same 2^61 - 1 limit as MaxSizeCh. Pointer elements are 8 bytes in the 64-bit layout that the
    /// casts to long in this class rely on.
    /// </summary>
    internal static unsafe ulong MaxSizeCl(AssignBridgeCl* self)
    {
        ulong bytes = 2305843009213693951uL;
        return ((1uL <= bytes) ? bytes : 1uL);
    }

    internal static unsafe ulong MaxSizeCq(AssignBridgeCq* self)
    {
        ulong bytes = 2305843009213693951uL;
        return ((1uL <= bytes) ? bytes : 1uL);
    }

    internal static unsafe ulong MaxSizeCv(AssignBridgeCv* self)
    {
        ulong bytes = 2305843009213693951uL;
        return ((1uL <= bytes) ? bytes : 1uL);
    }

    internal static unsafe ulong MaxSizeCz(AssignBridgeCz* self)
    {
        ulong bytes = 2305843009213693951uL;
        return ((1uL <= bytes) ? bytes : 1uL);
    }

    /// <summary>
    /// Offsets the storage-parameter iterator by _Off through cxe and returns self.
    /// </summary>
    internal static unsafe std.ds* AdvanceDsIterator(std.ds* self, long _Off)
    {
        cxe((std.bp*)self, _Off);
        return self;
    }

    /// <summary>
    /// Chains to AdvanceEfIterator, which zeroes the first 8 bytes. The Eb to Ee variants below do
    /// the same through their own intermediate types.
    /// </summary>
    internal static unsafe std.ea* AdvanceEaIterator(std.ea* self)
    {
        AdvanceEfIterator((std.ef*)self);
        return self;
    }

    internal static unsafe std.eb* AdvanceEbIterator(std.eb* self)
    {
        AdvanceEgIterator((std.eg*)self);
        return self;
    }

    internal static unsafe std.ec* AdvanceEcIterator(std.ec* self)
    {
        AdvanceEhIterator((std.eh*)self);
        return self;
    }

    internal static unsafe std.ed* AdvanceEdIterator(std.ed* self)
    {
        AdvanceEiIterator((std.ei*)self);
        return self;
    }

    internal static unsafe std.ee* AdvanceEeIterator(std.ee* self)
    {
        AdvanceEjIterator((std.ej*)self);
        return self;
    }

    /// <summary>
    /// Clears the first 8 bytes of self through ResetIteratorBase. AdvanceEa to AdvanceEe reach
    /// their work through this method and its Eg to Ej siblings.
    /// </summary>
    internal static unsafe std.ef* AdvanceEfIterator(std.ef* self)
    {
        ResetIteratorBase((std._Iterator_base_aux*)self);
        return self;
    }

    internal static unsafe std.eg* AdvanceEgIterator(std.eg* self)
    {
        ResetIteratorBase((std._Iterator_base_aux*)self);
        return self;
    }

    internal static unsafe std.eh* AdvanceEhIterator(std.eh* self)
    {
        ResetIteratorBase((std._Iterator_base_aux*)self);
        return self;
    }

    internal static unsafe std.ei* AdvanceEiIterator(std.ei* self)
    {
        ResetIteratorBase((std._Iterator_base_aux*)self);
        return self;
    }

    internal static unsafe std.ej* AdvanceEjIterator(std.ej* self)
    {
        ResetIteratorBase((std._Iterator_base_aux*)self);
        return self;
    }

    /// <summary>
    /// Converting assignment from an allocator bridge: nothing is read from other and self comes
    /// back unchanged. The other AssignEkFrom methods behave the same way for their bridge types.
    /// </summary>
    internal static unsafe std.ek* AssignEkFromCd(std.ek* self, AssignBridgeCd* other)
    {
        return self;
    }

    internal static unsafe std.ek* AssignEkFromCh(std.ek* self, AssignBridgeCh* other)
    {
        return self;
    }

    internal static unsafe std.ek* AssignEkFromCl(std.ek* self, AssignBridgeCl* other)
    {
        return self;
    }

    internal static unsafe std.ek* AssignEkFromCq(std.ek* self, AssignBridgeCq* other)
    {
        return self;
    }

    internal static unsafe std.ek* AssignEkFromCv(std.ek* self, AssignBridgeCv* other)
    {
        return self;
    }

    internal static unsafe std.ek* AssignEkFromCz(std.ek* self, AssignBridgeCz* other)
    {
        return self;
    }

    /// <summary>
    /// Passing default for the tag picks the two-argument overload, which dereferences _It once and
    /// returns the stored int pointer.
    /// </summary>
    internal static unsafe int* UncheckedBaseInt(int** _It)
    {
        return UncheckedBaseInt(_It, default);
    }

    /// <summary>
    /// Returns the tag object it was given. The pair of pointers only selects this overload.
    /// </summary>
    internal static unsafe std.random_access_iterator_tag* IteratorCategoryInt(std.random_access_iterator_tag* self, int** first, int** last)
    {
        return self;
    }

    /// <summary>
    /// Returns a default scalar-pointer tag so range helpers pick their plain-pointer overloads.
    /// </summary>
    internal static unsafe std._Scalar_ptr_iterator_tag IteratorTagInt(int** first, int** last)
    {
        return default;
    }

    /// <summary>
    /// Empty: int elements need no per-element teardown, so destroying the range [_First, _Last)
    /// does nothing and the memory stays for the caller to free.
    /// </summary>
    internal static unsafe void DestroyIntRange(int* _First, int* _Last, AssignBridgeCd* _Al, std._Scalar_ptr_iterator_tag __unnamed003)
    {
    }

    /// <summary>
    /// Fills _Count ints starting at _First through dbc, with _Val pointing at the fill value. The
    /// allocator and tag arguments only select this overload.
    /// </summary>
    internal static unsafe void FillIntRange(int* _First, ulong _Count, int* _Val, AssignBridgeCd* __unnamed003, std._Scalar_ptr_iterator_tag __unnamed004, std._Range_checked_iterator_tag __unnamed005)
    {
        dbc((int*)_First, _Count, (int*)_Val);
    }

    /// <summary>
    /// Selects the two-argument overload, which returns the long pointer stored at _It.
    /// </summary>
    internal static unsafe long* UncheckedBaseLong(long** _It)
    {
        return UncheckedBaseLong(_It, default);
    }

    internal static unsafe std.random_access_iterator_tag* IteratorCategoryLong(std.random_access_iterator_tag* self, long** first, long** last)
    {
        return self;
    }

    internal static unsafe std._Scalar_ptr_iterator_tag IteratorTagLong(long** first, long** last)
    {
        return default;
    }

    /// <summary>
    /// Returns an undefined-move tag so that moves of long ranges go through the plain-copy
    /// overloads such as MoveLongRange.
    /// </summary>
    internal static unsafe std._Undefined_move_tag MoveTagLong(long** first)
    {
        return default;
    }

    /// <summary>
    /// Unwraps a MultiPointZ iterator into the raw pointer-to-pointer it holds.
    /// </summary>
    internal static unsafe PriveRo.Syvotro.Core.GISCore.MultiPointZ** UncheckedBaseMultiPointZ(PriveRo.Syvotro.Core.GISCore.MultiPointZ*** _It)
    {
        return UncheckedBaseMultiPointZ(_It, default);
    }

    internal static unsafe std.random_access_iterator_tag* IteratorCategoryMultiPointZ(std.random_access_iterator_tag* self, PriveRo.Syvotro.Core.GISCore.MultiPointZ*** first, PriveRo.Syvotro.Core.GISCore.MultiPointZ*** last)
    {
        return self;
    }

    internal static unsafe std._Scalar_ptr_iterator_tag IteratorTagMultiPointZ(PriveRo.Syvotro.Core.GISCore.MultiPointZ*** first, PriveRo.Syvotro.Core.GISCore.MultiPointZ*** last)
    {
        return default;
    }

    internal static unsafe std._Undefined_move_tag MoveTagMultiPointZ(PriveRo.Syvotro.Core.GISCore.MultiPointZ*** first)
    {
        return default;
    }

    /// <summary>
    /// Unwraps a byte-pointer iterator into its raw pointer.
    /// </summary>
    internal static unsafe byte** UncheckedBaseBytePtr(byte*** _It)
    {
        return UncheckedBaseBytePtr(_It, default);
    }

    internal static unsafe std.random_access_iterator_tag* IteratorCategoryBytePtr(std.random_access_iterator_tag* self, byte*** first, byte*** last)
    {
        return self;
    }

    internal static unsafe std._Scalar_ptr_iterator_tag IteratorTagBytePtr(byte*** first, byte*** last)
    {
        return default;
    }

    internal static unsafe std._Undefined_move_tag MoveTagBytePtr(byte*** first)
    {
        return default;
    }

    /// <summary>
    /// Unwraps a MultiPointZA iterator into its raw pointer.
    /// </summary>
    internal static unsafe PriveRo.Syvotro.Core.GISCore.MultiPointZA** UncheckedBaseMultiPointZA(PriveRo.Syvotro.Core.GISCore.MultiPointZA*** _It)
    {
        return UncheckedBaseMultiPointZA(_It, default);
    }

    internal static unsafe std.random_access_iterator_tag* IteratorCategoryMultiPointZA(std.random_access_iterator_tag* self, PriveRo.Syvotro.Core.GISCore.MultiPointZA*** first, PriveRo.Syvotro.Core.GISCore.MultiPointZA*** last)
    {
        return self;
    }

    internal static unsafe std._Scalar_ptr_iterator_tag IteratorTagMultiPointZA(PriveRo.Syvotro.Core.GISCore.MultiPointZA*** first, PriveRo.Syvotro.Core.GISCore.MultiPointZA*** last)
    {
        return default;
    }

    internal static unsafe std._Undefined_move_tag MoveTagMultiPointZA(PriveRo.Syvotro.Core.GISCore.MultiPointZA*** first)
    {
        return default;
    }

    /// <summary>
    /// Returns a scalar tag, since the elements are plain pointers.
    /// </summary>
    internal static unsafe std._Scalar_ptr_iterator_tag IteratorTagStorageParams(PriveRo.Syvotro.Core.SpatialAPI.AttributeStorageParameters*** first, PriveRo.Syvotro.Core.SpatialAPI.AttributeStorageParameters*** last)
    {
        return default;
    }

    /// <summary>
    /// Writes _Count copies of the pointer stored at _Val through dbl. The pointed-to parameter
    /// objects are shared, not duplicated.
    /// </summary>
    internal static unsafe void FillStorageParams(PriveRo.Syvotro.Core.SpatialAPI.AttributeStorageParameters** _First, ulong _Count, PriveRo.Syvotro.Core.SpatialAPI.AttributeStorageParameters** _Val, AssignBridgeCz* __unnamed003, std._Scalar_ptr_iterator_tag __unnamed004, std._Range_checked_iterator_tag __unnamed005)
    {
        dbl((PriveRo.Syvotro.Core.SpatialAPI.AttributeStorageParameters**)_First, _Count, (PriveRo.Syvotro.Core.SpatialAPI.AttributeStorageParameters**)_Val);
    }

    internal static unsafe std._Undefined_move_tag MoveTagInt(int** first)
    {
        return default;
    }

    /// <summary>
    /// Empty: destroying a range of longs does nothing.
    /// </summary>
    internal static unsafe void DestroyLongRange(long* _First, long* _Last, AssignBridgeCh* _Al, std._Scalar_ptr_iterator_tag __unnamed003)
    {
    }

    /// <summary>
    /// Fills _Count longs through dbo, using the value _Val points to.
    /// </summary>
    internal static unsafe void FillLongRange(long* _First, ulong _Count, long* _Val, AssignBridgeCh* __unnamed003, std._Scalar_ptr_iterator_tag __unnamed004, std._Range_checked_iterator_tag __unnamed005)
    {
        dbo((long*)_First, _Count, (long*)_Val);
    }

    /// <summary>
    /// Empty: destroying the range leaves the MultiPointZ objects alive, because only the pointers
    /// are being dropped.
    /// </summary>
    internal static unsafe void DestroyMultiPointZRange(PriveRo.Syvotro.Core.GISCore.MultiPointZ** _First, PriveRo.Syvotro.Core.GISCore.MultiPointZ** _Last, AssignBridgeCl* _Al, std._Scalar_ptr_iterator_tag __unnamed003)
    {
    }

    /// <summary>
    /// Fills _Count slots through dbp with the same MultiPointZ pointer.
    /// </summary>
    internal static unsafe void FillMultiPointZRange(PriveRo.Syvotro.Core.GISCore.MultiPointZ** _First, ulong _Count, PriveRo.Syvotro.Core.GISCore.MultiPointZ** _Val, AssignBridgeCl* __unnamed003, std._Scalar_ptr_iterator_tag __unnamed004, std._Range_checked_iterator_tag __unnamed005)
    {
        dbp((PriveRo.Syvotro.Core.GISCore.MultiPointZ**)_First, _Count, (PriveRo.Syvotro.Core.GISCore.MultiPointZ**)_Val);
    }

    /// <summary>
    /// Empty: the byte buffers the range refers to are not freed.
    /// </summary>
    internal static unsafe void DestroyBytePtrRange(byte** _First, byte** _Last, AssignBridgeCq* _Al, std._Scalar_ptr_iterator_tag __unnamed003)
    {
    }

    /// <summary>
    /// Fills _Count slots through dbq with the byte pointer at _Val.
    /// </summary>
    internal static unsafe void FillBytePtrRange(byte** _First, ulong _Count, byte** _Val, AssignBridgeCq* __unnamed003, std._Scalar_ptr_iterator_tag __unnamed004, std._Range_checked_iterator_tag __unnamed005)
    {
        dbq((byte**)_First, _Count, (byte**)_Val);
    }

    /// <summary>
    /// Empty: the MultiPointZA objects outlive the pointer range.
    /// </summary>
    internal static unsafe void DestroyMultiPointZARange(PriveRo.Syvotro.Core.GISCore.MultiPointZA** _First, PriveRo.Syvotro.Core.GISCore.MultiPointZA** _Last, AssignBridgeCv* _Al, std._Scalar_ptr_iterator_tag __unnamed003)
    {
    }

    /// <summary>
    /// Fills _Count slots through dbr with the MultiPointZA pointer at _Val.
    /// </summary>
    internal static unsafe void FillMultiPointZARange(PriveRo.Syvotro.Core.GISCore.MultiPointZA** _First, ulong _Count, PriveRo.Syvotro.Core.GISCore.MultiPointZA** _Val, AssignBridgeCv* __unnamed003, std._Scalar_ptr_iterator_tag __unnamed004, std._Range_checked_iterator_tag __unnamed005)
    {
        dbr((PriveRo.Syvotro.Core.GISCore.MultiPointZA**)_First, _Count, (PriveRo.Syvotro.Core.GISCore.MultiPointZA**)_Val);
    }

    /// <summary>
    /// Empty: the parameter objects are not destroyed with their pointer range.
    /// </summary>
    internal static unsafe void DestroyStorageParamsRange(PriveRo.Syvotro.Core.SpatialAPI.AttributeStorageParameters** _First, PriveRo.Syvotro.Core.SpatialAPI.AttributeStorageParameters** _Last, AssignBridgeCz* _Al, std._Scalar_ptr_iterator_tag __unnamed003)
    {
    }

    /// <summary>
    /// Selects the overload that reads the pointer stored at _It.
    /// </summary>
    internal static unsafe PriveRo.Syvotro.Core.SpatialAPI.AttributeStorageParameters** UncheckedBaseStorageParams(PriveRo.Syvotro.Core.SpatialAPI.AttributeStorageParameters*** _It)
    {
        return UncheckedBaseStorageParams(_It, default);
    }

    internal static unsafe std.random_access_iterator_tag* IteratorCategoryStorageParams(std.random_access_iterator_tag* self, PriveRo.Syvotro.Core.SpatialAPI.AttributeStorageParameters*** first, PriveRo.Syvotro.Core.SpatialAPI.AttributeStorageParameters*** last)
    {
        return self;
    }

    internal static unsafe std._Undefined_move_tag MoveTagStorageParams(PriveRo.Syvotro.Core.SpatialAPI.AttributeStorageParameters*** first)
    {
        return default;
    }

    /// <summary>
    /// Reads the pointer stored at _It. _It must be the address of a live iterator, since it is
    /// dereferenced without a null check.
    /// </summary>
    internal static unsafe int* UncheckedBaseInt(int** _It, std._Unchanged_checked_iterator_base_type_tag __unnamed001)
    {
        return *(int**)_It;
    }

    /// <summary>
    /// Reads the long pointer stored at _It.
    /// </summary>
    internal static unsafe long* UncheckedBaseLong(long** _It, std._Unchanged_checked_iterator_base_type_tag __unnamed001)
    {
        return *(long**)_It;
    }

    /// <summary>
    /// Moves [_First, _Last) to _Dest through dbw, passes the allocator along, and returns what dbw
    /// returns.
    /// </summary>
    internal static unsafe long* MoveLongRange(long* _First, long* _Last, long* _Dest, AssignBridgeCh* _Al, std._Undefined_move_tag __unnamed004, std._Range_checked_iterator_tag __unnamed005)
    {
        return dbw((long*)_First, (long*)_Last, (long*)_Dest, _Al);
    }

    /// <summary>
    /// Reads the MultiPointZ pointer-to-pointer stored at _It.
    /// </summary>
    internal static unsafe PriveRo.Syvotro.Core.GISCore.MultiPointZ** UncheckedBaseMultiPointZ(PriveRo.Syvotro.Core.GISCore.MultiPointZ*** _It, std._Unchanged_checked_iterator_base_type_tag __unnamed001)
    {
        return *(PriveRo.Syvotro.Core.GISCore.MultiPointZ***)_It;
    }

    /// <summary>
    /// Moves the pointer range through dbx. Only the pointers move; the MultiPointZ objects stay
    /// where they are.
    /// </summary>
    internal static unsafe PriveRo.Syvotro.Core.GISCore.MultiPointZ** MoveMultiPointZRange(PriveRo.Syvotro.Core.GISCore.MultiPointZ** _First, PriveRo.Syvotro.Core.GISCore.MultiPointZ** _Last, PriveRo.Syvotro.Core.GISCore.MultiPointZ** _Dest, AssignBridgeCl* _Al, std._Undefined_move_tag __unnamed004, std._Range_checked_iterator_tag __unnamed005)
    {
        return dbx((PriveRo.Syvotro.Core.GISCore.MultiPointZ**)_First, (PriveRo.Syvotro.Core.GISCore.MultiPointZ**)_Last, (PriveRo.Syvotro.Core.GISCore.MultiPointZ**)_Dest, _Al);
    }

    /// <summary>
    /// Reads the byte-pointer pointer stored at _It.
    /// </summary>
    internal static unsafe byte** UncheckedBaseBytePtr(byte*** _It, std._Unchanged_checked_iterator_base_type_tag __unnamed001)
    {
        return *(byte***)_It;
    }

    /// <summary>
    /// Moves the byte-pointer range through dby.
    /// </summary>
    internal static unsafe byte** MoveBytePtrRange(byte** _First, byte** _Last, byte** _Dest, AssignBridgeCq* _Al, std._Undefined_move_tag __unnamed004, std._Range_checked_iterator_tag __unnamed005)
    {
        return dby((byte**)_First, (byte**)_Last, (byte**)_Dest, _Al);
    }

    /// <summary>
    /// Reads the MultiPointZA pointer-to-pointer stored at _It.
    /// </summary>
    internal static unsafe PriveRo.Syvotro.Core.GISCore.MultiPointZA** UncheckedBaseMultiPointZA(PriveRo.Syvotro.Core.GISCore.MultiPointZA*** _It, std._Unchanged_checked_iterator_base_type_tag __unnamed001)
    {
        return *(PriveRo.Syvotro.Core.GISCore.MultiPointZA***)_It;
    }

    /// <summary>
    /// Moves the MultiPointZA pointer range through dbz.
    /// </summary>
    internal static unsafe PriveRo.Syvotro.Core.GISCore.MultiPointZA** MoveMultiPointZARange(PriveRo.Syvotro.Core.GISCore.MultiPointZA** _First, PriveRo.Syvotro.Core.GISCore.MultiPointZA** _Last, PriveRo.Syvotro.Core.GISCore.MultiPointZA** _Dest, AssignBridgeCv* _Al, std._Undefined_move_tag __unnamed004, std._Range_checked_iterator_tag __unnamed005)
    {
        return dbz((PriveRo.Syvotro.Core.GISCore.MultiPointZA**)_First, (PriveRo.Syvotro.Core.GISCore.MultiPointZA**)_Last, (PriveRo.Syvotro.Core.GISCore.MultiPointZA**)_Dest, _Al);
    }

    /// <summary>
    /// Moves the int range through dcc and returns its result.
    /// </summary>
    internal static unsafe int* MoveIntRange(int* _First, int* _Last, int* _Dest, AssignBridgeCd* _Al, std._Undefined_move_tag __unnamed004, std._Range_checked_iterator_tag __unnamed005)
    {
        return dcc((int*)_First, (int*)_Last, (int*)_Dest, _Al);
    }

    /// <summary>
    /// Moves the storage-parameter pointer range through dcl.
    /// </summary>
    internal static unsafe PriveRo.Syvotro.Core.SpatialAPI.AttributeStorageParameters** MoveStorageParamsRange(PriveRo.Syvotro.Core.SpatialAPI.AttributeStorageParameters** _First, PriveRo.Syvotro.Core.SpatialAPI.AttributeStorageParameters** _Last, PriveRo.Syvotro.Core.SpatialAPI.AttributeStorageParameters** _Dest, AssignBridgeCz* _Al, std._Undefined_move_tag __unnamed004, std._Range_checked_iterator_tag __unnamed005)
    {
        return dcl((PriveRo.Syvotro.Core.SpatialAPI.AttributeStorageParameters**)_First, (PriveRo.Syvotro.Core.SpatialAPI.AttributeStorageParameters**)_Last, (PriveRo.Syvotro.Core.SpatialAPI.AttributeStorageParameters**)_Dest, _Al);
    }

    /// <summary>
    /// Reads the storage-parameter pointer-to-pointer stored at _It.
    /// </summary>
    internal static unsafe PriveRo.Syvotro.Core.SpatialAPI.AttributeStorageParameters** UncheckedBaseStorageParams(PriveRo.Syvotro.Core.SpatialAPI.AttributeStorageParameters*** _It, std._Unchanged_checked_iterator_base_type_tag __unnamed001)
    {
        return *(PriveRo.Syvotro.Core.SpatialAPI.AttributeStorageParameters***)_It;
    }

    /// <summary>
    /// Each single-argument IteratorCategory*Ptr method returns the tag object passed in. The
    /// element type only selects the overload.
    /// </summary>
    internal static unsafe std.random_access_iterator_tag* IteratorCategoryIntPtr(std.random_access_iterator_tag* self, int** first)
    {
        return self;
    }

    internal static unsafe std.random_access_iterator_tag* IteratorCategoryStorageParamsPtr(std.random_access_iterator_tag* self, PriveRo.Syvotro.Core.SpatialAPI.AttributeStorageParameters*** first)
    {
        return self;
    }

    internal static unsafe std.random_access_iterator_tag* IteratorCategoryLongPtr(std.random_access_iterator_tag* self, long** first)
    {
        return self;
    }

    internal static unsafe std.random_access_iterator_tag* IteratorCategoryMultiPointZPtr(std.random_access_iterator_tag* self, PriveRo.Syvotro.Core.GISCore.MultiPointZ*** first)
    {
        return self;
    }

    internal static unsafe std.random_access_iterator_tag* IteratorCategoryBytePtrPtr(std.random_access_iterator_tag* self, byte*** first)
    {
        return self;
    }

    internal static unsafe std.random_access_iterator_tag* IteratorCategoryMultiPointZAPtr(std.random_access_iterator_tag* self, PriveRo.Syvotro.Core.GISCore.MultiPointZA*** first)
    {
        return self;
    }

    /// <summary>
    /// Each Advance or Reset chain in this class ends here.
    /// </summary>
    internal static unsafe std._Iterator_base_aux* ResetIteratorBase(std._Iterator_base_aux* self)
    {
        *(long*)self = 0L;
        // Only the first 8 bytes are cleared. Any other fields of the iterator keep their values.
        return self;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IteratorBaseEquals(std._Iterator_base_aux* self, std._Iterator_base_aux* _Other)
    {
        return *(long*)self == *(long*)_Other;
    }

    /// <summary>
    /// Reads the pointer that AssignAuxContainer stored in the first 8 bytes.
    /// </summary>
    internal static unsafe std._Container_base_aux* ContainerFromAux(std._Aux_cont* self)
    {
        return *(std._Container_base_aux**)self;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IteratorBaseNonZero(std._Iterator_base_aux* self)
    {
        return *(long*)self != 0L;
    }

    /// <summary>
    /// Copies the first 8 bytes of the container into the iterator, not the container's address.
    /// AssignAuxContainer, by contrast, stores the address itself.
    /// </summary>
    internal static unsafe void AssignIteratorContainer(std._Iterator_base_aux* self, std._Container_base_aux* _Pcont)
    {
        *(long*)self = *(long*)_Pcont;
    }

    /// <summary>
    /// Stores the address _Pcont in the first 8 bytes, so ContainerFromAux gives back exactly this
    /// pointer.
    /// </summary>
    internal static unsafe std._Aux_cont* AssignAuxContainer(std._Aux_cont* self, std._Container_base_aux* _Pcont)
    {
        *(long*)self = (long)_Pcont;
        return self;
    }

    internal static unsafe void delete(void* pointer, void* place)
    {
    }

    /// <summary>
    /// Allocates through dcz for _Count aux containers. The block goes back through
    /// FreeAuxContainer.
    /// </summary>
    internal static unsafe std._Aux_cont* AllocateAuxContainer(std.ek* self, ulong _Count)
    {
        return dcz(_Count, 0L);
    }

    /// <summary>
    /// Placement form: returns _Where and ignores the size, so construction happens in storage the
    /// caller already owns.
    /// </summary>
    internal static unsafe void* @new(ulong __unnamed000, void* _Where)
    {
        return _Where;
    }

    /// <summary>
    /// Construction writes nothing and returns self.
    /// </summary>
    internal static unsafe std._Container_base_aux* ConstructContainerBase(std._Container_base_aux* self)
    {
        return self;
    }

    /// <summary>
    /// Frees the aux-container block with delete. The count argument is ignored.
    /// </summary>
    internal static unsafe void FreeAuxContainer(std.ek* self, std._Aux_cont* _Ptr, ulong __unnamed001)
    {
        delete((void*)_Ptr);
    }

    /// <summary>
    /// Empty: no state needs clearing.
    /// </summary>
    internal static unsafe void ResetContainerBase(std._Container_base_aux* self)
    {
    }

    /// <summary>
    /// Forwards to ResetCObject, whose body is empty, so this teardown does no work.
    /// </summary>
    internal static unsafe void DestroyCdBase(CdBASE* self)
    {
        ResetCObject((CObject*)self);
    }

    /// <summary>
    /// Empty: the archive passed in is neither read nor written.
    /// </summary>
    internal static unsafe void SerializeObject(CObject* self, CArchive* ar)
    {
    }

    /// <summary>
    /// Empty teardown. Memory release is left to the caller.
    /// </summary>
    internal static unsafe void DestroyObject(CObject* self)
    {
    }

    /// <summary>
    /// Empty: nothing is written to the dump context.
    /// </summary>
    internal static unsafe void DumpObject(CObject* self, CDumpContext* dc)
    {
    }

    internal static unsafe void ResetCObject(CObject* self)
    {
    }

    /// <summary>
    /// Returns its argument. C3dPointSelf below does the same for C3dPoint.
    /// </summary>
    internal static unsafe CObject* CObjectSelf(CObject* self)
    {
        return self;
    }

    internal static unsafe C3dPoint* C3dPointSelf(C3dPoint* self)
    {
        return self;
    }

    /// <summary>
    /// Frees p with delete and runs no teardown first, so it suits only objects that need none.
    /// </summary>
    internal static unsafe void DeleteTypedPointer(void* p)
    {
        delete(p);
    }

    internal static unsafe void* AllocateRawMemory(ulong nSize)
    {
        return @new(nSize);
    }

    internal static unsafe ATL.IAtlStringMgr* GetAtlStringManager()
    {
        return AfxGetStringManager();
    }

    /// <summary>
    /// Reads a double from offset 0 of the Histogram object.
    /// </summary>
    internal static unsafe double ReadHistogramValue(PriveRo.SyvotroPlus.PlugIns.ImportExport.ImportLiDAR.Histogram* self)
    {
        return *(double*)self;
    }

    /// <summary>
    /// attribute gives the byte width of the value at data: 1 reads an unsigned byte, 2 an unsigned
    /// 16-bit integer, 4 a float and 8 a double, each widened to double. For example, with
    /// attribute 2 and the bytes 0x10 0x00 on a little-endian machine the result is 16.0.
    /// </summary>
    internal static unsafe double ReadAttributeValue(void* data, uint attribute)
    {
        // Stays 0.0 for any width not listed, such as 0 or 3, and data is then never read.
        var result = 0.0;
        switch (attribute)
        {
            case 1u:
                result = *(byte*)data;
                break;
            case 2u:
                result = *(ushort*)data;
                break;
            case 4u:
                // The 4-byte case reads a 32-bit float. No 4-byte integer case exists.
                result = *(float*)data;
                break;
            case 8u:
                result = *(double*)data;
                break;
        }
        return result;
    }

    /// <summary>
    /// Tears down through der, then frees only on odd flags.
    /// </summary>
    internal static unsafe void* DeleteBlockBuffer(PriveRo.SyvotroPlus.PlugIns.ImportExport.ImportLiDAR.BlockBuffer* self, uint flags)
    {
        der(self);
        if ((int)(flags & 1u) != 0)
        {
            delete((void*)self);
        }
        return (void*)self;
    }

    /// <summary>
    /// Tears down through dfc, then frees only on odd flags.
    /// </summary>
    internal static unsafe void* DeleteBlocksBuffer(PriveRo.SyvotroPlus.PlugIns.ImportExport.ImportLiDAR.BlocksBuffer* self, uint flags)
    {
        dfc(self);
        if ((int)(flags & 1u) != 0)
        {
            delete((void*)self);
        }
        return (void*)self;
    }

    /// <summary>
    /// Forwards to dgb on the std.hn view of the same address.
    /// </summary>
    internal static unsafe void DestroyHlBuffer(std.hl* self)
    {
        dgb((std.hn*)self);
    }

    /// <summary>
    /// Default construction writes nothing. The copy overload below likewise ignores its source.
    /// </summary>
    internal static unsafe AssignBridgeHi* ConstructAllocatorHi(AssignBridgeHi* self)
    {
        return self;
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe AssignBridgeHi* ConstructAllocatorHi(AssignBridgeHi* self, AssignBridgeHi* other)
    {
        return self;
    }

    /// <summary>
    /// Frees the array of BlockBuffer pointers. The BlockBuffer objects themselves are not deleted
    /// here.
    /// </summary>
    internal static unsafe void FreeBlockBufferPtrs(AssignBridgeHi* self, PriveRo.SyvotroPlus.PlugIns.ImportExport.ImportLiDAR.BlockBuffer** _Ptr, ulong __unnamed001)
    {
        delete((void*)_Ptr);
    }

    /// <summary>
    /// Allocates through dhd for _Count BlockBuffer pointers.
    /// </summary>
    internal static unsafe PriveRo.SyvotroPlus.PlugIns.ImportExport.ImportLiDAR.BlockBuffer** AllocateBlockBufferPtrs(AssignBridgeHi* self, ulong _Count)
    {
        return dhd(_Count, 0L);
    }

    /// <summary>
    /// Binds the std.hg view of the iterator to element _Ptr of _Pvector through dgr.
    /// </summary>
    internal static unsafe std.hm* AssignHmIterator(std.hm* self, PriveRo.SyvotroPlus.PlugIns.ImportExport.ImportLiDAR.BlockBuffer** _Ptr, std._Container_base_aux* _Pvector)
    {
        dgr((std.hg*)self, _Ptr, _Pvector);
        return self;
    }

    /// <summary>
    /// Offsets by _Off through dgs and returns self.
    /// </summary>
    internal static unsafe std.hm* AdvanceHmIterator(std.hm* self, long _Off)
    {
        dgs((std.hg*)self, _Off);
        return self;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IteratorNotEqualHg(std.hg* self, std.hg* _Right)
    {
        return dgt((std.hg*)self, _Right) ? false : true;
    }

    /// <summary>
    /// Same 2^61 - 1 element limit as the other pointer allocators.
    /// </summary>
    internal static unsafe ulong MaxSizeHi(AssignBridgeHi* self)
    {
        ulong bytes = 2305843009213693951uL;
        return ((1uL <= bytes) ? bytes : 1uL);
    }

    /// <summary>
    /// Clears the first 8 bytes through ResetHpIterator and returns self.
    /// </summary>
    internal static unsafe std.ho* ResetHoContainer(std.ho* self)
    {
        ResetHpIterator((std.hp*)self);
        return self;
    }

    internal static unsafe std.hp* ResetHpIterator(std.hp* self)
    {
        ResetIteratorBase((std._Iterator_base_aux*)self);
        return self;
    }

    /// <summary>
    /// Returns self without reading the bridge.
    /// </summary>
    internal static unsafe std.ek* AssignEkFromHi(std.ek* self, AssignBridgeHi* other)
    {
        return self;
    }

    /// <summary>
    /// Unwraps a BlockBuffer iterator into its raw pointer through the two-argument overload.
    /// </summary>
    internal static unsafe PriveRo.SyvotroPlus.PlugIns.ImportExport.ImportLiDAR.BlockBuffer** UncheckedBaseBlockBuffer(PriveRo.SyvotroPlus.PlugIns.ImportExport.ImportLiDAR.BlockBuffer*** _It)
    {
        return UncheckedBaseBlockBuffer(_It, default);
    }

    internal static unsafe std.random_access_iterator_tag* IteratorCategoryBlockBufferPtr(std.random_access_iterator_tag* self, PriveRo.SyvotroPlus.PlugIns.ImportExport.ImportLiDAR.BlockBuffer*** first, PriveRo.SyvotroPlus.PlugIns.ImportExport.ImportLiDAR.BlockBuffer*** last)
    {
        return self;
    }

    internal static unsafe std._Scalar_ptr_iterator_tag IteratorTagBlockBufferPtr(PriveRo.SyvotroPlus.PlugIns.ImportExport.ImportLiDAR.BlockBuffer*** first, PriveRo.SyvotroPlus.PlugIns.ImportExport.ImportLiDAR.BlockBuffer*** last)
    {
        return default;
    }

    internal static unsafe std._Undefined_move_tag MoveTagBlockBufferPtr(PriveRo.SyvotroPlus.PlugIns.ImportExport.ImportLiDAR.BlockBuffer*** first)
    {
        return default;
    }

    /// <summary>
    /// Empty: the BlockBuffer objects survive when their pointer range is destroyed.
    /// </summary>
    internal static unsafe void DestroyBlockBufferRange(PriveRo.SyvotroPlus.PlugIns.ImportExport.ImportLiDAR.BlockBuffer** _First, PriveRo.SyvotroPlus.PlugIns.ImportExport.ImportLiDAR.BlockBuffer** _Last, AssignBridgeHi* _Al, std._Scalar_ptr_iterator_tag __unnamed003)
    {
    }

    /// <summary>
    /// Fills _Count slots through dhp with the pointer at _Val.
    /// </summary>
    internal static unsafe void FillBlockBufferRange(PriveRo.SyvotroPlus.PlugIns.ImportExport.ImportLiDAR.BlockBuffer** _First, ulong _Count, PriveRo.SyvotroPlus.PlugIns.ImportExport.ImportLiDAR.BlockBuffer** _Val, AssignBridgeHi* __unnamed003, std._Scalar_ptr_iterator_tag __unnamed004, std._Range_checked_iterator_tag __unnamed005)
    {
        dhp((PriveRo.SyvotroPlus.PlugIns.ImportExport.ImportLiDAR.BlockBuffer**)_First, _Count, (PriveRo.SyvotroPlus.PlugIns.ImportExport.ImportLiDAR.BlockBuffer**)_Val);
    }

    /// <summary>
    /// Reads the pointer stored at _It.
    /// </summary>
    internal static unsafe PriveRo.SyvotroPlus.PlugIns.ImportExport.ImportLiDAR.BlockBuffer** UncheckedBaseBlockBuffer(PriveRo.SyvotroPlus.PlugIns.ImportExport.ImportLiDAR.BlockBuffer*** _It, std._Unchanged_checked_iterator_base_type_tag __unnamed001)
    {
        return *(PriveRo.SyvotroPlus.PlugIns.ImportExport.ImportLiDAR.BlockBuffer***)_It;
    }

    /// <summary>
    /// Moves the BlockBuffer pointer range through dhq.
    /// </summary>
    internal static unsafe PriveRo.SyvotroPlus.PlugIns.ImportExport.ImportLiDAR.BlockBuffer** MoveBlockBufferRange(PriveRo.SyvotroPlus.PlugIns.ImportExport.ImportLiDAR.BlockBuffer** _First, PriveRo.SyvotroPlus.PlugIns.ImportExport.ImportLiDAR.BlockBuffer** _Last, PriveRo.SyvotroPlus.PlugIns.ImportExport.ImportLiDAR.BlockBuffer** _Dest, AssignBridgeHi* _Al, std._Undefined_move_tag __unnamed004, std._Range_checked_iterator_tag __unnamed005)
    {
        return dhq((PriveRo.SyvotroPlus.PlugIns.ImportExport.ImportLiDAR.BlockBuffer**)_First, (PriveRo.SyvotroPlus.PlugIns.ImportExport.ImportLiDAR.BlockBuffer**)_Last, (PriveRo.SyvotroPlus.PlugIns.ImportExport.ImportLiDAR.BlockBuffer**)_Dest, _Al);
    }

    internal static unsafe std.random_access_iterator_tag* IteratorCategoryBlockBufferPtrPtr(std.random_access_iterator_tag* self, PriveRo.SyvotroPlus.PlugIns.ImportExport.ImportLiDAR.BlockBuffer*** first)
    {
        return self;
    }

    /// <summary>
    /// Ignores self and returns dhv's result, so every CImportLiDARCoreApp shares one message map.
    /// </summary>
    internal static unsafe AFX_MSGMAP* GetMessageMapCore(CImportLiDARCoreApp* self)
    {
        return dhv();
    }

    /// <summary>
    /// Forwards to eaq with the application cast to CWinApp.
    /// </summary>
    internal static unsafe void ExitImportLiDARApp(CImportLiDARCoreApp* self)
    {
        eaq((CWinApp*)self);
    }

    /// <summary>
    /// Calls eap and discards its int result. The method always returns 1.
    /// </summary>
    internal static unsafe int RunImportLiDARApp(CImportLiDARCoreApp* self)
    {
        eap((CWinApp*)self);
        return 1;
    }

    /// <summary>
    /// Both branches throw, so this never returns normally.
    /// </summary>
    internal static void ThrowIfHResultFailed(int hr)
    {
        // This one value is sent to AfxThrowMemoryException. Every other value, including 0, goes
        // to AfxThrowOleException.
        if (hr == -2147024882)
        {
            AfxThrowMemoryException();
        }
        else
        {
            AfxThrowOleException(hr);
        }
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe ATL.hx* AssignVariantLpBstr(ATL.hx* self, ATL.hx* lp)
    {
        dlc((ATL.jw*)self, *(long*)lp);
        return self;
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe ATL.hy* AssignComPtrLp(ATL.hy* self, ATL.hy* lp)
    {
        AssignComSlot((ATL.hz*)self, (IUnknown*)(*(long*)lp));
        return self;
    }

    /// <summary>
    /// Forwards to dlf on the ATL.jx view.
    /// </summary>
    internal static unsafe void ReleaseComSlot(ATL.hz* self)
    {
        dlf((ATL.jx*)self);
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe ATL.CComBSTR* AssignCComBstr(ATL.CComBSTR* self, ATL.CComBSTR* src)
    {
        *(long*)self = (long)CopyCComBstr(src);
        // Throws only when src held a string and the copy came back null, which means allocation
        // failed. A null src gives a null self with no error.
        if (!IsCComBstrEmpty(src) && IsCComBstrEmpty(self))
        {
            // Passes the value that ThrowIfHResultFailed maps to AfxThrowMemoryException.
            ThrowIfHResultFailed(-2147024882);
        }
        return self;
    }

    /// <summary>
    /// A null BSTR stays null. Otherwise a new BSTR of the same byte length is made with
    /// SysStringByteLen and SysAllocStringByteLen, so embedded zero bytes are copied too.
    /// </summary>
    internal static unsafe char* CopyCComBstr(ATL.CComBSTR* self)
    {
        return IsCComBstrEmpty(self) ? null : ((*(long*)self != 0L) ? SysAllocStringByteLen((sbyte*)(*(long*)self), SysStringByteLen((char*)(*(long*)self))) : SysAllocStringByteLen(null, 0u));
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsCComBstrEmpty(ATL.CComBSTR* self)
    {
        return *(long*)self == 0L;
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe ATL.CComVariant* AssignCComVariant(ATL.CComVariant* self, ATL.CComVariant* varSrc)
    {
        *(short*)self = 0;
        dju(self, (tagVARIANT*)varSrc);
        return self;
    }

    /// <summary>
    /// Forwards to VariantCopy, which clears self's current contents first.
    /// </summary>
    internal static unsafe int CopyVariantTo(ATL.CComVariant* self, tagVARIANT* pSrc)
    {
        return VariantCopy((tagVARIANT*)self, pSrc);
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe ATL.CFileTimeSpan* AssignFileTimeSpan(ATL.CFileTimeSpan* self, ATL.CFileTimeSpan* span)
    {
        *(long*)self = *(long*)span;
        return self;
    }

    /// <summary>
    /// Always returns 0 and does no work.
    /// </summary>
    internal static int _AfxInitManaged()
    {
        return 0;
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe CDumpContext* CopyDumpContext(CDumpContext* self, CDumpContext* dcSrc)
    {
        return self;
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe iz* AssignSharedCp(iz* self, iz* cp)
    {
        AssignKfCp((kf*)self, (kf*)cp);
        return self;
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe std._Container_base_aux* ConstructContainerBase(std._Container_base_aux* self, std._Container_base_aux* other)
    {
        return self;
    }

    /// <summary>
    /// Stores nativePath in the first 8 bytes without cloning it, so the wrapper and the caller now
    /// refer to the same native path.
    /// </summary>
    internal static unsafe void AssignGraphicsPath(Gdiplus.GraphicsPath* self, Gdiplus.GpPath* nativePath)
    {
        *(long*)self = (long)nativePath;
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe boost.detail.shared_count* AssignSharedCount(boost.detail.shared_count* self, boost.detail.shared_count* r)
    {
        *(long*)self = *(long*)r;
        // A null counter is copied through with no call. Only a non-null counter reaches dkr.
        if (*(long*)self != 0L)
        {
            dkr(*(long*)self);
        }
        return self;
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe boost.detail.weak_count* AssignWeakCount(boost.detail.weak_count* self, boost.detail.weak_count* r)
    {
        *(long*)self = *(long*)r;
        if (*(long*)self != 0L)
        {
            dks(*(long*)self);
        }
        return self;
    }

    /// <summary>
    /// Hands the object to dwq as std.exception. The cast relies on that base being at offset 0.
    /// </summary>
    internal static unsafe void ThrowBadWeakPtr(boost.bad_weak_ptr* self)
    {
        dwq((std.exception*)self);
    }

    /// <summary>
    /// Stores lp in the slot through dlk and returns self.
    /// </summary>
    internal static unsafe ATL.hz* AssignComSlot(ATL.hz* self, IUnknown* lp)
    {
        dlk((ATL.jx*)self, lp);
        return self;
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe kf* AssignKfCp(kf* self, kf* cp)
    {
        *(long*)self = *(long*)cp;
        dll(self);
        return self;
    }

    /// <summary>
    /// Forwards to dlm.
    /// </summary>
    internal static unsafe void DestroyExceptionDetail(boost.exception_detail.kl* self)
    {
        dlm(self);
    }

    /// <summary>
    /// Forwards to dlt on the std.ne view.
    /// </summary>
    internal static unsafe void DestroyLvContainer(std.lv* self)
    {
        dlt((std.ne*)self);
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe AssignBridgeLj* AssignLjIterator(AssignBridgeLj* self, AssignBridgeLj* other)
    {
        return self;
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe AssignBridgeLn* AssignLnIterator(AssignBridgeLn* self, AssignBridgeLn* other)
    {
        return self;
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe AssignBridgeLs* AssignLsIterator(AssignBridgeLs* self, AssignBridgeLs* other)
    {
        return self;
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe AssignBridgeMg* AssignMgIterator(AssignBridgeMg* self, AssignBridgeMg* other)
    {
        return self;
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe AssignBridgeLw* AssignLwIterator(AssignBridgeLw* self, AssignBridgeLw* other)
    {
        return self;
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe AssignBridgeMc* AssignMcIterator(AssignBridgeMc* self, AssignBridgeMc* other)
    {
        return self;
    }

    /// <summary>
    /// Frees the ParseTree block with delete. Per-element teardown goes through DestroyParseTreeAt.
    /// </summary>
    internal static unsafe void FreeParseTreeBuffer(AssignBridgeLs* self, PriveRo.Syvotro.Core.GISCore.ParserExpression.ParseTree* _Ptr, ulong __unnamed001)
    {
        delete((void*)_Ptr);
    }

    /// <summary>
    /// Allocates through dmu for _Count ParseTree elements.
    /// </summary>
    internal static unsafe PriveRo.Syvotro.Core.GISCore.ParserExpression.ParseTree* AllocateParseTreeBuffer(AssignBridgeLs* self, ulong _Count)
    {
        return dmu(_Count, 0L);
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe AssignBridgeNg* AssignNgIterator(AssignBridgeNg* self, AssignBridgeNg* other)
    {
        return self;
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe AssignBridgeNo* AssignNoIterator(AssignBridgeNo* self, AssignBridgeNo* other)
    {
        return self;
    }

    /// <summary>
    /// Returns the largest ParseTree count this allocator reports. The comparison with 1 returns
    /// the constant unchanged.
    /// </summary>
    internal static unsafe ulong MaxSizeParseTree(AssignBridgeLs* self)
    {
        // Equals ulong.MaxValue integer-divided by 72, the remainder being 15.
        var ulong_MaxSize = 256204778801521550uL;
        return ((1uL <= ulong_MaxSize) ? ulong_MaxSize : 1uL);
    }

    /// <summary>
    /// Clears the first 8 bytes through ResetOwIterator.
    /// </summary>
    internal static unsafe std.os* AssignOsIterator(std.os* self)
    {
        ResetOwIterator((std.ow*)self);
        return self;
    }

    internal static unsafe std.ow* ResetOwIterator(std.ow* self)
    {
        ResetIteratorBase((std._Iterator_base_aux*)self);
        return self;
    }

    /// <summary>
    /// Forwards to dly.
    /// </summary>
    internal static unsafe void DestroyKf(kf* self)
    {
        dly(self);
    }

    internal static unsafe std.ek* AssignEkFromLs(std.ek* self, AssignBridgeLs* other)
    {
        return self;
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe boost.exception_detail.kl* AssignExceptionDetailRef(boost.exception_detail.kl* self, boost.exception_detail.kl* x)
    {
        *(long*)self = *(long*)x;
        dlz(self);
        return self;
    }

    /// <summary>
    /// Returns a non-scalar tag, unlike the scalar-pointer tags used for the int and pointer ranges
    /// above.
    /// </summary>
    internal static unsafe std._Nonscalar_ptr_iterator_tag IteratorCategoryParseTreePtr(PriveRo.Syvotro.Core.GISCore.ParserExpression.ParseTree** first, PriveRo.Syvotro.Core.GISCore.ParserExpression.ParseTree** last)
    {
        return default;
    }

    /// <summary>
    /// Places _Val at slot _Ptr through dnp.
    /// </summary>
    internal static unsafe void SetParseTreeAt(AssignBridgeLs* self, PriveRo.Syvotro.Core.GISCore.ParserExpression.ParseTree* _Ptr, PriveRo.Syvotro.Core.GISCore.ParserExpression.ParseTree* _Val)
    {
        dnp((PriveRo.Syvotro.Core.GISCore.ParserExpression.ParseTree*)_Ptr, (PriveRo.Syvotro.Core.GISCore.ParserExpression.ParseTree*)_Val);
    }

    /// <summary>
    /// Tears the element down in place through DestroyParseTreeNode. That call passes flags 0, so
    /// only dmj runs and the slot's memory stays allocated.
    /// </summary>
    internal static unsafe void DestroyParseTreeAt(AssignBridgeLs* self, PriveRo.Syvotro.Core.GISCore.ParserExpression.ParseTree* _Ptr)
    {
        DestroyParseTreeNode((PriveRo.Syvotro.Core.GISCore.ParserExpression.ParseTree*)_Ptr);
    }

    /// <summary>
    /// Goes through UncheckedMoveParseTree with a default tag, which returns dnt's result.
    /// </summary>
    internal static unsafe PriveRo.Syvotro.Core.GISCore.ParserExpression.ParseTree* UncheckedBaseParseTree(std.am* _It)
    {
        return UncheckedMoveParseTree(_It, default);
    }

    internal static unsafe std._Nonscalar_ptr_iterator_tag IteratorTagParseTreePtr(std.am* self, PriveRo.Syvotro.Core.GISCore.ParserExpression.ParseTree** first)
    {
        return default;
    }

    /// <summary>
    /// Calls DestroyParseTreeWithFree with flags 0: teardown without freeing.
    /// </summary>
    internal static unsafe void DestroyParseTreeNode(PriveRo.Syvotro.Core.GISCore.ParserExpression.ParseTree* _Ptr)
    {
        DestroyParseTreeWithFree(_Ptr, 0u);
    }

    /// <summary>
    /// dmj tears the tree down, and bit 0 of flags decides whether delete also frees it.
    /// </summary>
    internal static unsafe void* DestroyParseTreeWithFree(PriveRo.Syvotro.Core.GISCore.ParserExpression.ParseTree* self, uint flags)
    {
        dmj(self);
        if ((int)(flags & 1u) != 0)
        {
            delete((void*)self);
        }
        return (void*)self;
    }

    /// <summary>
    /// Returns dnt's result for the iterator. The tag only selects this overload.
    /// </summary>
    internal static unsafe PriveRo.Syvotro.Core.GISCore.ParserExpression.ParseTree* UncheckedMoveParseTree(std.am* _It, std._Different_checked_iterator_base_type_tag __unnamed001)
    {
        return dnt(_It);
    }

    /// <summary>
    /// Forwards to dxr on the CPtrArray view.
    /// </summary>
    internal static unsafe void DestroyWcArray(wc* self)
    {
        dxr((CPtrArray*)self);
    }

    /// <summary>
    /// Fetches the stored pointer at nIndex through dri and casts it to double*. The array holds
    /// pointers to doubles, not the values themselves.
    /// </summary>
    internal static unsafe double* GetWcElement(wc* self, long nIndex)
    {
        return (double*)dri((CPtrArray*)self, nIndex);
    }

    /// <summary>
    /// Stores only the pointer through drk, so the double must outlive its entry. drk's long result
    /// is returned.
    /// </summary>
    internal static unsafe long AddWcElement(wc* self, double* newElement)
    {
        return drk((CPtrArray*)self, (void*)newElement);
    }

    internal static unsafe CDPoint* CopyCdPoint(CDPoint* self)
    {
        return self;
    }

    /// <summary>
    /// Calls eat with 0 and -1.
    /// </summary>
    internal static unsafe void ResetCPtrArray(CPtrArray* self)
    {
        eat(self, 0L, -1L);
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool VisitCdBase(CdBASE* self, int index, void* record)
    {
        return true;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool EqualsAtlString(ATL.ad* str1, sbyte* psz2)
    {
        return (eaz(str1, psz2) == 0) ? true : false;
    }

    /// <summary>
    /// Stores the 64-bit time value in the first 8 bytes.
    /// </summary>
    internal static unsafe ATL.CTime* AssignCTime(ATL.CTime* self, long time)
    {
        *(long*)self = time;
        return self;
    }

    /// <summary>
    /// Stores the current time from _time64.
    /// </summary>
    internal static unsafe ATL.CTime* CreateCurrentCTime(ATL.CTime* self)
    {
        AssignCTime(self, _time64(null));
        return self;
    }

    /// <summary>
    /// Zeroes 40 bytes from self, so the object must be at least that large.
    /// </summary>
    internal static unsafe CdBASEFDesc* ZeroCdBaseFDesc(CdBASEFDesc* self)
    {
        memset((void*)self, 0, 40uL);
        return self;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool mmPointInTriangle(tagPOINT* point, tagPOINT* v1, tagPOINT* v2, tagPOINT* v3)
    {
        int side12 = mmCheckLine(point, v1, v2);
        int side23 = mmCheckLine(point, v2, v3);
        // A side12 of 0 skips this early test, so a point with side12 = 0 goes on to the final
        // check.
        if (side12 != 0 && side12 == -side23)
        {
            return false;
        }
        // Computed only when the first pair passes, saving one mmCheckLine call on early
        // rejection.
        int side31 = mmCheckLine(point, v3, v1);
        return (side31 == 0 || side12 != -side31) && side23 != -side31;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool mmPointInTriangle(tagDPOINT* point, tagDPOINT* v1, tagDPOINT* v2, tagDPOINT* v3)
    {
        int side12 = mmCheckLine(point, v1, v2);
        int side23 = mmCheckLine(point, v2, v3);
        if (side12 != 0 && side12 == -side23)
        {
            return false;
        }
        int side31 = mmCheckLine(point, v3, v1);
        return (side31 == 0 || side12 != -side31) && side23 != -side31;
    }

    /// <summary>
    /// Calls ebo with 0 and -1, the same arguments ResetCPtrArray passes to eat.
    /// </summary>
    internal static unsafe void ResetCDWordArray(CDWordArray* self)
    {
        ebo(self, 0L, -1L);
    }

    /// <summary>
    /// Returns the element pointer from dtj for nIndex.
    /// </summary>
    internal static unsafe uint* GetCDWordArrayElement(CDWordArray* self, long nIndex)
    {
        return dtj(self, nIndex);
    }

    /// <summary>
    /// Hands the int array to muSortLong with the same bounds L and R.
    /// </summary>
    internal static unsafe void muSortInt(int* arr, int L, int R)
    {
        muSortLong(arr, L, R);
    }

    /// <summary>
    /// Calls RawDllMain with reason 1, the value IsDllMainProcessAttach checks for, and with null
    /// handle and reserved pointers.
    /// </summary>
    internal static unsafe PostRawDllMain* RunPostRawDllMain(PostRawDllMain* self)
    {
        RawDllMain(null, 1u, null);
        return self;
    }

    /// <summary>
    /// Makes the matching reason-0 call to RawDllMain. 0 is the value IsDllMainProcessDetach checks
    /// for.
    /// </summary>
    internal static unsafe void ExitPostRawDllMain(PostRawDllMain* self)
    {
        RawDllMain(null, 0u, null);
    }

    /// <summary>
    /// Same reason-0 call as ExitPostRawDllMain, without an object.
    /// </summary>
    internal static unsafe void ExitRawDllMain()
    {
        RawDllMain(null, 0u, null);
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsDllMainNotUnloading()
    {
        return ((__native_dllmain_reason != uint.MaxValue) ? 1u : 0u) != 0;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsDllMainProcessAttach()
    {
        return (byte)((__native_dllmain_reason == 1u) ? 1 : 0) != 0;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsDllMainProcessDetach()
    {
        return (byte)((__native_dllmain_reason == 0u) ? 1 : 0) != 0;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsVcclritNotUnloading()
    {
        return ((__native_vcclrit_reason != uint.MaxValue) ? 1u : 0u) != 0;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsRuntimeStarted()
    {
        return __native_dllmain_reason == uint.MaxValue || __native_vcclrit_reason != uint.MaxValue || (__native_dllmain_reason != 1u && __native_dllmain_reason != 0u);
    }

    /// <summary>
    /// cookie is not read. GC.KeepAlive receives a boxed int.MaxValue, and the method always
    /// returns 0.
    /// </summary>
    internal static unsafe int KeepAliveCookie(void* cookie)
    {
        GC.KeepAlive(int.MaxValue);
        return 0;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsStartupComplete()
    {
        return (dub() && !cil) || (duc() && !cio && __native_startup_state == default(__enative_startup_state));
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsShutdownInProgress()
    {
        return cin;
    }

    /// <summary>
    /// Zeroing this turns OnAppDomainUnload into a no-op until the count is raised again.
    /// </summary>
    internal static void ResetExitCount()
    {
        ExitRequestCount = 0;
    }

    /// <summary>
    /// Reopens the one-shot gate so OnAppDomainUnload can run its callback once more.
    /// </summary>
    internal static void ResetExitCallbackState()
    {
        ExitCallbackState = 0;
    }

    internal static void ClearStartupFlag()
    {
        StartupFlag = false;
    }

    internal static void ResetProgressStateFirst()
    {
        ProgressStateFirst = default(CrtImplementationDetails.Progress.State);
    }

    internal static void ResetProgressStateThird()
    {
        ProgressStateThird = default(CrtImplementationDetails.Progress.State);
    }

    internal static void ResetProgressStateFourth()
    {
        ProgressStateFourth = default(CrtImplementationDetails.Progress.State);
    }

    internal static void ResetProgressStateSecond()
    {
        ProgressStateSecond = default(CrtImplementationDetails.Progress.State);
    }

    /// <summary>
    /// Writes this failure message into the GCHandle slot before calling duf. If an exception
    /// follows, a handler reading the slot with GetGcHandleTarget sees the text of the last step
    /// that was started.
    /// </summary>
    internal static unsafe void ReportAppDomainLoadFailure(CrtImplementationDetails.LanguageSupport* self)
    {
        SetGcHandleTarget((wi*)self, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
        duf();
    }

    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void RegisterUnloadEvents(CrtImplementationDetails.LanguageSupport* self)
    {
        SetGcHandleTarget((wi*)self, "The C++ module failed to load during registration for the unload events.\n");
        eca(new System.EventHandler(OnAppDomainUnload));
    }

    internal static void RunAppExitCallback()
    {
        _app_exit_callback();
    }

    /// <summary>
    /// Runs _exit_callback, clears cil and always clears cio before returning 0. cookie is not
    /// read.
    /// </summary>
    internal static unsafe int OnProcessExit(void* cookie)
    {
        _exit_callback();
        cil = false;
        // Guarded by cix, and cix is cleared inside, so _cexit and the start-up state reset run at
        // most once until cix is set again.
        if (cix)
        {
            _cexit();
            __native_startup_state = default(__enative_startup_state);
            cix = false;
        }
        cio = false;
        return 0;
    }

    [System.Runtime.ConstrainedExecution.PrePrepareMethod]
    [System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
    internal static void OnAppDomainUnload(object source, System.EventArgs arguments)
    {
        // Interlocked.Exchange returns the old value, so only the first caller sees 0.
        if (ExitRequestCount != 0 && Interlocked.Exchange(ref ExitCallbackState, 1) == 0)
        {
            // Decrements before the callback, so whether this is the last domain is settled even
            // if the callback throws.
            bool lastDomain = Interlocked.Decrement(ref cip) == 0;
            _app_exit_callback();
            if (lastDomain)
            {
                duw();
            }
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
    internal static unsafe void OnUnloadFailure(CrtImplementationDetails.LanguageSupport* self, System.Exception innerException)
    {
        try
        {
            bool lastDomain = Interlocked.Decrement(ref cip) == 0;
            RunAppExitCallback();
            if (lastDomain)
            {
                duw();
            }
        }
        catch (System.Exception exception)
        {
            // An exception raised by the cleanup goes to ebz together with innerException instead
            // of propagating.
            ebz(innerException, exception);
        }
    }

    [System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void LoadNativeModule(CrtImplementationDetails.LanguageSupport* self)
    {
        // Records whether cip was incremented, so the catch undoes only an increment that actually
        // took place.
        bool flag = false;
        // Marks the next try as a constrained execution region, so the runtime prepares its
        // handlers before the body runs.
        System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
        try
        {
            SetGcHandleTarget((wi*)self, "The C++ module failed to load.\n");
            System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
            // The empty try exists so that its finally runs as a unit. Code in a finally is not
            // cut short by a thread abort, so the increment and flag are set together or not at
            // all.
            try
            {
            }
            finally
            {
                Interlocked.Increment(ref cip);
                flag = true;
            }
            // Any step run inside dut may replace the message in the slot before failing.
            dut(self);
        }
        catch (System.Exception innerException)
        {
            if (flag)
            {
                OnUnloadFailure(self, innerException);
            }
            // The slot is read only now, so the reported text names the last step that set a
            // message.
            ebx(GetGcHandleTarget((wi*)self), innerException);
        }
    }

    /// <summary>
    /// Allocates the message slot through AllocateGcHandle. FreeHandleSlot below releases it.
    /// </summary>
    internal static unsafe CrtImplementationDetails.LanguageSupport* AllocateHandleSlot(CrtImplementationDetails.LanguageSupport* self)
    {
        AllocateGcHandle((wi*)self);
        return self;
    }

    internal static unsafe void FreeHandleSlot(CrtImplementationDetails.LanguageSupport* self)
    {
        FreeGcHandle((wi*)self);
    }

    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe wi* AllocateGcHandle(wi* self)
    {
        *(long*)self = GCHandle.ToIntPtr(GCHandle.Alloc(null)).ToInt64();
        return self;
    }

    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void FreeGcHandle(wi* self)
    {
        GCHandle.FromIntPtr(new System.IntPtr(*(long*)self)).Free();
        *(long*)self = 0L;
    }

    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe wi* SetGcHandleTarget(wi* self, string t)
    {
        GCHandle handle = GCHandle.FromIntPtr(new System.IntPtr(*(long*)self));
        // Although GCHandle is a struct, setting Target on this copy updates the shared handle
        // entry, so the stored IntPtr needs no rewrite.
        handle.Target = t;
        return self;
    }

    /// <summary>
    /// Casts the target to string. A null target gives null, and a target of another type throws
    /// InvalidCastException.
    /// </summary>
    internal static unsafe string GetGcHandleTarget(wi* self)
    {
        return (string)GCHandle.FromIntPtr(new System.IntPtr(*(long*)self)).Target;
    }

    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe System.ValueType GetManagedHandleValue()
    {
        return (ManagedHandleSlot != null) ? ((System.ValueType)GCHandle.FromIntPtr(new System.IntPtr(ManagedHandleSlot))) : null;
    }

    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void SetManagedHandleValue(object value)
    {
        ManagedHandleSlot = null;
        dvj(value);
    }

    [System.Diagnostics.DebuggerStepThrough]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool HasManagedHandle()
    {
        return dvk() != null;
    }

    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void EnsureManagedHandle()
    {
        if (!HasManagedHandle())
        {
            object value = new object();
            ManagedHandleSlot = null;
            dvj(value);
            // Resets the depth only together with a fresh object, so an existing object keeps its
            // count.
            ManagedLockDepth = 0;
        }
        ManagedLockDepth++;
    }

    [System.Diagnostics.DebuggerStepThrough]
    internal static void DecrementManagedLockDepth()
    {
        ManagedLockDepth--;
        if (ManagedLockDepth == 0)
        {
            dvl();
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    internal static void EnterManagedLock()
    {
        Monitor.Enter(dvk());
    }

    [System.Diagnostics.DebuggerStepThrough]
    internal static void ExitManagedLock()
    {
        Monitor.Exit(dvk());
    }

    [System.Diagnostics.DebuggerStepThrough]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool TryEnterManagedLock()
    {
        bool result = false;
        if (HasManagedHandle())
        {
            Monitor.Enter(dvk());
            result = true;
        }
        return result;
    }

    [System.Diagnostics.DebuggerStepThrough]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool TryExitManagedLock()
    {
        bool result = false;
        if (HasManagedHandle())
        {
            Monitor.Exit(dvk());
            result = true;
        }
        return result;
    }

    [System.Diagnostics.DebuggerStepThrough]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool EnsureManagedHandleAndCheck()
    {
        EnsureManagedHandle();
        return HasManagedHandle();
    }

    [System.Diagnostics.DebuggerStepThrough]
    internal static void DecrementManagedLockDepthAlt()
    {
        ManagedLockDepth--;
        if (ManagedLockDepth == 0)
        {
            dvl();
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe int _initatexit_m()
    {
        bool flag = true;
        int result = 0;
        if (EnsureManagedHandleAndCheck() == flag)
        {
            // AllocHGlobal throws OutOfMemoryException instead of returning null, so no null check
            // follows.
            System.IntPtr value = System.Runtime.InteropServices.Marshal.AllocHGlobal(256);
            // The start is kept only in encoded form, and ckp starts equal to it, so the list
            // begins empty.
            cko = (delegate*<void>*)_encode_pointer(value.ToPointer());
            ckp = cko;
            // 32 entries of 8-byte function pointers exactly fill the 256 bytes allocated above.
            ckn = 32uL;
            result = 1;
        }
        return result;
    }

    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe int _initatexit_app_domain()
    {
        if (EnsureManagedHandleAndCheck() == true)
        {
            System.IntPtr value = System.Runtime.InteropServices.Marshal.AllocHGlobal(256);
            __onexitbegin_app_domain = (delegate*<void>*)_encode_pointer(value.ToPointer());
            __onexitend_app_domain = __onexitbegin_app_domain;
            __exit_list_size_app_domain = 32uL;
        }
        return 1;
    }

    /// <summary>
    /// Registers pf through _atexit_m_appdomain. Any nonzero result ends the process through abort,
    /// so a failed registration cannot pass unnoticed.
    /// </summary>
    internal static unsafe void _AtModuleExit_m(delegate*<void> pf)
    {
        if (_atexit_m_appdomain(pf) != 0)
        {
            abort();
        }
    }

    /// <summary>
    /// Under the lock taken by ecd and released by ece, pops each node off the singly linked list
    /// headed by cmb and destroys it with flags 1, which also frees it. Example: for the list A, B,
    /// the method destroys A, then B, then finds cmb null and stops.
    /// </summary>
    internal static unsafe void _Fac_tidy_m()
    {
        int lockHeld = 0;
        // Makes the outer try a constrained region, so the finally that calls ece is prepared
        // before the body runs.
        System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
        try
        {
            System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
            }
            finally
            {
                // The lock is taken inside a finally block, and lockHeld records that it is held, so
                // the outer finally releases it only then.
                ecd(0);
                lockHeld = 1;
            }
            // An empty list, with cmb already null, skips the loop entirely.
            while (cmb != null)
            {
                std._Fac_node* node = cmb;
                // The next pointer is read from the node's first 8 bytes before DestroyFacNode
                // frees the node, so cmb never points at freed memory.
                cmb = *(std._Fac_node**)cmb;
                DestroyFacNode(node, 1u);
            }
        }
        finally
        {
            if (lockHeld != 0)
            {
                ece(0);
            }
        }
    }

    /// <summary>
    /// dvw tears the node down, and bit 0 of flags decides whether delete also frees it.
    /// _Fac_tidy_m passes 1.
    /// </summary>
    internal static unsafe void* DestroyFacNode(std._Fac_node* self, uint flags)
    {
        dvw(self);
        if ((int)(flags & 1u) != 0)
        {
            delete((void*)self);
        }
        return (void*)self;
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe AssignBridgeGf* CopyGfIterator(AssignBridgeGf* self, AssignBridgeGf* other)
    {
        return self;
    }

    [System.Diagnostics.DebuggerStepThrough]
    internal static System.ModuleHandle GetThisModuleHandle()
    {
        return typeof(CrtImplementationDetails.ThisModule).Module.ModuleHandle;
    }

    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe delegate*<void*> ResolveMethodPointer(delegate*<void*> methodToken)
    {
        // The cast through nint to int keeps only the low 32 bits. ResolveMethodHandle throws when
        // the token does not name a method in this module.
        System.IntPtr value = GetThisModuleHandle().ResolveMethodHandle((int)(nint)methodToken).GetFunctionPointer();
        return (delegate*<void*>)value.ToPointer();
    }
}
