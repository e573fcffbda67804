internal partial class Module1
{
    /// <summary>
    /// Native cdecl entry point that takes a field description list and returns a size.
    /// GetFieldDescriptionRecordSize adds that size to the fixed 36-byte base. SetLastError = true
    /// lets callers read the native error code with Marshal.GetLastWin32Error right after the call.
    /// SuppressUnmanagedCodeSecurity skips the runtime security stack walk on each call.
    /// </summary>
    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl), System.Security.SuppressUnmanagedCodeSecurity(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    public static extern unsafe uint GetFieldDescriptionSize(PriveRo.Syvotro.Core.GISCore.ACFieldDescriptionList* fields);
    /// <summary>
    /// Moves the iterator in place by _Off elements through its base part, then returns the same
    /// pointer so calls can be chained. A negative _Off is passed through as is.
    /// </summary>
    internal static unsafe App.NativeLayouts.SixteenByteRecord24* AdvanceIterator(App.NativeLayouts.SixteenByteRecord24* iterator, long _Off)
    {
        AdvanceIteratorBase((App.NativeLayouts.IteratorBase*)iterator, _Off);
        return iterator;
    }
    /// <summary>
    /// The allocator argument is not read. The _Count nodes come from AllocateNodeArray with a null
    /// second argument, so every allocator instance takes the same path.
    /// </summary>
    internal static unsafe App.NativeLayouts.ListNodeStorage._Node* AllocateNodes(App.NativeLayouts.NodeAllocator* allocator, ulong _Count)
    {
        return AllocateNodeArray(_Count, null);
    }
    /// <summary>
    /// Construct step for a node-pointer slot. The vector argument is not used, and CopyNodeLink
    /// does all the work of putting *_Val into *_Ptr.
    /// </summary>
    internal static unsafe void ConstructNode(App.NativeLayouts.NodeVector* vector, App.NativeLayouts.ListNodeStorage._Node** _Ptr, App.NativeLayouts.ListNodeStorage._Node** _Val)
    {
        CopyNodeLink(_Ptr, _Val);
    }
    /// <summary>
    /// Returns the address of element nIndex through GetNodeIndexElement. This method makes no
    /// bounds check, and neither do the three accessors after it, which follow the same pattern for
    /// Node3DIndex, ArcIndex and Arc3DIndex arrays.
    /// </summary>
    internal static unsafe PriveRo.Syvotro.Core.SpatialAPI.NodeIndex* GetNodeIndexAt(NodeIndexArray* array, long nIndex)
    {
        return GetNodeIndexElement(array, nIndex);
    }
    internal static unsafe PriveRo.Syvotro.Core.SpatialAPI.Node3DIndex* GetNode3DIndexAt(Node3DIndexArray* array, long nIndex)
    {
        return GetNode3DIndexElement(array, nIndex);
    }
    internal static unsafe PriveRo.Syvotro.Core.SpatialAPI.ArcIndex* GetArcIndexAt(ArcIndexArray* array, long nIndex)
    {
        return GetArcIndexElement(array, nIndex);
    }
    internal static unsafe PriveRo.Syvotro.Core.SpatialAPI.Arc3DIndex* GetArc3DIndexAt(Arc3DIndexArray* array, long nIndex)
    {
        return GetArc3DIndexElement(array, nIndex);
    }
    /// <summary>
    /// Rebinding helper that returns vector unchanged. The other allocator is never read, so
    /// converting between allocator types copies nothing.
    /// </summary>
    internal static unsafe App.NativeLayouts.NodeVector* UseAllocator(App.NativeLayouts.NodeVector* vector, App.NativeLayouts.UlongAllocator* other)
    {
        return vector;
    }
    /// <summary>
    /// Empty body: calling it frees no memory and changes no state.
    /// </summary>
    internal static unsafe void ReleaseNode2(App.NativeLayouts.ListNodeStorage._Node* _Ptr)
    {
    }
    /// <summary>
    /// Empty body, like ReleaseNode2: the slot at _Ptr and the node it points to are left
    /// untouched.
    /// </summary>
    internal static unsafe void ReleaseNodePointer2(App.NativeLayouts.ListNodeStorage._Node** _Ptr)
    {
    }
    /// <summary>
    /// Returns allocator itself; other is not read, so rebinding never creates a new allocator
    /// object.
    /// </summary>
    internal static unsafe App.NativeLayouts.NodeAllocator* BindNodeAllocator(App.NativeLayouts.NodeAllocator* allocator, App.NativeLayouts.UlongAllocator* other)
    {
        return allocator;
    }
    /// <summary>
    /// Puts a node pointer into the slot at _Ptr by placement. The 8-byte construction target is
    /// the slot's own address, and the pointer held in *_Val is copied into it.
    /// </summary>
    internal static unsafe void CopyNodeLink(App.NativeLayouts.ListNodeStorage._Node** _Ptr, App.NativeLayouts.ListNodeStorage._Node** _Val)
    {
        void* place = (void*)_Ptr;
        // @new receives the slot address as the placement target, and the write below goes through
        // whatever pointer it returns.
        App.NativeLayouts.ListNodeStorage._Node** slot = (App.NativeLayouts.ListNodeStorage._Node**)@new(8ul, place);
        // A null result skips the copy, so the slot stays unwritten instead of being written
        // through null.
        if (slot != null)
        {
            *slot = *_Val;
        }
    }
    /// <summary>
    /// Takes the checked wrapper off a 48-byte ulong iterator record and returns the raw ulong
    /// pointer. The tag local carries no data; it only selects the GetBaseIterator overload.
    /// </summary>
    internal static unsafe ulong* UncheckIterator(App.NativeLayouts.SixteenByteRecord48* _It)
    {
        ulong* result;
        App.NativeLayouts._Different_checked_iterator_base_type_tag tag;
        result = GetBaseIterator(_It, tag);
        return result;
    }
    /// <summary>
    /// Iterator-category query that hands back the caller's tag pointer without reading the
    /// iterator. Every ReturnTag* method below follows this pattern.
    /// </summary>
    internal static unsafe App.NativeLayouts.random_access_iterator_tag* ReturnIteratorTag(App.NativeLayouts.random_access_iterator_tag* tag, App.NativeLayouts.SixteenByteRecord48* iterator)
    {
        App.NativeLayouts.random_access_iterator_tag* result;
        result = tag;
        return result;
    }
    /// <summary>
    /// Writes *_Val into _Count slots starting at _First through FillJaggeValues. The allocator and
    /// both tag arguments are ignored.
    /// </summary>
    internal static unsafe void FillJaggeRange(PriveRo.Syvotro.Core.SpatialAPI.Jagge** _First, ulong _Count, PriveRo.Syvotro.Core.SpatialAPI.Jagge** _Val, App.NativeLayouts.JaggeAllocator* allocator, App.NativeLayouts._Scalar_ptr_iterator_tag scalarTag, App.NativeLayouts._Range_checked_iterator_tag rangeTag)
    {
        FillJaggeValues(_First, _Count, _Val);
    }
    /// <summary>
    /// Same forwarding as FillJaggeRange, for ulong slots through FillUlongValues.
    /// </summary>
    internal static unsafe void FillUlongRange(ulong* _First, ulong _Count, ulong* _Val, App.NativeLayouts.UlongAllocator* allocator, App.NativeLayouts._Scalar_ptr_iterator_tag scalarTag, App.NativeLayouts._Range_checked_iterator_tag rangeTag)
    {
        FillUlongValues(_First, _Count, _Val);
    }
    /// <summary>
    /// Move-category query that returns a fresh default _Undefined_move_tag and never reads the
    /// iterator. The Move*Range methods below accept this tag and forward to Copy*Range.
    /// </summary>
    internal static unsafe App.NativeLayouts._Undefined_move_tag GetMoveTagInt(int** iterator)
    {
        App.NativeLayouts._Undefined_move_tag tag;
        tag = new App.NativeLayouts._Undefined_move_tag();
        return tag;
    }
    internal static unsafe App.NativeLayouts._Undefined_move_tag GetMoveTagJagge(PriveRo.Syvotro.Core.SpatialAPI.Jagge*** iterator)
    {
        App.NativeLayouts._Undefined_move_tag tag;
        tag = new App.NativeLayouts._Undefined_move_tag();
        return tag;
    }
    internal static unsafe App.NativeLayouts._Undefined_move_tag GetMoveTagUlong(ulong** iterator)
    {
        App.NativeLayouts._Undefined_move_tag tag;
        tag = new App.NativeLayouts._Undefined_move_tag();
        return tag;
    }
    /// <summary>
    /// Same forwarding as FillJaggeRange, for int slots through FillIntValues.
    /// </summary>
    internal static unsafe void FillIntRange(int* _First, ulong _Count, int* _Val, App.NativeLayouts.IntAllocator* allocator, App.NativeLayouts._Scalar_ptr_iterator_tag scalarTag, App.NativeLayouts._Range_checked_iterator_tag rangeTag)
    {
        FillIntValues(_First, _Count, _Val);
    }
    /// <summary>
    /// The tag only picks this overload. UnwrapIterator does the real work of extracting the raw
    /// pointer from the 48-byte record.
    /// </summary>
    internal static unsafe ulong* GetBaseIterator(App.NativeLayouts.SixteenByteRecord48* _It, App.NativeLayouts._Different_checked_iterator_base_type_tag tag)
    {
        return UnwrapIterator(_It);
    }
    /// <summary>
    /// Forwards both pointers to SwapValues, which does the exchange.
    /// </summary>
    internal static unsafe void SwapUlong(ulong* _Left, ulong* _Right)
    {
        SwapValues(_Left, _Right);
    }
    /// <summary>
    /// Forwards _First, _Last, _Dest and _Al to CopyUlongRange and returns its result. Both tags
    /// are ignored, so the source range is copied, not moved.
    /// </summary>
    internal static unsafe ulong* MoveUlongRange(ulong* _First, ulong* _Last, ulong* _Dest, App.NativeLayouts.UlongAllocator* _Al, App.NativeLayouts._Undefined_move_tag moveTag, App.NativeLayouts._Range_checked_iterator_tag rangeTag)
    {
        return CopyUlongRange(_First, _Last, _Dest, _Al);
    }
    /// <summary>
    /// Same forwarding for int ranges through CopyIntRange.
    /// </summary>
    internal static unsafe int* MoveIntRange(int* _First, int* _Last, int* _Dest, App.NativeLayouts.IntAllocator* _Al, App.NativeLayouts._Undefined_move_tag moveTag, App.NativeLayouts._Range_checked_iterator_tag rangeTag)
    {
        return CopyIntRange(_First, _Last, _Dest, _Al);
    }
    /// <summary>
    /// Same forwarding for Jagge pointer ranges through CopyJaggeRange.
    /// </summary>
    internal static unsafe PriveRo.Syvotro.Core.SpatialAPI.Jagge** MoveJaggeRange(PriveRo.Syvotro.Core.SpatialAPI.Jagge** _First, PriveRo.Syvotro.Core.SpatialAPI.Jagge** _Last, PriveRo.Syvotro.Core.SpatialAPI.Jagge** _Dest, App.NativeLayouts.JaggeAllocator* _Al, App.NativeLayouts._Undefined_move_tag moveTag, App.NativeLayouts._Range_checked_iterator_tag rangeTag)
    {
        return CopyJaggeRange(_First, _Last, _Dest, _Al);
    }
    /// <summary>
    /// Exchanges two ulongs through a temporary. Example: with *_Left = 3 and *_Right = 7, the
    /// result is *_Left = 7 and *_Right = 3.
    /// </summary>
    internal static unsafe void SwapValues(ulong* _Left, ulong* _Right)
    {
        // When both pointers name the same slot, nothing is read or written, so a self-swap leaves
        // the value as it was.
        if (_Left != _Right)
        {
            ulong saved = *_Left;
            *_Left = *_Right;
            *_Right = saved;
        }
    }
    /// <summary>
    /// Returns the given tag; the Jagge iterator is not read.
    /// </summary>
    internal static unsafe App.NativeLayouts.random_access_iterator_tag* ReturnTagForJagge(App.NativeLayouts.random_access_iterator_tag* tag, PriveRo.Syvotro.Core.SpatialAPI.Jagge*** iterator)
    {
        App.NativeLayouts.random_access_iterator_tag* result;
        result = tag;
        return result;
    }
    /// <summary>
    /// Returns the given tag; the ulong iterator is not read.
    /// </summary>
    internal static unsafe App.NativeLayouts.random_access_iterator_tag* ReturnTagForUlong(App.NativeLayouts.random_access_iterator_tag* tag, ulong** iterator)
    {
        App.NativeLayouts.random_access_iterator_tag* result;
        result = tag;
        return result;
    }
    /// <summary>
    /// Returns the given tag; the int iterator is not read.
    /// </summary>
    internal static unsafe App.NativeLayouts.random_access_iterator_tag* ReturnTagForInt(App.NativeLayouts.random_access_iterator_tag* tag, int** iterator)
    {
        App.NativeLayouts.random_access_iterator_tag* result;
        result = tag;
        return result;
    }
    /// <summary>
    /// Two-iterator form for ulong ranges. Neither pointer is read, and the tag comes back
    /// unchanged.
    /// </summary>
    internal static unsafe App.NativeLayouts.random_access_iterator_tag* ReturnTagForUlongPair(App.NativeLayouts.random_access_iterator_tag* tag, ulong** first, ulong** second)
    {
        App.NativeLayouts.random_access_iterator_tag* result;
        result = tag;
        return result;
    }
    /// <summary>
    /// Returns the pointer stored at *_It. _It is dereferenced without a check, so it must not be
    /// null. The tag only selects this overload.
    /// </summary>
    internal static unsafe ulong* GetDereferencedUlong(ulong** _It, App.NativeLayouts._Unchanged_checked_iterator_base_type_tag tag)
    {
        ulong* result;
        result = *_It;
        return result;
    }
    /// <summary>
    /// Convenience overload that supplies an unchanged-base tag so the call resolves to the
    /// two-argument version above.
    /// </summary>
    internal static unsafe ulong* GetDereferencedUlong(ulong** _It)
    {
        ulong* result;
        App.NativeLayouts._Unchanged_checked_iterator_base_type_tag tag;
        result = GetDereferencedUlong(_It, tag);
        return result;
    }
    /// <summary>
    /// Two-iterator form for Jagge ranges; it returns tag unchanged.
    /// </summary>
    internal static unsafe App.NativeLayouts.random_access_iterator_tag* ReturnTagForJaggeRange(App.NativeLayouts.random_access_iterator_tag* tag, PriveRo.Syvotro.Core.SpatialAPI.Jagge*** first, PriveRo.Syvotro.Core.SpatialAPI.Jagge*** second)
    {
        App.NativeLayouts.random_access_iterator_tag* result;
        result = tag;
        return result;
    }
    /// <summary>
    /// Reads the Jagge pointer slot stored at *_It; _It must be non-null.
    /// </summary>
    internal static unsafe PriveRo.Syvotro.Core.SpatialAPI.Jagge** GetDereferencedJagge(PriveRo.Syvotro.Core.SpatialAPI.Jagge*** _It, App.NativeLayouts._Unchanged_checked_iterator_base_type_tag tag)
    {
        PriveRo.Syvotro.Core.SpatialAPI.Jagge** result;
        result = *_It;
        return result;
    }
    /// <summary>
    /// Supplies the unchanged-base tag and resolves to the overload above.
    /// </summary>
    internal static unsafe PriveRo.Syvotro.Core.SpatialAPI.Jagge** GetDereferencedJagge(PriveRo.Syvotro.Core.SpatialAPI.Jagge*** _It)
    {
        PriveRo.Syvotro.Core.SpatialAPI.Jagge** result;
        App.NativeLayouts._Unchanged_checked_iterator_base_type_tag tag;
        result = GetDereferencedJagge(_It, tag);
        return result;
    }
    /// <summary>
    /// Destroys the index, then frees its storage only when bit 0 of flags is set. Example: flags =
    /// 1 destroys and deletes, while flags = 0 only destroys. The same address is returned either
    /// way; after a delete it must not be dereferenced.
    /// </summary>
    internal static unsafe void* ReleaseArc3DIndex(PriveRo.Syvotro.Core.SpatialAPI.Arc3DIndex* index, uint flags)
    {
        DestroyArc3DIndex(index);
        // Only bit 0 is tested, so flags = 2 behaves like 0 and flags = 3 behaves like 1.
        if ((flags & 1u) != 0u)
        {
            delete((void*)index);
        }
        return (void*)index;
    }
    /// <summary>
    /// Same destroy-then-optional-delete rule as ReleaseArc3DIndex, applied to an ArcIndex.
    /// </summary>
    internal static unsafe void* ReleaseArcIndex(PriveRo.Syvotro.Core.SpatialAPI.ArcIndex* index, uint flags)
    {
        DestroyArcIndex(index);
        if ((flags & 1u) != 0u)
        {
            delete((void*)index);
        }
        return (void*)index;
    }
    /// <summary>
    /// Same rule, applied to a Node3DIndex.
    /// </summary>
    internal static unsafe void* ReleaseNode3DIndex(PriveRo.Syvotro.Core.SpatialAPI.Node3DIndex* index, uint flags)
    {
        DestroyNode3DIndex(index);
        if ((flags & 1u) != 0u)
        {
            delete((void*)index);
        }
        return (void*)index;
    }
    /// <summary>
    /// Same rule, applied to a NodeIndex.
    /// </summary>
    internal static unsafe void* ReleaseNodeIndex(PriveRo.Syvotro.Core.SpatialAPI.NodeIndex* index, uint flags)
    {
        DestroyNodeIndex(index);
        if ((flags & 1u) != 0u)
        {
            delete((void*)index);
        }
        return (void*)index;
    }
    /// <summary>
    /// The allocator and count are not used. The whole block is released with a single delete on
    /// _Ptr, so its size is never checked here.
    /// </summary>
    internal static unsafe void DeallocateJaggeArray(App.NativeLayouts.JaggeAllocator* allocator, PriveRo.Syvotro.Core.SpatialAPI.Jagge** _Ptr, ulong count)
    {
        delete(_Ptr);
    }
    /// <summary>
    /// Gets room for _Count Jagge pointers from AllocateJaggeBlock with a null second argument; the
    /// allocator is not read.
    /// </summary>
    internal static unsafe PriveRo.Syvotro.Core.SpatialAPI.Jagge** AllocateJaggeArray(App.NativeLayouts.JaggeAllocator* allocator, ulong _Count)
    {
        return AllocateJaggeBlock(_Count, null);
    }
    /// <summary>
    /// Reports the element-count ceiling for this allocator. The constant 2305843009213693951
    /// equals 2^61 − 1.
    /// </summary>
    internal static unsafe ulong GetMaxJaggeCount(App.NativeLayouts.JaggeAllocator* allocator)
    {
        ulong result;
        ulong limit = 2305843009213693951;
        ulong count;
        // The constant is positive, so this test always picks the first branch and the method
        // always returns the constant; the allocator is not read.
        if (0 < limit)
        {
            count = limit;
        }
        else
        {
            count = 1;
        }
        result = count;
        return result;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsNotEqualIterator(App.NativeLayouts.IntIterator* iterator, App.NativeLayouts.IntIterator* _Right)
    {
        int notEqual;
        if (!IsEqualIterator(iterator, _Right))
        {
            notEqual = 1;
        }
        else
        {
            notEqual = 0;
        }
        return notEqual != 0;
    }
    /// <summary>
    /// Two-iterator form for int ranges; it returns tag unchanged.
    /// </summary>
    internal static unsafe App.NativeLayouts.random_access_iterator_tag* ReturnTagForIntPair(App.NativeLayouts.random_access_iterator_tag* tag, int** first, int** second)
    {
        App.NativeLayouts.random_access_iterator_tag* result;
        result = tag;
        return result;
    }
    /// <summary>
    /// Reads the int pointer stored at *_It; _It must be non-null.
    /// </summary>
    internal static unsafe int* GetDereferencedInt(int** _It, App.NativeLayouts._Unchanged_checked_iterator_base_type_tag tag)
    {
        int* result;
        result = *_It;
        return result;
    }
    /// <summary>
    /// Supplies the unchanged-base tag and resolves to the overload above.
    /// </summary>
    internal static unsafe int* GetDereferencedInt(int** _It)
    {
        int* result;
        App.NativeLayouts._Unchanged_checked_iterator_base_type_tag tag;
        result = GetDereferencedInt(_It, tag);
        return result;
    }
    /// <summary>
    /// Resets the auxiliary iterator state by treating the same address as _Iterator_base_aux, then
    /// returns the argument for chaining.
    /// </summary>
    internal static unsafe App.NativeLayouts.IteratorAux* ResetIteratorBase(App.NativeLayouts.IteratorAux* iterator)
    {
        ResetIteratorAux((App.NativeLayouts._Iterator_base_aux*)iterator);
        return iterator;
    }
    /// <summary>
    /// The wrapper reset goes through ResetIteratorBase on the same address, so both layouts end up
    /// in ResetIteratorAux.
    /// </summary>
    internal static unsafe App.NativeLayouts.IteratorAuxWrapper* ResetIteratorWrapper(App.NativeLayouts.IteratorAuxWrapper* iterator)
    {
        ResetIteratorBase((App.NativeLayouts.IteratorAux*)iterator);
        return iterator;
    }
    /// <summary>
    /// Initializes the 16-byte record in place through InitIntIterator, so it points at _Ptr inside
    /// container _Pvector, and returns the record.
    /// </summary>
    internal static unsafe App.NativeLayouts.SixteenByteRecord46* InitIntVector(App.NativeLayouts.SixteenByteRecord46* iterator, int* _Ptr, App.NativeLayouts._Container_base_aux* _Pvector)
    {
        InitIntIterator((App.NativeLayouts.IntIterator*)iterator, _Ptr, _Pvector);
        return iterator;
    }
    /// <summary>
    /// Empty body: no element in [_First, _Last) is touched and no memory is freed.
    /// </summary>
    internal static unsafe void FinalizeJaggeRange(PriveRo.Syvotro.Core.SpatialAPI.Jagge** _First, PriveRo.Syvotro.Core.SpatialAPI.Jagge** _Last, App.NativeLayouts.JaggeAllocator* _Al, App.NativeLayouts._Scalar_ptr_iterator_tag scalarTag)
    {
    }
    /// <summary>
    /// Returns a fresh default scalar-pointer tag for Jagge pointer ranges; both arguments are
    /// ignored.
    /// </summary>
    internal static unsafe App.NativeLayouts._Scalar_ptr_iterator_tag ReturnScalarTagJagge(PriveRo.Syvotro.Core.SpatialAPI.Jagge*** first, PriveRo.Syvotro.Core.SpatialAPI.Jagge*** second)
    {
        App.NativeLayouts._Scalar_ptr_iterator_tag tag;
        tag = new App.NativeLayouts._Scalar_ptr_iterator_tag();
        return tag;
    }
    /// <summary>
    /// Sentinel reset that treats the same address as _Iterator_base_aux and calls ResetIteratorAux
    /// on it.
    /// </summary>
    internal static unsafe App.NativeLayouts.WordBlock68* ResetSentinelBase(App.NativeLayouts.WordBlock68* sentinel)
    {
        ResetIteratorAux((App.NativeLayouts._Iterator_base_aux*)sentinel);
        return sentinel;
    }
    /// <summary>
    /// Wrapper reset that goes through ResetSentinelBase at the same address.
    /// </summary>
    internal static unsafe App.NativeLayouts.SentinelWrapper* ResetSentinel(App.NativeLayouts.SentinelWrapper* sentinel)
    {
        ResetSentinelBase((App.NativeLayouts.WordBlock68*)sentinel);
        return sentinel;
    }
    /// <summary>
    /// Initializes the 16-byte record through InitJaggeIterator, so it points at _Ptr within
    /// _Pvector.
    /// </summary>
    internal static unsafe App.NativeLayouts.SixteenByteRecord24* InitNodeFromPointer(App.NativeLayouts.SixteenByteRecord24* iterator, PriveRo.Syvotro.Core.SpatialAPI.Jagge** _Ptr, App.NativeLayouts._Container_base_aux* _Pvector)
    {
        InitJaggeIterator((App.NativeLayouts.IteratorBase*)iterator, _Ptr, _Pvector);
        return iterator;
    }
    internal static unsafe void* AllocateRawBytes(ulong nSize)
    {
        return @new(nSize);
    }
    /// <summary>
    /// Empty body: the int range is left untouched and nothing is freed.
    /// </summary>
    internal static unsafe void FinalizeIntRange(int* _First, int* _Last, App.NativeLayouts.IntAllocator* _Al, App.NativeLayouts._Scalar_ptr_iterator_tag scalarTag)
    {
    }
    /// <summary>
    /// Returns a fresh scalar-pointer tag for int ranges; the arguments are not read.
    /// </summary>
    internal static unsafe App.NativeLayouts._Scalar_ptr_iterator_tag ReturnScalarTagInt(int** first, int** second)
    {
        App.NativeLayouts._Scalar_ptr_iterator_tag tag;
        tag = new App.NativeLayouts._Scalar_ptr_iterator_tag();
        return tag;
    }
    /// <summary>
    /// Frees the int block with one delete; the allocator and count are ignored.
    /// </summary>
    internal static unsafe void DeallocateIntArray(App.NativeLayouts.IntAllocator* allocator, int* _Ptr, ulong count)
    {
        delete(_Ptr);
    }
    /// <summary>
    /// Returns the rebinder pointer; the int allocator is not read.
    /// </summary>
    internal static unsafe App.NativeLayouts.AllocatorRebinder* ReturnIntAllocator(App.NativeLayouts.AllocatorRebinder* rebinder, App.NativeLayouts.IntAllocator* allocator)
    {
        App.NativeLayouts.AllocatorRebinder* result;
        result = rebinder;
        return result;
    }
    /// <summary>
    /// SpecialName marks this member as special in metadata. The method returns allocator, and
    /// other is ignored.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe App.NativeLayouts.IntAllocator* OffsetIntPointer(App.NativeLayouts.IntAllocator* allocator, App.NativeLayouts.IntAllocator* other)
    {
        return allocator;
    }
    /// <summary>
    /// Copying an int allocator returns the same pointer; no new object is made.
    /// </summary>
    internal static unsafe App.NativeLayouts.IntAllocator* CopyIntPointer(App.NativeLayouts.IntAllocator* allocator)
    {
        return allocator;
    }
    /// <summary>
    /// Resets the block by treating the same address as its base layout and calling
    /// ResetIntBlockBase.
    /// </summary>
    internal static unsafe void ResetIntBlock(App.NativeLayouts.IntBlock* block)
    {
        ResetIntBlockBase((App.NativeLayouts.IntBlockBase*)block);
    }
    /// <summary>
    /// Int ceiling: 4611686018427387903 equals 2^62 − 1, twice the ulong and Jagge ceilings. The
    /// constant is positive, so it is always returned.
    /// </summary>
    internal static unsafe ulong GetMaxIntCount(App.NativeLayouts.IntAllocator* allocator)
    {
        ulong result;
        ulong limit = 4611686018427387903;
        ulong count;
        if (0 < limit)
        {
            count = limit;
        }
        else
        {
            count = 1;
        }
        result = count;
        return result;
    }
    /// <summary>
    /// Gets _Count ints from AllocateIntBlock with a null second argument; the allocator is not
    /// read.
    /// </summary>
    internal static unsafe int* AllocateIntArray(App.NativeLayouts.IntAllocator* allocator, ulong _Count)
    {
        return AllocateIntBlock(_Count, null);
    }
    /// <summary>
    /// Directory reset through ResetIteratorAux at the same address.
    /// </summary>
    internal static unsafe App.NativeLayouts.DirectoryBase* ResetDirectoryBase(App.NativeLayouts.DirectoryBase* directory)
    {
        ResetIteratorAux((App.NativeLayouts._Iterator_base_aux*)directory);
        return directory;
    }
    /// <summary>
    /// Wrapper reset that goes through ResetDirectoryBase at the same address.
    /// </summary>
    internal static unsafe App.NativeLayouts.DirectoryWrapper* ResetDirectoryWrapper(App.NativeLayouts.DirectoryWrapper* directory)
    {
        ResetDirectoryBase((App.NativeLayouts.DirectoryBase*)directory);
        return directory;
    }
    /// <summary>
    /// Initializes the 48-byte record through InitUlongIterator, so it points at _Ptr within
    /// _Pvector.
    /// </summary>
    internal static unsafe App.NativeLayouts.SixteenByteRecord48* InitUlongVector(App.NativeLayouts.SixteenByteRecord48* iterator, ulong* _Ptr, App.NativeLayouts._Container_base_aux* _Pvector)
    {
        InitUlongIterator((App.NativeLayouts.UlongIteratorBase*)iterator, _Ptr, _Pvector);
        return iterator;
    }
    /// <summary>
    /// Empty body: the ulong range is left untouched.
    /// </summary>
    internal static unsafe void FinalizeUlongRange(ulong* _First, ulong* _Last, App.NativeLayouts.UlongAllocator* _Al, App.NativeLayouts._Scalar_ptr_iterator_tag scalarTag)
    {
    }
    /// <summary>
    /// Returns a fresh scalar-pointer tag for ulong ranges.
    /// </summary>
    internal static unsafe App.NativeLayouts._Scalar_ptr_iterator_tag ReturnScalarTagUlong(ulong** first, ulong** second)
    {
        App.NativeLayouts._Scalar_ptr_iterator_tag tag;
        tag = new App.NativeLayouts._Scalar_ptr_iterator_tag();
        return tag;
    }
    /// <summary>
    /// Frees the ulong block with one delete; the allocator and count are ignored.
    /// </summary>
    internal static unsafe void DeallocateUlongArray(App.NativeLayouts.UlongAllocator* allocator, ulong* _Ptr, ulong count)
    {
        delete(_Ptr);
    }
    /// <summary>
    /// Returns the rebinder pointer unchanged.
    /// </summary>
    internal static unsafe App.NativeLayouts.AllocatorRebinder* ReturnUlongAllocator(App.NativeLayouts.AllocatorRebinder* rebinder, App.NativeLayouts.UlongAllocator* allocator)
    {
        App.NativeLayouts.AllocatorRebinder* result;
        result = rebinder;
        return result;
    }
    /// <summary>
    /// Returns allocator; other is not read.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe App.NativeLayouts.UlongAllocator* OffsetUlongPointer(App.NativeLayouts.UlongAllocator* allocator, App.NativeLayouts.UlongAllocator* other)
    {
        return allocator;
    }
    /// <summary>
    /// Copying a ulong allocator returns the same pointer.
    /// </summary>
    internal static unsafe App.NativeLayouts.UlongAllocator* CopyUlongPointer(App.NativeLayouts.UlongAllocator* allocator)
    {
        return allocator;
    }
    /// <summary>
    /// Resets through ResetUlongBlockBase at the same address.
    /// </summary>
    internal static unsafe void ResetUlongBlock(App.NativeLayouts.UlongBlock* block)
    {
        ResetUlongBlockBase((App.NativeLayouts.UlongBlockBase*)block);
    }
    /// <summary>
    /// Ulong ceiling: 2^61 − 1, the same constant as the Jagge ceiling. The constant is positive,
    /// so it is returned unconditionally.
    /// </summary>
    internal static unsafe ulong GetMaxUlongCount(App.NativeLayouts.UlongAllocator* allocator)
    {
        ulong result;
        ulong limit = 2305843009213693951;
        ulong count;
        if (0 < limit)
        {
            count = limit;
        }
        else
        {
            count = 1;
        }
        result = count;
        return result;
    }
    /// <summary>
    /// Gets _Count ulongs from AllocateUlongArray with a null second argument; the allocator is not
    /// read.
    /// </summary>
    internal static unsafe ulong* AllocateUlongBlock(App.NativeLayouts.UlongAllocator* allocator, ulong _Count)
    {
        return AllocateUlongArray(_Count, null);
    }
    /// <summary>
    /// Destroys the FeatureGenJagge, and deletes its storage only when bit 0 of flags is set; it
    /// returns the same address.
    /// </summary>
    internal static unsafe void* ReleaseFeatureGenJagge(PriveRo.Syvotro.Core.SpatialAPI.FeatureGenJagge* jagge, uint flags)
    {
        DestroyFeatureGenJagge(jagge);
        if ((flags & 1u) != 0u)
        {
            delete((void*)jagge);
        }
        return (void*)jagge;
    }
    /// <summary>
    /// Reads the API pointer stored in the reopener's first field and calls ReleaseApiFiles on it
    /// when that pointer is non-null. The field is not cleared, so a second call releases again.
    /// </summary>
    internal static unsafe void CloseApiFile(PriveRo.Syvotro.Core.SpatialAPI.APIFileReopener* reopener)
    {
        PriveRo.Syvotro.Core.SpatialAPI.SYVOTROSpatialAPI* api = *(PriveRo.Syvotro.Core.SpatialAPI.SYVOTROSpatialAPI**)reopener;
        if (api != null)
        {
            ReleaseApiFiles(api);
        }
    }
    /// <summary>
    /// Stores api in the reopener's first field before calling AcquireApiFiles, so CloseApiFile
    /// later finds the same pointer. A null api is still stored but nothing is acquired, which
    /// matches CloseApiFile skipping null.
    /// </summary>
    internal static unsafe PriveRo.Syvotro.Core.SpatialAPI.APIFileReopener* BindApiFile(PriveRo.Syvotro.Core.SpatialAPI.APIFileReopener* reopener, PriveRo.Syvotro.Core.SpatialAPI.SYVOTROSpatialAPI* api)
    {
        *(PriveRo.Syvotro.Core.SpatialAPI.SYVOTROSpatialAPI**)reopener = api;
        if (api != null)
        {
            AcquireApiFiles(api);
        }
        return reopener;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsNotEqualBlockIterator(App.NativeLayouts.BlockIterator* iterator, App.NativeLayouts.BlockIterator* _Right)
    {
        int notEqual;
        if (!IsEqualBlockIterator(iterator, _Right))
        {
            notEqual = 1;
        }
        else
        {
            notEqual = 0;
        }
        return notEqual != 0;
    }
    /// <summary>
    /// Two-iterator form for table-structure ranges; it returns tag unchanged.
    /// </summary>
    internal static unsafe App.NativeLayouts.random_access_iterator_tag* ReturnTagForTableStructure(App.NativeLayouts.random_access_iterator_tag* tag, PriveRo.Syvotro.Core.GISCore.ACTableStructure*** first, PriveRo.Syvotro.Core.GISCore.ACTableStructure*** second)
    {
        App.NativeLayouts.random_access_iterator_tag* result;
        result = tag;
        return result;
    }
    /// <summary>
    /// Reads the table-structure pointer slot stored at *_It; _It must be non-null.
    /// </summary>
    internal static unsafe PriveRo.Syvotro.Core.GISCore.ACTableStructure** GetDereferencedTable(PriveRo.Syvotro.Core.GISCore.ACTableStructure*** _It, App.NativeLayouts._Unchanged_checked_iterator_base_type_tag tag)
    {
        PriveRo.Syvotro.Core.GISCore.ACTableStructure** result;
        result = *_It;
        return result;
    }
    /// <summary>
    /// Supplies the unchanged-base tag and resolves to the overload above.
    /// </summary>
    internal static unsafe PriveRo.Syvotro.Core.GISCore.ACTableStructure** GetDereferencedTable(PriveRo.Syvotro.Core.GISCore.ACTableStructure*** _It)
    {
        PriveRo.Syvotro.Core.GISCore.ACTableStructure** result;
        App.NativeLayouts._Unchanged_checked_iterator_base_type_tag tag;
        result = GetDereferencedTable(_It, tag);
        return result;
    }
    /// <summary>
    /// Empty body: the table pointer range is left untouched.
    /// </summary>
    internal static unsafe void FinalizeTableRange(PriveRo.Syvotro.Core.GISCore.ACTableStructure** _First, PriveRo.Syvotro.Core.GISCore.ACTableStructure** _Last, App.NativeLayouts.TableAllocator* _Al, App.NativeLayouts._Scalar_ptr_iterator_tag scalarTag)
    {
    }
    /// <summary>
    /// Returns a fresh scalar-pointer tag for table-structure ranges.
    /// </summary>
    internal static unsafe App.NativeLayouts._Scalar_ptr_iterator_tag ReturnScalarTagTable(PriveRo.Syvotro.Core.GISCore.ACTableStructure*** first, PriveRo.Syvotro.Core.GISCore.ACTableStructure*** second)
    {
        App.NativeLayouts._Scalar_ptr_iterator_tag tag;
        tag = new App.NativeLayouts._Scalar_ptr_iterator_tag();
        return tag;
    }
    /// <summary>
    /// Table iterator reset through ResetIteratorAux at the same address.
    /// </summary>
    internal static unsafe App.NativeLayouts.WordBlock44* ResetTableIteratorBase(App.NativeLayouts.WordBlock44* iterator)
    {
        ResetIteratorAux((App.NativeLayouts._Iterator_base_aux*)iterator);
        return iterator;
    }
    /// <summary>
    /// Wrapper reset that goes through ResetTableIteratorBase.
    /// </summary>
    internal static unsafe App.NativeLayouts.TableIteratorWrapper* ResetTableIteratorWrapper(App.NativeLayouts.TableIteratorWrapper* iterator)
    {
        ResetTableIteratorBase((App.NativeLayouts.WordBlock44*)iterator);
        return iterator;
    }
    /// <summary>
    /// Initializes the 16-byte record through InitTableIterator, which treats it as a
    /// BlockIterator, so it points at _Ptr within _Pvector.
    /// </summary>
    internal static unsafe App.NativeLayouts.SixteenByteRecord01* InitTableVector(App.NativeLayouts.SixteenByteRecord01* iterator, PriveRo.Syvotro.Core.GISCore.ACTableStructure** _Ptr, App.NativeLayouts._Container_base_aux* _Pvector)
    {
        InitTableIterator((App.NativeLayouts.BlockIterator*)iterator, _Ptr, _Pvector);
        return iterator;
    }
    /// <summary>
    /// Destroys the coordinate storage parameters, and deletes their storage only when bit 0 of
    /// flags is set; it returns the same address.
    /// </summary>
    internal static unsafe void* ReleaseCoordinatesParameters(PriveRo.Syvotro.Core.SpatialAPI.CoordinatesStorageParameters* parameters, uint flags)
    {
        DestroyCoordinatesParameters(parameters);
        if ((flags & 1u) != 0u)
        {
            delete((void*)parameters);
        }
        return (void*)parameters;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool HasValidZAttributes(PriveRo.Syvotro.Core.SpatialAPI.PointZAttrBlock* block)
    {
        int valid;
        // The && short-circuits, so GetJaggeDirectory is never called with a null owner. On the
        // non-null path GetFeatureOwner runs twice: once for the test and once for the directory
        // lookup.
        if (GetFeatureOwner((PriveRo.Syvotro.Core.SpatialAPI.FeatureBlock*)block) != null && !IsDirectoryEmpty(GetJaggeDirectory(GetFeatureOwner((PriveRo.Syvotro.Core.SpatialAPI.FeatureBlock*)block))))
        {
            valid = 1;
        }
        else
        {
            valid = 0;
        }
        return valid != 0;
    }
    /// <summary>
    /// Lower bound of the block's Z range, found through GetZRange and then GetRangeMin.
    /// </summary>
    internal static unsafe double GetZAttributeMin(PriveRo.Syvotro.Core.SpatialAPI.PointZAttrBlock* block)
    {
        return GetRangeMin(GetZRange(block));
    }
    /// <summary>
    /// Upper bound of the same Z range, found through GetRangeMax.
    /// </summary>
    internal static unsafe double GetZAttributeMax(PriveRo.Syvotro.Core.SpatialAPI.PointZAttrBlock* block)
    {
        return GetRangeMax(GetZRange(block));
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsZWithinRange(PriveRo.Syvotro.Core.SpatialAPI.PointZAttrBlock* block, double aMin, double aMax)
    {
        return IsAttributeWithinRange(block, 0u, aMin, aMax);
    }
    /// <summary>
    /// Always returns 0. It writes nothing through info and does not read file or key.
    /// </summary>
    internal static unsafe uint QueryZAttributeInfo(PriveRo.Syvotro.Core.SpatialAPI.PointZAttrBlock* block, CFile* file, long key, void** info)
    {
        return 0u;
    }
    /// <summary>
    /// The block is not read; the result is always the 36-byte base size.
    /// </summary>
    internal static unsafe uint GetZAttributeBlockSize(PriveRo.Syvotro.Core.SpatialAPI.PointZAttrBlock* block)
    {
        return GetBaseBlockSize();
    }
    /// <summary>
    /// Fixed base size of 36, shared by GetZAttributeBlockSize and GetFieldDescriptionRecordSize.
    /// </summary>
    internal static uint GetBaseBlockSize()
    {
        return 36u;
    }
    /// <summary>
    /// Follows the chain block → owner → Jagge directory → field description list, then sizes a
    /// record from that list. The BaseBlock cast treats the same address as a BaseBlock.
    /// </summary>
    internal static unsafe uint GetZAttributeRecordSize(PriveRo.Syvotro.Core.SpatialAPI.PointZAttrBlock* block)
    {
        return GetFieldDescriptionRecordSize(GetFieldDescriptions(GetJaggeDirectory(GetBlockOwner((PriveRo.Syvotro.Core.SpatialAPI.BaseBlock*)block))));
    }
    /// <summary>
    /// Record size is the 36-byte base plus the native field description size. Example: if
    /// GetFieldDescriptionSize returns 24, the result is 60. The uint sum wraps silently in the
    /// default unchecked context.
    /// </summary>
    internal static unsafe uint GetFieldDescriptionRecordSize(PriveRo.Syvotro.Core.GISCore.ACFieldDescriptionList* fdl)
    {
        return GetBaseBlockSize() + GetFieldDescriptionSize(fdl);
    }
    /// <summary>
    /// Treats the holder's address as a ForeachCursor; nothing is copied.
    /// </summary>
    internal static unsafe App.NativeLayouts.ForeachCursor* CastForeachCursor(boost.foreach_detail_.ForeachCursorHolder* holder)
    {
        return (App.NativeLayouts.ForeachCursor*)holder;
    }
    /// <summary>
    /// Writes data into the cursor's first pointer-sized field with no null check, then returns the
    /// cursor for chaining.
    /// </summary>
    internal static unsafe PriveRo.Syvotro.Core.GISCore.DoubleDataCursor* BindDoubleData(PriveRo.Syvotro.Core.GISCore.DoubleDataCursor* cursor, double* data)
    {
        *(double**)cursor = data;
        return cursor;
    }
    /// <summary>
    /// Clears the binding by handing null to AssignDoubleData.
    /// </summary>
    internal static unsafe void ResetDoubleData(PriveRo.Syvotro.Core.GISCore.DoubleDataCursor* cursor)
    {
        AssignDoubleData(cursor, null);
    }
    /// <summary>
    /// Same pattern as BindDoubleData for a ulong buffer: the pointer is stored in the first field.
    /// </summary>
    internal static unsafe PriveRo.Syvotro.Core.GISCore.UlongDataCursor* BindUlongData(PriveRo.Syvotro.Core.GISCore.UlongDataCursor* cursor, ulong* data)
    {
        *(ulong**)cursor = data;
        return cursor;
    }
    /// <summary>
    /// Clears the ulong binding by handing null to AssignUlongData.
    /// </summary>
    internal static unsafe void ResetUlongData(PriveRo.Syvotro.Core.GISCore.UlongDataCursor* cursor)
    {
        AssignUlongData(cursor, null);
    }
    /// <summary>
    /// Releases the cursor's storage by treating the same address as CursorStorageBase.
    /// </summary>
    internal static unsafe void ReleaseCursorBase(App.NativeLayouts.TwentyFourByteRecord11* cursor)
    {
        ReleaseCursorStorage((App.NativeLayouts.CursorStorageBase*)cursor);
    }
    /// <summary>
    /// Releases the wrapper's storage by treating the same address as CursorWrapperStorage.
    /// </summary>
    internal static unsafe void ReleaseCursorWrapper(App.NativeLayouts.CursorWrapper* cursor)
    {
        ReleaseCursorWrapperStorage((App.NativeLayouts.CursorWrapperStorage*)cursor);
    }
    /// <summary>
    /// Returns the allocator pointer unchanged.
    /// </summary>
    internal static unsafe App.NativeLayouts.AttributeAllocator* GetWzAllocator(App.NativeLayouts.AttributeAllocator* allocator)
    {
        return allocator;
    }
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe App.NativeLayouts.AttributeAllocator* OffsetWzPointer(App.NativeLayouts.AttributeAllocator* allocator, App.NativeLayouts.AttributeAllocator* other)
    {
        return allocator;
    }
    /// <summary>
    /// Copying an attribute data allocator returns the same pointer.
    /// </summary>
    internal static unsafe App.NativeLayouts.AttributeDataAllocator* CopyXdPointer(App.NativeLayouts.AttributeDataAllocator* allocator)
    {
        return allocator;
    }
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe App.NativeLayouts.AttributeDataAllocator* OffsetXdPointer(App.NativeLayouts.AttributeDataAllocator* allocator, App.NativeLayouts.AttributeDataAllocator* other)
    {
        return allocator;
    }
    /// <summary>
    /// Frees the attribute block pointer array with one delete; the allocator and count are
    /// ignored.
    /// </summary>
    internal static unsafe void DeallocateAttributeBlocks(App.NativeLayouts.AttributeAllocator* allocator, PriveRo.Syvotro.Core.SpatialAPI.AttributeBlock** _Ptr, ulong count)
    {
        delete(_Ptr);
    }
    /// <summary>
    /// Gets _Count attribute block pointers from AllocateAttributeBlockArray with a null second
    /// argument.
    /// </summary>
    internal static unsafe PriveRo.Syvotro.Core.SpatialAPI.AttributeBlock** AllocateAttributeBlocks(App.NativeLayouts.AttributeAllocator* allocator, ulong _Count)
    {
        return AllocateAttributeBlockArray(_Count, null);
    }
    /// <summary>
    /// Frees the AttributeData block with one delete; count is not used.
    /// </summary>
    internal static unsafe void DeallocateAttributeData(App.NativeLayouts.AttributeDataAllocator* allocator, AttributeData* _Ptr, ulong count)
    {
        delete(_Ptr);
    }
    /// <summary>
    /// Initializes the 16-byte attribute iterator record through InitAttributeIterator, so it
    /// points at _Ptr within _Pvector.
    /// </summary>
    internal static unsafe App.NativeLayouts.SixteenByteRecord13* InitAttributeVector(App.NativeLayouts.SixteenByteRecord13* iterator, PriveRo.Syvotro.Core.SpatialAPI.AttributeBlock** _Ptr, App.NativeLayouts._Container_base_aux* _Pvector)
    {
        InitAttributeIterator((App.NativeLayouts.AttributeIteratorBase*)iterator, _Ptr, _Pvector);
        return iterator;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsNotEqualAttributeIterator(App.NativeLayouts.AttributeIteratorBase* iterator, App.NativeLayouts.AttributeIteratorBase* _Right)
    {
        int notEqual;
        if (!IsEqualAttributeIterator(iterator, _Right))
        {
            notEqual = 1;
        }
        else
        {
            notEqual = 0;
        }
        return notEqual != 0;
    }
    /// <summary>
    /// Initializes the record through InitAttributeDataIterator, so it points at _Ptr within
    /// _Pvector.
    /// </summary>
    internal static unsafe App.NativeLayouts.SixteenByteRecord40* InitAttributeDataVector(App.NativeLayouts.SixteenByteRecord40* iterator, AttributeData* _Ptr, App.NativeLayouts._Container_base_aux* _Pvector)
    {
        InitAttributeDataIterator((App.NativeLayouts.AttributeDataIterator*)iterator, _Ptr, _Pvector);
        return iterator;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsNotEqualDataIterator(App.NativeLayouts.AttributeDataIterator* iterator, App.NativeLayouts.AttributeDataIterator* _Right)
    {
        int notEqual;
        if (!IsEqualDataIterator(iterator, _Right))
        {
            notEqual = 1;
        }
        else
        {
            notEqual = 0;
        }
        return notEqual != 0;
    }
    /// <summary>
    /// Attribute block ceiling: 2^61 − 1. The constant is positive, so the first branch always
    /// runs.
    /// </summary>
    internal static unsafe ulong GetMaxAttributeCount(App.NativeLayouts.AttributeAllocator* allocator)
    {
        ulong result;
        ulong limit = 2305843009213693951;
        ulong count;
        if (0 < limit)
        {
            count = limit;
        }
        else
        {
            count = 1;
        }
        result = count;
        return result;
    }
    /// <summary>
    /// Gets _Count AttributeData items from AllocateAttributeDataArray with a null second argument.
    /// </summary>
    internal static unsafe AttributeData* AllocateAttributeData(App.NativeLayouts.AttributeDataAllocator* allocator, ulong _Count)
    {
        return AllocateAttributeDataArray(_Count, null);
    }
    /// <summary>
    /// Moves the attribute iterator in place by _Off through its base part, then returns it for
    /// chaining.
    /// </summary>
    internal static unsafe App.NativeLayouts.SixteenByteRecord13* AdvanceAttributeIterator(App.NativeLayouts.SixteenByteRecord13* iterator, long _Off)
    {
        AdvanceAttributeIteratorBase((App.NativeLayouts.AttributeIteratorBase*)iterator, _Off);
        return iterator;
    }
    /// <summary>
    /// Sentinel reset that goes through ResetAttributeBase, which ends in ResetIteratorAux.
    /// </summary>
    internal static unsafe App.NativeLayouts.AttributeSentinel* ResetAttributeSentinel(App.NativeLayouts.AttributeSentinel* sentinel)
    {
        ResetAttributeBase((App.NativeLayouts.WordBlock56*)sentinel);
        return sentinel;
    }
    /// <summary>
    /// Owner reset that goes through ResetAttributeBaseAux, which also ends in ResetIteratorAux.
    /// </summary>
    internal static unsafe App.NativeLayouts.AttributeOwner* ResetAttributeOwner(App.NativeLayouts.AttributeOwner* owner)
    {
        ResetAttributeBaseAux((App.NativeLayouts.WordBlock84*)owner);
        return owner;
    }
    internal static unsafe App.NativeLayouts.WordBlock56* ResetAttributeBase(App.NativeLayouts.WordBlock56* block)
    {
        ResetIteratorAux((App.NativeLayouts._Iterator_base_aux*)block);
        return block;
    }
    internal static unsafe App.NativeLayouts.WordBlock84* ResetAttributeBaseAux(App.NativeLayouts.WordBlock84* block)
    {
        ResetIteratorAux((App.NativeLayouts._Iterator_base_aux*)block);
        return block;
    }
    /// <summary>
    /// Returns the fixed AttributeData count ceiling. The constant is positive, so the else branch
    /// is never taken.
    /// </summary>
    internal static unsafe ulong GetMaxAttributeDataCount(App.NativeLayouts.AttributeDataAllocator* allocator)
    {
        ulong result;
        ulong limit = 329406144173384850;
        ulong count;
        if (0 < limit)
        {
            count = limit;
        }
        else
        {
            count = 1;
        }
        result = count;
        return result;
    }
    /// <summary>
    /// From here through MakeNullForeachTraits, each boost foreach helper returns a null pointer
    /// without reading its arguments. Only the result's pointer type differs, so callers must never
    /// dereference these results.
    /// </summary>
    internal static unsafe boost.ForeachTarget* MakeNullForeachCursor(App.NativeLayouts.ForeachCursor* cursor)
    {
        return null;
    }
    internal static unsafe boost.mpl.ForeachRangeFlag* MakeNullForeachRange(boost.ForeachTarget* target)
    {
        return null;
    }
    internal static unsafe boost.mpl.ForeachBoolFlag* MakeNullForeachIterator(App.NativeLayouts.ForeachCursor* cursor, int value)
    {
        return null;
    }
    internal static unsafe boost.mpl.ForeachNotFlag* ReturnNullForeachTag(boost.mpl.ForeachRangeFlag* range, boost.mpl.ForeachBoolFlag* flag)
    {
        return null;
    }
    /// <summary>
    /// Builds the null result through a local, which has the same effect as returning null
    /// directly.
    /// </summary>
    internal static unsafe boost.@foreach.ForeachBeginTraits* MakeNullForeachBegin(App.NativeLayouts.ForeachCursor** cursor, int value)
    {
        boost.@foreach.ForeachBeginTraits* result;
        boost.@foreach.ForeachBeginTraits* traits = null;
        result = traits;
        return result;
    }
    internal static unsafe boost.mpl.ForeachEndFlag* MakeNullForeachEnd(boost.@foreach.ForeachBeginTraits* traits)
    {
        return null;
    }
    internal static unsafe boost.@foreach.ForeachEndTraits* MakeNullForeachCursorEnd(App.NativeLayouts.ForeachCursor** cursor, int value)
    {
        boost.@foreach.ForeachEndTraits* result;
        boost.@foreach.ForeachEndTraits* traits = null;
        result = traits;
        return result;
    }
    internal static unsafe boost.mpl.ForeachMarkerFlag* ReturnNullForeachMarker(boost.mpl.ForeachEndFlag* flag, boost.@foreach.ForeachEndTraits* traits)
    {
        return null;
    }
    internal static unsafe boost.mpl.ForeachPairFlag* ReturnNullForeachPair(boost.mpl.ForeachNotFlag* first, boost.mpl.ForeachMarkerFlag* second)
    {
        return null;
    }
    internal static unsafe boost.ForeachState* MakeNullForeachState(App.NativeLayouts.ForeachCursor* cursor)
    {
        return null;
    }
    internal static unsafe boost.foreach_detail_.ForeachTypeTag* MakeNullForeachTraits(App.NativeLayouts.ForeachCursor* cursor, boost.mpl.ForeachBoolFlag* flag)
    {
        return null;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsForeachAtEnd(boost.foreach_detail_.auto_any_base* cur, boost.foreach_detail_.auto_any_base* end, boost.foreach_detail_.ForeachTypeTag* typeTag)
    {
        bool result;
        App.NativeLayouts.SixteenByteRecord13* current = CastForeachCursorToAttribute(cur);
        App.NativeLayouts.SixteenByteRecord13* last = CastForeachCursorToAttribute(end);
        bool atEnd = IsEqualAttributeIterator((App.NativeLayouts.AttributeIteratorBase*)current, (App.NativeLayouts.AttributeIteratorBase*)last);
        result = atEnd;
        return result;
    }
    internal static unsafe void AdvanceForeachCursor(boost.foreach_detail_.auto_any_base* cur, boost.foreach_detail_.ForeachTypeTag* typeTag)
    {
        App.NativeLayouts.SixteenByteRecord13* current = CastForeachCursorToAttribute(cur);
        ResetAttributeIteratorEnd(current);
    }
    internal static unsafe PriveRo.Syvotro.Core.SpatialAPI.AttributeBlock** GetForeachAttributeBlock(boost.foreach_detail_.auto_any_base* cur, boost.foreach_detail_.ForeachTypeTag* typeTag)
    {
        PriveRo.Syvotro.Core.SpatialAPI.AttributeBlock** result;
        App.NativeLayouts.SixteenByteRecord13* current = CastForeachCursorToAttribute(cur);
        PriveRo.Syvotro.Core.SpatialAPI.AttributeBlock** block = GetAttributeBlockPointer(current);
        result = block;
        return result;
    }
    internal static unsafe App.NativeLayouts.AllocatorRebinder* ReturnAttributeAllocator(App.NativeLayouts.AllocatorRebinder* rebinder, App.NativeLayouts.AttributeAllocator* allocator)
    {
        App.NativeLayouts.AllocatorRebinder* result;
        result = rebinder;
        return result;
    }
    internal static unsafe App.NativeLayouts.AllocatorRebinder* ReturnAttributeDataAllocator(App.NativeLayouts.AllocatorRebinder* rebinder, App.NativeLayouts.AttributeDataAllocator* allocator)
    {
        App.NativeLayouts.AllocatorRebinder* result;
        result = rebinder;
        return result;
    }
    internal static unsafe boost.foreach_detail_.ForeachIteratorState* CopyForeachIterator(boost.foreach_detail_.ForeachIteratorState* state, App.NativeLayouts.ForeachCursor** t)
    {
        boost.foreach_detail_.ForeachIteratorState* result;
        *(App.NativeLayouts.ForeachCursor**)state = *t;
        result = state;
        return result;
    }
    internal static unsafe PriveRo.Syvotro.Core.SpatialAPI.AttributeBlock** GetAttributeBlockPointer(App.NativeLayouts.SixteenByteRecord13* iterator)
    {
        // Dereferences the record through DereferenceAttributeIterator at the same address.
        return DereferenceAttributeIterator((App.NativeLayouts.AttributeIteratorBase*)iterator);
    }
    internal static unsafe App.NativeLayouts.SixteenByteRecord13* ResetAttributeIteratorEnd(App.NativeLayouts.SixteenByteRecord13* iterator)
    {
        // Increments the iterator by one element in place and returns it.
        IncrementAttributeIterator((App.NativeLayouts.AttributeIteratorBase*)iterator);
        return iterator;
    }
    internal static unsafe void InitDescriptorFromBytes(App.NativeLayouts.DescriptorWriter* _Dest, byte** _Src)
    {
        // Reads the byte pointer stored at *_Src and hands it to WriteDescriptor for _Dest. _Src
        // itself must be non-null.
        WriteDescriptor(_Dest, *_Src);
    }
    internal static unsafe App.NativeLayouts.ForeachCursor* GetForeachValueAt(App.NativeLayouts.ForeachCursor* v)
    {
        // Reads the value at index 0 through ReadForeachValue.
        return ReadForeachValue(v, 0);
    }
    internal static unsafe App.NativeLayouts.ForeachCursor** CastForeachBegin(boost.foreach_detail_.auto_any_base* any)
    {
        App.NativeLayouts.ForeachCursor** result;
        // Treats the auto_any_base storage as a pointer to a cursor pointer; no data moves.
        result = (App.NativeLayouts.ForeachCursor**)any;
        return result;
    }
    internal static unsafe App.NativeLayouts.ForeachCursor* ReturnForeachValue(App.NativeLayouts.ForeachCursor* t)
    {
        App.NativeLayouts.ForeachCursor* result;
        // Identity: returns t.
        result = t;
        return result;
    }
    internal static unsafe App.NativeLayouts.SixteenByteRecord13* InsertAttributeValue(App.NativeLayouts.SixteenByteRecord13* iterator, App.NativeLayouts.ForeachCursor* r)
    {
        App.NativeLayouts.SixteenByteRecord13* result;
        // Inserts r through InsertAttributeValueCore, then returns the iterator for chaining.
        InsertAttributeValueCore(iterator, r);
        result = iterator;
        return result;
    }
    internal static unsafe App.NativeLayouts.SixteenByteRecord13* PushAttributeValue(App.NativeLayouts.SixteenByteRecord13* iterator, App.NativeLayouts.ForeachCursor* r)
    {
        App.NativeLayouts.SixteenByteRecord13* result;
        // Appends r through PushAttributeValueCore, then returns the iterator for chaining.
        PushAttributeValueCore(iterator, r);
        result = iterator;
        return result;
    }
    internal static unsafe App.NativeLayouts.SixteenByteRecord13* CastForeachCursorToAttribute(boost.foreach_detail_.auto_any_base* any)
    {
        App.NativeLayouts.SixteenByteRecord13* result;
        // Treats the foreach storage as a 16-byte attribute iterator record; the address is
        // unchanged.
        result = (App.NativeLayouts.SixteenByteRecord13*)any;
        return result;
    }
    internal static unsafe PriveRo.Syvotro.Core.SpatialAPI.AttributeBlock** GetDereferencedAttributeBlock(PriveRo.Syvotro.Core.SpatialAPI.AttributeBlock*** _It)
    {
        PriveRo.Syvotro.Core.SpatialAPI.AttributeBlock** result;
        // Supplies the unchanged-base tag and resolves to the tag-taking overload.
        App.NativeLayouts._Unchanged_checked_iterator_base_type_tag tag;
        result = GetDereferencedAttributeBlock(_It, tag);
        return result;
    }
    /// <summary>
    /// Two-iterator form for attribute block ranges; it returns tag unchanged.
    /// </summary>
    internal static unsafe App.NativeLayouts.random_access_iterator_tag* ReturnTagForAttributeBlock(App.NativeLayouts.random_access_iterator_tag* tag, PriveRo.Syvotro.Core.SpatialAPI.AttributeBlock*** first, PriveRo.Syvotro.Core.SpatialAPI.AttributeBlock*** second)
    {
        App.NativeLayouts.random_access_iterator_tag* result;
        result = tag;
        return result;
    }
    /// <summary>
    /// Returns a fresh scalar-pointer tag for attribute block ranges.
    /// </summary>
    internal static unsafe App.NativeLayouts._Scalar_ptr_iterator_tag ReturnScalarTagAttributeBlock(PriveRo.Syvotro.Core.SpatialAPI.AttributeBlock*** first, PriveRo.Syvotro.Core.SpatialAPI.AttributeBlock*** second)
    {
        App.NativeLayouts._Scalar_ptr_iterator_tag tag;
        tag = new App.NativeLayouts._Scalar_ptr_iterator_tag();
        return tag;
    }
    internal static unsafe void FinalizeAttributeBlockRange(PriveRo.Syvotro.Core.SpatialAPI.AttributeBlock** _First, ulong _Count, PriveRo.Syvotro.Core.SpatialAPI.AttributeBlock** _Val, App.NativeLayouts.AttributeAllocator* allocator, App.NativeLayouts._Scalar_ptr_iterator_tag scalarTag, App.NativeLayouts._Range_checked_iterator_tag rangeTag)
    {
        // Fills _Count slots from _First with the value at _Val through FillAttributeBlockValues;
        // the allocator and tags are unused.
        FillAttributeBlockValues(_First, _Count, _Val);
    }
    internal static unsafe AttributeData* GetDereferencedAttributeData(AttributeData** _It)
    {
        AttributeData* result;
        // Supplies the unchanged-base tag and resolves to the tag-taking overload.
        App.NativeLayouts._Unchanged_checked_iterator_base_type_tag tag;
        result = GetDereferencedAttributeData(_It, tag);
        return result;
    }
    /// <summary>
    /// Two-iterator form for AttributeData ranges; it returns tag unchanged.
    /// </summary>
    internal static unsafe App.NativeLayouts.random_access_iterator_tag* ReturnTagForAttributeData(App.NativeLayouts.random_access_iterator_tag* tag, AttributeData** first, AttributeData** second)
    {
        App.NativeLayouts.random_access_iterator_tag* result;
        result = tag;
        return result;
    }
    /// <summary>
    /// Returns a nonscalar-pointer tag, unlike the scalar tag returned for Jagge, int, ulong, table
    /// and attribute block pointers. Neither pointer is read.
    /// </summary>
    internal static unsafe App.NativeLayouts._Nonscalar_ptr_iterator_tag ReturnNonscalarTagAttributeData(AttributeData** first, AttributeData** second)
    {
        App.NativeLayouts._Nonscalar_ptr_iterator_tag tag;
        tag = new App.NativeLayouts._Nonscalar_ptr_iterator_tag();
        return tag;
    }
}
