/*
 * Declares the fixed-address static state and the native functions that the rest of Module1 calls:
 * C runtime memory, string, conversion and math routines, Win32 file, GDI and COM calls, GDI+
 * image functions, MFC exception throwers, and wrapper entry points over archive, file, string,
 * memory-block and device-context objects. None of these methods has a managed body. Every one but
 * five binds by DllImport to NativeModule with the cdecl convention and SetLastError enabled. The
 * other five are bound by MethodImpl alone. Pointers that a create, allocate or initialize call
 * hands back must go to that call's matching release, free or dispose partner, and the caller owns
 * them until then. The static fields hold fixed addresses, so native code may keep pointers into
 * them across calls.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using Gdiplus;
using CrtImplementationDetails.Progress;
using NativeTypes;

internal partial class Module1
{
	/// <summary>
	/// FixedAddressValueType keeps this struct static at one address for the life of the app
	/// domain. Without it, a value-type static can live in a heap box that the garbage collector
	/// may move, and any native pointer to it would then dangle.
	/// </summary>
	[FixedAddressValueType]
	internal static State PrimaryState;

	/// <summary>
	/// Starts false, like every static bool, until something assigns it. The fixed address lets
	/// native code read or write it through a pointer.
	/// </summary>
	[FixedAddressValueType]
	internal static bool IsFlagEnabled;

	/// <summary>
	/// A second State instance with its own fixed storage. Nothing in this class links its contents
	/// to PrimaryState, so each one is set and read separately.
	/// </summary>
	[FixedAddressValueType]
	internal static State SecondaryState;

	[FixedAddressValueType]
	internal static State TertiaryState;

	/// <summary>
	/// Both counters start at zero. They are plain ints with no interlocked access here, so
	/// concurrent updates from several threads need outside locking.
	/// </summary>
	[FixedAddressValueType]
	internal static int FirstCounter;

	[FixedAddressValueType]
	internal static int SecondCounter;

	[FixedAddressValueType]
	internal static State QuaternaryState;

	/// <summary>
	/// A 64-bit count kept next to the begin and end pointers below. At startup all three are zero
	/// or null, like any static.
	/// </summary>
	[FixedAddressValueType]
	internal static ulong __exit_list_size_app_domain;

	/// <summary>
	/// Points at a run of delegate*&lt;void&gt; slots, so each entry is a pointer to a method that
	/// takes and returns nothing. Its partner field __onexitend_app_domain has the same type.
	/// </summary>
	[FixedAddressValueType]
	internal unsafe static delegate*<void>* __onexitbegin_app_domain;

	[FixedAddressValueType]
	internal unsafe static delegate*<void>* __onexitend_app_domain;

	/// <summary>
	/// An int of flag bits that starts at zero. Its fixed address lets native startup code update
	/// it in place.
	/// </summary>
	[FixedAddressValueType]
	internal static int StartupFlags;

	/// <summary>
	/// An untyped native pointer that is null until assigned. Because it is void*, any typed use
	/// needs a cast, and the runtime never tracks or frees what it points to.
	/// </summary>
	[FixedAddressValueType]
	internal unsafe static void* StartupHandle;

	/// <summary>
	/// Copies p2 bytes from p1 into p0 and returns p0. C leaves the result undefined when the two
	/// ranges overlap; memmove_s is the overlap-tolerant choice. Every ulong size parameter in this
	/// class stands for size_t, so the declarations line up with a 64-bit native side.
	/// </summary>
	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void* memcpy(void* p0, void* p1, ulong p2);

	/// <summary>
	/// The CArchive goes across as a raw pointer. The object it points to must stay alive and
	/// unmoved until the call returns, which holds for every pointer parameter in this class.
	/// </summary>
	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern uint ArchiveRead(CArchive* p0, void* p1, uint p2);

	/// <summary>
	/// The MFC function builds a CArchiveException with cause p0 and file name p1 and throws it. It
	/// never returns normally, so statements after a call run only if the exception is caught and
	/// execution resumes elsewhere.
	/// </summary>
	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void AfxThrowArchiveException(int p0, sbyte* p1);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void ArchiveWrite(CArchive* p0, void* p1, uint p2);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void* AllocateMemory2(ulong p0);

	/// <summary>
	/// Throws an MFC CInvalidArgException and never returns normally.
	/// </summary>
	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void AfxThrowInvalidArgException();

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern ulong ArchiveGetPosition(CArchive* p0);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void ArchiveSetPosition(CArchive* p0, ulong p1);

	/// <summary>
	/// ExceptionInitialize has three overloads. Their second parameter is nothing, a sbyte**, or
	/// another exception*, and the C# compiler picks one from the argument's static pointer type.
	/// </summary>
	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern exception* ExceptionInitialize(exception* p0);

	/// <summary>
	/// StringCreate overloads differ only in their second argument: a narrow C string here, another
	/// StdString at 128, or nothing at 930. The choice is made at compile time from the argument's
	/// pointer type.
	/// </summary>
	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern StdString* StringCreate(StdString* p0, sbyte* p1);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern sbyte* StringGetChars(StdString* p0);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void __CxxUnregisterExceptionObject(void* p0, int p1);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int __CxxQueryExceptionSize();

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int __CxxDetectRethrow(void* p0);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int __CxxRegisterExceptionObject(void* p0, void* p1);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern StdString* StringCreate(StdString* p0, StdString* p1);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void StringRelease(StdString* p0);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern exception* ExceptionInitialize(exception* p0, sbyte** p1);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void ReleaseBuffer(void* p0);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void ExceptionRelease(exception* p0);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern exception* ExceptionInitialize(exception* p0, exception* p1);

	/// <summary>
	/// An MSVC runtime function that throws the C++ exception object p0, described by the throw
	/// info p1. It never returns. Passing two nulls rethrows the exception currently being handled.
	/// </summary>
	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void _CxxThrowException(void* p0, _s__ThrowInfo* p1);

	/// <summary>
	/// MemoryBlockAssign has overloads taking an ATL.Handle*, sbyte*, char* or byte* as source.
	/// Which one runs depends only on the static type of the second argument.
	/// </summary>
	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern ATL.Handle* MemoryBlockAssign(ATL.Handle* p0, ATL.Handle* p1);

	/// <summary>
	/// Invokes the C runtime invalid-parameter handler. The default handler ends the process; it
	/// returns here only if a custom handler installed with _set_invalid_parameter_handler allows
	/// it.
	/// </summary>
	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void _invalid_parameter_noinfo();

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern ATL.Handle* MemoryBlockInitialize(ATL.Handle* p0, ATL.Handle* p1);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void delete(void* p0);

	/// <summary>
	/// The @ prefix is required because new is a C# keyword; delete needs none. Standard C++
	/// operator new reports failure by throwing std::bad_alloc rather than returning null.
	/// </summary>
	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void* @new(ulong p0);

	/// <summary>
	/// Allocates p0 * p1 bytes, all zero. For example, 4 elements of 8 bytes give 32 zero bytes. It
	/// returns null on failure, including when the product would overflow size_t.
	/// </summary>
	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void* calloc(ulong p0, ulong p1);

	/// <summary>
	/// Copies at most p2 bytes of a multibyte string. If the source is shorter, the rest is padded
	/// with nulls. If the source is p2 bytes or longer, no terminator is written.
	/// </summary>
	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern byte* _mbsnbcpy(byte* p0, byte* p1, ulong p2);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void MemoryBlockRelease(ATL.Handle* p0);

	/// <summary>
	/// Returns 0 after copying p3 bytes into a destination of capacity p1. If p3 exceeds p1, for
	/// example 20 into 16, it zeroes the destination and returns an error code instead of copying.
	/// </summary>
	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int memcpy_s(void* p0, ulong p1, void* p2, ulong p3);

	/// <summary>
	/// Throws an MFC CMemoryException and never returns normally.
	/// </summary>
	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void AfxThrowMemoryException();

	/// <summary>
	/// Counts bytes before the first null, so "abc" gives 3. The terminator is not counted, so a
	/// copy needs strlen + 1 bytes. A null pointer is undefined behavior.
	/// </summary>
	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern ulong strlen(sbyte* p0);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern ATL.Handle* MemoryBlockInitialize(ATL.Handle* p0, sbyte* p1);

	/// <summary>
	/// Resizes the block and may move it, so the returned pointer replaces p0. On failure it
	/// returns null and leaves the old block untouched; assigning the result straight back to the
	/// only copy of p0 would then lose that block.
	/// </summary>
	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void* realloc(void* p0, ulong p1);

	/// <summary>
	/// Only the low byte of p1 is written. For example, 0x1FF fills each byte with 0xFF. It returns
	/// p0.
	/// </summary>
	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void* memset(void* p0, int p1, ulong p2);

	/// <summary>
	/// Passing null does nothing. The block must come from malloc, calloc, realloc or _recalloc of
	/// the same runtime, and freeing it twice is undefined.
	/// </summary>
	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void free(void* p0);

	/// <summary>
	/// Rounds toward positive infinity: ceil(2.1) is 3 and ceil(-2.1) is -2. The result stays a
	/// double, so large values need a range check before any cast to int.
	/// </summary>
	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern double ceil(double p0);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern char* CharBufferGetText(ATL.AtlCharBuffer* p0);

	/// <summary>
	/// MarshalAs U2 passes the char as a 16-bit unsigned value, matching a native wchar_t argument,
	/// with no character-set conversion.
	/// </summary>
	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int StringFindChar(ATL.AtlStringData* p0, [MarshalAs(UnmanagedType.U2)] char p1);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern ATL.AtlStringData* StringLeft(ATL.AtlStringData* p0, ATL.AtlStringData* p1, int p2);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern ATL.AtlStringData* StringRight(ATL.AtlStringData* p0, ATL.AtlStringData* p1, int p2);

	/// <summary>
	/// Returns the file's attribute bits. On failure it returns INVALID_FILE_ATTRIBUTES (all 32
	/// bits set), so a missing file is told apart by that value, not by zero.
	/// </summary>
	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern uint GetFileAttributesW(char* p0);

	/// <summary>
	/// Returns nonzero on success and zero on failure, for example when the file is missing,
	/// read-only or open elsewhere. The cause is then available from the captured Win32 error.
	/// </summary>
	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int DeleteFileW(char* p0);

	/// <summary>
	/// p2 holds MOVEFILE_ flags. With p2 zero, the move fails if p1 already exists;
	/// MOVEFILE_REPLACE_EXISTING allows overwriting.
	/// </summary>
	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int MoveFileExW(char* p0, char* p1, uint p2);

	/// <summary>
	/// When p2 is nonzero, the copy fails if p1 already exists. When p2 is zero, an existing
	/// destination is overwritten. It returns nonzero on success.
	/// </summary>
	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int CopyFileW(char* p0, char* p1, int p2);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void FileClose(CFile* p0);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern ulong FileSeek(CFile* p0, long p1, uint p2);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void FileWrite(CFile* p0, void* p1, uint p2);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern uint FileRead(CFile* p0, void* p1, uint p2);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int GetAbsoluteValue(int p0);

	/// <summary>
	/// Returns the calling thread's last-error code, where 0 means no error recorded. The value is
	/// only meaningful right after a call that documents setting it.
	/// </summary>
	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern uint GetLastError();

	/// <summary>
	/// On failure it returns INVALID_HANDLE_VALUE, a pointer with all bits set, not null, so the
	/// result must be compared with that value. A valid handle must later be closed exactly once.
	/// </summary>
	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void* CreateFileW(char* p0, uint p1, uint p2, _SECURITY_ATTRIBUTES* p3, uint p4, uint p5, void* p6);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern ATL.AtlStringData* StringAppend(ATL.AtlStringData* p0, ATL.AtlStringData* p1);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern ATL.AtlStringData* StringInitialize(ATL.AtlStringData* p0);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void FileFlush(CFile* p0);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern CFile* FileClone(CFile* p0);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void StringFree(ATL.AtlStringData* p0);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int CharBufferLength(ATL.AtlCharBuffer* p0);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern ATL.AtlStringData* StringAssign(ATL.AtlStringData* p0, char* p1);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern ATL.AtlStringData* StringFromChars(ATL.AtlStringData* p0, char* p1);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern CException* ExceptionClone(CException* p0);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern ATL.Handle* MemoryBlockInitialize(ATL.Handle* p0);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern ATL.Handle* MemoryBlockAssign(ATL.Handle* p0, sbyte* p1);

	/// <summary>
	/// sinf and cosf take radians in single precision. For example, sinf(1.5707964f) is about 1, so
	/// degree inputs need multiplying by π/180 first.
	/// </summary>
	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern float sinf(float p0);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern float cosf(float p0);

	/// <summary>
	/// p2 holds a vertex count for each of the p3 polygons, and p1 holds all their points back to
	/// back. For example, counts {4, 3} need 7 points, the first 4 forming polygon one. Each count
	/// must be at least 2.
	/// </summary>
	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int PolyPolygon(HDC__* p0, tagPOINT* p1, int* p2, int p3);

	/// <summary>
	/// Double-precision square root. A negative argument gives NaN and sets errno to EDOM, so
	/// sqrt(-1) does not throw.
	/// </summary>
	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern double sqrt(double p0);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern double sin(double p0);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern double cos(double p0);

	/// <summary>
	/// Builds a font from the LOGFONTA fields and returns null on failure. The handle belongs to
	/// the caller, who deletes it with DeleteObject once it is no longer selected into any device
	/// context.
	/// </summary>
	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern HFONT__* CreateFontIndirectA(tagLOGFONTA* p0);

	/// <summary>
	/// Copies up to and including the terminator. The destination must hold strlen(p1) + 1 bytes;
	/// nothing here checks that size.
	/// </summary>
	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern sbyte* strcpy(sbyte* p0, sbyte* p1);

	/// <summary>
	/// p1 is a COLORREF laid out as 0x00BBGGRR, so pure blue is 0x00FF0000 and pure red is
	/// 0x000000FF. The same layout applies to CreateSolidBrush and CreatePen.
	/// </summary>
	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern HBRUSH__* CreateHatchBrush(int p0, uint p1);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern HBRUSH__* CreateSolidBrush(uint p0);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GdiObjectSelect(CGdiObject* p0, void* p1);

	/// <summary>
	/// p0 is the pen style, p1 the width and p2 the COLORREF colour. A width of 0 always draws one
	/// pixel wide, whatever the mapping mode.
	/// </summary>
	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern HPEN__* CreatePen(int p0, int p1, uint p2);

	/// <summary>
	/// Like memcpy_s, but the source and destination may overlap. It fails without copying if p3 is
	/// larger than the capacity p1.
	/// </summary>
	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int memmove_s(void* p0, ulong p1, void* p2, ulong p3);

	/// <summary>
	/// Returns a pseudo-random value from 0 to RAND_MAX, which is 32767 in the Microsoft runtime.
	/// Without an srand call, the sequence is the same as after srand(1).
	/// </summary>
	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int rand();

	/// <summary>
	/// Returns seconds since the Unix epoch as a 64-bit value and also stores it through p0 when p0
	/// is not null. Passing null is the usual way to only read the result.
	/// </summary>
	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern long _time64(long* p0);

	/// <summary>
	/// Seeds rand for the calling thread's sequence. The same seed always reproduces the same
	/// values, so seeding with the current _time64 value gives a new sequence on each second.
	/// </summary>
	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void srand(uint p0);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern ATL.Handle* MemoryBlockCopy(ATL.Handle* p0, ATL.Handle* p1, int p2);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int arbi(ATL.Handle* p0, sbyte* p1);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern ATL.Handle* MemoryBlockInitialize(ATL.Handle* p0, sbyte* p1, int p2);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern sbyte* arbj(ATL.AtlStringCounter* p0);

	/// <summary>
	/// Compares p2 bytes as unsigned values and returns the sign of the first difference. For
	/// example, {1, 2} against {1, 3} is negative. With p2 zero it returns 0.
	/// </summary>
	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int memcmp(void* p0, void* p1, ulong p2);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int CounterValue(ATL.AtlStringCounter* p0);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern ATL.Handle* MemoryBlockAssign(ATL.Handle* p0, char* p1);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int DeviceContextSetMode(CDC* p0, int p1, int p2);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern CPoint* DeviceContextMove(CDC* p0, CPoint* p1, int p2, int p3);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern CPen* DeviceContextSelectPen(CDC* p0, CPen* p1);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern ATL.Handle* MemoryBlockAppend(ATL.Handle* p0, sbyte* p1);

	/// <summary>
	/// Draws the outline with the pen currently selected into the device context and fills it with
	/// the current brush, so both must be selected first. It returns nonzero on success.
	/// </summary>
	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int Rectangle(HDC__* p0, int p1, int p2, int p3, int p4);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern CBrush* DeviceContextSelectBrush(CDC* p0, CBrush* p1);

	/// <summary>
	/// The fourteen arguments follow the LOGFONTA fields in order and end with the face name. A
	/// negative height such as -12 asks for a 12-unit character height, while a positive one sets
	/// the cell height.
	/// </summary>
	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern HFONT__* CreateFontA(int p0, int p1, int p2, int p3, int p4, uint p5, uint p6, uint p7, uint p8, uint p9, uint p10, uint p11, uint p12, sbyte* p13);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GdiObjectHandle(CGdiObject* p0);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern ATL.AtlStringCounter* CounterInitialize(ATL.AtlStringCounter* p0, ATL.IAtlStringMgr* p1);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern ATL.IAtlStringMgr* AfxGetStringManager();

	/// <summary>
	/// Shows a message box with text p0, MB_ style flags p1 and help context p2. It returns the ID
	/// of the button pressed, or 0 if the box could not be shown.
	/// </summary>
	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int AfxMessageBox(sbyte* p0, uint p1, uint p2);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern CGdiObject* GdiObjectFromHandle(void* p0);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void* GetCurrentObject(HDC__* p0, uint p1);

	/// <summary>
	/// _mbscmp compares multibyte strings and treats a lead byte and its trail byte as one
	/// character, so the ordering can differ from strcmp on double-byte text. The return sign has
	/// the same meaning.
	/// </summary>
	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int _mbscmp(byte* p0, byte* p1);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void CounterRelease(ATL.AtlStringCounter* p0);

	/// <summary>
	/// Absolute value of an int. C leaves abs of the most negative int undefined, since its
	/// positive counterpart does not fit.
	/// </summary>
	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int abs(int p0);

	/// <summary>
	/// Base-10 logarithm in single precision: log10f(1000) is 3. Zero gives negative infinity and a
	/// negative argument gives NaN.
	/// </summary>
	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern float log10f(float p0);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern double fabs(double p0);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern sbyte* CounterGetText(ATL.AtlStringCounter* p0);

	/// <summary>
	/// Returns an uninitialized block of p0 bytes, or null when memory runs out. The block goes
	/// back through free.
	/// </summary>
	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void* malloc(ulong p0);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern float sqrtf(float p0);

	/// <summary>
	/// The result lies between -π/2 and π/2; atan(1) is about 0.785. It cannot tell opposite
	/// quadrants apart; atan2 at 990 does that.
	/// </summary>
	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern double atan(double p0);

	/// <summary>
	/// asin returns values in [-π/2, π/2] and acos in [0, π]. An argument outside [-1, 1] gives NaN
	/// with errno EDOM, so rounding error just past ±1 needs clamping first.
	/// </summary>
	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern double asin(double p0);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern double acos(double p0);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern ATL.Handle* MemoryBlockInitialize(ATL.Handle* p0, byte* p1);

	/// <summary>
	/// Fills creation (p1), last-access (p2) and last-write (p3) times for the open handle p0. Any
	/// of the three may be null when that time is not needed. It returns nonzero on success.
	/// </summary>
	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetFileTime(void* p0, _FILETIME* p1, _FILETIME* p2, _FILETIME* p3);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern ulong FileGetLength(CFile* p0);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void ExceptionDelete(CException* p0);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern ulong FileGetPosition(CFile* p0);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern ATL.AtlCharBuffer* CharBufferInitialize(ATL.AtlCharBuffer* p0, ATL.IAtlStringMgr* p1);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void CharBufferRelease(ATL.AtlCharBuffer* p0);

	/// <summary>
	/// Copies at most p2 UTF-16 characters. Like strncpy, it pads with nulls and writes no
	/// terminator when the source is p2 characters or longer.
	/// </summary>
	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern char* wcsncpy(char* p0, char* p1, ulong p2);

	/// <summary>
	/// Counts UTF-16 code units before the terminator, not bytes. For example, L"ab" gives 2, which
	/// is 4 bytes.
	/// </summary>
	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern ulong wcslen(char* p0);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern ATL.Handle* MemoryBlockAssign(ATL.Handle* p0, byte* p1);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern ATL.Handle* MemoryBlockClear(ATL.Handle* p0);

	/// <summary>
	/// Stops scanning at p1 bytes. For example, "abcdef" with p1 = 4 gives 4, so it never reads
	/// past the limit even without a terminator.
	/// </summary>
	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern ulong strnlen(sbyte* p0, ulong p1);

	/// <summary>
	/// Returns a GDI+ Status, where 0 means Ok, and writes the clone through p1. The clone is a
	/// separate object and needs its own GdipDisposeImage call.
	/// </summary>
	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GdipCloneImage(GpImage* p0, GpImage** p1);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GdipDisposeImage(GpImage* p0);

	/// <summary>
	/// p0 and p1 are width and height, p2 the stride in bytes, p3 the pixel format and p4 the pixel
	/// memory. The stride must be a multiple of 4: a 100-pixel row at 3 bytes per pixel is 300
	/// bytes, padded to 304. With p4 null, GDI+ allocates the pixels itself.
	/// </summary>
	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GdipCreateBitmapFromScan0(int p0, int p1, int p2, int p3, byte* p4, GpBitmap** p5);

	/// <summary>
	/// Memory from GdipAlloc must be released with GdipFree, not free or delete, since the
	/// allocators differ.
	/// </summary>
	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void GdipFree(void* p0);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void* GdipAlloc(ulong p0);

	/// <summary>
	/// Returns nonzero when the rectangle has no area, meaning right &lt;= left or bottom &lt;=
	/// top. For example, {0, 0, 0, 5} is empty because its width is 0.
	/// </summary>
	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int IsRectEmpty(tagRECT* p0);

	/// <summary>
	/// Rounds toward negative infinity: floor(-1.5) is -2 and floor(1.5) is 1.
	/// </summary>
	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern double floor(double p0);

	/// <summary>
	/// Writes the overlap of p1 and p2 into p0. For example, {0, 0, 10, 10} with {5, 5, 20, 20}
	/// gives {5, 5, 10, 10}. With no overlap, p0 becomes all zeros and the result is 0.
	/// </summary>
	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int IntersectRect(tagRECT* p0, tagRECT* p1, tagRECT* p2);

	/// <summary>
	/// Adds p1 to left and right and p2 to top and bottom, moving the rectangle without changing
	/// its size.
	/// </summary>
	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int OffsetRect(tagRECT* p0, int p1, int p2);

	/// <summary>
	/// MarshalAs U1 reads a one-byte return, matching a native bool. The default bool marshaling
	/// expects a four-byte value and would also read three bytes the native side never set.
	/// </summary>
	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static extern bool CounterIsEmpty(ATL.AtlStringCounter* p0);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int MemoryBlockFill(ATL.Handle* p0, sbyte p1, int p2);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern ATL.Handle* MemoryBlockSetByte(ATL.Handle* p0, sbyte p1);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern ATL.Handle* MemoryBlockConcat(ATL.Handle* p0, ATL.Handle* p1, int p2);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void CounterReplace(ATL.AtlStringCounter* p0, sbyte* p1, int p2, sbyte* p3, int p4);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern ATL.Handle* MemoryBlockInitialize(ATL.Handle* p0, ATL.IAtlStringMgr* p1);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern ATL.IAtlStringMgr* MemoryBlockManager(ATL.Handle* p0);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int MemoryBlockCompare(ATL.Handle* p0, sbyte* p1, sbyte* p2);

	/// <summary>
	/// Returns an HRESULT, where negative means failure, and on failure sets *p4 to null. COM must
	/// already be initialized on the calling thread, or the call fails with CO_E_NOTINITIALIZED.
	/// </summary>
	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int CoCreateInstance(_GUID* p0, IUnknown* p1, uint p2, _GUID* p3, void** p4);

	/// <summary>
	/// Looks up the class ID registered for the ProgID p0 and writes it to p1. An unregistered name
	/// returns CO_E_CLASSSTRING and leaves nothing usable in p1.
	/// </summary>
	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int CLSIDFromProgID(char* p0, _GUID* p1);

	/// <summary>
	/// Like realloc for an array of p1 elements of p2 bytes each, but any added tail is zeroed. It
	/// only works on blocks that came from calloc or _recalloc.
	/// </summary>
	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void* _recalloc(void* p0, ulong p1, ulong p2);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern ATL.Handle* MemoryBlockInitialize(ATL.Handle* p0, char* p1);

	/// <summary>
	/// Allocates a BSTR of p1 characters plus a terminator and copies p1 characters from p0. If p0
	/// is null, the contents are left uninitialized. The length prefix lets the string hold
	/// embedded nulls.
	/// </summary>
	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern char* SysAllocStringLen(char* p0, uint p1);

	/// <summary>
	/// p3 = -1 treats the source as null-terminated and counts the terminator in the result. p5 = 0
	/// writes nothing and returns the number of wide characters needed, which is the usual sizing
	/// first pass.
	/// </summary>
	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int MultiByteToWideChar(uint p0, uint p1, sbyte* p2, int p3, char* p4, int p5);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int VarBstrCmp(char* p0, char* p1, uint p2, uint p3);

	/// <summary>
	/// Passing null does nothing. A BSTR must be freed exactly once, and only one allocated by a
	/// Sys*Alloc call.
	/// </summary>
	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void SysFreeString(char* p0);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern char* WStringToChars(StdWString* p0);

	/// <summary>
	/// Frees what the VARIANT holds, such as a BSTR or an interface reference, then marks it
	/// VT_EMPTY. VariantInit at 1172 only sets VT_EMPTY without freeing, so calling it on a filled
	/// VARIANT leaks the old contents.
	/// </summary>
	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int VariantClear(tagVARIANT* p0);

	/// <summary>
	/// Copies characters up to the terminator into a new BSTR and returns null when memory runs
	/// out.
	/// </summary>
	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern char* SysAllocString(char* p0);

	/// <summary>
	/// lstrlenA and lstrlenW at 1186 count characters before the terminator and return 0 for a null
	/// pointer instead of faulting.
	/// </summary>
	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int lstrlenA(sbyte* p0);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void WStringRelease(StdWString* p0);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern StdWString* WStringAssign(StdWString* p0, char* p1);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void CounterDispose(ATL.AtlStringCounter* p0);

	/// <summary>
	/// Throws an MFC COleException carrying the status code p0 and never returns normally.
	/// </summary>
	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void AfxThrowOleException(int p0);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int StringLengthCheck(sbyte* p0);

	/// <summary>
	/// Parses a leading decimal integer into 64 bits. For example, "123abc" gives 123. Text with no
	/// number gives 0, and overflow returns the largest or smallest 64-bit value.
	/// </summary>
	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern long _atoi64(sbyte* p0);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern StdString* StringConcat(StdString* p0, StdString* p1);

	/// <summary>
	/// Writes p0 in radix p2, from 2 to 36, into p1. For example, 255 in radix 16 gives "ff". Only
	/// radix 10 prints a minus sign, so -1 in radix 16 gives "ffffffff". Radix 2 needs a buffer of
	/// at least 33 bytes.
	/// </summary>
	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern sbyte* _itoa(int p0, sbyte* p1, int p2);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern ulong StreamBufferSize(StdStreamBuffer* p0);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern sbyte* StreamBufferData(StdStreamBuffer* p0, ulong p1);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void StreamBufferWrite(StdStreamBuffer* p0, sbyte* p1, ulong p2);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int MemoryBlockSearch(ATL.Handle* p0, sbyte* p1, int p2);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern ATL.Handle* MemoryBlockMove(ATL.Handle* p0, ATL.Handle* p1, int p2);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U2)]
	public unsafe static extern char CharBufferGetAt(ATL.AtlCharBuffer* p0, int p1);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int StringAssignBuffer(ATL.AtlStringData* p0, char* p1, int p2);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern ATL.AtlStringData* StringSubstring(ATL.AtlStringData* p0, ATL.AtlStringData* p1, int p2, int p3);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void CharBufferReplace(ATL.AtlCharBuffer* p0, char* p1, int p2, char* p3, int p4);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern ATL.AtlStringData* StringInitialize(ATL.AtlStringData* p0, ATL.IAtlStringMgr* p1);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern ATL.IAtlStringMgr* StringManager(ATL.AtlStringData* p0);

	/// <summary>
	/// Parses a leading decimal integer. For example, "42x" gives 42, and text with no digits gives
	/// 0, so 0 alone cannot mark a parse failure.
	/// </summary>
	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int atoi(sbyte* p0);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern ATL.AtlStringData* StringAssign(ATL.AtlStringData* p0, ATL.AtlStringData* p1);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern char* GetCommandLineW();

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern StdString* StringAppendChars(StdString* p0, sbyte* p1);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern StdString* StringCreate(StdString* p0);

	/// <summary>
	/// Same parse as strtod, but with no end pointer. For example, "3.5kg" gives 3.5, and text with
	/// no number gives 0.0 with no way to detect it.
	/// </summary>
	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern double atof(sbyte* p0);

	/// <summary>
	/// Compares multibyte strings with case ignored. Like _mbscmp, it keeps each double-byte
	/// character whole.
	/// </summary>
	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int _mbsicmp(byte* p0, byte* p1);

	/// <summary>
	/// Formats p0 with p1 significant digits into p2. For example, 3.14159 with 3 digits gives
	/// "3.14". Large or small values switch to exponent form, so the buffer must allow for the
	/// exponent as well.
	/// </summary>
	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern sbyte* _gcvt(double p0, int p1, sbyte* p2);

	/// <summary>
	/// pow(2, 10) is 1024. A negative base with a non-integer exponent, such as pow(-8, 1.0 / 3),
	/// gives NaN, not -2.
	/// </summary>
	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern double pow(double p0, double p1);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern double tan(double p0);

	/// <summary>
	/// Returns 0 on success and EOF on failure. The stream pointer must not be used again
	/// afterwards, even when closing failed.
	/// </summary>
	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int fclose(_iobuf* p0);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int strcmp(sbyte* p0, sbyte* p1);

	/// <summary>
	/// Copies at most p2 bytes, pads a shorter source with nulls, and writes no terminator when the
	/// source is p2 bytes or longer.
	/// </summary>
	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern sbyte* strncpy(sbyte* p0, sbyte* p1, ulong p2);

	/// <summary>
	/// Compares at most p2 characters. For example, "abcX" and "abcY" with p2 = 3 compare equal,
	/// giving 0.
	/// </summary>
	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int strncmp(sbyte* p0, sbyte* p1, ulong p2);

	/// <summary>
	/// Reads up to p2 items of p1 bytes each and returns the number of whole items read. A smaller
	/// count means end of file or an error, and a partial final item is not counted.
	/// </summary>
	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern ulong fread(void* p0, ulong p1, ulong p2, _iobuf* p3);

	/// <summary>
	/// Opens file p0 with a mode string such as "rb". It returns null on failure and records the
	/// reason in errno.
	/// </summary>
	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern _iobuf* fopen(sbyte* p0, sbyte* p1);

	/// <summary>
	/// Uses the signs of both arguments to pick the quadrant, with y first. For example, atan2(1,
	/// -1) is about 2.356 (3π/4) where atan(-1) gives -0.785. The result lies in [-π, π].
	/// </summary>
	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern double atan2(double p0, double p1);

	/// <summary>
	/// Natural logarithm. log(0) is negative infinity and a negative argument gives NaN.
	/// </summary>
	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern double log(double p0);

	/// <summary>
	/// e raised to p0. Above about 709.78 the result overflows to infinity with errno ERANGE.
	/// </summary>
	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern double exp(double p0);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int AppInitialize(CWinApp* p0);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void AppRun(CWinApp* p0);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern CWinApp* AppSetName(CWinApp* p0, sbyte* p1);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern StdString* StringAppendString(StdString* p0, StdString* p1);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern StdWideBuffer* WideBufferAssign(StdWideBuffer* p0, StdWideBuffer* p1);

	/// <summary>
	/// Returns the length in bytes, not characters, so a three-character BSTR gives 6. A null BSTR
	/// gives 0.
	/// </summary>
	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern uint SysStringByteLen(char* p0);

	/// <summary>
	/// Copies p1 raw bytes into a new BSTR with no ANSI-to-Unicode conversion. With p0 null, the
	/// contents are left uninitialized.
	/// </summary>
	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern char* SysAllocStringByteLen(sbyte* p0, uint p1);

	/// <summary>
	/// Clears p0 first, then copies p1 deeply: strings and arrays are duplicated and interface
	/// references get their own AddRef. Both VARIANTs therefore need their own VariantClear.
	/// </summary>
	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int VariantCopy(tagVARIANT* p0, tagVARIANT* p1);

	/// <summary>
	/// GdipCloneStringFormat and GdipClonePath at 1050 return a Status and write an independent
	/// copy through the second argument. Each copy needs its own delete call.
	/// </summary>
	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GdipCloneStringFormat(GpStringFormat* p0, GpStringFormat** p1);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GdipClonePath(GpPath* p0, GpPath** p1);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern StdIterator* StringBegin(StdString* p0, StdIterator* p1);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern StdIterator* StringEnd(StdString* p0, StdIterator* p1);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern ulong StringSize(StdString* p0);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern StdString* StringSubrange(StdString* p0, StdString* p1, ulong p2, ulong p3);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static extern bool StringEquals(StdString* p0, StdString* p1);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern long _abs64(long p0);

	/// <summary>
	/// Declared with int because C long is 32 bits on Windows. _abs64 covers 64-bit values.
	/// </summary>
	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int labs(int p0);

	/// <summary>
	/// StringReplace has three overloads that differ only in whether the second and third arguments
	/// are StdString* or sbyte*. The compiler picks one from those static types.
	/// </summary>
	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern StdString* StringReplace(StdString* p0, sbyte* p1, StdString* p2);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern StdString* StringReplace(StdString* p0, StdString* p1, sbyte* p2);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern StdString* StringAssignCopy(StdString* p0, StdString* p1);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern StdString* StringReplace(StdString* p0, StdString* p1, StdString* p2);

	/// <summary>
	/// Sets *p1 to the first character not used. For example, "1.5e3xyz" gives 1500 with the end
	/// pointing at 'x'. Overflow returns ±HUGE_VAL and underflow returns 0, both with errno ERANGE.
	/// </summary>
	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern double strtod(sbyte* p0, sbyte** p1);

	/// <summary>
	/// Returns a pointer to the calling thread's errno. Setting it to 0 before strtod is the only
	/// way to tell a new range error from an earlier one.
	/// </summary>
	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int* _errno();

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static extern bool StringContains(StdString* p0, sbyte* p1);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern sbyte* StringAt(StdString* p0, ulong p1);

	/// <summary>
	/// The _ismbc tests return nonzero for true and take a whole multibyte character code. For a
	/// double-byte character, the lead byte sits in the high byte of the uint.
	/// </summary>
	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int _ismbcspace(uint p0);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int _ismbcalpha(uint p0);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int _ismbcdigit(uint p0);

	/// <summary>
	/// Returns the uppercase form of a lowercase multibyte character and returns any other value
	/// unchanged.
	/// </summary>
	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern uint _mbctoupper(uint p0);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern StdString* StringAssignChar(StdString* p0, sbyte p1);

	/// <summary>
	/// p0 is reserved and must be 0. The call hands over the thread's current error object and
	/// clears it, so a second call returns S_FALSE with *p1 null.
	/// </summary>
	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetErrorInfo(uint p0, IErrorInfo** p1);

	/// <summary>
	/// p0 holds FORMAT_MESSAGE_ flags, p1 the source, p2 the message ID, p3 the language, p4 the
	/// buffer and p6 the insert arguments. With FORMAT_MESSAGE_ALLOCATE_BUFFER, p4 is treated as a
	/// pointer to a pointer that receives a LocalAlloc block, which LocalFree must release. It
	/// returns the character count without the terminator, or 0 on failure.
	/// </summary>
	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern uint FormatMessageA(uint p0, void* p1, uint p2, uint p3, sbyte* p4, uint p5, sbyte** p6);

	/// <summary>
	/// Returns null on success and the handle itself on failure.
	/// </summary>
	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void* LocalFree(void* p0);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void VariantInit(tagVARIANT* p0);

	/// <summary>
	/// Throws a _com_error for the HRESULT p0 and never returns normally. It has no DllImport, so
	/// MethodImpl alone binds it as an unmanaged method, and PreserveSig keeps its signature
	/// exactly as declared.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void _com_issue_error(int p0);

	/// <summary>
	/// For the UTF-8 code page, p6 and p7 must both be null or the call fails. As with
	/// MultiByteToWideChar, p3 = -1 means null-terminated input and p5 = 0 asks only for the
	/// required size.
	/// </summary>
	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int WideCharToMultiByte(uint p0, uint p1, char* p2, int p3, sbyte* p4, int p5, sbyte* p6, int* p7);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int lstrlenW(char* p0);

	/// <summary>
	/// The critical section must not be owned or waited on by any thread when this runs. Afterwards
	/// it cannot be entered again until it is reinitialized.
	/// </summary>
	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void DeleteCriticalSection(_RTL_CRITICAL_SECTION* p0);

	/// <summary>
	/// The parameters follow the DllMain shape: module handle, reason code and reserved pointer. A
	/// nonzero return means success. Like RawDllMain at 1210, it is bound by MethodImpl with no
	/// DllImport.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int InternalDllMain(HINSTANCE__* p0, uint p1, void* p2);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int AfxIsModuleDll();

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern HINSTANCE__* AfxGetInstanceHandleHelper();

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int RawDllMain(HINSTANCE__* p0, uint p1, void* p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void* _getFiberPtrId();

	/// <summary>
	/// Reports the C runtime error p0 and ends the process, so it never returns.
	/// </summary>
	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void _amsg_exit(int p0);

	/// <summary>
	/// Sets the stack buffer-check cookie. It must run before any function that checks the cookie
	/// is entered: a function started under the old value and returning under the new one would
	/// fail its check and end the process.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void __security_init_cookie();

	/// <summary>
	/// Suspends the calling thread for p0 milliseconds. 0 gives up the rest of the time slice to
	/// another ready thread, and INFINITE never wakes.
	/// </summary>
	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void Sleep(uint p0);

	/// <summary>
	/// With no CharSet given, the string is marshaled as an ANSI null-terminated copy that is valid
	/// only for the duration of the call.
	/// </summary>
	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void ReportError(string p0, Exception p1);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void ReportError(string p0);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void ClearError();

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void ChainError(Exception p0, Exception p1);

	/// <summary>
	/// The delegate is passed as a native function pointer. The marshaler does not keep the
	/// delegate alive afterwards, so the caller must hold a reference as long as native code may
	/// call through it.
	/// </summary>
	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void RegisterHandler(EventHandler p0);

	/// <summary>
	/// Runs registered atexit and _onexit functions and flushes streams but does not end the
	/// process.
	/// </summary>
	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void _cexit();

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

	/// <summary>
	/// Calls the current terminate handler, which by default calls abort, so it does not return.
	/// </summary>
	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void terminate();

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern locale.facet* LocaleFacetRelease(locale.facet* p0);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void SetState(int p0);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void SetMode(int p0);

	/// <summary>
	/// Raises SIGABRT and ends the process with exit code 3 unless a handler intervenes. atexit
	/// functions are not run.
	/// </summary>
	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void abort();

	/// <summary>
	/// Combines p0 with a per-process secret so a stored pointer cannot be used directly.
	/// _decode_pointer reverses it, so decoding an encoded p gives p back. Encoded values are
	/// useless in another process.
	/// </summary>
	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void* _encode_pointer(void* p0);

	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void* _decode_pointer(void* p0);

	/// <summary>
	/// Returns the encoded form of null. A slot holding encoded pointers must be compared against
	/// this value, not against zero, to test for "no pointer".
	/// </summary>
	[DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void* _encoded_null();
}
