using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using System.Security;
using System.Security.Permissions;
using System.Threading;
using ATL;
using CCServerProxies;
using CCServerProxies.Object;
using CMAPI;
using CMAPI.Utils;
using CrtImplementationDetails;
using std;

internal unsafe partial class Module1 {
    /// <summary>
    /// FixedAddressValueType keeps this field at one address for its whole lifetime, so native code
    /// can hold a pointer to it. In this class it is written only by ResetInitProgressState, which
    /// sets it back to Uninitialized.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static Progress.State InitProgressState;

    /// <summary>
    /// Only ResetStartupFlag writes this here, setting it to false; nothing in this class sets it
    /// to true.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static bool IsStartupComplete;

    /// <summary>
    /// Put back to Uninitialized by ResetUnloadProgressState; no method in this class reads it.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static Progress.State UnloadProgressState;

    /// <summary>
    /// Put back to Uninitialized by ResetLoadProgressState; no method in this class reads it.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static Progress.State LoadProgressState;

    /// <summary>
    /// One-shot gate for DomainUnload. 0 means the teardown has not run; Interlocked.Exchange swaps
    /// in 1, so among concurrent or repeated calls only the first sees 0 and proceeds.
    /// ResetUnloadHandlerState sets it back to 0.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static int UnloadHandlerState;

    /// <summary>
    /// DomainUnload does nothing unless this is nonzero. ResetInitCounter clears it to 0, which
    /// turns DomainUnload into a no-op until something sets it again.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static int UnloadEventRegistered;

    /// <summary>
    /// Put back to Uninitialized by ResetExitProgressState; no method in this class reads it.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static Progress.State ExitProgressState;

    /// <summary>
    /// Entry capacity of the app-domain list. _initatexit_app_domain sets it to 32, matching its
    /// 256-byte block at 8 bytes per function-pointer entry (256 / 8 = 32).
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static ulong __exit_list_size_app_domain;

    /// <summary>
    /// Start of the app-domain list block, stored in EncodePointer form; it has to go through
    /// DecodePointer before it is dereferenced.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static delegate*<void>* __onexitbegin_app_domain;

    /// <summary>
    /// Set equal to __onexitbegin_app_domain when the block is created, so a fresh list spans zero
    /// entries; it is stored encoded as well.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static delegate*<void>* __onexitend_app_domain;

    /// <summary>
    /// Number of AcquireStartup calls not yet matched by ReleaseStartup. It is reset to 0 whenever
    /// IncrementStartupRefCount finds no managed handle, and a release that brings it to 0 triggers
    /// cpa.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static int StartupRefCount;

    /// <summary>
    /// Raw IntPtr value of a GCHandle, or null when there is none. GetManagedHandle and
    /// HasManagedHandle treat null as "no handle"; SetManagedHandle nulls it before passing the new
    /// object to coy.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static void* ManagedHandleValue;

    // Methods

    [DllImport("KERNEL32.dll", EntryPoint="DecodePointer")]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [SuppressUnmanagedCodeSecurity]
    [SecurityCritical]
    public static extern void* DecodePointer(void* Ptr);

    /// <summary>
    /// Imported from the C runtime by entry point name. It carries the same reliability contract as
    /// the pointer-encoding imports, so it may be called inside constrained execution regions.
    /// </summary>
    [DllImport("MSVCR100.dll", EntryPoint="_encoded_null", CallingConvention=CallingConvention.Cdecl)]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [SuppressUnmanagedCodeSecurity]
    [SecurityCritical]
    public static extern void* _encoded_null();

    /// <summary>
    /// Win32 pointer encoding. _initatexit_m and _initatexit_app_domain store only its output, so
    /// any reader has to apply DecodePointer, its inverse, before using the pointer.
    /// </summary>
    [DllImport("KERNEL32.dll", EntryPoint="EncodePointer")]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [SuppressUnmanagedCodeSecurity]
    [SecurityCritical]
    public static extern void* EncodePointer(void* Ptr);

