/*
 * Supplies the low-level copy, release and arithmetic helpers that the rest of the partial Module1
 * class calls on raw native pointers. Assign-style methods copy a source object into a destination
 * and return the destination so calls can be chained. Most of them do this by casting both
 * pointers to a base type and forwarding to that base's assign helper. Dispose-style methods run a
 * type's destruct or release helper, then free the memory only when bit 0 of the flags argument is
 * set, so one entry point serves both in-place teardown and teardown plus free. Thin iterator and
 * allocator helpers forward to core routines or return their first argument unchanged, and the
 * numeric helpers cover integer powers, squares, distances and a float epsilon widening.
 */
#pragma warning disable 1591

using PriveRo.Syvotro.Core.GISCore;
    using System;
    
    
    internal partial class Module1
    {
        
        /// <summary>
        /// Views the block as its IteratorCore base and resets it through ResetIteratorCore,
        /// returning the same pointer so the caller can keep using it.
        /// </summary>
        internal static unsafe NativeTypes.NativeBlock76* ResetIteratorBase(NativeTypes.NativeBlock76* a)
        {
            ResetIteratorCore(((NativeTypes.IteratorCore*)(a)));
            return a;
        }

        /// <summary>
        /// Frees the table-pointer array with delete; the first argument and the element count are
        /// accepted but never read, so freeing does not depend on how many slots were requested.
        /// </summary>
        internal static unsafe void DeallocateTransformationTables(NativeTypes.NativeRecord13* a, TransformationTable** _Ptr, ulong __unnamed001)
        {
            delete(_Ptr);
        }

        /// <summary>
        /// Gets storage for _Count table pointers from AllocateTableStorage, passing 0 as its
        /// second argument; DeallocateTransformationTables is the matching release.
        /// </summary>
        internal static unsafe TransformationTable** AllocateTransformationTables(NativeTypes.NativeRecord13* a, ulong _Count)
        {
            return AllocateTableStorage(_Count, ((ulong)(0)));
        }

        /// <summary>
        /// Resets the proxy in two cast steps: it is treated as a LongValue61 for ResetIteratorAux,
        /// which in turn clears its _Iterator_base_aux part.
        /// </summary>
        internal static unsafe NativeTypes.IteratorProxy* ResetIteratorProxy(NativeTypes.IteratorProxy* a)
        {
            ResetIteratorAux(((NativeTypes.LongValue61*)(a)));
            return a;
        }

        internal static unsafe NativeTypes.LongValue61* ResetIteratorAux(NativeTypes.LongValue61* a)
        {
            ClearIteratorBase(((NativeTypes._Iterator_base_aux*)(a)));
            return a;
        }

        /// <summary>
        /// Returns the largest element count the table allocator reports; the constant is positive,
        /// so the comparison always picks it and the fallback of 1 is only reachable if the
        /// constant were 0.
        /// </summary>
        internal static unsafe ulong MaxAllocationCount(NativeTypes.NativeRecord13* a)
        {
            ulong maxCount = 2305843009213693951UL;
            ulong result;
            if ((0 < maxCount))
            {
                result = maxCount;
            }
            else
            {
                result = ((ulong)(1));
            }

            return result;
        }

        /// <summary>
        /// Moves the iterator by _Off through AdvanceIteratorCore on its IteratorCore base;
        /// negative offsets are passed through unchanged and left to that routine.
        /// </summary>
        internal static unsafe NativeTypes.NativeBlock76* AdvanceIteratorBase(NativeTypes.NativeBlock76* a, long _Off)
        {
            AdvanceIteratorCore(((NativeTypes.IteratorCore*)(a)), _Off);
            return a;
        }

        /// <summary>
        /// Returns the allocator reference it was given; b is ignored.
        /// </summary>
        internal static unsafe NativeTypes.AllocatorRef* IdentityAllocatorRef(NativeTypes.AllocatorRef* a, NativeTypes.NativeRecord13* b)
        {
            return a;
        }

        /// <summary>
        /// Produces the scalar-pointer tag value that FillRangeChecked and DestroyRangeNoOp take to
        /// select their overload; both range ends are ignored.
        /// </summary>
        internal static unsafe NativeTypes._Scalar_ptr_iterator_tag DefaultScalarIteratorTag(TransformationTable*** a, TransformationTable*** b)
        {
            return default(NativeTypes._Scalar_ptr_iterator_tag);
        }

        /// <summary>
        /// Fills _Count slots starting at _First with the pointer at _Val via
        /// FillTransformationTables; the allocator and the two tags only select this overload and
        /// are not read.
        /// </summary>
        internal static unsafe void FillRangeChecked(TransformationTable** _First, ulong _Count, TransformationTable** _Val, NativeTypes.NativeRecord13* __unnamed003, NativeTypes._Scalar_ptr_iterator_tag __unnamed004, NativeTypes._Range_checked_iterator_tag __unnamed005)
        {
            FillTransformationTables(_First, _Count, _Val);
        }

        /// <summary>
        /// Leaves the range untouched: the elements are plain pointers, and none of the four
        /// arguments is read.
        /// </summary>
        internal static unsafe void DestroyRangeNoOp(TransformationTable** _First, TransformationTable** _Last, NativeTypes.NativeRecord13* _Al, NativeTypes._Scalar_ptr_iterator_tag __unnamed003)
        {
        }

        /// <summary>
        /// Builds the unchanged-base-type tag and forwards to the two-argument overload, which
        /// reads the pointer stored at _It.
        /// </summary>
        internal static unsafe TransformationTable** DereferenceUncheckedIterator(TransformationTable*** _It)
        {
            NativeTypes._Unchanged_checked_iterator_base_type_tag tag = default(NativeTypes._Unchanged_checked_iterator_base_type_tag);
            return DereferenceUncheckedIterator(_It, tag);
        }

        /// <summary>
        /// Returns a unchanged; the two iterator arguments only take part in overload choice.
        /// </summary>
        internal static unsafe NativeTypes.random_access_iterator_tag* ForwardRandomAccessTag(NativeTypes.random_access_iterator_tag* a, TransformationTable*** b, TransformationTable*** c)
        {
            return a;
        }

        /// <summary>
        /// Returns a default move tag that lets CopyRangeChecked be selected; the iterator is not
        /// read.
        /// </summary>
        internal static unsafe NativeTypes._Undefined_move_tag DefaultUndefinedMoveTag(TransformationTable*** a)
        {
            return default(NativeTypes._Undefined_move_tag);
        }

        /// <summary>
        /// Copies the range from _First up to _Last into _Dest through CopyTransformationTables and
        /// returns whatever that returns; the two tag parameters are never read.
        /// </summary>
        internal static unsafe TransformationTable** CopyRangeChecked(TransformationTable** _First, TransformationTable** _Last, TransformationTable** _Dest, NativeTypes.NativeRecord13* _Al, NativeTypes._Undefined_move_tag __unnamed004, NativeTypes._Range_checked_iterator_tag __unnamed005)
        {
            return CopyTransformationTables(_First, _Last, _Dest, _Al);
        }

        /// <summary>
        /// Reads one level through _It, giving the table pointer it refers to; _It must point at
        /// readable memory.
        /// </summary>
        internal static unsafe TransformationTable** DereferenceUncheckedIterator(TransformationTable*** _It, NativeTypes._Unchanged_checked_iterator_base_type_tag __unnamed001)
        {
            return *_It;
        }

        /// <summary>
        /// Returns a unchanged; b is ignored.
        /// </summary>
        internal static unsafe NativeTypes.random_access_iterator_tag* RandomAccessTagCopy(NativeTypes.random_access_iterator_tag* a, TransformationTable*** b)
        {
            return a;
        }

        /// <summary>
        /// Frees the CTransformNTV2 kept in the table's first pointer-sized field: it runs
        /// DestructTransformNTV2, frees the memory, then writes null back, so a second call finds
        /// null and does nothing.
        /// </summary>
        internal static unsafe void ReleaseTransformationTable(TransformationTable* a)
        {
            if ((*(CTransformNTV2**)a != null))
            {
                DestructTransformNTV2(*(CTransformNTV2**)a);
                delete(*(CTransformNTV2**)a);
                *(CTransformNTV2**)a = null;
            }

        }

        /// <summary>
        /// Reads the same first field that ReleaseTransformationTable clears, so after a release
        /// this returns null.
        /// </summary>
        internal static unsafe CTransformNTV2* GetTransformNTV2(TransformationTable* a)
        {
            return *(CTransformNTV2**)a;
        }

        /// <summary>
        /// Raises _X to an integer power by repeated squaring, using about log2(|_Y|)
        /// multiplications. For _X = 3, _Y = 5 (binary 101): bit 1 gives power = 3 and _X becomes
        /// 9, bit 0 skips and _X becomes 81, bit 1 gives power = 3 * 81 = 243.
        /// </summary>
        internal static double PowByIntegerExponent(double _X, int _Y)
        {
            double power = default(double);
            uint exponentBits = default(uint);
            uint zero = default(uint);
            double result = default(double);
            if ((0 <= _Y))
            {
                exponentBits = ((uint)(_Y));
            }
            else
            {
                zero = 0;
                // Negating in unsigned arithmetic keeps int.MinValue valid: 0u -
                // (uint)(-2147483648) wraps to 2147483648, a magnitude that a signed negation
                // could not hold.
                exponentBits = zero - ((uint)(_Y));
            }

            power = 1;
            // _X is squared after each pass, so on pass k it holds the original value raised to
            // 2^k; the break inside the body stops the loop before one more needless squaring.
            for (; ; _X = (_X * _X))
            {
                if ((0 != (exponentBits & 1)))
                {
                    power = (power * _X);
                }

                exponentBits = (exponentBits >> 1);
                // For _Y = 0 the first pass tests a zero bit, shifts to zero and breaks with power
                // still 1, so any base to the power 0 gives 1.
                if ((0 == exponentBits))
                {
                    break;
                }
            }

            // A negative exponent takes the reciprocal at the end, e.g. _X = 2, _Y = -3 gives 1 /
            // 8 = 0.125; with _X = 0 the double division yields infinity rather than throwing.
            if ((_Y < 0))
            {
                result = (1 / power);
            }
            else
            {
                result = power;
            }

            power = result;
            return power;
        }

        /// <summary>
        /// Integer-exponent pow overload; it uses the squaring loop instead of a general
        /// floating-point power.
        /// </summary>
        internal static double pow(double _X, int _Y)
        {
            return PowByIntegerExponent(_X, _Y);
        }

        /// <summary>
        /// Returns the shared message map from GetThisMessageMap; the application pointer is not
        /// read.
        /// </summary>
        internal static unsafe AFX_MSGMAP* GetMessageMap(CGISCoreApp* a)
        {
            return GetThisMessageMap();
        }

        /// <summary>
        /// Calls AppRun on the application viewed as its CWinApp base; nothing is returned to the
        /// caller.
        /// </summary>
        internal static unsafe void ExitApplication(CGISCoreApp* a)
        {
            AppRun(((CWinApp*)(a)));
        }

        /// <summary>
        /// Runs AppInitialize on the CWinApp base and reports 1 whatever that call does, so callers
        /// never see a failure from this method.
        /// </summary>
        internal static unsafe int InitializeApplication(CGISCoreApp* a)
        {
            AppInitialize(((CWinApp*)(a)));
            return 1;
        }

        /// <summary>
        /// Hands the 64-bit value stored at lp to the destination's InterfaceHandleBase assignment,
        /// which decides how the old and new handles are treated, and returns a for chaining.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName()]
        internal static unsafe ATL.InterfaceHandle* AssignInterfaceHandle(ATL.InterfaceHandle* a, ATL.InterfaceHandle* lp)
        {
            AssignInterfaceHandleBase(((ATL.InterfaceHandleBase*)(a)), *(long*)lp);
            return a;
        }

        /// <summary>
        /// Same pattern as the interface handle: the source's first 64-bit field goes to
        /// AssignSyncHandleCore.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName()]
        internal static unsafe ATL.SyncHandle* AssignSyncHandle(ATL.SyncHandle* a, ATL.SyncHandle* lp)
        {
            AssignSyncHandleCore(((ATL.SyncHandleCore*)(a)), *(long*)lp);
            return a;
        }

        /// <summary>
        /// Resets the handle by releasing it through its SyncHandleBase view.
        /// </summary>
        internal static unsafe void ResetSyncHandle(ATL.SyncHandleCore* a)
        {
            ReleaseSyncHandleBase(((ATL.SyncHandleBase*)(a)));
        }

        /// <summary>
        /// Stores a fresh copy of src's string in a's pointer field, then checks that the copy did
        /// not lose content before returning a.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName()]
        internal static unsafe ATL.CComBSTR* AssignBstrCopy(ATL.CComBSTR* a, ATL.CComBSTR* src)
        {
            *(char**)a = CopyBstrValue(src);
            // An empty result from a non-empty source means the allocation in CopyBstrValue
            // returned null, so the method raises an error through ThrowHResult with the fixed
            // code shown instead of returning a silently empty string.
            if ((!(IsBstrEmpty(src))
                        && IsBstrEmpty(a)))
            {
                ThrowHResult(-2147024882);
            }

            return a;
        }

        /// <summary>
        /// Makes an independent copy of the string held in a in one of three ways: an empty string
        /// gives a null pointer, a non-null pointer is copied using its stored byte length, and
        /// otherwise a zero-length string is allocated.
        /// </summary>
        internal static unsafe char* CopyBstrValue(ATL.CComBSTR* a)
        {
            char* copy = default(char*);
            if (IsBstrEmpty(a))
            {
                copy = ((char*)0);
            }
            else if ((*(char**)a != null))
            {
                // Copying by byte length rather than by character count keeps strings with
                // embedded null characters or an odd byte count intact.
                copy = SysAllocStringByteLen((sbyte*)*(char**)a, SysStringByteLen(*(char**)a));
            }
            else
            {
                copy = SysAllocStringByteLen(null, 0);
            }

            return copy;
        }

        /// <summary>
        /// Zeroes a's first 16-bit field, the VARIANT type tag, so the target starts out empty
        /// before InternalCopyVariant fills it from varSrc; a is returned for chaining.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName()]
        internal static unsafe ATL.CComVariant* AssignVariantCopy(ATL.CComVariant* a, ATL.CComVariant* varSrc)
        {
            *(short*)a = 0;
            InternalCopyVariant(a, ((tagVARIANT*)(varSrc)));
            return a;
        }

        /// <summary>
        /// Copies through the system VariantCopy and returns its HRESULT unchanged, so a negative
        /// value reports failure to the caller.
        /// </summary>
        internal static unsafe int CopyVariantValue(ATL.CComVariant* a, tagVARIANT* pSrc)
        {
            return VariantCopy(((tagVARIANT*)(a)), pSrc);
        }

        /// <summary>
        /// Copies the single 64-bit span value from span into a and returns a.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName()]
        internal static unsafe ATL.CFileTimeSpan* AssignTimeSpanValue(ATL.CFileTimeSpan* a, ATL.CFileTimeSpan* span)
        {
            *(long*)a = *(long*)span;
            return a;
        }

        /// <summary>
        /// Always returns 0.
        /// </summary>
        internal static int _AfxInitManaged()
        {
            return 0;
        }

        /// <summary>
        /// Leaves a unchanged; dcSrc is not read.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName()]
        internal static unsafe CDumpContext* AssignDumpContext(CDumpContext* a, CDumpContext* dcSrc)
        {
            return a;
        }

        /// <summary>
        /// Copies cp into a through the BrushHandleBase assignment and returns a.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName()]
        internal static unsafe BrushHandle* AssignBrushHandle(BrushHandle* a, BrushHandle* cp)
        {
            AssignBrushHandleBase(((BrushHandleBase*)(a)), ((BrushHandleBase*)(cp)));
            return a;
        }

        /// <summary>
        /// Stores nativePath as the pointer in the wrapper's first field, so later calls on a work
        /// on that native path.
        /// </summary>
        internal static unsafe void SetNativePath(Gdiplus.GraphicsPath* a, Gdiplus.GpPath* nativePath)
        {
            *(Gdiplus.GpPath**)a = nativePath;
        }

        /// <summary>
        /// Leaves a unchanged; b is not read.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName()]
        internal static unsafe NativeTypes._Container_base_aux* AssignContainerBase(NativeTypes._Container_base_aux* a, NativeTypes._Container_base_aux* b)
        {
            return a;
        }

        /// <summary>
        /// Runs the ACException destruct helper, then frees the object only when bit 0 of b is set,
        /// e.g. b = 1 frees while b = 0 or 2 keeps the memory. The pointer is returned either way,
        /// so after a free the caller must not read it.
        /// </summary>
        internal static unsafe void* DisposeACException(PriveRo.Syvotro.Core.GISCore.ACException* a, uint b)
        {
            DestructACException(a);
            if ((0 != (b & 1)))
            {
                delete(a);
            }

            return a;
        }

        /// <summary>
        /// Same flag rule for ArgumentException: DestructArgumentException runs first, then delete
        /// only for odd b, e.g. b = 3 frees and b = 2 does not.
        /// </summary>
        internal static unsafe void* DisposeArgumentException(PriveRo.Syvotro.Core.GISCore.ArgumentException* a, uint b)
        {
            DestructArgumentException(a);
            if ((0 != (b & 1)))
            {
                delete(a);
            }

            return a;
        }

        /// <summary>
        /// Copies b into a through their common ArgumentException base, so only that base's
        /// assignment runs.
        /// </summary>
        internal static unsafe PriveRo.Syvotro.Core.GISCore.ArgumentNullException* AssignArgumentNullException(PriveRo.Syvotro.Core.GISCore.ArgumentNullException* a, PriveRo.Syvotro.Core.GISCore.ArgumentNullException* b)
        {
            AssignArgumentException(((PriveRo.Syvotro.Core.GISCore.ArgumentException*)(a)), ((PriveRo.Syvotro.Core.GISCore.ArgumentException*)(b)));
            return a;
        }

        /// <summary>
        /// Tears down through DestructArgumentNullException; bit 0 of b decides whether the memory
        /// is also freed.
        /// </summary>
        internal static unsafe void* DisposeArgumentNullException(PriveRo.Syvotro.Core.GISCore.ArgumentNullException* a, uint b)
        {
            DestructArgumentNullException(a);
            if ((0 != (b & 1)))
            {
                delete(a);
            }

            return a;
        }

        /// <summary>
        /// Assigns through the ArgumentException base, like the null-argument variant.
        /// </summary>
        internal static unsafe PriveRo.Syvotro.Core.GISCore.ArgumentOutOfRangeException* AssignArgumentOutOfRangeException(PriveRo.Syvotro.Core.GISCore.ArgumentOutOfRangeException* a, PriveRo.Syvotro.Core.GISCore.ArgumentOutOfRangeException* b)
        {
            AssignArgumentException(((PriveRo.Syvotro.Core.GISCore.ArgumentException*)(a)), ((PriveRo.Syvotro.Core.GISCore.ArgumentException*)(b)));
            return a;
        }

        /// <summary>
        /// Bit 0 of b controls the free after DestructArgumentOutOfRangeException.
        /// </summary>
        internal static unsafe void* DisposeArgumentOutOfRangeException(PriveRo.Syvotro.Core.GISCore.ArgumentOutOfRangeException* a, uint b)
        {
            DestructArgumentOutOfRangeException(a);
            if ((0 != (b & 1)))
            {
                delete(a);
            }

            return a;
        }

        /// <summary>
        /// Also assigns through the ArgumentException base.
        /// </summary>
        internal static unsafe PriveRo.Syvotro.Core.GISCore.ArgumentIncorrectValueException* AssignArgumentIncorrectValueException(PriveRo.Syvotro.Core.GISCore.ArgumentIncorrectValueException* a, PriveRo.Syvotro.Core.GISCore.ArgumentIncorrectValueException* b)
        {
            AssignArgumentException(((PriveRo.Syvotro.Core.GISCore.ArgumentException*)(a)), ((PriveRo.Syvotro.Core.GISCore.ArgumentException*)(b)));
            return a;
        }

        /// <summary>
        /// Destructs, then frees only for odd b.
        /// </summary>
        internal static unsafe void* DisposeArgumentIncorrectValueException(PriveRo.Syvotro.Core.GISCore.ArgumentIncorrectValueException* a, uint b)
        {
            DestructArgumentIncorrectValueException(a);
            if ((0 != (b & 1)))
            {
                delete(a);
            }

            return a;
        }

        /// <summary>
        /// Assigns through the ACException base rather than ArgumentException.
        /// </summary>
        internal static unsafe PriveRo.Syvotro.Core.GISCore.OutOfMemoryException* AssignOutOfMemoryException(PriveRo.Syvotro.Core.GISCore.OutOfMemoryException* a, PriveRo.Syvotro.Core.GISCore.OutOfMemoryException* b)
        {
            AssignACException(((PriveRo.Syvotro.Core.GISCore.ACException*)(a)), ((PriveRo.Syvotro.Core.GISCore.ACException*)(b)));
            return a;
        }

        /// <summary>
        /// Destructs, then frees when bit 0 of b is set.
        /// </summary>
        internal static unsafe void* DisposeOutOfMemoryException(PriveRo.Syvotro.Core.GISCore.OutOfMemoryException* a, uint b)
        {
            DestructOutOfMemoryException(a);
            if ((0 != (b & 1)))
            {
                delete(a);
            }

            return a;
        }

        /// <summary>
        /// Destruct then optional free, with the same flag test as the other exception types.
        /// </summary>
        internal static unsafe void* DisposeFileNotFoundException(PriveRo.Syvotro.Core.GISCore.FileNotFoundException* a, uint b)
        {
            DestructFileNotFoundException(a);
            if ((0 != (b & 1)))
            {
                delete(a);
            }

            return a;
        }

        /// <summary>
        /// Same two steps for the disk-space exception.
        /// </summary>
        internal static unsafe void* DisposeNotEnoughFreeDiskSpaceException(PriveRo.Syvotro.Core.GISCore.NotEnoughFreeDiskSpaceException* a, uint b)
        {
            DestructNotEnoughFreeDiskSpaceException(a);
            if ((0 != (b & 1)))
            {
                delete(a);
            }

            return a;
        }

        /// <summary>
        /// Assigns through the ACException base.
        /// </summary>
        internal static unsafe PriveRo.Syvotro.Core.GISCore.ProcessTerminatedException* AssignProcessTerminatedException(PriveRo.Syvotro.Core.GISCore.ProcessTerminatedException* a, PriveRo.Syvotro.Core.GISCore.ProcessTerminatedException* b)
        {
            AssignACException(((PriveRo.Syvotro.Core.GISCore.ACException*)(a)), ((PriveRo.Syvotro.Core.GISCore.ACException*)(b)));
            return a;
        }

        /// <summary>
        /// Destructs, then frees when bit 0 of b is set.
        /// </summary>
        internal static unsafe void* DisposeProcessTerminatedException(PriveRo.Syvotro.Core.GISCore.ProcessTerminatedException* a, uint b)
        {
            DestructProcessTerminatedException(a);
            if ((0 != (b & 1)))
            {
                delete(a);
            }

            return a;
        }

        /// <summary>
        /// Leaves a unchanged; b is not read.
        /// </summary>
        internal static unsafe PriveRo.Syvotro.Core.GISCore.ACSystem* AssignACSystem(PriveRo.Syvotro.Core.GISCore.ACSystem* a, PriveRo.Syvotro.Core.GISCore.ACSystem* b)
        {
            return a;
        }

        /// <summary>
        /// Copies b's locator storage into a, with both arrays viewed as their LocatorStorage base.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName()]
        internal static unsafe PriveRo.Syvotro.Core.GISCore.LocatorArray* AssignLocatorArray(PriveRo.Syvotro.Core.GISCore.LocatorArray* a, PriveRo.Syvotro.Core.GISCore.LocatorArray* b)
        {
            AssignLocatorStorage(((NativeTypes.LocatorStorage*)(a)), ((NativeTypes.LocatorStorage*)(b)));
            return a;
        }

        /// <summary>
        /// Same as AssignLocatorArray, over the ZA storage type.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName()]
        internal static unsafe PriveRo.Syvotro.Core.GISCore.LocatorZAArray* AssignLocatorZAArray(PriveRo.Syvotro.Core.GISCore.LocatorZAArray* a, PriveRo.Syvotro.Core.GISCore.LocatorZAArray* b)
        {
            AssignLocatorZAStorage(((NativeTypes.LocatorZAStorage*)(a)), ((NativeTypes.LocatorZAStorage*)(b)));
            return a;
        }

        /// <summary>
        /// Copies b's count handle into a and, when it is non-zero, adds one shared reference so
        /// both holders are counted; a zero handle shares nothing and no count is touched.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName()]
        internal static unsafe boost.detail.shared_count* AssignSharedCount(boost.detail.shared_count* a, boost.detail.shared_count* r)
        {
            *(long*)a = *(long*)r;
            if ((*(long*)a != 0))
            {
                AddSharedReference(*(long*)a);
            }

            return a;
        }

        /// <summary>
        /// Same copy-then-increment as AssignSharedCount, but it raises the weak count through
        /// AddWeakReference instead of the shared one.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName()]
        internal static unsafe boost.detail.weak_count* AssignWeakCount(boost.detail.weak_count* a, boost.detail.weak_count* r)
        {
            *(long*)a = *(long*)r;
            if ((*(long*)a != 0))
            {
                AddWeakReference(*(long*)a);
            }

            return a;
        }

        /// <summary>
        /// Passes the object to ExceptionRelease through its exception base; nothing is thrown
        /// here.
        /// </summary>
        internal static unsafe void ThrowBadWeakPtr(boost.bad_weak_ptr* a)
        {
            ExceptionRelease(((NativeTypes.exception*)(a)));
        }

        /// <summary>
        /// Releases the pen's resources through ReleasePen before the optional free, so the release
        /// runs even when the memory is kept.
        /// </summary>
        internal static unsafe void* DisposeACPen(PriveRo.Syvotro.Core.GISCore.ACPen* a, uint b)
        {
            ReleasePen(a);
            if ((0 != (b & 1)))
            {
                delete(a);
            }

            return a;
        }

        /// <summary>
        /// Brush counterpart: ReleaseBrush runs, then delete only when bit 0 of b is set.
        /// </summary>
        internal static unsafe void* DisposeACBrush(PriveRo.Syvotro.Core.GISCore.ACBrush* a, uint b)
        {
            ReleaseBrush(a);
            if ((0 != (b & 1)))
            {
                delete(a);
            }

            return a;
        }

        /// <summary>
        /// Font counterpart using ReleaseFont.
        /// </summary>
        internal static unsafe void* DisposeACFont(PriveRo.Syvotro.Core.GISCore.ACFont* a, uint b)
        {
            ReleaseFont(a);
            if ((0 != (b & 1)))
            {
                delete(a);
            }

            return a;
        }

        /// <summary>
        /// Uses ReleaseSymbolBase, while the ACSymbolB variant below uses ReleaseSymbol.
        /// </summary>
        internal static unsafe void* DisposeACSymbol(PriveRo.Syvotro.Core.GISCore.ACSymbol* a, uint b)
        {
            ReleaseSymbolBase(a);
            if ((0 != (b & 1)))
            {
                delete(a);
            }

            return a;
        }

        /// <summary>
        /// ReleaseSymbol, then an optional free.
        /// </summary>
        internal static unsafe void* DisposeACSymbolB(PriveRo.Syvotro.Core.GISCore.ACSymbolB* a, uint b)
        {
            ReleaseSymbol(a);
            if ((0 != (b & 1)))
            {
                delete(a);
            }

            return a;
        }

        /// <summary>
        /// ReleaseTunnelProfile, then a free on odd b.
        /// </summary>
        internal static unsafe void* DisposeACTunnelProfile(PriveRo.Syvotro.Core.GISCore.ACTunnelProfile* a, uint b)
        {
            ReleaseTunnelProfile(a);
            if ((0 != (b & 1)))
            {
                delete(a);
            }

            return a;
        }

        /// <summary>
        /// Same two steps using ReleaseTrenchProfile.
        /// </summary>
        internal static unsafe void* DisposeACTrenchProfile(PriveRo.Syvotro.Core.GISCore.ACTrenchProfile* a, uint b)
        {
            ReleaseTrenchProfile(a);
            if ((0 != (b & 1)))
            {
                delete(a);
            }

            return a;
        }

        /// <summary>
        /// Assigns through the ACGradient base.
        /// </summary>
        internal static unsafe PriveRo.Syvotro.Core.GISCore.CutoffGradient* AssignCutoffGradient(PriveRo.Syvotro.Core.GISCore.CutoffGradient* a, PriveRo.Syvotro.Core.GISCore.CutoffGradient* b)
        {
            AssignACGradient(((PriveRo.Syvotro.Core.GISCore.ACGradient*)(a)), ((PriveRo.Syvotro.Core.GISCore.ACGradient*)(b)));
            return a;
        }

        /// <summary>
        /// Destructs, then frees when bit 0 of b is set.
        /// </summary>
        internal static unsafe void* DisposeCutoffGradient(PriveRo.Syvotro.Core.GISCore.CutoffGradient* a, uint b)
        {
            DestructCutoffGradient(a);
            if ((0 != (b & 1)))
            {
                delete(a);
            }

            return a;
        }

        /// <summary>
        /// Destructs, then frees only for odd b.
        /// </summary>
        internal static unsafe void* DisposeTransparentGradient(PriveRo.Syvotro.Core.GISCore.TransparentGradient* a, uint b)
        {
            DestructTransparentGradient(a);
            if ((0 != (b & 1)))
            {
                delete(a);
            }

            return a;
        }

        /// <summary>
        /// Destructs the classifier, then frees when bit 0 of b is set.
        /// </summary>
        internal static unsafe void* DisposeACClassifier(PriveRo.Syvotro.Core.GISCore.ACClassifier* a, uint b)
        {
            DestructACClassifier(a);
            if ((0 != (b & 1)))
            {
                delete(a);
            }

            return a;
        }

        /// <summary>
        /// Assigns through the ACClassifier base.
        /// </summary>
        internal static unsafe PriveRo.Syvotro.Core.GISCore.ClassifierStratum* AssignClassifierStratum(PriveRo.Syvotro.Core.GISCore.ClassifierStratum* a, PriveRo.Syvotro.Core.GISCore.ClassifierStratum* b)
        {
            AssignACClassifier(((PriveRo.Syvotro.Core.GISCore.ACClassifier*)(a)), ((PriveRo.Syvotro.Core.GISCore.ACClassifier*)(b)));
            return a;
        }

        /// <summary>
        /// Destructs, then frees only for odd b.
        /// </summary>
        internal static unsafe void* DisposeClassifierStratum(PriveRo.Syvotro.Core.GISCore.ClassifierStratum* a, uint b)
        {
            DestructClassifierStratum(a);
            if ((0 != (b & 1)))
            {
                delete(a);
            }

            return a;
        }

        /// <summary>
        /// Also assigns through the ACClassifier base.
        /// </summary>
        internal static unsafe PriveRo.Syvotro.Core.GISCore.TransparentClassifier* AssignTransparentClassifier(PriveRo.Syvotro.Core.GISCore.TransparentClassifier* a, PriveRo.Syvotro.Core.GISCore.TransparentClassifier* b)
        {
            AssignACClassifier(((PriveRo.Syvotro.Core.GISCore.ACClassifier*)(a)), ((PriveRo.Syvotro.Core.GISCore.ACClassifier*)(b)));
            return a;
        }

        /// <summary>
        /// Destructs, then frees when bit 0 of b is set.
        /// </summary>
        internal static unsafe void* DisposeTransparentClassifier(PriveRo.Syvotro.Core.GISCore.TransparentClassifier* a, uint b)
        {
            DestructTransparentClassifier(a);
            if ((0 != (b & 1)))
            {
                delete(a);
            }

            return a;
        }

        /// <summary>
        /// Destructs, then frees only for odd b.
        /// </summary>
        internal static unsafe void* DisposeIncremental(PriveRo.Syvotro.Core.GISCore.Incremental* a, uint b)
        {
            DestructIncremental(a);
            if ((0 != (b & 1)))
            {
                delete(a);
            }

            return a;
        }

        /// <summary>
        /// Assigns through the Incremental base.
        /// </summary>
        internal static unsafe PriveRo.Syvotro.Core.GISCore.TransparentIncremental* AssignTransparentIncremental(PriveRo.Syvotro.Core.GISCore.TransparentIncremental* a, PriveRo.Syvotro.Core.GISCore.TransparentIncremental* b)
        {
            AssignIncremental(((PriveRo.Syvotro.Core.GISCore.Incremental*)(a)), ((PriveRo.Syvotro.Core.GISCore.Incremental*)(b)));
            return a;
        }

        /// <summary>
        /// Destructs, then frees when bit 0 of b is set.
        /// </summary>
        internal static unsafe void* DisposeTransparentIncremental(PriveRo.Syvotro.Core.GISCore.TransparentIncremental* a, uint b)
        {
            DestructTransparentIncremental(a);
            if ((0 != (b & 1)))
            {
                delete(a);
            }

            return a;
        }

        /// <summary>
        /// Always returns a null pointer; a is not read.
        /// </summary>
        internal static unsafe void* GetNullPresentation(PriveRo.Syvotro.Core.GISCore.ACDCPresentation* a)
        {
            return ((void*)(0));
        }

        /// <summary>
        /// Leaves a unchanged; b is not read.
        /// </summary>
        internal static unsafe PriveRo.Syvotro.Core.GISCore.CoorTransformation* AssignCoorTransformation(PriveRo.Syvotro.Core.GISCore.CoorTransformation* a, PriveRo.Syvotro.Core.GISCore.CoorTransformation* b)
        {
            return a;
        }

        /// <summary>
        /// Leaves a unchanged; b is not read.
        /// </summary>
        internal static unsafe PriveRo.Syvotro.Core.GISCore.BaseCodec* AssignBaseCodec(PriveRo.Syvotro.Core.GISCore.BaseCodec* a, PriveRo.Syvotro.Core.GISCore.BaseCodec* b)
        {
            return a;
        }

        /// <summary>
        /// The result only fits for |i| up to 46340; beyond that the product exceeds int.MaxValue.
        /// </summary>
        internal static int Square(int i)
        {
            return (i * i);
        }

        /// <summary>
        /// Multiplies in double and narrows to float, so rounding happens once, at the end.
        /// </summary>
        internal static float Square(float v)
        {
            return ((float)((v * ((double)(v)))));
        }

        internal static double Square(double v)
        {
            return (v * v);
        }

        /// <summary>
        /// Euclidean distance in the plane, e.g. (0,0) to (3,4) gives sqrt(9 + 16) = 5.
        /// </summary>
        internal static double Distance2D(double x1, double y1, double x2, double y2)
        {
            return sqrt((Square((x2 - x1)) + Square((y2 - y1))));
        }

        /// <summary>
        /// Adds the z difference to the same sum, e.g. (0,0,0) to (1,2,2) gives sqrt(1 + 4 + 4) =
        /// 3.
        /// </summary>
        internal static double Distance3D(double x1, double y1, double z1, double x2, double y2, double z2)
        {
            double dx = default(double);
            double dy = default(double);
            dx = (x2 - x1);
            dy = (y2 - y1);
            return sqrt((((Square(dx) + Square(dy)) + Square((z2 - z1)))));
        }

        /// <summary>
        /// Skips the square root, so callers can compare these values directly when ranking
        /// distances; (0,0,0) to (1,2,2) gives 9.
        /// </summary>
        internal static double SquaredDistance3D(double x1, double y1, double z1, double x2, double y2, double z2)
        {
            return (((Square((x2 - x1)) + Square((y2 - y1))) + Square((z2 - z1))));
        }

        /// <summary>
        /// Moves f by factor times |f| times 2^-23, the spacing of floats just above 1, so the step
        /// grows with the value. For f = 100 and factor = 1 the result is about 100.0000119; a
        /// negative factor moves down, and f = 0 returns 0 for any factor.
        /// </summary>
        internal static double ExpandByEpsilon(float f, double factor)
        {
            return (f + (factor * (AbsoluteValue(f) * 1.1920928955078125E-07)));
        }

        /// <summary>
        /// Leaves a unchanged; b is not read.
        /// </summary>
        internal static unsafe PriveRo.Syvotro.Core.GISCore.ACMath* AssignACMath(PriveRo.Syvotro.Core.GISCore.ACMath* a, PriveRo.Syvotro.Core.GISCore.ACMath* b)
        {
            return a;
        }

        /// <summary>
        /// Destructs the index, then frees when bit 0 of b is set.
        /// </summary>
        internal static unsafe void* DisposeSimpleIndex(PriveRo.Syvotro.Core.GISCore.SimpleIndex* a, uint b)
        {
            DestructSimpleIndex(a);
            if ((0 != (b & 1)))
            {
                delete(a);
            }

            return a;
        }

        /// <summary>
        /// Leaves a unchanged; b is not read.
        /// </summary>
        internal static unsafe PriveRo.Syvotro.Core.GISCore.PrjBaseAPI* AssignPrjBaseAPI(PriveRo.Syvotro.Core.GISCore.PrjBaseAPI* a, PriveRo.Syvotro.Core.GISCore.PrjBaseAPI* b)
        {
            return a;
        }

        /// <summary>
        /// Destructs, then frees only for odd b.
        /// </summary>
        internal static unsafe void* DisposeObject2D(PriveRo.Syvotro.Core.GISCore.Object2D* a, uint b)
        {
            DestructObject2D(a);
            if ((0 != (b & 1)))
            {
                delete(a);
            }

            return a;
        }

        /// <summary>
        /// Destructs, then frees when bit 0 of b is set.
        /// </summary>
        internal static unsafe void* DisposeObject3D(PriveRo.Syvotro.Core.GISCore.Object3D* a, uint b)
        {
            DestructObject3D(a);
            if ((0 != (b & 1)))
            {
                delete(a);
            }

            return a;
        }

        /// <summary>
        /// Destructs, then frees only for odd b.
        /// </summary>
        internal static unsafe void* DisposeObjectParts(PriveRo.Syvotro.Core.GISCore.ObjectParts* a, uint b)
        {
            DestructObjectParts(a);
            if ((0 != (b & 1)))
            {
                delete(a);
            }

            return a;
        }

        /// <summary>
        /// Assigns through the Object2D base.
        /// </summary>
        internal static unsafe PriveRo.Syvotro.Core.GISCore.ObjectPoint* AssignObjectPoint(PriveRo.Syvotro.Core.GISCore.ObjectPoint* a, PriveRo.Syvotro.Core.GISCore.ObjectPoint* b)
        {
            AssignObject2D(((PriveRo.Syvotro.Core.GISCore.Object2D*)(a)), ((PriveRo.Syvotro.Core.GISCore.Object2D*)(b)));
            return a;
        }

        /// <summary>
        /// Destructs, then frees when bit 0 of b is set.
        /// </summary>
        internal static unsafe void* DisposeObjectPoint(PriveRo.Syvotro.Core.GISCore.ObjectPoint* a, uint b)
        {
            DestructObjectPoint(a);
            if ((0 != (b & 1)))
            {
                delete(a);
            }

            return a;
        }

        /// <summary>
        /// Also assigns through the Object2D base.
        /// </summary>
        internal static unsafe PriveRo.Syvotro.Core.GISCore.ObjectMultiPoint* AssignObjectMultiPoint(PriveRo.Syvotro.Core.GISCore.ObjectMultiPoint* a, PriveRo.Syvotro.Core.GISCore.ObjectMultiPoint* b)
        {
            AssignObject2D(((PriveRo.Syvotro.Core.GISCore.Object2D*)(a)), ((PriveRo.Syvotro.Core.GISCore.Object2D*)(b)));
            return a;
        }

        /// <summary>
        /// Destructs, then frees only for odd b.
        /// </summary>
        internal static unsafe void* DisposeObjectMultiPoint(PriveRo.Syvotro.Core.GISCore.ObjectMultiPoint* a, uint b)
        {
            DestructObjectMultiPoint(a);
            if ((0 != (b & 1)))
            {
                delete(a);
            }

            return a;
        }

        /// <summary>
        /// Assigns through ObjectParts rather than Object2D.
        /// </summary>
        internal static unsafe PriveRo.Syvotro.Core.GISCore.ObjectPolyLine* AssignObjectPolyLine(PriveRo.Syvotro.Core.GISCore.ObjectPolyLine* a, PriveRo.Syvotro.Core.GISCore.ObjectPolyLine* b)
        {
            AssignObjectParts(((PriveRo.Syvotro.Core.GISCore.ObjectParts*)(a)), ((PriveRo.Syvotro.Core.GISCore.ObjectParts*)(b)));
            return a;
        }

        /// <summary>
        /// Destructs, then frees when bit 0 of b is set.
        /// </summary>
        internal static unsafe void* DisposeObjectPolyLine(PriveRo.Syvotro.Core.GISCore.ObjectPolyLine* a, uint b)
        {
            DestructObjectPolyLine(a);
            if ((0 != (b & 1)))
            {
                delete(a);
            }

            return a;
        }

        /// <summary>
        /// Assigns through the Object3D base.
        /// </summary>
        internal static unsafe PriveRo.Syvotro.Core.GISCore.ObjectRegularNet* AssignObjectRegularNet(PriveRo.Syvotro.Core.GISCore.ObjectRegularNet* a, PriveRo.Syvotro.Core.GISCore.ObjectRegularNet* b)
        {
            AssignObject3D(((PriveRo.Syvotro.Core.GISCore.Object3D*)(a)), ((PriveRo.Syvotro.Core.GISCore.Object3D*)(b)));
            return a;
        }

        /// <summary>
        /// Destructs, then frees only for odd b.
        /// </summary>
        internal static unsafe void* DisposeObjectRegularNet(PriveRo.Syvotro.Core.GISCore.ObjectRegularNet* a, uint b)
        {
            DestructObjectRegularNet(a);
            if ((0 != (b & 1)))
            {
                delete(a);
            }

            return a;
        }

        /// <summary>
        /// Assigns through the Object2D base.
        /// </summary>
        internal static unsafe PriveRo.Syvotro.Core.GISCore.SubObject2D* AssignSubObject2D(PriveRo.Syvotro.Core.GISCore.SubObject2D* a, PriveRo.Syvotro.Core.GISCore.SubObject2D* b)
        {
            AssignObject2D(((PriveRo.Syvotro.Core.GISCore.Object2D*)(a)), ((PriveRo.Syvotro.Core.GISCore.Object2D*)(b)));
            return a;
        }

        /// <summary>
        /// Destructs, then frees when bit 0 of b is set.
        /// </summary>
        internal static unsafe void* DisposeSubObject2D(PriveRo.Syvotro.Core.GISCore.SubObject2D* a, uint b)
        {
            DestructSubObject2D(a);
            if ((0 != (b & 1)))
            {
                delete(a);
            }

            return a;
        }

        /// <summary>
        /// Assigns through the Object3D base.
        /// </summary>
        internal static unsafe PriveRo.Syvotro.Core.GISCore.SubObject3D* AssignSubObject3D(PriveRo.Syvotro.Core.GISCore.SubObject3D* a, PriveRo.Syvotro.Core.GISCore.SubObject3D* b)
        {
            AssignObject3D(((PriveRo.Syvotro.Core.GISCore.Object3D*)(a)), ((PriveRo.Syvotro.Core.GISCore.Object3D*)(b)));
            return a;
        }

        /// <summary>
        /// Destructs, then frees only for odd b.
        /// </summary>
        internal static unsafe void* DisposeSubObject3D(PriveRo.Syvotro.Core.GISCore.SubObject3D* a, uint b)
        {
            DestructSubObject3D(a);
            if ((0 != (b & 1)))
            {
                delete(a);
            }

            return a;
        }

        /// <summary>
        /// Assigns through the BaseObject base.
        /// </summary>
        internal static unsafe PriveRo.Syvotro.Core.GISCore.ObjectUnmapped* AssignObjectUnmapped(PriveRo.Syvotro.Core.GISCore.ObjectUnmapped* a, PriveRo.Syvotro.Core.GISCore.ObjectUnmapped* b)
        {
            AssignBaseObject(((PriveRo.Syvotro.Core.GISCore.BaseObject*)(a)), ((PriveRo.Syvotro.Core.GISCore.BaseObject*)(b)));
            return a;
        }

        /// <summary>
        /// Destructs, then frees when bit 0 of b is set.
        /// </summary>
        internal static unsafe void* DisposeObjectUnmapped(PriveRo.Syvotro.Core.GISCore.ObjectUnmapped* a, uint b)
        {
            DestructObjectUnmapped(a);
            if ((0 != (b & 1)))
            {
                delete(a);
            }

            return a;
        }

        /// <summary>
        /// Destructs the point, then frees only for odd b.
        /// </summary>
        internal static unsafe void* DisposePoint(PriveRo.Syvotro.Core.GISCore.Point* a, uint b)
        {
            DestructPoint(a);
            if ((0 != (b & 1)))
            {
                delete(a);
            }

            return a;
        }

        /// <summary>
        /// Destructs, then frees when bit 0 of b is set.
        /// </summary>
        internal static unsafe void* DisposePointZ(PriveRo.Syvotro.Core.GISCore.PointZ* a, uint b)
        {
            DestructPointZ(a);
            if ((0 != (b & 1)))
            {
                delete(a);
            }

            return a;
        }

        /// <summary>
        /// Destructs, then frees only for odd b.
        /// </summary>
        internal static unsafe void* DisposePointZA(PriveRo.Syvotro.Core.GISCore.PointZA* a, uint b)
        {
            DestructPointZA(a);
            if ((0 != (b & 1)))
            {
                delete(a);
            }

            return a;
        }

        /// <summary>
        /// Constructs the struct in place through ConstructPointZStruct with the fixed arguments
        /// 69632 and 0.
        /// </summary>
        internal static unsafe void InitializePointZStruct(PriveRo.Syvotro.Core.GISCore.PointZStruct* a)
        {
            ConstructPointZStruct(a, 69632, 0);
        }

        /// <summary>
        /// Destructs, then frees when bit 0 of b is set.
        /// </summary>
        internal static unsafe void* DisposePointZStruct(PriveRo.Syvotro.Core.GISCore.PointZStruct* a, uint b)
        {
            DestructPointZStruct(a);
            if ((0 != (b & 1)))
            {
                delete(a);
            }

            return a;
        }

        /// <summary>
        /// Destructs, then frees only for odd b.
        /// </summary>
        internal static unsafe void* DisposePointZAttr(PriveRo.Syvotro.Core.GISCore.PointZAttr* a, uint b)
        {
            DestructPointZAttr(a);
            if ((0 != (b & 1)))
            {
                delete(a);
            }

            return a;
        }

        /// <summary>
        /// Destructs the multipoint, then frees when bit 0 of b is set.
        /// </summary>
        internal static unsafe void* DisposeMultiPoint(PriveRo.Syvotro.Core.GISCore.MultiPoint* a, uint b)
        {
            DestructMultiPoint(a);
            if ((0 != (b & 1)))
            {
                delete(a);
            }

            return a;
        }

        /// <summary>
        /// Destructs, then frees only for odd b.
        /// </summary>
        internal static unsafe void* DisposeMultiPointZ(PriveRo.Syvotro.Core.GISCore.MultiPointZ* a, uint b)
        {
            DestructMultiPointZ(a);
            if ((0 != (b & 1)))
            {
                delete(a);
            }

            return a;
        }

        /// <summary>
        /// Destructs, then frees when bit 0 of b is set; the pointer is returned in both cases.
        /// </summary>
        internal static unsafe void* DisposeMultiPointZA(PriveRo.Syvotro.Core.GISCore.MultiPointZA* a, uint b)
        {
            DestructMultiPointZA(a);
            if ((0 != (b & 1)))
            {
                delete(a);
            }

            return a;
        }
    }

#pragma warning restore 1591
