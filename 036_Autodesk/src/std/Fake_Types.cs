/*
 * Declares the managed value types that native code is handled through. Most are single-field
 * structs whose StructLayout Size fixes their byte size, so managed code can allocate them or
 * point into them without seeing their contents. ENTITY_LIST's 24 bytes match the buffer
 * FINameTagManager.Initialize allocates before constructing a list in place. ModuleUninitializer
 * is a lock-guarded stack of EventHandlers, created once per AppDomain and run when the domain
 * unloads or the process exits. The std structs and the exception type carry no data of their own.
 */
using Autodesk.Catalyst.Freeway.Components.FITag;
using System;
using System.Collections;
using System.Diagnostics.CodeAnalysis;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using System.Runtime.Serialization;
using System.Security;
using System.Threading;

namespace std
{
    /// <summary>
    /// Marked as a native class with no fields. AssignCopy returns at once and reads neither
    /// pointer, so it copies nothing and accepts null.
    /// </summary>
    [Microsoft.VisualC.DebugInfoInPDB()]
    [Microsoft.VisualC.MiscellaneousBits(64)]
    [global::System.Runtime.CompilerServices.NativeCppClass()]
    internal unsafe struct CopyAssignable
    {
        // Methods
        [SpecialName]
        public static void AssignCopy(CopyAssignable* i, CopyAssignable* p)
        {
            return;
        }
    }

    /// <summary>
    /// Same shape as CopyAssignable: AssignMove does nothing with either pointer.
    /// </summary>
    [Microsoft.VisualC.MiscellaneousBits(64)]
    [global::System.Runtime.CompilerServices.NativeCppClass()]
    [Microsoft.VisualC.DebugInfoInPDB()]
    internal unsafe struct MoveAssignable
    {
        // Methods
        [SpecialName]
        public static void AssignMove(MoveAssignable* i, MoveAssignable* p)
        {
            return;
        }
    }
}

namespace CrtImplementationDetails
{
    /// <summary>
    /// Derives from Stack, so registered handlers are kept last-in, first-out, and
    /// SingletonDomainUnload calls them in that order, newest first.
    /// </summary>
    internal class ModuleUninitializer : Stack
    {
        // Fields
        private static object @lock;
        /// <summary>
        /// The one instance, built by the static constructor. Static fields are per AppDomain, so
        /// each domain gets its own stack and lock.
        /// </summary>
        internal static ModuleUninitializer _ModuleUninitializer;

        /// <summary>
        /// The lock object is created before the instance, which is what lets AddHandler rely on it
        /// from the first call.
        /// </summary>
        [SecurityCritical]
        static ModuleUninitializer()
        {
            @lock = new object();
            _ModuleUninitializer = new ModuleUninitializer();
        }

        [SecuritySafeCritical]
        private ModuleUninitializer()
        {
            // One delegate is attached to both DomainUnload and ProcessExit, so either event runs
            // the full stack.
            EventHandler d = new EventHandler(this.SingletonDomainUnload);
            AppDomain currentDomain = AppDomain.CurrentDomain;
            currentDomain.DomainUnload += d;
            currentDomain.ProcessExit += d;
        }

        // Methods
        [SecuritySafeCritical]
        internal void AddHandler(EventHandler handler)
        {
            // Monitor.Enter with a ref flag sets lockTaken only once the lock is actually held, so
            // the finally block releases only a lock it owns.
            bool lockTaken = false;
            RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
                RuntimeHelpers.PrepareConstrainedRegions();
                Monitor.Enter(@lock, ref lockTaken);
                // Preparing the delegate at registration time readies it ahead of the unload path,
                // which then runs it inside a constrained region.
                RuntimeHelpers.PrepareDelegate(handler);
                base.Push(handler);
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(@lock);
                }
            }
        }

        /// <summary>
        /// Runs every handler while holding the same lock AddHandler uses, so no registration can
        /// interleave with the walk.
        /// </summary>
        [PrePrepareMethod, SecurityCritical]
        private void SingletonDomainUnload(object source, EventArgs arguments)
        {
            bool lockTaken = false;
            RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
                RuntimeHelpers.PrepareConstrainedRegions();
                Monitor.Enter(@lock, ref lockTaken);
                // Stack enumeration starts at the top, so the handler added last runs first.
                IEnumerator enumerator = this.GetEnumerator();
                try
                {
                    while (enumerator.MoveNext())
                    {
                        EventHandler handler = (EventHandler)enumerator.Current;
                        handler(source, arguments);
                    }
                }
                finally
                {
                    // The enumerator is disposed only if it implements IDisposable; otherwise the
                    // cast yields null and nothing is called.
                    IDisposable disposable;
                    if ((disposable = enumerator as IDisposable) != null)
                    {
                        disposable.Dispose();
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(@lock);
                }
            }
        }
    }

    /// <summary>
    /// Carries no fields of its own. It is marked Serializable so an instance can be serialized.
    /// </summary>
    [Serializable]
    internal class OpenMPWithMultipleAppdomainsException : Exception
    {
        // Methods
        public OpenMPWithMultipleAppdomainsException()
        {
        }

        /// <summary>
        /// The deserialization constructor hands the stored state to Exception's own constructor.
        /// </summary>
        protected OpenMPWithMultipleAppdomainsException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}

