/*
 * Static helpers that let managed callers work with native objects they reach only through raw
 * pointers. Most helpers follow one of three shapes. Set/Get/Take trios read or write a single
 * pointer kept in the first 8 bytes of a holder. Assignment helpers forward both operands to a
 * base-class copy and return the target for chaining. Deleting destructors run a cleanup call and
 * free the memory only when bit 0 of flags is set. Smaller groups cover tree iterators and node
 * allocation, ATL wrappers for BSTR, VARIANT and interface pointers, boost reference counts, and
 * MFC application hooks.
 */
using System;

internal partial class Module1
{
    /// <summary>
    /// Copy-assigns by viewing both operands as lm and handing them to ayim, then returns self so
    /// assignments can be chained. Both objects must start with a layout matching lm for the casts
    /// to hold.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe App.NativeLayouts.mj* AssignMj(App.NativeLayouts.mj* self, App.NativeLayouts.mj* other)
    {
        ayim((App.NativeLayouts.lm*)self, (App.NativeLayouts.lm*)other);
        return self;
    }

    /// <summary>
    /// Forwards to ayek with the arguments reordered: updateExtent moves to the last position, and
    /// the fixed values 0L, -1.0 and 2 are inserted after the task pointer. Because of the U1
    /// attribute, the bool result is marshalled as a single byte.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool ComputeNeighborhood(
        PriveRo.Syvotro.Core.SpatialAPI.SpatialAPI* api,
        PriveRo.Syvotro.Core.GISCore.Box2D* updateExtent,
        double cellSize, double farRadius, double* _progress,
        bool* _terminate, ATL.dh* _task)
    {
        return ayek(api, cellSize, farRadius, _progress, _terminate, _task, 0L, -1.0, 2, updateExtent);
    }

    /// <summary>
    /// Passes the attribute byte straight to ayhl, and whatever ayhl returns, null included,
    /// reaches the caller unchanged.
    /// </summary>
    internal static unsafe PriveRo.Syvotro.Core.SpatialAPI.FeatureMap* OpenFeatureMap(
        PriveRo.Syvotro.Core.SpatialAPI.SpatialAPI* api,
        byte nAttr)
    {
        return ayhl(api, nAttr);
    }

    /// <summary>
    /// Writes the int pointer's address as a 64-bit value into the first 8 bytes of self,
    /// overwriting the previous contents, and returns self. Self therefore needs at least 8 bytes
    /// of storage.
    /// </summary>
    internal static unsafe PriveRo.Syvotro.Core.GISCore.alc* StoreIntPointer(PriveRo.Syvotro.Core.GISCore.alc* self, int* data)
    {
        *(long*)self = (long)data;
        return self;
    }

    /// <summary>
    /// Hands self and a zero to ayja instead of writing the slot directly as StoreIntPointer does.
    /// </summary>
    internal static unsafe void ClearPointer(PriveRo.Syvotro.Core.GISCore.alc* self)
    {
        ayja(self, 0L);
    }

    /// <summary>
    /// Set/Get/Take trio for a holder whose first 8 bytes hold one ACStyle pointer. Set overwrites
    /// the slot without touching the previous pointee, so an owner that still needs the old object
    /// must Take it first.
    /// </summary>
    internal static unsafe App.NativeLayouts.ald* SetStylePointer(App.NativeLayouts.ald* self, PriveRo.Syvotro.Core.GISCore.ACStyle* _Ptr)
    {
        *(long*)self = (long)_Ptr;
        return self;
    }

    /// <summary>
    /// Reads the slot without changing it, so the holder keeps the pointer, unlike
    /// TakeStylePointer.
    /// </summary>
    internal static unsafe PriveRo.Syvotro.Core.GISCore.ACStyle* GetStylePointer(App.NativeLayouts.ald* self)
    {
        return (PriveRo.Syvotro.Core.GISCore.ACStyle*)*(long*)self;
    }

    /// <summary>
    /// Releases the pointer by reading the held value, zeroing the slot and returning the saved
    /// value. The read must come before the zeroing, otherwise the method would always return null.
    /// Example: a slot holding address A returns A and then reads 0, so a second Take returns null.
    /// </summary>
    internal static unsafe PriveRo.Syvotro.Core.GISCore.ACStyle* TakeStylePointer(App.NativeLayouts.ald* self)
    {
        PriveRo.Syvotro.Core.GISCore.ACStyle* result;
        PriveRo.Syvotro.Core.GISCore.ACStyle* held = (PriveRo.Syvotro.Core.GISCore.ACStyle*)*(long*)self;
        *(long*)self = 0L;
        result = held;
        return result;
    }

    /// <summary>
    /// Same Set/Get/Take shape as the style holder, here for a RasterMap pointer kept in the first
    /// 8 bytes of ale.
    /// </summary>
    internal static unsafe App.NativeLayouts.ale* SetRasterPointer(
        App.NativeLayouts.ale* self,
        PriveRo.Syvotro.Core.SpatialAPI.RasterMap* _Ptr)
    {
        *(long*)self = (long)_Ptr;
        return self;
    }

    internal static unsafe PriveRo.Syvotro.Core.SpatialAPI.RasterMap* GetRasterPointer(App.NativeLayouts.ale* self)
    {
        return (PriveRo.Syvotro.Core.SpatialAPI.RasterMap*)*(long*)self;
    }

    /// <summary>
    /// Returns the held RasterMap pointer and leaves zero behind, so the holder stops referring to
    /// the map and the caller takes it over.
    /// </summary>
    internal static unsafe PriveRo.Syvotro.Core.SpatialAPI.RasterMap* TakeRasterPointer(App.NativeLayouts.ale* self)
    {
        PriveRo.Syvotro.Core.SpatialAPI.RasterMap* result;
        PriveRo.Syvotro.Core.SpatialAPI.RasterMap* held = (PriveRo.Syvotro.Core.SpatialAPI.RasterMap*)*(long*)self;
        *(long*)self = 0L;
        result = held;
        return result;
    }

    /// <summary>
    /// Same single-slot holder, here for a Raster3DMap pointer in alf.
    /// </summary>
    internal static unsafe App.NativeLayouts.alf* SetRaster3DPointer(
        App.NativeLayouts.alf* self,
        PriveRo.Syvotro.Core.SpatialAPI.Raster3DMap* _Ptr)
    {
        *(long*)self = (long)_Ptr;
        return self;
    }

    internal static unsafe PriveRo.Syvotro.Core.SpatialAPI.Raster3DMap* GetRaster3DPointer(App.NativeLayouts.alf* self)
    {
        return (PriveRo.Syvotro.Core.SpatialAPI.Raster3DMap*)*(long*)self;
    }

    /// <summary>
    /// Read-then-zero release for the 3D raster slot. An empty holder returns null and stays zero.
    /// </summary>
    internal static unsafe PriveRo.Syvotro.Core.SpatialAPI.Raster3DMap* TakeRaster3DPointer(App.NativeLayouts.alf* self)
    {
        PriveRo.Syvotro.Core.SpatialAPI.Raster3DMap* result;
        PriveRo.Syvotro.Core.SpatialAPI.Raster3DMap* held = (PriveRo.Syvotro.Core.SpatialAPI.Raster3DMap*)*(long*)self;
        *(long*)self = 0L;
        result = held;
        return result;
    }

    /// <summary>
    /// Stores an AFileW pointer. The getter goes through GetFilePointerRaw, while Take reads and
    /// zeroes the slot directly.
    /// </summary>
    internal static unsafe App.NativeLayouts.alg* SetFilePointer(
        App.NativeLayouts.alg* self,
        PriveRo.Syvotro.Core.GISCore.AFileW* _Ptr)
    {
        *(long*)self = (long)_Ptr;
        return self;
    }

    internal static unsafe PriveRo.Syvotro.Core.GISCore.AFileW* GetFilePointer(App.NativeLayouts.alg* self)
    {
        return GetFilePointerRaw(self);
    }

    /// <summary>
    /// Releases the file pointer with the same read, zero and return order as the other Take
    /// helpers.
    /// </summary>
    internal static unsafe PriveRo.Syvotro.Core.GISCore.AFileW* TakeFilePointer(App.NativeLayouts.alg* self)
    {
        PriveRo.Syvotro.Core.GISCore.AFileW* result;
        PriveRo.Syvotro.Core.GISCore.AFileW* held = (PriveRo.Syvotro.Core.GISCore.AFileW*)*(long*)self;
        *(long*)self = 0L;
        result = held;
        return result;
    }

    /// <summary>
    /// Builds a start iterator by passing the target of the pointer returned by assf(self),
    /// together with the container self, to astg, which receives it as its first argument. The
    /// iterator is returned so the call can be used inside an expression.
    /// </summary>
    internal static unsafe App.NativeLayouts.lm.const_iterator* BeginConstIterator(App.NativeLayouts.lm* self, App.NativeLayouts.lm.const_iterator* it)
    {
        astg(it, *assf(self), self);
        return it;
    }

    /// <summary>
    /// Resolves the current node of a const iterator through ayjm.
    /// </summary>
    internal static unsafe App.NativeLayouts.alh* GetConstIteratorNode(App.NativeLayouts.lm.const_iterator* it)
    {
        return ayjm(it);
    }

    /// <summary>
    /// The mutable iterator gets its node through GetIteratorNodeMutable, which reinterprets it as
    /// a const_iterator and then also calls ayjm. Both iterator kinds therefore share one node
    /// lookup.
    /// </summary>
    internal static unsafe App.NativeLayouts.alh* GetIteratorNode(App.NativeLayouts.lm.iterator* it)
    {
        return GetIteratorNodeMutable(it);
    }

    /// <summary>
    /// Advances by calling assk on the const view and returns the iterator for chaining.
    /// IncrementIteratorRef advances through aykc instead, a different helper.
    /// </summary>
    internal static unsafe App.NativeLayouts.lm.iterator* IncrementIterator(App.NativeLayouts.lm.iterator* it)
    {
        assk((App.NativeLayouts.lm.const_iterator*)it);
        return it;
    }

    /// <summary>
    /// Single-slot holder for a TINModel pointer. Set stores it in the first 8 bytes and the getter
    /// reads through GetTinModelRaw.
    /// </summary>
    internal static unsafe App.NativeLayouts.ali* SetTinModelPointer(
        App.NativeLayouts.ali* self,
        PriveRo.Syvotro.Core.GISCore.TINModel* _Ptr)
    {
        *(long*)self = (long)_Ptr;
        return self;
    }

    internal static unsafe PriveRo.Syvotro.Core.GISCore.TINModel* GetTinModelPointer(App.NativeLayouts.ali* self)
    {
        return GetTinModelRaw(self);
    }

    /// <summary>
    /// Releases the TIN model pointer: reads it, zeroes the slot, then returns the saved value.
    /// </summary>
    internal static unsafe PriveRo.Syvotro.Core.GISCore.TINModel* TakeTinModelPointer(App.NativeLayouts.ali* self)
    {
        PriveRo.Syvotro.Core.GISCore.TINModel* result;
        PriveRo.Syvotro.Core.GISCore.TINModel* held = (PriveRo.Syvotro.Core.GISCore.TINModel*)*(long*)self;
        *(long*)self = 0L;
        result = held;
        return result;
    }

    /// <summary>
    /// Single-slot holder for a FeatureMap pointer, with the same overwrite-on-Set rule as the
    /// other holders.
    /// </summary>
    internal static unsafe App.NativeLayouts.alj* SetFeatureMapPointer(
        App.NativeLayouts.alj* self,
        PriveRo.Syvotro.Core.SpatialAPI.FeatureMap* _Ptr)
    {
        *(long*)self = (long)_Ptr;
        return self;
    }

    internal static unsafe PriveRo.Syvotro.Core.SpatialAPI.FeatureMap* GetFeatureMapPointer(App.NativeLayouts.alj* self)
    {
        return GetFeatureMapRaw(self);
    }

    /// <summary>
    /// Read-then-zero release of the feature map pointer. A second call returns null.
    /// </summary>
    internal static unsafe PriveRo.Syvotro.Core.SpatialAPI.FeatureMap* TakeFeatureMapPointer(App.NativeLayouts.alj* self)
    {
        PriveRo.Syvotro.Core.SpatialAPI.FeatureMap* result;
        PriveRo.Syvotro.Core.SpatialAPI.FeatureMap* held = (PriveRo.Syvotro.Core.SpatialAPI.FeatureMap*)*(long*)self;
        *(long*)self = 0L;
        result = held;
        return result;
    }

    /// <summary>
    /// Raw 8-byte read behind GetFilePointer. It performs no check, so a zero slot comes back as a
    /// null pointer.
    /// </summary>
    internal static unsafe PriveRo.Syvotro.Core.GISCore.AFileW* GetFilePointerRaw(App.NativeLayouts.alg* self)
    {
        return (PriveRo.Syvotro.Core.GISCore.AFileW*)*(long*)self;
    }

    /// <summary>
    /// Gets the node's value storage from ayjr and reinterprets it as int* through
    /// CastToIntPointer. The result is meaningful only when the node's value begins with an int.
    /// </summary>
    internal static unsafe int* GetNodeValuePointer(App.NativeLayouts.nb._Node* _Pnode)
    {
        return CastToIntPointer(ayjr(_Pnode));
    }

    /// <summary>
    /// Returns the comparer argument unchanged and never reads self.
    /// </summary>
    internal static unsafe App.NativeLayouts.akv* PassThroughComparer(App.NativeLayouts.lm* self, App.NativeLayouts.akv* comparer)
    {
        return comparer;
    }

    /// <summary>
    /// Looks the key up through ayjt(self, _Keyval), then passes that result and the container to
    /// assj, which sets up the caller-supplied iterator. The iterator is returned for chaining.
    /// </summary>
    internal static unsafe App.NativeLayouts.lm.iterator* LocateKeyIterator(App.NativeLayouts.lm* self, App.NativeLayouts.lm.iterator* it, int* _Keyval)
    {
        assj(it, ayjt(self, _Keyval), self);
        return it;
    }

    /// <summary>
    /// The allocator carries nothing to copy: this helper returns self untouched, and
    /// AssignAllocator likewise leaves the target as it is.
    /// </summary>
    internal static unsafe App.NativeLayouts.alk* ForwardAllocator(App.NativeLayouts.alk* self)
    {
        return self;
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe App.NativeLayouts.alk* AssignAllocator(App.NativeLayouts.alk* self, App.NativeLayouts.alk* other)
    {
        return self;
    }

    /// <summary>
    /// Strict less-than on the pointed-to ints, and self is not read. Example: 3 and 5 give true, 5
    /// and 3 give false, and 4 and 4 give false, so equal keys never order before each other.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsLessThan(App.NativeLayouts.akv* self, int* _Left, int* _Right)
    {
        int less;
        if (*_Left < *_Right)
        {
            less = 1;
        }
        else
        {
            less = 0;
        }
        return less != 0;
    }

    internal static unsafe App.NativeLayouts.alh* GetIteratorNodeMutable(App.NativeLayouts.lm.iterator* it)
    {
        return ayjm((App.NativeLayouts.lm.const_iterator*)it);
    }

    internal static unsafe PriveRo.Syvotro.Core.GISCore.TINModel* GetTinModelRaw(App.NativeLayouts.ali* self)
    {
        return (PriveRo.Syvotro.Core.GISCore.TINModel*)*(long*)self;
    }

    internal static unsafe PriveRo.Syvotro.Core.SpatialAPI.FeatureMap* GetFeatureMapRaw(App.NativeLayouts.alj* self)
    {
        return (PriveRo.Syvotro.Core.SpatialAPI.FeatureMap*)*(long*)self;
    }

    /// <summary>
    /// Plain pointer reinterpretation with no conversion or check.
    /// </summary>
    internal static unsafe int* CastToIntPointer(App.NativeLayouts.alh* _Val)
    {
        return (int*)_Val;
    }

    /// <summary>
    /// Advances through aykc and returns the same iterator so calls can be chained.
    /// </summary>
    internal static unsafe App.NativeLayouts.lm.const_iterator* IncrementConstIterator(App.NativeLayouts.lm.const_iterator* it)
    {
        aykc(it);
        return it;
    }

    /// <summary>
    /// Requests _Count nodes from aykm with a zero second argument. Self is not used, and a count
    /// of zero is passed through as is.
    /// </summary>
    internal static unsafe App.NativeLayouts.nb._Node* AllocateNodes(App.NativeLayouts.oe* self, ulong _Count)
    {
        return aykm(_Count, 0L);
    }

    /// <summary>
    /// Forwards the slot and value to ConstructNodeLink without consulting the allocator self.
    /// </summary>
    internal static unsafe void ConstructNodePair(
        App.NativeLayouts.of* self,
        App.NativeLayouts.nb._Node** _Ptr,
        App.NativeLayouts.nb._Node** _Val)
    {
        ConstructNodeLink(_Ptr, _Val);
    }

    /// <summary>
    /// Advances a mutable iterator by viewing it as a const_iterator, which works only because both
    /// iterators share the same leading layout.
    /// </summary>
    internal static unsafe App.NativeLayouts.lm.iterator* IncrementIteratorRef(App.NativeLayouts.lm.iterator* it)
    {
        IncrementConstIterator((App.NativeLayouts.lm.const_iterator*)it);
        return it;
    }

    /// <summary>
    /// The constant is positive, so the comparison always takes the first branch and the method
    /// returns that constant. Self is never read.
    /// </summary>
    internal static unsafe ulong GetMaxSize(App.NativeLayouts.alk* self)
    {
        ulong maxCount = 1152921504606846975uL;
        ulong clamped;
        if (0uL < maxCount)
        {
            clamped = maxCount;
        }
        else
        {
            clamped = 1uL;
        }
        return clamped;
    }

    /// <summary>
    /// Exchanges the two 8-byte collection pointers through a temporary. Example: if _Left holds A
    /// and _Right holds B, afterwards _Left holds B and _Right holds A.
    /// </summary>
    internal static unsafe void SwapCollections(
        PriveRo.Syvotro.Core.GISCore.ACObjectCollection** _Left,
        PriveRo.Syvotro.Core.GISCore.ACObjectCollection** _Right)
    {
        // When both arguments are the same address nothing is written, so the single slot keeps
        // its value.
        if ((nint)_Left != (nint)_Right)
        {
            PriveRo.Syvotro.Core.GISCore.ACObjectCollection* held = (PriveRo.Syvotro.Core.GISCore.ACObjectCollection*)*(long*)_Left;
            *(long*)_Left = *(long*)_Right;
            *(long*)_Right = (long)held;
        }
    }

    /// <summary>
    /// Both forwarding helpers here return their target without reading the allocator argument.
    /// </summary>
    internal static unsafe App.NativeLayouts.of* ForwardMapAllocator(App.NativeLayouts.of* self, App.NativeLayouts.alk* allocator)
    {
        return self;
    }

    internal static unsafe App.NativeLayouts.oe* ForwardNodeAllocator(App.NativeLayouts.oe* self, App.NativeLayouts.alk* allocator)
    {
        return self;
    }

    internal static unsafe void ConstructNodeLink(App.NativeLayouts.nb._Node** _Ptr, App.NativeLayouts.nb._Node** _Val)
    {
        App.NativeLayouts.nb._Node** slot, constructed;
        void* place = (void*)_Ptr;
        slot = @new(8uL, place);
        if (slot != null)
        {
            *(long*)slot = *(long*)_Val;
            constructed = slot;
        }
        else
        {
            constructed = null;
        }
    }

    /// <summary>
    /// Returns the rebinder itself and ignores the allocator.
    /// </summary>
    internal static unsafe App.NativeLayouts.AllocatorRebinder* ForwardDwAllocator(App.NativeLayouts.AllocatorRebinder* self, App.NativeLayouts.alk* allocator)
    {
        return self;
    }

    /// <summary>
    /// Teardown shape shared by every Delete and Destroy helper that follows: the cleanup call
    /// (awbm here) always runs first, and delete frees the memory only when bit 0 of flags is set.
    /// The original pointer is returned either way and must not be dereferenced after a freeing
    /// call.
    /// </summary>
    internal static unsafe void* DeleteRaster3DMap(PriveRo.Syvotro.Core.SpatialAPI.Raster3DMap* self, uint flags)
    {
        awbm(self);
        // Only bit 0 counts. Example: flags 1 or 3 free the object, while flags 0 or 2 leave the
        // storage to the caller.
        if ((flags & 1u) != 0u)
        {
            delete((void*)self);
        }
        return (void*)self;
    }

    /// <summary>
    /// Same two-step teardown, with awld as the cleanup call for a 2D raster map.
    /// </summary>
    internal static unsafe void* DeleteRasterMap(PriveRo.Syvotro.Core.SpatialAPI.RasterMap* self, uint flags)
    {
        awld(self);
        if ((flags & 1u) != 0u)
        {
            delete((void*)self);
        }
        return (void*)self;
    }

    /// <summary>
    /// Absolute value through Math.Abs, so -2.5f gives 2.5f and NaN stays NaN.
    /// </summary>
    internal static float fabsf(float _X)
    {
        return Math.Abs(_X);
    }

    /// <summary>
    /// Float overload that routes through fabsf.
    /// </summary>
    internal static float abs(float _X)
    {
        return fabsf(_X);
    }

    /// <summary>
    /// Ignores the app pointer and returns whatever aykt supplies, so the result does not depend on
    /// which app is passed.
    /// </summary>
    internal static unsafe AFX_MSGMAP* GetMessageMap(CSpatialAPIApp* app)
    {
        return aykt();
    }

    /// <summary>
    /// Hands the app to bjtm, viewed as its CWinApp base.
    /// </summary>
    internal static unsafe void ExitApplication(CSpatialAPIApp* app)
    {
        bjtm((CWinApp*)app);
    }

    /// <summary>
    /// Runs bjtl on the CWinApp base and then reports 1 no matter what bjtl did. Startup therefore
    /// counts as successful whenever bjtl returns normally.
    /// </summary>
    internal static unsafe int InitInstance(CSpatialAPIApp* app)
    {
        bjtl((CWinApp*)app);
        return 1;
    }

    /// <summary>
    /// Never returns normally. -2147024882 goes to AfxThrowMemoryException, and every other code,
    /// including 0, goes to AfxThrowOleException.
    /// </summary>
    internal static void ThrowIfFailed(int hr)
    {
        if (hr == -2147024882)
        {
            AfxThrowMemoryException();
        }
        else
        {
            AfxThrowOleException(hr);
        }
    }

    /// <summary>
    /// Passes the source wrapper's stored pointer value, not the wrapper itself, to azhu on the
    /// target, then returns self for chaining.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe ATL.alx* AssignComPointer(ATL.alx* self, ATL.alx* lp)
    {
        azhu((ATL.anv*)self, *(long*)lp);
        return self;
    }

    /// <summary>
    /// Same pattern as AssignComPointer: the stored pointer value from lp goes to azhw on the alz
    /// view of self.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe ATL.aly* AssignComObject(ATL.aly* self, ATL.aly* lp)
    {
        azhw((ATL.alz*)self, *(long*)lp);
        return self;
    }

    /// <summary>
    /// Forwards to azhx through the anw view of self.
    /// </summary>
    internal static unsafe void ReleaseComObject(ATL.alz* self)
    {
        azhx((ATL.anw*)self);
    }

    /// <summary>
    /// Stores a fresh copy of src's string in self, then confirms the copy worked. A non-empty
    /// source that leaves self empty means the allocation failed, and ThrowIfFailed raises the
    /// memory exception. An empty source correctly yields an empty target and is not treated as an
    /// error.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe ATL.CComBSTR* AssignBstr(ATL.CComBSTR* self, ATL.CComBSTR* src)
    {
        *(long*)self = (long)CopyBstr(src);
        if (!IsBstrEmpty(src) && IsBstrEmpty(self))
        {
            ThrowIfFailed(-2147024882);
        }
        return self;
    }

    /// <summary>
    /// Returns null for an empty wrapper. Otherwise it allocates a new string with
    /// SysAllocStringByteLen, sized by SysStringByteLen, so embedded nulls and odd byte counts
    /// survive the copy. The caller owns the result.
    /// </summary>
    internal static unsafe char* CopyBstr(ATL.CComBSTR* self)
    {
        char* copy;
        if (IsBstrEmpty(self))
        {
            copy = null;
        }
        else
            if (*(long*)self != 0L)
            {
                copy = SysAllocStringByteLen(*(long*)self, SysStringByteLen(*(long*)self));
            }
            else
            {
                copy = SysAllocStringByteLen(0L, 0u);
            }
        return copy;
    }

    /// <summary>
    /// A wrapper counts as empty only when its stored string pointer is zero. A non-null string of
    /// zero length is not empty by this test.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(
        System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsBstrEmpty(ATL.CComBSTR* self)
    {
        int empty;
        if (*(long*)self == 0L)
        {
            empty = 1;
        }
        else
        {
            empty = 0;
        }
        return empty != 0;
    }

    /// <summary>
    /// Zeroes the leading 16-bit type field so the target reads as an empty VARIANT, then lets aymr
    /// copy varSrc into it.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe ATL.CComVariant* AssignVariant(ATL.CComVariant* self, ATL.CComVariant* varSrc)
    {
        *(short*)self = 0;
        aymr(self, (tagVARIANT*)varSrc);
        return self;
    }

    /// <summary>
    /// Thin wrapper over VariantCopy that returns its HRESULT, so a failure comes back as a
    /// negative code rather than an exception.
    /// </summary>
    internal static unsafe int CopyVariantFrom(ATL.CComVariant* self, tagVARIANT* pSrc)
    {
        return VariantCopy((tagVARIANT*)self, pSrc);
    }

    /// <summary>
    /// Copies the single 64-bit span value and returns self.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe ATL.CFileTimeSpan* AssignFileTimeSpan(ATL.CFileTimeSpan* self, ATL.CFileTimeSpan* span)
    {
        *(long*)self = *(long*)span;
        return self;
    }

    /// <summary>
    /// Always returns 0.
    /// </summary>
    internal static int _AfxInitManaged()
    {
        return 0;
    }

    /// <summary>
    /// Runs ValidateObject on the CObject base of the exception.
    /// </summary>
    internal static unsafe void DisposeException(CException* self)
    {
        ValidateObject((CObject*)self);
    }

    /// <summary>
    /// Copies nothing from dcSrc and returns the target as it is.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe CDumpContext* AssignDumpContext(CDumpContext* self, CDumpContext* dcSrc)
    {
        return self;
    }

    /// <summary>
    /// Forwards both operands, viewed as aoe, to azhy, then returns self.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe amu* AssignCopy(amu* self, amu* cp)
    {
        azhy((aoe*)self, (aoe*)cp);
        return self;
    }

    /// <summary>
    /// Returns self without reading other.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe App.NativeLayouts._Container_base_aux* AssignContainerAux(
        App.NativeLayouts._Container_base_aux* self,
        App.NativeLayouts._Container_base_aux* other)
    {
        return self;
    }

    /// <summary>
    /// Writes the GpPath pointer into the first 8 bytes of the GraphicsPath wrapper.
    /// </summary>
    internal static unsafe void SetNativePath(Gdiplus.GraphicsPath* self, Gdiplus.GpPath* nativePath)
    {
        *(long*)self = (long)nativePath;
    }

    /// <summary>
    /// Copies the counter pointer from r, then calls aynq on it only when it is non-null. Copying
    /// an empty count therefore makes no call.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe boost.detail.shared_count*
      AssignSharedCount(boost.detail.shared_count* self,
      boost.detail.shared_count* r)
    {
        *(long*)self = *(long*)r;
        if (*(long*)self != 0L)
        {
            aynq(*(long*)self);
        }
        return self;
    }

    /// <summary>
    /// Weak-count counterpart of AssignSharedCount: copies the pointer and calls aynr only when it
    /// is non-null.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe boost.detail.weak_count*
      AssignWeakCount(boost.detail.weak_count* self,
      boost.detail.weak_count* r)
    {
        *(long*)self = *(long*)r;
        if (*(long*)self != 0L)
        {
            aynr(*(long*)self);
        }
        return self;
    }

    /// <summary>
    /// Forwards to bjez through the exception base view.
    /// </summary>
    internal static unsafe void ThrowBadWeakPtr(boost.bad_weak_ptr* self)
    {
        bjez((App.NativeLayouts.exception*)self);
    }

    /// <summary>
    /// Teardown for the base API exception: axgq always runs, and delete runs only when bit 0 of
    /// flags is set.
    /// </summary>
    internal static unsafe void* DestroySpatialApiException(
        PriveRo.Syvotro.Core.SpatialAPI.SpatialAPIException* self,
        uint flags)
    {
        axgq(self);
        if ((flags & 1u) != 0u)
        {
            delete((void*)self);
        }
        return (void*)self;
    }

    internal static unsafe void* DestroyVersionFormatException(
      PriveRo.Syvotro.Core.SpatialAPI.VersionFormatException* self,
      uint flags)
    {
        axgw(self);
        if ((flags & 1u) != 0u)
        {
            delete((void*)self);
        }
        return (void*)self;
    }

    /// <summary>
    /// The data-format exceptions are assigned through their VersionFormatException base via ayoc.
    /// The file and out-of-date exceptions further on use ayoa on the SpatialAPIException base
    /// instead.
    /// </summary>
    internal static unsafe PriveRo.Syvotro.Core.SpatialAPI.OldDataFormatException*
      AssignOldDataFormatException(PriveRo.Syvotro.Core.SpatialAPI.OldDataFormatException* self,
      PriveRo.Syvotro.Core.SpatialAPI.OldDataFormatException* other)
    {
        ayoc((PriveRo.Syvotro.Core.SpatialAPI.VersionFormatException*)self,
            (PriveRo.Syvotro.Core.SpatialAPI.VersionFormatException*)other);
        PriveRo.Syvotro.Core.SpatialAPI.OldDataFormatException* result = self;
        return result;
    }

    /// <summary>
    /// Same teardown order, with axgz as the cleanup call.
    /// </summary>
    internal static unsafe void* DestroyOldDataFormatException(
        PriveRo.Syvotro.Core.SpatialAPI.OldDataFormatException* self,
        uint flags)
    {
        axgz(self);
        if ((flags & 1u) != 0u)
        {
            delete((void*)self);
        }
        return (void*)self;
    }

    /// <summary>
    /// Copies through the VersionFormatException base with ayoc and returns self.
    /// </summary>
    internal static unsafe PriveRo.Syvotro.Core.SpatialAPI.NewDataFormatException*
      AssignNewDataFormatException(PriveRo.Syvotro.Core.SpatialAPI.NewDataFormatException* self,
      PriveRo.Syvotro.Core.SpatialAPI.NewDataFormatException* other)
    {
        ayoc((PriveRo.Syvotro.Core.SpatialAPI.VersionFormatException*)self,
            (PriveRo.Syvotro.Core.SpatialAPI.VersionFormatException*)other);
        PriveRo.Syvotro.Core.SpatialAPI.NewDataFormatException* result = self;
        return result;
    }

    internal static unsafe void* DestroyNewDataFormatException(
        PriveRo.Syvotro.Core.SpatialAPI.NewDataFormatException* self,
        uint flags)
    {
        axhb(self);
        if ((flags & 1u) != 0u)
        {
            delete((void*)self);
        }
        return (void*)self;
    }

    /// <summary>
    /// Copies through the SpatialAPIException base with ayoa and returns self.
    /// </summary>
    internal static unsafe PriveRo.Syvotro.Core.SpatialAPI.CreateFileException*
      AssignCreateFileException(PriveRo.Syvotro.Core.SpatialAPI.CreateFileException* self,
      PriveRo.Syvotro.Core.SpatialAPI.CreateFileException* other)
    {
        ayoa((PriveRo.Syvotro.Core.SpatialAPI.SpatialAPIException*)self,
            (PriveRo.Syvotro.Core.SpatialAPI.SpatialAPIException*)other);
        PriveRo.Syvotro.Core.SpatialAPI.CreateFileException* result = self;
        return result;
    }

    internal static unsafe void* DestroyCreateFileException(
        PriveRo.Syvotro.Core.SpatialAPI.CreateFileException* self,
        uint flags)
    {
        axhd(self);
        if ((flags & 1u) != 0u)
        {
            delete((void*)self);
        }
        return (void*)self;
    }

    /// <summary>
    /// Like the create-file case, assignment goes through ayoa on the SpatialAPIException base.
    /// </summary>
    internal static unsafe PriveRo.Syvotro.Core.SpatialAPI.OpenFileException* AssignOpenFileException(
        PriveRo.Syvotro.Core.SpatialAPI.OpenFileException* self,
        PriveRo.Syvotro.Core.SpatialAPI.OpenFileException* other)
    {
        ayoa((PriveRo.Syvotro.Core.SpatialAPI.SpatialAPIException*)self,
            (PriveRo.Syvotro.Core.SpatialAPI.SpatialAPIException*)other);
        return self;
    }

    internal static unsafe void* DestroyOpenFileException(
        PriveRo.Syvotro.Core.SpatialAPI.OpenFileException* self,
        uint flags)
    {
        axhe(self);
        if ((flags & 1u) != 0u)
        {
            delete((void*)self);
        }
        return (void*)self;
    }

    /// <summary>
    /// Out-of-date exceptions copy through the same ayoa base assignment.
    /// </summary>
    internal static unsafe
      PriveRo.Syvotro.Core.SpatialAPI.OutOfDateException* AssignOutOfDateException(
          PriveRo.Syvotro.Core.SpatialAPI.OutOfDateException* self,
          PriveRo.Syvotro.Core.SpatialAPI.OutOfDateException* other)
    {
        ayoa((PriveRo.Syvotro.Core.SpatialAPI.SpatialAPIException*)self,
            (PriveRo.Syvotro.Core.SpatialAPI.SpatialAPIException*)other);
        PriveRo.Syvotro.Core.SpatialAPI.OutOfDateException* result = self;
        return result;
    }

    internal static unsafe void* DestroyOutOfDateException(
        PriveRo.Syvotro.Core.SpatialAPI.OutOfDateException* self,
        uint flags)
    {
        axhg(self);
        if ((flags & 1u) != 0u)
        {
            delete((void*)self);
        }
        return (void*)self;
    }

    /// <summary>
    /// Directory teardown: bhee first, then delete only when bit 0 of flags is set.
    /// </summary>
    internal static unsafe void* DestroyBaseMapDirectory(
        PriveRo.Syvotro.Core.SpatialAPI.BaseMapDirectory* self,
        uint flags)
    {
        bhee(self);
        if ((flags & 1u) != 0u)
        {
            delete((void*)self);
        }
        return (void*)self;
    }

    internal static unsafe void* DestroyBaseFeatureMap(
        PriveRo.Syvotro.Core.SpatialAPI.BaseFeatureMap* self,
        uint flags)
    {
        bhao(self);
        if ((flags & 1u) != 0u)
        {
            delete((void*)self);
        }
        return (void*)self;
    }

    internal static unsafe void* DestroyBaseRasterMap(
        PriveRo.Syvotro.Core.SpatialAPI.BaseRasterMap* self,
        uint flags)
    {
        bhjh(self);
        if ((flags & 1u) != 0u)
        {
            delete((void*)self);
        }
        return (void*)self;
    }

    /// <summary>
    /// Base API teardown through bhjv, with the same flag rule as every other destroy helper.
    /// </summary>
    internal static unsafe void* DestroyBaseSpatialApi(
        PriveRo.Syvotro.Core.SpatialAPI.BaseSpatialAPI* self,
        uint flags)
    {
        bhjv(self);
        if ((flags & 1u) != 0u)
        {
            delete((void*)self);
        }
        return (void*)self;
    }

    internal static unsafe void* DestroyBaseDataPackerParams(
        PriveRo.Syvotro.Core.SpatialAPI.BaseDataPackerParams* self,
        uint flags)
    {
        bjax(self);
        if ((flags & 1u) != 0u)
        {
            delete((void*)self);
        }
        return (void*)self;
    }

    /// <summary>
    /// Index hierarchy teardowns start here. Each one calls its own cleanup helper and shares the
    /// bit-0 delete rule.
    /// </summary>
    internal static unsafe void* DestroyBaseIndex(
        PriveRo.Syvotro.Core.SpatialAPI.BaseIndex* self,
        uint flags)
    {
        beqy(self);
        if ((flags & 1u) != 0u)
        {
            delete((void*)self);
        }
        return (void*)self;
    }

    internal static unsafe void* DestroyBaseObjectIndex(
        PriveRo.Syvotro.Core.SpatialAPI.BaseObjectIndex* self,
        uint flags)
    {
        besd(self);
        if ((flags & 1u) != 0u)
        {
            delete((void*)self);
        }
        return (void*)self;
    }

    /// <summary>
    /// Copies an object index through aypu on its BaseObjectIndex base and returns self.
    /// </summary>
    internal static unsafe PriveRo.Syvotro.Core.SpatialAPI.ObjectIndex*
      AssignObjectIndex(PriveRo.Syvotro.Core.SpatialAPI.ObjectIndex* self,
      PriveRo.Syvotro.Core.SpatialAPI.ObjectIndex* other)
    {
        aypu((PriveRo.Syvotro.Core.SpatialAPI.BaseObjectIndex*)self,
            (PriveRo.Syvotro.Core.SpatialAPI.BaseObjectIndex*)other);
        PriveRo.Syvotro.Core.SpatialAPI.ObjectIndex* result = self;
        return result;
    }

    internal static unsafe void* DestroyObjectIndex(
        PriveRo.Syvotro.Core.SpatialAPI.ObjectIndex* self,
        uint flags)
    {
        bexi(self);
        if ((flags & 1u) != 0u)
        {
            delete((void*)self);
        }
        return (void*)self;
    }

    internal static unsafe void* DestroyGNode3DIndex(
        PriveRo.Syvotro.Core.SpatialAPI.GNode3DIndex* self,
        uint flags)
    {
        bfes(self);
        if ((flags & 1u) != 0u)
        {
            delete((void*)self);
        }
        return (void*)self;
    }

    internal static unsafe void* DestroyGArc3DIndex(
        PriveRo.Syvotro.Core.SpatialAPI.GArc3DIndex* self,
        uint flags)
    {
        bffs(self);
        if ((flags & 1u) != 0u)
        {
            delete((void*)self);
        }
        return (void*)self;
    }

    /// <summary>
    /// Calls ayqy with false and 0L. The Z and ZA point index resets below follow the same pattern
    /// with their own helpers.
    /// </summary>
    internal static unsafe void ResetPointIndex(PriveRo.Syvotro.Core.SpatialAPI.PointIndex* self)
    {
        ayqy(self, false, 0L);
    }

    internal static unsafe void* DestroyPointIndex(
        PriveRo.Syvotro.Core.SpatialAPI.PointIndex* self,
        uint flags)
    {
        beyh(self);
        if ((flags & 1u) != 0u)
        {
            delete((void*)self);
        }
        return (void*)self;
    }

    internal static unsafe void ResetPointZIndex(PriveRo.Syvotro.Core.SpatialAPI.PointZIndex* self)
    {
        ayrd(self, false, 0L);
    }

    internal static unsafe void* DestroyPointZIndex(
        PriveRo.Syvotro.Core.SpatialAPI.PointZIndex* self,
        uint flags)
    {
        beyq(self);
        if ((flags & 1u) != 0u)
        {
            delete((void*)self);
        }
        return (void*)self;
    }

    internal static unsafe void ResetPointZaIndex(PriveRo.Syvotro.Core.SpatialAPI.PointZAIndex* self)
    {
        ayri(self, false, 0L);
    }

    internal static unsafe void* DestroyPointZaIndex(
        PriveRo.Syvotro.Core.SpatialAPI.PointZAIndex* self,
        uint flags)
    {
        beyz(self);
        if ((flags & 1u) != 0u)
        {
            delete((void*)self);
        }
        return (void*)self;
    }

    /// <summary>
    /// Same pattern as the other point index resets, except that bezi also receives 69632 and 0
    /// ahead of the false and 0L pair.
    /// </summary>
    internal static unsafe void ResetPointZStructIndex(PriveRo.Syvotro.Core.SpatialAPI.PointZStructIndex* self)
    {
        bezi(self, 69632, 0, false, 0L);
    }

    internal static unsafe void* DestroyPointZStructIndex(
        PriveRo.Syvotro.Core.SpatialAPI.PointZStructIndex* self,
        uint flags)
    {
        bezj(self);
        if ((flags & 1u) != 0u)
        {
            delete((void*)self);
        }
        return (void*)self;
    }

    internal static unsafe void* DestroyPointZAttrIndex(
        PriveRo.Syvotro.Core.SpatialAPI.PointZAttrIndex* self,
        uint flags)
    {
        bezx(self);
        if ((flags & 1u) != 0u)
        {
            delete((void*)self);
        }
        return (void*)self;
    }

    /// <summary>
    /// TIN index teardown through bfgi, then an optional delete on bit 0.
    /// </summary>
    internal static unsafe void* DestroyTinIndex(
        PriveRo.Syvotro.Core.SpatialAPI.TINIndex* self,
        uint flags)
    {
        bfgi(self);
        if ((flags & 1u) != 0u)
        {
            delete((void*)self);
        }
        return (void*)self;
    }

    internal static unsafe void* DestroyShellIndex(
        PriveRo.Syvotro.Core.SpatialAPI.ShellIndex* self,
        uint flags)
    {
        bfak(self);
        if ((flags & 1u) != 0u)
        {
            delete((void*)self);
        }
        return (void*)self;
    }

    internal static unsafe void* DestroyGraph3DIndex(
        PriveRo.Syvotro.Core.SpatialAPI.Graph3DIndex* self,
        uint flags)
    {
        besm(self);
        if ((flags & 1u) != 0u)
        {
            delete((void*)self);
        }
        return (void*)self;
    }

    internal static unsafe void* DestroyUcsoIndex(
        PriveRo.Syvotro.Core.SpatialAPI.UCSOIndex* self,
        uint flags)
    {
        bfmq(self);
        if ((flags & 1u) != 0u)
        {
            delete((void*)self);
        }
        return (void*)self;
    }

    /// <summary>
    /// Copies an unmapped index through aypq on its BaseIndex base and returns self.
    /// </summary>
    internal static unsafe
      PriveRo.Syvotro.Core.SpatialAPI.UnmappedIndex* AssignUnmappedIndex(
          PriveRo.Syvotro.Core.SpatialAPI.UnmappedIndex* self,
          PriveRo.Syvotro.Core.SpatialAPI.UnmappedIndex* other)
    {
        aypq((PriveRo.Syvotro.Core.SpatialAPI.BaseIndex*)self,
            (PriveRo.Syvotro.Core.SpatialAPI.BaseIndex*)other);
        PriveRo.Syvotro.Core.SpatialAPI.UnmappedIndex* result = self;
        return result;
    }

    internal static unsafe void* DestroyUnmappedIndex(
        PriveRo.Syvotro.Core.SpatialAPI.UnmappedIndex* self,
        uint flags)
    {
        bfno(self);
        if ((flags & 1u) != 0u)
        {
            delete((void*)self);
        }
        return (void*)self;
    }

    /// <summary>
    /// Sequence base assign, reset and move forward to azjc, azjd and azje on the aq view. Assign
    /// and move return self for chaining.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe App.NativeLayouts.anc* AssignSequenceBase(App.NativeLayouts.anc* self, App.NativeLayouts.anc* other)
    {
        azjc((App.NativeLayouts.aq*)self, (App.NativeLayouts.aq*)other);
        return self;
    }

    internal static unsafe void ResetSequenceBase(App.NativeLayouts.anc* self)
    {
        azjd((App.NativeLayouts.aq*)self);
    }

    internal static unsafe App.NativeLayouts.anc* MoveSequenceBase(App.NativeLayouts.anc* self, App.NativeLayouts.anc* other)
    {
        azje((App.NativeLayouts.aq*)self, (App.NativeLayouts.aq*)other);
        return self;
    }

    /// <summary>
    /// Object index teardown through bdeu, with the bit-0 delete rule.
    /// </summary>
    internal static unsafe void* DestroyDbObjectIndex(
        PriveRo.Syvotro.Core.SpatialAPI.DBObjectIndex* self,
        uint flags)
    {
        bdeu(self);
        if ((flags & 1u) != 0u)
        {
            delete((void*)self);
        }
        return (void*)self;
    }

    /// <summary>
    /// Semantic index teardown through bdgn, with the bit-0 delete rule.
    /// </summary>
    internal static unsafe void* DestroyDbSemanticIndex(
        PriveRo.Syvotro.Core.SpatialAPI.DBSemanticIndex* self,
        uint flags)
    {
        bdgn(self);
        if ((flags & 1u) != 0u)
        {
            delete((void*)self);
        }
        return (void*)self;
    }

    /// <summary>
    /// Block base assign, reset and move forward to azjf, azjg and azjh on the au view.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe App.NativeLayouts.ane* AssignBlockBase(App.NativeLayouts.ane* self, App.NativeLayouts.ane* other)
    {
        azjf((App.NativeLayouts.au*)self, (App.NativeLayouts.au*)other);
        return self;
    }

    internal static unsafe void ResetBlockBase(App.NativeLayouts.ane* self)
    {
        azjg((App.NativeLayouts.au*)self);
    }

    /// <summary>
    /// Knot and MK block release both reach aysx through the ObjectLoadedDataBlock base, so a
    /// change to aysx affects both.
    /// </summary>
    internal static unsafe void ReleaseLoadedKnot(
        PriveRo.Syvotro.Core.SpatialAPI.DBSemanticIndex.LoadedKnot* self)
    {
        aysx((PriveRo.Syvotro.Core.SpatialAPI.DBObjectIndex.ObjectLoadedDataBlock*)self);
    }

    internal static unsafe void ReleaseLoadedMkBlock(
        PriveRo.Syvotro.Core.SpatialAPI.DBSemanticIndex.LoadedMKBlock* self)
    {
        aysx((PriveRo.Syvotro.Core.SpatialAPI.DBObjectIndex.ObjectLoadedDataBlock*)self);
    }

    /// <summary>
    /// Node base assign, reset and move forward to azjl, azjm and azjn on the aw view.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe App.NativeLayouts.anf* AssignNodeBase(App.NativeLayouts.anf* self, App.NativeLayouts.anf* other)
    {
        azjl((App.NativeLayouts.aw*)self, (App.NativeLayouts.aw*)other);
        return self;
    }

    internal static unsafe void ResetNodeBase(App.NativeLayouts.anf* self)
    {
        azjm((App.NativeLayouts.aw*)self);
    }

    internal static unsafe App.NativeLayouts.ane* MoveBlockBase(App.NativeLayouts.ane* self, App.NativeLayouts.ane* other)
    {
        azjh((App.NativeLayouts.au*)self, (App.NativeLayouts.au*)other);
        return self;
    }

    /// <summary>
    /// LoadedKnot and LoadedMKBlock assignment both copy through ayug on their shared
    /// ObjectLoadedDataBlock base and return the target.
    /// </summary>
    internal static unsafe
      PriveRo.Syvotro.Core.SpatialAPI.DBSemanticIndex.LoadedKnot* AssignLoadedKnot(
          PriveRo.Syvotro.Core.SpatialAPI.DBSemanticIndex.LoadedKnot* self,
          PriveRo.Syvotro.Core.SpatialAPI.DBSemanticIndex.LoadedKnot* other)
    {
        ayug((PriveRo.Syvotro.Core.SpatialAPI.DBObjectIndex.ObjectLoadedDataBlock*)self,
            (PriveRo.Syvotro.Core.SpatialAPI.DBObjectIndex.ObjectLoadedDataBlock*)other);
        PriveRo.Syvotro.Core.SpatialAPI.DBSemanticIndex.LoadedKnot* result = self;
        return result;
    }

    internal static unsafe
      PriveRo.Syvotro.Core.SpatialAPI.DBSemanticIndex.LoadedMKBlock* AssignLoadedMkBlock(
          PriveRo.Syvotro.Core.SpatialAPI.DBSemanticIndex.LoadedMKBlock* self,
          PriveRo.Syvotro.Core.SpatialAPI.DBSemanticIndex.LoadedMKBlock* other)
    {
        ayug((PriveRo.Syvotro.Core.SpatialAPI.DBObjectIndex.ObjectLoadedDataBlock*)self,
            (PriveRo.Syvotro.Core.SpatialAPI.DBObjectIndex.ObjectLoadedDataBlock*)other);
        PriveRo.Syvotro.Core.SpatialAPI.DBSemanticIndex.LoadedMKBlock* result = self;
        return result;
    }

    internal static unsafe App.NativeLayouts.anf* MoveNodeBase(App.NativeLayouts.anf* self, App.NativeLayouts.anf* other)
    {
        azjn((App.NativeLayouts.aw*)self, (App.NativeLayouts.aw*)other);
        return self;
    }

    /// <summary>
    /// Resets a B-tree knot through aysw on its ObjectDataBlock base, a different base from the one
    /// used by the loaded-block helpers above.
    /// </summary>
    internal static unsafe void ResetBTreeKnot(
        PriveRo.Syvotro.Core.SpatialAPI.DBSemanticIndex.BTreeKnot* self)
    {
        aysw((PriveRo.Syvotro.Core.SpatialAPI.DBObjectIndex.ObjectDataBlock*)self);
    }
}
