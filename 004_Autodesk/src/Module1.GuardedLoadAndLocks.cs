/*
 * Guards native module start-up, keeps GC handle slots, and counts users of a shared lock object.
 * InvokeNativeGuarded stores an error message in a handle slot, counts the load and runs dqp. It
 * turns any failure into a module load exception that carries that message. AcquireLockCount and
 * ReleaseLockCount are paired: the first creates the lock object when none exists, and the second
 * calls drh once the count falls back to zero. Both _initatexit functions take the lock this way
 * before setting up their exit-list buffers.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using System.Threading;

internal partial class Module1
{
[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
[DebuggerStepThrough]
[SecurityCritical]
internal static unsafe void InvokeNativeGuarded(CrtImplementationDetails.LanguageSupport* languageSupport)
{
  // The flag records whether cmc was incremented, so the catch blocks undo the load only when the
  // count was actually taken.
  bool counted = false;
  RuntimeHelpers.PrepareConstrainedRegions();
  try
  {
    SetHandleTarget((HandleSlot*)languageSupport, "The C++ module failed to load.\n");
    RuntimeHelpers.PrepareConstrainedRegions();
    // The empty try with the increment in its finally, inside a constrained region, keeps the
    // increment and the flag from being split by an asynchronous abort.
    try
    {
    }
    finally
    {
      Interlocked.Increment(ref cmc);
      counted = true;
    }
    dqp(languageSupport);
  }
  catch (Exception ex)
  {
    if (counted)
      UnloadWithExceptionHandling(languageSupport, ex);
    // The message comes back out of the same handle slot that was filled at the start.
    ThrowModuleLoadExceptionWithInner(GetHandleTarget((HandleSlot*)languageSupport), ex);
  }
  catch
  {
    if (counted)
      UnloadWithExceptionHandling(languageSupport, null);
    ThrowModuleLoadExceptionWithInner(GetHandleTarget((HandleSlot*)languageSupport), null);
  }
}

[SecuritySafeCritical]
[DebuggerStepThrough]
internal static unsafe HandleSlot* AllocHandleSlot(HandleSlot* cs)
{
  // The slot stores the GCHandle as a 64-bit integer, and its target stays null until
  // SetHandleTarget fills it.
  IntPtr handleValue = (IntPtr) GCHandle.Alloc(null);
  *(long*) cs = handleValue.ToInt64();
  return cs;
}

[DebuggerStepThrough]
[SecurityCritical]
internal static unsafe void FreeHandleSlot(HandleSlot* cs)
{
  // The slot is zeroed after Free so it no longer refers to the released handle.
  IntPtr handleValue = new IntPtr(*(long*) cs);
  ((GCHandle) handleValue).Free();
  *(long*) cs = 0;
}

[SecurityCritical]
[DebuggerStepThrough]
internal static unsafe HandleSlot* SetHandleTarget(HandleSlot* cs, string str)
{
  IntPtr handleValue = new IntPtr(*(long*) cs);
  GCHandle handle = (GCHandle) handleValue;
  handle.Target = str;
  return cs;
}

[SecuritySafeCritical]
internal static unsafe string GetHandleTarget(HandleSlot* cs)
{
  IntPtr handleValue = new IntPtr(*(long*) cs);
  return (string) ((GCHandle) handleValue).Target;
}

[SecurityCritical]
[DebuggerStepThrough]
internal static unsafe ValueType GetStoredHandle()
{
  if (StoredHandle != null)
  {
    IntPtr intPtr = new IntPtr(StoredHandle);
    return GCHandle.FromIntPtr(intPtr);
  }
  return null;
}

[DebuggerStepThrough]
[SecurityCritical]
internal static unsafe void ResetStoredHandle(object value)
{
  StoredHandle = null;
  drf(value);
}

[DebuggerStepThrough]
[SecuritySafeCritical]
[return: MarshalAs(UnmanagedType.U1)]
internal static bool HasLockObject()
{
  return drg() != null;
}

[DebuggerStepThrough]
[SecurityCritical]
internal static void AcquireLockCount()
{
  // When no lock object exists, a new one is stored and the count restarts at 0, so the first
  // acquire leaves it at 1.
  if (!HasLockObject())
  {
    ResetStoredHandle(new object());
    LockCount = 0;
  }
  LockCount = LockCount + 1;
}

[DebuggerStepThrough]
[SecurityCritical]
internal static void ReleaseLockCount()
{
  // drh runs only when the count reaches zero: after two acquires, the first release leaves 1 and
  // returns, and the second reaches 0 and calls drh.
  --LockCount;
  if (LockCount != 0)
    return;
  drh();
}

[DebuggerStepThrough]
[SecurityCritical]
internal static void EnterMonitor()
{
  Monitor.Enter(drg());
}

[SecurityCritical]
[DebuggerStepThrough]
internal static void ExitMonitor()
{
  Monitor.Exit(drg());
}

[DebuggerStepThrough]
[SecurityCritical]
[return: MarshalAs(UnmanagedType.U1)]
internal static bool TryEnterMonitor()
{
  bool entered = false;
  if (HasLockObject())
  {
    Module1.EnterMonitor();
    entered = true;
  }
  return entered;
}

[SecurityCritical]
[DebuggerStepThrough]
[return: MarshalAs(UnmanagedType.U1)]
internal static bool TryExitMonitor()
{
  bool exited = false;
  if (HasLockObject())
  {
    Module1.ExitMonitor();
    exited = true;
  }
  return exited;
}

[DebuggerStepThrough]
[SecurityCritical]
[return: MarshalAs(UnmanagedType.U1)]
internal static bool InitializeLock()
{
  AcquireLockCount();
  return HasLockObject();
}

[DebuggerStepThrough]
[SecurityCritical]
internal static void ReleaseLock()
{
  ReleaseLockCount();
}

[DebuggerStepThrough]
[SecurityCritical]
internal static unsafe int _initatexit_m()
{
  bool flag = true;
  int num = 0;
  if (InitializeLock() == flag)
  {
    // The list starts empty, with begin and end both at the start of a 256-byte buffer and 32
    // recorded as its size. The function returns 1 only if the lock was set up, else 0.
    void* hglobal = Marshal.AllocHGlobal(256).ToPointer();
    cok = (delegate*<void>*) EncodePointer(hglobal);
    col = cok;
    coj = 32UL;
    num = 1;
  }
  return num;
}

[DebuggerStepThrough]
[SecurityCritical]
internal static unsafe int _initatexit_app_domain()
{
  // Unlike _initatexit_m, this returns 1 even when the lock could not be set up.
  bool flag = true;
  if (InitializeLock() == flag)
  {
    void* hglobal = Marshal.AllocHGlobal(256).ToPointer();
    __onexitbegin_app_domain = (delegate*<void>*) EncodePointer(hglobal);
    __onexitend_app_domain = __onexitbegin_app_domain;
    __exit_list_size_app_domain = 32UL;
  }
  return 1;
}

[DebuggerStepThrough]
internal static ModuleHandle GetModuleHandleInfo()
{
  return typeof (CrtImplementationDetails.ThisModule).Module.ModuleHandle;
}

[SecurityCritical]
[DebuggerStepThrough]
internal static unsafe delegate*<void*> ResolveMethodPointer(delegate*<void*> methodToken)
{
  // The pointer's value is taken as a metadata token, and only its low 32 bits are used to resolve
  // a method of this module.
  IntPtr functionPointer = GetModuleHandleInfo().ResolveMethodHandle((int) (long) methodToken).GetFunctionPointer();
  return (delegate*<void*>) functionPointer.ToPointer();
}
}
