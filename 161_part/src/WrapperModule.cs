/*
 * Connects a native host application to managed WPF and InfoCenter UI. The native side passes
 * small structs whose first field holds either a pointer to an implementation block or the integer
 * value of a GCHandle, and the static methods here read that first field to reach the managed
 * object. InfoCenter requests go through one static host pointer that CreateInfoCenterHost sets
 * once and GetInfoCenterHost returns, while most Imp methods ignore their pointer argument and
 * work on ComponentManager statics instead. Ribbon, doc tab, toolbar and tutorial windows are
 * created as HWND sources kept in Globals, and their raw handles are returned to native callers.
 * The last part handles module load and unload: a LanguageSupport message handle, a user counter
 * qt decremented on unload, a counted lock, and at-exit tables.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using System.Threading;
using System.Windows;
using System.Windows.Media;
using Autodesk.Internal.InfoCenter;
using JalbeMex.InvAIRLookContent;
using JalbeMex.InvAIRLookContent.SBTB;
using JalbeMex.InvTutorial;
using JalbeMex.Util;
using Autodesk.Windows;

internal partial class WrapperModule
{
	/// <summary>
	/// FixedAddressValueType keeps this static value-type field at one address for its whole
	/// lifetime, so native code can hold a pointer to it. The same holds for every field marked
	/// this way below. ResetModuleInitState puts it back to Progress.State.None.
	/// </summary>
	[FixedAddressValueType]
	internal static Progress.State moduleInitState;

	[FixedAddressValueType]
	internal static bool initializedFlag;

	[FixedAddressValueType]
	internal static Progress.State nativeInitState;

	[FixedAddressValueType]
	internal static Progress.State processInitState;

	/// <summary>
	/// One-shot guard for DomainUnload: Interlocked.Exchange swaps it from 0 to 1, so only the
	/// first caller that sees 0 runs the exit callbacks, even if unload events arrive on several
	/// threads. ResetUninitializeStarted sets it back to 0.
	/// </summary>
	[FixedAddressValueType]
	internal static int uninitializeStarted;

	/// <summary>
	/// While this stays 0, DomainUnload returns without running callbacks or touching qt.
	/// ResetDomainExitRegistered clears it again.
	/// </summary>
	[FixedAddressValueType]
	internal static int domainExitRegistered;

	[FixedAddressValueType]
	internal static Progress.State appDomainInitState;

	/// <summary>
	/// Slot capacity of the app-domain exit table. _initatexit_app_domain sets it to 32.
	/// </summary>
	[FixedAddressValueType]
	internal static ulong __exit_list_size_app_domain;

	/// <summary>
	/// Start of the app-domain exit table, stored as returned by EncodePointer. It must go through
	/// DecodePointer before it is dereferenced.
	/// </summary>
	[FixedAddressValueType]
	internal unsafe static delegate*<void>* __onexitbegin_app_domain;

	/// <summary>
	/// End marker of the exit table. _initatexit_app_domain sets it equal to the start, which means
	/// the table holds no entries yet.
	/// </summary>
	[FixedAddressValueType]
	internal unsafe static delegate*<void>* __onexitend_app_domain;

	/// <summary>
	/// Nesting depth used by AcquireLock and ReleaseLock. AcquireLock resets it to 0 whenever it
	/// installs a new lock object, and ReleaseLock calls alt once it drops back to 0.
	/// </summary>
	[FixedAddressValueType]
	internal static int lockCount;

	/// <summary>
	/// Raw GCHandle value that GetLockHandle turns back into a GCHandle. Null means no handle is
	/// held, and SetLockObject clears it before calling alr.
	/// </summary>
	[FixedAddressValueType]
	internal unsafe static void* lockHandle;

	/// <summary>
	/// Reverses EncodePointer, so the pointer tables kept in encoded form can be dereferenced.
	/// </summary>
	[DllImport("KERNEL32.dll", EntryPoint = "DecodePointer")]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[SecurityCritical]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void* DecodePointer(void* Ptr);

	/// <summary>
	/// Taken from the C runtime DLL with the Cdecl convention. It returns the encoded form of a
	/// null pointer.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "_encoded_null")]
	[SecurityCritical]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void* _encoded_null();

	/// <summary>
	/// Encodes a pointer before it is stored. The at-exit table starts in _initatexit_m and
	/// _initatexit_app_domain are stored this way.
	/// </summary>
	[DllImport("KERNEL32.dll", EntryPoint = "EncodePointer")]
	[SuppressUnmanagedCodeSecurity]
	[SecurityCritical]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	public static extern unsafe void* EncodePointer(void* Ptr);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void* @new(ulong p0);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void delete(void* p0);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe RMxMessageSender* GetMessageSender(RMxBridgeManager* p0);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe RMxMessageSender* GetAsyncMessageSender(RMxBridgeManager* p0);

	/// <summary>
	/// Closes a registry key handle opened through RegOpenKeyExW. Each key that opens successfully
	/// needs exactly one matching close.
	/// </summary>
	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int RegCloseKey(HKEY__* p0);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern int __CxxQueryExceptionSize();

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int __CxxDetectRethrow(void* p0);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void _CxxThrowException(void* p0, _s__ThrowInfo* p1);

	/// <summary>
	/// p4 receives the opened key. That key must later be passed to RegCloseKey.
	/// </summary>
	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int RegOpenKeyExW(HKEY__* p0, char* p1, uint p2, uint p3, HKEY__** p4);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void __CxxUnregisterExceptionObject(void* p0, int p1);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe RMxBridgeManager* GetBridgeManager();

	/// <summary>
	/// Each WriteToSender overload takes an RMxMessageSender* and returns one. The C# type of the
	/// second argument picks the native entry point, so an argument has to have exactly the
	/// intended type. For example, an enum must be cast for WriteEnumToSender, or passed as
	/// RMxMessageEnum for this overload.
	/// </summary>
	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe RMxMessageSender* WriteToSender(RMxMessageSender* p0, RMxMessageEnum p1);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe RMxMessageSender* WriteToSender(RMxMessageSender* p0, RMxMessageSender.VirtualEnter* p1);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe RMxMessageSender* WriteToSender(RMxMessageSender* p0, char* p1);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe RMxMessageSender* WriteToSender(RMxMessageSender* p0, int p1);

	/// <summary>
	/// MarshalAs U1 passes the bool as one byte rather than the four-byte default, matching a
	/// native bool parameter. Every other U1 bool parameter and return in this class works the same
	/// way.
	/// </summary>
	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe RMxMessageSender* WriteToSender(RMxMessageSender* p0, [MarshalAs(UnmanagedType.U1)] bool p1);

	/// <summary>
	/// The one-byte native bool result is widened to a managed bool by the U1 return marshalling.
	/// </summary>
	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool SendFromSender(RMxMessageSender* p0);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe std.i* GetReplyString(RMxMessageSender* p0, std.i* p1);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);

	/// <summary>
	/// Windows registry query. p5 is in/out: on entry it holds the buffer size in bytes, and on
	/// return it holds the byte count of the value.
	/// </summary>
	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int RegQueryValueExW(HKEY__* p0, char* p1, uint* p2, uint* p3, byte* p4, uint* p5);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int __CxxRegisterExceptionObject(void* p0, void* p1);

	/// <summary>
	/// Copies p2 bytes from p1 to p0, and the two ranges may overlap. It returns p0.
	/// </summary>
	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void* memmove(void* p0, void* p1, ulong p2);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void RaiseLengthError(sbyte* p0);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void RaiseRangeError(sbyte* p0);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe std.exception* ConstructException(std.exception* p0, std.exception* p1);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe std.exception* ConstructException(std.exception* p0, sbyte** p1);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void DestroyException(std.exception* p0);

	/// <summary>
	/// Returns a heap copy of the wide string. That copy belongs to the caller and must be released
	/// with free.
	/// </summary>
	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe char* _wcsdup(char* p0);

	/// <summary>
	/// p1 is the size of the destination p0 in characters, including room for the terminator.
	/// </summary>
	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int wcscpy_s(char* p0, ulong p1, char* p2);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int GetDeviceCaps(HDC__* p0, int p1);

	/// <summary>
	/// A device context obtained here must be handed back with ReleaseDC for the same window.
	/// ReadScreenDpi follows that pairing.
	/// </summary>
	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe HDC__* GetDC(HWND__* p0);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int ReleaseDC(HWND__* p0, HDC__* p1);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe HWND__* GetDesktopWindow();

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void free(void* p0);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void OrphanIterators(std._Container_base0* p0);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe RMxMessageReceiver* GetDispatcherReceiver(RMxMessageDispatcher* p0);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe RMxMessageDispatcher* ConstructDispatcher(RMxMessageDispatcher* p0, RMxMessageDispatcher* p1);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe RMxMessageDispatcher* AssignDispatcher(RMxMessageDispatcher* p0, RMxMessageDispatcher* p1);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe RMxMessageDispatcher* ConstructDispatcher(RMxMessageDispatcher* p0);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void DestroyDispatcher(RMxMessageDispatcher* p0);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void DeleteArray(void* p0);

	/// <summary>
	/// The WriteToReceiver overloads mirror WriteToSender on the receiving side, again chosen by
	/// the exact C# type of the second argument.
	/// </summary>
	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe RMxMessageReceiver* WriteToReceiver(RMxMessageReceiver* p0, std.ac* p1);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe RMxMessageReceiver* WriteToReceiver(RMxMessageReceiver* p0, std.ab* p1);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe RMxMessageReceiver* WriteToReceiver(RMxMessageReceiver* p0, std.i* p1);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe RMxMessageReceiver* WriteToReceiver(RMxMessageReceiver* p0, char* p1);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe RMxMessageReceiver* WriteToReceiver(RMxMessageReceiver* p0, void* p1);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe RMxMessageReceiver* WriteToReceiver(RMxMessageReceiver* p0, int p1);

	/// <summary>
	/// Enum values travel as int through this separate entry point, so they do not go through the
	/// plain int overload above.
	/// </summary>
	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe RMxMessageReceiver* WriteEnumToReceiver(RMxMessageReceiver* p0, int p1);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe RMxMessageReceiver* WriteToReceiver(RMxMessageReceiver* p0, [MarshalAs(UnmanagedType.U1)] bool p1);

	/// <summary>
	/// ReadFromReceiver overloads write into the caller's storage through the pointer argument. The
	/// pointed-to type selects which native reader runs.
	/// </summary>
	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe RMxMessageReceiver* ReadFromReceiver(RMxMessageReceiver* p0, std.ad* p1);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe RMxMessageReceiver* ReadFromReceiver(RMxMessageReceiver* p0, std.ab* p1);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe RMxMessageReceiver* ReadFromReceiver(RMxMessageReceiver* p0, std.i* p1);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe RMxMessageReceiver* ReadFromReceiver(RMxMessageReceiver* p0, void** p1);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe RMxMessageReceiver* ReadFromReceiver(RMxMessageReceiver* p0, int* p1);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe RMxMessageReceiver* ReadEnumFromReceiver(RMxMessageReceiver* p0, int* p1);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe RMxMessageReceiver* ReadFromReceiver(RMxMessageReceiver* p0, bool* p1);

	/// <summary>
	/// p1 is an element count, and p2 points at caller storage for the values read.
	/// </summary>
	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe RMxMessageReceiver* ReadArrayFromReceiver(RMxMessageReceiver* p0, int p1, char** p2);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe RMxMessageReceiver* ReadArrayFromReceiver(RMxMessageReceiver* p0, int p1, bool* p2);

	/// <summary>
	/// Tells whether the receiver has been fully consumed, returned as a one-byte bool.
	/// </summary>
	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool IsReceiverComplete(RMxMessageReceiver* p0);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int GetClientRect(HWND__* p0, tagRECT* p1);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int DeleteObject(void* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void* NewArray(ulong p0);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int _wcsicmp(char* p0, char* p1);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe RMxIDocMessages* ConstructDocMessages(RMxIDocMessages* p0);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void DestroyDocMessages(RMxIDocMessages* p0);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe RMxIProgressiveTooltip* ConstructProgressiveTooltip(RMxIProgressiveTooltip* p0);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void DestroyProgressiveTooltip(RMxIProgressiveTooltip* p0);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe RMxComboAdapter* ConstructComboAdapter(RMxComboAdapter* p0);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void DestroyComboAdapter(RMxComboAdapter* p0);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe RMxMessageSender* WriteToSender(RMxMessageSender* p0, std.ab* p1);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe RMxMessageSender* WriteToSender(RMxMessageSender* p0, void* p1);

	/// <summary>
	/// Sender-side counterpart of WriteEnumToReceiver, so enums sent through a sender also avoid
	/// the int overload.
	/// </summary>
	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe RMxMessageSender* WriteEnumToSender(RMxMessageSender* p0, int p1);

	/// <summary>
	/// ReadFromSender overloads read reply data back out of a sender into caller storage. The
	/// pointer type selects the reader.
	/// </summary>
	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe RMxMessageSender* ReadFromSender(RMxMessageSender* p0, std.ac* p1);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe RMxMessageSender* ReadFromSender(RMxMessageSender* p0, std.ad* p1);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe RMxMessageSender* ReadFromSender(RMxMessageSender* p0, std.ab* p1);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe RMxMessageSender* ReadFromSender(RMxMessageSender* p0, std.ba* p1);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe RMxMessageSender* ReadFromSender(RMxMessageSender* p0, std.i* p1);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe RMxMessageSender* ReadFromSender(RMxMessageSender* p0, void** p1);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe RMxMessageSender* ReadFromSender(RMxMessageSender* p0, int* p1);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe RMxMessageSender* ReadFromSender(RMxMessageSender* p0, bool* p1);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int GetSenderResult(RMxMessageSender* p0);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void* GetSenderPointer(RMxMessageSender* p0);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe RMxITutorialDocMessages* ConstructTutorialDocMessages(RMxITutorialDocMessages* p0);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void DestroyTutorialDocMessages(RMxITutorialDocMessages* p0);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe char* lstrcpyW(char* p0, char* p1);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int GetWindowRect(HWND__* p0, tagRECT* p1);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int IsChild(HWND__* p0, HWND__* p1);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe HWND__* GetFocus();

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe HWND__* SetParent(HWND__* p0, HWND__* p1);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int lstrlenW(char* p0);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int SetWindowPos(HWND__* p0, HWND__* p1, int p2, int p3, int p4, int p5, uint p6);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int MapWindowPoints(HWND__* p0, HWND__* p1, tagPOINT* p2, uint p3);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void RegisterDispatcher(RMxBridgeManager* p0, RMxMessageDispatcher* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void* _getFiberPtrId();

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void _amsg_exit(int p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void __security_init_cookie();

	/// <summary>
	/// Suspends the calling thread for p0 milliseconds.
	/// </summary>
	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void Sleep(uint p0);

	/// <summary>
	/// Called from DomainExitCallback. That path only reaches it when qw is set, and afterwards
	/// native startup state goes back to uninitialized.
	/// </summary>
	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void _cexit();

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void terminate();

	/// <summary>
	/// Builds the process-wide InfoCenter host at most once. The outer block is 8 bytes and holds
	/// only a pointer to an 8-byte implementation block, which sd constructs. If either step
	/// throws, the matching allocation is deleted in a finally block, because its constructed flag
	/// was never set. bt is assigned only after everything succeeded, so a failed call leaves bt
	/// null and a later call tries again.
	/// </summary>
	internal unsafe static void CreateInfoCenterHost(HWND__* hParent, [MarshalAs(UnmanagedType.U1)] bool bShowInfoCenterHelpOnly)
	{
		// A host already exists, so the arguments of this call, including a different parent
		// window, are ignored.
		if (bt != null)
		{
			return;
		}
		InfoCenterHost* host = (InfoCenterHost*)@new(8uL);
		// Stays false if anything below throws. The finally block then deletes the raw host
		// allocation, which would otherwise leak.
		bool hostConstructed = false;
		InfoCenterHost* createdHost;
		try
		{
			// @new may return null. In that case no implementation is built and bt ends up null.
			if (host != null)
			{
				InfoCenterHostImp* imp = (InfoCenterHostImp*)@new(8uL);
				bool impConstructed = false;
				InfoCenterHostImp* createdImp;
				try
				{
					if (imp != null)
					{
						// Construction happens in the block that was already allocated, and the
						// pointer returned by sd is the one stored into the host.
						createdImp = sd(imp, hParent, bShowInfoCenterHelpOnly);
					}
					else
					{
						createdImp = null;
					}
					// Set only once sd has returned, so an exception from sd frees imp in the
					// finally block below.
					impConstructed = true;
				}
				finally
				{
					if (!impConstructed)
					{
						delete(imp);
					}
				}
				*(InfoCenterHostImp**)host = createdImp;
				createdHost = host;
			}
			else
			{
				createdHost = null;
			}
			hostConstructed = true;
		}
		finally
		{
			if (!hostConstructed)
			{
				delete(host);
			}
		}
		// Publishing happens last, so GetInfoCenterHost never returns a partly built host.
		bt = createdHost;
	}

	internal unsafe static InfoCenterHost* GetInfoCenterHost()
	{
		return bt;
	}

	/// <summary>
	/// Runs the same inner construction as CreateInfoCenterHost, but on a host block the caller
	/// supplies. It neither reads nor writes bt.
	/// </summary>
	internal unsafe static InfoCenterHost* InfoCenterHostConstruct(InfoCenterHost* host, HWND__* hParent, [MarshalAs(UnmanagedType.U1)] bool bShowInfoCenterHelpOnly)
	{
		InfoCenterHostImp* imp = (InfoCenterHostImp*)@new(8uL);
		bool impConstructed = false;
		InfoCenterHostImp* createdImp;
		try
		{
			if (imp != null)
			{
				createdImp = sd(imp, hParent, bShowInfoCenterHelpOnly);
			}
			else
			{
				createdImp = null;
			}
			impConstructed = true;
		}
		finally
		{
			if (!impConstructed)
			{
				delete(imp);
			}
		}
		*(InfoCenterHostImp**)host = createdImp;
		return host;
	}

	/// <summary>
	/// Unhooks the ComponentManager event handlers before freeing the implementation, so no event
	/// can be raised into freed memory. It then nulls the slot, which turns the null-checking
	/// wrappers below into no-ops. A second call finds null and only writes null again.
	/// </summary>
	internal unsafe static void InfoCenterHostDestroy(InfoCenterHost* host)
	{
		InfoCenterHostImp* imp = *(InfoCenterHostImp**)host;
		if (imp != null)
		{
			ImpUnhookEvents(imp);
			delete(imp);
		}
		*(InfoCenterHostImp**)host = null;
	}

	/// <summary>
	/// Reads the slot without a null check. ImpGetToolbarWindow ignores the value anyway and reads
	/// ComponentManager.InfoCenterToolBarHost.
	/// </summary>
	internal unsafe static HWND__* InfoCenterHostGetToolbarWindow(InfoCenterHost* host)
	{
		return ImpGetToolbarWindow(*(InfoCenterHostImp**)host);
	}

	internal unsafe static void InfoCenterHostSetAppWindow(InfoCenterHost* host, HWND__* hAppWindow)
	{
		ImpSetAppWindow(*(InfoCenterHostImp**)host, hAppWindow);
	}

	/// <summary>
	/// Does nothing when the implementation slot is null, for example after InfoCenterHostDestroy.
	/// </summary>
	internal unsafe static void InfoCenterHostSetIcon(InfoCenterHost* host, HICON__* hicon)
	{
		InfoCenterHostImp* imp = *(InfoCenterHostImp**)host;
		if (imp != null)
		{
			ImpSetIcon(imp, hicon);
		}
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool InfoCenterHostKeepFocus(InfoCenterHost* host)
	{
		return ImpKeepFocus(*(InfoCenterHostImp**)host);
	}

	internal unsafe static void InfoCenterHostInitializeHelp(InfoCenterHost* host)
	{
		ImpInitializeHelp(*(InfoCenterHostImp**)host);
	}

	/// <summary>
	/// Passes the key through unchanged to sl, together with the stored implementation pointer.
	/// </summary>
	internal unsafe static void InfoCenterHostShowBalloon(InfoCenterHost* host, std.i* strBalloonKey)
	{
		sl(*(InfoCenterHostImp**)host, strBalloonKey);
	}

	/// <summary>
	/// Passes the title and message through unchanged to sn, together with the stored
	/// implementation pointer.
	/// </summary>
	internal unsafe static void InfoCenterHostShowBalloonMessage(InfoCenterHost* host, std.i* strBalloonTitle, std.i* strBalloonMessage)
	{
		sn(*(InfoCenterHostImp**)host, strBalloonTitle, strBalloonMessage);
	}

	internal unsafe static void InfoCenterHostToggleDidYouKnow(InfoCenterHost* host)
	{
		ImpToggleDidYouKnow(*(InfoCenterHostImp**)host);
	}

	/// <summary>
	/// Does nothing when the implementation slot is null; otherwise it forwards to so.
	/// </summary>
	internal unsafe static void InfoCenterHostSetDocTitle(InfoCenterHost* host, std.i* strDocTitle)
	{
		InfoCenterHostImp* imp = *(InfoCenterHostImp**)host;
		if (imp != null)
		{
			so(imp, strDocTitle);
		}
	}

	internal unsafe static void InfoCenterHostSaveSettings(InfoCenterHost* host)
	{
		InfoCenterHostImp* imp = *(InfoCenterHostImp**)host;
		if (imp != null)
		{
			ImpSaveSettings(imp);
		}
	}

	internal unsafe static void InfoCenterHostSetLowResource(InfoCenterHost* host, [MarshalAs(UnmanagedType.U1)] bool bLow)
	{
		InfoCenterHostImp* imp = *(InfoCenterHostImp**)host;
		if (imp != null)
		{
			ImpSetLowResource(imp, bLow);
		}
	}

	/// <summary>
	/// Returns -1 when no implementation is present, and otherwise whatever sr returns. For
	/// example, after InfoCenterHostDestroy this yields -1.
	/// </summary>
	internal unsafe static int InfoCenterHostQuery(InfoCenterHost* host)
	{
		int result = -1;
		InfoCenterHostImp* imp = *(InfoCenterHostImp**)host;
		if (imp != null)
		{
			result = sr(imp);
		}
		return result;
	}

	/// <summary>
	/// Removes the three handlers that were attached to ComponentManager objects. Removal works
	/// with freshly created delegates because C# delegates compare equal when they refer to the
	/// same static method. Each object is skipped if ComponentManager returns null for it. The
	/// palette manager is also disposed after its handler is removed.
	/// </summary>
	internal unsafe static void ImpUnhookEvents(InfoCenterHostImp* imp)
	{
		PaletteMgr paletteManager = ComponentManager.InfoCenterPaletteManager;
		if (paletteManager != null)
		{
			paletteManager.HelpClicked -= new EventHandler<HelpEventArgs>(st);
			((IDisposable)paletteManager).Dispose();
		}
		RibbonMenuButton helpButton = ComponentManager.HelpButton;
		if (helpButton != null)
		{
			((RibbonListButton)helpButton).DropDownOpened -= new EventHandler<EventArgs>(ss);
		}
		InfoToolbar toolbar = ComponentManager.InfoCenterToolBar;
		if (toolbar != null)
		{
			toolbar.InfoToolbarControlClicked -= new EventHandler<InfoToolbarItemEventArgs>(sw);
		}
	}

	/// <summary>
	/// The imp argument is not used. The window comes from the toolbar host in ComponentManager,
	/// and its IntPtr handle is reinterpreted as an HWND.
	/// </summary>
	internal unsafe static HWND__* ImpGetToolbarWindow(InfoCenterHostImp* imp)
	{
		IntPtr handle = ComponentManager.InfoCenterToolBarHost.Handle;
		return (HWND__*)handle.ToPointer();
	}

	/// <summary>
	/// Stores the native window handle as an IntPtr on ComponentManager. The imp argument is not
	/// used.
	/// </summary>
	internal unsafe static void ImpSetAppWindow(InfoCenterHostImp* imp, HWND__* hAppWindow)
	{
		ComponentManager.ApplicationWindow = (IntPtr)(void*)hAppWindow;
	}

	/// <summary>
	/// Icon.FromHandle wraps the existing icon handle without taking ownership, so the caller stays
	/// responsible for destroying hicon.
	/// </summary>
	internal unsafe static void ImpSetIcon(InfoCenterHostImp* imp, HICON__* hicon)
	{
		TaskDialog.DefaultWindowIcon = System.Drawing.Icon.FromHandle((IntPtr)(void*)hicon);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ImpKeepFocus(InfoCenterHostImp* imp)
	{
		InfoToolbar toolbar = ComponentManager.InfoCenterToolBar;
		if (toolbar != null)
		{
			return toolbar.KeepFocus;
		}
		return false;
	}

	internal unsafe static void ImpInitializeHelp(InfoCenterHostImp* imp)
	{
		InvUtil.InitializeHelp();
	}

	/// <summary>
	/// Writes the palette configuration to the registry only when a palette manager exists;
	/// otherwise it does nothing.
	/// </summary>
	internal unsafe static void ImpSaveSettings(InfoCenterHostImp* imp)
	{
		PaletteMgr paletteManager = ComponentManager.InfoCenterPaletteManager;
		if (paletteManager != null)
		{
			paletteManager.Configuration.SaveToRegistry();
		}
	}

	/// <summary>
	/// Reads and flips the flag in one step: true becomes false and false becomes true. Two calls
	/// restore the original value.
	/// </summary>
	internal unsafe static void ImpToggleDidYouKnow(InfoCenterHostImp* imp)
	{
		PaletteMgr paletteManager = ComponentManager.InfoCenterPaletteManager;
		if (paletteManager != null)
		{
			bool isEnabledDidYouKnowBalloons = !paletteManager.Configuration.IsEnabledDidYouKnowBalloons;
			paletteManager.Configuration.IsEnabledDidYouKnowBalloons = isEnabledDidYouKnowBalloons;
		}
	}

	/// <summary>
	/// Acts only while a palette manager exists and reports Initialized as false. Once it is
	/// initialized, calls have no effect.
	/// </summary>
	internal unsafe static void ImpSetLowResource(InfoCenterHostImp* imp, [MarshalAs(UnmanagedType.U1)] bool bLow)
	{
		PaletteMgr paletteManager = ComponentManager.InfoCenterPaletteManager;
		if (paletteManager != null && !paletteManager.Initialized)
		{
			InfoToolbar toolbar = ComponentManager.InfoCenterToolBar;
			if (toolbar != null)
			{
				// Every toolbar item except the help button gets IsEnabled = !bLow. For example,
				// with items [A, Help, B] and bLow true, A and B are disabled and Help keeps its
				// state.
				int count = toolbar.Source.Items.Count;
				for (int i = 0; i < count; i++)
				{
					if ((object)toolbar.Source.Items[i] != ComponentManager.HelpButton)
					{
						toolbar.Source.Items[i].IsEnabled = !bLow;
					}
				}
			}
		}
	}

	internal static void InitializeScreenDpi()
	{
		ReadScreenDpi();
	}

	internal static long PointerToInt64(nint src)
	{
		return (long)((IntPtr)src);
	}

	/// <summary>
	/// Both values are set to 96 first, so if GetDC fails they stay at 96. Each GetDeviceCaps
	/// result of 0 is also replaced by 96. For example, a result of 144 is kept, while 0 becomes
	/// 96. ReleaseDC is passed a fresh GetDesktopWindow result, which is the same window the DC
	/// came from.
	/// </summary>
	internal unsafe static void ReadScreenDpi()
	{
		dk = 96;
		dj = 96;
		HDC__* dc = GetDC(GetDesktopWindow());
		if (dc != null)
		{
			dk = GetDeviceCaps(dc, 88);
			dk = dk != 0 ? dk : 96;
			dj = GetDeviceCaps(dc, 90);
			dj = dj != 0 ? dj : 96;
			ReleaseDC(GetDesktopWindow(), dc);
		}
	}

	/// <summary>
	/// Unpacks a Win32 COLORREF with red in the low byte. For example, 0x00332211 gives R=0x11,
	/// G=0x22 (via the ushort cast and &gt;&gt; 8) and B=0x33. Bits above 23 are dropped, and alpha
	/// is always opaque.
	/// </summary>
	internal static Color ColorFromColorRef(uint crRef)
	{
		return Color.FromRgb((byte)crRef, (byte)((ushort)crRef >> 8), (byte)(crRef >> 16));
	}

	/// <summary>
	/// The count is the first 32-bit int of the struct, read directly. No other layout is checked.
	/// </summary>
	internal unsafe static int StringArrayCount(WpfHost.IOPxUtil.StringArray* array)
	{
		return *(int*)array;
	}

	/// <summary>
	/// Empty body: neither pointer is freed or changed.
	/// </summary>
	internal unsafe static void delete(void* pointer, void* place)
	{
	}

	/// <summary>
	/// The messages argument is not used; the map comes from ua.
	/// </summary>
	internal unsafe static RM_MSGMAP* GetAppMessagesMap(WHxAppMessages* messages)
	{
		return ua();
	}

	/// <summary>
	/// The stored data pointer sits 8 bytes past the start of its allocation, so the block is freed
	/// from pointer - 8. For example, data at 0x1008 frees the block at 0x1000. The pointer must
	/// come from an allocation with that 8-byte prefix. The stored field is not cleared afterwards.
	/// </summary>
	internal unsafe static void ReleaseCountedBuffer(std.ac* buffer)
	{
		void* pointer = *(void**)buffer;
		if (pointer != null)
		{
			delete((byte*)pointer - 8);
		}
	}

	/// <summary>
	/// Same release rule as the std.ac overload: free from 8 bytes before the stored data pointer,
	/// and skip a null pointer.
	/// </summary>
	internal unsafe static void ReleaseCountedBuffer(std.ab* buffer)
	{
		void* pointer = *(void**)buffer;
		if (pointer != null)
		{
			delete((byte*)pointer - 8);
		}
	}

	/// <summary>
	/// The WHxAppMessagesImpl argument is not used here or in the next two methods; each answers
	/// from a static service or from window focus.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool AppIsProgressiveTooltipOpen(WHxAppMessagesImpl* messages)
	{
		return ProgressiveTooltipService.IsProgressiveToolTipOpened();
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool AppIsProgressiveToolclipOpen(WHxAppMessagesImpl* messages)
	{
		return ProgressiveTooltipService.IsProgressiveToolClipOpened();
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool AppRibbonHasFocus(WHxAppMessagesImpl* messages)
	{
		return RibbonHasFocus();
	}

	/// <summary>
	/// The App* InfoCenter forwarders all do nothing when no host has been created yet, instead of
	/// dereferencing a null host.
	/// </summary>
	internal unsafe static void AppShowBalloon(WHxAppMessagesImpl* messages, std.i* strBalloonKey)
	{
		if (GetInfoCenterHost() != null)
		{
			InfoCenterHostShowBalloon(GetInfoCenterHost(), strBalloonKey);
		}
	}

	internal unsafe static void AppShowBalloonMessage(WHxAppMessagesImpl* messages, std.i* strBalloonTitle, std.i* strBalloonMessage)
	{
		if (GetInfoCenterHost() != null)
		{
			InfoCenterHostShowBalloonMessage(GetInfoCenterHost(), strBalloonTitle, strBalloonMessage);
		}
	}

	internal unsafe static void AppSetDocTitle(WHxAppMessagesImpl* messages, std.i* strDocTitle)
	{
		if (GetInfoCenterHost() != null)
		{
			InfoCenterHostSetDocTitle(GetInfoCenterHost(), strDocTitle);
		}
	}

	internal unsafe static void AppSaveInfoCenterSettings(WHxAppMessagesImpl* messages)
	{
		if (GetInfoCenterHost() != null)
		{
			InfoCenterHostSaveSettings(GetInfoCenterHost());
		}
	}

	/// <summary>
	/// Returns -1 both when no host exists and when the host has no implementation, because
	/// InfoCenterHostQuery also falls back to -1.
	/// </summary>
	internal unsafe static int AppQueryInfoCenter(WHxAppMessagesImpl* messages)
	{
		int result = -1;
		if (GetInfoCenterHost() != null)
		{
			result = InfoCenterHostQuery(GetInfoCenterHost());
		}
		return result;
	}

	/// <summary>
	/// Handle protocol shared by every *HandleInit/Set/Get/Free group here. Init allocates a normal
	/// GCHandle with a null target and writes its IntPtr value into the struct's first 8 bytes. Set
	/// replaces the target, Get casts the target back, and Free releases the handle and zeroes the
	/// field. While the handle is allocated, its target is kept alive by the GC even though only
	/// native memory refers to it.
	/// </summary>
	[DebuggerStepThrough]
	[SecuritySafeCritical]
	internal unsafe static an* CommonPageHandleInit(an* handle)
	{
		IntPtr value = (nint)GCHandle.Alloc(null);
		*(long*)handle = (long)((void*)value);
		return handle;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static void CommonPageHandleFree(an* handle)
	{
		// The field is zeroed after Free, so a later Get converts IntPtr.Zero to a GCHandle, and
		// that conversion throws InvalidOperationException instead of reading a released slot.
		IntPtr pointer = new IntPtr(*(long*)handle);
		((GCHandle)pointer).Free();
		*(long*)handle = 0L;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static an* CommonPageHandleSet(an* handle, CommonPage target)
	{
		// Only the target changes; the handle value stored in native memory stays the same, so
		// native copies of it remain valid.
		IntPtr pointer = new IntPtr(*(long*)handle);
		GCHandle gcHandle = (GCHandle)pointer;
		gcHandle.Target = target;
		return handle;
	}

	[SecuritySafeCritical]
	internal unsafe static CommonPage CommonPageHandleGet(an* handle)
	{
		// The cast throws InvalidCastException if the target was set to something other than a
		// CommonPage. A null target returns null.
		IntPtr pointer = new IntPtr(*(long*)handle);
		return (CommonPage)((GCHandle)pointer).Target;
	}

	/// <summary>
	/// Same Init/Set/Get/Free protocol as the CommonPage handle, holding an APISupport object.
	/// </summary>
	[SecuritySafeCritical]
	[DebuggerStepThrough]
	internal unsafe static ao* ApiSupportHandleInit(ao* handle)
	{
		IntPtr value = (nint)GCHandle.Alloc(null);
		*(long*)handle = (long)((void*)value);
		return handle;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static void ApiSupportHandleFree(ao* handle)
	{
		IntPtr pointer = new IntPtr(*(long*)handle);
		((GCHandle)pointer).Free();
		*(long*)handle = 0L;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static ao* ApiSupportHandleSet(ao* handle, APISupport target)
	{
		IntPtr pointer = new IntPtr(*(long*)handle);
		GCHandle gcHandle = (GCHandle)pointer;
		gcHandle.Target = target;
		return handle;
	}

	[SecuritySafeCritical]
	internal unsafe static APISupport ApiSupportHandleGet(ao* handle)
	{
		IntPtr pointer = new IntPtr(*(long*)handle);
		return (APISupport)((GCHandle)pointer).Target;
	}

	/// <summary>
	/// Same handle protocol, holding the DocTabBar object.
	/// </summary>
	[SecuritySafeCritical]
	[DebuggerStepThrough]
	internal unsafe static at* DocTabBarHandleInit(at* handle)
	{
		IntPtr value = (nint)GCHandle.Alloc(null);
		*(long*)handle = (long)((void*)value);
		return handle;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void DocTabBarHandleFree(at* handle)
	{
		IntPtr pointer = new IntPtr(*(long*)handle);
		((GCHandle)pointer).Free();
		*(long*)handle = 0L;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static at* DocTabBarHandleSet(at* handle, DocTabBar target)
	{
		IntPtr pointer = new IntPtr(*(long*)handle);
		GCHandle gcHandle = (GCHandle)pointer;
		gcHandle.Target = target;
		return handle;
	}

	[SecuritySafeCritical]
	internal unsafe static DocTabBar DocTabBarHandleGet(at* handle)
	{
		IntPtr pointer = new IntPtr(*(long*)handle);
		return (DocTabBar)((GCHandle)pointer).Target;
	}

	/// <summary>
	/// The tooltip pointer is not used. Both wide strings are converted with th before the service
	/// call.
	/// </summary>
	internal unsafe static void TooltipShow(WHxProgressiveTooltip* tooltip, char* strContentXamlFile, char* strContentKey)
	{
		string contentXamlFile = th(strContentXamlFile);
		string contentKey = th(strContentKey);
		ProgressiveTooltipService.Show(contentXamlFile, contentKey);
	}

	internal unsafe static void TooltipClose(WHxProgressiveTooltip* tooltip, [MarshalAs(UnmanagedType.U1)] bool bImmediately)
	{
		ProgressiveTooltipService.Close(bImmediately);
	}

	/// <summary>
	/// Fills all six outputs from ProgressiveTooltipService. Argument false reads the primary
	/// tooltip settings and true the secondary ones. For example, iSecondaryDelay comes from
	/// GetToolTipDelay(true).
	/// </summary>
	internal unsafe static void TooltipGetOptions(WHxProgressiveTooltip* tooltip, bool* bEnableTips, bool* bEnableToolclips, int* iInitialDelay, bool* bShowSecondary, int* iSecondaryDelay, bool* bShowDocTabTips)
	{
		*bEnableTips = ProgressiveTooltipService.GetShowToolTips(false);
		*bEnableToolclips = ProgressiveTooltipService.IsVideoToolClipEnabled;
		*iInitialDelay = ProgressiveTooltipService.GetToolTipDelay(false);
		*bShowSecondary = ProgressiveTooltipService.GetShowToolTips(true);
		*iSecondaryDelay = ProgressiveTooltipService.GetToolTipDelay(true);
		*bShowDocTabTips = ProgressiveTooltipService.GetShowDocTabTooltips();
	}

	/// <summary>
	/// Writes the same six settings back, with the same false/true split as TooltipGetOptions, so
	/// the values read there can be passed back here unchanged.
	/// </summary>
	internal unsafe static void TooltipSetOptions(WHxProgressiveTooltip* tooltip, [MarshalAs(UnmanagedType.U1)] bool bEnableTips, [MarshalAs(UnmanagedType.U1)] bool bEnableToolclips, int iInitialDelay, [MarshalAs(UnmanagedType.U1)] bool bShowSecondary, int iSecondaryDelay, [MarshalAs(UnmanagedType.U1)] bool bShowDocTabTips)
	{
		ProgressiveTooltipService.SetShowToolTips(false, bEnableTips);
		ProgressiveTooltipService.SetToolTipDelay(false, iInitialDelay);
		ProgressiveTooltipService.SetShowToolTips(true, bShowSecondary);
		ProgressiveTooltipService.SetToolTipDelay(true, iSecondaryDelay);
		ProgressiveTooltipService.IsVideoToolClipEnabled = bEnableToolclips;
		ProgressiveTooltipService.SetShowDocTabToolTips(bShowDocTabTips);
	}

	/// <summary>
	/// The bitmap handle travels as a pointer-sized integer through PointerToInt64, so on a 64-bit
	/// process its value is unchanged. All four strings go through th.
	/// </summary>
	internal unsafe static void TooltipSetProperties(WHxProgressiveTooltip* tooltip, char* lpstrTitle, char* lpstrContent, char* lpstrShortcut, char* lpstrExpandedContent, HBITMAP__* hExpandedImage)
	{
		string title = th(lpstrTitle);
		string content = th(lpstrContent);
		string shortcut = th(lpstrShortcut);
		string expandedContent = th(lpstrExpandedContent);
		nint expandedImage = (nint)PointerToInt64((nint)hExpandedImage);
		ProgressiveTooltipService.SetToolTipProperties(title, content, shortcut, expandedContent, expandedImage);
	}

	/// <summary>
	/// Same as TooltipSetProperties, except the expanded image is given as a URI string instead of
	/// a bitmap handle.
	/// </summary>
	internal unsafe static void TooltipSetPropertiesUri(WHxProgressiveTooltip* tooltip, char* lpstrTitle, char* lpstrContent, char* lpstrShortcut, char* lpstrExpandedContent, char* lpstrExpandedImageUri)
	{
		string title = th(lpstrTitle);
		string content = th(lpstrContent);
		string shortcut = th(lpstrShortcut);
		string expandedContent = th(lpstrExpandedContent);
		string expandedImageUri = th(lpstrExpandedImageUri);
		ProgressiveTooltipService.SetToolTipPropertiesUri(title, content, shortcut, expandedContent, expandedImageUri);
	}

	/// <summary>
	/// Same handle protocol, holding an ITutorialDocMessages object.
	/// </summary>
	[DebuggerStepThrough]
	[SecuritySafeCritical]
	internal unsafe static bf* TutorialDocMessagesHandleInit(bf* handle)
	{
		IntPtr value = (nint)GCHandle.Alloc(null);
		*(long*)handle = (long)((void*)value);
		return handle;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void TutorialDocMessagesHandleFree(bf* handle)
	{
		IntPtr pointer = new IntPtr(*(long*)handle);
		((GCHandle)pointer).Free();
		*(long*)handle = 0L;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static bf* TutorialDocMessagesHandleSet(bf* handle, ITutorialDocMessages target)
	{
		IntPtr pointer = new IntPtr(*(long*)handle);
		GCHandle gcHandle = (GCHandle)pointer;
		gcHandle.Target = target;
		return handle;
	}

	[SecuritySafeCritical]
	internal unsafe static ITutorialDocMessages TutorialDocMessagesHandleGet(bf* handle)
	{
		IntPtr pointer = new IntPtr(*(long*)handle);
		return (ITutorialDocMessages)((GCHandle)pointer).Target;
	}

	/// <summary>
	/// Deletes the pointer held in the owner's first field but leaves that field unchanged, so
	/// calling it twice on the same owner deletes the same pointer twice.
	/// </summary>
	internal unsafe static void DeleteOwnedPointer(std.bk* owner)
	{
		delete(*(void**)owner);
	}

	/// <summary>
	/// The Host* methods read the WpfHost's first field as its WpfHostImpl pointer and forward to
	/// the matching Impl* method, which reads that impl's CommonPage handle.
	/// </summary>
	internal unsafe static void HostInitializeRibbonContent(WpfHost.WpfHost* host, char* pstrCustomString)
	{
		ImplInitializeRibbonContent(*(WpfHost.WpfHostImpl**)host, pstrCustomString);
	}

	/// <summary>
	/// Only the message is passed on to ajl; the host is not used.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool HostPreTranslateMessage(WpfHost.WpfHost* host, tagMSG* msg)
	{
		return ajl(msg);
	}

	internal unsafe static void HostInitUIPreferences(WpfHost.WpfHost* host, [MarshalAs(UnmanagedType.U1)] bool bRibbonTruncated, int iUndockedX, int iUndockedY, int dockState, int dockPos)
	{
		ImplInitUIPreferences(*(WpfHost.WpfHostImpl**)host, bRibbonTruncated, iUndockedX, iUndockedY, dockState, dockPos);
	}

	internal unsafe static void HostSetHelpFile(WpfHost.WpfHost* host, char* helpFile)
	{
		ImplSetHelpFile(*(WpfHost.WpfHostImpl**)host, helpFile);
	}

	internal unsafe static void HostSetColorTheme(WpfHost.WpfHost* host, int theme)
	{
		ImplSetColorTheme(*(WpfHost.WpfHostImpl**)host, theme);
	}

	internal unsafe static int HostGetRibbonWidth(WpfHost.WpfHost* host)
	{
		return aio(*(WpfHost.WpfHostImpl**)host);
	}

	internal unsafe static int HostGetRibbonHeight(WpfHost.WpfHost* host)
	{
		return aip(*(WpfHost.WpfHostImpl**)host);
	}

	/// <summary>
	/// After aiq, the ribbon source window is set to the new size directly. The origin is fixed at
	/// 0,0, so only width and height take effect.
	/// </summary>
	internal unsafe static void HostResizeRibbon(WpfHost.WpfHost* host, int width, int height, int dockState)
	{
		aiq(*(WpfHost.WpfHostImpl**)host, width, height, dockState);
		IntPtr handle = Globals.MyRibbonSource.Handle;
		SetWindowPos((HWND__*)handle.ToPointer(), null, 0, 0, width, height, 4u);
	}

	internal unsafe static void HostRestoreRibbon(WpfHost.WpfHost* host)
	{
		ImplRestoreRibbon(*(WpfHost.WpfHostImpl**)host);
	}

	/// <summary>
	/// The host is not used. The ribbon comes from Globals, and the call does nothing when Globals
	/// returns null.
	/// </summary>
	internal unsafe static void HostSetRibbonVisible(WpfHost.WpfHost* host, [MarshalAs(UnmanagedType.U1)] bool bVisible)
	{
		CommonPage inventorRibbon = Globals.GetInventorRibbon();
		if (null != inventorRibbon)
		{
			inventorRibbon.SetVisible(bVisible);
		}
	}

	/// <summary>
	/// Creates the doc tab source window, gives it a new DocTabBar as content sizing to its height,
	/// and passes the page to the impl through ait before aho runs. Globals.DocTabSource and
	/// Globals.s_docTabPage are overwritten on each call.
	/// </summary>
	internal unsafe static HWND__* HostCreateDocTabWindow(WpfHost.WpfHost* host, HWND__* parent, int x, int y, int width, int height)
	{
		Globals.DocTabSource = Globals.CreateHwnd(parent, "DocTabBar", x, y, width, height, 1409286144u);
		Globals.s_docTabPage = new DocTabBar();
		Globals.DocTabSource.RootVisual = Globals.s_docTabPage;
		Globals.DocTabSource.SizeToContent = SizeToContent.Height;
		ait(*(WpfHost.WpfHostImpl**)host, Globals.s_docTabPage);
		aho(host);
		IntPtr handle = Globals.DocTabSource.Handle;
		return (HWND__*)handle.ToPointer();
	}

	internal unsafe static int HostGetDocTabWidth(WpfHost.WpfHost* host)
	{
		return aiv(*(WpfHost.WpfHostImpl**)host);
	}

	internal unsafe static int HostGetDocTabHeight(WpfHost.WpfHost* host)
	{
		return aiw(*(WpfHost.WpfHostImpl**)host);
	}

	internal unsafe static void HostResizeDocTab(WpfHost.WpfHost* host, int width, int height)
	{
		ImplResizeDocTab(*(WpfHost.WpfHostImpl**)host, width, height);
	}

	internal unsafe static void HostSetCleanScreen(WpfHost.WpfHost* host, [MarshalAs(UnmanagedType.U1)] bool bEnableCleanScreenMode)
	{
		ImplSetCleanScreen(*(WpfHost.WpfHostImpl**)host, bEnableCleanScreenMode);
	}

	internal unsafe static void HostSetDocTabHandler(WpfHost.WpfHost* host, RMxIDocTabMessages* handler)
	{
		aiu(*(WpfHost.WpfHostImpl**)host, handler);
	}

	/// <summary>
	/// The host is not used. The source's content is the shared tray control from
	/// InvToolbarTraySource, which is also stored in Globals.ToolbarTray, and the window sizes
	/// itself to that content in both directions.
	/// </summary>
	internal unsafe static HWND__* HostCreateToolbarWindow(WpfHost.WpfHost* host, HWND__* parent, int x, int y, int width, int height)
	{
		Globals.ToolbarSource = Globals.CreateHwnd(parent, "StatusbarToolbarSource", x, y, width, height, 1140850688u);
		Globals.ToolbarSource.SizeToContent = SizeToContent.WidthAndHeight;
		Globals.ToolbarTray = InvToolbarTraySource.ToolbarTrayControl;
		Globals.ToolbarSource.RootVisual = Globals.ToolbarTray;
		IntPtr handle = Globals.ToolbarSource.Handle;
		return (HWND__*)handle.ToPointer();
	}

	internal unsafe static void HostSetRibbonAppearance(WpfHost.WpfHost* host, int ribbonAppearance)
	{
		ImplSetRibbonAppearance(*(WpfHost.WpfHostImpl**)host, ribbonAppearance);
	}

	internal unsafe static void HostSetRibbonTruncated(WpfHost.WpfHost* host, [MarshalAs(UnmanagedType.U1)] bool bRibbonTruncated)
	{
		ImplSetRibbonTruncated(*(WpfHost.WpfHostImpl**)host, bRibbonTruncated);
	}

	/// <summary>
	/// The impl is updated only when present, but the sizing mode of the ribbon source is always
	/// set. For example, new_pos 0 makes the ribbon size to its height, while 2 switches it to
	/// manual sizing.
	/// </summary>
	internal unsafe static void HostDockPositionChanged(WpfHost.WpfHost* host, int old_pos, int new_pos)
	{
		WpfHost.WpfHostImpl* impl = *(WpfHost.WpfHostImpl**)host;
		if (impl != null)
		{
			ImplDockPositionChanged(impl, old_pos, new_pos);
		}
		if (new_pos == 0)
		{
			Globals.MyRibbonSource.SizeToContent = SizeToContent.Height;
		}
		else
		{
			Globals.MyRibbonSource.SizeToContent = SizeToContent.Manual;
		}
	}

	internal unsafe static void HostWindowResized(WpfHost.WpfHost* host, tagSIZE* newSize)
	{
		ImplWindowResized(*(WpfHost.WpfHostImpl**)host, newSize);
	}

	internal unsafe static void HostWindowMoved(WpfHost.WpfHost* host)
	{
		ImplWindowMoved(*(WpfHost.WpfHostImpl**)host);
	}

	/// <summary>
	/// Returns 0 when the host has no implementation. ImplGetDockPosition also returns 0 when the
	/// CommonPage target is null.
	/// </summary>
	internal unsafe static int HostGetDockPosition(WpfHost.WpfHost* host)
	{
		WpfHost.WpfHostImpl* impl = *(WpfHost.WpfHostImpl**)host;
		if (impl != null)
		{
			return ImplGetDockPosition(impl);
		}
		return 0;
	}

	internal unsafe static void HostSetCommandNames(WpfHost.WpfHost* host, char* cmdNames)
	{
		ImplSetCommandNames(*(WpfHost.WpfHostImpl**)host, cmdNames);
	}

	internal unsafe static void HostLoadFileBrowserOptions(WpfHost.WpfHost* host, int appMenuDocIconSize, int appMenuDocListOrder)
	{
		ImplLoadFileBrowserOptions(*(WpfHost.WpfHostImpl**)host, appMenuDocIconSize, appMenuDocListOrder);
	}

	/// <summary>
	/// True when the focused window is the ribbon source window itself or any descendant of it, as
	/// IsChild reports. False when there is no ribbon source or its handle is zero.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool RibbonHasFocus()
	{
		HWND__* focus = GetFocus();
		if (Globals.MyRibbonSource != null)
		{
			IntPtr handle = Globals.MyRibbonSource.Handle;
			HWND__* ribbonWindow = (HWND__*)handle.ToPointer();
			if (ribbonWindow != null && (focus == ribbonWindow || IsChild(ribbonWindow, focus) != 0))
			{
				return true;
			}
		}
		return false;
	}

	internal unsafe static void HostSetTutorialHandler(WpfHost.WpfHost* host, RMxITutorialMessages* handler)
	{
		aja(*(WpfHost.WpfHostImpl**)host, handler);
	}

	/// <summary>
	/// Built only on the first call. Later calls return the existing window and ignore the new
	/// parent and size until HostDestroyTutorialPanel clears Globals.TutorialPanelSource. x and y
	/// are not used; the source is placed at 0,0 in the parent.
	/// </summary>
	internal unsafe static HWND__* HostCreateTutorialPanel(WpfHost.WpfHost* host, HWND__* parent, int x, int y, int width, int height)
	{
		if (Globals.TutorialPanelSource == null)
		{
			Globals.TutorialPanelSource = Globals.CreateHwnd(parent, "TutorialPanel", 0, 0, width, height, 1409286144u);
			if (Globals.s_TutorialPanel == null)
			{
				Globals.s_TutorialPanel = new TutorialPanel();
			}
			// The panel keeps the parent window, not its own source window, as its
			// TutorialPanelHwnd.
			IntPtr parentHandle = new IntPtr((void*)parent);
			Globals.s_TutorialPanel.TutorialPanelHwnd = parentHandle;
			Globals.TutorialPanelSource.RootVisual = Globals.s_TutorialPanel;
			Globals.TutorialPanelSource.SizeToContent = SizeToContent.WidthAndHeight;
			aiz(*(WpfHost.WpfHostImpl**)host, Globals.s_TutorialPanel);
		}
		IntPtr handle = Globals.TutorialPanelSource.Handle;
		return (HWND__*)handle.ToPointer();
	}

	/// <summary>
	/// aiz receives null first, then the panel's parent handle is cleared and both globals are
	/// nulled. The next HostCreateTutorialPanel therefore builds a new source and a new panel.
	/// </summary>
	internal unsafe static void HostDestroyTutorialPanel(WpfHost.WpfHost* host)
	{
		aiz(*(WpfHost.WpfHostImpl**)host, null);
		if (Globals.s_TutorialPanel != null)
		{
			Globals.s_TutorialPanel.TutorialPanelHwnd = IntPtr.Zero;
			Globals.s_TutorialPanel = null;
		}
		if (Globals.TutorialPanelSource != null)
		{
			Globals.TutorialPanelSource = null;
		}
	}

	internal unsafe static void HostTutorialPanelResized(WpfHost.WpfHost* host, tagSIZE* newSize)
	{
		ajb(*(WpfHost.WpfHostImpl**)host, newSize);
	}

	/// <summary>
	/// Casting the impl to an* means the impl's first 8 bytes hold the CommonPage GCHandle value,
	/// following the handle protocol above.
	/// </summary>
	internal unsafe static void ImplInitializeRibbonContent(WpfHost.WpfHostImpl* impl, char* pstrCustomString)
	{
		string customString = th(pstrCustomString);
		CommonPageHandleGet((an*)impl).InitializeRibbonContent(customString);
	}

	internal unsafe static void ImplInitUIPreferences(WpfHost.WpfHostImpl* impl, [MarshalAs(UnmanagedType.U1)] bool bRibbonTruncated, int iUndockedX, int iUndockedY, int dockState, int dockPos)
	{
		CommonPageHandleGet((an*)impl).InitUIPreferences(bRibbonTruncated, iUndockedX, iUndockedY, dockState, dockPos);
	}

	internal unsafe static void ImplSetHelpFile(WpfHost.WpfHostImpl* impl, char* helpFile)
	{
		string helpFileName = th(helpFile);
		CommonPageHandleGet((an*)impl).SetHelpFile(helpFileName);
	}

	/// <summary>
	/// Returns the raw target, which is null until CommonPageHandleSet has run.
	/// </summary>
	internal unsafe static CommonPage ImplGetRibbon(WpfHost.WpfHostImpl* impl)
	{
		return CommonPageHandleTarget((an*)impl);
	}

	internal unsafe static void ImplRestoreRibbon(WpfHost.WpfHostImpl* impl)
	{
		CommonPageHandleGet((an*)impl).RestoreRibbonInterface(true, true);
	}

	internal unsafe static void ImplSetColorTheme(WpfHost.WpfHostImpl* impl, int theme)
	{
		CommonPageHandleGet((an*)impl).SetColorTheme(theme);
	}

	/// <summary>
	/// Empty body; width and height are ignored.
	/// </summary>
	internal unsafe static void ImplResizeDocTab(WpfHost.WpfHostImpl* impl, int width, int height)
	{
	}

	/// <summary>
	/// Each guarded Impl* method first tests the target through CommonPageHandleTarget, so calls
	/// made before the page is set, or after it is set to null, have no effect instead of throwing.
	/// </summary>
	internal unsafe static void ImplSetCleanScreen(WpfHost.WpfHostImpl* impl, [MarshalAs(UnmanagedType.U1)] bool bEnableCleanScreenMode)
	{
		if (CommonPageHandleTarget((an*)impl) != null)
		{
			CommonPageHandleGet((an*)impl).OnCleanScreen(bEnableCleanScreenMode);
		}
	}

	internal unsafe static void ImplSetRibbonAppearance(WpfHost.WpfHostImpl* impl, int ribbonAppearance)
	{
		if (CommonPageHandleTarget((an*)impl) != null)
		{
			CommonPageHandleGet((an*)impl).SetRibbonAppearance(ribbonAppearance);
		}
	}

	internal unsafe static void ImplSetRibbonTruncated(WpfHost.WpfHostImpl* impl, [MarshalAs(UnmanagedType.U1)] bool bRibbonTruncated)
	{
		if (CommonPageHandleTarget((an*)impl) != null)
		{
			CommonPageHandleGet((an*)impl).SetRibbonTruncated(bRibbonTruncated);
		}
	}

	internal unsafe static void ImplWindowResized(WpfHost.WpfHostImpl* impl, tagSIZE* newSize)
	{
		if (CommonPageHandleTarget((an*)impl) != null)
		{
			Size size = tl(newSize);
			CommonPageHandleGet((an*)impl).HostWindowResized(size);
		}
	}

	internal unsafe static void ImplWindowMoved(WpfHost.WpfHostImpl* impl)
	{
		if (CommonPageHandleTarget((an*)impl) != null)
		{
			CommonPageHandleGet((an*)impl).HostWindowMoved();
		}
	}

	/// <summary>
	/// old_pos is ignored; only the new position is stored on the page.
	/// </summary>
	internal unsafe static void ImplDockPositionChanged(WpfHost.WpfHostImpl* impl, int old_pos, int new_pos)
	{
		if (CommonPageHandleTarget((an*)impl) != null)
		{
			CommonPageHandleGet((an*)impl).DockPosition = new_pos;
		}
	}

	internal unsafe static int ImplGetDockPosition(WpfHost.WpfHostImpl* impl)
	{
		if (CommonPageHandleTarget((an*)impl) != null)
		{
			return CommonPageHandleGet((an*)impl).DockPosition;
		}
		return 0;
	}

	/// <summary>
	/// Empty body; the command names are ignored.
	/// </summary>
	internal unsafe static void ImplSetCommandNames(WpfHost.WpfHostImpl* impl, char* cmdNames)
	{
	}

	internal unsafe static void ImplLoadFileBrowserOptions(WpfHost.WpfHostImpl* impl, int appMenuDocIconSize, int appMenuDocListOrder)
	{
		if (CommonPageHandleTarget((an*)impl) != null)
		{
			CommonPageHandleGet((an*)impl).LoadFileBrowserOptions(appMenuDocIconSize, appMenuDocListOrder);
		}
	}

	/// <summary>
	/// Same code as CommonPageHandleGet. The Impl* methods use it as the null test before calling
	/// Get.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static CommonPage CommonPageHandleTarget(an* handle)
	{
		IntPtr pointer = new IntPtr(*(long*)handle);
		return (CommonPage)((GCHandle)pointer).Target;
	}

	/// <summary>
	/// Same handle protocol for WHxDocTabMessages; DocTabMessagesHandleTarget below reads the
	/// target the same way Get does.
	/// </summary>
	[SecuritySafeCritical]
	[DebuggerStepThrough]
	internal unsafe static bn* DocTabMessagesHandleInit(bn* handle)
	{
		IntPtr value = (nint)GCHandle.Alloc(null);
		*(long*)handle = (long)((void*)value);
		return handle;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void DocTabMessagesHandleFree(bn* handle)
	{
		IntPtr pointer = new IntPtr(*(long*)handle);
		((GCHandle)pointer).Free();
		*(long*)handle = 0L;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static bn* DocTabMessagesHandleSet(bn* handle, WHxDocTabMessages target)
	{
		IntPtr pointer = new IntPtr(*(long*)handle);
		GCHandle gcHandle = (GCHandle)pointer;
		gcHandle.Target = target;
		return handle;
	}

	[SecuritySafeCritical]
	internal unsafe static WHxDocTabMessages DocTabMessagesHandleGet(bn* handle)
	{
		IntPtr pointer = new IntPtr(*(long*)handle);
		return (WHxDocTabMessages)((GCHandle)pointer).Target;
	}

	[SecuritySafeCritical]
	internal unsafe static WHxDocTabMessages DocTabMessagesHandleTarget(bn* handle)
	{
		IntPtr pointer = new IntPtr(*(long*)handle);
		return (WHxDocTabMessages)((GCHandle)pointer).Target;
	}

	/// <summary>
	/// Same handle protocol, holding the TutorialPanel object.
	/// </summary>
	[SecuritySafeCritical]
	[DebuggerStepThrough]
	internal unsafe static bo* TutorialPanelHandleInit(bo* handle)
	{
		IntPtr value = (nint)GCHandle.Alloc(null);
		*(long*)handle = (long)((void*)value);
		return handle;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static void TutorialPanelHandleFree(bo* handle)
	{
		IntPtr pointer = new IntPtr(*(long*)handle);
		((GCHandle)pointer).Free();
		*(long*)handle = 0L;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static bo* TutorialPanelHandleSet(bo* handle, TutorialPanel target)
	{
		IntPtr pointer = new IntPtr(*(long*)handle);
		GCHandle gcHandle = (GCHandle)pointer;
		gcHandle.Target = target;
		return handle;
	}

	[SecuritySafeCritical]
	internal unsafe static TutorialPanel TutorialPanelHandleGet(bo* handle)
	{
		IntPtr pointer = new IntPtr(*(long*)handle);
		return (TutorialPanel)((GCHandle)pointer).Target;
	}

	[SecuritySafeCritical]
	internal unsafe static TutorialPanel TutorialPanelHandleTarget(bo* handle)
	{
		IntPtr pointer = new IntPtr(*(long*)handle);
		return (TutorialPanel)((GCHandle)pointer).Target;
	}

	/// <summary>
	/// Free, Set, Get and Target for WHxTutorialMessages follow the same layout and rules as the
	/// other handle groups.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void TutorialMessagesHandleFree(bm* handle)
	{
		IntPtr pointer = new IntPtr(*(long*)handle);
		((GCHandle)pointer).Free();
		*(long*)handle = 0L;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static bm* TutorialMessagesHandleSet(bm* handle, WHxTutorialMessages target)
	{
		IntPtr pointer = new IntPtr(*(long*)handle);
		GCHandle gcHandle = (GCHandle)pointer;
		gcHandle.Target = target;
		return handle;
	}

	[SecuritySafeCritical]
	internal unsafe static WHxTutorialMessages TutorialMessagesHandleGet(bm* handle)
	{
		IntPtr pointer = new IntPtr(*(long*)handle);
		return (WHxTutorialMessages)((GCHandle)pointer).Target;
	}

	[SecuritySafeCritical]
	internal unsafe static WHxTutorialMessages TutorialMessagesHandleTarget(bm* handle)
	{
		IntPtr pointer = new IntPtr(*(long*)handle);
		return (WHxTutorialMessages)((GCHandle)pointer).Target;
	}

	/// <summary>
	/// False only when __native_vcclrit_reason is uint.MaxValue and __native_dllmain_reason is 0 or
	/// 1. For example, dllmain reason 2 gives true, and so does a dllmain reason of uint.MaxValue.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsNativeInitializationActive()
	{
		if (__native_dllmain_reason == uint.MaxValue)
		{
			return true;
		}
		if (__native_vcclrit_reason != uint.MaxValue)
		{
			return true;
		}
		return __native_dllmain_reason != 1u && __native_dllmain_reason != 0u;
	}

	/// <summary>
	/// Wraps both the first failure and the one raised while cleaning up, so neither is lost.
	/// Cleanup calls it.
	/// </summary>
	internal static void ThrowNestedModuleLoadException(Exception innerException, Exception nestedException)
	{
		throw new ModuleLoadExceptionHandlerException("A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n", innerException, nestedException);
	}

	internal static void ThrowModuleLoadException(string errorMessage)
	{
		throw new ModuleLoadException(errorMessage);
	}

	internal static void ThrowModuleLoadException(string errorMessage, Exception innerException)
	{
		throw new ModuleLoadException(errorMessage, innerException);
	}

	/// <summary>
	/// Adds the handler to the ModuleUninitializer list. InitializeUninitializer registers
	/// DomainUnload this way.
	/// </summary>
	internal static void RegisterModuleUninitializer(EventHandler handler)
	{
		ModuleUninitializer._ModuleUninitializer.AddHandler(handler);
	}

	/// <summary>
	/// Returns 0 every time; the cookie is not read.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static int KeepAliveCallback(void* cookie)
	{
		GC.KeepAlive(int.MaxValue);
		return 0;
	}

	[SecuritySafeCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool ShouldInitializeNative()
	{
		// True in two cases: akj holds while qp is false, or akk holds while qs is false and
		// native startup is still uninitialized. DomainExitCallback resets both flags and, in its
		// qw branch, the startup state.
		return (akj() && !qp) || (akk() && !qs && __native_startup_state == __enative_startup_state.__native_startup_uninitialized);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsDomainInitialized()
	{
		return qr;
	}

	/// <summary>
	/// This and the following Reset* methods each put one static field back to its zero or None
	/// value, and change nothing else.
	/// </summary>
	internal static void ResetDomainExitRegistered()
	{
		domainExitRegistered = 0;
	}

	internal static void ResetUninitializeStarted()
	{
		uninitializeStarted = 0;
	}

	internal static void ResetInitializedFlag()
	{
		initializedFlag = false;
	}

	internal static void ResetModuleInitState()
	{
		moduleInitState = Progress.State.None;
	}

	internal static void ResetProcessInitState()
	{
		processInitState = Progress.State.None;
	}

	internal static void ResetAppDomainInitState()
	{
		appDomainInitState = Progress.State.None;
	}

	internal static void ResetNativeInitState()
	{
		nativeInitState = Progress.State.None;
	}

	/// <summary>
	/// The message is stored before akn runs, so a failure inside akn is reported by
	/// LanguageSupportInitialize with this text.
	/// </summary>
	[SecurityCritical]
	internal unsafe static void InitializeDefaultDomain(LanguageSupport* support)
	{
		MessageHandleSet((bp*)support, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
		akn();
	}

	/// <summary>
	/// Updates the failure message first, then hooks DomainUnload to module unload.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void InitializeUninitializer(LanguageSupport* support)
	{
		MessageHandleSet((bp*)support, "The C++ module failed to load during registration for the unload events.\n");
		RegisterModuleUninitializer(new EventHandler(DomainUnload));
	}

	[SecurityCritical]
	internal static void RunAppExitCallbacks()
	{
		_app_exit_callback();
	}

	/// <summary>
	/// Runs the exit callback and clears qp. When qw is set, it also calls _cexit, resets native
	/// startup to uninitialized and clears qw. Finally it clears qs, so ShouldInitializeNative can
	/// report true again. Returns 0.
	/// </summary>
	[SecurityCritical]
	internal unsafe static int DomainExitCallback(void* cookie)
	{
		_exit_callback();
		qp = false;
		if (qw)
		{
			_cexit();
			__native_startup_state = __enative_startup_state.__native_startup_uninitialized;
			qw = false;
		}
		qs = false;
		return 0;
	}

	/// <summary>
	/// Acts only when domainExitRegistered is nonzero, and only for the first caller that swaps
	/// uninitializeStarted to 1. The exit callbacks run for that caller, and ale runs only if the
	/// decrement brought qt to 0. For example, with qt at 2 the callbacks run but ale does not.
	/// </summary>
	[PrePrepareMethod]
	[SecurityCritical]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	internal static void DomainUnload(object source, EventArgs arguments)
	{
		if (domainExitRegistered != 0 && Interlocked.Exchange(ref uninitializeStarted, 1) == 0)
		{
			bool lastUser = Interlocked.Decrement(ref qt) == 0;
			RunAppExitCallbacks();
			if (lastUser)
			{
				ale();
			}
		}
	}

	/// <summary>
	/// Undoes the increment from LanguageSupportInitialize and runs the same callbacks as
	/// DomainUnload. Any exception here is rethrown together with the original failure through
	/// ThrowNestedModuleLoadException.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	internal unsafe static void Cleanup(LanguageSupport* support, Exception innerException)
	{
		try
		{
			bool lastUser = Interlocked.Decrement(ref qt) == 0;
			RunAppExitCallbacks();
			if (lastUser)
			{
				ale();
			}
		}
		catch (Exception nestedException)
		{
			ThrowNestedModuleLoadException(innerException, nestedException);
		}
	}

	/// <summary>
	/// The support struct's first field is a message GCHandle. Construct allocates it and
	/// LanguageSupportDestroy frees it, so the two must be paired.
	/// </summary>
	[SecurityCritical]
	internal unsafe static LanguageSupport* LanguageSupportConstruct(LanguageSupport* support)
	{
		MessageHandleInit((bp*)support);
		return support;
	}

	[SecurityCritical]
	internal unsafe static void LanguageSupportDestroy(LanguageSupport* support)
	{
		MessageHandleFree((bp*)support);
	}

	/// <summary>
	/// Stores a default failure message, then increments qt inside the finally of an empty try
	/// prepared as a constrained region, so the count and the registered flag change together and
	/// cannot be separated by an interruption. alb then runs. On failure, Cleanup is called only if
	/// the increment happened, and the exception reports whatever message was last stored in the
	/// handle.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	internal unsafe static void LanguageSupportInitialize(LanguageSupport* support)
	{
		bool registered = false;
		RuntimeHelpers.PrepareConstrainedRegions();
		try
		{
			MessageHandleSet((bp*)support, "The C++ module failed to load.\n");
			RuntimeHelpers.PrepareConstrainedRegions();
			try
			{
			}
			finally
			{
				Interlocked.Increment(ref qt);
				registered = true;
			}
			alb(support);
		}
		catch (Exception innerException)
		{
			if (registered)
			{
				Cleanup(support, innerException);
			}
			ThrowModuleLoadException(MessageHandleGet((bp*)support), innerException);
		}
	}

	/// <summary>
	/// Same handle protocol, holding a string. Set stores the message that
	/// LanguageSupportInitialize later reads if loading fails.
	/// </summary>
	[DebuggerStepThrough]
	[SecuritySafeCritical]
	internal unsafe static bp* MessageHandleInit(bp* handle)
	{
		IntPtr value = (nint)GCHandle.Alloc(null);
		*(long*)handle = (long)((void*)value);
		return handle;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void MessageHandleFree(bp* handle)
	{
		IntPtr pointer = new IntPtr(*(long*)handle);
		((GCHandle)pointer).Free();
		*(long*)handle = 0L;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static bp* MessageHandleSet(bp* handle, string message)
	{
		IntPtr pointer = new IntPtr(*(long*)handle);
		GCHandle gcHandle = (GCHandle)pointer;
		gcHandle.Target = message;
		return handle;
	}

	[SecuritySafeCritical]
	internal unsafe static string MessageHandleGet(bp* handle)
	{
		IntPtr pointer = new IntPtr(*(long*)handle);
		return (string)((GCHandle)pointer).Target;
	}

	/// <summary>
	/// Returns the handle boxed as a ValueType, or null when lockHandle is null, so callers must
	/// test for null before unboxing.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static ValueType GetLockHandle()
	{
		if (lockHandle != null)
		{
			IntPtr value = new IntPtr(lockHandle);
			return (ValueType)GCHandle.FromIntPtr(value);
		}
		return null;
	}

	/// <summary>
	/// Clears lockHandle before handing the object to alr.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void SetLockObject(object value)
	{
		lockHandle = null;
		alr(value);
	}

	[DebuggerStepThrough]
	[SecuritySafeCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsLockAvailable()
	{
		return als() != null;
	}

	/// <summary>
	/// When als reports no lock, a new lock object is installed and the count restarts at 0; the
	/// count is then raised. For example, two calls from scratch leave lockCount at 2, and two
	/// ReleaseLock calls bring it to 0, which runs alt.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal static void AcquireLock()
	{
		if (!IsLockAvailable())
		{
			object lockObject = new object();
			SetLockObject(lockObject);
			lockCount = 0;
		}
		lockCount++;
	}

	/// <summary>
	/// alt runs only when the count reaches exactly 0. A release without a matching acquire drops
	/// the count below 0, and then alt is not reached.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal static void ReleaseLock()
	{
		lockCount--;
		if (lockCount == 0)
		{
			alt();
		}
	}

	/// <summary>
	/// After acquiring, reports whether a lock object now exists, as seen by als.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool EnterLock()
	{
		AcquireLock();
		return IsLockAvailable();
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static void ExitLock()
	{
		ReleaseLock();
	}

	/// <summary>
	/// Only when EnterLock succeeds does it allocate 256 bytes, store the encoded start in re, copy
	/// it to rf and set rd to 32, then return 1. Otherwise it returns 0. On a 64-bit process, 256
	/// bytes hold 32 eight-byte function pointer slots, matching the 32 stored.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static int _initatexit_m()
	{
		bool locked = true;
		int result = 0;
		if (EnterLock() == locked)
		{
			IntPtr value = Marshal.AllocHGlobal(256);
			re = (delegate*<void>*)EncodePointer(value.ToPointer());
			rf = re;
			rd = 32uL;
			result = 1;
		}
		return result;
	}

	/// <summary>
	/// Same table setup as _initatexit_m, but for the app-domain fields. It returns 1 even when the
	/// lock was not entered and the table was not set up.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static int _initatexit_app_domain()
	{
		bool locked = true;
		if (EnterLock() == locked)
		{
			IntPtr value = Marshal.AllocHGlobal(256);
			__onexitbegin_app_domain = (delegate*<void>*)EncodePointer(value.ToPointer());
			__onexitend_app_domain = __onexitbegin_app_domain;
			__exit_list_size_app_domain = 32uL;
		}
		return 1;
	}

	/// <summary>
	/// The handle of the module that contains ThisModule, which is the module
	/// ResolveFunctionPointer resolves tokens in.
	/// </summary>
	[DebuggerStepThrough]
	internal static ModuleHandle GetThisModuleHandle()
	{
		return typeof(ThisModule).Module.ModuleHandle;
	}

	/// <summary>
	/// The pointer value is read as a metadata method token, resolved within this module, and
	/// turned into the native entry point of that method. A value that is not a valid method token
	/// of this module makes ResolveMethodHandle throw.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static delegate*<void*> ResolveFunctionPointer(delegate*<void*> methodToken)
	{
		ModuleHandle moduleHandle = GetThisModuleHandle();
		RuntimeMethodHandle runtimeMethodHandle = moduleHandle.ResolveMethodHandle((int)(nint)methodToken);
		IntPtr functionPointer = runtimeMethodHandle.GetFunctionPointer();
		return (delegate*<void*>)functionPointer.ToPointer();
	}
}
