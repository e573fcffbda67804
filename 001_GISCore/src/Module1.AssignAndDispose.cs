#pragma warning disable 1591

using PriveRo.Syvotro.Core.GISCore;
    using System;
    
    
    internal partial class Module1
    {
        
        /// <summary>
        /// Forwards to the core reset and returns the same pointer so that calls can be chained.
        /// </summary>
        internal static unsafe NativeTypes.NativeBlock76* ResetIteratorBase(NativeTypes.NativeBlock76* a)
        {
            ResetIteratorCore(((NativeTypes.IteratorCore*)(a)));
            return a;
        }

        /// <summary>
        /// Frees the block by its start address alone. The allocator record and the element count
        /// are not read, and no element is destroyed here.
        /// </summary>
        internal static unsafe void DeallocateTransformationTables(NativeTypes.NativeRecord13* a, TransformationTable** _Ptr, ulong __unnamed001)
        {
            delete(_Ptr);
        }

        /// <summary>
        /// Gets storage for _Count table pointers from AllocateTableStorage. The allocator record
        /// is not consulted.
        /// </summary>
        internal static unsafe TransformationTable** AllocateTransformationTables(NativeTypes.NativeRecord13* a, ulong _Count)
        {
            return AllocateTableStorage(_Count, ((ulong)(0)));
        }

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
        /// Largest element count for transformation-table storage. It returns 2305843009213693951,
        /// which is 2^61 − 1 = ulong.MaxValue / 8. For 8-byte elements, any count up to it times 8
        /// still fits in a ulong.
        /// </summary>
        internal static unsafe ulong MaxAllocationCount(NativeTypes.NativeRecord13* a)
        {
            ulong tmp1_return = default(ulong);
            ulong _1 = 2305843009213693951UL;
            ulong tmp4_return;
            if ((0 < _1))
            {
                tmp4_return = _1;
            }
            else
            {
                tmp4_return = ((ulong)(1));
            }

            tmp1_return = tmp4_return;
            return tmp1_return;
        }

        /// <summary>
        /// Advances by _Off through the core iterator and returns the same pointer for chaining.
        /// </summary>
        internal static unsafe NativeTypes.NativeBlock76* AdvanceIteratorBase(NativeTypes.NativeBlock76* a, long _Off)
        {
            AdvanceIteratorCore(((NativeTypes.IteratorCore*)(a)), _Off);
            return a;
        }

        /// <summary>
        /// Returns a unchanged; b is not read, so there is no allocator state to copy.
        /// </summary>
        internal static unsafe NativeTypes.AllocatorRef* IdentityAllocatorRef(NativeTypes.AllocatorRef* a, NativeTypes.NativeRecord13* b)
        {
            return a;
        }

        /// <summary>
        /// Returns a default tag value. The arguments only steer overload selection and are not
        /// read.
        /// </summary>
        internal static unsafe NativeTypes._Scalar_ptr_iterator_tag DefaultScalarIteratorTag(TransformationTable*** a, TransformationTable*** b)
        {
            NativeTypes._Scalar_ptr_iterator_tag _0 = default(NativeTypes._Scalar_ptr_iterator_tag);
            NativeTypes._Scalar_ptr_iterator_tag _1 = default(NativeTypes._Scalar_ptr_iterator_tag);
            _0 = _1;
            return _0;
        }

        /// <summary>
        /// The tag arguments carry no data and only select this overload. FillTransformationTables
        /// writes *_Val into _Count slots starting at _First.
        /// </summary>
        internal static unsafe void FillRangeChecked(TransformationTable** _First, ulong _Count, TransformationTable** _Val, NativeTypes.NativeRecord13* __unnamed003, NativeTypes._Scalar_ptr_iterator_tag __unnamed004, NativeTypes._Range_checked_iterator_tag __unnamed005)
        {
            FillTransformationTables(_First, _Count, _Val);
        }

        /// <summary>
        /// The elements are raw TransformationTable pointers, so ending their lifetime takes no
        /// work. The tables they point to are left untouched.
        /// </summary>
        internal static unsafe void DestroyRangeNoOp(TransformationTable** _First, TransformationTable** _Last, NativeTypes.NativeRecord13* _Al, NativeTypes._Scalar_ptr_iterator_tag __unnamed003)
        {
        }

        /// <summary>
        /// Unwraps the iterator to the plain pointer it holds, through the tagged overload below.
        /// </summary>
        internal static unsafe TransformationTable** DereferenceUncheckedIterator(TransformationTable*** _It)
        {
            TransformationTable** tmp1_return = default(TransformationTable**);
            NativeTypes._Unchanged_checked_iterator_base_type_tag _0 = default(NativeTypes._Unchanged_checked_iterator_base_type_tag);
            TransformationTable** _1 = default(TransformationTable**);
            _1 = DereferenceUncheckedIterator(_It, _0);
            tmp1_return = _1;
            return tmp1_return;
        }

        /// <summary>
        /// Returns a unchanged; b and c only select the overload.
        /// </summary>
        internal static unsafe NativeTypes.random_access_iterator_tag* ForwardRandomAccessTag(NativeTypes.random_access_iterator_tag* a, TransformationTable*** b, TransformationTable*** c)
        {
            return a;
        }

        /// <summary>
        /// Returns a default tag value. The argument only steers overload selection and is not
        /// read.
        /// </summary>
        internal static unsafe NativeTypes._Undefined_move_tag DefaultUndefinedMoveTag(TransformationTable*** a)
        {
            NativeTypes._Undefined_move_tag _0 = default(NativeTypes._Undefined_move_tag);
            NativeTypes._Undefined_move_tag _1 = default(NativeTypes._Undefined_move_tag);
            _0 = _1;
            return _0;
        }

        /// <summary>
        /// Copies [_First, _Last) into _Dest through CopyTransformationTables and returns its
        /// result. The tag arguments only select this overload.
        /// </summary>
        internal static unsafe TransformationTable** CopyRangeChecked(TransformationTable** _First, TransformationTable** _Last, TransformationTable** _Dest, NativeTypes.NativeRecord13* _Al, NativeTypes._Undefined_move_tag __unnamed004, NativeTypes._Range_checked_iterator_tag __unnamed005)
        {
            TransformationTable** tmp1_return = default(TransformationTable**);
            TransformationTable** _1 = default(TransformationTable**);
            _1 = CopyTransformationTables(_First, _Last, _Dest, _Al);
            tmp1_return = _1;
            return tmp1_return;
        }

        /// <summary>
        /// The tag marks the iterator as already unchecked, so the stored pointer is returned as it
        /// is.
        /// </summary>
        internal static unsafe TransformationTable** DereferenceUncheckedIterator(TransformationTable*** _It, NativeTypes._Unchanged_checked_iterator_base_type_tag __unnamed001)
        {
            TransformationTable** tmp1_return = default(TransformationTable**);
            TransformationTable** _1 = default(TransformationTable**);
            TransformationTable** _Result = default(TransformationTable**);
            _1 = *_It;
            _Result = _1;
            tmp1_return = _Result;
            return tmp1_return;
        }

        /// <summary>
        /// Returns a unchanged; b only selects the overload.
        /// </summary>
        internal static unsafe NativeTypes.random_access_iterator_tag* RandomAccessTagCopy(NativeTypes.random_access_iterator_tag* a, TransformationTable*** b)
        {
            return a;
        }

        /// <summary>
        /// Frees the CTransformNTV2 held in the first pointer-sized field of the table. The
        /// destructor runs first, then the memory is freed, then the field is set to null. Clearing
        /// the field makes a second call do nothing and makes GetTransformNTV2 return null
        /// afterwards.
        /// </summary>
        internal static unsafe void ReleaseTransformationTable(TransformationTable* a)
        {
            // A null field means nothing is held, and the table is left as it is.
            if ((*(CTransformNTV2**)a != null))
            {
                DestructTransformNTV2(*(CTransformNTV2**)a);
                delete(*(CTransformNTV2**)a);
                *(CTransformNTV2**)a = null;
            }

        }

        /// <summary>
        /// Reads the same field that ReleaseTransformationTable clears. The table keeps ownership
        /// and that call deletes the object, so the returned pointer must not be used after the
        /// table is released.
        /// </summary>
        internal static unsafe CTransformNTV2* GetTransformNTV2(TransformationTable* a)
        {
            CTransformNTV2* tmp1_return = default(CTransformNTV2*);
            CTransformNTV2* _1 = default(CTransformNTV2*);
            _1 = *(CTransformNTV2**)a;
            tmp1_return = _1;
            return tmp1_return;
        }

        /// <summary>
        /// Raises _X to an integer power by repeated squaring, so the number of multiplications
        /// grows with the bit length of |_Y|, not with |_Y| itself. For 3^5 the exponent bits are
        /// 101: the result takes 3, then 81 (3 squared twice), giving 243.
        /// </summary>
        internal static double PowByIntegerExponent(double _X, int _Y)
        {
            double tmp1_return = default(double);
            uint _1 = default(uint);
            uint _2 = default(uint);
            double _3 = default(double);
            // The magnitude is taken as an unsigned value so that int.MinValue works: 0u −
            // (uint)(−2147483648) is 2147483648, which a negated int could not hold.
            if ((0 <= _Y))
            {
                _1 = ((uint)(_Y));
            }
            else
            {
                _2 = 0;
                _1 = _2 - ((uint)(_Y));
            }

            // With _Y == 0 the loop finds no set bit and stops at once, so the result is 1 for
            // every base, including 0, infinities and NaN.
            tmp1_return = 1;
            // _X is squared only after a bit has been used and the loop did not break, so the last
            // pass does no extra squaring.
            for (; ; _X = (_X * _X))
            {
                if ((0 != (_1 & 1)))
                {
                    tmp1_return = (tmp1_return * _X);
                }

                _1 = (_1 >> 1);
                if ((0 == _1))
                {
                    break;
                }
            }

            // A negative exponent is applied as the reciprocal of the positive power: 2^-3
            // computes 8 and returns 0.125. A zero base with a negative exponent divides 1 by zero
            // and gives an infinity. A positive power that overflows to infinity gives 0.
            if ((_Y < 0))
            {
                _3 = (1 / tmp1_return);
            }
            else
            {
                _3 = tmp1_return;
            }

            tmp1_return = _3;
            return tmp1_return;
        }

        /// <summary>
        /// Integer-exponent overload that passes straight through to PowByIntegerExponent, with the
        /// same results for zero and negative exponents.
        /// </summary>
        internal static double pow(double _X, int _Y)
        {
            double tmp1_return = default(double);
            double _1 = default(double);
            double _2 = default(double);
            _2 = PowByIntegerExponent(_X, _Y);
            _1 = _2;
            tmp1_return = _1;
            return tmp1_return;
        }

        /// <summary>
        /// Returns the static map of the class; the instance argument is not read.
        /// </summary>
        internal static unsafe AFX_MSGMAP* GetMessageMap(CGISCoreApp* a)
        {
            AFX_MSGMAP* tmp1_return = default(AFX_MSGMAP*);
            AFX_MSGMAP* _1 = default(AFX_MSGMAP*);
            _1 = GetThisMessageMap();
            tmp1_return = _1;
            return tmp1_return;
        }

        internal static unsafe void ExitApplication(CGISCoreApp* a)
        {
            AppRun(((CWinApp*)(a)));
        }

        /// <summary>
        /// Returns 1, the nonzero value MFC takes as successful start-up, whatever AppInitialize
        /// did. Start-up is therefore never reported as failed from here.
        /// </summary>
        internal static unsafe int InitializeApplication(CGISCoreApp* a)
        {
            AppInitialize(((CWinApp*)(a)));
            return 1;
        }

        [System.Runtime.CompilerServices.SpecialName()]
        internal static unsafe ATL.InterfaceHandle* AssignInterfaceHandle(ATL.InterfaceHandle* a, ATL.InterfaceHandle* lp)
        {
            ATL.InterfaceHandle* tmp1_return = default(ATL.InterfaceHandle*);
            // Passes the first 64 bits of lp, the raw interface value, to the base assignment, not
            // the wrapper itself.
            AssignInterfaceHandleBase(((ATL.InterfaceHandleBase*)(a)), *(long*)lp);
            tmp1_return = a;
            return tmp1_return;
        }

        [System.Runtime.CompilerServices.SpecialName()]
        internal static unsafe ATL.SyncHandle* AssignSyncHandle(ATL.SyncHandle* a, ATL.SyncHandle* lp)
        {
            ATL.SyncHandle* tmp1_return = default(ATL.SyncHandle*);
            // Passes the first 64 bits of lp, the raw handle value, to the core assignment.
            AssignSyncHandleCore(((ATL.SyncHandleCore*)(a)), *(long*)lp);
            tmp1_return = a;
            return tmp1_return;
        }

        internal static unsafe void ResetSyncHandle(ATL.SyncHandleCore* a)
        {
            ReleaseSyncHandleBase(((ATL.SyncHandleBase*)(a)));
        }

        /// <summary>
        /// Replaces the string pointer with a fresh copy of src. An empty copy of a non-empty
        /// source counts as a failed copy and is reported by throwing the HRESULT, not by leaving
        /// the destination quietly empty.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName()]
        internal static unsafe ATL.CComBSTR* AssignBstrCopy(ATL.CComBSTR* a, ATL.CComBSTR* src)
        {
            ATL.CComBSTR* tmp2_return = default(ATL.CComBSTR*);
            *(char**)a = CopyBstrValue(src);
            if ((!(IsBstrEmpty(src))
                        && IsBstrEmpty(a)))
            {
                ThrowHResult(-2147024882);
            }

            tmp2_return = a;
            return tmp2_return;
        }

        /// <summary>
        /// There are three outcomes. An empty source gives a null BSTR. A non-null one is copied by
        /// byte length, so embedded nulls and an odd byte count are kept. Otherwise a zero-length
        /// BSTR is allocated, so the caller gets a non-null value.
        /// </summary>
        internal static unsafe char* CopyBstrValue(ATL.CComBSTR* a)
        {
            char* tmp2_return = default(char*);
            if (IsBstrEmpty(a))
            {
                tmp2_return = ((char*)0);
            }
            else if ((*(char**)a != null))
            {
                tmp2_return = SysAllocStringByteLen((sbyte*)*(char**)a, SysStringByteLen(*(char**)a));
            }
            else
            {
                tmp2_return = SysAllocStringByteLen(null, 0);
            }

            return tmp2_return;
        }

        /// <summary>
        /// Sets the type tag of the destination (its first 16 bits) to VT_EMPTY, which is 0, before
        /// copying. The copy then sees a destination that holds nothing, not stale contents left
        /// from before.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName()]
        internal static unsafe ATL.CComVariant* AssignVariantCopy(ATL.CComVariant* a, ATL.CComVariant* varSrc)
        {
            ATL.CComVariant* tmp2_return = default(ATL.CComVariant*);
            *(short*)a = 0;
            InternalCopyVariant(a, ((tagVARIANT*)(varSrc)));
            tmp2_return = a;
            return tmp2_return;
        }

        /// <summary>
        /// Returns the HRESULT from VariantCopy unchanged. Nothing here throws, so callers must
        /// check the result.
        /// </summary>
        internal static unsafe int CopyVariantValue(ATL.CComVariant* a, tagVARIANT* pSrc)
        {
            int tmp2_return = default(int);
            int _1 = default(int);
            int _2 = default(int);
            _2 = VariantCopy(((tagVARIANT*)(a)), pSrc);
            _1 = _2;
            tmp2_return = _1;
            return tmp2_return;
        }

        /// <summary>
        /// Copies the 64-bit span value, which is the only state carried.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName()]
        internal static unsafe ATL.CFileTimeSpan* AssignTimeSpanValue(ATL.CFileTimeSpan* a, ATL.CFileTimeSpan* span)
        {
            ATL.CFileTimeSpan* tmp2_return = default(ATL.CFileTimeSpan*);
            *(long*)a = *(long*)span;
            tmp2_return = a;
            return tmp2_return;
        }

        /// <summary>
        /// Always reports 0.
        /// </summary>
        internal static int _AfxInitManaged()
        {
            return 0;
        }

        /// <summary>
        /// Copies no state: the destination comes back unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName()]
        internal static unsafe CDumpContext* AssignDumpContext(CDumpContext* a, CDumpContext* dcSrc)
        {
            CDumpContext* tmp1_return = default(CDumpContext*);
            tmp1_return = a;
            return tmp1_return;
        }

        [System.Runtime.CompilerServices.SpecialName()]
        internal static unsafe BrushHandle* AssignBrushHandle(BrushHandle* a, BrushHandle* cp)
        {
            BrushHandle* tmp1_return = default(BrushHandle*);
            AssignBrushHandleBase(((BrushHandleBase*)(a)), ((BrushHandleBase*)(cp)));
            tmp1_return = a;
            return tmp1_return;
        }

        /// <summary>
        /// Stores the native handle as it is. Nothing is cloned, so the path refers to the caller's
        /// native object.
        /// </summary>
        internal static unsafe void SetNativePath(Gdiplus.GraphicsPath* a, Gdiplus.GpPath* nativePath)
        {
            *(Gdiplus.GpPath**)a = nativePath;
        }

        /// <summary>
        /// Copies no state: the destination comes back unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName()]
        internal static unsafe NativeTypes._Container_base_aux* AssignContainerBase(NativeTypes._Container_base_aux* a, NativeTypes._Container_base_aux* b)
        {
            NativeTypes._Container_base_aux* tmp1_return = default(NativeTypes._Container_base_aux*);
            tmp1_return = a;
            return tmp1_return;
        }

        /// <summary>
        /// Deleting-destructor pattern shared by every Dispose method in this class. The destructor
        /// always runs; the memory is freed only when bit 0 of b is set. Clear bit 0 for an object
        /// whose storage this call must not free. The returned pointer is a even after it was
        /// freed, so do not read through it.
        /// </summary>
        internal static unsafe void* DisposeACException(PriveRo.Syvotro.Core.GISCore.ACException* a, uint b)
        {
            void* tmp3_return = default(void*);
            DestructACException(a);
            if ((0 != (b & 1)))
            {
                delete(a);
            }

            tmp3_return = a;
            return tmp3_return;
        }

        internal static unsafe void* DisposeArgumentException(PriveRo.Syvotro.Core.GISCore.ArgumentException* a, uint b)
        {
            void* tmp3_return = default(void*);
            DestructArgumentException(a);
            if ((0 != (b & 1)))
            {
                delete(a);
            }

            tmp3_return = a;
            return tmp3_return;
        }

        /// <summary>
        /// Assignment goes only through the ArgumentException base. a is returned at the same
        /// address.
        /// </summary>
        internal static unsafe PriveRo.Syvotro.Core.GISCore.ArgumentNullException* AssignArgumentNullException(PriveRo.Syvotro.Core.GISCore.ArgumentNullException* a, PriveRo.Syvotro.Core.GISCore.ArgumentNullException* b)
        {
            PriveRo.Syvotro.Core.GISCore.ArgumentNullException* tmp1_return = default(PriveRo.Syvotro.Core.GISCore.ArgumentNullException*);
            AssignArgumentException(((PriveRo.Syvotro.Core.GISCore.ArgumentException*)(a)), ((PriveRo.Syvotro.Core.GISCore.ArgumentException*)(b)));
            tmp1_return = a;
            return tmp1_return;
        }

        internal static unsafe void* DisposeArgumentNullException(PriveRo.Syvotro.Core.GISCore.ArgumentNullException* a, uint b)
        {
            void* tmp3_return = default(void*);
            DestructArgumentNullException(a);
            if ((0 != (b & 1)))
            {
                delete(a);
            }

            tmp3_return = a;
            return tmp3_return;
        }

        /// <summary>
        /// Assignment goes only through the ArgumentException base.
        /// </summary>
        internal static unsafe PriveRo.Syvotro.Core.GISCore.ArgumentOutOfRangeException* AssignArgumentOutOfRangeException(PriveRo.Syvotro.Core.GISCore.ArgumentOutOfRangeException* a, PriveRo.Syvotro.Core.GISCore.ArgumentOutOfRangeException* b)
        {
            PriveRo.Syvotro.Core.GISCore.ArgumentOutOfRangeException* tmp1_return = default(PriveRo.Syvotro.Core.GISCore.ArgumentOutOfRangeException*);
            AssignArgumentException(((PriveRo.Syvotro.Core.GISCore.ArgumentException*)(a)), ((PriveRo.Syvotro.Core.GISCore.ArgumentException*)(b)));
            tmp1_return = a;
            return tmp1_return;
        }

        internal static unsafe void* DisposeArgumentOutOfRangeException(PriveRo.Syvotro.Core.GISCore.ArgumentOutOfRangeException* a, uint b)
        {
            void* tmp3_return = default(void*);
            DestructArgumentOutOfRangeException(a);
            if ((0 != (b & 1)))
            {
                delete(a);
            }

            tmp3_return = a;
            return tmp3_return;
        }

        /// <summary>
        /// Assignment goes only through the ArgumentException base.
        /// </summary>
        internal static unsafe PriveRo.Syvotro.Core.GISCore.ArgumentIncorrectValueException* AssignArgumentIncorrectValueException(PriveRo.Syvotro.Core.GISCore.ArgumentIncorrectValueException* a, PriveRo.Syvotro.Core.GISCore.ArgumentIncorrectValueException* b)
        {
            PriveRo.Syvotro.Core.GISCore.ArgumentIncorrectValueException* tmp1_return = default(PriveRo.Syvotro.Core.GISCore.ArgumentIncorrectValueException*);
            AssignArgumentException(((PriveRo.Syvotro.Core.GISCore.ArgumentException*)(a)), ((PriveRo.Syvotro.Core.GISCore.ArgumentException*)(b)));
            tmp1_return = a;
            return tmp1_return;
        }

        internal static unsafe void* DisposeArgumentIncorrectValueException(PriveRo.Syvotro.Core.GISCore.ArgumentIncorrectValueException* a, uint b)
        {
            void* tmp3_return = default(void*);
            DestructArgumentIncorrectValueException(a);
            if ((0 != (b & 1)))
            {
                delete(a);
            }

            tmp3_return = a;
            return tmp3_return;
        }

        /// <summary>
        /// Assignment goes only through the ACException base.
        /// </summary>
        internal static unsafe PriveRo.Syvotro.Core.GISCore.OutOfMemoryException* AssignOutOfMemoryException(PriveRo.Syvotro.Core.GISCore.OutOfMemoryException* a, PriveRo.Syvotro.Core.GISCore.OutOfMemoryException* b)
        {
            PriveRo.Syvotro.Core.GISCore.OutOfMemoryException* tmp1_return = default(PriveRo.Syvotro.Core.GISCore.OutOfMemoryException*);
            AssignACException(((PriveRo.Syvotro.Core.GISCore.ACException*)(a)), ((PriveRo.Syvotro.Core.GISCore.ACException*)(b)));
            tmp1_return = a;
            return tmp1_return;
        }

        internal static unsafe void* DisposeOutOfMemoryException(PriveRo.Syvotro.Core.GISCore.OutOfMemoryException* a, uint b)
        {
            void* tmp3_return = default(void*);
            DestructOutOfMemoryException(a);
            if ((0 != (b & 1)))
            {
                delete(a);
            }

            tmp3_return = a;
            return tmp3_return;
        }

        internal static unsafe void* DisposeFileNotFoundException(PriveRo.Syvotro.Core.GISCore.FileNotFoundException* a, uint b)
        {
            void* tmp3_return = default(void*);
            DestructFileNotFoundException(a);
            if ((0 != (b & 1)))
            {
                delete(a);
            }

            tmp3_return = a;
            return tmp3_return;
        }

        internal static unsafe void* DisposeNotEnoughFreeDiskSpaceException(PriveRo.Syvotro.Core.GISCore.NotEnoughFreeDiskSpaceException* a, uint b)
        {
            void* tmp3_return = default(void*);
            DestructNotEnoughFreeDiskSpaceException(a);
            if ((0 != (b & 1)))
            {
                delete(a);
            }

            tmp3_return = a;
            return tmp3_return;
        }

        /// <summary>
        /// Assignment goes only through the ACException base.
        /// </summary>
        internal static unsafe PriveRo.Syvotro.Core.GISCore.ProcessTerminatedException* AssignProcessTerminatedException(PriveRo.Syvotro.Core.GISCore.ProcessTerminatedException* a, PriveRo.Syvotro.Core.GISCore.ProcessTerminatedException* b)
        {
            PriveRo.Syvotro.Core.GISCore.ProcessTerminatedException* tmp1_return = default(PriveRo.Syvotro.Core.GISCore.ProcessTerminatedException*);
            AssignACException(((PriveRo.Syvotro.Core.GISCore.ACException*)(a)), ((PriveRo.Syvotro.Core.GISCore.ACException*)(b)));
            tmp1_return = a;
            return tmp1_return;
        }

        internal static unsafe void* DisposeProcessTerminatedException(PriveRo.Syvotro.Core.GISCore.ProcessTerminatedException* a, uint b)
        {
            void* tmp3_return = default(void*);
            DestructProcessTerminatedException(a);
            if ((0 != (b & 1)))
            {
                delete(a);
            }

            tmp3_return = a;
            return tmp3_return;
        }

        /// <summary>
        /// Copies no state: the destination comes back unchanged.
        /// </summary>
        internal static unsafe PriveRo.Syvotro.Core.GISCore.ACSystem* AssignACSystem(PriveRo.Syvotro.Core.GISCore.ACSystem* a, PriveRo.Syvotro.Core.GISCore.ACSystem* b)
        {
            PriveRo.Syvotro.Core.GISCore.ACSystem* tmp1_return = default(PriveRo.Syvotro.Core.GISCore.ACSystem*);
            tmp1_return = a;
            return tmp1_return;
        }

        /// <summary>
        /// Assignment is done by the locator storage, viewed through the same address.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName()]
        internal static unsafe PriveRo.Syvotro.Core.GISCore.LocatorArray* AssignLocatorArray(PriveRo.Syvotro.Core.GISCore.LocatorArray* a, PriveRo.Syvotro.Core.GISCore.LocatorArray* b)
        {
            PriveRo.Syvotro.Core.GISCore.LocatorArray* tmp1_return = default(PriveRo.Syvotro.Core.GISCore.LocatorArray*);
            AssignLocatorStorage(((NativeTypes.LocatorStorage*)(a)), ((NativeTypes.LocatorStorage*)(b)));
            tmp1_return = a;
            return tmp1_return;
        }

        /// <summary>
        /// Assignment is done by the Z/A locator storage, viewed through the same address.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName()]
        internal static unsafe PriveRo.Syvotro.Core.GISCore.LocatorZAArray* AssignLocatorZAArray(PriveRo.Syvotro.Core.GISCore.LocatorZAArray* a, PriveRo.Syvotro.Core.GISCore.LocatorZAArray* b)
        {
            PriveRo.Syvotro.Core.GISCore.LocatorZAArray* tmp1_return = default(PriveRo.Syvotro.Core.GISCore.LocatorZAArray*);
            AssignLocatorZAStorage(((NativeTypes.LocatorZAStorage*)(a)), ((NativeTypes.LocatorZAStorage*)(b)));
            tmp1_return = a;
            return tmp1_return;
        }

        /// <summary>
        /// Copies the counter pointer and, when it is not null, adds one shared reference so that
        /// both holders count toward it. A null source leaves the destination null with no count
        /// change.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName()]
        internal static unsafe boost.detail.shared_count* AssignSharedCount(boost.detail.shared_count* a, boost.detail.shared_count* r)
        {
            boost.detail.shared_count* tmp1_return = default(boost.detail.shared_count*);
            *(long*)a = *(long*)r;
            if ((*(long*)a != 0))
            {
                AddSharedReference(*(long*)a);
            }

            tmp1_return = a;
            return tmp1_return;
        }

        /// <summary>
        /// Same rule for weak references: a non-null counter gains one weak reference, and a null
        /// one is copied without any count change.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName()]
        internal static unsafe boost.detail.weak_count* AssignWeakCount(boost.detail.weak_count* a, boost.detail.weak_count* r)
        {
            boost.detail.weak_count* tmp1_return = default(boost.detail.weak_count*);
            *(long*)a = *(long*)r;
            if ((*(long*)a != 0))
            {
                AddWeakReference(*(long*)a);
            }

            tmp1_return = a;
            return tmp1_return;
        }

        internal static unsafe void ThrowBadWeakPtr(boost.bad_weak_ptr* a)
        {
            ExceptionRelease(((NativeTypes.exception*)(a)));
        }

        /// <summary>
        /// The pen release always runs; bit 0 of b alone decides whether the object memory is also
        /// freed.
        /// </summary>
        internal static unsafe void* DisposeACPen(PriveRo.Syvotro.Core.GISCore.ACPen* a, uint b)
        {
            void* tmp3_return = default(void*);
            ReleasePen(a);
            if ((0 != (b & 1)))
            {
                delete(a);
            }

            tmp3_return = a;
            return tmp3_return;
        }

        /// <summary>
        /// The brush release always runs; bit 0 of b alone decides whether the object memory is
        /// also freed.
        /// </summary>
        internal static unsafe void* DisposeACBrush(PriveRo.Syvotro.Core.GISCore.ACBrush* a, uint b)
        {
            void* tmp3_return = default(void*);
            ReleaseBrush(a);
            if ((0 != (b & 1)))
            {
                delete(a);
            }

            tmp3_return = a;
            return tmp3_return;
        }

        /// <summary>
        /// The font release always runs; bit 0 of b alone decides whether the object memory is also
        /// freed.
        /// </summary>
        internal static unsafe void* DisposeACFont(PriveRo.Syvotro.Core.GISCore.ACFont* a, uint b)
        {
            void* tmp3_return = default(void*);
            ReleaseFont(a);
            if ((0 != (b & 1)))
            {
                delete(a);
            }

            tmp3_return = a;
            return tmp3_return;
        }

        /// <summary>
        /// Only ReleaseSymbolBase runs for this type before the optional free.
        /// </summary>
        internal static unsafe void* DisposeACSymbol(PriveRo.Syvotro.Core.GISCore.ACSymbol* a, uint b)
        {
            void* tmp3_return = default(void*);
            ReleaseSymbolBase(a);
            if ((0 != (b & 1)))
            {
                delete(a);
            }

            tmp3_return = a;
            return tmp3_return;
        }

        /// <summary>
        /// This type uses ReleaseSymbol, not the base release used for ACSymbol.
        /// </summary>
        internal static unsafe void* DisposeACSymbolB(PriveRo.Syvotro.Core.GISCore.ACSymbolB* a, uint b)
        {
            void* tmp3_return = default(void*);
            ReleaseSymbol(a);
            if ((0 != (b & 1)))
            {
                delete(a);
            }

            tmp3_return = a;
            return tmp3_return;
        }

        internal static unsafe void* DisposeACTunnelProfile(PriveRo.Syvotro.Core.GISCore.ACTunnelProfile* a, uint b)
        {
            void* tmp3_return = default(void*);
            ReleaseTunnelProfile(a);
            if ((0 != (b & 1)))
            {
                delete(a);
            }

            tmp3_return = a;
            return tmp3_return;
        }

        internal static unsafe void* DisposeACTrenchProfile(PriveRo.Syvotro.Core.GISCore.ACTrenchProfile* a, uint b)
        {
            void* tmp3_return = default(void*);
            ReleaseTrenchProfile(a);
            if ((0 != (b & 1)))
            {
                delete(a);
            }

            tmp3_return = a;
            return tmp3_return;
        }

        /// <summary>
        /// Assignment goes only through the ACGradient base.
        /// </summary>
        internal static unsafe PriveRo.Syvotro.Core.GISCore.CutoffGradient* AssignCutoffGradient(PriveRo.Syvotro.Core.GISCore.CutoffGradient* a, PriveRo.Syvotro.Core.GISCore.CutoffGradient* b)
        {
            PriveRo.Syvotro.Core.GISCore.CutoffGradient* tmp1_return = default(PriveRo.Syvotro.Core.GISCore.CutoffGradient*);
            AssignACGradient(((PriveRo.Syvotro.Core.GISCore.ACGradient*)(a)), ((PriveRo.Syvotro.Core.GISCore.ACGradient*)(b)));
            tmp1_return = a;
            return tmp1_return;
        }

        internal static unsafe void* DisposeCutoffGradient(PriveRo.Syvotro.Core.GISCore.CutoffGradient* a, uint b)
        {
            void* tmp3_return = default(void*);
            DestructCutoffGradient(a);
            if ((0 != (b & 1)))
            {
                delete(a);
            }

            tmp3_return = a;
            return tmp3_return;
        }

        internal static unsafe void* DisposeTransparentGradient(PriveRo.Syvotro.Core.GISCore.TransparentGradient* a, uint b)
        {
            void* tmp3_return = default(void*);
            DestructTransparentGradient(a);
            if ((0 != (b & 1)))
            {
                delete(a);
            }

            tmp3_return = a;
            return tmp3_return;
        }

        internal static unsafe void* DisposeACClassifier(PriveRo.Syvotro.Core.GISCore.ACClassifier* a, uint b)
        {
            void* tmp3_return = default(void*);
            DestructACClassifier(a);
            if ((0 != (b & 1)))
            {
                delete(a);
            }

            tmp3_return = a;
            return tmp3_return;
        }

        /// <summary>
        /// Assignment goes only through the ACClassifier base.
        /// </summary>
        internal static unsafe PriveRo.Syvotro.Core.GISCore.ClassifierStratum* AssignClassifierStratum(PriveRo.Syvotro.Core.GISCore.ClassifierStratum* a, PriveRo.Syvotro.Core.GISCore.ClassifierStratum* b)
        {
            PriveRo.Syvotro.Core.GISCore.ClassifierStratum* tmp1_return = default(PriveRo.Syvotro.Core.GISCore.ClassifierStratum*);
            AssignACClassifier(((PriveRo.Syvotro.Core.GISCore.ACClassifier*)(a)), ((PriveRo.Syvotro.Core.GISCore.ACClassifier*)(b)));
            tmp1_return = a;
            return tmp1_return;
        }

        internal static unsafe void* DisposeClassifierStratum(PriveRo.Syvotro.Core.GISCore.ClassifierStratum* a, uint b)
        {
            void* tmp3_return = default(void*);
            DestructClassifierStratum(a);
            if ((0 != (b & 1)))
            {
                delete(a);
            }

            tmp3_return = a;
            return tmp3_return;
        }

        /// <summary>
        /// Assignment goes only through the ACClassifier base.
        /// </summary>
        internal static unsafe PriveRo.Syvotro.Core.GISCore.TransparentClassifier* AssignTransparentClassifier(PriveRo.Syvotro.Core.GISCore.TransparentClassifier* a, PriveRo.Syvotro.Core.GISCore.TransparentClassifier* b)
        {
            PriveRo.Syvotro.Core.GISCore.TransparentClassifier* tmp1_return = default(PriveRo.Syvotro.Core.GISCore.TransparentClassifier*);
            AssignACClassifier(((PriveRo.Syvotro.Core.GISCore.ACClassifier*)(a)), ((PriveRo.Syvotro.Core.GISCore.ACClassifier*)(b)));
            tmp1_return = a;
            return tmp1_return;
        }

        internal static unsafe void* DisposeTransparentClassifier(PriveRo.Syvotro.Core.GISCore.TransparentClassifier* a, uint b)
        {
            void* tmp3_return = default(void*);
            DestructTransparentClassifier(a);
            if ((0 != (b & 1)))
            {
                delete(a);
            }

            tmp3_return = a;
            return tmp3_return;
        }

        internal static unsafe void* DisposeIncremental(PriveRo.Syvotro.Core.GISCore.Incremental* a, uint b)
        {
            void* tmp3_return = default(void*);
            DestructIncremental(a);
            if ((0 != (b & 1)))
            {
                delete(a);
            }

            tmp3_return = a;
            return tmp3_return;
        }

        /// <summary>
        /// Assignment goes only through the Incremental base.
        /// </summary>
        internal static unsafe PriveRo.Syvotro.Core.GISCore.TransparentIncremental* AssignTransparentIncremental(PriveRo.Syvotro.Core.GISCore.TransparentIncremental* a, PriveRo.Syvotro.Core.GISCore.TransparentIncremental* b)
        {
            PriveRo.Syvotro.Core.GISCore.TransparentIncremental* tmp1_return = default(PriveRo.Syvotro.Core.GISCore.TransparentIncremental*);
            AssignIncremental(((PriveRo.Syvotro.Core.GISCore.Incremental*)(a)), ((PriveRo.Syvotro.Core.GISCore.Incremental*)(b)));
            tmp1_return = a;
            return tmp1_return;
        }

        internal static unsafe void* DisposeTransparentIncremental(PriveRo.Syvotro.Core.GISCore.TransparentIncremental* a, uint b)
        {
            void* tmp3_return = default(void*);
            DestructTransparentIncremental(a);
            if ((0 != (b & 1)))
            {
                delete(a);
            }

            tmp3_return = a;
            return tmp3_return;
        }

        /// <summary>
        /// Always returns null; a is not read.
        /// </summary>
        internal static unsafe void* GetNullPresentation(PriveRo.Syvotro.Core.GISCore.ACDCPresentation* a)
        {
            void* tmp1_return = default(void*);
            tmp1_return = ((void*)(0));
            return tmp1_return;
        }

        /// <summary>
        /// Copies no state: the destination comes back unchanged.
        /// </summary>
        internal static unsafe PriveRo.Syvotro.Core.GISCore.CoorTransformation* AssignCoorTransformation(PriveRo.Syvotro.Core.GISCore.CoorTransformation* a, PriveRo.Syvotro.Core.GISCore.CoorTransformation* b)
        {
            PriveRo.Syvotro.Core.GISCore.CoorTransformation* tmp1_return = default(PriveRo.Syvotro.Core.GISCore.CoorTransformation*);
            tmp1_return = a;
            return tmp1_return;
        }

        /// <summary>
        /// Copies no state: the destination comes back unchanged.
        /// </summary>
        internal static unsafe PriveRo.Syvotro.Core.GISCore.BaseCodec* AssignBaseCodec(PriveRo.Syvotro.Core.GISCore.BaseCodec* a, PriveRo.Syvotro.Core.GISCore.BaseCodec* b)
        {
            PriveRo.Syvotro.Core.GISCore.BaseCodec* tmp1_return = default(PriveRo.Syvotro.Core.GISCore.BaseCodec*);
            tmp1_return = a;
            return tmp1_return;
        }

        /// <summary>
        /// 46340 is the largest magnitude whose square (2,147,395,600) fits in an int. Larger
        /// inputs overflow the product.
        /// </summary>
        internal static int Square(int i)
        {
            int tmp1_return = default(int);
            int _1;
            _1 = (i * i);
            tmp1_return = _1;
            return tmp1_return;
        }

        /// <summary>
        /// The product is formed in double and rounded to float once. Squares above float.MaxValue,
        /// for inputs beyond about 1.84e19, become infinity after the cast.
        /// </summary>
        internal static float Square(float v)
        {
            float tmp1_return = default(float);
            float _1 = default(float);
            float _2 = default(float);
            _2 = ((float)((v * ((double)(v)))));
            _1 = _2;
            tmp1_return = _1;
            return tmp1_return;
        }

        internal static double Square(double v)
        {
            return (v * v);
        }

        /// <summary>
        /// Euclidean distance. Argument order does not matter because the differences are squared.
        /// (0,0) to (3,4) gives 5, and any NaN coordinate gives NaN.
        /// </summary>
        internal static double Distance2D(double x1, double y1, double x2, double y2)
        {
            double tmp1_return = default(double);
            double _1 = default(double);
            _1 = sqrt((Square((x2 - x1)) + Square((y2 - y1))));
            tmp1_return = _1;
            return tmp1_return;
        }

        /// <summary>
        /// Example: (0,0,0) to (1,2,2) gives sqrt(1 + 4 + 4) = 3.
        /// </summary>
        internal static double Distance3D(double x1, double y1, double z1, double x2, double y2, double z2)
        {
            double tmp1_return = default(double);
            double _1 = default(double);
            double _3 = default(double);
            double _4 = default(double);
            _3 = (x2 - x1);
            _4 = (y2 - y1);
            _1 = sqrt((((Square(_3) + Square(_4)) + Square((z2 - z1)))));
            tmp1_return = _1;
            return tmp1_return;
        }

        /// <summary>
        /// Same sum as Distance3D without the square root. It orders point pairs the same way, so
        /// comparisons can skip the sqrt if the threshold is squared too. (0,0,0) to (1,2,2) gives
        /// 9.
        /// </summary>
        internal static double SquaredDistance3D(double x1, double y1, double z1, double x2, double y2, double z2)
        {
            double tmp1_return = default(double);
            double _1 = default(double);
            _1 = (((Square((x2 - x1)) + Square((y2 - y1))) + Square((z2 - z1))));
            tmp1_return = _1;
            return tmp1_return;
        }

        /// <summary>
        /// Moves f by factor float-epsilon steps scaled to the size of f. 1.1920928955078125E-07 is
        /// 2^-23, the gap between 1 and the next float. With f = 100 and factor = 2 the result is
        /// 100 + 2 × 100 × 2^-23 ≈ 100.0000238.
        /// </summary>
        internal static double ExpandByEpsilon(float f, double factor)
        {
            double tmp1_return = default(double);
            double _1 = default(double);
            // The absolute value makes the direction depend only on the sign of factor. For f =
            // −100 and factor = 1 the result is about −99.9999881, which moves up. f = 0 comes
            // back unchanged for any factor. The sum stays in double, so the result is not rounded
            // back to float.
            _1 = (f + (factor * (AbsoluteValue(f) * 1.1920928955078125E-07)));
            tmp1_return = _1;
            return tmp1_return;
        }

        /// <summary>
        /// Copies no state: the destination comes back unchanged.
        /// </summary>
        internal static unsafe PriveRo.Syvotro.Core.GISCore.ACMath* AssignACMath(PriveRo.Syvotro.Core.GISCore.ACMath* a, PriveRo.Syvotro.Core.GISCore.ACMath* b)
        {
            PriveRo.Syvotro.Core.GISCore.ACMath* tmp1_return = default(PriveRo.Syvotro.Core.GISCore.ACMath*);
            tmp1_return = a;
            return tmp1_return;
        }

        internal static unsafe void* DisposeSimpleIndex(PriveRo.Syvotro.Core.GISCore.SimpleIndex* a, uint b)
        {
            void* tmp3_return = default(void*);
            DestructSimpleIndex(a);
            if ((0 != (b & 1)))
            {
                delete(a);
            }

            tmp3_return = a;
            return tmp3_return;
        }

        /// <summary>
        /// Copies no state: the destination comes back unchanged.
        /// </summary>
        internal static unsafe PriveRo.Syvotro.Core.GISCore.PrjBaseAPI* AssignPrjBaseAPI(PriveRo.Syvotro.Core.GISCore.PrjBaseAPI* a, PriveRo.Syvotro.Core.GISCore.PrjBaseAPI* b)
        {
            PriveRo.Syvotro.Core.GISCore.PrjBaseAPI* tmp1_return = default(PriveRo.Syvotro.Core.GISCore.PrjBaseAPI*);
            tmp1_return = a;
            return tmp1_return;
        }

        internal static unsafe void* DisposeObject2D(PriveRo.Syvotro.Core.GISCore.Object2D* a, uint b)
        {
            void* tmp3_return = default(void*);
            DestructObject2D(a);
            if ((0 != (b & 1)))
            {
                delete(a);
            }

            tmp3_return = a;
            return tmp3_return;
        }

        internal static unsafe void* DisposeObject3D(PriveRo.Syvotro.Core.GISCore.Object3D* a, uint b)
        {
            void* tmp3_return = default(void*);
            DestructObject3D(a);
            if ((0 != (b & 1)))
            {
                delete(a);
            }

            tmp3_return = a;
            return tmp3_return;
        }

        internal static unsafe void* DisposeObjectParts(PriveRo.Syvotro.Core.GISCore.ObjectParts* a, uint b)
        {
            void* tmp3_return = default(void*);
            DestructObjectParts(a);
            if ((0 != (b & 1)))
            {
                delete(a);
            }

            tmp3_return = a;
            return tmp3_return;
        }

        /// <summary>
        /// Assignment goes only through the Object2D base.
        /// </summary>
        internal static unsafe PriveRo.Syvotro.Core.GISCore.ObjectPoint* AssignObjectPoint(PriveRo.Syvotro.Core.GISCore.ObjectPoint* a, PriveRo.Syvotro.Core.GISCore.ObjectPoint* b)
        {
            PriveRo.Syvotro.Core.GISCore.ObjectPoint* tmp1_return = default(PriveRo.Syvotro.Core.GISCore.ObjectPoint*);
            AssignObject2D(((PriveRo.Syvotro.Core.GISCore.Object2D*)(a)), ((PriveRo.Syvotro.Core.GISCore.Object2D*)(b)));
            tmp1_return = a;
            return tmp1_return;
        }

        internal static unsafe void* DisposeObjectPoint(PriveRo.Syvotro.Core.GISCore.ObjectPoint* a, uint b)
        {
            void* tmp3_return = default(void*);
            DestructObjectPoint(a);
            if ((0 != (b & 1)))
            {
                delete(a);
            }

            tmp3_return = a;
            return tmp3_return;
        }

        /// <summary>
        /// Assignment goes only through the Object2D base.
        /// </summary>
        internal static unsafe PriveRo.Syvotro.Core.GISCore.ObjectMultiPoint* AssignObjectMultiPoint(PriveRo.Syvotro.Core.GISCore.ObjectMultiPoint* a, PriveRo.Syvotro.Core.GISCore.ObjectMultiPoint* b)
        {
            PriveRo.Syvotro.Core.GISCore.ObjectMultiPoint* tmp1_return = default(PriveRo.Syvotro.Core.GISCore.ObjectMultiPoint*);
            AssignObject2D(((PriveRo.Syvotro.Core.GISCore.Object2D*)(a)), ((PriveRo.Syvotro.Core.GISCore.Object2D*)(b)));
            tmp1_return = a;
            return tmp1_return;
        }

        internal static unsafe void* DisposeObjectMultiPoint(PriveRo.Syvotro.Core.GISCore.ObjectMultiPoint* a, uint b)
        {
            void* tmp3_return = default(void*);
            DestructObjectMultiPoint(a);
            if ((0 != (b & 1)))
            {
                delete(a);
            }

            tmp3_return = a;
            return tmp3_return;
        }

        /// <summary>
        /// Assignment goes only through the ObjectParts base.
        /// </summary>
        internal static unsafe PriveRo.Syvotro.Core.GISCore.ObjectPolyLine* AssignObjectPolyLine(PriveRo.Syvotro.Core.GISCore.ObjectPolyLine* a, PriveRo.Syvotro.Core.GISCore.ObjectPolyLine* b)
        {
            PriveRo.Syvotro.Core.GISCore.ObjectPolyLine* tmp1_return = default(PriveRo.Syvotro.Core.GISCore.ObjectPolyLine*);
            AssignObjectParts(((PriveRo.Syvotro.Core.GISCore.ObjectParts*)(a)), ((PriveRo.Syvotro.Core.GISCore.ObjectParts*)(b)));
            tmp1_return = a;
            return tmp1_return;
        }

        internal static unsafe void* DisposeObjectPolyLine(PriveRo.Syvotro.Core.GISCore.ObjectPolyLine* a, uint b)
        {
            void* tmp3_return = default(void*);
            DestructObjectPolyLine(a);
            if ((0 != (b & 1)))
            {
                delete(a);
            }

            tmp3_return = a;
            return tmp3_return;
        }

        /// <summary>
        /// Assignment goes only through the Object3D base.
        /// </summary>
        internal static unsafe PriveRo.Syvotro.Core.GISCore.ObjectRegularNet* AssignObjectRegularNet(PriveRo.Syvotro.Core.GISCore.ObjectRegularNet* a, PriveRo.Syvotro.Core.GISCore.ObjectRegularNet* b)
        {
            PriveRo.Syvotro.Core.GISCore.ObjectRegularNet* tmp1_return = default(PriveRo.Syvotro.Core.GISCore.ObjectRegularNet*);
            AssignObject3D(((PriveRo.Syvotro.Core.GISCore.Object3D*)(a)), ((PriveRo.Syvotro.Core.GISCore.Object3D*)(b)));
            tmp1_return = a;
            return tmp1_return;
        }

        internal static unsafe void* DisposeObjectRegularNet(PriveRo.Syvotro.Core.GISCore.ObjectRegularNet* a, uint b)
        {
            void* tmp3_return = default(void*);
            DestructObjectRegularNet(a);
            if ((0 != (b & 1)))
            {
                delete(a);
            }

            tmp3_return = a;
            return tmp3_return;
        }

        /// <summary>
        /// Assignment goes only through the Object2D base.
        /// </summary>
        internal static unsafe PriveRo.Syvotro.Core.GISCore.SubObject2D* AssignSubObject2D(PriveRo.Syvotro.Core.GISCore.SubObject2D* a, PriveRo.Syvotro.Core.GISCore.SubObject2D* b)
        {
            PriveRo.Syvotro.Core.GISCore.SubObject2D* tmp1_return = default(PriveRo.Syvotro.Core.GISCore.SubObject2D*);
            AssignObject2D(((PriveRo.Syvotro.Core.GISCore.Object2D*)(a)), ((PriveRo.Syvotro.Core.GISCore.Object2D*)(b)));
            tmp1_return = a;
            return tmp1_return;
        }

        internal static unsafe void* DisposeSubObject2D(PriveRo.Syvotro.Core.GISCore.SubObject2D* a, uint b)
        {
            void* tmp3_return = default(void*);
            DestructSubObject2D(a);
            if ((0 != (b & 1)))
            {
                delete(a);
            }

            tmp3_return = a;
            return tmp3_return;
        }

        /// <summary>
        /// Assignment goes only through the Object3D base.
        /// </summary>
        internal static unsafe PriveRo.Syvotro.Core.GISCore.SubObject3D* AssignSubObject3D(PriveRo.Syvotro.Core.GISCore.SubObject3D* a, PriveRo.Syvotro.Core.GISCore.SubObject3D* b)
        {
            PriveRo.Syvotro.Core.GISCore.SubObject3D* tmp1_return = default(PriveRo.Syvotro.Core.GISCore.SubObject3D*);
            AssignObject3D(((PriveRo.Syvotro.Core.GISCore.Object3D*)(a)), ((PriveRo.Syvotro.Core.GISCore.Object3D*)(b)));
            tmp1_return = a;
            return tmp1_return;
        }

        internal static unsafe void* DisposeSubObject3D(PriveRo.Syvotro.Core.GISCore.SubObject3D* a, uint b)
        {
            void* tmp3_return = default(void*);
            DestructSubObject3D(a);
            if ((0 != (b & 1)))
            {
                delete(a);
            }

            tmp3_return = a;
            return tmp3_return;
        }

        /// <summary>
        /// Assignment goes only through the BaseObject base.
        /// </summary>
        internal static unsafe PriveRo.Syvotro.Core.GISCore.ObjectUnmapped* AssignObjectUnmapped(PriveRo.Syvotro.Core.GISCore.ObjectUnmapped* a, PriveRo.Syvotro.Core.GISCore.ObjectUnmapped* b)
        {
            PriveRo.Syvotro.Core.GISCore.ObjectUnmapped* tmp1_return = default(PriveRo.Syvotro.Core.GISCore.ObjectUnmapped*);
            AssignBaseObject(((PriveRo.Syvotro.Core.GISCore.BaseObject*)(a)), ((PriveRo.Syvotro.Core.GISCore.BaseObject*)(b)));
            tmp1_return = a;
            return tmp1_return;
        }

        internal static unsafe void* DisposeObjectUnmapped(PriveRo.Syvotro.Core.GISCore.ObjectUnmapped* a, uint b)
        {
            void* tmp3_return = default(void*);
            DestructObjectUnmapped(a);
            if ((0 != (b & 1)))
            {
                delete(a);
            }

            tmp3_return = a;
            return tmp3_return;
        }

        internal static unsafe void* DisposePoint(PriveRo.Syvotro.Core.GISCore.Point* a, uint b)
        {
            void* tmp3_return = default(void*);
            DestructPoint(a);
            if ((0 != (b & 1)))
            {
                delete(a);
            }

            tmp3_return = a;
            return tmp3_return;
        }

        internal static unsafe void* DisposePointZ(PriveRo.Syvotro.Core.GISCore.PointZ* a, uint b)
        {
            void* tmp3_return = default(void*);
            DestructPointZ(a);
            if ((0 != (b & 1)))
            {
                delete(a);
            }

            tmp3_return = a;
            return tmp3_return;
        }

        internal static unsafe void* DisposePointZA(PriveRo.Syvotro.Core.GISCore.PointZA* a, uint b)
        {
            void* tmp3_return = default(void*);
            DestructPointZA(a);
            if ((0 != (b & 1)))
            {
                delete(a);
            }

            tmp3_return = a;
            return tmp3_return;
        }

        internal static unsafe void InitializePointZStruct(PriveRo.Syvotro.Core.GISCore.PointZStruct* a)
        {
            ConstructPointZStruct(a, 69632, 0);
        }

        internal static unsafe void* DisposePointZStruct(PriveRo.Syvotro.Core.GISCore.PointZStruct* a, uint b)
        {
            void* tmp3_return = default(void*);
            DestructPointZStruct(a);
            if ((0 != (b & 1)))
            {
                delete(a);
            }

            tmp3_return = a;
            return tmp3_return;
        }

        internal static unsafe void* DisposePointZAttr(PriveRo.Syvotro.Core.GISCore.PointZAttr* a, uint b)
        {
            void* tmp3_return = default(void*);
            DestructPointZAttr(a);
            if ((0 != (b & 1)))
            {
                delete(a);
            }

            tmp3_return = a;
            return tmp3_return;
        }

        internal static unsafe void* DisposeMultiPoint(PriveRo.Syvotro.Core.GISCore.MultiPoint* a, uint b)
        {
            void* tmp3_return = default(void*);
            DestructMultiPoint(a);
            if ((0 != (b & 1)))
            {
                delete(a);
            }

            tmp3_return = a;
            return tmp3_return;
        }

        internal static unsafe void* DisposeMultiPointZ(PriveRo.Syvotro.Core.GISCore.MultiPointZ* a, uint b)
        {
            void* tmp3_return = default(void*);
            DestructMultiPointZ(a);
            if ((0 != (b & 1)))
            {
                delete(a);
            }

            tmp3_return = a;
            return tmp3_return;
        }

        internal static unsafe void* DisposeMultiPointZA(PriveRo.Syvotro.Core.GISCore.MultiPointZA* a, uint b)
        {
            void* tmp3_return = default(void*);
            DestructMultiPointZA(a);
            if ((0 != (b & 1)))
            {
                delete(a);
            }

            tmp3_return = a;
            return tmp3_return;
        }
    }

#pragma warning restore 1591