    [DllImport(NativeModule, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void OrphanAllIterators(std._Container_base0* p0);

    /// <summary>
    /// Three-way compare of the bz at p0 against the char buffer p1. MatchesProperty counts a 0
    /// result as a match and any other value as a miss.
    /// </summary>
    [DllImport(NativeModule, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int StringCompareNoCase(bz* p0, char* p1);

    /// <summary>
    /// Three-way compare whose sign drives StringEquals, StringLess, StringGreater and CompareLess:
    /// negative means p0 sorts first, zero means equal, positive means p0 sorts after.
    /// </summary>
    [DllImport(NativeModule, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int StringCompare(bz* p0, char* p1);

    /// <summary>
    /// Returns the number of bytes actually read. EnsureArchiveRead compares that count with the
    /// requested one.
    /// </summary>
    [DllImport(NativeModule, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern uint ArchiveRead(CArchive* p0, void* p1, uint p2);

    /// <summary>
    /// EnsureArchiveRead calls this with cause 3 and a null second argument when a read comes up
    /// short.
    /// </summary>
    [DllImport(NativeModule, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void AfxThrowArchiveException(int p0, char* p1);

    [DllImport(NativeModule, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void ArchiveWrite(CArchive* p0, void* p1, uint p2);

    [DllImport(NativeModule, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern exception* ConstructException(exception* p0, exception* p1);

    [DllImport(NativeModule, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern ulong ArchiveReadCount(CArchive* p0);

    [DllImport(NativeModule, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void ArchiveWriteCount(CArchive* p0, ulong p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern XMLNode* CopyXmlNode(XMLNode* p0, XMLNode* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern XMLNode* CreateXmlNode(XMLNode* p0);

    [DllImport(NativeModule, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void* AllocateBlock(ulong p0);

    [DllImport(NativeModule, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void ReleaseBuffer(sbyte* p0);

    [DllImport(NativeModule, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void FreeBuffer(sbyte* p0);

    [DllImport(NativeModule, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void _CxxThrowException(void* p0, _s__ThrowInfo* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern XMLNode* GetParserRoot(XMLParser* p0, XMLNode* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern bool GetNodeAttribute(XMLNode* p0, char* p1, bz* p2);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern bool ParseXmlString(XMLParser* p0, char* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern bool ParseXmlFile(XMLParser* p0, char* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern XMLParser* ConstructXmlParser(XMLParser* p0);

    [DllImport(NativeModule, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void __CxxUnregisterExceptionObject(void* p0, int p1);

    [DllImport(NativeModule, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int __CxxQueryExceptionSize();

    [DllImport(NativeModule, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int __CxxDetectRethrow(void* p0);

    [DllImport(NativeModule, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int __CxxRegisterExceptionObject(void* p0, void* p1);

    [DllImport(NativeModule, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern CMAPI.ReturnValue* ConstructReturnValue(CMAPI.ReturnValue* p0, char* p1, CMAPI.ErrorCodes p2);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern CMAPI.ReturnValue* ConstructReturnValue(CMAPI.ReturnValue* p0, CMAPI.ErrorCodes p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void DestroyXmlParser(XMLParser* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void DestroyXmlNode(XMLNode* p0);

    [DllImport(NativeModule, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void* LocalFree(void* p0);

    /// <summary>
    /// Returns an HRESULT. VariantCopy clears the destination before copying, which is why
    /// CopyVariant runs VariantInit on raw memory first.
    /// </summary>
    [DllImport(NativeModule, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int VariantCopy(tagVARIANT* p0, tagVARIANT* p1);

    [DllImport(NativeModule, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void VariantInit(tagVARIANT* p0);

    [DllImport(NativeModule, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void SysFreeString(char* p0);

    /// <summary>
    /// Native allocating new. CreateContentQuery asks it for 8 bytes to hold one GCHandle value and
    /// treats a null result as an allocation failure.
    /// </summary>
    [DllImport(NativeModule, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void* @new(ulong p0);

    /// <summary>
    /// Receives the failing HRESULTs from CheckComResult and CopyVariant.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void _com_issue_error(int p0);

    /// <summary>
    /// Copy-constructs the bz at p0 from p1. ConstructFindProp and every placement-construct helper
    /// in this class call this overload.
    /// </summary>
    [DllImport(NativeModule, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern bz* ConstructString(bz* p0, bz* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void DestroyReturnValue(CMAPI.ReturnValue* p0);

    [DllImport(NativeModule, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void AfxThrowInvalidArgException();

    [DllImport(NativeModule, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern bz* AssignString(bz* p0, char* p1);

    [DllImport(NativeModule, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern bz* ConstructString(bz* p0, char* p1);

    [DllImport(NativeModule, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern char* GetStringBuffer(hv* p0);

    /// <summary>
    /// Returns a C runtime error code, which CheckedMemmove turns into exceptions.
    /// </summary>
    [DllImport(NativeModule, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int memmove_s(void* p0, ulong p1, void* p2, ulong p3);

    [DllImport(NativeModule, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern bz* AssignString(bz* p0, bz* p1);

    [DllImport(NativeModule, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void DestroyString(bz* p0);

    [DllImport(NativeModule, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void AfxThrowMemoryException();

    [DllImport(NativeModule, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern hv* ConstructSimpleString(hv* p0, IAtlStringMgr* p1);

    [DllImport(NativeModule, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern IAtlStringMgr* AfxGetStringManager();

    [DllImport(NativeModule, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void DestroySimpleString(hv* p0);

    [DllImport(NativeModule, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern bz* ConstructString(bz* p0);

    /// <summary>
    /// Returns a C runtime error code, which CheckedMemcpy turns into exceptions.
    /// </summary>
    [DllImport(NativeModule, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int memcpy_s(void* p0, ulong p1, void* p2, ulong p3);

    [DllImport(NativeModule, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void* memmove(void* p0, void* p1, ulong p2);

    [DllImport(NativeModule, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void __ExceptionPtrCopy(void* p0, void* p1);

    [DllImport(NativeModule, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void DestroyExceptionPtr(void* p0);

    /// <summary>
    /// Native delete. The flag-taking Delete helpers call it only when bit 0 of their flags is set.
    /// The two-argument delete further down is a separate, empty placement form.
    /// </summary>
    [DllImport(NativeModule, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void delete(void* p0);

    [DllImport(NativeModule, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void DestroyException(exception* p0);

    [DllImport(NativeModule, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern exception* ConstructException(exception* p0, sbyte** p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern ContextImpl* GetContextImpl(CMAPI.CContext* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void RefCounterAddRef(CRefCounter* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void RefCounterRelease(CRefCounter* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern CFavoritesData* CreateFavoritesData(bz* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern CSearchResultsData* CreateSearchResultsData(bz* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern CHistoryData* CreateHistoryData(bz* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void DestroyFavoritesData(CFavoritesData* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void DestroySearchResultsData(CSearchResultsData* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void DestroyHistoryData(CHistoryData* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void DestroyRefCounter(CRefCounter* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern CRefCounter* ConstructRefCounter(CRefCounter* p0);

    [DllImport(NativeModule, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void DeleteCriticalSection(_RTL_CRITICAL_SECTION* p0);

    /// <summary>
    /// CopyBstr reads this byte length so the copy has exactly the same size, embedded null chars
    /// included.
    /// </summary>
    [DllImport(NativeModule, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern uint SysStringByteLen(char* p0);

    [DllImport(NativeModule, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void AfxThrowOleException(int p0);

    /// <summary>
    /// Allocates a new BSTR of p1 bytes copied from p0. CopyBstr passes the result to its caller,
    /// who then owns it.
    /// </summary>
    [DllImport(NativeModule, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern char* SysAllocStringByteLen(sbyte* p0, uint p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int InternalDllMain(HINSTANCE__* p0, uint p1, void* p2);

    [DllImport(NativeModule, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int AfxIsModuleDll();

    [DllImport(NativeModule, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern HINSTANCE__* AfxGetInstanceHandleHelper();

    /// <summary>
    /// ConstructPostRawDllMain calls this with reason 1 and DestroyPostRawDllMain with reason 0,
    /// the same values IsProcessAttach and IsProcessDetach test for.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int RawDllMain(HINSTANCE__* p0, uint p1, void* p2);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void* _getFiberPtrId();

    [DllImport(NativeModule, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void _amsg_exit(int p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void __security_init_cookie();

    [DllImport(NativeModule, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void Sleep(uint p0);

    /// <summary>
    /// DefaultDomainExitCallback calls this only while bjj is set, and then resets the native
    /// startup state.
    /// </summary>
    [DllImport(NativeModule, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void _cexit();

    [DllImport(NativeModule, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

    [DllImport(NativeModule, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void terminate();

    /// <summary>
    /// Passes self and _Rhs, in that order, to __ExceptionPtrCopy, then returns self so assignments
    /// can be chained.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static _Exception_ptr* AssignExceptionPtr(_Exception_ptr* self, _Exception_ptr* _Rhs) {
        __ExceptionPtrCopy((void*)(self), (void*)(_Rhs));
        return self;
    }

    internal static void AdoptIteratorBase(_Iterator_base0* self, void* container) {
    }

    /// <summary>
    /// Copies the first 8 bytes of _Parent into the first 8 bytes of self. With a null _Parent
    /// nothing is written, and self keeps its previous contents.
    /// </summary>
    internal static void AdoptIteratorContainer(_Iterator_base12* self, _Container_base12* _Parent) {
        if ((_Container_base12*)(_Parent) != null)
            *(long*)(self) = *(long*)(_Parent);
    }

    internal static void ReleaseAllocatorProxy(void* pAllocatorThis) {
    }

    /// <summary>
    /// Copies nothing and returns self, so the assignment leaves both operands exactly as they
    /// were.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static std.bp* AssignEmptyFunctor(std.bp* self, std.bp* other) {
        return self;
    }

    /// <summary>
    /// The destroy-then-free pattern shared by every helper here that takes a flags argument. The
    /// destroy step always runs; the storage goes to delete only when bit 0 is set. For example,
    /// flags 1 destroys and frees, while flags 0 or 2 destroys only and leaves the storage to its
    /// owner. Returns self either way, which is a dangling address once freed.
    /// </summary>
    internal static void* DeleteReturnValue(CMAPI.ReturnValue* self, uint flags) {
        DestroyReturnValue(self);
        if ((flags & 1u) != 0u)
            delete(self);
        return (void*)(self);
    }

    /// <summary>
    /// Copies nothing from other and returns self unchanged.
    /// </summary>
    internal static _BrId_less* CopyIdComparer(_BrId_less* self, _BrId_less* other) {
        return self;
    }

    /// <summary>
    /// The container destroy helpers each view their pointer as another container type at the same
    /// address and make one call, so all destruction work happens in bqj, bqp or bqu.
    /// </summary>
    internal static void DestroyContainerBr(std.br* self) {
        bqj((std.cg*)(self));
    }

    internal static void DestroyContainerBs(std.bs* self) {
        bqp((std.ch*)(self));
    }

    /// <summary>
    /// Returns the same address with no offset, so the std.bt view starts at byte 0 of the
    /// CSearchData.
    /// </summary>
    internal static std.bt* GetSearchDataTree(CMAPI.CSearchData* self) {
        return (std.bt*)self;
    }

    internal static void DestroyContainerBt(std.bt* self) {
        bqu((std.ci*)(self));
    }

    /// <summary>
    /// Returns the same address with no offset, so the std.bv view starts at byte 0 of the
    /// CSearchData.
    /// </summary>
    internal static std.bv* GetQueryItems(CMAPI.CSearchQueryData* self) {
        return (std.bv*)self;
    }

    /// <summary>
    /// A negative HRESULT has its top bit set and marks failure. Zero and positive success codes,
    /// S_FALSE included, return without any call.
    /// </summary>
    internal static void CheckComResult(int hr) {
        if (hr < 0)
            _com_issue_error(hr);
    }

    /// <summary>
    /// The destination is initialized before copying because VariantCopy clears whatever the
    /// destination holds first; uninitialized bytes would be read as a VARIANT. A negative result
    /// goes to _com_issue_error. On success self is returned so the copy can be chained.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static _variant_t* CopyVariant(_variant_t* self, _variant_t* varSrc) {
        VariantInit((tagVARIANT*)(self));
        int result = VariantCopy((tagVARIANT*)(self), (tagVARIANT*)(varSrc));
        if (result < 0)
            _com_issue_error(result);
        return self;
    }

    /// <summary>
    /// Destroys by viewing the array as NodeArrayBuffer and calling cbj. DeleteNodeArray and
    /// DeleteNodeArrayBuffer run the same cbj step before their optional free.
    /// </summary>
    internal static void DestroyNodeArray(XMLNodeArray* self) {
        cbj((NodeArrayBuffer*)(self));
    }

    internal static void* DeleteNodeArray(XMLNodeArray* self, uint flags) {
        cbj((NodeArrayBuffer*)(self));
        if ((flags & 1u) != 0u)
            delete(self);
        return (void*)(self);
    }

    /// <summary>
    /// Same destroy-then-free shape as DeleteReturnValue, with DestroyXmlParser as the destroy
    /// step.
    /// </summary>
    internal static void* DeleteXmlParser(XMLParser* self, uint flags) {
        DestroyXmlParser(self);
        if ((flags & 1u) != 0u)
            delete(self);
        return (void*)(self);
    }

    /// <summary>
    /// Builds the FindProp by running ConstructString at its start with strName. MatchesProperty
    /// later compares against that stored value, and DestroyFindProp undoes it.
    /// </summary>
    internal static FindProp* ConstructFindProp(FindProp* self, bz* strName) {
        ConstructString((bz*)(self), strName);
        return self;
    }

    /// <summary>
    /// Reads the FindProp's buffer and compares it through StringCompareNoCase with the value at
    /// the start of pData. Only a 0 result counts as a match.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool MatchesProperty(FindProp* self, PropertyData* pData) {
        return StringCompareNoCase((bz*)(pData), GetStringBuffer((hv*)(self))) == 0;
    }

    internal static void DestroyFindProp(FindProp* self) {
        DestroyString((bz*)(self));
    }

    /// <summary>
    /// Copy construction goes through the bz-to-bz ConstructString at offset 0 of both objects.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static FindProp* ConstructFindProp(FindProp* self, FindProp* other) {
        ConstructString((bz*)self, (bz*)other);
        return self;
    }

    /// <summary>
    /// Builds a managed ContentQuery from pQuery and returns an opaque native pointer to it. That
    /// pointer is an 8-byte block holding a GCHandle value, or null if the block could not be
    /// allocated. Callers release it with FreeContentQuery, which frees the handle before the
    /// block. The query stays reachable while the handle exists, even when no managed reference
    /// remains.
    /// </summary>
    internal static void* CreateContentQuery(CMAPI.CSearchQueryData* pQuery, bz* strLang) {
        List<CCServerProxies.QueryReturn> returns = new List<CCServerProxies.QueryReturn>();
        List<CCServerProxies.QueryConstraint> constraints = new List<CCServerProxies.QueryConstraint>();
        // ConvertReturns receives the constraint list too and runs first, so if both methods
        // append, its constraints come ahead of those added by ConvertConstraints.
        ConvertReturns(pQuery, returns, constraints);
        ConvertConstraints(pQuery, constraints);
        CCServerProxies.ContentQuery query = new CCServerProxies.ContentQuery();
        // An empty list leaves constraintFields or returnFields unassigned instead of setting an
        // empty array, so the query keeps whatever value its constructor gave that field.
        if (constraints.Count > 0) {
            query.constraintFields = constraints.ToArray();
        }
        if (returns.Count > 0) {
            query.returnFields = returns.ToArray();
        }
        // new string(char*) reads up to the first null char, so the language buffer has to be
        // null-terminated.
        query.lang = new string(GetStringBuffer((hv*)(strLang)));
        // Only the GCHandle value lives in native memory. Native code can hold the query through
        // this 8-byte block without any managed reference.
        ContentQueryHandle* handle = (ContentQueryHandle*)(@new(8ul));

        bool constructed = false;
        ContentQueryHandle* result;
        try {
            // If @new returns null, no handle is allocated and the method returns null, so callers
            // must check the result before use.
            if (handle != null) {
                // A normal, not pinned, GCHandle keeps the query alive until
                // FreeContentQueryHandle frees it; the GC may still move the object.
                System.IntPtr handlePointer = (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc((object)(query));
                *(long*)(handle) = (long)handlePointer.ToPointer();
                result = handle;
            } else {
                result = null;
            }
            constructed = true;
        } finally {
            // constructed is still false here only if something threw after @new, for example
            // GCHandle.Alloc. The block is then deleted and the exception keeps propagating.
            if (!constructed) {
                delete((void*)(handle));
            }
        }
        return (void*)(result);
    }

    /// <summary>
    /// Frees the GCHandle before deleting the block, because the handle value is stored inside that
    /// block. A null pQuery, as CreateContentQuery returns when allocation fails, is ignored.
    /// </summary>
    internal static void FreeContentQuery(void* pQuery) {
        if (pQuery != null) {
            FreeContentQueryHandle((ContentQueryHandle*)(pQuery));
            delete(pQuery);
        }
    }

    /// <summary>
    /// Frees the handle and zeroes the slot first; the block itself is freed only when bit 0 of
    /// flags is set.
    /// </summary>
    internal static void* DeleteContentQueryHandle(ContentQueryHandle* self, uint flags) {
        FreeContentQueryHandle(self);
        if ((flags & 1u) != 0u)
            delete(self);
        return (void*)(self);
    }

    /// <summary>
    /// The byte casts only turn the comparison into a bool; the result is true exactly when
    /// StringCompare returns 0.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool StringEquals(bz* str1, char* psz2) {
        return (byte)((StringCompare(str1, psz2)) == 0 ? 1 : 0) != 0;
    }

    /// <summary>
    /// Fetches str2's buffer and compares str1 against it. A negative result means str1 sorts
    /// first: -1 gives true, and 0 or 1 gives false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool StringLess(bz* str1, bz* str2) {
        return (byte)((StringCompare(str1, (char*)(GetStringBuffer((hv*)(str2))))) < 0 ? 1 : 0) != 0;
    }

    /// <summary>
    /// True only for a positive StringCompare result, so equal values give false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool StringGreater(bz* str1, bz* str2) {
        return (byte)((StringCompare(str1, (char*)(GetStringBuffer((hv*)(str2))))) > 0 ? 1 : 0) != 0;
    }

    /// <summary>
    /// Copy and assignment for br, bs and bt each forward to one helper on the cast type: bsn and
    /// eio for br, bsv and eip for bs, btb and btc for bt. The Checked variants skip the call when
    /// self and _Right are the same address, so x = x does no work.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static std.br* ConstructBrCopy(std.br* self, std.br* _Right) {
        bsn((std.cg*)(self), (std.cg*)(_Right));
        return self;
    }

    internal static std.br* AssignBr(std.br* self, std.br* _Right) {
        eio((std.cg*)(self), (std.cg*)(_Right));
        return self;
    }

    /// <summary>
    /// When self and _Right are the same address, eio is not called and self is returned untouched.
    /// </summary>
    internal static std.br* AssignBrChecked(std.br* self, std.br* _Right) {
        if (self != _Right) {
            eio((std.cg*)(self), (std.cg*)(_Right));
        }
        return self;
    }

    /// <summary>
    /// Copy construction forwards to bsv on the std.ch view of both pointers.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static std.bs* ConstructBsCopy(std.bs* self, std.bs* _Right) {
        bsv((std.ch*)(self), (std.ch*)(_Right));
        return self;
    }

    internal static std.bs* AssignBs(std.bs* self, std.bs* _Right) {
        eip((std.ch*)(self), (std.ch*)(_Right));
        return self;
    }

    internal static std.bs* AssignBsChecked(std.bs* self, std.bs* _Right) {
        if (self != _Right) {
            eip((std.ch*)(self), (std.ch*)(_Right));
        }
        return self;
    }

    /// <summary>
    /// Copy construction forwards to btb on the std.ci view of both pointers. AssignBt below has no
    /// self-assignment check, so btc is called even when both pointers match.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static std.bt* ConstructBtCopy(std.bt* self, std.bt* _Right) {
        btb((std.ci*)(self), (std.ci*)(_Right));
        return self;
    }

    internal static std.bt* AssignBt(std.bt* self, std.bt* _Right) {
        btc((std.ci*)(self), (std.ci*)(_Right));
        return self;
    }

    /// <summary>
    /// Copies the stored first-element pointer into the caller-supplied result and returns result,
    /// the out-parameter style shared by every Get...Begin helper here.
    /// </summary>
    internal static std.ah* GetBuBegin(std.bu* self, std.ah* result) {
        *(long*)(result) = *(long*)(self);
        return result;
    }

    internal static std.al* GetBvBegin(std.bv* self, std.al* result) {
        *(long*)(result) = *(long*)(self);
        return result;
    }

    /// <summary>
    /// Follows the stored node pointer and steps 4 longs, 32 bytes, past its start: a node at
    /// 0x1000 gives a value at 0x1020. GetEeValue, GetEgValue, GetEeNodeValue and GetEgNodeValue
    /// use the same 32-byte offset.
    /// </summary>
    internal static bz* GetAoValue(std.ao* self) {
        return (bz*)((long*)(*(long*)(self)) + 4L);
    }

    /// <summary>
    /// Advances through bug on the same memory viewed as std.fb, then returns self for chaining.
    /// </summary>
    internal static std.ao* IncrementAo(std.ao* self) {
        bug((std.fb*)(self));
        return self;
    }

    /// <summary>
    /// Two iterators are unequal when their stored addresses differ. The nested byte casts reduce
    /// to that one pointer comparison, and the Ap, Al, Ah, Aq, Am, An and Ii variants work the same
    /// way.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool AoNotEqual(std.ao* self, std.ao* _Right) {
        return (byte)((byte)((byte)((long*)(*(long*)(self)) == (long*)(*(long*)(_Right)) ? 1 : 0)) == 0 ? 1 : 0) != 0;
    }

    /// <summary>
    /// Advances through buk on the same memory viewed as std.ee, then returns self.
    /// </summary>
    internal static std.ap* IncrementAp(std.ap* self) {
        buk((std.ee*)(self));
        return self;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool ApNotEqual(std.ap* self, std.ap* _Right) {
        return (byte)((byte)((byte)((long*)(*(long*)(self)) == (long*)(*(long*)(_Right)) ? 1 : 0)) == 0 ? 1 : 0) != 0;
    }

    internal static std.ef* GetEeValue(std.ee* self) {
        return (std.ef*)((long*)(*(long*)(self)) + 4L);
    }

    /// <summary>
    /// Returns the stored slot pointer itself, not the element; dereferencing it once more gives
    /// the CSearchData pointer.
    /// </summary>
    internal static CMAPI.CSearchData** DerefAl(std.al* self) {
        return *(CMAPI.CSearchData***)(self);
    }

    /// <summary>
    /// Steps to the next slot by adding 8 bytes, the width of one pointer element, so 0x2000
    /// becomes 0x2008. There is no end check, so loops stop by testing AlNotEqual against an end
    /// iterator.
    /// </summary>
    internal static std.al* IncrementAl(std.al* self) {
        *(long*)(self) = *(long*)(self) + 8L;
        return self;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool AlNotEqual(std.al* self, std.al* _Right) {
        return (byte)((byte)((byte)((CMAPI.CSearchData***)(*(long*)(self)) == (CMAPI.CSearchData***)(*(long*)(_Right)) ? 1 : 0)) == 0 ? 1 : 0) != 0;
    }

    internal static CMAPI.PropertyData** DerefAh(std.ah* self) {
        return *(CMAPI.PropertyData***)(self);
    }

    /// <summary>
    /// Same 8-byte step as IncrementAl, over PropertyData pointer slots.
    /// </summary>
    internal static std.ah* IncrementAh(std.ah* self) {
        *(long*)(self) = *(long*)(self) + 8L;
        return self;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool AhNotEqual(std.ah* self, std.ah* _Right) {
        return (byte)((byte)((byte)((CMAPI.PropertyData***)(*(long*)(self)) == (CMAPI.PropertyData***)(*(long*)(_Right)) ? 1 : 0)) == 0 ? 1 : 0) != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool AqNotEqual(std.aq* self, std.aq* _Right) {
        return (byte)((byte)((byte)((long*)(*(long*)(self)) == (long*)(*(long*)(_Right)) ? 1 : 0)) == 0 ? 1 : 0) != 0;
    }

    internal static std.eh* GetEgValue(std.eg* self) {
        return (std.eh*)((long*)(*(long*)(self)) + 4L);
    }

    internal static std.an* GetCaBegin(std.ca* self, std.an* result) {
        *(long*)(result) = *(long*)(self);
        return result;
    }

    /// <summary>
    /// Returns the stored element address. IncrementAn moves it 8 bytes at a time.
    /// </summary>
    internal static bz* DerefAn(std.an* self) {
        return *(bz**)(self);
    }

    internal static std.an* IncrementAn(std.an* self) {
        *(long*)(self) = *(long*)(self) + 8L;
        return self;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool AnNotEqual(std.an* self, std.an* _Right) {
        return (byte)((byte)((byte)((bz**)(*(long*)(self)) == (bz**)(*(long*)(_Right)) ? 1 : 0)) == 0 ? 1 : 0) != 0;
    }

    /// <summary>
    /// Allocates a new normal GCHandle for query and writes it into the slot. Any handle already in
    /// the slot is overwritten rather than freed, so call this only on an empty or already freed
    /// slot.
    /// </summary>
    internal static ContentQueryHandle* SetContentQueryHandle(ContentQueryHandle* self, CCServerProxies.ContentQuery query) {
        System.IntPtr handlePointer = (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc((object)(query));
        *(long*)(self) = (long)handlePointer.ToPointer();
        return self;
    }

    /// <summary>
    /// Rebuilds the GCHandle from the stored value, frees it, and writes 0 back. Each allocated
    /// handle must be freed exactly once; after this the slot holds 0 and no longer refers to any
    /// handle.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [SecurityCritical]
    internal static void FreeContentQueryHandle(ContentQueryHandle* self) {
        System.IntPtr handlePointer = new System.IntPtr((void*)(*(long*)(self)));
        var handle = (System.Runtime.InteropServices.GCHandle)handlePointer;
        handle.Free();
        *(long*)(self) = 0L;
    }

    /// <summary>
    /// Reads the handle without freeing it and casts Target back to ContentQuery. Use it only
    /// between allocating the handle (CreateContentQuery or SetContentQueryHandle) and
    /// FreeContentQueryHandle.
    /// </summary>
    [SecuritySafeCritical]
    internal static CCServerProxies.ContentQuery GetContentQuery(ContentQueryHandle* self) {
        System.IntPtr handlePointer = new System.IntPtr((void*)(*(long*)(self)));
        var handle = (System.Runtime.InteropServices.GCHandle)handlePointer;
        return (CCServerProxies.ContentQuery)handle.Target;
    }

    /// <summary>
    /// Self-assignment guard: eio runs only when self and _Right are different addresses. Returns
    /// self either way.
    /// </summary>
    internal static std.cg* AssignCg(std.cg* self, std.cg* _Right) {
        if (self != _Right) {
            eio(self, _Right);
        }
        return self;
    }

    /// <summary>
    /// Stores nothing and ignores tc; self is returned exactly as passed in.
    /// </summary>
    internal static std.em* ConstructEm(std.em* self, EAllocTypeCodes tc) {
        return self;
    }

    /// <summary>
    /// The same test as StringLess. The comparer object is never read, so every std.av instance
    /// orders keys identically.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool CompareLess(std.av* self, bz* _Left, bz* _Right) {
        return (byte)((StringCompare(_Left, (char*)(GetStringBuffer((hv*)(_Right))))) < 0 ? 1 : 0) != 0;
    }

    /// <summary>
    /// Self-assignment guard: eip runs only when self and _Right are different addresses.
    /// </summary>
    internal static std.ch* AssignCh(std.ch* self, std.ch* _Right) {
        if (self != _Right) {
            eip(self, _Right);
        }
        return self;
    }

    internal static std.es* ConstructEs(std.es* self, EAllocTypeCodes tc) {
        return self;
    }

    /// <summary>
    /// Writes whatever bwt returns for _Keyval into result's 8-byte slot and returns result.
    /// </summary>
    internal static std.aq* FindInCi(std.ci* self, std.aq* result, bz* _Keyval) {
        *(long*)(result) = (long)bwt(self, _Keyval);
        return result;
    }

    /// <summary>
    /// Deletes the address 8 bytes before the stored pointer, so the block must start one 8-byte
    /// word before the first element: a stored 0x3008 frees 0x3000. A stored 0 means nothing was
    /// allocated, and nothing is freed. FreeBv, FreeCb and FreeCa do the same.
    /// </summary>
    internal static void FreeBu(std.bu* self) {
        ulong address = (ulong)(*(long*)(self));
        if (address != 0ul) {
            delete((void*)(address - 8ul));
        }
    }

    /// <summary>
    /// Has no body because the elements are raw pointers, which have nothing to destroy; the
    /// PropertyData objects they point to are left alone.
    /// </summary>
    internal static void DestroyBuRange(std.bu* self, CMAPI.PropertyData** _First, CMAPI.PropertyData** _Last) {
    }

    internal static void DestroyEz(std.ez* self) {
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static std.ei* AssignEi(std.ei* self, std.ei* other) {
        return self;
    }

    internal static void FreeBv(std.bv* self) {
        ulong address = (ulong)(*(long*)(self));
        if (address != 0ul) {
            delete((void*)(address - 8ul));
        }
    }

    /// <summary>
    /// Has no body for the same reason as DestroyBuRange: the CSearchData pointers are not
    /// followed.
    /// </summary>
    internal static void DestroyBvRange(std.bv* self, CMAPI.CSearchData** _First, CMAPI.CSearchData** _Last) {
    }

    internal static void DestroyFa(std.fa* self) {
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static std.ek* AssignEk(std.ek* self, std.ek* other) {
        return self;
    }

    /// <summary>
    /// Stores only the node pointer. _Plist is ignored, so the iterator keeps no link to its list,
    /// and the other ConstructXx helpers taking a _Plist or _Pvector behave the same way.
    /// </summary>
    internal static std.ao* ConstructAo(std.ao* self, std.eq._Node* _Pnode, std.er* _Plist) {
        *(long*)(self) = (long)_Pnode;
        return self;
    }

    /// <summary>
    /// True when both hold the same node address, the exact inverse of AoNotEqual.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool AoEqual(std.ao* self, std.ao* _Right) {
        return (byte)((byte)((byte)((long*)(*(long*)(self)) == (long*)(*(long*)(_Right)) ? 1 : 0)) != 0 ? 1 : 0) != 0;
    }

    internal static std.ap* ConstructAp(std.ap* self, std.ev._Node* _Pnode, std.ew* _Plist) {
        *(long*)(self) = (long)_Pnode;
        return self;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool ApEqual(std.ap* self, std.ap* _Right) {
        return (byte)((byte)((byte)((long*)(*(long*)(self)) == (long*)(*(long*)(_Right)) ? 1 : 0)) != 0 ? 1 : 0) != 0;
    }

    internal static std.ef* GetEeNodeValue(std.ee* self) {
        return (std.ef*)((long*)(*(long*)(self)) + 4L);
    }

    /// <summary>
    /// Stores the element address _Parg; _Pvector is ignored.
    /// </summary>
    internal static std.al* ConstructAl(std.al* self, CMAPI.CSearchData** _Parg, std._Container_base0* _Pvector) {
        *(long*)(self) = (long)_Parg;
        return self;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool AlEqual(std.al* self, std.al* _Right) {
        return (byte)((byte)((byte)((CMAPI.CSearchData***)(*(long*)(self)) == (CMAPI.CSearchData***)(*(long*)(_Right)) ? 1 : 0)) != 0 ? 1 : 0) != 0;
    }

    internal static std.ah* ConstructAh(std.ah* self, CMAPI.PropertyData** _Parg, std._Container_base0* _Pvector) {
        *(long*)(self) = (long)_Parg;
        return self;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool AhEqual(std.ah* self, std.ah* _Right) {
        return (byte)((byte)((byte)((CMAPI.PropertyData***)(*(long*)(self)) == (CMAPI.PropertyData***)(*(long*)(_Right)) ? 1 : 0)) != 0 ? 1 : 0) != 0;
    }

    internal static std.aq* ConstructAq(std.aq* self, std.ey._Node* _Pnode, std.ex* _Plist) {
        *(long*)(self) = (long)_Pnode;
        return self;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool AqEqual(std.aq* self, std.aq* _Right) {
        return (byte)((byte)((byte)((long*)(*(long*)(self)) == (long*)(*(long*)(_Right)) ? 1 : 0)) != 0 ? 1 : 0) != 0;
    }

    internal static std.eh* GetEgNodeValue(std.eg* self) {
        return (std.eh*)((long*)(*(long*)(self)) + 4L);
    }

    internal static std.ey._Node* GetEgNode(std.eg* self) {
        return *(std.ey._Node**)(self);
    }

    internal static std.fc* GetCbBegin(std.cb* self, std.fc* result) {
        *(long*)(result) = *(long*)(self);
        return result;
    }

    internal static void FreeCb(std.cb* self) {
        ulong address = (ulong)(*(long*)(self));
        if (address != 0ul) {
            delete((void*)(address - 8ul));
        }
    }

    internal static void DestroyCbRange(std.cb* self, CMAPI.ReturnValue* first, CMAPI.ReturnValue* last) {
    }

    internal static std.fd* GetCaBegin(std.ca* self, std.fd* result) {
        *(long*)(result) = *(long*)(self);
        return result;
    }

    internal static void FreeCa(std.ca* self) {
        ulong address = (ulong)(*(long*)(self));
        if (address != 0ul) {
            delete((void*)(address - 8ul));
        }
    }

    internal static void DestroyCaRange(std.ca* self, bz* first, bz* last) {
    }

    internal static std.an* ConstructAn(std.an* self, bz* _Parg, std._Container_base0* _Pvector) {
        *(long*)(self) = (long)_Parg;
        return self;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool AnEqual(std.an* self, std.an* _Right) {
        return (byte)((byte)((byte)((bz**)(*(long*)(self)) == (bz**)(*(long*)(_Right)) ? 1 : 0)) != 0 ? 1 : 0) != 0;
    }

    /// <summary>
    /// The same guard as AssignCg without returning self; eio is skipped when both pointers match.
    /// </summary>
    internal static void AssignCgChecked(std.cg* self, std.cg* _Right) {
        if (self != _Right) {
            eio(self, _Right);
        }
    }

    /// <summary>
    /// Returns result as the caller passed it; nothing is read from self. GetChComparer and
    /// GetCiComparer do the same.
    /// </summary>
    internal static std.av* GetCgComparer(std.cg* self, std.av* result) {
        return result;
    }

    /// <summary>
    /// Returns the node's own address retyped as a pointer to a node pointer, so the caller reads
    /// the node's first 8 bytes through it. GetEvNodeNext, GetEyNodeNext and GetIrNodeNext do the
    /// same.
    /// </summary>
    internal static std.eq._Node** GetEqNodeNext(std.eq._Node* _Pnode) {
        return (std.eq._Node**)(_Pnode);
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static std.em* ConstructEm(std.em* self, std.em* other) {
        return self;
    }

    /// <summary>
    /// Frees _Ptr with delete and ignores self and count, so the caller's count does not affect the
    /// release. The other Deallocate helpers follow this pattern.
    /// </summary>
    internal static void DeallocateEm(std.em* self, sbyte* _Ptr, ulong count) {
        delete((void*)(_Ptr));
    }

    internal static void DeallocateFi(std.fi* self, std.eq._Node* _Ptr, ulong count) {
        delete((void*)(_Ptr));
    }

    internal static void AssignChChecked(std.ch* self, std.ch* _Right) {
        if (self != _Right) {
            eip(self, _Right);
        }
    }

    internal static std.av* GetChComparer(std.ch* self, std.av* result) {
        return result;
    }

    internal static std.ev._Node** GetEvNodeNext(std.ev._Node* _Pnode) {
        return (std.ev._Node**)(_Pnode);
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static std.es* ConstructEs(std.es* self, std.es* other) {
        return self;
    }

    internal static void DeallocateFk(std.fk* self, std.ev._Node* _Ptr, ulong count) {
        delete((void*)(_Ptr));
    }

    internal static std.av* GetCiComparer(std.ci* self, std.av* result) {
        return result;
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static std.fe* AssignFe(std.fe* self, std.fe* other) {
        return self;
    }

    internal static void DeallocateFm(std.fm* self, std.ey._Node* _Ptr, ulong count) {
        delete((void*)(_Ptr));
    }

    internal static std.fn* GetBuBegin(std.bu* self, std.fn* result) {
        *(long*)(result) = *(long*)(self);
        return result;
    }

    /// <summary>
    /// Returns 8 whatever self holds, the same byte step IncrementAl, IncrementAh and IncrementAn
    /// use.
    /// </summary>
    internal static ulong GetBuStride(std.bu* self) {
        return 8ul;
    }

    internal static void DeallocateEi(std.ei* self, sbyte* _Ptr, ulong count) {
        delete((void*)(_Ptr));
    }

    internal static std.fo* GetBvBegin(std.bv* self, std.fo* result) {
        *(long*)(result) = *(long*)(self);
        return result;
    }

    internal static ulong GetBvStride(std.bv* self) {
        return 8ul;
    }

    internal static void DeallocateEk(std.ek* self, sbyte* _Ptr, ulong count) {
        delete((void*)(_Ptr));
    }

    internal static std.fb* ConstructFb(std.fb* self, std.eq._Node* _Pnode, std.er* _Plist) {
        *(long*)(self) = (long)_Pnode;
        return self;
    }

    internal static std.ee* ConstructEe(std.ee* self, std.ev._Node* _Pnode, std.ew* _Plist) {
        *(long*)(self) = (long)_Pnode;
        return self;
    }

    internal static void CheckAlCompat(std.al* self, std.al* other) {
    }

    internal static void CheckAhCompat(std.ah* self, std.ah* other) {
    }

    internal static std.eg* ConstructEg(std.eg* self, std.ey._Node* _Pnode, std.ex* _Plist) {
        *(long*)(self) = (long)_Pnode;
        return self;
    }

    /// <summary>
    /// A fixed limit of 768614336404564650, which is (2^64 − 1) / 24 rounded down. It depends
    /// neither on self nor on the current element count; GetFpMaxSize returns the same value.
    /// </summary>
    internal static ulong GetCbMaxSize(std.cb* self) {
        return 768614336404564650ul;
    }

    internal static ulong GetCbStride(std.cb* self) {
        return 8ul;
    }

    internal static void DeallocateFp(std.fp* self, sbyte* _Ptr, ulong count) {
        delete((void*)(_Ptr));
    }

    /// <summary>
    /// A fixed limit of 2305843009213693951, which is 2^61 − 1, or (2^64 − 1) / 8 rounded down.
    /// GetEmMaxSize, GetBuMaxSize, GetBvMaxSize, GetEiMaxSize, GetEkMaxSize and GetIgMaxSize return
    /// the same constant.
    /// </summary>
    internal static ulong GetCaMaxSize(std.ca* self) {
        return 2305843009213693951ul;
    }

    internal static ulong GetCaStride(std.ca* self) {
        return 8ul;
    }

    internal static void CheckAnCompat(std.an* self, std.an* other) {
    }

    internal static std.fc* ConstructFc(std.fc* self, CMAPI.ReturnValue* _Parg, std._Container_base0* _Pvector) {
        *(long*)(self) = (long)_Parg;
        return self;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool AmNotEqual(std.am* self, std.am* _Right) {
        return (byte)((byte)((byte)((long*)(*(long*)(self)) == (long*)(*(long*)(_Right)) ? 1 : 0)) == 0 ? 1 : 0) != 0;
    }

    internal static std.fd* ConstructFd(std.fd* self, bz* _Parg, std._Container_base0* _Pvector) {
        *(long*)(self) = (long)_Parg;
        return self;
    }

    /// <summary>
    /// Ignores the comparer and allocator arguments and returns self unchanged; ConstructEv and
    /// ConstructEy do the same.
    /// </summary>
    internal static std.eq* ConstructEq(std.eq* self, std.av* _Parg, std.em* _Al) {
        return self;
    }

    internal static ulong GetEmMaxSize(std.em* self) {
        return 2305843009213693951ul;
    }

    internal static std.ev* ConstructEv(std.ev* self, std.av* _Parg, std.es* _Al) {
        return self;
    }

    internal static std.ey._Node** GetEyNodeNext(std.ey._Node* _Pnode) {
        return (std.ey._Node**)(_Pnode);
    }

    internal static std.ey* ConstructEy(std.ey* self, std.av* _Parg, std.fe* _Al) {
        return self;
    }

    internal static ulong GetBuMaxSize(std.bu* self) {
        return 2305843009213693951ul;
    }

    internal static ulong GetBvMaxSize(std.bv* self) {
        return 2305843009213693951ul;
    }

    internal static ulong GetFpMaxSize(std.fp* self) {
        return 768614336404564650ul;
    }

    internal static std.am* ConstructAm(std.am* self, CMAPI.ReturnValue* _Parg, std._Container_base0* _Pvector) {
        *(long*)(self) = (long)_Parg;
        return self;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool AmEqual(std.am* self, std.am* _Right) {
        return (byte)((byte)((byte)((long*)(*(long*)(self)) == (long*)(*(long*)(_Right)) ? 1 : 0)) != 0 ? 1 : 0) != 0;
    }

    internal static std.fh* ConstructFh(std.fh* self, std.eq._Node* _Pnode, std.er* _Plist) {
        *(long*)(self) = (long)_Pnode;
        return self;
    }

    internal static std.fj* ConstructFj(std.fj* self, std.ev._Node* _Pnode, std.ew* _Plist) {
        *(long*)(self) = (long)_Pnode;
        return self;
    }

    internal static std.fl* ConstructFl(std.fl* self, std.ey._Node* _Pnode, std.ex* _Plist) {
        *(long*)(self) = (long)_Pnode;
        return self;
    }

    internal static std.fn* ConstructFn(std.fn* self, CMAPI.PropertyData** _Parg, std._Container_base0* _Pvector) {
        *(long*)(self) = (long)_Parg;
        return self;
    }

    internal static std.fo* ConstructFo(std.fo* self, CMAPI.CSearchData** _Parg, std._Container_base0* _Pvector) {
        *(long*)(self) = (long)_Parg;
        return self;
    }

    /// <summary>
    /// Takes std.av by value and returns self without storing it, as do ConstructFs and
    /// ConstructFt.
    /// </summary>
    internal static std.fr* ConstructFr(std.fr* self, std.av _Parg) {
        return self;
    }

    internal static std.fs* ConstructFs(std.fs* self, std.av _Parg) {
        return self;
    }

    internal static std.ft* ConstructFt(std.ft* self, std.av _Parg) {
        return self;
    }

    internal static ulong GetEiMaxSize(std.ei* self) {
        return 2305843009213693951ul;
    }

    internal static ulong GetEkMaxSize(std.ek* self) {
        return 2305843009213693951ul;
    }

    internal static std.eq._Node* GetFbNode(std.fb* self) {
        return *(std.eq._Node**)(self);
    }

    internal static std.ev._Node* GetEeNode(std.ee* self) {
        return *(std.ev._Node**)(self);
    }

    /// <summary>
    /// Advances through cap on the memory viewed as std.eg and returns self.
    /// </summary>
    internal static std.aq* IncrementAq(std.aq* self) {
        cap((std.eg*)(self));
        return self;
    }

    internal static void CheckAmCompat(std.am* self, std.am* other) {
    }

    /// <summary>
    /// An identity helper: returns its argument, so nothing is moved or copied and ownership does
    /// not change. The other Forward, Move and Unwrap helpers below work the same way.
    /// </summary>
    internal static std.br* ForwardBr(std.br* _Arg) {
        return _Arg;
    }

    internal static std.bs* ForwardBs(std.bs* _Arg) {
        return _Arg;
    }

    internal static CMAPI.ReturnValue* ForwardReturnValue(CMAPI.ReturnValue* _Val) {
        return _Val;
    }

    internal static CMAPI.ReturnValue* MoveReturnValue(CMAPI.ReturnValue* _Arg) {
        return _Arg;
    }

    internal static bz* ForwardString(bz* _Val) {
        return _Val;
    }

    internal static bz* MoveString(bz* _Arg) {
        return _Arg;
    }

    /// <summary>
    /// Constructs into storage the caller owns at _Pdest, and a null _Pdest skips construction
    /// without error. If ConstructString throws, the finally calls the two-argument delete, which
    /// has no body, so the storage stays with the caller while the exception propagates.
    /// </summary>
    internal static void ConstructStringAt(std.em* _Alval, bz* _Pdest, bz* _Src) {
        bz* placement = _Pdest;
        bool constructed = false;
        try {
            if (_Pdest != null) {
                ConstructString(_Pdest, _Src);
            }
            constructed = true;
        } finally {
            if (!constructed) {
                delete((void*)(placement), (void*)(_Pdest));
            }
        }
    }

    internal static bz* ForwardStringValue(bz* _Val) {
        return _Val;
    }

    /// <summary>
    /// Identical to ConstructStringAt. It calls the same copying ConstructString overload, so
    /// nothing is taken from _Src.
    /// </summary>
    internal static void ConstructStringAtMoved(std.em* _Alval, bz* _Pdest, bz* _Src) {
        bz* placement = _Pdest;
        bool constructed = false;
        try {
            if (_Pdest != null) {
                ConstructString(_Pdest, _Src);
            }
            constructed = true;
        } finally {
            if (!constructed) {
                delete((void*)(placement), (void*)(_Pdest));
            }
        }
    }

    /// <summary>
    /// Same as ConstructStringAt, except the placement delete receives the saved raw address as its
    /// second argument; that address equals _Pdest.
    /// </summary>
    internal static void ConstructStringAtCopied(std.em* _Alval, bz* _Pdest, bz* _Src) {
        void* memory = (void*)(_Pdest);
        bz* placement = _Pdest;
        bool constructed = false;
        try {
            if (_Pdest != null) {
                ConstructString(_Pdest, _Src);
            }
            constructed = true;
        } finally {
            if (!constructed) {
                delete((void*)(placement), memory);
            }
        }
    }

    internal static std.cg* ForwardCg(std.cg* _Arg) {
        return _Arg;
    }

    internal static std.ch* ForwardCh(std.ch* _Arg) {
        return _Arg;
    }

    /// <summary>
    /// Returns _Val at the same address, typed as bz, with no offset.
    /// </summary>
    internal static bz* GetEhString(std.eh* _Val) {
        return (bz*)(_Val);
    }

    internal static void DestroyPropertyRange(CMAPI.PropertyData** _First, CMAPI.PropertyData** _Last, std.ei* _Al) {
    }

    internal static void DestroySearchRange(CMAPI.CSearchData** _First, CMAPI.CSearchData** _Last, std.ek* _Al) {
    }

    /// <summary>
    /// Swaps the single bytes at the two addresses through a temporary. If both pointers are the
    /// same address, the byte ends unchanged.
    /// </summary>
    internal static void SwapBytes(sbyte* _Left, sbyte* _Right) {
        sbyte saved = *_Left;
        *_Left = *_Right;
        *_Right = saved;
    }

    /// <summary>
    /// Runs DestroyString on _Pdest but does not free the storage; the allocator argument is never
    /// used.
    /// </summary>
    internal static void DestroyStringAt(std.em* _Alval, bz* _Pdest) {
        DestroyString(_Pdest);
    }

    internal static std.fi* ConstructFiFromEm(std.fi* self, std.em* other) {
        return self;
    }

    internal static std.ef* ForwardEf(std.ef* _Val) {
        return _Val;
    }

    internal static std.fk* ConstructFkFromEs(std.fk* self, std.es* other) {
        return self;
    }

    internal static std.eh* ForwardEh(std.eh* _Val) {
        return _Val;
    }

    internal static std.fm* ConstructFmFromFe(std.fm* self, std.fe* other) {
        return self;
    }

    /// <summary>
    /// Runs cbj on self and frees the storage only when bit 0 of flags is set.
    /// </summary>
    internal static void* DeleteNodeArrayBuffer(NodeArrayBuffer* self, uint flags) {
        cbj(self);
        if ((flags & 1u) != 0u)
            delete(self);
        return (void*)(self);
    }

    /// <summary>
    /// The same placement pattern as ConstructStringAt: a null _Ptr skips construction, and a throw
    /// ends in the empty placement delete.
    /// </summary>
    internal static void AllocatorConstructString(std.em* self, bz* _Ptr, bz* _Val) {
        void* memory = (void*)(_Ptr);
        bz* placement = _Ptr;
        bool constructed = false;
        try {
            if (_Ptr != null) {
                ConstructString(_Ptr, _Val);
            }
            constructed = true;
        } finally {
            if (!constructed) {
                delete((void*)(placement), memory);
            }
        }
    }

    internal static void AllocatorConstructStringMoved(std.em* self, bz* _Ptr, bz* _Val) {
        bz* placement = _Ptr;
        bool constructed = false;
        try {
            if (_Ptr != null) {
                ConstructString(_Ptr, _Val);
            }
            constructed = true;
        } finally {
            if (!constructed) {
                delete((void*)(placement), (void*)(_Ptr));
            }
        }
    }

    internal static void AllocatorDestroyString(std.em* self, bz* _Ptr) {
        DestroyString(_Ptr);
    }

    /// <summary>
    /// Overwrites the iterator's position with _Right and returns the iterator, turning a plain
    /// pointer result back into iterator form.
    /// </summary>
    internal static std.ah* RewrapAh(std.ah* _Iter, CMAPI.PropertyData** _Right) {
        *(long*)(_Iter) = (long)_Right;
        return _Iter;
    }

    /// <summary>
    /// Dispatches to cff with a _Nonscalar_ptr_iterator_tag, passing the two iterators by value,
    /// and returns the destination position cff reports.
    /// </summary>
    internal static CMAPI.PropertyData** UninitializedCopyProperties(std.ah _First, std.ah _Last, CMAPI.PropertyData** _Dest, std.ei* _Al) {
        std._Nonscalar_ptr_iterator_tag category = new std._Nonscalar_ptr_iterator_tag();
        return cff(_First, _Last, _Dest, _Al, category);
    }

    /// <summary>
    /// Reports PropertyData pointer ranges as scalar; that tag selects the DestroyPropertyRange
    /// overload with no body.
    /// </summary>
    internal static std._Scalar_ptr_iterator_tag GetPropertyPtrCategory(CMAPI.PropertyData** first, CMAPI.PropertyData** last) {
        return new std._Scalar_ptr_iterator_tag();
    }

    /// <summary>
    /// Same dispatch as UninitializedCopyProperties, through cfi for CSearchData pointer slots.
    /// </summary>
    internal static CMAPI.CSearchData** UninitializedCopySearches(std.al _First, std.al _Last, CMAPI.CSearchData** _Dest, std.ek* _Al) {
        std._Nonscalar_ptr_iterator_tag category = new std._Nonscalar_ptr_iterator_tag();
        return cfi(_First, _Last, _Dest, _Al, category);
    }

    internal static std._Scalar_ptr_iterator_tag GetSearchPtrCategory(CMAPI.CSearchData** first, CMAPI.CSearchData** last) {
        return new std._Scalar_ptr_iterator_tag();
    }

    /// <summary>
    /// Dispatches to cfl with a 0L argument and a nonscalar tag, returning the end of the
    /// constructed destination range as cfl reports it.
    /// </summary>
    internal static CMAPI.ReturnValue* UninitializedMoveReturnValues(CMAPI.ReturnValue* _First, CMAPI.ReturnValue* _Last, CMAPI.ReturnValue* _Dest, std.fp* _Al) {
        std._Nonscalar_ptr_iterator_tag category = new std._Nonscalar_ptr_iterator_tag();
        return cfl(_First, _Last, _Dest, _Al, 0L, category);
    }

    /// <summary>
    /// Dispatches to cfn in the same shape as UninitializedMoveReturnValues.
    /// </summary>
    internal static bz* UninitializedMoveStrings(bz* _First, bz* _Last, bz* _Dest, std.em* _Al) {
        std._Nonscalar_ptr_iterator_tag category = new std._Nonscalar_ptr_iterator_tag();
        return cfn(_First, _Last, _Dest, _Al, 0L, category);
    }

    internal static bz* MoveStringValue(bz* _Arg) {
        return _Arg;
    }

    internal static void AllocatorConstructStringCopied(std.em* self, bz* _Ptr, bz* _Val) {
        bz* placement = _Ptr;
        bool constructed = false;
        try {
            if (_Ptr != null) {
                ConstructString(_Ptr, _Val);
            }
            constructed = true;
        } finally {
            if (!constructed) {
                delete((void*)(placement), (void*)(_Ptr));
            }
        }
    }

    internal static bz* ForwardStringArg(bz* _Arg) {
        return _Arg;
    }

    internal static void DestroyPropertyRange(CMAPI.PropertyData** _First, CMAPI.PropertyData** _Last, std.ei* _Al, std._Scalar_ptr_iterator_tag category) {
    }

    internal static void DestroySearchRange(CMAPI.CSearchData** _First, CMAPI.CSearchData** _Last, std.ek* _Al, std._Scalar_ptr_iterator_tag category) {
    }

    /// <summary>
    /// ReturnValue ranges are tagged nonscalar, unlike the pointer ranges above, which are tagged
    /// scalar.
    /// </summary>
    internal static std._Nonscalar_ptr_iterator_tag GetReturnValuePtrCategory(CMAPI.ReturnValue* first, CMAPI.ReturnValue* last) {
        return new std._Nonscalar_ptr_iterator_tag();
    }

    internal static std._Nonscalar_ptr_iterator_tag GetStringPtrCategory(bz* first, bz* last) {
        return new std._Nonscalar_ptr_iterator_tag();
    }

    internal static sbyte* ForwardBytes(sbyte* _Arg) {
        return _Arg;
    }

    internal static std.ef* MoveEf(std.ef* _Arg) {
        return _Arg;
    }

    /// <summary>
    /// Passes the allocator, destination and source straight to cfr; no null check happens here.
    /// </summary>
    internal static void ConstructEfAt(std.es* _Alval, std.ef* _Pdest, std.ef* _Src) {
        cfr(_Alval, _Pdest, _Src);
    }

    internal static std.eh* MoveEh(std.eh* _Arg) {
        return _Arg;
    }

    /// <summary>
    /// Passes the allocator, destination and source straight to cfs.
    /// </summary>
    internal static void ConstructEhAt(std.fe* _Alval, std.eh* _Pdest, std.eh* _Src) {
        cfs(_Alval, _Pdest, _Src);
    }

    /// <summary>
    /// The same placement-construct pattern as ConstructStringAt, with no allocator parameter.
    /// </summary>
    internal static void PlaceString(bz* _Ptr, bz* _Val) {
        void* memory = (void*)(_Ptr);
        bz* placement = _Ptr;
        bool constructed = false;
        try {
            if (_Ptr != null) {
                ConstructString(_Ptr, _Val);
            }
            constructed = true;
        } finally {
            if (!constructed) {
                delete((void*)(placement), memory);
            }
        }
    }

    internal static void DestroyPlacedString(bz* _Ptr) {
        DestroyString(_Ptr);
    }

    /// <summary>
    /// Runs DestroyString, then frees the storage only when bit 0 of flags is set, and returns self
    /// either way.
    /// </summary>
    internal static void* DeleteString(bz* self, uint flags) {
        DestroyString(self);
        if ((flags & 1u) != 0u)
            delete(self);
        return (void*)(self);
    }

    /// <summary>
    /// Overwrites the stored position with _Right and returns self; it performs the same write as
    /// RewrapAh.
    /// </summary>
    internal static std.ah* SetAh(std.ah* self, CMAPI.PropertyData** _Right) {
        *(long*)(self) = (long)_Right;
        return self;
    }

    internal static CMAPI.PropertyData** GetAhPointer(std.ah* self) {
        return *(CMAPI.PropertyData***)(self);
    }

    /// <summary>
    /// Ignores both arguments and returns a nonscalar tag; GetAlCategory does the same.
    /// </summary>
    internal static std._Nonscalar_ptr_iterator_tag GetAhCategory(std.ah* self, CMAPI.PropertyData*** pointer) {
        return new std._Nonscalar_ptr_iterator_tag();
    }

    internal static std._Nonscalar_ptr_iterator_tag GetAlCategory(std.al* self, CMAPI.CSearchData*** pointer) {
        return new std._Nonscalar_ptr_iterator_tag();
    }

    /// <summary>
    /// Returns null regardless of self; NullString does the same for bz.
    /// </summary>
    internal static CMAPI.ReturnValue* NullReturnValue(CMAPI.ReturnValue* self) {
        return null;
    }

    internal static bz* NullString(bz* self) {
        return null;
    }

    internal static CMAPI.ReturnValue* UnwrapReturnValueArg(CMAPI.ReturnValue* _Arg) {
        return _Arg;
    }

    internal static bz* UnwrapStringArg(bz* _Arg) {
        return _Arg;
    }

    /// <summary>
    /// Copies the 8-byte pointer value from _Src into _Pdest, so both slots then point at the same
    /// PropertyData and nothing is duplicated. A null _Pdest skips the copy.
    /// </summary>
    internal static void ConstructPropertyPtrAt(std.ei* _Alval, CMAPI.PropertyData** _Pdest, CMAPI.PropertyData** _Src) {
        void* memory = (void*)(_Pdest);
        CMAPI.PropertyData** placement = _Pdest;
        bool constructed = false;
        try {
            if (_Pdest != null) {
                *(long*)(_Pdest) = *(long*)(_Src);
            }
            constructed = true;
        } finally {
            if (!constructed) {
                delete((void*)(placement), memory);
            }
        }
    }

    internal static void DestroyPropertyPtrAt(std.ei* _Alval, CMAPI.PropertyData** _Pdest) {
    }

    /// <summary>
    /// Same 8-byte pointer copy as ConstructPropertyPtrAt, for CSearchData slots.
    /// </summary>
    internal static void ConstructSearchPtrAt(std.ek* _Alval, CMAPI.CSearchData** _Pdest, CMAPI.CSearchData** _Src) {
        void* memory = (void*)(_Pdest);
        CMAPI.CSearchData** placement = _Pdest;
        bool constructed = false;
        try {
            if (_Pdest != null) {
                *(long*)(_Pdest) = *(long*)(_Src);
            }
            constructed = true;
        } finally {
            if (!constructed) {
                delete((void*)(placement), memory);
            }
        }
    }

    internal static void DestroySearchPtrAt(std.ek* _Alval, CMAPI.CSearchData** _Pdest) {
    }

    /// <summary>
    /// Same pointer copy; the allocator self is never read.
    /// </summary>
    internal static void AllocatorConstructPropertyPtr(std.ei* self, CMAPI.PropertyData** _Ptr, CMAPI.PropertyData** _Val) {
        void* memory = (void*)(_Ptr);
        CMAPI.PropertyData** placement = _Ptr;
        bool constructed = false;
        try {
            if (_Ptr != null) {
                *(long*)(_Ptr) = *(long*)(_Val);
            }
            constructed = true;
        } finally {
            if (!constructed) {
                delete((void*)(placement), memory);
            }
        }
    }

    internal static void AllocatorDestroyPropertyPtr(std.ei* self, CMAPI.PropertyData** _Ptr) {
    }

    /// <summary>
    /// Same pointer copy for CSearchData slots; self is never read.
    /// </summary>
    internal static void AllocatorConstructSearchPtr(std.ek* self, CMAPI.CSearchData** _Ptr, CMAPI.CSearchData** _Val) {
        void* memory = (void*)(_Ptr);
        CMAPI.CSearchData** placement = _Ptr;
        bool constructed = false;
        try {
            if (_Ptr != null) {
                *(long*)(_Ptr) = *(long*)(_Val);
            }
            constructed = true;
        } finally {
            if (!constructed) {
                delete((void*)(placement), memory);
            }
        }
    }

    internal static void AllocatorDestroySearchPtr(std.ek* self, CMAPI.CSearchData** _Ptr) {
    }

    internal static CMAPI.PropertyData** ForwardPropertyPtr(CMAPI.PropertyData** _Arg) {
        return _Arg;
    }

    internal static CMAPI.CSearchData** ForwardSearchPtr(CMAPI.CSearchData** _Arg) {
        return _Arg;
    }

    /// <summary>
    /// Same pointer copy, with no allocator parameter.
    /// </summary>
    internal static void PlacePropertyPtr(CMAPI.PropertyData** _Ptr, CMAPI.PropertyData** _Val) {
        void* memory = (void*)(_Ptr);
        CMAPI.PropertyData** placement = _Ptr;
        bool constructed = false;
        try {
            if (_Ptr != null) {
                *(long*)(_Ptr) = *(long*)(_Val);
            }
            constructed = true;
        } finally {
            if (!constructed) {
                delete((void*)(placement), memory);
            }
        }
    }

    internal static void DestroyPlacedPropertyPtr(CMAPI.PropertyData** _Ptr) {
    }

    /// <summary>
    /// Same pointer copy for CSearchData slots, with no allocator parameter.
    /// </summary>
    internal static void PlaceSearchPtr(CMAPI.CSearchData** _Ptr, CMAPI.CSearchData** _Val) {
        void* memory = (void*)(_Ptr);
        CMAPI.CSearchData** placement = _Ptr;
        bool constructed = false;
        try {
            if (_Ptr != null) {
                *(long*)(_Ptr) = *(long*)(_Val);
            }
            constructed = true;
        } finally {
            if (!constructed) {
                delete((void*)(placement), memory);
            }
        }
    }

    internal static void DestroyPlacedSearchPtr(CMAPI.CSearchData** _Ptr) {
    }

    internal static std.br* MoveBr(std.br* _Arg) {
        return _Arg;
    }

    internal static void DumpObject(CObject* self, CDumpContext* dc) {
    }

    internal static void AssertValidObject(CObject* self) {
    }

    /// <summary>
    /// Turns a mismatched read into an exception. If ArchiveRead returns any count other than
    /// nCount, such as 10 when 16 were asked for, AfxThrowArchiveException is called with cause 3
    /// and no name. A full read returns silently.
    /// </summary>
    internal static void EnsureArchiveRead(CArchive* self, void* lpBuf, uint nCount) {
        if (((uint)(ArchiveRead(self, lpBuf, nCount)) != nCount)) {
            AfxThrowArchiveException(3, null);
        }
    }

    internal static void SerializeObject(CObject* self, CArchive* ar) {
    }

    /// <summary>
    /// Maps the memmove_s result code. 0 and 80 return normally, 12 calls AfxThrowMemoryException,
    /// and every other code, 22 and 34 included, calls AfxThrowInvalidArgException; the explicit 22
    /// and 34 case behaves exactly like default.
    /// </summary>
    internal static void CheckedMemmove(void* _S1, ulong _S1max, void* _S2, ulong _N) {
        int errorCode = memmove_s(_S1, _S1max, _S2, _N);
        switch (errorCode) {
        case 0:
        case 80:
            break;
        case 12:
            AfxThrowMemoryException();
            break;
        case 22:
        case 34:
            AfxThrowInvalidArgException();
            break;
        default:
            AfxThrowInvalidArgException();
            break;
        }
    }

    /// <summary>
    /// The same result mapping as CheckedMemmove, applied to memcpy_s.
    /// </summary>
    internal static void CheckedMemcpy(void* _S1, ulong _S1max, void* _S2, ulong _N) {
        int errorCode = memcpy_s(_S1, _S1max, _S2, _N);
        switch (errorCode) {
        case 0:
        case 80:
            break;
        case 12:
            AfxThrowMemoryException();
            break;
        case 22:
        case 34:
            AfxThrowInvalidArgException();
            break;
        default:
            AfxThrowInvalidArgException();
            break;
        }
    }

    internal static void DestroyObject(CObject* self) {
    }

    internal static CObject* ConstructObject(CObject* self) {
        return self;
    }

    /// <summary>
    /// Placement delete with no body. The failure paths of the placement helpers above therefore
    /// release nothing.
    /// </summary>
    internal static void delete(void* self, void* where) {
    }

    /// <summary>
    /// Placement new: returns _Where unchanged and ignores size, so no memory is allocated.
    /// </summary>
    internal static void* @new(ulong size, void* _Where) {
        return _Where;
    }

    /// <summary>
    /// Frees block with the one-argument delete. There is no flags test and no destroy step.
    /// </summary>
    internal static void DeleteBlock(void* block) {
        delete(block);
    }

    /// <summary>
    /// The same mapping as CheckedMemmove, but the code is returned when no exception is raised.
    /// For example, 80 comes back as 80, while 12 goes to AfxThrowMemoryException.
    /// </summary>
    internal static int AfxCrtErrorCheck(int error) {
        switch (error) {
        case 0:
        case 80:
            break;
        case 12:
            AfxThrowMemoryException();
            break;
        case 22:
        case 34:
            AfxThrowInvalidArgException();
            break;
        default:
            AfxThrowInvalidArgException();
            break;
        }
        return error;
    }

    internal static IAtlStringMgr* GetStringManager() {
        return AfxGetStringManager();
    }

    internal static void ReleaseStringAllocatorProxy(void* pAllocatorThis) {
    }

    /// <summary>
    /// Resolves the context's implementation first, then asks cia for its items; GetContextFilter
    /// does the same through cib.
    /// </summary>
    internal static std.ig* GetContextItems(CMAPI.CContext* pCtx) {
        return cia(GetContextImpl(pCtx));
    }

    internal static CMAPI.FilterStruct* GetContextFilter(CMAPI.CContext* pCtx) {
        return cib(GetContextImpl(pCtx));
    }

    internal static void ReleaseContextAllocatorProxy(void* pAllocatorThis) {
    }

    /// <summary>
    /// Runs bnw as the destroy step, then frees the storage only when bit 0 of flags is set.
    /// </summary>
    internal static void* DeleteSecurityContext(CMAPI.SSecurityContext* self, uint flags) {
        bnw(self);
        if ((flags & 1u) != 0u)
            delete(self);
        return (void*)(self);
    }

    /// <summary>
    /// Destroy-then-free shape with DestroyHistoryData; the SearchResults and Favorites versions
    /// below differ only in their destroy call.
    /// </summary>
    internal static void* DeleteHistoryData(CHistoryData* self, uint flags) {
        DestroyHistoryData(self);
        if ((flags & 1u) != 0u)
            delete(self);
        return (void*)(self);
    }

    internal static void* DeleteSearchResultsData(CSearchResultsData* self, uint flags) {
        DestroySearchResultsData(self);
        if ((flags & 1u) != 0u)
            delete(self);
        return (void*)(self);
    }

    internal static void* DeleteFavoritesData(CFavoritesData* self, uint flags) {
        DestroyFavoritesData(self);
        if ((flags & 1u) != 0u)
            delete(self);
        return (void*)(self);
    }

    /// <summary>
    /// Allocates a normal GCHandle with a null target, so the slot holds a valid handle before any
    /// context exists. SetSecurityContext can then swap the target without allocating again.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [SecuritySafeCritical]
    internal static SecurityContextHandle* InitSecurityContextHandle(SecurityContextHandle* self) {
        System.IntPtr handlePointer = (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc((object)(null));
        *(long*)(self) = (long)handlePointer.ToPointer();
        return self;
    }

    /// <summary>
    /// Frees the handle and writes 0 to the slot. Get and Set must not be used on this slot again
    /// until InitSecurityContextHandle runs.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [SecurityCritical]
    internal static void FreeSecurityContextHandle(SecurityContextHandle* self) {
        System.IntPtr handlePointer = new System.IntPtr((void*)(*(long*)(self)));
        var handle = (System.Runtime.InteropServices.GCHandle)handlePointer;
        handle.Free();
        *(long*)(self) = 0L;
    }

    /// <summary>
    /// Replaces Target on the existing handle. The handle value in the slot does not change, so
    /// native copies of it stay valid.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [SecurityCritical]
    internal static SecurityContextHandle* SetSecurityContext(SecurityContextHandle* self, CCServerProxies.Security.SecurityContext context) {
        System.IntPtr handlePointer = new System.IntPtr((void*)(*(long*)(self)));
        var handle = (System.Runtime.InteropServices.GCHandle)handlePointer;
        handle.Target = context;
        return self;
    }

    /// <summary>
    /// Casts Target back to SecurityContext. A handle still holding its initial null target returns
    /// null.
    /// </summary>
    [SecuritySafeCritical]
    internal static CCServerProxies.Security.SecurityContext GetSecurityContext(SecurityContextHandle* self) {
        System.IntPtr handlePointer = new System.IntPtr((void*)(*(long*)(self)));
        var handle = (System.Runtime.InteropServices.GCHandle)handlePointer;
        return (CCServerProxies.Security.SecurityContext)handle.Target;
    }

    internal static std.ii* GetIgBegin(std.ig* self, std.ii* result) {
        *(long*)(result) = *(long*)(self);
        return result;
    }

    /// <summary>
    /// All destruction work for the ig container happens in cix.
    /// </summary>
    internal static void DestroyIg(std.ig* self) {
        cix(self);
    }

    /// <summary>
    /// Deletes the stored pointer itself, with no 8-byte offset, unlike FreeBu and its siblings.
    /// </summary>
    internal static void FreeIm(std.im* self) {
        delete((void*)(*(long*)(self)));
    }

    internal static std.ir._Node** GetIrNodeNext(std.ir._Node* _Pnode) {
        return (std.ir._Node**)(_Pnode);
    }

    internal static std.ir* ConstructIr(std.ir* self, std.em* _Al) {
        return self;
    }

    internal static void DeallocateIt(std.it* self, std.ir._Node* _Ptr, ulong count) {
        delete((void*)(_Ptr));
    }

    internal static std.ii* ConstructIi(std.ii* self, std.ir._Node* _Pnode, std.im* _Plist) {
        *(long*)(self) = (long)_Pnode;
        return self;
    }

    internal static std.iu* ConstructIu(std.iu* self, std.ir._Node* _Pnode, std.im* _Plist) {
        *(long*)(self) = (long)_Pnode;
        return self;
    }

    /// <summary>
    /// Calls cjk with an input_iterator_tag, passing the range iterators by value.
    /// </summary>
    internal static void AssignIgRange(std.ig* self, std.ii _First, std.ii _Last) {
        std.input_iterator_tag category = new std.input_iterator_tag();
        cjk(self, _First, _Last, category);
    }

    internal static std.it* ConstructItFromEm(std.it* self, std.em* other) {
        return self;
    }

    internal static std.bidirectional_iterator_tag* GetIiCategory(std.bidirectional_iterator_tag* self, std.ii* iterator) {
        return self;
    }

    internal static std.iv* ConstructIv(std.iv* self, std.ir._Node* _Pnode, std.im* _Plist) {
        *(long*)(self) = (long)_Pnode;
        return self;
    }

    /// <summary>
    /// Calls cjq with a forward_iterator_tag value built from a bidirectional tag.
    /// </summary>
    internal static void InsertIgRange(std.ig* self, std.ii _Where, std.ii _First, std.ii _Last) {
        std.forward_iterator_tag category = (std.forward_iterator_tag)(new std.bidirectional_iterator_tag());
        cjq(self, _Where, _First, _Last, category);
    }

    /// <summary>
    /// Steps 2 longs, 16 bytes, past the stored node, so a node at 0x1000 gives 0x1010; this is
    /// half the offset GetAoValue uses.
    /// </summary>
    internal static bz* GetIiValue(std.ii* self) {
        return (bz*)((long*)(*(long*)(self)) + 2L);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IiNotEqual(std.ii* self, std.ii* _Right) {
        return (byte)((byte)((byte)((long*)(*(long*)(self)) == (long*)(*(long*)(_Right)) ? 1 : 0)) == 0 ? 1 : 0) != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IiEqual(std.ii* self, std.ii* _Right) {
        return (byte)((byte)((byte)((long*)(*(long*)(self)) == (long*)(*(long*)(_Right)) ? 1 : 0)) != 0 ? 1 : 0) != 0;
    }

    internal static std.ir._Node* GetIuNode(std.iu* self) {
        return *(std.ir._Node**)(self);
    }

    internal static ulong GetIgMaxSize(std.ig* self) {
        return 2305843009213693951ul;
    }

    /// <summary>
    /// The one HRESULT compared here goes to AfxThrowMemoryException; any other value goes straight
    /// to AfxThrowOleException.
    /// </summary>
    internal static void ThrowOleError(int hr) {
        if ((int)(hr) == -2147024882) {
            AfxThrowMemoryException();
        }
        AfxThrowOleException(hr);
    }

    /// <summary>
    /// Passes the CComCriticalSection's own address as the Win32 critical section and returns 0
    /// whatever happens.
    /// </summary>
    internal static int TermCriticalSection(ATL.CComCriticalSection* self) {
        DeleteCriticalSection((_RTL_CRITICAL_SECTION*)(self));
        return 0;
    }

    /// <summary>
    /// A zero BSTR slot gives null. Otherwise the byte length is read first and exactly that many
    /// bytes are copied into a new BSTR, so embedded null chars survive. The caller owns the result
    /// and must release it with SysFreeString.
    /// </summary>
    internal static char* CopyBstr(ATL.CComBSTR* self) {
        ulong bstrValue = (ulong)(*(long*)(self));
        if (bstrValue == 0ul) {
            return null;
        }
        return (char*)(SysAllocStringByteLen(*(sbyte**)(self), SysStringByteLen((char*)(bstrValue))));
    }

    /// <summary>
    /// True exactly when the 8-byte BSTR slot holds 0.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsBstrNull(ATL.CComBSTR* self) {
        return (byte)((byte)((byte)(*(long*)(self) == 0L ? 1 : 0)) != 0 ? 1 : 0) != 0;
    }

    /// <summary>
    /// Returns VariantCopy's HRESULT unchanged. There is no VariantInit here, so self must already
    /// hold a valid VARIANT.
    /// </summary>
    internal static int CopyComVariant(ATL.CComVariant* self, tagVARIANT* pSrc) {
        return VariantCopy((tagVARIANT*)(self), pSrc);
    }

    /// <summary>
    /// Copies the 8-byte span value from span into self and returns self.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static ATL.CFileTimeSpan* AssignFileTimeSpan(ATL.CFileTimeSpan* self, ATL.CFileTimeSpan* span) {
        *(long*)(self) = *(long*)(span);
        return self;
    }

    internal static int _AfxInitManaged() {
        return 0;
    }

    /// <summary>
    /// Copies nothing from dcSrc and returns self unchanged.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static CDumpContext* AssignDumpContext(CDumpContext* self, CDumpContext* dcSrc) {
        return self;
    }

    /// <summary>
    /// Moves ownership: the value is read from other, other is zeroed, then the value is stored in
    /// self. Because of that order, when self and other are the same object the handle ends up back
    /// in self instead of being lost.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static ATL.CHandle* AssignHandle(ATL.CHandle* self, ATL.CHandle* other) {
        void* handleValue = (void*)(*(long*)(other));
        *(long*)(other) = 0L;
        *(long*)(self) = (long)handleValue;
        return self;
    }

    /// <summary>
    /// Stores handleValue in self; any value already there is overwritten without being closed.
    /// </summary>
    internal static void AttachHandle(ATL.CHandle* self, void* handleValue) {
        *(long*)(self) = (long)handleValue;
    }

    /// <summary>
    /// Returns the stored handle and zeroes the slot, so the caller now owns the handle.
    /// </summary>
    internal static void* DetachHandle(ATL.CHandle* self) {
        long handleValue = *(long*)(self);
        *(long*)(self) = 0L;
        return (void*)handleValue;
    }

    internal static ATL.CAtlReleaseManagedClassFactories* ConstructReleaseFactories(ATL.CAtlReleaseManagedClassFactories* self) {
        return self;
    }

    /// <summary>
    /// Registers cmh with the managed exit list through _atexit_m.
    /// </summary>
    internal static void RegisterReleaseFactories() {
        _atexit_m(&cmh);
    }

    /// <summary>
    /// Runs RawDllMain with a null instance and reason 1 as a side effect of construction; the
    /// destructor runs it with reason 0.
    /// </summary>
    internal static PostRawDllMain* ConstructPostRawDllMain(PostRawDllMain* self) {
        RawDllMain(null, 1u, null);
        return self;
    }

    internal static void DestroyPostRawDllMain(PostRawDllMain* self) {
        RawDllMain(null, 0u, null);
    }

    /// <summary>
    /// Runs the same reason-0 call as DestroyPostRawDllMain, without needing an object.
    /// </summary>
    internal static void CallRawDllMainDetach() {
        RawDllMain(null, 0u, null);
    }

    /// <summary>
    /// uint.MaxValue is the value meaning "not inside DllMain"; any other reason code counts as
    /// inside.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsInDllMain() {
        return __native_dllmain_reason != uint.MaxValue;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsProcessAttach() {
        return __native_dllmain_reason == 1u;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsProcessDetach() {
        return __native_dllmain_reason == 0u;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsInVcclrit() {
        return __native_vcclrit_reason != uint.MaxValue;
    }

    /// <summary>
    /// Managed code may run outside DllMain, during vcclrit, or inside DllMain for a reason other
    /// than 1 or 0. For example, reason 1 with no vcclrit gives false, while reason 2 gives true.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsSafeForManagedCode() {
        if (__native_dllmain_reason == uint.MaxValue) {
            return true;
        }
        if (__native_vcclrit_reason != uint.MaxValue) {
            return true;
        }
        return __native_dllmain_reason != 1u && __native_dllmain_reason != 0u;
    }

    /// <summary>
    /// The exception carries both the primary cause and the later failure, so neither is lost.
    /// </summary>
    internal static void ThrowNestedModuleLoadException(Exception innerException, Exception nestedException) {
        throw new ModuleLoadExceptionHandlerException("A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n", innerException, nestedException);
    }

    internal static void ThrowModuleLoadException(string errorMessage) {
        throw new ModuleLoadException(errorMessage);
    }

    internal static void ThrowModuleLoadExceptionWithInner(string errorMessage, Exception innerException) {
        throw new ModuleLoadException(errorMessage, innerException);
    }

    /// <summary>
    /// Adds handler to ModuleUninitializer's list; RegisterUnloadEvents adds DomainUnload this way.
    /// </summary>
    internal static void RegisterUninitializeHandler(EventHandler handler) {
        ModuleUninitializer._ModuleUninitializer.AddHandler(handler);
    }

    /// <summary>
    /// Boxes int.MaxValue and hands it to GC.KeepAlive. cookie is never read, and the result is 0
    /// on every call.
    /// </summary>
    [SecuritySafeCritical]
    internal static int KeepAliveCallback(void* cookie) {
        System.GC.KeepAlive((object)(int.MaxValue));
        return 0;
    }

    /// <summary>
    /// True if cnq() holds and bix is false, or if cnr() holds, bja is false and native startup is
    /// still uninitialized. For example, cnq() true with bix false gives true whatever the second
    /// group says.
    /// </summary>
    [SecuritySafeCritical]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsInitPending() {
        return (cnq() && !bix) || (cnr() && !bja && __native_startup_state == __enative_startup_state.__uninitialized);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsUnloadSignaled() {
        return biz;
    }

    /// <summary>
    /// Clears UnloadEventRegistered, which makes DomainUnload a no-op until the flag is set again.
    /// </summary>
    internal static void ResetInitCounter() {
        UnloadEventRegistered = 0;
    }

    /// <summary>
    /// Re-arms DomainUnload's one-shot gate so its teardown can run once more.
    /// </summary>
    internal static void ResetUnloadHandlerState() {
        UnloadHandlerState = 0;
    }

    internal static void ResetStartupFlag() {
        IsStartupComplete = false;
    }

    internal static void ResetInitProgressState() {
        InitProgressState = Progress.State.Uninitialized;
    }

    internal static void ResetLoadProgressState() {
        LoadProgressState = Progress.State.Uninitialized;
    }

    internal static void ResetExitProgressState() {
        ExitProgressState = Progress.State.Uninitialized;
    }

    internal static void ResetUnloadProgressState() {
        UnloadProgressState = Progress.State.Uninitialized;
    }

    /// <summary>
    /// Stores its failure message before calling cnu, so if cnu throws, InitializeLanguageSupport
    /// reports this text.
    /// </summary>
    [SecurityCritical]
    internal static void InitializeDefaultAppDomain(LanguageSupport* self) {
        SetErrorMessage((ErrorMessageHandle*)(self), "The C++ module failed to load while attempting to initialize the default appdomain.\n");
        cnu();
    }

    /// <summary>
    /// Sets its failure message first, then adds DomainUnload to ModuleUninitializer's list.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [SecurityCritical]
    internal static void RegisterUnloadEvents(LanguageSupport* self) {
        SetErrorMessage((ErrorMessageHandle*)(self), "The C++ module failed to load during registration for the unload events.\n");
        RegisterUninitializeHandler(new EventHandler(DomainUnload));
    }

    [SecurityCritical]
    internal static void RunAppExitCallback() {
        _app_exit_callback();
    }

    /// <summary>
    /// Runs _exit_callback, then clears bix. Only while bjj is set does it also call _cexit, reset
    /// native startup to uninitialized and clear bjj, so a repeat call skips _cexit. bja is cleared
    /// last, and the result is 0 on every path.
    /// </summary>
    [SecurityCritical]
    internal static int DefaultDomainExitCallback(void* cookie) {
        _exit_callback();
        bix = false;
        if (bjj) {
            _cexit();
            __native_startup_state = __enative_startup_state.__uninitialized;
            bjj = false;
        }
        bja = false;
        return 0;
    }

    /// <summary>
    /// Does its work at most once per arming: UnloadEventRegistered must be nonzero and
    /// UnloadHandlerState must flip from 0 to 1.
    /// </summary>
    [SecurityCritical]
    [PrePrepareMethod]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    internal static void DomainUnload(object source, EventArgs arguments) {
        if (UnloadEventRegistered != 0 && Interlocked.Exchange(ref UnloadHandlerState, 1) == 0) {
            // The decrement is taken before the exit callback runs, so the decision uses the count
            // as it stood on entry. For example, bjb at 2 drops to 1 and col is skipped; at 1 it
            // drops to 0 and col runs after the callback.
            bool isLastDomain = Interlocked.Decrement(ref bjb) == 0;
            RunAppExitCallback();
            if (isLastDomain) {
                col();
            }
        }
    }

    /// <summary>
    /// Undoes the bjb count that InitializeLanguageSupport added, with the same callback and
    /// last-domain step as DomainUnload but without its one-shot gate.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [SecurityCritical]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    internal static void CleanupLanguageSupport(LanguageSupport* self, Exception innerException) {
        try {
            bool isLastDomain = Interlocked.Decrement(ref bjb) == 0;
            RunAppExitCallback();
            if (isLastDomain) {
                col();
            }
        } catch (Exception nestedException) {
            // A failure during cleanup is wrapped together with the original exception. This
            // nested exception escapes instead of the ModuleLoadException
            // InitializeLanguageSupport would have thrown.
            ThrowNestedModuleLoadException(innerException, nestedException);
        }
    }

    /// <summary>
    /// Allocates the error-message GCHandle. It must run before InitializeLanguageSupport, whose
    /// SetErrorMessage reads that slot.
    /// </summary>
    [SecurityCritical]
    internal static LanguageSupport* ConstructLanguageSupport(LanguageSupport* self) {
        InitErrorMessageHandle((ErrorMessageHandle*)(self));
        return self;
    }

    /// <summary>
    /// Frees the error-message GCHandle and zeroes its slot.
    /// </summary>
    [SecurityCritical]
    internal static void DestroyLanguageSupport(LanguageSupport* self) {
        FreeErrorMessageHandle((ErrorMessageHandle*)(self));
    }

    /// <summary>
    /// Counts this domain in bjb, then runs coi. On any exception the count is undone, and a
    /// ModuleLoadException carries whichever message the failing stage last stored.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [SecurityCritical]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    internal static void InitializeLanguageSupport(LanguageSupport* self) {
        bool isRegistered = false;
        // Prepares the constrained regions so that the finally below runs without being
        // interrupted by asynchronous exceptions.
        RuntimeHelpers.PrepareConstrainedRegions();
        try {
            SetErrorMessage((ErrorMessageHandle*)(self), "The C++ module failed to load.\n");
            RuntimeHelpers.PrepareConstrainedRegions();
            try {
            } finally {
                // The increment and the isRegistered flag are set in the same uninterruptible
                // finally, so they can never disagree.
                Interlocked.Increment(ref bjb);
                isRegistered = true;
            }
            coi(self);
        } catch (Exception ex) {
            // Cleanup runs only if bjb was actually incremented; otherwise the decrement would
            // drop the count below its true value.
            if (isRegistered) {
                CleanupLanguageSupport(self, ex);
            }
            // If a stage such as RegisterUnloadEvents changed the message before failing, that
            // later text is reported instead of the generic one.
            ThrowModuleLoadExceptionWithInner(GetErrorMessage((ErrorMessageHandle*)(self)), ex);
        }
    }

    /// <summary>
    /// Allocates a normal GCHandle with a null target and stores its value in the slot;
    /// SetErrorMessage later swaps the target in place.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [SecuritySafeCritical]
    internal static ErrorMessageHandle* InitErrorMessageHandle(ErrorMessageHandle* self) {
        System.IntPtr handlePointer = (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc((object)(null));
        *(long*)(self) = (long)handlePointer.ToPointer();
        return self;
    }

    /// <summary>
    /// Frees the handle and zeroes the slot. GetErrorMessage and SetErrorMessage must not run on it
    /// afterwards.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [SecurityCritical]
    internal static void FreeErrorMessageHandle(ErrorMessageHandle* self) {
        System.IntPtr handlePointer = new System.IntPtr((void*)(*(long*)(self)));
        var handle = (System.Runtime.InteropServices.GCHandle)handlePointer;
        handle.Free();
        *(long*)(self) = 0L;
    }

    /// <summary>
    /// Replaces the handle's target; the slot value stays the same.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [SecurityCritical]
    internal static ErrorMessageHandle* SetErrorMessage(ErrorMessageHandle* self, string message) {
        System.IntPtr handlePointer = new System.IntPtr((void*)(*(long*)(self)));
        var handle = (System.Runtime.InteropServices.GCHandle)handlePointer;
        handle.Target = message;
        return self;
    }

    /// <summary>
    /// Returns the last message stored, or null if none was ever set.
    /// </summary>
    [SecuritySafeCritical]
    internal static string GetErrorMessage(ErrorMessageHandle* self) {
        System.IntPtr handlePointer = new System.IntPtr((void*)(*(long*)(self)));
        var handle = (System.Runtime.InteropServices.GCHandle)handlePointer;
        return (string)handle.Target;
    }

    /// <summary>
    /// Rebuilds the GCHandle from ManagedHandleValue and returns it boxed as ValueType, so a
    /// missing handle can be reported as null.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [SecurityCritical]
    internal static System.ValueType GetManagedHandle() {
        if (ManagedHandleValue != null) {
            System.IntPtr handlePointer = new System.IntPtr(ManagedHandleValue);
            return (System.ValueType)System.Runtime.InteropServices.GCHandle.FromIntPtr(handlePointer);
        }
        return null;
    }

    /// <summary>
    /// Clears ManagedHandleValue first, so HasManagedHandle reports false unless coy stores a new
    /// value.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [SecurityCritical]
    internal static void SetManagedHandle(object value) {
        ManagedHandleValue = null;
        coy(value);
    }

    [SecuritySafeCritical]
    [System.Diagnostics.DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool HasManagedHandle() {
        return GetManagedHandle() != null;
    }

    /// <summary>
    /// Plain read-modify-write with no Interlocked. If no handle exists, a new one is created and
    /// the count restarts at 0, so the first call leaves it at 1.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [SecurityCritical]
    internal static void IncrementStartupRefCount() {
        if (!HasManagedHandle()) {
            SetManagedHandle(new object());
            StartupRefCount = 0;
        }
        StartupRefCount = StartupRefCount + 1;
    }

    /// <summary>
    /// The count reaching 0 triggers cpa. Two acquires then two releases go 2, 1, 0 and call cpa
    /// once; an extra release drops the count to -1 and does not call it.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [SecurityCritical]
    internal static void DecrementStartupRefCount() {
        StartupRefCount = StartupRefCount + (-1);
        if (StartupRefCount == 0) {
            cpa();
        }
    }

    /// <summary>
    /// Locks on the object coz returns; each Enter must be matched by ExitManagedHandleLock on the
    /// same thread.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [SecurityCritical]
    internal static void EnterManagedHandleLock() {
        Monitor.Enter(coz());
    }

    [System.Diagnostics.DebuggerStepThrough]
    [SecurityCritical]
    internal static void ExitManagedHandleLock() {
        Monitor.Exit(coz());
    }

    /// <summary>
    /// Takes the lock only while a managed handle exists, and reports whether it did so the caller
    /// knows whether to unlock.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [SecurityCritical]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool TryEnterManagedHandleLock() {
        bool isEntered = false;
        if (HasManagedHandle()) {
            EnterManagedHandleLock();
            isEntered = true;
        }
        return isEntered;
    }

    /// <summary>
    /// Releases the lock only while a managed handle exists; the result tells whether Monitor.Exit
    /// ran.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [SecurityCritical]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool TryExitManagedHandleLock() {
        bool isExited = false;
        if (HasManagedHandle()) {
            ExitManagedHandleLock();
            isExited = true;
        }
        return isExited;
    }

    /// <summary>
    /// Always increments the startup count, then reports whether a managed handle exists; the
    /// increment stays in place even when false is returned.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [SecurityCritical]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool AcquireStartup() {
        IncrementStartupRefCount();
        return HasManagedHandle();
    }

    [System.Diagnostics.DebuggerStepThrough]
    [SecurityCritical]
    internal static void ReleaseStartup() {
        DecrementStartupRefCount();
    }

    /// <summary>
    /// Returns 1 after setting up the list and 0 when AcquireStartup reports no handle.
    /// </summary>
    [SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static int _initatexit_m() {
        bool state = true;
        int ret = 0;
        if ((AcquireStartup()) == (state)) {
            // 256 bytes hold 32 entries of 8 bytes each, which is where the 32 below comes from.
            System.IntPtr atexitChunk = System.Runtime.InteropServices.Marshal.AllocHGlobal(256);
            // blj and blk start at the same encoded address, so the new list spans zero entries.
            blj = (delegate*<void>*)(EncodePointer(atexitChunk.ToPointer()));
            blk = blj;
            bli = 32ul;
            ret = 1;
        }
        return ret;
    }

    /// <summary>
    /// Same setup as _initatexit_m but into the app-domain fields, and 1 is returned even when
    /// AcquireStartup reports no handle.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [SecurityCritical]
    internal static int _initatexit_app_domain() {
        bool state = true;
        if ((AcquireStartup()) == (state)) {
            System.IntPtr atexit_chunk = System.Runtime.InteropServices.Marshal.AllocHGlobal(256);
            __onexitbegin_app_domain = (delegate*<void>*)(EncodePointer(atexit_chunk.ToPointer()));
            __onexitend_app_domain = __onexitbegin_app_domain;
            __exit_list_size_app_domain = 32ul;
        }
        return 1;
    }

    /// <summary>
    /// Locates the module through the ThisModule type, so method tokens are resolved against the
    /// module that defines ThisModule.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    internal static System.ModuleHandle GetThisModuleHandle() {
        System.Type moduleType = typeof(ThisModule);
        return moduleType.Module.ModuleHandle;
    }

    /// <summary>
    /// Treats the low 32 bits of methodToken as a metadata token in this module and returns that
    /// method's native entry point.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [SecurityCritical]
    internal static delegate*<void*> ResolveFunctionPointer(delegate*<void*> methodToken) {
        System.ModuleHandle moduleHandle = GetThisModuleHandle();
        // The int cast keeps only the low 32 bits of the pointer value, and those bits are read as
        // the token.
        System.RuntimeMethodHandle methodHandle = moduleHandle.ResolveMethodHandle((int)(methodToken));
        System.IntPtr functionPointer = methodHandle.GetFunctionPointer();
        return (delegate*<void*>)functionPointer.ToPointer();
    }
}
