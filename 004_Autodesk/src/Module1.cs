/*
 * Helpers that let managed code work with native structures laid out in raw memory. Many of them
 * treat the first 8 bytes of a struct as a pointer or handle value. Iterators hold a raw address
 * that moves by a fixed stride: 48 bytes for module entries and 2 bytes for chars. Container
 * accessors index from a stored base address. GCHandle helpers keep a managed object reachable
 * through an 8-byte slot: an Alloc helper fills the slot, Get and Set helpers use it, and Free
 * helpers release it and zero it. Destroy helpers run a cleanup call and delete the storage only
 * when bit 0 of their flag is set, while the string helpers convert char counts to byte counts and
 * check buffer sizes.
 */
using System;
using System.Runtime.InteropServices;

internal partial class Module1
{
    /// <summary>
    /// Forwards both pointers to __ExceptionPtrCopy, then returns the destination b so the result
    /// can be chained like an assignment.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe std._Exception_ptr* CopyExceptionPtr(std._Exception_ptr* b, std._Exception_ptr* _Rhs)
    {
        __ExceptionPtrCopy(b, _Rhs);
        return b;
    }

    /// <summary>
    /// _Count counts 16-bit chars, so memmove gets _Count * 2 bytes; for example, 5 chars move 10
    /// bytes. memmove allows the source and destination to overlap, and the destination pointer is
    /// returned.
    /// </summary>
    internal static unsafe char* MoveChars(char* _First1, char* _First2, ulong _Count)
    {
        return (char*)memmove(_First1, _First2, _Count * 2uL);
    }

    /// <summary>
    /// Copies one UTF-16 code unit by reading and writing it as a 16-bit integer.
    /// </summary>
    internal static unsafe void CopyChar(char* _Left, char* _Right)
    {
        *(short*)_Left = *(short*)_Right;
    }

    /// <summary>
    /// Compares the two units as raw 16-bit values, so the match is exact and bitwise, with no case
    /// or culture folding.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CharEquals(char* _Left, char* _Right)
    {
        return *(short*)_Left == *(short*)_Right;
    }

