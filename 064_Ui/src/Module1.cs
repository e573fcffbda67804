/*
 * Collects the native entry points, GC-handle helpers and module load and unload bookkeeping for a
 * UI layer built on Qt widgets, layouts and a signal library, all as static members of one partial
 * class. Small wrappers release derived native signal objects through their base-class release
 * import. Managed objects such as bitmaps, controls, color-wheel peers and error messages are
 * parked in GCHandles whose IntPtr is stored in the first 8 bytes of a native block, so each block
 * must go through an Alloc call, then Set and Get calls, then one Free call. Module loading raises
 * the shared kz value in StartModuleLoad, and ReleaseUnloadGuard or OnUnloadEvent lowers it, gated
 * by UnloadEnabled and UnloadRequested. Exit lists are 256-byte unmanaged buffers whose begin
 * pointer is stored in encoded form.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;
using System.Runtime.CompilerServices;
using System.Security.Permissions;
using System.Runtime.ConstrainedExecution;

using System.Threading;
using System.Diagnostics;

using CrtImplementationDetails;

internal partial class Module1
{
    /// <summary>
    /// FixedAddressValueType keeps each of these statics at one address for its whole lifetime, so
    /// native code that holds a pointer to one of these fields keeps reading the live value.
    /// </summary>
    [FixedAddressValueType]
    internal static Progress.State StartupProgress;

    /// <summary>
    /// The only write to this flag in this class is ClearModuleReady, which sets it to false.
    /// </summary>
    [FixedAddressValueType]
    internal static bool ModuleReady;

    /// <summary>
    /// UnloadProgress, RegisterProgress, StartupProgress and ExitProgress each have a Reset method
    /// here that sets them to default(Progress.State); nothing else in this class writes them.
    /// </summary>
    [FixedAddressValueType]
    internal static Progress.State UnloadProgress;

    [FixedAddressValueType]
    internal static Progress.State RegisterProgress;

    /// <summary>
    /// Serves as a one-shot latch for OnUnloadEvent. It swaps in 1 and goes on only if the old
    /// value was 0, so a second unload event does nothing until ResetInitCounter stores 0 again.
    /// </summary>
    [FixedAddressValueType]
    internal static int UnloadRequested;

    /// <summary>
    /// OnUnloadEvent does nothing while this is 0, and ResetExitCounter stores 0, so that call
    /// turns off unload handling.
    /// </summary>
    [FixedAddressValueType]
    internal static int UnloadEnabled;

    [FixedAddressValueType]
    internal static Progress.State ExitProgress;

    /// <summary>
    /// _initatexit_app_domain sets this to 32, the number of 8-byte function pointers that fit in
    /// the 256-byte buffer it allocates.
    /// </summary>
    [FixedAddressValueType]
    internal static ulong __exit_list_size_app_domain;

    /// <summary>
    /// Holds the begin of the app-domain exit list in the form EncodePointer returns, so it must be
    /// passed through DecodePointer before it is dereferenced.
    /// </summary>
    [FixedAddressValueType]
    internal static unsafe delegate*<void>* __onexitbegin_app_domain;

    /// <summary>
    /// Set equal to the begin pointer, which marks the list as empty. It is copied from the already
    /// encoded begin value, so it is encoded too.
    /// </summary>
    [FixedAddressValueType]
    internal static unsafe delegate*<void>* __onexitend_app_domain;

    /// <summary>
    /// Nesting depth for EnsureValueHolder and DecrementInitDepth. It is reset to 0 when a new
    /// holder is created, raised on every entry, and qe is called when an exit brings it back to 0.
    /// </summary>
    [FixedAddressValueType]
    internal static int InitDepth;

    /// <summary>
    /// When non-null, GetValueHolder reads this as the IntPtr of a GCHandle. SetValueHolder sets it
    /// to null before calling qc.
    /// </summary>
    [FixedAddressValueType]
    internal static unsafe void* ValueHandle;
	/// <summary>
	/// EncodePointer and DecodePointer work as a pair: a value stored through EncodePointer, like
	/// the exit-list begin pointers set below, can only be used after DecodePointer turns it back
	/// into an address.
	/// </summary>
	[DllImport("KERNEL32.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Auto, ExactSpelling = false, PreserveSig = true, SetLastError = false)]
	[SuppressUnmanagedCodeSecurity]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[SecurityCritical]
	public static unsafe extern void* DecodePointer ( void* Ptr
	);
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto, ExactSpelling = true)]
	[System.Security.SecurityCritical]
	[SuppressUnmanagedCodeSecurity]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	public static unsafe extern void* _encoded_null (
	);
	[DllImport("KERNEL32.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Auto, ExactSpelling = false, PreserveSig = true, SetLastError = false)]
	[SuppressUnmanagedCodeSecurity]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[SecurityCritical]
	public static unsafe extern void* EncodePointer ( void* Ptr
	);
	/// <summary>
	/// Imports from NativeModule use the cdecl convention. Their pointer parameters are passed as
	/// raw addresses with no marshaling, so each struct type must match its native layout exactly.
	/// </summary>
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe QSize* AdjustSize (
		QSize* p0, 
		int p1, 
		int p2
	);
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe QColor* CopyColor (
		QColor* p0
	);
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void* @new (
		ulong p0
	);
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void SetWidgetSize (
		QWidget* p0, 
		QSize* p1
	);
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void SetWidgetLayout (
		QWidget* p0, 
		QLayout* p1
	);
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void SetWidgetData (
		QWidget* p0, 
		NativeBlock4B* p1
	);
	/// <summary>
	/// The U1 marshaling passes the bool as a single byte. Without it, the default four-byte Win32
	/// BOOL would be passed and the native side would read the wrong size.
	/// </summary>
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void SetWidgetAttribute (
		QWidget* p0, 
		Qt.WidgetAttribute p1, 
		[MarshalAs(UnmanagedType.U1)] bool p2
	);
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void _CxxThrowException (
		void* p0, 
		_s__ThrowInfo* p1
	);
	
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void delete (
		void* p0
	);
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int ColorRed (
		QColor* p0
	);
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int ColorGreen (
		QColor* p0
	);
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int ColorBlue (
		QColor* p0
	);
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void ReleaseHandle (
		void* p0
	);
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void SetLayoutMargins (
		QLayout* p0, 
		int p1, 
		int p2, 
		int p3, 
		int p4
	);
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void SetLayoutConstraint (
		QLayout* p0, 
		QLayout.SizeConstraint p1
	);
	[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe awString.IString* ConcatText (
		awString.IString* p0, 
		awString.IString* p1, 
		awString.IString* p2
	);
	[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe awString.CString* AssignCText (
		awString.CString* p0, 
		sbyte* p1
	);
	[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void ReleaseCText (
		awString.CString* p0
	);
	[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe awString.IString* CopyText (
		awString.IString* p0, 
		awString.IString* p1
	);
	[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe awString.IString* CopyTextFromBytes (
		awString.IString* p0, 
		sbyte* p1, 
		awString.Encoding p2, 
		bool* p3
	);
	[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void ReleaseText (
		awString.IString* p0
	);
	[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe aiGUI.QtColorWheel* CreateColorWheel (
		aiGUI.QtColorWheel* p0, 
		QWidget* p1
	);
	[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void SetColorWheelColor (
		aiGUI.QtColorWheel* p0, 
		QColor* p1
	);
	[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void DestroyColorWheel (
		aiGUI.QtColorWheel* p0
	);
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void* __RTDynamicCast (
		void* p0, 
		int p1, 
		void* p2, 
		void* p3, 
		int p4
	);
	/// <summary>
	/// The result is marshaled back as a one-byte bool, matching the U1 convention used for bool
	/// parameters elsewhere in these declarations.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool PairsEqual (
		awLinear.Tuple2* p0, 
		awLinear.Tuple2* p1
	);
	[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe awLinear.Point2* OffsetPoint (
		awLinear.Point2* p0, 
		double p1, 
		double p2
	);
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe QHBoxLayout* CopyHBoxLayout (
		QHBoxLayout* p0
	);
	[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe Ui.WindowPane* ClonePane (
		Ui.WindowPane* p0
	);
	[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void ReleasePane (
		Ui.WindowPane* p0
	);
	[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe awLinear.Tuple2* GetPaneSize (
		Ui.WindowPane* p0
	);
	[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe Ui.Rectangle* GetPaneBounds (
		Ui.WindowPane* p0
	);
	[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe Ui.ToolkitPaneImpl* GetPaneImpl (
		Ui.WindowPane* p0
	);
	[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void SetPaneBounds (
		Ui.WindowPane* p0, 
		Ui.Rectangle* p1
	);
	[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void SetPaneImpl (
		Ui.WindowPane* p0, 
		Ui.ToolkitPaneImpl* p1
	);
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe Ui.QtApplicationObject* CloneAppObject (
		Ui.QtApplicationObject* p0
	);
	[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void ReleaseAppObject (
		Ui.QtApplicationObject* p0
	);
	[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe Ui.QtHostPane* AttachHostPane (
		Ui.QtHostPane* p0, 
		Ui.WindowPane* p1
	);
	[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe Ui.WindowPane* GetHostPane (
		Ui.QtHostPane* p0
	);
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void ReleaseHostPane (
		Ui.QtHostPane* p0
	);
	[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void SetColorValue (
		Ui.ColorValue* p0, 
		QColor* p1, 
		[MarshalAs(UnmanagedType.U1)] bool p2
	);
	[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe AwCore.NativeBlock8E* OffsetUnit (
		AwCore.NativeBlock8E* p0, 
		int p1, 
		int p2, 
		int p3, 
		int p4
	);
	[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe Ui.Rectangle* UnionRect (
		Ui.Rectangle* p0, 
		Ui.Rectangle* p1
	);
	[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void ReleaseRect (
		Ui.Rectangle* p0
	);
	[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void SetRectFromPoints (
		Ui.Rectangle* p0, 
		awLinear.Point2* p1, 
		awLinear.Tuple2* p2
	);
	[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe awLinear.Point2* GetRectOrigin (
		Ui.Rectangle* p0
	);
	[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe awLinear.Tuple2* GetRectSize (
		Ui.Rectangle* p0
	);
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe Ui.QtFactory* CloneFactory (
		Ui.QtFactory* p0
	);
	[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe Ui.ToolkitPaneImpl* ClonePaneImpl (
		Ui.ToolkitPaneImpl* p0
	);
	[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void ReleasePaneImpl (
		Ui.ToolkitPaneImpl* p0
	);
	[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe Ui.QtToolkitPaneImpl* CreateToolkitPane (
		Ui.QtToolkitPaneImpl* p0, 
		sbyte* p1, 
		[MarshalAs(UnmanagedType.U1)] bool p2, 
		[MarshalAs(UnmanagedType.U1)] bool p3
	);
	[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void ShowToolkitPane (
		Ui.QtToolkitPaneImpl* p0
	);
	[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void HideToolkitPane (
		Ui.QtToolkitPaneImpl* p0
	);
	[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void AttachToolkitHost (
		Ui.QtToolkitPaneImpl* p0, 
		Ui.QtHostPane* p1
	);
	[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe awLinear.Tuple2* GetToolkitSize (
		Ui.QtToolkitPaneImpl* p0, 
		awLinear.Tuple2* p1
	);
	[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void UpdateToolkitPane (
		Ui.QtToolkitPaneImpl* p0
	);
	/// <summary>
	/// These mouse imports take a single Qt.MouseButton value, the type convertToQtButton below
	/// produces from a flag set.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void PostMouseEvent (
		Ui.QtToolkitPaneImpl* p0, 
		int p1, 
		int p2, 
		int p3, 
		int p4, 
		Qt.MouseButton p5
	);
	[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void PostMousePress (
		Ui.QtToolkitPaneImpl* p0, 
		int p1, 
		int p2, 
		int p3, 
		Qt.MouseButton p4
	);
	[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void PostMouseRelease (
		Ui.QtToolkitPaneImpl* p0, 
		int p1, 
		int p2, 
		int p3, 
		Qt.MouseButton p4
	);
	[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void PostMouseMove (
		Ui.QtToolkitPaneImpl* p0, 
		int p1, 
		int p2, 
		int p3
	);
	[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void FocusToolkitPane (
		Ui.QtToolkitPaneImpl* p0
	);
	[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void ResetToolkitPane (
		Ui.QtToolkitPaneImpl* p0
	);
	[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void SetToolkitFlag (
		Ui.QtToolkitPaneImpl* p0, 
		int p1, 
		int p2, 
		int p3, 
		[MarshalAs(UnmanagedType.U1)] bool p4
	);
	[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe awLinear.Tuple4* GetRealValueTuple (
		Ui.RealValue4* p0, 
		awLinear.Tuple4* p1
	);
	[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void SetRealValueTuple (
		Ui.RealValue4* p0, 
		awLinear.Tuple4* p1
	);
	[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void SetRealValueComponents (
		Ui.RealValue4* p0, 
		double p1, 
		double p2, 
		double p3, 
		double p4
	);
	[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe Ui.Entity* GetMessageEntity (
		Ui.Message* p0
	);
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void InsertBoxWidget (
		QBoxLayout* p0, 
		QWidget* p1, 
		int p2, 
		NativeBlock4A* p3
	);
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void SetBoxStretch (
		QBoxLayout* p0, 
		int p1
	);
	[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void ReleaseFunction (
		Signals.FunctionBase* p0
	);
	[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe Signals.SignalBase* CloneSignal (
		Signals.SignalBase* p0
	);
	[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void ReleaseSignal (
		Signals.SignalBase* p0
	);
	[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe Signals.Connection* ConnectSignal (
		Signals.SignalBase* p0, 
		Signals.FunctionBase* p1, 
		Signals.SignalClient* p2
	);
	[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void DetachLinkItem (
		Signals.SignalBase.connectionItem* p0
	);
	[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void FreeLinkItem (
		Signals.SignalBase.connectionItem* p0
	);
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe global::std.exception* CombineExceptions (
		global::std.exception* p0, 
		global::std.exception* p1
	);
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void ReleaseException (
		global::std.exception* p0
	);
	[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe Os.AppMain* CreateAppMain (
	);
	[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe awString.IString* GetAppName (
		Os.AppMain* p0
	);
	[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void* _getFiberPtrId (
	);
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void _amsg_exit (
		int p0
	);
	[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void __security_init_cookie (
	);
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void Sleep(uint p0);
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void _cexit();
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void terminate();
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);
	/// <summary>
	/// Each Release wrapper below hands a derived object to a base-type release import through a
	/// plain pointer cast. That is only valid when the base part sits at offset 0 of the derived
	/// layout, because no adjustment is made.
	/// </summary>
	internal static unsafe void ReleaseVoidFunction(Signals.FunctionVoid* function)
	{
		Module1.ReleaseFunction((Signals.FunctionBase*)function);
	}
	internal static unsafe void ReleasePair(awLinear.Tuple2* pair)
	{
	}
	internal static unsafe void ReleaseQuad(awLinear.Tuple4* quad)
	{
	}
	/// <summary>
	/// Passes a SignalClient to ReleaseSignal as a SignalBase. The cast is unchecked, so the two
	/// layouts must agree at their start.
	/// </summary>
	internal static unsafe void ReleaseListener(Signals.SignalClient* client)
	{
		Module1.ReleaseSignal((Signals.SignalBase*)client);
	}
	/// <summary>
	/// Maps a single WinForms button to one bit: Left gives 1, Middle gives 2, Right gives 4. The
	/// switch matches exact values, so None, XButton1, XButton2 and combined values such as
	/// Left|Right all give 0. These are the bits convertToQtButton reads.
	/// </summary>
	internal static int mouseButtonFlag(System.Windows.Forms.MouseButtons mb)
	{
		int flag = 0;
		switch (mb)
		{
		case System.Windows.Forms.MouseButtons.Left:
			flag = 1;
			break;
		case System.Windows.Forms.MouseButtons.Middle:
			flag = 2;
			break;
		case System.Windows.Forms.MouseButtons.Right:
			flag = 4;
			break;
		default:
			flag = 0;
			break;
		}
		return flag;
	}
	/// <summary>
	/// Builds a bitmask from the current WPF keyboard state: Shift gives 1, Control gives 2, Alt
	/// gives 4. For example, holding Control and Shift gives 2|1 = 3. The Windows key is not
	/// tested, so it adds nothing.
	/// </summary>
	internal static int getModifiers()
	{
		int result = 0;
		System.Windows.Input.ModifierKeys modKeys = System.Windows.Input.Keyboard.Modifiers;
		if ((modKeys & System.Windows.Input.ModifierKeys.Control) == System.Windows.Input.ModifierKeys.Control)
		{
			result = result | 2;
		}
		if ((modKeys & System.Windows.Input.ModifierKeys.Alt) == System.Windows.Input.ModifierKeys.Alt)
		{
			result = result | 4;
		}
		if ((modKeys & System.Windows.Input.ModifierKeys.Shift) == System.Windows.Input.ModifierKeys.Shift)
		{
			result = result | 1;
		}
		return result;		
	}
	/// <summary>
	/// Returns one button even when several bits are set, testing left first, then middle, then
	/// right. For example, flag 6 (middle and right) gives MiddleButton, and 0 or a value with only
	/// higher bits gives NoButton. A round trip works for single buttons: mouseButtonFlag(Right) is
	/// 4, which maps back to RightButton.
	/// </summary>
	internal static Qt.MouseButton convertToQtButton(int flag)
	{
		Qt.MouseButton btn = Qt.MouseButton.NoButton;
		if ((flag & 1) != 0)
			btn = Qt.MouseButton.LeftButton;
		else if ((flag & 2) != 0)
			btn = Qt.MouseButton.MiddleButton;
		else if ((flag & 4) != 0)
			btn = Qt.MouseButton.RightButton;
		return btn;
	}
	/// <summary>
	/// InitBackendPane and ResetBackendPane make the identical call mp(pane, 0L), so nothing in
	/// this class tells the two apart.
	/// </summary>
	internal static unsafe void InitBackendPane(Ui.BackendHostPane* pane)
	{
		Module1.mp(pane, 0L);
	}

	internal static unsafe void ResetBackendPane(Ui.BackendHostPane* pane)
	{
		Module1.mp(pane, 0L);
	}
	/// <summary>
	/// When the slot's first 8 bytes are non-zero, that value is passed to lp and the slot is then
	/// zeroed. Because of the zero check, a second call, or a call on a slot that was never filled,
	/// does nothing.
	/// </summary>
	internal static unsafe void FreeSlot(AwCore.NativeBlock8F* slot)
	{
		if (*(long*)slot != 0L)
		{
			Module1.lp(*(long*)slot);
			*(long*)slot = 0L;
		}
	}

	/// <summary>
	/// Uses the same check, release and clear steps as FreeSlot, applied to a NativeBlock8E.
	/// </summary>
	internal static unsafe void FreeUnit(AwCore.NativeBlock8E* unit)
	{
		if (*(long*)unit != 0L)
		{
			Module1.lp(*(long*)unit);
			*(long*)unit = 0L;
		}
	}
	/// <summary>
	/// Allocates a normal, unpinned GCHandle with a null target and writes its IntPtr into the
	/// block's first 8 bytes. This must run before SetHandleV or GetHandleColorWheel, which rebuild
	/// the handle from those bytes, and the handle stays allocated until FreeHandleV.
	/// </summary>
	[SecuritySafeCritical, DebuggerStepThrough]
	internal static unsafe NativeBlock8C* AllocHandleV(NativeBlock8C* block)
	{
		IntPtr ptr = GCHandle.ToIntPtr(GCHandle.Alloc(null));
		*(long*)block = ptr.ToInt64();
		return block;
	}
	/// <summary>
	/// Frees the handle and zeroes the slot. A second call, or a call before AllocHandleV, rebuilds
	/// a handle from 0, which GCHandle.FromIntPtr rejects with an exception.
	/// </summary>
	[SecurityCritical, DebuggerStepThrough]
	internal unsafe static void FreeHandleV(NativeBlock8C* block)
	{
		GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)block));
		handle.Free();
		*(long*)block = 0L;
	}
	/// <summary>
	/// Replaces the handle's target in place, so the block keeps the same 8-byte value and any
	/// native copy of it now resolves to the new ColorWheelInterop. The previous target becomes
	/// collectable if nothing else refers to it.
	/// </summary>
	[SecurityCritical, DebuggerStepThrough]
	internal unsafe static NativeBlock8C* SetHandleV(NativeBlock8C* block, Ui.ColorWheelInterop value)
	{
		NativeBlock8C* result;
		GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)block));
		handle.Target = value;
		result = block;
		return result;
	}

	/// <summary>
	/// Casts the handle's current target. It returns null before any SetHandleV call, and it throws
	/// InvalidCastException if the handle holds an object of another type.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static Ui.ColorWheelInterop GetHandleColorWheel(NativeBlock8C* block)
	{
		Ui.ColorWheelInterop result;
		GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)block));
		result = (Ui.ColorWheelInterop)handle.Target;
		return result;
	}
	/// <summary>
	/// Allocates a handle the same way AllocHandleV does, for the block that carries a Bitmap. It
	/// must come before SetHandleBitmap and the Get calls.
	/// </summary>
	[SecuritySafeCritical, DebuggerStepThrough]
	internal unsafe static NativeBlock8A* AllocHandleW(NativeBlock8A* block)
	{
		IntPtr ptr = GCHandle.ToIntPtr(GCHandle.Alloc(null));
		*(long*)block = ptr.ToInt64();
		return block;
	}
	/// <summary>
	/// Frees the Bitmap block's handle and zeroes the slot. The same rule against calling it twice
	/// holds as for FreeHandleV.
	/// </summary>
	[SecurityCritical, DebuggerStepThrough]
	internal unsafe static void FreeHandleW(NativeBlock8A* block)
	{
		GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)block));
		handle.Free();
		*(long*)block = 0L;
	}
	/// <summary>
	/// The Bitmap reference is stored as given: it is neither copied nor disposed here, and the
	/// handle keeps it reachable until it is replaced or FreeHandleW runs.
	/// </summary>
	[SecurityCritical, DebuggerStepThrough]
	internal unsafe static NativeBlock8A* SetHandleBitmap(NativeBlock8A* block, System.Drawing.Bitmap value)
	{
		NativeBlock8A* result;
		GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)block));
		handle.Target = value;
		result = block;
		return result;
	}
	/// <summary>
	/// Returns the instance the handle holds, or null if nothing has been set yet.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static System.Drawing.Bitmap GetHandleBitmap(NativeBlock8A* block)
	{
		System.Drawing.Bitmap result;
		GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)block));
		result = (System.Drawing.Bitmap)handle.Target;
		return result;
	}

	/// <summary>
	/// Reads the target the same way GetHandleBitmap does and returns the instance the handle
	/// holds; no new Bitmap is created here.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static System.Drawing.Bitmap GetHandleBitmapCopy(NativeBlock8A* block)
	{
		System.Drawing.Bitmap result;
		GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)block));
		result = (System.Drawing.Bitmap)handle.Target;
		return result;
	}
	/// <summary>
	/// Uses the same allocate-first rule as AllocHandleV, for the block that carries a
	/// ControlInterop.
	/// </summary>
	[SecuritySafeCritical, DebuggerStepThrough]
	internal unsafe static NativeBlock8D* AllocHandleX(NativeBlock8D* block)
	{
		IntPtr ptr = GCHandle.ToIntPtr(GCHandle.Alloc(null));
		*(long*)block = ptr.ToInt64();
		return block;
	}
	/// <summary>
	/// Frees the handle and zeroes the slot. A repeat call fails the same way as in FreeHandleV.
	/// </summary>
	[SecurityCritical, DebuggerStepThrough]
	internal unsafe static void FreeHandleX(NativeBlock8D* block)
	{
		GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)block));
		handle.Free();
		*(long*)block = 0L;
	}
	/// <summary>
	/// Swaps the ControlInterop target in place, so the block's 8-byte value, and any native copy
	/// of it, now resolves to the new object.
	/// </summary>
	[SecurityCritical, DebuggerStepThrough]
	internal unsafe static NativeBlock8D* SetHandleControl(NativeBlock8D* block, Ui.ControlInterop value)
	{
		NativeBlock8D* result;
		GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)block));
		handle.Target = value;
		result = block;
		return result;
	}
	/// <summary>
	/// Returns the stored ControlInterop, or null before any SetHandleControl call. It throws
	/// InvalidCastException if the handle holds another type.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static Ui.ControlInterop GetHandleControl(NativeBlock8D* block)
	{
		Ui.ControlInterop result;
		GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)block));
		result = (Ui.ControlInterop)handle.Target;
		return result;
	}
		
	/// <summary>
	/// Reads the target the same way GetHandleControl does and returns that same instance rather
	/// than a new one.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static Ui.ControlInterop GetHandleControlCopy(NativeBlock8D* block)
	{
		Ui.ControlInterop result;
		GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)block));
		result = (Ui.ControlInterop)handle.Target;
		return result;
	}
	/// <summary>
	/// ReleaseAdapterA through ReleaseAdapterF differ only in the pointer type they accept. Each
	/// one releases through ReleaseFunction after an unchecked cast to FunctionBase.
	/// </summary>
	internal static unsafe void ReleaseAdapterA(Signals.AdapterA* adapter)
	{
		Module1.ReleaseFunction((Signals.FunctionBase*)adapter);
	}
	internal static unsafe void ReleaseAdapterB(Signals.AdapterB* adapter)
	{
		Module1.ReleaseFunction((Signals.FunctionBase*)adapter);
	}

	internal static unsafe void ReleaseAdapterC(Signals.AdapterC* adapter)
	{
		Module1.ReleaseFunction((Signals.FunctionBase*)adapter);
	}
	internal static unsafe void ReleaseAdapterD(Signals.AdapterD* adapter)
	{
		Module1.ReleaseFunction((Signals.FunctionBase*)adapter);
	}
	internal static unsafe void ReleaseAdapterE(Signals.AdapterE* adapter)
	{
		Module1.ReleaseFunction((Signals.FunctionBase*)adapter);
	}
	internal static unsafe void ReleaseAdapterF(Signals.AdapterF* adapter)
	{
		Module1.ReleaseFunction((Signals.FunctionBase*)adapter);
	}
	/// <summary>
	/// True when __native_dllmain_reason is uint.MaxValue, when __native_vcclrit_reason is anything
	/// but uint.MaxValue, or when the dllmain reason is neither 0 nor 1. For example, a dllmain
	/// reason of 1 with a vcclrit reason of uint.MaxValue gives false, and a dllmain reason of 2
	/// gives true.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsLoaderActive()
	{
		return Module1.__native_dllmain_reason == uint.MaxValue || Module1.__native_vcclrit_reason != uint.MaxValue || (Module1.__native_dllmain_reason != 1u && Module1.__native_dllmain_reason != 0u);
	}
	/// <summary>
	/// Carries both the original load failure and the exception raised while undoing it, so neither
	/// one is lost to the caller.
	/// </summary>
	internal static void ThrowHandlerFailure(Exception innerException, Exception nestedException)
	{
		throw new ModuleLoadExceptionHandlerException("A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n", innerException, nestedException);
	}
	internal static void ThrowLoadFailure(string errorMessage)
	{
		throw new ModuleLoadException(errorMessage);
	}
	/// <summary>
	/// Wraps the cause as InnerException so the original stack trace survives inside the
	/// ModuleLoadException.
	/// </summary>
	internal static void ThrowLoadFailureWithCause(string errorMessage, Exception innerException)
	{
		throw new ModuleLoadException(errorMessage, innerException);
	}
	internal static void RegisterUnloadHandler(EventHandler handler)
	{
		ModuleUninitializer._ModuleUninitializer.AddHandler(handler);
	}

	[SecuritySafeCritical]
	internal static unsafe int KeepAliveCookie(void* cookie)
	{
		GC.KeepAlive(int.MaxValue);
		return 0;
	}
	/// <summary>
	/// True when ou() holds and kv is false, or when ov() holds, ky is false and
	/// __native_startup_state is still its default value.
	/// </summary>
	[SecuritySafeCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsExitPending()
	{
		
		return (Module1.ou() && !Module1.kv) || (Module1.ov() && !Module1.ky && Module1.__native_startup_state == default(__enative_startup_state));
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsStartupComplete()
	{
		return Module1.kx;
	}

	/// <summary>
	/// Storing 0 here makes OnUnloadEvent ignore every later unload event until something stores a
	/// non-zero value again.
	/// </summary>
	internal static void ResetExitCounter()
	{
		Module1.UnloadEnabled = 0;
	}

	/// <summary>
	/// Storing 0 re-arms the one-shot exchange in OnUnloadEvent, so the next event can pass it
	/// again if UnloadEnabled is non-zero.
	/// </summary>
	internal static void ResetInitCounter()
	{
		Module1.UnloadRequested = 0;
	}
	internal static void ClearModuleReady()
	{
		Module1.ModuleReady = false;
	}

	internal static void ResetStartupProgress()
	{
		Module1.StartupProgress = default(Progress.State);
	}
	internal static void ResetRegisterProgress()
	{
		Module1.RegisterProgress = default(Progress.State);
	}
	internal static void ResetExitProgress()
	{
		Module1.ExitProgress = default(Progress.State);
	}
	internal static void ResetUnloadProgress()
	{
		Module1.UnloadProgress = default(Progress.State);
	}
	/// <summary>
	/// The stage message is stored before oy runs, so a later GetHandleBvMessage on the same
	/// support block reports the default-appdomain step.
	/// </summary>
	[SecurityCritical]
	internal static unsafe void FailDefaultAppDomainInit(LanguageSupport* support)
	{
		Module1.SetHandleBvMessage((NativeBlock8B*)support, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
		Module1.oy();
	}
	/// <summary>
	/// Records the unload-registration message first and then registers OnUnloadEvent. If
	/// registration throws, the stored text names this step.
	/// </summary>
	[SecurityCritical, DebuggerStepThrough]
	internal static unsafe void FailUnloadRegistration(CrtImplementationDetails.LanguageSupport* support)
	{
		Module1.SetHandleBvMessage((NativeBlock8B*)support, "The C++ module failed to load during registration for the unload events.\n");
		Module1.RegisterUnloadHandler(new EventHandler(Module1.OnUnloadEvent));
	}
	[SecurityCritical]
	internal static void RunAppExitCallback()
	{
		Module1._app_exit_callback();
	}
	/// <summary>
	/// Runs _exit_callback and then clears kv. If lc is set, it also calls _cexit, returns
	/// __native_startup_state to its default and clears lc. In every case ky is cleared and 0 is
	/// returned.
	/// </summary>
	[SecurityCritical]
	internal static unsafe int RunExitCleanup(void* cookie)
	{
		Module1._exit_callback();
		Module1.kv = false;
		if (Module1.lc)
		{
			Module1._cexit();
			Module1.__native_startup_state = default(__enative_startup_state);
			Module1.lc = false;
		}
		Module1.ky = false;
		return 0;
	}

	/// <summary>
	/// Example: with UnloadEnabled 1, UnloadRequested 0 and kz 1, the exchange returns 0 and kz
	/// drops to 0. The app exit callback runs, and then pp is called because that decrement reached
	/// zero. A second event sees UnloadRequested already at 1 and returns at once.
	/// </summary>
	[PrePrepareMethod, ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success), SecurityCritical]
	internal static void OnUnloadEvent(object source, EventArgs arguments)
	{
		if (Module1.UnloadEnabled != 0 && Interlocked.Exchange(ref Module1.UnloadRequested, 1) == 0)
		{
			// The zero test is taken from the atomic decrement's own result, so exactly one of
			// several concurrent callers sees the last reference even if kz changes again
			// afterward.
			bool lastReference = Interlocked.Decrement(ref Module1.kz) == 0;
			Module1.RunAppExitCallback();
			if (lastReference)
			{
				Module1.pp();
			}
		}
	}
	/// <summary>
	/// Undoes the increment made in StartModuleLoad: kz is lowered and the app exit callback runs,
	/// and pp is called only when kz reaches zero. Any exception from these steps is rethrown as a
	/// nested-failure exception that also carries innerException.
	/// </summary>
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success), DebuggerStepThrough, SecurityCritical]
	internal static unsafe void ReleaseUnloadGuard(CrtImplementationDetails.LanguageSupport* support, Exception innerException)
	{
		try
		{
			bool lastReference = Interlocked.Decrement(ref Module1.kz) == 0;
			Module1.RunAppExitCallback();
			if (lastReference)
			{
				Module1.pp();
			}
		}
		catch (Exception nestedException)
		{
			Module1.ThrowHandlerFailure(innerException, nestedException);
		}
	}
	/// <summary>
	/// Allocates the message handle inside the support block, treated as a NativeBlock8B. This must
	/// come before any SetHandleBvMessage on it, and ReleaseLanguageSupport frees it.
	/// </summary>
	[SecurityCritical]
	internal static unsafe LanguageSupport* InitLanguageSupport(LanguageSupport* support)
	{
		Module1.AllocHandleBv((NativeBlock8B*)support);
		return support;
	}
	[SecurityCritical]
	internal static unsafe void ReleaseLanguageSupport(LanguageSupport* support)
	{
		Module1.FreeHandleBv((NativeBlock8B*)support);
	}

	/// <summary>
	/// Example: if pm throws after the increment, countRaised is true, so ReleaseUnloadGuard lowers
	/// kz before a ModuleLoadException is thrown with the stored message and pm's exception. If the
	/// throw comes before the increment, nothing is undone. If ReleaseUnloadGuard itself fails, its
	/// nested-failure exception propagates instead.
	/// </summary>
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success), DebuggerStepThrough, SecurityCritical]
	internal static unsafe void StartModuleLoad(CrtImplementationDetails.LanguageSupport* support)
	{
		bool countRaised = false;
		// The increment sits in a finally under a constrained region so it cannot be cut off by a
		// thread abort. countRaised then records exactly whether there is a count to undo if a later step
		// throws.
		RuntimeHelpers.PrepareConstrainedRegions();
		try
		{
			// Stored before anything else in the try, so any failure reports at least this generic
			// text unless a more specific message replaces it later.
			Module1.SetHandleBvMessage((NativeBlock8B*)support, "The C++ module failed to load.\n");
			RuntimeHelpers.PrepareConstrainedRegions();
			try
			{
			}
			finally
			{
				Interlocked.Increment(ref Module1.kz);
				countRaised = true;
			}
			Module1.pm(support);
		}
		catch (Exception ex)
		{
			if (countRaised)
			{
				Module1.ReleaseUnloadGuard(support, ex);
			}
			// The message is read when the catch runs, so whatever text the block holds at that
			// moment is the one reported.
			Module1.ThrowLoadFailureWithCause(Module1.GetHandleBvMessage((NativeBlock8B*)support), ex);
		}
	}

	/// <summary>
	/// Allocates the handle the same way AllocHandleV does. It is used here for the string message
	/// kept in a LanguageSupport block.
	/// </summary>
	[SecuritySafeCritical, DebuggerStepThrough]
	internal static unsafe NativeBlock8B* AllocHandleBv(NativeBlock8B* block)
	{
		IntPtr ptr = GCHandle.ToIntPtr(GCHandle.Alloc(null));
		*(long*)block = ptr.ToInt64();
		return block;
	}

	/// <summary>
	/// Frees the message handle and zeroes the slot. Nothing may read or set the message after this
	/// call.
	/// </summary>
	[SecurityCritical, DebuggerStepThrough]
	internal static unsafe void FreeHandleBv(NativeBlock8B* block)
	{
		GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)block));
		handle.Free();
		*(long*)block = 0L;
	}

	/// <summary>
	/// Overwrites the previous message, so only the most recently stored stage text survives.
	/// </summary>
	[SecurityCritical, DebuggerStepThrough]
	internal static unsafe NativeBlock8B* SetHandleBvMessage(NativeBlock8B* block, string message)
	{
		GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)block));
		handle.Target = message;
		return block;
	}
	/// <summary>
	/// Returns null if no message has been set since the handle was allocated.
	/// </summary>
	[SecuritySafeCritical]
	internal static unsafe string GetHandleBvMessage(NativeBlock8B* block)
	{
		GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)block));
		return (string)handle.Target;
	}
	/// <summary>
	/// Returns the GCHandle rebuilt from ValueHandle, boxed as a ValueType, or null when
	/// ValueHandle is null. The caller must unbox it to reach the target.
	/// </summary>
	[SecurityCritical, DebuggerStepThrough]
	internal unsafe static ValueType GetValueHolder()
	{
		if (Module1.ValueHandle != null)
		{
			IntPtr value = new IntPtr(Module1.ValueHandle);
			return GCHandle.FromIntPtr(value);
		}
		return null;
	}
	/// <summary>
	/// ValueHandle is cleared first, so until qc stores something GetValueHolder returns null.
	/// </summary>
	[SecurityCritical, DebuggerStepThrough]
	internal unsafe static void SetValueHolder(object value)
	{
		Module1.ValueHandle = null;
		Module1.qc(value);
	}
	[SecuritySafeCritical, DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool HasValueHolder()
	{
		return Module1.qd() != null;
	}
	/// <summary>
	/// First call with no holder: a new object is stored, the depth is reset to 0 and then raised
	/// to 1. A nested call finds the holder and raises the depth to 2. Each call needs one matching
	/// DecrementInitDepth, or qe is never reached.
	/// </summary>
	[SecurityCritical, DebuggerStepThrough]
	internal static void EnsureValueHolder()
	{
		if (!Module1.HasValueHolder())
		{
			Module1.SetValueHolder(new object());
			Module1.InitDepth = 0;
		}
		Module1.InitDepth++;
	}
	/// <summary>
	/// qe is called only on the step down to 0. An unmatched extra call takes the depth below 0
	/// without calling qe again.
	/// </summary>
	[SecurityCritical, DebuggerStepThrough]
	internal static void DecrementInitDepth()
	{
		Module1.InitDepth--;
		if (Module1.InitDepth == 0)
		{
			Module1.qe();
		}
	}
	/// <summary>
	/// Always raises InitDepth through EnsureValueHolder, even when it then returns false, so every
	/// call needs a matching ExitInit to keep the depth balanced.
	/// </summary>
	[SecurityCritical, DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool TryEnterInit()
	{
		Module1.EnsureValueHolder();
		return Module1.HasValueHolder();
	}
	[SecurityCritical, DebuggerStepThrough]
	internal static void ExitInit()
	{
		Module1.DecrementInitDepth();
	}
	/// <summary>
	/// Returns 1 and sets up an exit list only when TryEnterInit succeeds; otherwise it returns 0.
	/// lk receives the encoded begin pointer, ll the same value so the list starts empty, and lj
	/// the capacity 32 (256 bytes / 8).
	/// </summary>
	[SecurityCritical, DebuggerStepThrough]
	internal unsafe static int _initatexit_m()
	{
		int result = 0;
		if (Module1.TryEnterInit())
		{
			// The buffer comes from unmanaged memory and is not released by anything in this
			// method.
			IntPtr exitList = Marshal.AllocHGlobal(256);
			Module1.lk = (delegate*<void>*)Module1.EncodePointer(exitList.ToPointer());
			Module1.ll = Module1.lk;
			Module1.lj = 32uL;
			result = 1;
		}
		return result;
	}
	/// <summary>
	/// Performs the same setup on the app-domain fields, but returns 1 whether or not TryEnterInit
	/// succeeded.
	/// </summary>
	[SecurityCritical, DebuggerStepThrough]
	internal unsafe static int _initatexit_app_domain()
	{
		if (Module1.TryEnterInit())
		{
			IntPtr exitList = Marshal.AllocHGlobal(256);
			Module1.__onexitbegin_app_domain = (delegate*<void>*)Module1.EncodePointer(exitList.ToPointer());
			Module1.__onexitend_app_domain = Module1.__onexitbegin_app_domain;
			Module1.__exit_list_size_app_domain = 32uL;
		}
		return 1;
	}
	/// <summary>
	/// ThisModule serves only as an anchor: its Module is the one whose metadata
	/// ResolveMethodPointer searches.
	/// </summary>
	[DebuggerStepThrough]
	internal static ModuleHandle GetThisModuleHandle()
	{
		return typeof(ThisModule).Module.ModuleHandle;
	}
	/// <summary>
	/// The argument carries a metadata method token rather than an address. Its value is truncated
	/// to int, resolved within this module, and the runtime entry point of the resulting method is
	/// returned. A value that is not a method token in this module makes ResolveMethodHandle throw.
	/// </summary>
	[SecurityCritical, DebuggerStepThrough]
	internal unsafe static delegate*<void*> ResolveMethodPointer(delegate*<void*> methodToken)
	{
		RuntimeMethodHandle methodHandle = Module1.GetThisModuleHandle().ResolveMethodHandle((int)methodToken);
		IntPtr functionPointer = methodHandle.GetFunctionPointer();
		return (delegate*<void*>)functionPointer.ToPointer();
	}
}