/// <summary>
/// The NativeBlob structs fix an opaque byte size through StructLayout Size. The single long is
/// reachable only as a private field, so the remaining bytes are storage no managed code reads.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 29)]
[Microsoft.VisualC.DebugInfoInPDB()]
[Microsoft.VisualC.MiscellaneousBits(65)]
[global::System.Runtime.CompilerServices.NativeCppClass()]
[global::System.Runtime.CompilerServices.UnsafeValueType()]
internal struct NativeBlob29
{
    private long m_data;
}

[StructLayout(LayoutKind.Sequential, Size = 35)]
[global::System.Runtime.CompilerServices.NativeCppClass()]
[Microsoft.VisualC.DebugInfoInPDB()]
[global::System.Runtime.CompilerServices.UnsafeValueType()]
[Microsoft.VisualC.MiscellaneousBits(65)]
internal struct NativeBlob35
{
    private long m_data;
}

[StructLayout(LayoutKind.Sequential, Size = 36)]
[Microsoft.VisualC.MiscellaneousBits(65)]
[global::System.Runtime.CompilerServices.UnsafeValueType()]
[Microsoft.VisualC.DebugInfoInPDB()]
[global::System.Runtime.CompilerServices.NativeCppClass()]
internal struct NativeBlob36
{
    private long m_data;
}

[StructLayout(LayoutKind.Sequential, Size = 37)]
[Microsoft.VisualC.DebugInfoInPDB()]
[global::System.Runtime.CompilerServices.UnsafeValueType()]
[Microsoft.VisualC.MiscellaneousBits(65)]
[global::System.Runtime.CompilerServices.NativeCppClass()]
internal struct NativeBlob37
{
    private long m_data;
}

[StructLayout(LayoutKind.Sequential, Size = 38)]
[Microsoft.VisualC.MiscellaneousBits(65)]
[Microsoft.VisualC.DebugInfoInPDB()]
[global::System.Runtime.CompilerServices.NativeCppClass()]
[global::System.Runtime.CompilerServices.UnsafeValueType()]
internal struct NativeBlob38
{
    private long m_data;
}

[StructLayout(LayoutKind.Sequential, Size = 39)]
[global::System.Runtime.CompilerServices.UnsafeValueType()]
[global::System.Runtime.CompilerServices.NativeCppClass()]
[Microsoft.VisualC.DebugInfoInPDB()]
[Microsoft.VisualC.MiscellaneousBits(65)]
internal struct NativeBlob39
{
    private long m_data;
}

[StructLayout(LayoutKind.Sequential, Size = 40)]
[Microsoft.VisualC.DebugInfoInPDB()]
[global::System.Runtime.CompilerServices.NativeCppClass()]
[Microsoft.VisualC.MiscellaneousBits(65)]
[global::System.Runtime.CompilerServices.UnsafeValueType()]
internal struct NativeBlob40
{
    private long m_data;
}

[StructLayout(LayoutKind.Sequential, Size = 41)]
[Microsoft.VisualC.MiscellaneousBits(65)]
[Microsoft.VisualC.DebugInfoInPDB()]
[global::System.Runtime.CompilerServices.UnsafeValueType()]
[global::System.Runtime.CompilerServices.NativeCppClass()]
internal struct NativeBlob41
{
    private long m_data;
}

[StructLayout(LayoutKind.Sequential, Size = 42)]
[global::System.Runtime.CompilerServices.UnsafeValueType()]
[Microsoft.VisualC.MiscellaneousBits(65)]
[global::System.Runtime.CompilerServices.NativeCppClass()]
[Microsoft.VisualC.DebugInfoInPDB()]
internal struct NativeBlob42
{
    private long m_data;
}

