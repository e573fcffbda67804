/*
 * Links native callers to managed objects through GCHandles. Each Alloc…Handle helper allocates a
 * GCHandle (for a managed observer, editor or host, or an empty one) and writes its integer value
 * into the first eight bytes of a native handle struct. The matching Get helper casts the handle's
 * target back, and each Free helper releases the handle and zeroes the slot, so Alloc must come
 * before Get, and Free must come last. The renderer and icon entry points return fixed results. A
 * second group drives module startup and shutdown through shared static flags, counters and
 * latches, while small helpers copy BSTRs and VARIANTs, move raw handle values and range-check
 * buffer counts.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Drawing.Drawing2D;
using System.Security;

using AutoCamLink = Autodesk.Catalyst.Components.AutoCamLink;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Threading;
using Autodesk.Catalyst.Components.Interfaces.Autocam;
using Autodesk.Catalyst.Components.Model.Objects;
using ATL;

internal partial class Module1
{
    /// <summary>
    /// Releases the GCHandle whose integer sits in the handle's first eight bytes, then zeroes that
    /// slot so the struct no longer names a freed handle. Calling this or a Get helper again on the
    /// zeroed slot converts IntPtr.Zero back to a GCHandle, which GCHandle rejects with an
    /// exception.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal unsafe static void FreeNavigationBarObserverHandle(NavigationBarObserverHandle* handle)
    {
        // The struct is read as a raw 64-bit value and converted back into the GCHandle that
        // AllocNavigationBarObserver-style code stored there.
        GCHandle gCHandle = (GCHandle)new IntPtr(*(long*)handle);
        gCHandle.Free();
        *(long*)handle = 0L;
    }

    /// <summary>
    /// Recovers the managed observer from the native handle by casting the GCHandle target. It
    /// returns null if the handle has no target and throws InvalidCastException if a different type
    /// was stored.
    /// </summary>
    [SecuritySafeCritical]
    internal unsafe static AutoCamLink.NavigationBarObserver GetNavigationBarObserver(NavigationBarObserverHandle* handle)
    {
        GCHandle gCHandle = (GCHandle)new IntPtr(*(long*)handle);
        return (AutoCamLink.NavigationBarObserver)gCHandle.Target;
    }

    /// <summary>
    /// Checks a character count against a maximum and returns 0 when 1 ≤ cchDest ≤ cchMax,
    /// otherwise the fixed negative error code. For example, with cchMax 100, a cchDest of 0 or 101
    /// fails and 1 or 100 passes.
    /// </summary>
    internal unsafe static int ValidateCharBufferA(char* pszDest, ulong cchDest, ulong cchMax)
    {
        int result = 0;
        if (cchDest == 0ul || cchDest > cchMax)
        {
            result = -2147024809;
        }
        return result;
    }

    [SecuritySafeCritical]
    internal unsafe static AutoCamLink.OperationObserver GetOperationObserver(OperationObserverHandle* handle)
    {
        GCHandle gCHandle = (GCHandle)new IntPtr(*(long*)handle);
        return (AutoCamLink.OperationObserver)gCHandle.Target;
    }

    /// <summary>
    /// Same bounds rule as ValidateCharBufferA. pszDest is never dereferenced, so a null
    /// destination still passes when the counts are in range.
    /// </summary>
    internal unsafe static int ValidateCharBufferB(char* pszDest, ulong cchDest, ulong cchMax)
    {
        int result = 0;
        if (cchDest == 0ul || cchDest > cchMax)
        {
            result = -2147024809;
        }
        return result;
    }

    /// <summary>
    /// Returns true without reading the renderer, so a caller that checks readiness before drawing
    /// always goes on to draw.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsRendererReady(AutoCamLink.RendererNative* renderer)
    {
        return true;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsRendererValid(AutoCamLink.RendererNative* renderer)
    {
        return true;
    }

    /// <summary>
    /// Reports failure on every call, and none of the viewport, camera or mode arguments are read.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool TryRenderViewport(AutoCamLink.RendererNative* renderer, AutoCam.Box2* viewport, AutoCam.CameraParameters* cam, AutoCam.Renderer.RenderMode mode)
    {
        return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsRenderPending(AutoCamLink.RendererNative* renderer)
    {
        return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool TryDrawMesh(AutoCamLink.RendererNative* renderer, uint vertexCount, float* vertexArray, float* texcoordArray, AutoCam.Renderer.MaterialParams* material)
    {
        return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool TryDrawResourceIcon2D(AutoCamLink.RendererNative* renderer, AutoCam.ResourceIcon2D* icon)
    {
        return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool TryDrawDynamicIcon2D(AutoCamLink.RendererNative* renderer, AutoCam.DynamicIcon2D* icon)
    {
        return false;
    }

    internal unsafe static void ApplyMaterial(AutoCamLink.RendererNative* renderer, AutoCam.Renderer.MaterialParams* material)
    {
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool TryDrawResourceIcon3D(AutoCamLink.RendererNative* renderer, AutoCam.ResourceIcon3D* icon)
    {
        return false;
    }

    /// <summary>
    /// Builds a closed rounded-rectangle outline inside a width×height pixel area by alternating
    /// four 90° corner arcs with four straight edges, going clockwise from the top-left corner.
    /// GDI+ angles start at 3 o'clock and grow clockwise, so 180° is the left side and 270° is the
    /// top.
    /// </summary>
    internal static void CreateRoundedRectanglePath(GraphicsPath path, int width, int height, int rad)
    {
        int diameter = rad * 2;
        // Using width-1 and height-1 keeps the right and bottom edges on the last pixel column and
        // row, not one past them.
        int right = width - 1;
        int bottom = height - 1;
        // With width 100, height 50 and rad 10: the diameter is 20, right is 99 and bottom is 49.
        // The top edge runs from (10,0) to (89,0), the right edge from (99,10) to (99,39), the
        // corner arcs sit at x 79 and y 29, and the left edge closes from (0,39) to (0,10).
        path.StartFigure();
        path.AddArc(0, 0, diameter, diameter, 180f, 90f);
        int innerRight = right - rad;
        path.AddLine(rad, 0, innerRight, 0);
        // x and y are the top-left corners of the right and bottom corner arcs' bounding squares.
        // They assume 2*rad fits within right and bottom, and a larger radius pushes them past the
        // opposite corners.
        int x = right - diameter;
        path.AddArc(x, 0, diameter, diameter, 270f, 90f);
        int innerBottom = bottom - rad;
        path.AddLine(right, rad, right, innerBottom);
        int y = bottom - diameter;
        path.AddArc(x, y, diameter, diameter, 0f, 90f);
        path.AddLine(innerRight, bottom, rad, bottom);
        path.AddArc(0, y, diameter, diameter, 90f, 90f);
        path.AddLine(0, innerBottom, 0, rad);
        // CloseFigure joins the final left edge back to the start of the first arc, so the outline
        // is a single closed figure.
        path.CloseFigure();
    }

    /// <summary>
    /// Returns a null icon for every input, so callers must treat a null icon as "not created".
    /// </summary>
    internal unsafe static AutoCam.DynamicIcon2D* CreateSizedTextIcon(AutoCamLink.RendererNative* renderer, char* text, float fontSize, int width, int height)
    {
        return null;
    }

    internal unsafe static AutoCam.DynamicIcon2D* CreateTextIcon(AutoCamLink.RendererNative* renderer, char* text)
    {
        return null;
    }

    internal unsafe static AutoCam.DynamicIcon2D* CreateLabelIcon(AutoCamLink.RendererNative* renderer, char* text)
    {
        return null;
    }

    internal unsafe static AutoCam.DynamicIcon2D* CreateHeaderIcon(AutoCamLink.RendererNative* renderer, char* text)
    {
        return null;
    }

    internal unsafe static AutoCam.DynamicIcon2D* CreateButtonIcon(AutoCamLink.RendererNative* renderer, char* text)
    {
        return null;
    }

    internal unsafe static AutoCam.DynamicIcon2D* CreateTooltipIcon(AutoCamLink.RendererNative* renderer, char* text)
    {
        return null;
    }

    internal unsafe static AutoCam.DynamicIcon2D* CreateLabeledIcon(AutoCamLink.RendererNative* renderer, char* label, char* sublabel, [MarshalAs(UnmanagedType.U1)] bool selected, int maxWidth)
    {
        return null;
    }

    /// <summary>
    /// Reports failure and leaves the caller's icon pointer untouched.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool TryDestroyIcon(AutoCamLink.RendererNative* renderer, AutoCam.DynamicIcon2D** icon)
    {
        return false;
    }

    /// <summary>
    /// Reports success without binding anything.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool TryBindTexture(AutoCamLink.RendererNative* renderer, AutoCam.TextureID texture)
    {
        return true;
    }

    internal unsafe static void UnbindTexture(AutoCamLink.RendererNative* renderer, AutoCam.TextureID texture)
    {
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool TrySetHighlight(AutoCamLink.RendererNative* renderer, [MarshalAs(UnmanagedType.U1)] bool highlight)
    {
        return false;
    }

    /// <summary>
    /// Passes the cursor to dsb and then reports no hit. The point and normal outputs are not
    /// written, so callers must not read them after a false return.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool TryPickSurface(AutoCamLink.RendererNative* renderer, AutoCam.Vector2* cursor, AutoCam.Vector3* point, AutoCam.Vector3* normal)
    {
        dsb(cursor);
        return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool TryCommitFrame(AutoCamLink.RendererNative* renderer)
    {
        return false;
    }

    /// <summary>
    /// Allocates a GCHandle with no target and stores its value in the handle struct.
    /// GetMenuProvider and ResolveMenuProvider return null until a target is assigned.
    /// </summary>
    [DebuggerStepThrough]
    [SecuritySafeCritical]
    internal unsafe static MenuProviderHandle* AllocMenuProviderHandle(MenuProviderHandle* handle)
    {
        IntPtr intPtr = (IntPtr)GCHandle.Alloc(null);
        *(long*)handle = (long)intPtr.ToPointer();
        return handle;
    }

    /// <summary>
    /// GetMenuProvider and ResolveMenuProvider perform the same cast of the handle's target to
    /// IMenuProvider.
    /// </summary>
    [SecuritySafeCritical]
    internal unsafe static AutoCamLink.IMenuProvider GetMenuProvider(MenuProviderHandle* handle)
    {
        GCHandle gCHandle = (GCHandle)new IntPtr(*(long*)handle);
        return (AutoCamLink.IMenuProvider)gCHandle.Target;
    }

    [SecuritySafeCritical]
    internal unsafe static AutoCamLink.IMenuProvider ResolveMenuProvider(MenuProviderHandle* handle)
    {
        GCHandle gCHandle = (GCHandle)new IntPtr(*(long*)handle);
        return (AutoCamLink.IMenuProvider)gCHandle.Target;
    }

    /// <summary>
    /// Creates an empty GCHandle slot for a ModelWindow. SetModelWindow must run on this slot
    /// before GetModelWindow returns anything but null.
    /// </summary>
    [DebuggerStepThrough]
    [SecuritySafeCritical]
    internal unsafe static HandleHp* AllocModelWindowHandle(HandleHp* handle)
    {
        IntPtr intPtr = (IntPtr)GCHandle.Alloc(null);
        *(long*)handle = (long)intPtr.ToPointer();
        return handle;
    }

    /// <summary>
    /// Replaces the target of the GCHandle already stored in the slot rather than allocating a new
    /// one, so the slot must have come from AllocModelWindowHandle. It returns the same handle
    /// pointer for chaining.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static HandleHp* SetModelWindow(HandleHp* handle, ModelWindow modelWindow)
    {
        GCHandle gCHandle = (GCHandle)new IntPtr(*(long*)handle);
        gCHandle.Target = modelWindow;
        return handle;
    }

    [SecuritySafeCritical]
    internal unsafe static ModelWindow GetModelWindow(HandleHp* handle)
    {
        GCHandle gCHandle = (GCHandle)new IntPtr(*(long*)handle);
        return (ModelWindow)gCHandle.Target;
    }

    /// <summary>
    /// Same empty-slot pattern as AllocModelWindowHandle, here for a SnapshotRequest list that
    /// SetSnapshotRequests fills in later.
    /// </summary>
    [DebuggerStepThrough]
    [SecuritySafeCritical]
    internal unsafe static HandleHq* AllocSnapshotRequestListHandle(HandleHq* handle)
    {
        IntPtr intPtr = (IntPtr)GCHandle.Alloc(null);
        *(long*)handle = (long)intPtr.ToPointer();
        return handle;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static HandleHq* SetSnapshotRequests(HandleHq* handle, List<AutoCamLink.SnapshotRequest> value)
    {
        // Assigning Target keeps the list reachable from the GCHandle, so it stays alive while
        // native code holds only the integer.
        GCHandle gCHandle = (GCHandle)new IntPtr(*(long*)handle);
        gCHandle.Target = value;
        return handle;
    }

    [SecuritySafeCritical]
    internal unsafe static List<AutoCamLink.SnapshotRequest> GetSnapshotRequests(HandleHq* handle)
    {
        GCHandle gCHandle = (GCHandle)new IntPtr(*(long*)handle);
        return (List<AutoCamLink.SnapshotRequest>)gCHandle.Target;
    }

    /// <summary>
    /// Allocates an empty GCHandle for an IAppReceiver. No setter for this slot appears here, so
    /// GetAppReceiver returns null unless the target is assigned elsewhere.
    /// </summary>
    [DebuggerStepThrough]
    [SecuritySafeCritical]
    internal unsafe static AppReceiverHandle* AllocAppReceiverHandle(AppReceiverHandle* handle)
    {
        IntPtr intPtr = (IntPtr)GCHandle.Alloc(null);
        *(long*)handle = (long)intPtr.ToPointer();
        return handle;
    }

    [SecuritySafeCritical]
    internal unsafe static IAppReceiver GetAppReceiver(AppReceiverHandle* handle)
    {
        GCHandle gCHandle = (GCHandle)new IntPtr(*(long*)handle);
        return (IAppReceiver)gCHandle.Target;
    }

    /// <summary>
    /// Returns the pointer whose pointee is smaller, and on a tie returns _Left. With *_Left = 3
    /// and *_Right = 3, the test 3 &gt;= 3 selects _Left. With *_Left = 5 and *_Right = 2, it
    /// selects _Right.
    /// </summary>
    internal unsafe static int* MinPointer(int* _Left, int* _Right)
    {
        int* result;
        if (*_Right >= *_Left)
        {
            result = _Left;
        }
        else
        {
            result = _Right;
        }
        return result;
    }

    /// <summary>
    /// Returns the pointer whose pointee is larger, and on a tie also returns _Left. With *_Left =
    /// 4 and *_Right = 4, _Left is returned.
    /// </summary>
    internal unsafe static int* MaxPointer(int* _Left, int* _Right)
    {
        int* result;
        if (*_Left >= *_Right)
        {
            result = _Left;
        }
        else
        {
            result = _Right;
        }
        return result;
    }

    internal unsafe static int ValidateCharBufferC(char* pszDest, ulong cchDest, ulong cchMax)
    {
        int result = 0;
        if (cchDest == 0ul || cchDest > cchMax)
        {
            result = -2147024809;
        }
        return result;
    }

    /// <summary>
    /// Unlike the empty-slot allocators, this stores a GCHandle that already targets host. The host
    /// stays reachable until FreeRewindHistoryObserverHandle releases it, even if no managed
    /// reference remains.
    /// </summary>
    internal unsafe static RewindHistoryObserverHandle* AllocRewindHistoryObserverHandle(RewindHistoryObserverHandle* handle, AutoCamLink.RewindHistoryObserver host)
    {
        IntPtr intPtr = (IntPtr)GCHandle.Alloc(host);
        *(long*)handle = (long)intPtr.ToPointer();
        return handle;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static void FreeRewindHistoryObserverHandle(RewindHistoryObserverHandle* handle)
    {
        // The zeroing after Free pairs with the Alloc above. Without it, the struct would keep the
        // value of a released handle.
        GCHandle gCHandle = (GCHandle)new IntPtr(*(long*)handle);
        gCHandle.Free();
        *(long*)handle = 0L;
    }

    [SecuritySafeCritical]
    internal unsafe static AutoCamLink.RewindHistoryObserver GetRewindHistoryObserver(RewindHistoryObserverHandle* handle)
    {
        GCHandle gCHandle = (GCHandle)new IntPtr(*(long*)handle);
        return (AutoCamLink.RewindHistoryObserver)gCHandle.Target;
    }

    internal unsafe static int ValidateCharBufferD(char* pszDest, ulong cchDest, ulong cchMax)
    {
        int result = 0;
        if (cchDest == 0ul || cchDest > cchMax)
        {
            result = -2147024809;
        }
        return result;
    }

    /// <summary>
    /// Reinterprets the wrapper pointer as the native ShotEditor type and forwards it to edw, with
    /// no null check or conversion.
    /// </summary>
    internal unsafe static AutoCam.DynamicIcon2D* GetShotEditorIcon(AutoCamLink.ShotEditorNative* shotEditor)
    {
        return edw((AutoCam.ShotEditor*)shotEditor);
    }

    internal unsafe static AutoCam.Sequence* GetShotEditorSequence(AutoCamLink.ShotEditorNative* shotEditor)
    {
        return edl((AutoCam.ShotEditor*)shotEditor);
    }

    /// <summary>
    /// Holds the managed ShotEditor in a GCHandle for as long as the native side keeps this handle.
    /// FreeShotEditorHandle ends that lifetime.
    /// </summary>
    internal unsafe static ShotEditorHandle* AllocShotEditorHandle(ShotEditorHandle* handle, AutoCamLink.ShotEditor host)
    {
        IntPtr intPtr = (IntPtr)GCHandle.Alloc(host);
        *(long*)handle = (long)intPtr.ToPointer();
        return handle;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static void FreeShotEditorHandle(ShotEditorHandle* handle)
    {
        GCHandle gCHandle = (GCHandle)new IntPtr(*(long*)handle);
        gCHandle.Free();
        *(long*)handle = 0L;
    }

    [SecuritySafeCritical]
    internal unsafe static AutoCamLink.ShotEditor GetShotEditor(ShotEditorHandle* handle)
    {
        GCHandle gCHandle = (GCHandle)new IntPtr(*(long*)handle);
        return (AutoCamLink.ShotEditor)gCHandle.Target;
    }

    /// <summary>
    /// Narrows a 64-bit size by truncation, so values above uint.MaxValue wrap. For example,
    /// 0x1_0000_0005 becomes 5.
    /// </summary>
    internal static uint ToUInt32Size(ulong sz)
    {
        return (uint)sz;
    }

    internal unsafe static int ValidateCharBufferE(char* pszDest, ulong cchDest, ulong cchMax)
    {
        int result = 0;
        if (cchDest == 0ul || cchDest > cchMax)
        {
            result = -2147024809;
        }
        return result;
    }

    internal unsafe static int ValidateCharBufferF(char* pszDest, ulong cchDest, ulong cchMax)
    {
        int result = 0;
        if (cchDest == 0ul || cchDest > cchMax)
        {
            result = -2147024809;
        }
        return result;
    }

    /// <summary>
    /// Casts the observer pointer to the native Cam3DControllerObserver type and forwards it to
    /// eej, unchanged.
    /// </summary>
    internal unsafe static AutoCam.Cam3DController* GetSpaceMouseCamera(AutoCamLink.SpaceMouseObserverNative* spaceMouseObserver)
    {
        return eej((AutoCam.Cam3DControllerObserver*)spaceMouseObserver);
    }

    /// <summary>
    /// Key down and key up notifications are accepted and ignored.
    /// </summary>
    internal unsafe static void OnSpaceMouseKeyDown(AutoCamLink.SpaceMouseObserverNative* spaceMouseObserver, AutoCam.Cam3DControllerKeyID key)
    {
    }

    internal unsafe static void OnSpaceMouseKeyUp(AutoCamLink.SpaceMouseObserverNative* spaceMouseObserver, AutoCam.Cam3DControllerKeyID key)
    {
    }

    /// <summary>
    /// Same lifetime pattern as the other observer handles: Alloc stores a handle targeting host,
    /// Get casts it back, and Free releases it and zeroes the slot.
    /// </summary>
    internal unsafe static SpaceMouseObserverHandle* AllocSpaceMouseObserverHandle(SpaceMouseObserverHandle* handle, AutoCamLink.SpaceMouseObserver host)
    {
        IntPtr intPtr = (IntPtr)GCHandle.Alloc(host);
        *(long*)handle = (long)intPtr.ToPointer();
        return handle;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static void FreeSpaceMouseObserverHandle(SpaceMouseObserverHandle* handle)
    {
        GCHandle gCHandle = (GCHandle)new IntPtr(*(long*)handle);
        gCHandle.Free();
        *(long*)handle = 0L;
    }

    [SecuritySafeCritical]
    internal unsafe static AutoCamLink.SpaceMouseObserver GetSpaceMouseObserver(SpaceMouseObserverHandle* handle)
    {
        GCHandle gCHandle = (GCHandle)new IntPtr(*(long*)handle);
        return (AutoCamLink.SpaceMouseObserver)gCHandle.Target;
    }

    /// <summary>
    /// Deletes the critical section embedded in the CComCriticalSection by treating the struct's
    /// start as the Win32 section. It returns 0 on every call.
    /// </summary>
    internal unsafe static int DestroyCriticalSection(CComCriticalSection* section)
    {
        DeleteCriticalSection((_RTL_CRITICAL_SECTION*)section);
        return 0;
    }

    /// <summary>
    /// Returns a fresh BSTR holding a byte-for-byte copy of the wrapped one, or null when the
    /// wrapper holds a null BSTR. The caller owns the result and must free it.
    /// </summary>
    internal unsafe static char* CopyBstr(CComBSTR* bstr)
    {
        ulong value = *(ulong*)bstr;
        char* result;
        if (value == 0ul)
        {
            result = null;
        }
        else
        {
            if (value != 0ul)
            {
                // SysStringByteLen gives the source length in bytes without the terminator, and
                // SysAllocStringByteLen copies exactly that many bytes into a new string.
                result = SysAllocStringByteLen(*(long*)bstr, SysStringByteLen(value));
            }
            else
            {
                result = SysAllocStringByteLen(0L, 0u);
            }
        }
        return result;
    }

    /// <summary>
    /// Checks only for a null BSTR pointer. A non-null BSTR of zero length counts as non-empty.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsBstrEmpty(CComBSTR* bstr)
    {
        return *(ulong*)bstr == 0ul;
    }

    /// <summary>
    /// VariantCopy clears the destination VARIANT before copying pSrc into it. The CComVariant is
    /// passed as the VARIANT it wraps, and the HRESULT is returned unchanged.
    /// </summary>
    internal unsafe static int CopyVariant(CComVariant* variant, tagVARIANT* pSrc)
    {
        return VariantCopy((tagVARIANT*)variant, pSrc);
    }

    /// <summary>
    /// Moves ownership of the raw handle value from h to target. The value is read before h is
    /// zeroed, so afterwards only target holds it, and if target and h are the same struct the
    /// value survives.
    /// </summary>
    [SpecialName]
    internal unsafe static CHandle* TransferHandle(CHandle* target, CHandle* h)
    {
        long value = *(long*)h;
        *(long*)h = 0L;
        *(long*)target = value;
        return target;
    }

    /// <summary>
    /// Overwrites the stored value without closing the previous handle, so any earlier value must
    /// already be released or detached.
    /// </summary>
    internal unsafe static void SetHandleValue(CHandle* target, void* h)
    {
        *(long*)target = (long)h;
    }

    /// <summary>
    /// Returns the stored value and zeroes the slot, handing ownership to the caller, who becomes
    /// responsible for closing it.
    /// </summary>
    internal unsafe static void* DetachHandle(CHandle* target)
    {
        long result = *(long*)target;
        *(long*)target = 0L;
        return (void*)result;
    }

    internal unsafe static CAtlReleaseManagedClassFactories* ToReleaseManagedClassFactories(CAtlReleaseManagedClassFactories* factories)
    {
        return factories;
    }

    /// <summary>
    /// Registers dlx through _atexit_m so that it runs during module exit processing.
    /// </summary>
    internal unsafe static void RegisterExitHandler()
    {
        _atexit_m((delegate*<void>)(&dlx));
    }

    internal unsafe static int ValidateCharBufferG(char* pszDest, ulong cchDest, ulong cchMax)
    {
        int result = 0;
        if (cchDest == 0ul || cchDest > cchMax)
        {
            result = -2147024809;
        }
        return result;
    }

    /// <summary>
    /// Same truncating narrowing as ToUInt32Size.
    /// </summary>
    internal static uint ToUInt32Count(ulong sz)
    {
        return (uint)sz;
    }

    internal unsafe static int ValidateCharBufferH(char* pszDest, ulong cchDest, ulong cchMax)
    {
        int result = 0;
        if (cchDest == 0ul || cchDest > cchMax)
        {
            result = -2147024809;
        }
        return result;
    }

    /// <summary>
    /// Casts the observer pointer to the native StoryboardObserver type and forwards it to efd.
    /// </summary>
    internal unsafe static AutoCam.Storyboard* GetStoryboard(AutoCamLink.StoryboardObserverNative* storyboardObserver)
    {
        return efd((AutoCam.StoryboardObserver*)storyboardObserver);
    }

    /// <summary>
    /// The storyboard change notifications below receive their arguments and do nothing.
    /// </summary>
    internal unsafe static void OnStoryChanged(AutoCamLink.StoryboardObserverNative* storyboardObserver, AutoCam.Story* story)
    {
    }

    internal unsafe static void OnSequenceChanged(AutoCamLink.StoryboardObserverNative* storyboardObserver, AutoCam.Sequence* sequence)
    {
    }

    internal unsafe static void OnShotSpecificationChanged(AutoCamLink.StoryboardObserverNative* storyboardObserver, AutoCam.ShotSpecification* specification)
    {
    }

    internal unsafe static void OnShotLoopChanged(AutoCamLink.StoryboardObserverNative* storyboardObserver, AutoCam.ShotSpecification* specification, [MarshalAs(UnmanagedType.U1)] bool looped)
    {
    }

    internal unsafe static void OnShotActivated(AutoCamLink.StoryboardObserverNative* storyboardObserver, AutoCam.ShotSpecification* specification)
    {
    }

    /// <summary>
    /// Keeps the StoryboardObserver alive behind a GCHandle until FreeStoryboardObserverHandle
    /// releases it.
    /// </summary>
    internal unsafe static StoryboardObserverHandle* AllocStoryboardObserverHandle(StoryboardObserverHandle* handle, AutoCamLink.StoryboardObserver host)
    {
        IntPtr intPtr = (IntPtr)GCHandle.Alloc(host);
        *(long*)handle = (long)intPtr.ToPointer();
        return handle;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static void FreeStoryboardObserverHandle(StoryboardObserverHandle* handle)
    {
        GCHandle gCHandle = (GCHandle)new IntPtr(*(long*)handle);
        gCHandle.Free();
        *(long*)handle = 0L;
    }

    [SecuritySafeCritical]
    internal unsafe static AutoCamLink.StoryboardObserver GetStoryboardObserver(StoryboardObserverHandle* handle)
    {
        GCHandle gCHandle = (GCHandle)new IntPtr(*(long*)handle);
        return (AutoCamLink.StoryboardObserver)gCHandle.Target;
    }

    internal unsafe static int ValidateCharBufferI(char* pszDest, ulong cchDest, ulong cchMax)
    {
        int result = 0;
        if (cchDest == 0ul || cchDest > cchMax)
        {
            result = -2147024809;
        }
        return result;
    }

    internal unsafe static int ValidateCharBufferJ(char* pszDest, ulong cchDest, ulong cchMax)
    {
        int result = 0;
        if (cchDest == 0ul || cchDest > cchMax)
        {
            result = -2147024809;
        }
        return result;
    }

    internal unsafe static int ValidateCharBufferK(char* pszDest, ulong cchDest, ulong cchMax)
    {
        int result = 0;
        if (cchDest == 0ul || cchDest > cchMax)
        {
            result = -2147024809;
        }
        return result;
    }

    internal unsafe static int ValidateCharBufferL(char* pszDest, ulong cchDest, ulong cchMax)
    {
        int result = 0;
        if (cchDest == 0ul || cchDest > cchMax)
        {
            result = -2147024809;
        }
        return result;
    }

    internal unsafe static int ValidateCharBufferM(char* pszDest, ulong cchDest, ulong cchMax)
    {
        int result = 0;
        if (cchDest == 0ul || cchDest > cchMax)
        {
            result = -2147024809;
        }
        return result;
    }

    /// <summary>
    /// Casts the observer pointer to the native SteeringWheelObserver type and forwards it to ehy.
    /// </summary>
    internal unsafe static AutoCam.SteeringWheel* GetSteeringWheel(AutoCamLink.SteeringWheelObserverNative* steeringWheelObserver)
    {
        return ehy((AutoCam.SteeringWheelObserver*)steeringWheelObserver);
    }

    /// <summary>
    /// Same Alloc/Get/Free handle lifetime as the other observers, here for a
    /// SteeringWheelObserver.
    /// </summary>
    internal unsafe static SteeringWheelObserverHandle* AllocSteeringWheelObserverHandle(SteeringWheelObserverHandle* handle, AutoCamLink.SteeringWheelObserver host)
    {
        IntPtr intPtr = (IntPtr)GCHandle.Alloc(host);
        *(long*)handle = (long)intPtr.ToPointer();
        return handle;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static void FreeSteeringWheelObserverHandle(SteeringWheelObserverHandle* handle)
    {
        GCHandle gCHandle = (GCHandle)new IntPtr(*(long*)handle);
        gCHandle.Free();
        *(long*)handle = 0L;
    }

    [SecuritySafeCritical]
    internal unsafe static AutoCamLink.SteeringWheelObserver GetSteeringWheelObserver(SteeringWheelObserverHandle* handle)
    {
        GCHandle gCHandle = (GCHandle)new IntPtr(*(long*)handle);
        return (AutoCamLink.SteeringWheelObserver)gCHandle.Target;
    }

    /// <summary>
    /// uint.MaxValue in __native_dllmain_reason means no reason has been recorded, so any other
    /// value counts as set.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsDllMainReasonSet()
    {
        int result;
        if (__native_dllmain_reason == uint.MaxValue)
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
    /// Process attach is recorded as reason value 1 and process detach as value 0, which the next
    /// helper tests.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsDllMainProcessAttach()
    {
        return __native_dllmain_reason == 1u;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsDllMainProcessDetach()
    {
        return __native_dllmain_reason == 0u;
    }

    /// <summary>
    /// Uses the same uint.MaxValue "unset" rule as IsDllMainReasonSet, applied to
    /// __native_vcclrit_reason.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsVcclrItReasonSet()
    {
        int result;
        if (__native_vcclrit_reason == uint.MaxValue)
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
    /// True when the DllMain reason is unset, when the vcclrit reason is set, or when the DllMain
    /// reason is neither 1 nor 0. For example, reason 2 with vcclrit unset gives true, while reason
    /// 1 with vcclrit unset gives false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsUnhandledDllMainState()
    {
        return __native_dllmain_reason == uint.MaxValue || __native_vcclrit_reason != uint.MaxValue || (__native_dllmain_reason != 1u && __native_dllmain_reason != 0u);
    }

    /// <summary>
    /// Keeps both the exception that started the failed load and the one raised while handling it,
    /// so neither is lost.
    /// </summary>
    internal static void ThrowNestedModuleLoadException(Exception innerException, Exception nestedException)
    {
        throw new CrtImplementationDetails.ModuleLoadExceptionHandlerException("A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n", innerException, nestedException);
    }

    internal static void ThrowModuleLoadException(string errorMessage)
    {
        throw new CrtImplementationDetails.ModuleLoadException(errorMessage);
    }

    internal static void ThrowModuleLoadExceptionWithInner(string errorMessage, Exception innerException)
    {
        throw new CrtImplementationDetails.ModuleLoadException(errorMessage, innerException);
    }

    /// <summary>
    /// Registers the handler with the module uninitializer so it runs when the module is unloaded.
    /// OnUnloadRegistrationFailed uses this to attach OnModuleUnloading.
    /// </summary>
    internal static void AddModuleUninitializerHandler(EventHandler handler)
    {
        CrtImplementationDetails.ModuleUninitializer._ModuleUninitializer.AddHandler(handler);
    }

    [SecuritySafeCritical]
    internal unsafe static int KeepAliveCookie(void* cookie)
    {
        GC.KeepAlive(2147483647);
        return 0;
    }

    [SecuritySafeCritical]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool ShouldRunNativeStartup()
    {
        // Startup proceeds when dpx() holds and cly is clear, or when dpy() holds, cmb is clear
        // and the native startup state is still uninitialized. The trailing "&& true" does not
        // change the result. OnProcessExit clears cly and cmb, so this check can pass again after
        // an exit.
        return ((dpx() && !cly) || (dpy() && !cmb && __native_startup_state == __enative_startup_state.uninitialized)) && true;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsNativeStartupComplete()
    {
        return cma;
    }

    /// <summary>
    /// Setting clw to 0 turns OnModuleUnloading into a no-op, because it acts only while clw is
    /// nonzero.
    /// </summary>
    internal static void ResetUnloadRegistrationCount()
    {
        clw = 0;
    }

    /// <summary>
    /// Clearing the clu latch lets the next OnModuleUnloading call run its teardown again.
    /// </summary>
    internal static void ResetUnloadEventLatch()
    {
        clu = 0;
    }

    internal static void ClearUnloadPendingFlag()
    {
        cll = false;
    }

    /// <summary>
    /// The four Progress states below are reset to their zero value, separately from one another.
    /// </summary>
    internal static void ResetInitializationProgress()
    {
        clj = (CrtImplementationDetails.Progress.State)0;
    }

    internal static void ResetRegistrationProgress()
    {
        clr = (CrtImplementationDetails.Progress.State)0;
    }

    internal static void ResetUnloadProgress()
    {
        clz = (CrtImplementationDetails.Progress.State)0;
    }

    internal static void ResetShutdownProgress()
    {
        clo = (CrtImplementationDetails.Progress.State)0;
    }

    /// <summary>
    /// Records the failure message in the language-support handle slot, then calls dqb(). The slot
    /// must come from StartupNativeLanguageSupport first.
    /// </summary>
    [SecurityCritical]
    internal unsafe static void OnAppDomainInitFailed(CrtImplementationDetails.LanguageSupport* languageSupport)
    {
        SetHandleTarget((HandleSlot*)languageSupport, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
        dqb();
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static void OnUnloadRegistrationFailed(CrtImplementationDetails.LanguageSupport* languageSupport)
    {
        SetHandleTarget((HandleSlot*)languageSupport, "The C++ module failed to load during registration for the unload events.\n");
        AddModuleUninitializerHandler(OnModuleUnloading);
    }

    [SecurityCritical]
    internal static void InvokeAppExitCallback()
    {
        _app_exit_callback();
    }

    [SecurityCritical]
    internal unsafe static int OnProcessExit(void* cookie)
    {
        _exit_callback();
        cly = false;
        if (cmk)
        {
            _cexit();
            __native_startup_state = __enative_startup_state.uninitialized;
            cmk = false;
        }
        cmb = false;
        return 0;
    }

    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [PrePrepareMethod]
    [SecurityCritical]
    internal static void OnModuleUnloading(object source, EventArgs arguments)
    {
        // Interlocked.Exchange sets the clu latch and returns its old value, so only the first
        // call after the latch is cleared gets past this test, and repeated unload events are
        // ignored. The call that drops the cmc count to zero also runs dqs() after the app exit
        // callback.
        if (clw != 0 && Interlocked.Exchange(ref clu, 1) == 0)
        {
            bool isLast = Interlocked.Decrement(ref cmc) == 0;
            InvokeAppExitCallback();
            if (isLast)
            {
                dqs();
            }
        }
    }

    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [DebuggerStepThrough]
    [SecurityCritical]
    internal unsafe static void UnloadWithExceptionHandling(CrtImplementationDetails.LanguageSupport* languageSupport, Exception innerException)
    {
        try
        {
            bool isLast = Interlocked.Decrement(ref cmc) == 0;
            InvokeAppExitCallback();
            if (isLast)
            {
                dqs();
            }
        }
        catch (Exception ex)
        {
            ThrowNestedModuleLoadException(innerException, ex);
        }
    }

    [SecurityCritical]
    internal unsafe static CrtImplementationDetails.LanguageSupport* StartupNativeLanguageSupport(CrtImplementationDetails.LanguageSupport* languageSupport)
    {
        AllocHandleSlot((HandleSlot*)languageSupport);
        return languageSupport;
    }

    [SecurityCritical]
    internal unsafe static void ShutdownNativeLanguageSupport(CrtImplementationDetails.LanguageSupport* languageSupport)
    {
        FreeHandleSlot((HandleSlot*)languageSupport);
    }
}
