/*
 * Supports loading a native module from managed code and tearing it down again. LoadCppModule
 * stores a failure message in a GC handle kept inside the LanguageSupport block, which
 * CreateModuleHandle allocates and FreeModuleHandle frees. It then counts the thread in
 * ActiveThreadCount and calls llc; on failure ReleaseExitLock undoes the count, and the stored
 * message goes to ThrowModuleLoadException with the cause. A module lock object is
 * reference-counted through ModuleLockCount: EnsureLockInitialized creates it and counts callers,
 * the release methods call llu at zero, and the enter and exit methods run Monitor on whatever llt
 * returns. The _initatexit methods set up 256-byte exit lists once the lock exists, and
 * _Fac_tidy_m empties the hjf node list under native lock 0.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using System.Threading;

#pragma warning disable 1591, 109, 114, 628, 693, 1573, 1734

internal partial class Module1
{
    /// <summary>
    /// Capacity of the app-domain exit list in entries; _initatexit_app_domain sets it to 32, which
    /// at 8 bytes per function pointer in a 64-bit process fills the 256 bytes it allocates.
    /// </summary>
    [FixedAddressValueType]
    internal static ulong __exit_list_size_app_domain;

    /// <summary>
    /// Holds the value that _encode_pointer returns for the allocated block, not the raw block
    /// address.
    /// </summary>
    [FixedAddressValueType]
    internal static unsafe delegate*<void>* __onexitbegin_app_domain;

    /// <summary>
    /// Set equal to __onexitbegin_app_domain when the list is created, so the list starts with
    /// begin and end at the same place.
    /// </summary>
    [FixedAddressValueType]
    internal static unsafe delegate*<void>* __onexitend_app_domain;

    /// <summary>
    /// Counts EnsureLockInitialized calls not yet matched by a release; reset to 0 whenever a new
    /// lock object is made, and llu runs when a release brings it back to 0.
    /// </summary>
    [FixedAddressValueType]
    internal static int ModuleLockCount;

    /// <summary>
    /// Raw GCHandle value read by GetModuleLockObject; SetModuleLockObject and
    /// EnsureLockInitialized clear it to null, after which GetModuleLockObject returns null.
    /// </summary>
    [FixedAddressValueType]
    internal static unsafe void* LockObjectHandle;

    /// <summary>
    /// Takes the load-failure message and the exception that caused it; both catch blocks of
    /// LoadCppModule end with a call to this or its one-argument overload.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged), DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    public static extern void ThrowModuleLoadException(string p0, Exception p1);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged), DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    public static extern void ThrowModuleLoadException(string p0);

    /// <summary>
    /// Used when cleanup after a failure fails again: the first argument is the original failure
    /// and the second the one raised during cleanup, and either may be null.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged), DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    public static extern void ThrowNestedModuleLoadException(Exception p0, Exception p1);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged), DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    public static extern unsafe void* _encode_pointer(void* p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged), DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    public static extern void AcquireLock(int p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged), DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    public static extern void ReleaseLock(int p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged), DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    public static extern void abort();

    /// <summary>
    /// Undoes the count taken by LoadCppModule. With ActiveThreadCount at 1 the decrement gives 0,
    /// so isLast is true and llf runs after lld; at 3 it gives 2 and only lld runs. innerException
    /// is the failure the caller is handling, or null.
    /// </summary>
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [DebuggerStepThrough]
    internal static unsafe void ReleaseExitLock(NativeRuntime.LanguageSupport* languageSupport, Exception innerException)
    {
        try
        {
            bool isLast;
            if (Interlocked.Decrement(ref ActiveThreadCount) == 0)
            {
                isLast = true;
            }
            else
            {
                isLast = false;
            }

            lld();
            if (isLast)
            {
                llf();
            }
        }
        catch (Exception exception)
        {
            // A failure inside lld or llf is reported together with the failure that led here, so
            // neither one is lost.
            ThrowNestedModuleLoadException(innerException, exception);
        }
        catch
        {
            // This catch takes thrown objects that are not Exception, so there is no second
            // exception object to pass.
            ThrowNestedModuleLoadException(innerException, null);
        }
    }

    /// <summary>
    /// Requires the first 8 bytes of languageSupport to hold a live handle from CreateModuleHandle,
    /// because the first step writes the failure message into that handle.
    /// </summary>
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [DebuggerStepThrough]
    internal static unsafe void LoadCppModule(NativeRuntime.LanguageSupport* languageSupport)
    {
        bool incremented = false;
        RuntimeHelpers.PrepareConstrainedRegions();
        try
        {
            // The message is stored before any step that can fail, so both catch blocks can read
            // it back with GetHandleTarget.
            SetHandleTarget((GcHandleSlot*)languageSupport, "The C++ module failed to load.\n");
            RuntimeHelpers.PrepareConstrainedRegions();
            // The increment and the flag are set inside a finally so a thread abort cannot land
            // between them, which lets the catch blocks undo the count exactly when it was taken.
            try { }
            finally
            {
                Interlocked.Increment(ref ActiveThreadCount);
                incremented = true;
            }

            llc(languageSupport);
        }
        catch (Exception exception)
        {
            // If the failure came before the increment, ActiveThreadCount was not changed and must
            // not be decremented.
            if (incremented)
            {
                ReleaseExitLock(languageSupport, exception);
            }
            ThrowModuleLoadException(GetHandleTarget((GcHandleSlot*)languageSupport), exception);
        }
        catch
        {
            if (incremented)
            {
                ReleaseExitLock(languageSupport, null);
            }
            ThrowModuleLoadException(GetHandleTarget((GcHandleSlot*)languageSupport), (Exception)null);
        }
    }

    /// <summary>
    /// The LanguageSupport block is used as a GcHandleSlot, and the same pointer is returned so the
    /// call can feed straight into LoadCppModule.
    /// </summary>
    internal static unsafe NativeRuntime.LanguageSupport* CreateModuleHandle(NativeRuntime.LanguageSupport* languageSupport)
    {
        AllocGcHandle((GcHandleSlot*)languageSupport);
        return languageSupport;
    }

    internal static unsafe void FreeModuleHandle(NativeRuntime.LanguageSupport* languageSupport)
    {
        FreeGcHandle((GcHandleSlot*)languageSupport);
    }

    /// <summary>
    /// Stores the new handle's value as a 64-bit integer in the first 8 bytes of the slot; the
    /// handle is a normal, unpinned one with a null target.
    /// </summary>
    [DebuggerStepThrough]
    internal static unsafe GcHandleSlot* AllocGcHandle(GcHandleSlot* slot)
    {
        IntPtr ptr = (IntPtr)GCHandle.Alloc(null);
        *(long*)slot = ptr.ToInt64();
        return slot;
    }

    /// <summary>
    /// The slot is zeroed after Free. This method, SetHandleTarget and GetHandleTarget all need a
    /// slot filled by AllocGcHandle and not yet freed.
    /// </summary>
    [DebuggerStepThrough]
    internal static unsafe void FreeGcHandle(GcHandleSlot* slot)
    {
        IntPtr intPtr = new IntPtr(*(long*)slot);
        GCHandle gcHandle = (GCHandle)intPtr;
        gcHandle.Free();
        *(long*)slot = 0L;
    }

    [DebuggerStepThrough]
    internal static unsafe GcHandleSlot* SetHandleTarget(GcHandleSlot* slot, string t)
    {
        IntPtr intPtr = new IntPtr(*(long*)slot);
        GCHandle gcHandle = (GCHandle)intPtr;
        gcHandle.Target = t;
        return slot;
    }

    /// <summary>
    /// Throws InvalidCastException if the target is an object other than a string; a null target
    /// gives null.
    /// </summary>
    internal static unsafe string GetHandleTarget(GcHandleSlot* slot)
    {
        IntPtr intPtr = new IntPtr(*(long*)slot);
        GCHandle gcHandle = (GCHandle)intPtr;
        return (string)gcHandle.Target;
    }

    /// <summary>
    /// Boxes the GCHandle rebuilt from LockObjectHandle, not the object that handle points to.
    /// </summary>
    [DebuggerStepThrough]
    internal static unsafe ValueType GetModuleLockObject()
    {
        if ((void*)LockObjectHandle != null)
        {
            IntPtr intPtr = new IntPtr(LockObjectHandle);
            return (ValueType)GCHandle.FromIntPtr(intPtr);
        }
        return null;
    }

    [DebuggerStepThrough]
    internal static unsafe void SetModuleLockObject(object value)
    {
        LockObjectHandle = null;
        lls(value);
    }

    /// <summary>
    /// True when llt returns a non-null object; the int is narrowed to a byte and marshalled as a
    /// one-byte bool.
    /// </summary>
    [DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool HasLockObject()
    {
        int hasLock;
        if (llt() != null)
        {
            hasLock = 1;
        }
        else
        {
            hasLock = 0;
        }
        return (byte)hasLock != 0;
    }

    /// <summary>
    /// The first call, or the first after the lock object is gone, makes a new object and restarts
    /// the count, so it ends at 1. Each later call adds 1, so three calls give 3, and three
    /// ReleaseModuleLockCount calls bring it to 0 and run llu once.
    /// </summary>
    [DebuggerStepThrough]
    internal static unsafe void EnsureLockInitialized()
    {
        if (!HasLockObject())
        {
            object value = new object();
            LockObjectHandle = null;
            lls(value);
            ModuleLockCount = 0;
        }
        ModuleLockCount++;
    }

    [DebuggerStepThrough]
    internal static void ReleaseModuleLockCount()
    {
        ModuleLockCount--;
        if (ModuleLockCount == 0)
        {
            llu();
        }
    }

    /// <summary>
    /// Monitor.Enter throws ArgumentNullException on null, so call this only while HasLockObject is
    /// true; TryEnterModuleLock makes that check itself.
    /// </summary>
    [DebuggerStepThrough]
    internal static void EnterModuleLock()
    {
        Monitor.Enter(llt());
    }

    [DebuggerStepThrough]
    internal static void ExitModuleLock()
    {
        Monitor.Exit(llt());
    }

    /// <summary>
    /// Returns false without locking when there is no lock object; a true result must be matched by
    /// an exit on the same thread.
    /// </summary>
    [DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool TryEnterModuleLock()
    {
        bool result = false;
        if (HasLockObject())
        {
            Monitor.Enter(llt());
            result = true;
        }
        return result;
    }

    [DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool TryExitModuleLock()
    {
        bool result = false;
        if (HasLockObject())
        {
            Monitor.Exit(llt());
            result = true;
        }
        return result;
    }

    /// <summary>
    /// Each call adds 1 to ModuleLockCount whatever it returns, so each call needs a matching
    /// release.
    /// </summary>
    [DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool PrepareModuleLock()
    {
        EnsureLockInitialized();
        return HasLockObject();
    }

    /// <summary>
    /// Same steps as ReleaseModuleLockCount.
    /// </summary>
    [DebuggerStepThrough]
    internal static void ReleaseModuleLockCountSecondary()
    {
        ModuleLockCount--;
        if (ModuleLockCount == 0)
        {
            llu();
        }
    }

    /// <summary>
    /// Sets hhs, hht and hhr and returns 1 only when the lock object exists; otherwise it returns 0
    /// and leaves them unchanged. As with the app-domain list, 32 entries match the 256-byte block.
    /// </summary>
    [DebuggerStepThrough]
    internal static unsafe int _initatexit_m()
    {
        int result = 0;
        if (PrepareModuleLock())
        {
            IntPtr source = Marshal.AllocHGlobal(256);
            hhs = (delegate*<void>*)_encode_pointer(source.ToPointer());
            hht = hhs;
            hhr = 32uL;
            result = 1;
        }
        return result;
    }

    /// <summary>
    /// Unlike _initatexit_m, this returns 1 whether or not the list was created, so the result does
    /// not show whether the app-domain fields were set.
    /// </summary>
    [DebuggerStepThrough]
    internal static unsafe int _initatexit_app_domain()
    {
        if (PrepareModuleLock())
        {
            IntPtr source = Marshal.AllocHGlobal(256);
            __onexitbegin_app_domain = (delegate*<void>*)_encode_pointer(source.ToPointer());
            __onexitend_app_domain = __onexitbegin_app_domain;
            __exit_list_size_app_domain = 32uL;
        }
        return 1;
    }

    /// <summary>
    /// Any nonzero result from _atexit_m_appdomain leads to the native abort call.
    /// </summary>
    internal static unsafe void _AtModuleExit_m(delegate*<void> pf)
    {
        if (_atexit_m_appdomain(pf) != 0)
        {
            abort();
        }
    }

    /// <summary>
    /// Frees every node of the hjf list while native lock 0 is held; an empty list (hjf null) frees
    /// nothing.
    /// </summary>
    internal static unsafe void _Fac_tidy_m()
    {
        CppStd._Fac_node* node;

        int lockId = 0;
        bool lockTaken = false;
        RuntimeHelpers.PrepareConstrainedRegions();
        try
        {
            RuntimeHelpers.PrepareConstrainedRegions();
            // As in LoadCppModule, the lock is taken and lockTaken is set inside a finally, so the
            // outer finally releases only a lock that was actually taken.
            try { }
            finally
            {
                AcquireLock(lockId);
                lockTaken = true;
            }
            while (hjf != null)
            {
                node = hjf;
                // The head moves on to the next node before the node is freed, because the link is
                // read from the node's first field.
                hjf = *(CppStd._Fac_node**)hjf;
                FreeFacetNode(node, 1u);
            }
        }
        finally
        {
            if (lockTaken)
            {
                ReleaseLock(lockId);
            }
        }
    }

    /// <summary>
    /// Bit 0 of flags decides whether the node's memory is deleted after lmf; _Fac_tidy_m passes 1.
    /// The same address comes back in both cases.
    /// </summary>
    internal static unsafe void* FreeFacetNode(CppStd._Fac_node* node, uint flags)
    {
        lmf(node);
        if ((flags & 1u) != 0)
        {
            delete((void*)node);
        }
        return (void*)node;
    }

    /// <summary>
    /// Returns left; right is never read.
    /// </summary>
    [SpecialName]
    internal static unsafe CppStd.NativeMovable* SelectDx(CppStd.NativeMovable* left, CppStd.NativeMovable* right)
    {
        return left;
    }

    [DebuggerStepThrough]
    internal static ModuleHandle GetThisModuleHandle()
    {
        return typeof(NativeRuntime.ThisModule).Module.ModuleHandle;
    }

    /// <summary>
    /// The pointer value is taken as a metadata token, narrowed to int and resolved to a method in
    /// the module holding NativeRuntime.ThisModule; that method's native entry address is returned.
    /// </summary>
    [DebuggerStepThrough]
    internal static unsafe delegate*<void*> ResolveFunctionPointer(delegate*<void*> methodToken)
    {
        ModuleHandle moduleHandle = GetThisModuleHandle();
        RuntimeMethodHandle methodHandle = moduleHandle.ResolveMethodHandle((int)(long)methodToken);
        IntPtr intPtr = methodHandle.GetFunctionPointer();
        return (delegate*<void*>)intPtr.ToPointer();
    }
}
#pragma warning restore 1591, 109, 114, 628, 693, 1573, 1734