[StructLayout(LayoutKind.Sequential, Size = 43)]
[global::System.Runtime.CompilerServices.UnsafeValueType()]
[Microsoft.VisualC.DebugInfoInPDB()]
[Microsoft.VisualC.MiscellaneousBits(65)]
[global::System.Runtime.CompilerServices.NativeCppClass()]
internal struct NativeBlob43
{
    private long m_data;
}

[StructLayout(LayoutKind.Sequential, Size = 46)]
[global::System.Runtime.CompilerServices.UnsafeValueType()]
[Microsoft.VisualC.MiscellaneousBits(65)]
[Microsoft.VisualC.DebugInfoInPDB()]
[global::System.Runtime.CompilerServices.NativeCppClass()]
internal struct NativeBlob46
{
    private long m_data;
}

[StructLayout(LayoutKind.Sequential, Size = 47)]
[global::System.Runtime.CompilerServices.UnsafeValueType()]
[Microsoft.VisualC.DebugInfoInPDB()]
[global::System.Runtime.CompilerServices.NativeCppClass()]
[Microsoft.VisualC.MiscellaneousBits(65)]
internal struct NativeBlob47
{
    private long m_data;
}

[StructLayout(LayoutKind.Sequential, Size = 49)]
[global::System.Runtime.CompilerServices.NativeCppClass()]
[global::System.Runtime.CompilerServices.UnsafeValueType()]
[Microsoft.VisualC.DebugInfoInPDB()]
[Microsoft.VisualC.MiscellaneousBits(65)]
internal struct NativeBlob49
{
    private long m_data;
}

[StructLayout(LayoutKind.Sequential, Size = 62)]
[Microsoft.VisualC.DebugInfoInPDB()]
[global::System.Runtime.CompilerServices.NativeCppClass()]
[global::System.Runtime.CompilerServices.UnsafeValueType()]
[Microsoft.VisualC.MiscellaneousBits(65)]
internal struct NativeBlob62
{
    private long m_data;
}

[StructLayout(LayoutKind.Sequential, Size = 66)]
[global::System.Runtime.CompilerServices.UnsafeValueType()]
[Microsoft.VisualC.MiscellaneousBits(65)]
[global::System.Runtime.CompilerServices.NativeCppClass()]
[Microsoft.VisualC.DebugInfoInPDB()]
internal struct NativeBlob66
{
    private long m_data;
}

[StructLayout(LayoutKind.Sequential, Size = 68)]
[global::System.Runtime.CompilerServices.NativeCppClass()]
[Microsoft.VisualC.DebugInfoInPDB()]
[global::System.Runtime.CompilerServices.UnsafeValueType()]
[Microsoft.VisualC.MiscellaneousBits(65)]
internal struct NativeBlob68
{
    private long m_data;
}

/// <summary>
/// The NativeIntRecord structs use an int field, so their alignment is 4 rather than 8. The
/// B-suffixed variants repeat the size of 20 and 36 but are distinct types, not interchangeable.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 20)]
[global::System.Runtime.CompilerServices.NativeCppClass()]
[Microsoft.VisualC.DebugInfoInPDB()]
[Microsoft.VisualC.MiscellaneousBits(65)]
internal struct NativeIntRecord20
{
    private int m_data;
}

[StructLayout(LayoutKind.Sequential, Size = 36)]
[global::System.Runtime.CompilerServices.NativeCppClass()]
[Microsoft.VisualC.DebugInfoInPDB()]
[Microsoft.VisualC.MiscellaneousBits(65)]
internal struct NativeIntRecord36
{
    private int m_data;
}

[StructLayout(LayoutKind.Sequential, Size = 20)]
[global::System.Runtime.CompilerServices.NativeCppClass()]
[Microsoft.VisualC.MiscellaneousBits(65)]
[Microsoft.VisualC.DebugInfoInPDB()]
internal struct NativeIntRecord20B
{
    private int m_data;
}

[StructLayout(LayoutKind.Sequential, Size = 28)]
[global::System.Runtime.CompilerServices.NativeCppClass()]
[Microsoft.VisualC.DebugInfoInPDB()]
[Microsoft.VisualC.MiscellaneousBits(65)]
internal struct NativeIntRecord28
{
    private int m_data;
}

