/*
 * Lets native memory refer to managed proxies of native host objects: each of these seven
 * sequential structs wraps one raw pointer that stores a GCHandle. A block's lifecycle has four
 * steps. Allocate creates a handle with no target; Set attaches or clears the proxy; Get reads it
 * back with a cast; Free releases the handle and nulls the field. The interop structs cast their
 * wrapper pointers to these block types, so each wrapper begins with this pointer, and their
 * dispose methods call Get, then Set to null, then Free, in that order.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Security;
using Autodesk.Catalyst.UI.Hosts.Objects.Standard;

// Each block holds a GC handle to the managed proxy of a native host object.

[StructLayout(LayoutKind.Sequential)]
internal unsafe struct CallbackHandle
{
    /// <summary>
    /// Holds the GCHandle as a raw pointer so the block has a plain, blittable layout that natively
    /// allocated memory can carry; null means no handle is currently allocated.
    /// </summary>
    internal void* m_pHandle;

    /// <summary>
    /// DebuggerStepThrough makes the debugger step over these small helpers instead of into them.
    /// </summary>
    [SecuritySafeCritical]
    [DebuggerStepThrough]
    internal static CallbackHandle* AllocateApplicationHandle(CallbackHandle* pBlock)
    {
        // GCHandle.Alloc with a null target gives a Normal handle with nothing attached yet; the
        // proxy is attached afterwards by the Set method, so Get before Set returns null.
        IntPtr ptr = (IntPtr)GCHandle.Alloc(null);
        // The handle is kept as its IntPtr value; casting that value back to GCHandle later
        // rebuilds the same handle.
        pBlock->m_pHandle = ptr.ToPointer();
        // Returns the block it was given so the caller can pass it straight to the next call.
        return pBlock;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static void FreeApplicationHandle(CallbackHandle* pBlock)
    {
        // Casting a zero pointer to GCHandle throws InvalidOperationException, so Free must follow
        // Allocate and must not run twice on the same block.
        GCHandle handle = (GCHandle)new IntPtr(pBlock->m_pHandle);
        handle.Free();
        // Clearing the field marks the block as having no handle, so a later Get or Set on it
        // throws instead of touching a released handle.
        pBlock->m_pHandle = null;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static CallbackHandle* SetApplicationProxyTarget(CallbackHandle* pBlock, StandardHostApplicationProxy proxy)
    {
        GCHandle handle = (GCHandle)new IntPtr(pBlock->m_pHandle);
        // A Normal handle keeps its target reachable, so the proxy stays alive while native code
        // holds this block; assigning null drops that reference.
        handle.Target = proxy;
        return pBlock;
    }

    [SecuritySafeCritical]
    internal static StandardHostApplicationProxy GetApplicationProxyTarget(CallbackHandle* pBlock)
    {
        GCHandle handle = (GCHandle)new IntPtr(pBlock->m_pHandle);
        // A null target comes back as null through the cast, which is why callers test the result;
        // a target of another type would throw InvalidCastException.
        return (StandardHostApplicationProxy)handle.Target;
    }
}

/// <summary>
/// Same handle pattern as the block above, typed for child frame proxies.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
internal unsafe struct CallbackToken
{
    internal void* m_pHandle;

    [SecuritySafeCritical]
    [DebuggerStepThrough]
    internal static CallbackToken* AllocateChildFrameHandle(CallbackToken* pBlock)
    {
        IntPtr ptr = (IntPtr)GCHandle.Alloc(null);
        pBlock->m_pHandle = ptr.ToPointer();
        return pBlock;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static void FreeChildFrameHandle(CallbackToken* pBlock)
    {
        // As in every block here, Free leaves the field null, so the dispose path clears the
        // target before freeing, not after.
        GCHandle handle = (GCHandle)new IntPtr(pBlock->m_pHandle);
        handle.Free();
        pBlock->m_pHandle = null;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static CallbackToken* SetChildFrameProxyTarget(CallbackToken* pBlock, StandardHostChildFrameProxy proxy)
    {
        GCHandle handle = (GCHandle)new IntPtr(pBlock->m_pHandle);
        handle.Target = proxy;
        return pBlock;
    }

    [SecuritySafeCritical]
    internal static StandardHostChildFrameProxy GetChildFrameProxyTarget(CallbackToken* pBlock)
    {
        GCHandle handle = (GCHandle)new IntPtr(pBlock->m_pHandle);
        return (StandardHostChildFrameProxy)handle.Target;
    }
}

/// <summary>
/// Same pattern for info center proxies; the info center interop allocates an 8-byte wrapper, which
/// holds this single pointer on 32-bit or 64-bit processes, and casts it to this type.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
internal unsafe struct CallbackCookie
{
    internal void* m_pHandle;

    [SecuritySafeCritical]
    [DebuggerStepThrough]
    internal static CallbackCookie* AllocateInfoCenterHandle(CallbackCookie* pBlock)
    {
        IntPtr ptr = (IntPtr)GCHandle.Alloc(null);
        pBlock->m_pHandle = ptr.ToPointer();
        return pBlock;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static void FreeInfoCenterHandle(CallbackCookie* pBlock)
    {
        GCHandle handle = (GCHandle)new IntPtr(pBlock->m_pHandle);
        handle.Free();
        pBlock->m_pHandle = null;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static CallbackCookie* SetInfoCenterProxyTarget(CallbackCookie* pBlock, StandardHostInfoCenterProxy proxy)
    {
        GCHandle handle = (GCHandle)new IntPtr(pBlock->m_pHandle);
        // The info center interop calls this right after Allocate to attach the proxy it has just
        // constructed.
        handle.Target = proxy;
        return pBlock;
    }

    [SecuritySafeCritical]
    internal static StandardHostInfoCenterProxy GetInfoCenterProxyTarget(CallbackCookie* pBlock)
    {
        GCHandle handle = (GCHandle)new IntPtr(pBlock->m_pHandle);
        return (StandardHostInfoCenterProxy)handle.Target;
    }
}

/// <summary>
/// Same pattern for main frame proxies.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
internal unsafe struct MainFrameHandleBlock
{
    internal void* m_pHandle;

    [SecuritySafeCritical]
    [DebuggerStepThrough]
    internal static MainFrameHandleBlock* AllocateMainFrameHandle(MainFrameHandleBlock* pBlock)
    {
        IntPtr ptr = (IntPtr)GCHandle.Alloc(null);
        pBlock->m_pHandle = ptr.ToPointer();
        return pBlock;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static void FreeMainFrameHandle(MainFrameHandleBlock* pBlock)
    {
        GCHandle handle = (GCHandle)new IntPtr(pBlock->m_pHandle);
        handle.Free();
        pBlock->m_pHandle = null;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static MainFrameHandleBlock* SetMainFrameProxyTarget(MainFrameHandleBlock* pBlock, StandardHostMainFrameProxy proxy)
    {
        GCHandle handle = (GCHandle)new IntPtr(pBlock->m_pHandle);
        handle.Target = proxy;
        return pBlock;
    }

    [SecuritySafeCritical]
    internal static StandardHostMainFrameProxy GetMainFrameProxyTarget(MainFrameHandleBlock* pBlock)
    {
        GCHandle handle = (GCHandle)new IntPtr(pBlock->m_pHandle);
        return (StandardHostMainFrameProxy)handle.Target;
    }
}

/// <summary>
/// Same pattern for ribbon control bar proxies.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
internal unsafe struct RibbonHandleBlock
{
    internal void* m_pHandle;

    [SecuritySafeCritical]
    [DebuggerStepThrough]
    internal static RibbonHandleBlock* AllocateRibbonHandle(RibbonHandleBlock* pBlock)
    {
        IntPtr ptr = (IntPtr)GCHandle.Alloc(null);
        pBlock->m_pHandle = ptr.ToPointer();
        return pBlock;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static void FreeRibbonHandle(RibbonHandleBlock* pBlock)
    {
        GCHandle handle = (GCHandle)new IntPtr(pBlock->m_pHandle);
        handle.Free();
        pBlock->m_pHandle = null;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static RibbonHandleBlock* SetRibbonProxyTarget(RibbonHandleBlock* pBlock, StandardHostRibbonControlBarProxy proxy)
    {
        GCHandle handle = (GCHandle)new IntPtr(pBlock->m_pHandle);
        handle.Target = proxy;
        return pBlock;
    }

    [SecuritySafeCritical]
    internal static StandardHostRibbonControlBarProxy GetRibbonProxyTarget(RibbonHandleBlock* pBlock)
    {
        GCHandle handle = (GCHandle)new IntPtr(pBlock->m_pHandle);
        return (StandardHostRibbonControlBarProxy)handle.Target;
    }
}

/// <summary>
/// Same pattern for status bar support proxies.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
internal unsafe struct StatusBarHandleBlock
{
    internal void* m_pHandle;

    [SecuritySafeCritical]
    [DebuggerStepThrough]
    internal static StatusBarHandleBlock* AllocateStatusBarHandle(StatusBarHandleBlock* pBlock)
    {
        IntPtr ptr = (IntPtr)GCHandle.Alloc(null);
        pBlock->m_pHandle = ptr.ToPointer();
        return pBlock;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static void FreeStatusBarHandle(StatusBarHandleBlock* pBlock)
    {
        GCHandle handle = (GCHandle)new IntPtr(pBlock->m_pHandle);
        handle.Free();
        pBlock->m_pHandle = null;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static StatusBarHandleBlock* SetStatusBarProxyTarget(StatusBarHandleBlock* pBlock, StandardHostSupportForStatusBarProxy proxy)
    {
        GCHandle handle = (GCHandle)new IntPtr(pBlock->m_pHandle);
        handle.Target = proxy;
        return pBlock;
    }

    [SecuritySafeCritical]
    internal static StandardHostSupportForStatusBarProxy GetStatusBarProxyTarget(StatusBarHandleBlock* pBlock)
    {
        GCHandle handle = (GCHandle)new IntPtr(pBlock->m_pHandle);
        return (StandardHostSupportForStatusBarProxy)handle.Target;
    }
}

/// <summary>
/// Same pattern for toolbox panel support proxies.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
internal unsafe struct ToolboxHandleBlock
{
    internal void* m_pHandle;

    [SecuritySafeCritical]
    [DebuggerStepThrough]
    internal static ToolboxHandleBlock* AllocateToolboxHandle(ToolboxHandleBlock* pBlock)
    {
        IntPtr ptr = (IntPtr)GCHandle.Alloc(null);
        pBlock->m_pHandle = ptr.ToPointer();
        return pBlock;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static void FreeToolboxHandle(ToolboxHandleBlock* pBlock)
    {
        GCHandle handle = (GCHandle)new IntPtr(pBlock->m_pHandle);
        handle.Free();
        pBlock->m_pHandle = null;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static ToolboxHandleBlock* SetToolboxProxyTarget(ToolboxHandleBlock* pBlock, StandardHostSupportForToolboxPanelsProxy proxy)
    {
        GCHandle handle = (GCHandle)new IntPtr(pBlock->m_pHandle);
        handle.Target = proxy;
        return pBlock;
    }

    [SecuritySafeCritical]
    internal static StandardHostSupportForToolboxPanelsProxy GetToolboxProxyTarget(ToolboxHandleBlock* pBlock)
    {
        GCHandle handle = (GCHandle)new IntPtr(pBlock->m_pHandle);
        // As in the other Get methods, the result is null when no proxy is attached, including
        // after the dispose path has cleared the target.
        return (StandardHostSupportForToolboxPanelsProxy)handle.Target;
    }
}