    /// <summary>
    /// Copies the parent's first 8 bytes into the iterator's first 8 bytes. With a null parent the
    /// iterator keeps whatever it already held.
    /// </summary>
    internal static unsafe void AttachIterator(std._Iterator_base12* b, std._Container_base12* _Parent)
    {
        if (_Parent != null)
        {
            *(long*)b = *(long*)_Parent;
        }
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe std.CqHandle* AssignCq(std.CqHandle* b, std.CqHandle* d)
    {
        return b;
    }

    /// <summary>
    /// Upcasts to std.exception and hands it to drz. DestroySystemError and DestroyIosFailure make
    /// the same call, so all three share one teardown path.
    /// </summary>
    internal static unsafe void DestroyRuntimeError(std.runtime_error* b)
    {
        drz((std.exception*)b);
    }

    /// <summary>
    /// The 8-byte value at the start of _Right is written into b before dru is called with that
    /// same value, so b already holds it when dru runs. b is returned for chaining.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe std.locale* AssignLocale(std.locale* b, std.locale* _Right)
    {
        long d = *(long*)_Right;
        *(long*)b = d;
        dru(d);
        return b;
    }

    internal static unsafe void DestroySystemError(std.system_error* b)
    {
        drz((std.exception*)b);
    }

    internal static unsafe void DestroyIosFailure(std.ios_base.failure* b)
    {
        drz((std.exception*)b);
    }

    /// <summary>
    /// Passes the address of cqt to _atexit_m as an unmanaged function pointer.
    /// RegisterExitCleanupB does the same for cqv.
    /// </summary>
    internal static unsafe void RegisterExitCleanupA()
    {
        _atexit_m((delegate*<void>)(&cqt));
    }

    internal static unsafe void RegisterExitCleanupB()
    {
        _atexit_m((delegate*<void>)(&cqv));
    }

    /// <summary>
    /// The container's first 8 bytes hold the base address, and entries are 40 bytes apart, so _Pos
    /// 3 yields base + 120. No range check is made, so _Pos must lie within the stored entries.
    /// </summary>
    internal static unsafe std.AyPointer* GetNodeAt(std.DyContainer* b, ulong _Pos)
    {
        return (std.AyPointer*)((long)(_Pos * 40) + *(long*)b);
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe std.NativeStructA* AssignDz(std.NativeStructA* b, std.NativeStructA* d)
    {
        return b;
    }

    internal static unsafe std.EjIterator* ConstructEj(std.EjIterator* b, std.NativeStructB* _Al)
    {
        return b;
    }

    internal static unsafe void ReleaseEj(std.EjIterator* b)
    {
    }

    internal static unsafe std.NativeStructB* ConstructNativeStructB(std.NativeStructB* b)
    {
        return b;
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe std.NativeStructB* AssignNativeStructB(std.NativeStructB* b, std.NativeStructB* d)
    {
        return b;
    }

    internal static unsafe void LinkRange(std.DyContainer* b, std.AyPointer* d, std.AyPointer* h)
    {
    }

    internal static unsafe void ResetEk(std.EkRange* b)
    {
    }

    internal static unsafe std.NativeStructC* ConstructNativeStructC(std.NativeStructC* b)
    {
        return b;
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe std.NativeStructC* AssignNativeStructC(std.NativeStructC* b, std.NativeStructC* d)
    {
        return b;
    }

    /// <summary>
    /// Calls crh with start 0 and count ulong.MaxValue, the widest range the parameters allow.
    /// SliceAyCopy below is identical.
    /// </summary>
    internal static unsafe std.AyPointer* SliceAy(std.AyPointer* b, std.AyPointer* _Right)
    {
        return crh(b, _Right, 0uL, ulong.MaxValue);
    }

    internal static unsafe std.NativeStructB* ConvertEb(std.AyPointer* b, std.NativeStructB* d)
    {
        return d;
    }

    /// <summary>
    /// Only the pointer reaches delete; the size argument plays no part in freeing. FreeAyBlock,
    /// FreeHvBlock and FreeSbyteBlock work the same way.
    /// </summary>
    internal static unsafe void FreeCharBlock(std.NativeStructB* b, char* _Ptr, ulong __unnamed001)
    {
        delete(_Ptr);
    }

    /// <summary>
    /// A fixed cap. 461168601842738790 times the 40-byte step used in GetNodeAt is
    /// 18446744073709551600, which still fits in a ulong. MaxSizeEd returns the same cap.
    /// </summary>
    internal static unsafe ulong MaxSizeDy(std.DyContainer* b)
    {
        return 461168601842738790uL;
    }

    internal static unsafe void FreeAyBlock(std.NativeStructC* b, std.AyPointer* _Ptr, ulong __unnamed001)
    {
        delete(_Ptr);
    }

    internal static unsafe std.AyPointer* SliceAyCopy(std.AyPointer* b, std.AyPointer* _Right)
    {
        return crh(b, _Right, 0uL, ulong.MaxValue);
    }

    /// <summary>
    /// One less than long.MaxValue, whereas MaxSizeEb and MaxSizeGz return long.MaxValue itself.
    /// </summary>
    internal static unsafe ulong MaxSizeAy(std.AyPointer* b)
    {
        return 9223372036854775806uL;
    }

    internal static unsafe ulong MaxSizeEd(std.NativeStructC* b)
    {
        return 461168601842738790uL;
    }

    internal static unsafe ulong MaxSizeEb(std.NativeStructB* b)
    {
        return 9223372036854775807uL;
    }

    internal static unsafe std.AyPointer* IdentityAy(std.AyPointer* _Val)
    {
        return _Val;
    }

    internal static unsafe std.AyPointer* PassThroughAy(std.AyPointer* _Arg)
    {
        return _Arg;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool NeverEqualEb(std.NativeStructB* _Left, std.NativeStructB* _Right)
    {
        return false;
    }

    internal static unsafe std.NativeStructB* IdentityEb(std.NativeStructB* _Arg)
    {
        return _Arg;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool AlwaysEqualEb(std.NativeStructB* b, std.NativeStructB* d)
    {
        return true;
    }

    /// <summary>
    /// Builds a default nonscalar tag and forwards the range, the destination and the allocator to
    /// ctf, with an extra argument of 0. ctf's result is returned unchanged.
    /// </summary>
    internal static unsafe std.AyPointer* CopyRangeNonscalar(std.AyPointer* _First, std.AyPointer* _Last, std.AyPointer* _Dest, std.NativeStructC* _Al)
    {
        std._Nonscalar_ptr_iterator_tag b = default(std._Nonscalar_ptr_iterator_tag);
        return ctf(_First, _Last, _Dest, _Al, 0L, b);
    }

    internal static unsafe std._Nonscalar_ptr_iterator_tag MakeNonscalarTag(std.AyPointer* b, std.AyPointer* d)
    {
        return default(std._Nonscalar_ptr_iterator_tag);
    }

    internal static unsafe std.AyPointer* NullAy(std.AyPointer* b)
    {
        return null;
    }

    internal static unsafe void delete(void* b, void* d)
    {
    }

    /// <summary>
    /// Ignores the requested size and returns _Where, so the object is built in storage the caller
    /// already owns.
    /// </summary>
    internal static unsafe void* PlacementAllocate(ulong __unnamed000, void* _Where)
    {
        return _Where;
    }

    /// <summary>
    /// Forwards to GetEnvironmentVariableW. nSize is the buffer length in chars, and the Win32
    /// return value is passed through untouched.
    /// </summary>
    internal static unsafe uint GetEnvironmentVariable(char* lpName, char* lpBuffer, uint nSize)
    {
        return GetEnvironmentVariableW(lpName, lpBuffer, nSize);
    }

    /// <summary>
    /// Like MoveChars, _N chars become _N * 2 bytes for memmove.
    /// </summary>
    internal static unsafe char* wmemmove(char* _S1, char* _S2, ulong _N)
    {
        return (char*)memmove(_S1, _S2, _N * 2uL);
    }

    internal static unsafe void NoopIteratorBase(std._Iterator_base0* b, void* d)
    {
    }

    /// <summary>
    /// ctm computes the length only when psz is non-null and cchMax is at most int.MaxValue.
    /// Otherwise a fixed negative error code is returned; for example, cchMax 2147483648 fails
    /// without calling ctm.
    /// </summary>
    internal static unsafe int StringCchLengthW(char* psz, ulong cchMax, ulong* pcchLength)
    {
        int result;
        if (psz != null && cchMax <= 2147483647uL)
        {
            result = ctm(psz, cchMax, pcchLength);
        }
        else
        {
            result = -2147024809;
        }
        // On any negative result, from either branch, the out-length is zeroed if a slot was
        // supplied, so callers never read a stale length after a failure.
        if (result < 0 && pcchLength != null)
        {
            *(long*)pcchLength = 0L;
        }
        return result;
    }

    /// <summary>
    /// Returns 0 only when 1 &lt;= cchDest &lt;= cchMax. cchDest 0, or cchDest 10 with cchMax 5,
    /// yields the fixed negative code. ValidateCchBufferB through ValidateCchBufferH repeat this
    /// exact check.
    /// </summary>
    internal static unsafe int ValidateCchBuffer(char* pszDest, ulong cchDest, ulong cchMax)
    {
        int hr = 0;
        if (cchDest == 0uL || cchDest > cchMax)
        {
            hr = -2147024809;
        }
        return hr;
    }

    /// <summary>
    /// dse runs on the object first, and its storage is deleted only if bit 0 of d is set: d = 1
    /// cleans up and frees, while d = 0 or d = 2 only cleans up. The returned address is the same
    /// even after the storage is freed, so it must not be dereferenced in that case. The other
    /// Destroy helpers below follow this pattern with their own cleanup call.
    /// </summary>
    internal static unsafe void* DestroyVector3(AutoCam.Vector3* b, uint d)
    {
        dse(b);
        if ((d & 1u) != 0)
        {
            delete(b);
        }
        return b;
    }

    internal static unsafe void* DestroyVector2(AutoCam.Vector2* b, uint d)
    {
        dsb(b);
        if ((d & 1u) != 0)
        {
            delete(b);
        }
        return b;
    }

    internal static unsafe void* DestroyBox2(AutoCam.Box2* b, uint d)
    {
        dsk(b);
        if ((d & 1u) != 0)
        {
            delete(b);
        }
        return b;
    }

    internal static unsafe void* DestroyCameraParameters(AutoCam.CameraParameters* b, uint d)
    {
        dsw(b);
        if ((d & 1u) != 0)
        {
            delete(b);
        }
        return b;
    }

    internal static unsafe void* DestroyRewindHistory(AutoCam.RewindHistory* b, uint d)
    {
        dvv(b);
        if ((d & 1u) != 0)
        {
            delete(b);
        }
        return b;
    }

    internal static unsafe void* DestroyStory(AutoCam.Story* b, uint d)
    {
        dvr(b);
        if ((d & 1u) != 0)
        {
            delete(b);
        }
        return b;
    }

    internal static unsafe void* DestroySequence(AutoCam.Sequence* b, uint d)
    {
        dvn(b);
        if ((d & 1u) != 0)
        {
            delete(b);
        }
        return b;
    }

    /// <summary>
    /// Treats the element's address as CameraParameters and runs dsl on it, then returns the
    /// element pointer unchanged.
    /// </summary>
    internal static unsafe AutoCam.ShotSpecification.RecordedElement* CastRecordedElement(AutoCam.ShotSpecification.RecordedElement* b)
    {
        dsl((AutoCam.CameraParameters*)b);
        return b;
    }

    /// <summary>
    /// Cleans up through dsw, the same call DestroyCameraParameters uses, on the element
    /// reinterpreted as CameraParameters, then applies the usual bit-0 delete rule.
    /// </summary>
    internal static unsafe void* DestroyRecordedElement(AutoCam.ShotSpecification.RecordedElement* b, uint d)
    {
        dsw((AutoCam.CameraParameters*)b);
        if ((d & 1u) != 0)
        {
            delete(b);
        }
        return b;
    }

    internal static unsafe void* DestroyShotSpecification(AutoCam.ShotSpecification* b, uint d)
    {
        due(b);
        if ((d & 1u) != 0)
        {
            delete(b);
        }
        return b;
    }

    /// <summary>
    /// Runs the same dsw cleanup as DestroyRecordedElement but never frees the storage.
    /// </summary>
    internal static unsafe void ReleaseRecordedElement(AutoCam.ShotSpecification.RecordedElement* b)
    {
        dsw((AutoCam.CameraParameters*)b);
    }

    /// <summary>
    /// Reads the char pointer stored in the handle's first 8 bytes. GetAtlStringData returns the
    /// same pointer.
    /// </summary>
    internal static unsafe char* GetAtlStringPtr(ATL.AtlStringHandle* b)
    {
        return *(char**)b;
    }

    /// <summary>
    /// Adds _Pos chars to the stored pointer, so _Pos 4 moves 8 bytes. Bounds are not checked.
    /// </summary>
    internal static unsafe char* GetCharAt(std.GzPointer* b, ulong _Pos)
    {
        return *(char**)b + _Pos;
    }

    internal static unsafe void ClearHg(std.HgContainer* b)
    {
        cwf(b);
    }

    /// <summary>
    /// Copies the container's first 8-byte field into the iterator, so the iterator starts at
    /// whatever address that field holds.
    /// </summary>
    internal static unsafe std.GsIterator* CopyHgToGs(std.HgContainer* b, std.GsIterator* d)
    {
        *(long*)d = *(long*)b;
        return d;
    }

    /// <summary>
    /// A zeroed iterator holds a null position until the other ConstructGs overload, or an
    /// assignment, sets it.
    /// </summary>
    internal static unsafe std.GsIterator* ConstructGs(std.GsIterator* b)
    {
        *(long*)b = 0L;
        return b;
    }

    internal static unsafe DelayLoadDependencies._structModules* GetGsPointer(std.GsIterator* b)
    {
        return *(DelayLoadDependencies._structModules**)b;
    }

    /// <summary>
    /// GCHandle.Alloc creates a normal handle that keeps t reachable by the garbage collector until
    /// the handle is freed. The handle's integer form is stored in the first 8 bytes of b so native
    /// code can carry it. It must later be released by a matching Free helper, or the object stays
    /// alive.
    /// </summary>
    internal static unsafe OperationObserverHandle* AllocOperationObserverHandle(OperationObserverHandle* b, Autodesk.Catalyst.Components.AutoCamLink.OperationObserver t)
    {
        IntPtr intPtr = GCHandle.ToIntPtr(GCHandle.Alloc(t));
        *(long*)b = intPtr.ToInt64();
        return b;
    }

    [System.Security.SecurityCritical]
    [global::System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void FreeOperationObserverHandle(OperationObserverHandle* b)
    {
        // The slot's integer is turned back into a GCHandle, Free releases it, and the slot is
        // then zeroed so the old value cannot be reused. A zero slot cannot be converted back to a
        // GCHandle, so the slot must hold a live handle.
        IntPtr intPtr = new IntPtr(*(long*)b);
        GCHandle gcHandle = (GCHandle)intPtr;
        gcHandle.Free();
        *(long*)b = 0L;
    }

    [global::System.Diagnostics.DebuggerStepThrough, System.Security.SecurityCritical]
    internal static unsafe ModelDocumentHandle* SetModelDocumentHandle(ModelDocumentHandle* b, Autodesk.Catalyst.Components.Model.Objects.ModelDocument t)
    {
        // Reuses the handle already in the slot and only swaps its Target, so no new handle is
        // allocated. The slot must already hold a live handle.
        IntPtr intPtr = new IntPtr(*(long*)b);
        GCHandle gcHandle = (GCHandle)intPtr;
        gcHandle.Target = t;
        return b;
    }

    [System.Security.SecurityCritical]
    [global::System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void FreeMenuProviderHandle(MenuProviderHandle* b)
    {
        IntPtr intPtr = new IntPtr(*(long*)b);
        GCHandle gcHandle = (GCHandle)intPtr;
        gcHandle.Free();
        *(long*)b = 0L;
    }

    [global::System.Diagnostics.DebuggerStepThrough, System.Security.SecurityCritical]
    internal static unsafe MenuProviderHandle* SetMenuProviderHandle(MenuProviderHandle* b, Autodesk.Catalyst.Components.AutoCamLink.IMenuProvider t)
    {
        IntPtr intPtr = new IntPtr(*(long*)b);
        GCHandle gcHandle = (GCHandle)intPtr;
        gcHandle.Target = t;
        return b;
    }

    [global::System.Diagnostics.DebuggerStepThrough, System.Security.SecurityCritical]
    internal static unsafe void FreeHandleHp(HandleHp* b)
    {
        IntPtr intPtr = new IntPtr(*(long*)b);
        GCHandle gcHandle = (GCHandle)intPtr;
        gcHandle.Free();
        *(long*)b = 0L;
    }

    [global::System.Diagnostics.DebuggerStepThrough, System.Security.SecurityCritical]
    internal static unsafe void FreeHandleHq(HandleHq* b)
    {
        IntPtr intPtr = new IntPtr(*(long*)b);
        GCHandle gcHandle = (GCHandle)intPtr;
        gcHandle.Free();
        *(long*)b = 0L;
    }

    [global::System.Diagnostics.DebuggerStepThrough, System.Security.SecurityCritical]
    internal static unsafe void FreeAppReceiverHandle(AppReceiverHandle* b)
    {
        IntPtr intPtr = new IntPtr(*(long*)b);
        GCHandle gcHandle = (GCHandle)intPtr;
        gcHandle.Free();
        *(long*)b = 0L;
    }

    [System.Security.SecurityCritical, global::System.Diagnostics.DebuggerStepThrough]
    internal static unsafe AppReceiverHandle* SetAppReceiverHandle(AppReceiverHandle* b, Autodesk.Catalyst.Components.Interfaces.Autocam.IAppReceiver t)
    {
        IntPtr intPtr = new IntPtr(*(long*)b);
        GCHandle gcHandle = (GCHandle)intPtr;
        gcHandle.Target = t;
        return b;
    }

    /// <summary>
    /// Copies the stored char pointer into the iterator so it starts at the same position.
    /// </summary>
    internal static unsafe std.HzIterator* CopyGzToHz(std.GzPointer* b, std.HzIterator* d)
    {
        *(long*)d = *(long*)b;
        return d;
    }

    internal static unsafe void ResetIa(std.IaHandle* b)
    {
    }

    internal static unsafe void ResetIb(std.IbHandle* b)
    {
    }

    internal static unsafe std.NativeHandleA* ConstructNativeHandleA(std.NativeHandleA* b)
    {
        return b;
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe std.NativeHandleA* AssignNativeHandleA(std.NativeHandleA* b, std.NativeHandleA* d)
    {
        return b;
    }

    /// <summary>
    /// Stores _Parg as the iterator's position.
    /// </summary>
    internal static unsafe std.GsIterator* ConstructGs(std.GsIterator* b, DelayLoadDependencies._structModules* _Parg, std._Container_base0* _Pvector)
    {
        *(long*)b = (long)_Parg;
        return b;
    }

    internal static unsafe DelayLoadDependencies._structModules* GetGsModules(std.GsIterator* b)
    {
        return *(DelayLoadDependencies._structModules**)b;
    }

    /// <summary>
    /// Steps the stored address by 48 bytes, the size of one module entry. AdvanceGu uses the same
    /// stride.
    /// </summary>
    internal static unsafe std.GsIterator* AdvanceGs(std.GsIterator* b)
    {
        *(long*)b = *(long*)b + 48L;
        return b;
    }

    internal static unsafe std.GuIterator* ConstructGu(std.GuIterator* b)
    {
        *(long*)b = 0L;
        return b;
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe std.NativeHandleB* AssignHx(std.NativeHandleB* b, std.NativeHandleB* d)
    {
        return b;
    }

    /// <summary>
    /// The header sits 24 bytes before the character pointer held in the handle; a pointer at
    /// 0x1000 gives a header at 0xFE8.
    /// </summary>
    internal static unsafe ATL.CStringData* GetCStringData(ATL.AtlStringHandle* b)
    {
        return (ATL.CStringData*)(*(long*)b - 24L);
    }

    internal static unsafe ulong MaxSizeGz(std.GzPointer* b)
    {
        return 9223372036854775807uL;
    }

    internal static unsafe void NoopGzRange(std.GzPointer* b, char* _First, char* _Last)
    {
    }

    /// <summary>
    /// 384307168202282325 times the 48-byte entry stride is 18446744073709551600, which fits in a
    /// ulong. MaxSizeHv returns the same cap.
    /// </summary>
    internal static unsafe ulong MaxSizeHg(std.HgContainer* b)
    {
        return 384307168202282325uL;
    }

    internal static unsafe void FreeHvBlock(std.NativeHandleA* b, DelayLoadDependencies._structModules* _Ptr, ulong __unnamed001)
    {
        delete(_Ptr);
    }

    /// <summary>
    /// _Off counts entries, so _Off -2 moves the address back 96 bytes. The iterator is updated in
    /// place and returned.
    /// </summary>
    internal static unsafe std.GsIterator* OffsetGs(std.GsIterator* b, long _Off)
    {
        *(long*)b = *(long*)b + _Off * 48L;
        return b;
    }

    internal static unsafe std.GuIterator* ConstructGu(std.GuIterator* b, DelayLoadDependencies._structModules* _Parg, std._Container_base0* _Pvector)
    {
        *(long*)b = (long)_Parg;
        return b;
    }

    internal static unsafe DelayLoadDependencies._structModules* GetGuModules(std.GuIterator* b)
    {
        return *(DelayLoadDependencies._structModules**)b;
    }

    internal static unsafe std.GuIterator* AdvanceGu(std.GuIterator* b)
    {
        *(long*)b = *(long*)b + 48L;
        return b;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool GuNotEquals(std.GuIterator* b, std.GuIterator* _Right)
    {
        // True when the two stored addresses differ, the exact negation of GuEquals.
        return (*(long*)b == *(long*)_Right) == false;
    }

    internal static unsafe std.HzIterator* ConstructHz(std.HzIterator* b, char* _Parg, std._Container_base0* _Pvector)
    {
        *(long*)b = (long)_Parg;
        return b;
    }

    /// <summary>
    /// Chars are 2 bytes wide, so _Off 3 advances the address by 6 bytes. OffsetGt applies the same
    /// rule.
    /// </summary>
    internal static unsafe std.HzIterator* OffsetHz(std.HzIterator* b, long _Off)
    {
        *(long*)b = *(long*)b + _Off * 2L;
        return b;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool GtNotEquals(std.GtIterator* b, std.GtIterator* _Right)
    {
        return (*(long*)b == *(long*)_Right) == false;
    }

    internal static unsafe ulong MaxSizeHv(std.NativeHandleA* b)
    {
        return 384307168202282325uL;
    }

    internal static unsafe std.GuIterator* OffsetGu(std.GuIterator* b, long _Off)
    {
        *(long*)b = *(long*)b + _Off * 48L;
        return b;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool GuEquals(std.GuIterator* b, std.GuIterator* _Right)
    {
        return *(long*)b == *(long*)_Right;
    }

    internal static unsafe std.GtIterator* ConstructGt(std.GtIterator* b, char* _Parg, std._Container_base0* _Pvector)
    {
        *(long*)b = (long)_Parg;
        return b;
    }

    internal static unsafe std.GtIterator* OffsetGt(std.GtIterator* b, long _Off)
    {
        *(long*)b = *(long*)b + _Off * 2L;
        return b;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool GtEquals(std.GtIterator* b, std.GtIterator* _Right)
    {
        return *(long*)b == *(long*)_Right;
    }

    internal static unsafe void NoopGuAssign(std.GuIterator* b, std.GuIterator* d)
    {
    }

    internal static unsafe void NoopGtAssign(std.GtIterator* b, std.GtIterator* d)
    {
    }

    /// <summary>
    /// Throws InvalidOperationException for a null pointer and returns silently otherwise, so a
    /// write path must call it before touching memory. The other Check...Writable helpers below
    /// apply the same test to their own types.
    /// </summary>
    internal static unsafe void CheckVector3Writable(AutoCam.Vector3* p)
    {
        if (p == null)
        {
            throw new InvalidOperationException("Can not modify a \"const\" object");
        }
    }

    internal static unsafe void CheckVector2Writable(AutoCam.Vector2* p)
    {
        if (p == null)
        {
            throw new InvalidOperationException("Can not modify a \"const\" object");
        }
    }

    internal static unsafe void CheckBox2Writable(AutoCam.Box2* p)
    {
        if (p == null)
        {
            throw new InvalidOperationException("Can not modify a \"const\" object");
        }
    }

    internal static unsafe void CheckCameraParametersWritable(AutoCam.CameraParameters* p)
    {
        if (p == null)
        {
            throw new InvalidOperationException("Can not modify a \"const\" object");
        }
    }

    internal static unsafe void CheckIcon2DWritable(AutoCam.Icon2D* p)
    {
        if (p == null)
        {
            throw new InvalidOperationException("Can not modify a \"const\" object");
        }
    }

    internal static unsafe void CheckDynamicIcon2DWritable(AutoCam.DynamicIcon2D* p)
    {
        if (p == null)
        {
            throw new InvalidOperationException("Can not modify a \"const\" object");
        }
    }

    internal static unsafe void CheckStoryWritable(AutoCam.Story* p)
    {
        if (p == null)
        {
            throw new InvalidOperationException("Can not modify a \"const\" object");
        }
    }

    /// <summary>
    /// Forwards the start, the count, the fill value and the allocator to czo, with a default
    /// nonscalar tag and 0.
    /// </summary>
    internal static unsafe void FillModules(DelayLoadDependencies._structModules* _First, ulong _Count, DelayLoadDependencies._structModules* _Pval, std.NativeHandleA* _Al)
    {
        std._Nonscalar_ptr_iterator_tag b = default(std._Nonscalar_ptr_iterator_tag);
        czo(_First, _Count, _Pval, _Al, 0L, b);
    }

    internal static unsafe void DestroyCharRange(char* _First, char* _Last, std.NativeStructB* _Al)
    {
    }

    /// <summary>
    /// Adds a default nonscalar tag and dispatches to the DestroyModulesRange overload that takes
    /// the tag.
    /// </summary>
    internal static unsafe void DestroyModulesRange(DelayLoadDependencies._structModules* _First, DelayLoadDependencies._structModules* _Last, std.NativeHandleA* _Al)
    {
        std._Nonscalar_ptr_iterator_tag b = default(std._Nonscalar_ptr_iterator_tag);
        DestroyModulesRange(_First, _Last, _Al, b);
    }

    internal static unsafe char* GetAtlStringData(ATL.AtlStringHandle* b)
    {
        return *(char**)b;
    }

    /// <summary>
    /// Both the capacity and the count are converted from chars to bytes; for example, nDestLen 8
    /// and nChars 3 give a 16-byte buffer and a 6-byte copy. memcpy_s rejects a copy larger than
    /// the stated capacity.
    /// </summary>
    internal static unsafe void CopyChars(char* pchDest, ulong nDestLen, char* pchSrc, int nChars)
    {
        memcpy_s(pchDest, nDestLen * 2uL, pchSrc, (ulong)nChars * 2uL);
    }

    /// <summary>
    /// Uses the same char-to-byte conversion as CopyChars but goes through memmove_s, so the source
    /// and destination may overlap.
    /// </summary>
    internal static unsafe void MoveCharsSafe(char* pchDest, ulong nDestLen, char* pchSrc, int nChars)
    {
        memmove_s(pchDest, nDestLen * 2uL, pchSrc, (ulong)nChars * 2uL);
    }

    /// <summary>
    /// Passes a fixed code to dak.
    /// </summary>
    internal static void ThrowOutOfMemory()
    {
        dak(-2147024882);
    }

    internal static unsafe char* NullChar(char* b)
    {
        return null;
    }

    internal static unsafe std._Scalar_ptr_iterator_tag MakeScalarTag(char* b, char* d)
    {
        return default(std._Scalar_ptr_iterator_tag);
    }

    internal static unsafe DelayLoadDependencies._structModules* NullModules(DelayLoadDependencies._structModules* b)
    {
        return null;
    }

    internal static unsafe std._Nonscalar_ptr_iterator_tag MakeModulesNonscalarTag(DelayLoadDependencies._structModules* b, DelayLoadDependencies._structModules* d)
    {
        return default(std._Nonscalar_ptr_iterator_tag);
    }

    internal static unsafe void DestroyCharRange(char* _First, char* _Last, std.NativeStructB* _Al, std._Scalar_ptr_iterator_tag __unnamed003)
    {
    }

    /// <summary>
    /// Forwards to czz with a default nonscalar tag and 0, and returns czz's result.
    /// </summary>
    internal static unsafe DelayLoadDependencies._structModules* CopyModulesRange(DelayLoadDependencies._structModules* _First, DelayLoadDependencies._structModules* _Last, DelayLoadDependencies._structModules* _Dest, std.NativeHandleA* _Al)
    {
        std._Nonscalar_ptr_iterator_tag b = default(std._Nonscalar_ptr_iterator_tag);
        return czz(_First, _Last, _Dest, _Al, 0L, b);
    }

    internal static unsafe DelayLoadDependencies._structModules* GetGsData(std.GsIterator* b)
    {
        return *(DelayLoadDependencies._structModules**)b;
    }

    /// <summary>
    /// Forwards the allocator, the destination slot and the source entry to daa.
    /// </summary>
    internal static unsafe void ConstructModuleAt(std.NativeHandleA* _Alval, DelayLoadDependencies._structModules* _Pdest, DelayLoadDependencies._structModules* _Src)
    {
        daa(_Alval, _Pdest, _Src);
    }

    internal static unsafe DelayLoadDependencies._structModules* IdentityModules(DelayLoadDependencies._structModules* _Arg)
    {
        return _Arg;
    }

    internal static unsafe DelayLoadDependencies._structModules* IdentityModulesAlt(DelayLoadDependencies._structModules* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Writes hr into the first 4 bytes of the exception object and returns it.
    /// </summary>
    internal static unsafe ATL.CAtlException* SetAtlExceptionHr(ATL.CAtlException* b, int hr)
    {
        *(int*)b = hr;
        return b;
    }

    /// <summary>
    /// Keeps only the low 32 bits, so 4294967301 becomes 5.
    /// </summary>
    internal static uint ToUint32(ulong sz)
    {
        return (uint)sz;
    }

    /// <summary>
    /// Forwards the string and the char to fdn and returns its result.
    /// </summary>
    internal static unsafe char* wcsrchr(char* _Str, [MarshalAs(UnmanagedType.U2)] char _Ch)
    {
        return fdn(_Str, _Ch);
    }

    internal static unsafe int ValidateCchBufferB(char* pszDest, ulong cchDest, ulong cchMax)
    {
        int hr = 0;
        if (cchDest == 0uL || cchDest > cchMax)
        {
            hr = -2147024809;
        }
        return hr;
    }

    internal static unsafe int ValidateCchBufferC(char* pszDest, ulong cchDest, ulong cchMax)
    {
        int hr = 0;
        if (cchDest == 0uL || cchDest > cchMax)
        {
            hr = -2147024809;
        }
        return hr;
    }

    /// <summary>
    /// Follows the same pattern as AllocOperationObserverHandle. Release the handle with
    /// FreeHandleHj and read it back with GetModelDocument.
    /// </summary>
    internal static unsafe ModelDocumentHandle* AllocModelDocumentHandle(ModelDocumentHandle* b, Autodesk.Catalyst.Components.Model.Objects.ModelDocument t)
    {
        IntPtr intPtr = GCHandle.ToIntPtr(GCHandle.Alloc(t));
        *(long*)b = intPtr.ToInt64();
        return b;
    }

    [global::System.Diagnostics.DebuggerStepThrough, System.Security.SecurityCritical]
    internal static unsafe void FreeHandleHj(ModelDocumentHandle* b)
    {
        IntPtr intPtr = new IntPtr(*(long*)b);
        GCHandle gcHandle = (GCHandle)intPtr;
        gcHandle.Free();
        *(long*)b = 0L;
    }

    [System.Security.SecuritySafeCritical]
    internal static unsafe Autodesk.Catalyst.Components.Model.Objects.ModelDocument GetModelDocument(ModelDocumentHandle* b)
    {
        // The cast throws InvalidCastException if the target is another type, and a null target
        // yields null. PeekModelDocument below does exactly the same.
        IntPtr intPtr = new IntPtr(*(long*)b);
        GCHandle gcHandle = (GCHandle)intPtr;
        return (Autodesk.Catalyst.Components.Model.Objects.ModelDocument)gcHandle.Target;
    }

    [System.Security.SecuritySafeCritical]
    internal static unsafe Autodesk.Catalyst.Components.Model.Objects.ModelDocument PeekModelDocument(ModelDocumentHandle* b)
    {
        IntPtr intPtr = new IntPtr(*(long*)b);
        GCHandle gcHandle = (GCHandle)intPtr;
        return (Autodesk.Catalyst.Components.Model.Objects.ModelDocument)gcHandle.Target;
    }

    /// <summary>
    /// Allocates a handle to read back with GetCameraOps and release with FreeHandleKn.
    /// </summary>
    internal static unsafe CameraOpsHandle* AllocCameraOpsHandle(CameraOpsHandle* b, Autodesk.Catalyst.Components.AutoCamLink.CameraOps t)
    {
        IntPtr intPtr = GCHandle.ToIntPtr(GCHandle.Alloc(t));
        *(long*)b = intPtr.ToInt64();
        return b;
    }

    [global::System.Diagnostics.DebuggerStepThrough, System.Security.SecurityCritical]
    internal static unsafe void FreeHandleKn(CameraOpsHandle* b)
    {
        IntPtr intPtr = new IntPtr(*(long*)b);
        GCHandle gcHandle = (GCHandle)intPtr;
        gcHandle.Free();
        *(long*)b = 0L;
    }

    [System.Security.SecuritySafeCritical]
    internal static unsafe Autodesk.Catalyst.Components.AutoCamLink.CameraOps GetCameraOps(CameraOpsHandle* b)
    {
        IntPtr intPtr = new IntPtr(*(long*)b);
        GCHandle gcHandle = (GCHandle)intPtr;
        return (Autodesk.Catalyst.Components.AutoCamLink.CameraOps)gcHandle.Target;
    }

    /// <summary>
    /// Copies a single byte.
    /// </summary>
    internal static unsafe void CopySbyte(sbyte* _Left, sbyte* _Right)
    {
        *_Left = *_Right;
    }

    internal static unsafe int ValidateCchBufferD(char* pszDest, ulong cchDest, ulong cchMax)
    {
        int hr = 0;
        if (cchDest == 0uL || cchDest > cchMax)
        {
            hr = -2147024809;
        }
        return hr;
    }

    internal static unsafe void NoopViewCubeNative(Autodesk.Catalyst.Components.AutoCamLink.ViewCubeNative* b)
    {
    }

    internal static unsafe void NoopEg(std.EgHandle* b)
    {
    }

    internal static unsafe void FreeSbyteBlock(std.NativeStructA* b, sbyte* _Ptr, ulong __unnamed001)
    {
        delete(_Ptr);
    }

    internal static unsafe int ValidateCchBufferE(char* pszDest, ulong cchDest, ulong cchMax)
    {
        int hr = 0;
        if (cchDest == 0uL || cchDest > cchMax)
        {
            hr = -2147024809;
        }
        return hr;
    }

    /// <summary>
    /// Reinterprets the native observer as AutoCam.ViewCubeObserver and returns what dxy gives for
    /// it.
    /// </summary>
    internal static unsafe AutoCam.ViewCube* ViewCubeFromObserver(Autodesk.Catalyst.Components.AutoCamLink.ViewCubeObserverNative* b)
    {
        return dxy((AutoCam.ViewCubeObserver*)b);
    }

    internal static unsafe void SetViewCubeLocation(Autodesk.Catalyst.Components.AutoCamLink.ViewCubeObserverNative* b, AutoCam.ViewCubeParameters.Location d)
    {
    }

    /// <summary>
    /// Allocates a handle to read back with GetViewCubeObserver and release with FreeHandleKp.
    /// </summary>
    internal static unsafe ViewCubeObserverHandle* AllocViewCubeObserverHandle(ViewCubeObserverHandle* b, Autodesk.Catalyst.Components.AutoCamLink.ViewCubeObserver t)
    {
        IntPtr intPtr = GCHandle.ToIntPtr(GCHandle.Alloc(t));
        *(long*)b = intPtr.ToInt64();
        return b;
    }

    [global::System.Diagnostics.DebuggerStepThrough, System.Security.SecurityCritical]
    internal static unsafe void FreeHandleKp(ViewCubeObserverHandle* b)
    {
        IntPtr intPtr = new IntPtr(*(long*)b);
        GCHandle gcHandle = (GCHandle)intPtr;
        gcHandle.Free();
        *(long*)b = 0L;
    }

    [System.Security.SecuritySafeCritical]
    internal static unsafe Autodesk.Catalyst.Components.AutoCamLink.ViewCubeObserver GetViewCubeObserver(ViewCubeObserverHandle* b)
    {
        IntPtr intPtr = new IntPtr(*(long*)b);
        GCHandle gcHandle = (GCHandle)intPtr;
        return (Autodesk.Catalyst.Components.AutoCamLink.ViewCubeObserver)gcHandle.Target;
    }

    internal static unsafe int ValidateCchBufferF(char* pszDest, ulong cchDest, ulong cchMax)
    {
        int hr = 0;
        if (cchDest == 0uL || cchDest > cchMax)
        {
            hr = -2147024809;
        }
        return hr;
    }

    internal static unsafe int ValidateCchBufferG(char* pszDest, ulong cchDest, ulong cchMax)
    {
        int hr = 0;
        if (cchDest == 0uL || cchDest > cchMax)
        {
            hr = -2147024809;
        }
        return hr;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsSpaceMousePresent(Autodesk.Catalyst.Components.AutoCamLink.SpaceMouseNative* b)
    {
        return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsSpaceMouseEnabled(Autodesk.Catalyst.Components.AutoCamLink.SpaceMouseNative* b)
    {
        return false;
    }

    /// <summary>
    /// Cleans up through eat, then applies the bit-0 delete rule used by the other Destroy helpers.
    /// </summary>
    internal static unsafe void* DestroyToolbarItem(AutoCam.ToolbarItem* b, uint d)
    {
        eat(b);
        if ((d & 1u) != 0)
        {
            delete(b);
        }
        return b;
    }

    /// <summary>
    /// Cleans up the list through eau, with the same bit-0 delete rule.
    /// </summary>
    internal static unsafe void* DestroyToolbarItemList(AutoCam.ToolbarItem.List* b, uint d)
    {
        eau(b);
        if ((d & 1u) != 0)
        {
            delete(b);
        }
        return b;
    }

    internal static unsafe void NotifyNavBarTag(Autodesk.Catalyst.Components.AutoCamLink.NavBarInitializer* b, int tag)
    {
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HitTestNavBarTag(Autodesk.Catalyst.Components.AutoCamLink.NavBarInitializer* b, int tag, int x, int y)
    {
        return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HitTestNavBarPtr(Autodesk.Catalyst.Components.AutoCamLink.NavBarInitializer* b, int* tag, int x, int y)
    {
        return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HitTestNavBar(Autodesk.Catalyst.Components.AutoCamLink.NavBarInitializer* b, int x, int y)
    {
        return false;
    }

    internal static unsafe void ResetNavBar(Autodesk.Catalyst.Components.AutoCamLink.NavBarInitializer* b)
    {
    }

    internal static unsafe int GetNavBarIndex(Autodesk.Catalyst.Components.AutoCamLink.NavBarInitializer* b, int x, int y)
    {
        return 0;
    }

    internal static unsafe void SetNavBarEnabled(Autodesk.Catalyst.Components.AutoCamLink.NavBarInitializer* b, [MarshalAs(UnmanagedType.U1)] bool d)
    {
    }

    internal static unsafe void SetNavBarDragged(Autodesk.Catalyst.Components.AutoCamLink.NavBarInitializer* b, [MarshalAs(UnmanagedType.U1)] bool dragged)
    {
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe std.NativeValue* AssignKr(std.NativeValue* b, std.NativeValue* d)
    {
        return b;
    }

    internal static unsafe int ValidateCchBufferH(char* pszDest, ulong cchDest, ulong cchMax)
    {
        int hr = 0;
        if (cchDest == 0uL || cchDest > cchMax)
        {
            hr = -2147024809;
        }
        return hr;
    }

    internal static unsafe void NotifyNavBarObserverState(Autodesk.Catalyst.Components.AutoCamLink.NavBarObserverNative* b, [MarshalAs(UnmanagedType.U1)] bool d)
    {
    }

    internal static unsafe void SetNavBarObserverItems(Autodesk.Catalyst.Components.AutoCamLink.NavBarObserverNative* b, AutoCam.ToolbarItem.List* items)
    {
    }

    /// <summary>
    /// Any handle value already in the slot is overwritten without being freed, so call this only
    /// on an empty slot.
    /// </summary>
    internal static unsafe NavigationBarObserverHandle* AllocNavigationBarObserverHandle(NavigationBarObserverHandle* b, Autodesk.Catalyst.Components.AutoCamLink.NavigationBarObserver t)
    {
        IntPtr intPtr = GCHandle.ToIntPtr(GCHandle.Alloc(t));
        *(long*)b = intPtr.ToInt64();
        return b;
    }
}