[StructLayout(LayoutKind.Sequential, Size = 36)]
[Microsoft.VisualC.DebugInfoInPDB()]
[Microsoft.VisualC.MiscellaneousBits(65)]
[global::System.Runtime.CompilerServices.NativeCppClass()]
internal struct NativeIntRecord36B
{
    private int m_data;
}

[StructLayout(LayoutKind.Sequential, Size = 44)]
[global::System.Runtime.CompilerServices.NativeCppClass()]
[Microsoft.VisualC.MiscellaneousBits(65)]
[Microsoft.VisualC.DebugInfoInPDB()]
internal struct NativeIntRecord44
{
    private int m_data;
}

[StructLayout(LayoutKind.Sequential, Size = 52)]
[global::System.Runtime.CompilerServices.NativeCppClass()]
[Microsoft.VisualC.MiscellaneousBits(65)]
[Microsoft.VisualC.DebugInfoInPDB()]
internal struct NativeIntRecord52
{
    private int m_data;
}

[StructLayout(LayoutKind.Sequential, Size = 12)]
[global::System.Runtime.CompilerServices.NativeCppClass()]
[Microsoft.VisualC.DebugInfoInPDB()]
[Microsoft.VisualC.MiscellaneousBits(65)]
internal struct NativeIntRecord12
{
    private int m_data;
}

/// <summary>
/// 80 opaque bytes, with the same single-long layout as the blobs.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 80)]
[Microsoft.VisualC.DebugInfoInPDB()]
[global::System.Runtime.CompilerServices.NativeCppClass()]
[Microsoft.VisualC.MiscellaneousBits(64)]
internal struct ATTRIB
{
    private long m_data;
}

/// <summary>
/// A 64-byte record with a separately sized 32-byte nested parameter struct. Both are opaque to
/// managed code.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 64)]
[Microsoft.VisualC.MiscellaneousBits(65)]
[global::System.Runtime.CompilerServices.NativeCppClass()]
[Microsoft.VisualC.DebugInfoInPDB()]
internal struct EHExceptionRecord
{
    private long m_data;

    [StructLayout(LayoutKind.Sequential, Size = 32)]
    [Microsoft.VisualC.MiscellaneousBits(65)]
    [Microsoft.VisualC.DebugInfoInPDB()]
    [CLSCompliant(false)]
    [global::System.Runtime.CompilerServices.NativeCppClass()]
    public struct EHParameters
    {
        private long m_data;
    }
}

/// <summary>
/// 56 opaque bytes.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 56)]
[Microsoft.VisualC.DebugInfoInPDB()]
[global::System.Runtime.CompilerServices.NativeCppClass()]
[Microsoft.VisualC.MiscellaneousBits(64)]
internal struct ENTITY
{
    private long m_data;
}

/// <summary>
/// The only top-level public struct in this file, so it can appear in public unsafe signatures. Its
/// 24 bytes set the size FINameTagManager allocates for each list before constructing it in place.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 24)]
[CLSCompliant(false)]
[global::System.Runtime.CompilerServices.NativeCppClass()]
[Microsoft.VisualC.MiscellaneousBits(64)]
[Microsoft.VisualC.DebugInfoInPDB()]
public struct ENTITY_LIST
{
    private long m_data;
}

/// <summary>
/// 8 bytes, the size of the single long field.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
[Microsoft.VisualC.MiscellaneousBits(64)]
[Microsoft.VisualC.DebugInfoInPDB()]
[global::System.Runtime.CompilerServices.NativeCppClass()]
internal struct ENTITY_Visitor
{
    private long m_data;
}

/// <summary>
/// The three handle structs hold one int and declare Size 4, and their contents are not read here.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 4)]
[Microsoft.VisualC.MiscellaneousBits(65)]
[global::System.Runtime.CompilerServices.NativeCppClass()]
[Microsoft.VisualC.DebugInfoInPDB()]
internal struct HDC__
{
    private int m_data;
}

[StructLayout(LayoutKind.Sequential, Size = 4)]
[Microsoft.VisualC.DebugInfoInPDB()]
[Microsoft.VisualC.MiscellaneousBits(65)]
[global::System.Runtime.CompilerServices.NativeCppClass()]
internal struct HINSTANCE__
{
    private int m_data;
}

[StructLayout(LayoutKind.Sequential, Size = 4)]
[Microsoft.VisualC.MiscellaneousBits(65)]
[global::System.Runtime.CompilerServices.NativeCppClass()]
[Microsoft.VisualC.DebugInfoInPDB()]
internal struct HWND__
{
    private int m_data;
}
