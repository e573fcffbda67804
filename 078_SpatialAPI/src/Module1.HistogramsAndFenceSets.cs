internal partial class Module1
{
    /// <summary>
    /// Imported from NativeModule with the cdecl convention. The Deallocate helpers below that take
    /// a count hand the whole block to this routine and never pass the count on.
    /// SuppressUnmanagedCodeSecurity skips the runtime's per-call security check, and SetLastError
    /// keeps the native error code available through Marshal.GetLastWin32Error.
    /// </summary>
    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void delete(void* pointer);
    /// <summary>
    /// FreeGdiplusBuffer and FreeGdiplusMemory both forward their pointer here unchanged, so either
    /// wrapper reaches the same native free.
    /// </summary>
    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void GdipFree(void* pointer);
    /// <summary>
    /// The size is an unsigned 64-bit byte count. AllocateGdiplusMemory passes its argument
    /// straight through and returns the pointer as given, so a null result reaches the caller
    /// unchecked.
    /// </summary>
    [System.Runtime.InteropServices.DllImport(NativeModule, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* GdipAlloc(ulong size);

    /// <summary>
    /// A pointer cast changes only the static type. The co iterator and its const_iterator view are
    /// the same address, and the value returned is whatever bhxc produces from that view.
    /// </summary>
    internal static unsafe App.NativeLayouts.bjx* ToBaseIterator2(App.NativeLayouts.co.iterator* iterator)
    {
        return bhxc((App.NativeLayouts.co.const_iterator*)iterator);
    }

    /// <summary>
    /// Same pattern as ToBaseIterator2 for the cy layout: one address, recast, then the result of
    /// bhxg.
    /// </summary>
    internal static unsafe App.NativeLayouts.blq* ToBaseIterator3(App.NativeLayouts.cy.iterator* iterator)
    {
        return bhxg((App.NativeLayouts.cy.const_iterator*)iterator);
    }

    /// <summary>
    /// Passes the iterator, viewed as cx, to bcan along with the element pointer and the owning
    /// container. It then returns the caller's own iterator pointer so calls can be chained; no new
    /// iterator storage is created.
    /// </summary>
    internal static unsafe App.NativeLayouts.SixteenByteRecord31* AssignHistogramItems(App.NativeLayouts.SixteenByteRecord31* iterator, PriveRo.Syvotro.Core.SpatialAPI.Statistics.HistogramItem* _Ptr, App.NativeLayouts._Container_base_aux* _Pvector)
    {
        bcan((App.NativeLayouts.cx*)iterator, _Ptr, _Pvector);
        return iterator;
    }

    /// <summary>
    /// The iterator is only recast to cx; the HistogramItem address comes entirely from bhxd.
    /// </summary>
    internal static unsafe PriveRo.Syvotro.Core.SpatialAPI.Statistics.HistogramItem* GetHistogramItemPointer(App.NativeLayouts.SixteenByteRecord31* iterator)
    {
        return bhxd((App.NativeLayouts.cx*)iterator);
    }

    /// <summary>
    /// Two steps: bhzr yields a bzz pointer from the node, then GetBzzAsUnsigned reinterprets that
    /// address as uint* without reading through it.
    /// </summary>
    internal static unsafe uint* GetNodeValuePointer3(App.NativeLayouts.bzq._Node* _Pnode)
    {
        return GetBzzAsUnsigned(bhzr(_Pnode));
    }

    /// <summary>
    /// bhzx receives the map and the key, and the node it returns is handed to InsertMapNode
    /// together with the map. The caller supplies the storage for resultIterator and gets that same
    /// pointer back, filled in.
    /// </summary>
    internal static unsafe App.NativeLayouts.bzg.iterator* InsertByKey(App.NativeLayouts.bzg* map, App.NativeLayouts.bzg.iterator* resultIterator, uint* _Keyval)
    {
        InsertMapNode(resultIterator, bhzx(map, _Keyval), map);
        return resultIterator;
    }

    internal static unsafe App.NativeLayouts.bzs* ReturnSameAllocator(App.NativeLayouts.bzs* allocator)
    {
        return allocator;
    }

    /// <summary>
    /// The list iterator is recast to its const form and given to bhxv with the node and list. The
    /// caller's iterator storage is what bhxv sees, so any change it makes is visible through the
    /// returned pointer.
    /// </summary>
    internal static unsafe App.NativeLayouts.bzl.iterator* InsertListNode(App.NativeLayouts.bzl.iterator* iterator, App.NativeLayouts.cab._Node* _Pnode, App.NativeLayouts.bzl* _Plist)
    {
        bhxv((App.NativeLayouts.bzl.const_iterator*)iterator, _Pnode, _Plist);
        return iterator;
    }

    /// <summary>
    /// biaf operates on the caller's iterator in place, and the same pointer comes back. The
    /// caller's iterator is the one that moves, not a copy.
    /// </summary>
    internal static unsafe App.NativeLayouts.bzl.const_iterator* AdvanceListIterator2(App.NativeLayouts.bzl.const_iterator* iterator)
    {
        biaf(iterator);
        return iterator;
    }

    /// <summary>
    /// Counterpart of AssignHistogramItems for HistogramParameters, using bhvn on the bzf view of
    /// the iterator.
    /// </summary>
    internal static unsafe App.NativeLayouts.SixteenByteRecord32* AssignHistogramParameters(App.NativeLayouts.SixteenByteRecord32* iterator, PriveRo.Syvotro.Core.SpatialAPI.Statistics.HistogramParameters* _Ptr, App.NativeLayouts._Container_base_aux* _Pvector)
    {
        bhvn((App.NativeLayouts.bzf*)iterator, _Ptr, _Pvector);
        return iterator;
    }

    /// <summary>
    /// Recasts to the const map iterator for biak; only biak decides which bzz address is returned.
    /// </summary>
    internal static unsafe App.NativeLayouts.bzz* ToConstMapIterator(App.NativeLayouts.bzg.iterator* iterator)
    {
        return biak((App.NativeLayouts.bzg.const_iterator*)iterator);
    }

    /// <summary>
    /// Forwards to ResetIteratorBase, which recasts the same memory twice before arpf runs. All
    /// three layouts are therefore treated as starting at one address.
    /// </summary>
    internal static unsafe App.NativeLayouts.cac* ResetIterator(App.NativeLayouts.cac* iterator)
    {
        ResetIteratorBase((App.NativeLayouts.cad*)iterator);
        return iterator;
    }

    internal static unsafe App.NativeLayouts.cad* ResetIteratorBase(App.NativeLayouts.cad* iterator)
    {
        arpf((App.NativeLayouts._Iterator_base_aux*)iterator);
        return iterator;
    }

    /// <summary>
    /// These Get*As* helpers reinterpret an address as uint* or int*. No value is read or
    /// converted, so a write through the result changes the original object's first four bytes.
    /// </summary>
    internal static unsafe uint* GetValueAsUnsigned(App.NativeLayouts.blz* _Val)
    {
        return (uint*)_Val;
    }

    internal static unsafe uint* GetPointerAsUnsigned(App.NativeLayouts.apd* _Val)
    {
        return (uint*)_Val;
    }

    internal static unsafe int* GetValueAsSigned(App.NativeLayouts.blq* _Val)
    {
        return (int*)_Val;
    }

    internal static unsafe uint* GetBjxAsUnsigned(App.NativeLayouts.bjx* _Val)
    {
        return (uint*)_Val;
    }

    internal static unsafe uint* GetBewAsUnsigned(App.NativeLayouts.bew* _Val)
    {
        return (uint*)_Val;
    }

    /// <summary>
    /// Each Advance*Iterator helper below calls its own native routine on the caller's iterator in
    /// place and returns the same pointer for chaining.
    /// </summary>
    internal static unsafe App.NativeLayouts.cc.const_iterator* AdvanceCcIterator(App.NativeLayouts.cc.const_iterator* iterator)
    {
        biax(iterator);
        return iterator;
    }

    internal static unsafe App.NativeLayouts.bf.const_iterator* AdvanceBfIterator(App.NativeLayouts.bf.const_iterator* iterator)
    {
        biaz(iterator);
        return iterator;
    }

    internal static unsafe App.NativeLayouts.cb.const_iterator* AdvanceCbIterator(App.NativeLayouts.cb.const_iterator* iterator)
    {
        bibb(iterator);
        return iterator;
    }

    internal static unsafe App.NativeLayouts.co.const_iterator* AdvanceCoIterator(App.NativeLayouts.co.const_iterator* iterator)
    {
        bibd(iterator);
        return iterator;
    }

    internal static unsafe App.NativeLayouts.cy.const_iterator* AdvanceCyIterator(App.NativeLayouts.cy.const_iterator* iterator)
    {
        bibf(iterator);
        return iterator;
    }

    /// <summary>
    /// Negates _Off before delegating. OffsetHistogramItems(it, 3) calls OffsetHistogramItemsBy(it,
    /// -3), so the iterator is adjusted by -3 rather than +3.
    /// </summary>
    internal static unsafe App.NativeLayouts.SixteenByteRecord31* OffsetHistogramItems(App.NativeLayouts.SixteenByteRecord31* iterator, long _Off)
    {
        return OffsetHistogramItemsBy(iterator, -_Off);
    }

    /// <summary>
    /// Treats the node's first pointer-sized field as a link. The returned address equals the
    /// node's own address, and FindMaxNode2 follows this field.
    /// </summary>
    internal static unsafe App.NativeLayouts.bzq._Node** GetNodeLinkPointer(App.NativeLayouts.bzq._Node* _Pnode)
    {
        return (App.NativeLayouts.bzq._Node**)_Pnode;
    }

    /// <summary>
    /// Reads the node stored at the address bibl returns for the map. That node, rather than a key
    /// lookup, becomes the position InsertMapNode wraps.
    /// </summary>
    internal static unsafe App.NativeLayouts.bzg.iterator* InsertAtMapHead(App.NativeLayouts.bzg* map, App.NativeLayouts.bzg.iterator* resultIterator)
    {
        InsertMapNode(resultIterator, *bibl(map), map);
        return resultIterator;
    }

    internal static unsafe uint* GetBzzAsUnsigned(App.NativeLayouts.bzz* _Val)
    {
        return (uint*)_Val;
    }

    /// <summary>
    /// SpecialName marks the method for special treatment by tools and compilers. The second
    /// allocator is never read.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe App.NativeLayouts.bzs* ReturnFirstAllocator(App.NativeLayouts.bzs* allocator, App.NativeLayouts.bzs* other)
    {
        return allocator;
    }

    /// <summary>
    /// Releases the node block with delete. Neither the allocator nor count is read, so count has
    /// no effect on what is freed.
    /// </summary>
    internal static unsafe void DeallocateNode(App.NativeLayouts.cak* allocator, App.NativeLayouts.bzq._Node* _Ptr, ulong count)
    {
        delete((void*)_Ptr);
    }

    /// <summary>
    /// DestroyNodeLink has an empty body, so this leaves the link slot's bytes untouched.
    /// </summary>
    internal static unsafe void DestroyNodePointer(App.NativeLayouts.cal* allocator, App.NativeLayouts.bzq._Node** _Ptr)
    {
        DestroyNodeLink(_Ptr);
    }

    internal static unsafe App.NativeLayouts.cab._Node** GetListNodeLinkPointer(App.NativeLayouts.cab._Node* _Pnode)
    {
        return (App.NativeLayouts.cab._Node**)_Pnode;
    }

    /// <summary>
    /// biaj receives the caller's iterator storage as a const_iterator, together with the node and
    /// the container. Whatever biaj stores there is what the caller reads through the returned
    /// pointer.
    /// </summary>
    internal static unsafe App.NativeLayouts.bzg.iterator* InsertMapNode(App.NativeLayouts.bzg.iterator* iterator, App.NativeLayouts.bzq._Node* _Pnode, App.NativeLayouts.bzg* _Plist)
    {
        biaj((App.NativeLayouts.bzg.const_iterator*)iterator, _Pnode, _Plist);
        return iterator;
    }

    internal static unsafe App.NativeLayouts.bzg.const_iterator* AdvanceMapConstIterator3(App.NativeLayouts.bzg.const_iterator* iterator)
    {
        bibz(iterator);
        return iterator;
    }

    /// <summary>
    /// biby acts on the iterator in place. DecrementMapIterator reuses this helper for the mutable
    /// iterator form.
    /// </summary>
    internal static unsafe App.NativeLayouts.bzg.const_iterator* DecrementMapConstIterator(App.NativeLayouts.bzg.const_iterator* iterator)
    {
        biby(iterator);
        return iterator;
    }

    /// <summary>
    /// Same recast-then-arpf chain as ResetIterator, here through the WordBlock34 layout.
    /// </summary>
    internal static unsafe App.NativeLayouts.cam* ResetCamIterator(App.NativeLayouts.cam* iterator)
    {
        ResetCanIterator((App.NativeLayouts.WordBlock34*)iterator);
        return iterator;
    }

    internal static unsafe App.NativeLayouts.WordBlock34* ResetCanIterator(App.NativeLayouts.WordBlock34* iterator)
    {
        arpf((App.NativeLayouts._Iterator_base_aux*)iterator);
        return iterator;
    }

    /// <summary>
    /// Each *Value helper reuses its const_iterator counterpart on the same storage. The mutable
    /// and const iterators of a layout therefore move through one code path.
    /// </summary>
    internal static unsafe App.NativeLayouts.cc.iterator* AdvanceCcIteratorValue(App.NativeLayouts.cc.iterator* iterator)
    {
        AdvanceCcIterator((App.NativeLayouts.cc.const_iterator*)iterator);
        return iterator;
    }

    internal static unsafe App.NativeLayouts.bf.iterator* AdvanceBfIteratorValue(App.NativeLayouts.bf.iterator* iterator)
    {
        AdvanceBfIterator((App.NativeLayouts.bf.const_iterator*)iterator);
        return iterator;
    }

    internal static unsafe App.NativeLayouts.cb.iterator* AdvanceCbIteratorValue(App.NativeLayouts.cb.iterator* iterator)
    {
        AdvanceCbIterator((App.NativeLayouts.cb.const_iterator*)iterator);
        return iterator;
    }

    internal static unsafe App.NativeLayouts.co.iterator* AdvanceCoIteratorValue(App.NativeLayouts.co.iterator* iterator)
    {
        AdvanceCoIterator((App.NativeLayouts.co.const_iterator*)iterator);
        return iterator;
    }

    internal static unsafe App.NativeLayouts.cy.iterator* AdvanceCyIteratorValue(App.NativeLayouts.cy.iterator* iterator)
    {
        AdvanceCyIterator((App.NativeLayouts.cy.const_iterator*)iterator);
        return iterator;
    }

    /// <summary>
    /// bicm receives _Off exactly as given, positive or negative. OffsetHistogramItems relies on
    /// this when it passes a negated value.
    /// </summary>
    internal static unsafe App.NativeLayouts.SixteenByteRecord31* OffsetHistogramItemsBy(App.NativeLayouts.SixteenByteRecord31* iterator, long _Off)
    {
        bicm((App.NativeLayouts.cx*)iterator, _Off);
        return iterator;
    }

    /// <summary>
    /// Follows each node's first pointer field while bibr of the next node reads 0. It returns the
    /// last node reached before a node whose bibr value is nonzero, or _Pnode itself if its first
    /// neighbour is already nonzero. A node with a nonzero bibr value must be reachable along this
    /// chain, because the loop ends only there.
    /// </summary>
    internal static unsafe App.NativeLayouts.cab._Node* FindListHead(App.NativeLayouts.cab._Node* _Pnode)
    {
        while (*bibr(*GetListNodeLinkPointer(_Pnode)) == 0)
        {
            _Pnode = *GetListNodeLinkPointer(_Pnode);
        }

        return _Pnode;
    }

    /// <summary>
    /// Moves the bzf view of the parameters iterator in place by _Off through bicv.
    /// </summary>
    internal static unsafe App.NativeLayouts.SixteenByteRecord32* OffsetHistogramParameters(App.NativeLayouts.SixteenByteRecord32* iterator, long _Off)
    {
        bicv((App.NativeLayouts.bzf*)iterator, _Off);
        return iterator;
    }

    internal static unsafe App.NativeLayouts.bzg.iterator* DecrementMapIterator(App.NativeLayouts.bzg.iterator* iterator)
    {
        DecrementMapConstIterator((App.NativeLayouts.bzg.const_iterator*)iterator);
        return iterator;
    }

    /// <summary>
    /// Returns true exactly when bhyd returns false. The return value is marked for marshaling as a
    /// one-byte value.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool MapIteratorNotEquals(App.NativeLayouts.bzg.const_iterator* iterator, App.NativeLayouts.bzg.const_iterator* _Right)
    {
        int notEqual;

        if (!bhyd(iterator, _Right))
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
    /// maxCount is a positive constant, so the first branch is always taken and the constant itself
    /// is returned; the fallback value of 1 is never reached. Each GetMaxSize* helper in this class
    /// follows this shape with its own constant, and none of them reads its allocator argument.
    /// </summary>
    internal static unsafe ulong GetMaxSizeBad(App.NativeLayouts.bad* allocator)
    {
        ulong maxCount = 256204778801521550ul;

        ulong clamped;

        if (0ul < maxCount)
        {
            clamped = maxCount;
        }
        else
        {
            clamped = 1ul;
        }

        return clamped;
    }

    /// <summary>
    /// Same clamp as GetMaxSizeBad with a different constant. The result never varies between
    /// calls.
    /// </summary>
    internal static unsafe ulong GetMaxSizeBal(App.NativeLayouts.bal* allocator)
    {
        ulong maxCount = 153722867280912930ul;

        ulong clamped;

        if (0ul < maxCount)
        {
            clamped = maxCount;
        }
        else
        {
            clamped = 1ul;
        }

        return clamped;
    }

    internal static unsafe ulong GetMaxSizeBkp(App.NativeLayouts.bkp* allocator)
    {
        ulong maxCount = 768614336404564650ul;

        ulong clamped;

        if (0ul < maxCount)
        {
            clamped = maxCount;
        }
        else
        {
            clamped = 1ul;
        }

        return clamped;
    }

    internal static unsafe ulong GetMaxSizeBha(App.NativeLayouts.bha* allocator)
    {
        ulong maxCount = 121360158379668102ul;

        ulong clamped;

        if (0ul < maxCount)
        {
            clamped = maxCount;
        }
        else
        {
            clamped = 1ul;
        }

        return clamped;
    }

    internal static unsafe ulong GetMaxSizeAuv(App.NativeLayouts.auv* allocator)
    {
        ulong maxCount = 46116860184273879ul;

        ulong clamped;

        if (0ul < maxCount)
        {
            clamped = maxCount;
        }
        else
        {
            clamped = 1ul;
        }

        return clamped;
    }

    /// <summary>
    /// Follows the link that bhzq exposes, not the first field, for as long as bhzn on the next
    /// node reads 0. It returns the last node before one whose bhzn value is nonzero, or _Pnode
    /// unchanged if the first step already hits one.
    /// </summary>
    internal static unsafe App.NativeLayouts.bzq._Node* FindMinNode2(App.NativeLayouts.bzq._Node* _Pnode)
    {
        while (*bhzn(*bhzq(_Pnode)) == 0)
        {
            _Pnode = *bhzq(_Pnode);
        }

        return _Pnode;
    }

    /// <summary>
    /// Mirror of FindMinNode2 that follows the node's first pointer field, with the same bhzn stop
    /// test. The same reachability precondition applies.
    /// </summary>
    internal static unsafe App.NativeLayouts.bzq._Node* FindMaxNode2(App.NativeLayouts.bzq._Node* _Pnode)
    {
        while (*bhzn(*GetNodeLinkPointer(_Pnode)) == 0)
        {
            _Pnode = *GetNodeLinkPointer(_Pnode);
        }

        return _Pnode;
    }

    internal static unsafe ulong GetMaxSizeBzs(App.NativeLayouts.bzs* allocator)
    {
        ulong maxCount = 192153584101141162ul;

        ulong clamped;

        if (0ul < maxCount)
        {
            clamped = maxCount;
        }
        else
        {
            clamped = 1ul;
        }

        return clamped;
    }

    /// <summary>
    /// Returns bidr's result for _Count with a null second argument. The allocator is not
    /// consulted, so any cak instance gives the same allocation call.
    /// </summary>
    internal static unsafe App.NativeLayouts.bzq._Node* AllocateNodes(App.NativeLayouts.cak* allocator, ulong _Count)
    {
        return bidr(_Count, null);
    }

    /// <summary>
    /// DestroyNode3 is empty, so this neither runs node cleanup nor releases memory. Release of
    /// node memory is in DeallocateNode.
    /// </summary>
    internal static unsafe void DeallocateNodeOnly(App.NativeLayouts.cak* allocator, App.NativeLayouts.bzq._Node* _Ptr)
    {
        DestroyNode3(_Ptr);
    }

    internal static unsafe void ConstructNodePointer(App.NativeLayouts.cal* allocator, App.NativeLayouts.bzq._Node** _Ptr, App.NativeLayouts.bzq._Node** _Val)
    {
        ConstructNodeLink2(_Ptr, _Val);
    }

    /// <summary>
    /// Empty body: a link slot passed here keeps its bytes and nothing is freed.
    /// </summary>
    internal static unsafe void DestroyNodeLink(App.NativeLayouts.bzq._Node** _Ptr)
    {

    }

    /// <summary>
    /// Rebinding returns the original allocator pointer; the other allocator is not read.
    /// </summary>
    internal static unsafe App.NativeLayouts.cal* BindAllocator(App.NativeLayouts.cal* allocator, App.NativeLayouts.bzs* other)
    {
        return allocator;
    }

    internal static unsafe App.NativeLayouts.cak* BindNodeAllocator(App.NativeLayouts.cak* allocator, App.NativeLayouts.bzs* other)
    {
        return allocator;
    }

    internal static unsafe void DestroyNode3(App.NativeLayouts.bzq._Node* _Ptr)
    {

    }

    internal static unsafe void ConstructNodeLink2(App.NativeLayouts.bzq._Node** _Ptr, App.NativeLayouts.bzq._Node** _Val)
    {
        App.NativeLayouts.bzq._Node** slot;

        void* place = (void*)_Ptr;
        // 8 is the width of the long copied below, so the slot and the copy must stay the same
        // size.
        slot = (App.NativeLayouts.bzq._Node**)@new(8ul, place);

        // A null slot skips the copy and leaves _Ptr's contents as they were.
        if (slot != null)
        {
            *(long*)slot = *(long*)_Val;
        }
    }

    internal static unsafe App.NativeLayouts.AllocatorRebinder* BindDwAllocator(App.NativeLayouts.AllocatorRebinder* rebinder, App.NativeLayouts.bzs* allocator)
    {
        return rebinder;
    }

    /// <summary>
    /// Stores _Right in holder's first 8 bytes. The pointer previously in that slot is overwritten
    /// without being read.
    /// </summary>
    internal static unsafe App.NativeLayouts.bze* AssignFieldDescriptionList(App.NativeLayouts.bze* holder, PriveRo.Syvotro.Core.GISCore.ACFieldDescriptionList* _Right)
    {
        *(PriveRo.Syvotro.Core.GISCore.ACFieldDescriptionList**)holder = _Right;
        return holder;
    }

    /// <summary>
    /// Yields *_It. The tag local is passed on, but DereferenceHistogramParameters never reads it.
    /// </summary>
    internal static unsafe PriveRo.Syvotro.Core.SpatialAPI.Statistics.HistogramParameters* UnwrapHistogramParametersIterator(PriveRo.Syvotro.Core.SpatialAPI.Statistics.HistogramParameters** _It)
    {
        PriveRo.Syvotro.Core.SpatialAPI.Statistics.HistogramParameters* result;
        App.NativeLayouts._Unchanged_checked_iterator_base_type_tag tag;

        result = DereferenceHistogramParameters(_It, tag);
        return result;
    }

    /// <summary>
    /// Returns the tag it was given. first and last are not read, so the result does not depend on
    /// the range.
    /// </summary>
    internal static unsafe App.NativeLayouts.random_access_iterator_tag* UnwrapRandomAccessTag(App.NativeLayouts.random_access_iterator_tag* tag, PriveRo.Syvotro.Core.SpatialAPI.Statistics.HistogramParameters** first, PriveRo.Syvotro.Core.SpatialAPI.Statistics.HistogramParameters** last)
    {
        return tag;
    }

    internal static unsafe PriveRo.Syvotro.Core.SpatialAPI.Statistics.HistogramItem* UnwrapHistogramItemIterator(PriveRo.Syvotro.Core.SpatialAPI.Statistics.HistogramItem** _It)
    {
        PriveRo.Syvotro.Core.SpatialAPI.Statistics.HistogramItem* result;
        App.NativeLayouts._Unchanged_checked_iterator_base_type_tag tag;

        result = DereferenceHistogramItem(_It, tag);
        return result;
    }

    internal static unsafe App.NativeLayouts.random_access_iterator_tag* UnwrapRandomAccessItemTag(App.NativeLayouts.random_access_iterator_tag* tag, PriveRo.Syvotro.Core.SpatialAPI.Statistics.HistogramItem** first, PriveRo.Syvotro.Core.SpatialAPI.Statistics.HistogramItem** last)
    {
        return tag;
    }

    /// <summary>
    /// Returns a tag value without reading first, so every input yields the same result.
    /// </summary>
    internal static unsafe App.NativeLayouts._Undefined_move_tag UndefinedMoveTagParameters(PriveRo.Syvotro.Core.SpatialAPI.Statistics.HistogramParameters** first)
    {
        App.NativeLayouts._Undefined_move_tag result, tag;
        result = tag;
        return result;
    }

    internal static unsafe App.NativeLayouts._Undefined_move_tag UndefinedMoveTagItem(PriveRo.Syvotro.Core.SpatialAPI.Statistics.HistogramItem** first)
    {
        App.NativeLayouts._Undefined_move_tag result, tag;
        result = tag;
        return result;
    }

    /// <summary>
    /// bifd receives the destination _Ptr and the source _Val. The allocator is not passed on.
    /// </summary>
    internal static unsafe void ConstructHistogramParameters(App.NativeLayouts.aup* allocator, PriveRo.Syvotro.Core.SpatialAPI.Statistics.HistogramParameters* _Ptr, PriveRo.Syvotro.Core.SpatialAPI.Statistics.HistogramParameters* _Val)
    {
        bifd(_Ptr, _Val);
    }

    internal static unsafe PriveRo.Syvotro.Core.SpatialAPI.Statistics.HistogramParameters* DereferenceHistogramParameters(PriveRo.Syvotro.Core.SpatialAPI.Statistics.HistogramParameters** _It, App.NativeLayouts._Unchanged_checked_iterator_base_type_tag tag)
    {
        return *_It;
    }

    internal static unsafe PriveRo.Syvotro.Core.SpatialAPI.Statistics.HistogramItem* DereferenceHistogramItem(PriveRo.Syvotro.Core.SpatialAPI.Statistics.HistogramItem** _It, App.NativeLayouts._Unchanged_checked_iterator_base_type_tag tag)
    {
        return *_It;
    }

    /// <summary>
    /// Two hops: GetDifferentCheckedParameters, then bifh on the bzf iterator. The tag local never
    /// reaches bifh.
    /// </summary>
    internal static unsafe PriveRo.Syvotro.Core.SpatialAPI.Statistics.HistogramParameters* GetHistogramParametersIterator(App.NativeLayouts.bzf* _It)
    {
        PriveRo.Syvotro.Core.SpatialAPI.Statistics.HistogramParameters* result;
        App.NativeLayouts._Different_checked_iterator_base_type_tag tag;

        result = GetDifferentCheckedParameters(_It, tag);
        return result;
    }

    /// <summary>
    /// Neither the iterator nor the destination is read; only the returned tag value matters to a
    /// caller.
    /// </summary>
    internal static unsafe App.NativeLayouts._Nonscalar_ptr_iterator_tag NonscalarPtrTagParameters(App.NativeLayouts.bzf* iterator, PriveRo.Syvotro.Core.SpatialAPI.Statistics.HistogramParameters** destination)
    {
        App.NativeLayouts._Nonscalar_ptr_iterator_tag result, tag;
        result = tag;
        return result;
    }

    /// <summary>
    /// The move and checked tag parameters are not read. biea receives first, last, destination and
    /// allocator, and its returned pointer is passed back unchanged.
    /// </summary>
    internal static unsafe PriveRo.Syvotro.Core.SpatialAPI.Statistics.HistogramParameters* MoveHistogramParameters(PriveRo.Syvotro.Core.SpatialAPI.Statistics.HistogramParameters* _First, PriveRo.Syvotro.Core.SpatialAPI.Statistics.HistogramParameters* _Last, PriveRo.Syvotro.Core.SpatialAPI.Statistics.HistogramParameters* _Dest, App.NativeLayouts.aup* _Al, App.NativeLayouts._Undefined_move_tag moveTag, App.NativeLayouts._Range_checked_iterator_tag checkedTag)
    {
        return biea(_First, _Last, _Dest, _Al);
    }

    /// <summary>
    /// Same forwarding as MoveHistogramParameters, to biee for HistogramItem ranges.
    /// </summary>
    internal static unsafe PriveRo.Syvotro.Core.SpatialAPI.Statistics.HistogramItem* MoveHistogramItems(PriveRo.Syvotro.Core.SpatialAPI.Statistics.HistogramItem* _First, PriveRo.Syvotro.Core.SpatialAPI.Statistics.HistogramItem* _Last, PriveRo.Syvotro.Core.SpatialAPI.Statistics.HistogramItem* _Dest, App.NativeLayouts.HistogramItemAllocator* _Al, App.NativeLayouts._Undefined_move_tag moveTag, App.NativeLayouts._Range_checked_iterator_tag checkedTag)
    {
        return biee(_First, _Last, _Dest, _Al);
    }

    internal static unsafe PriveRo.Syvotro.Core.SpatialAPI.Statistics.HistogramParameters* GetDifferentCheckedParameters(App.NativeLayouts.bzf* _It, App.NativeLayouts._Different_checked_iterator_base_type_tag tag)
    {
        return bifh(_It);
    }

    internal static unsafe App.NativeLayouts.AllocatorRebinder* BindDwToBad(App.NativeLayouts.AllocatorRebinder* rebinder, App.NativeLayouts.bad* allocator)
    {
        return rebinder;
    }

    internal static unsafe App.NativeLayouts.bcp* BindBcpAllocator(App.NativeLayouts.bcp* allocator, App.NativeLayouts.bad* other)
    {
        return allocator;
    }

    internal static unsafe App.NativeLayouts.bcq* BindBcqAllocator(App.NativeLayouts.bcq* allocator, App.NativeLayouts.bad* other)
    {
        return allocator;
    }

    /// <summary>
    /// Returns bifr's result for _Count with a null second argument; the bcp allocator is ignored.
    /// </summary>
    internal static unsafe App.NativeLayouts.ayf._Node* AllocateAyfNodes(App.NativeLayouts.bcp* allocator, ulong _Count)
    {
        return bifr(_Count, null);
    }

    /// <summary>
    /// Same 8-byte slot construction as ConstructNodeLink2, applied to ayf node links; a null slot
    /// again skips the copy.
    /// </summary>
    internal static unsafe void ConstructAyfNodeLink(App.NativeLayouts.ayf._Node** _Ptr, App.NativeLayouts.ayf._Node** _Val)
    {
        App.NativeLayouts.ayf._Node** slot;

        void* place = (void*)_Ptr;
        slot = (App.NativeLayouts.ayf._Node**)@new(8ul, place);

        if (slot != null)
        {
            *(long*)slot = *(long*)_Val;
        }
    }

    internal static unsafe void ConstructAyfNodeLinkBcq(App.NativeLayouts.bcq* allocator, App.NativeLayouts.ayf._Node** _Ptr, App.NativeLayouts.ayf._Node** _Val)
    {
        ConstructAyfNodeLink(_Ptr, _Val);
    }

    internal static unsafe App.NativeLayouts.bad* ReturnBadAllocator(App.NativeLayouts.bad* allocator)
    {
        return allocator;
    }

    /// <summary>
    /// DestroyAutBase, DestroyAxoBase and DestroyAyfBase each recast the same pointer and fall
    /// through to here. All four therefore end in a single bify call on the bak view, which treats
    /// these layouts as sharing one starting address.
    /// </summary>
    internal static unsafe void DestroyAywBase(App.NativeLayouts.ayw* container)
    {
        bify((App.NativeLayouts.bak*)container);
    }

    internal static unsafe void DestroyAyfBase(App.NativeLayouts.ayf* container)
    {
        DestroyAywBase((App.NativeLayouts.ayw*)container);
    }

    internal static unsafe void DestroyAxoBase(App.NativeLayouts.axo* container)
    {
        DestroyAyfBase((App.NativeLayouts.ayf*)container);
    }

    internal static unsafe void DestroyAutBase(App.NativeLayouts.aut* container)
    {
        DestroyAxoBase((App.NativeLayouts.axo*)container);
    }

    /// <summary>
    /// Follows the link biha exposes while bigt of the next node reads 0. It returns the last node
    /// before a nonzero one, so such a node must be reachable.
    /// </summary>
    internal static unsafe App.NativeLayouts.ayf._Node* FindAyfMinNode(App.NativeLayouts.ayf._Node* _Pnode)
    {
        while (*bigt(*biha(_Pnode)) == 0)
        {
            _Pnode = *biha(_Pnode);
        }

        return _Pnode;
    }

    /// <summary>
    /// Always runs bign on the node first, then releases memory with delete only when bit 0 of
    /// flags is set. With flags 1 both steps run; with flags 0, as DeallocateAyfNodeOnly passes,
    /// only bign runs. The original pointer is returned in both cases, so after a delete the caller
    /// must not dereference it.
    /// </summary>
    internal static unsafe void* DeallocateAyfNode(App.NativeLayouts.ayf._Node* node, uint flags)
    {
        bign(node);

        // Only the lowest bit is tested: flags 2 behaves like 0, and flags 3 behaves like 1.
        if ((flags & 1u) != 0u)
        {
            delete((void*)node);
        }

        return (void*)node;
    }

    /// <summary>
    /// Passing 0 means bign runs but the node's memory stays allocated.
    /// </summary>
    internal static unsafe void DeallocateAyfNodeOnly(App.NativeLayouts.ayf._Node* _Ptr)
    {
        DeallocateAyfNode(_Ptr, 0u);
    }

    internal static unsafe void DeallocateBcpNode(App.NativeLayouts.bcp* allocator, App.NativeLayouts.ayf._Node* _Ptr)
    {
        DeallocateAyfNodeOnly(_Ptr);
    }

    /// <summary>
    /// Counterpart of FindAyfMinNode that follows the node's first pointer field, via
    /// GetAyfNodeLinkPointer, with the same bigt stop test.
    /// </summary>
    internal static unsafe App.NativeLayouts.ayf._Node* FindAyfMaxNode(App.NativeLayouts.ayf._Node* _Pnode)
    {
        while (*bigt(*GetAyfNodeLinkPointer(_Pnode)) == 0)
        {
            _Pnode = *GetAyfNodeLinkPointer(_Pnode);
        }

        return _Pnode;
    }

    /// <summary>
    /// bigu acts on the cb const_iterator in place, as a separate routine from bibb, which
    /// AdvanceCbIterator uses.
    /// </summary>
    internal static unsafe App.NativeLayouts.cb.const_iterator* AdvanceCbConstIteratorBack(App.NativeLayouts.cb.const_iterator* iterator)
    {
        bigu(iterator);
        return iterator;
    }

    /// <summary>
    /// Empty body: destroying an ayf link slot leaves its bytes unchanged.
    /// </summary>
    internal static unsafe void DestroyAyfNodeLink(App.NativeLayouts.ayf._Node** _Ptr)
    {

    }

    internal static unsafe void DestroyBcqNodeLink(App.NativeLayouts.bcq* allocator, App.NativeLayouts.ayf._Node** _Ptr)
    {
        DestroyAyfNodeLink(_Ptr);
    }

    /// <summary>
    /// Frees the whole block with delete. The count and allocator are not read.
    /// </summary>
    internal static unsafe void DeallocateBcpNodes(App.NativeLayouts.bcp* allocator, App.NativeLayouts.ayf._Node* _Ptr, ulong count)
    {
        delete((void*)_Ptr);
    }

    /// <summary>
    /// Recasts the ano container to cb for bihd. Unlike the Destroy*Base chain above, this goes
    /// straight to a native routine.
    /// </summary>
    internal static unsafe void DestroyAnoBase(App.NativeLayouts.ano* container)
    {
        bihd((App.NativeLayouts.cb*)container);
    }

    internal static unsafe App.NativeLayouts.AllocatorRebinder* BindDwToAup(App.NativeLayouts.AllocatorRebinder* rebinder, App.NativeLayouts.aup* allocator)
    {
        return rebinder;
    }

    internal static unsafe App.NativeLayouts.aup* ReturnAupAllocator(App.NativeLayouts.aup* allocator)
    {
        return allocator;
    }

    /// <summary>
    /// Same constant-clamp shape as the other GetMaxSize* helpers; the allocator is not read.
    /// </summary>
    internal static unsafe ulong GetMaxSizeAup(App.NativeLayouts.aup* allocator)
    {
        ulong maxCount = 461168601842738790ul;

        ulong clamped;

        if (0ul < maxCount)
        {
            clamped = maxCount;
        }
        else
        {
            clamped = 1ul;
        }

        return clamped;
    }

    /// <summary>
    /// Returns bihn's result for _Count with a null second argument. The aup allocator is not
    /// consulted.
    /// </summary>
    internal static unsafe PriveRo.Syvotro.Core.SpatialAPI.Statistics.HistogramParameters* AllocateHistogramParameters(App.NativeLayouts.aup* allocator, ulong _Count)
    {
        return bihn(_Count, null);
    }

    /// <summary>
    /// The TwentyFourByteRecord31 container is viewed as bac for bihq.
    /// </summary>
    internal static unsafe void DestroyAusBase(App.NativeLayouts.TwentyFourByteRecord31* container)
    {
        bihq((App.NativeLayouts.bac*)container);
    }

    /// <summary>
    /// Empty body: no per-element cleanup runs for HistogramParameters.
    /// </summary>
    internal static unsafe void DestroyHistogramParameters(PriveRo.Syvotro.Core.SpatialAPI.Statistics.HistogramParameters* _Ptr)
    {

    }

    /// <summary>
    /// Forwards to the empty DestroyHistogramParameters, so the element at _Ptr is left as it is.
    /// </summary>
    internal static unsafe void DestroyHistogramParametersNode(App.NativeLayouts.aup* allocator, PriveRo.Syvotro.Core.SpatialAPI.Statistics.HistogramParameters* _Ptr)
    {
        DestroyHistogramParameters(_Ptr);
    }

    internal static unsafe App.NativeLayouts._Nonscalar_ptr_iterator_tag NonscalarPtrTagAux(PriveRo.Syvotro.Core.SpatialAPI.Statistics.HistogramParameters** first, PriveRo.Syvotro.Core.SpatialAPI.Statistics.HistogramParameters** destination)
    {
        App.NativeLayouts._Nonscalar_ptr_iterator_tag result, tag;
        result = tag;
        return result;
    }

    /// <summary>
    /// Frees the parameters block with delete. The count is not used to size the release.
    /// </summary>
    internal static unsafe void DeallocateHistogramParameters(App.NativeLayouts.aup* allocator, PriveRo.Syvotro.Core.SpatialAPI.Statistics.HistogramParameters* _Ptr, ulong count)
    {
        delete((void*)_Ptr);
    }

    /// <summary>
    /// Returns true exactly when biib reports the two cb iterators as not matching, that is, when
    /// biib returns false.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool CbIteratorNotEquals(App.NativeLayouts.cb.const_iterator* iterator, App.NativeLayouts.cb.const_iterator* _Right)
    {
        int notEqual;

        if (!biib(iterator, _Right))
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
    /// arpf runs on the _Iterator_base_aux view of the same address. ResetBgkIterator reaches it
    /// through this helper.
    /// </summary>
    internal static unsafe App.NativeLayouts.WordBlock32* ResetBglIterator(App.NativeLayouts.WordBlock32* iterator)
    {
        arpf((App.NativeLayouts._Iterator_base_aux*)iterator);
        return iterator;
    }

    internal static unsafe App.NativeLayouts.bgk* ResetBgkIterator(App.NativeLayouts.bgk* iterator)
    {
        ResetBglIterator((App.NativeLayouts.WordBlock32*)iterator);
        return iterator;
    }

    /// <summary>
    /// bhwz receives the caller's iterator storage as a const_iterator, along with the ayf node and
    /// the list.
    /// </summary>
    internal static unsafe App.NativeLayouts.cb.iterator* InsertCbNode(App.NativeLayouts.cb.iterator* iterator, App.NativeLayouts.ayf._Node* _Pnode, App.NativeLayouts.cb* _Plist)
    {
        bhwz((App.NativeLayouts.cb.const_iterator*)iterator, _Pnode, _Plist);
        return iterator;
    }

    /// <summary>
    /// Same first-field link view as GetNodeLinkPointer, for ayf nodes: the returned address equals
    /// the node's address.
    /// </summary>
    internal static unsafe App.NativeLayouts.ayf._Node** GetAyfNodeLinkPointer(App.NativeLayouts.ayf._Node* _Pnode)
    {
        return (App.NativeLayouts.ayf._Node**)_Pnode;
    }

    /// <summary>
    /// Uses the node stored at the address biih returns for the list as the position that
    /// InsertCbNode wraps into resultIterator.
    /// </summary>
    internal static unsafe App.NativeLayouts.cb.iterator* InsertAtCbHead(App.NativeLayouts.cb* list, App.NativeLayouts.cb.iterator* resultIterator)
    {
        InsertCbNode(resultIterator, *biih(list), list);
        return resultIterator;
    }

    internal static unsafe App.NativeLayouts.bal* ReturnBalAllocator(App.NativeLayouts.bal* allocator)
    {
        return allocator;
    }

    /// <summary>
    /// bant and azyz, the next helper's routine, each act on the same iterator in place. The
    /// direction each one moves is decided by that routine, not here.
    /// </summary>
    internal static unsafe App.NativeLayouts.cc.iterator* AdvanceCcIteratorBack(App.NativeLayouts.cc.iterator* iterator)
    {
        bant((App.NativeLayouts.cc.const_iterator*)iterator);
        return iterator;
    }

    internal static unsafe App.NativeLayouts.cc.iterator* DecrementCcIterator(App.NativeLayouts.cc.iterator* iterator)
    {
        azyz((App.NativeLayouts.cc.const_iterator*)iterator);
        return iterator;
    }

    internal static unsafe App.NativeLayouts.apd* GetCcIteratorPointer(App.NativeLayouts.cc.iterator* iterator)
    {
        return biil((App.NativeLayouts.cc.const_iterator*)iterator);
    }

    /// <summary>
    /// Identical to GetCcIteratorPointer. Both return the apd pointer biil produces.
    /// </summary>
    internal static unsafe App.NativeLayouts.apd* GetCcIteratorPointerAlt(App.NativeLayouts.cc.iterator* iterator)
    {
        return GetCcIteratorPointer(iterator);
    }

    /// <summary>
    /// Returns the total byte count, height times the row size, with each row padded up to a
    /// multiple of 4 bytes. Example: width 10 at 24 bits per pixel gives 10*24/8 = 30 bytes;
    /// (30+3)/4*4 = 32 bytes per row; hieght 5 gives 160. The preview argument is not read.
    /// </summary>
    internal static unsafe uint ComputePreviewStride(PriveRo.Syvotro.Core.SpatialAPI.Preview* preview, uint width, uint hieght, int pixelFormat)
    {
        // Integer division truncates before the padding, so rows whose bit count is not a multiple
        // of 8 lose the partial byte. In an unchecked context, large products wrap instead of
        // throwing.
        return hieght * ((width * GetPixelFormatBitsPerPixel(pixelFormat) / 8u + 3u) / 4u * 4u);
    }

    /// <summary>
    /// Returns false without further calls when biis reports false. Otherwise it calls biiz and
    /// then returns biir's answer, so biiz always runs before biir is asked.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool TryAdvancePreview(PriveRo.Syvotro.Core.SpatialAPI.Preview* preview)
    {
        bool result;

        if (biis(preview))
        {
            biiz(preview);
            result = biir(preview);
        }
        else
        {
            result = false;
        }

        return result;
    }

    /// <summary>
    /// biiq runs first, unconditionally. bijn then receives the first 8 bytes of the Preview read
    /// as a long, not the Preview pointer, and its result is returned.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsPreviewReady(PriveRo.Syvotro.Core.SpatialAPI.Preview* preview)
    {
        biiq(preview);
        return bijn(*(long*)preview);
    }

    internal static unsafe App.NativeLayouts.PreviewHeaderAllocator* ReturnAvdAllocator(App.NativeLayouts.PreviewHeaderAllocator* allocator)
    {
        return allocator;
    }

    /// <summary>
    /// bijy moves the bg view of the iterator in place by _Off, which may be negative.
    /// </summary>
    internal static unsafe App.NativeLayouts.SixteenByteRecord26* OffsetBcvIterator(App.NativeLayouts.SixteenByteRecord26* iterator, long _Off)
    {
        bijy((App.NativeLayouts.bg*)iterator, _Off);
        return iterator;
    }

    internal static unsafe App.NativeLayouts._Undefined_move_tag UndefinedMoveTagPreviewHeader(PriveRo.Syvotro.Core.SpatialAPI.Preview.PreviewHeader** first)
    {
        App.NativeLayouts._Undefined_move_tag result, tag;
        result = tag;
        return result;
    }

    /// <summary>
    /// Tag parameters are not read. bcrd receives the range ends, destination and allocator, and
    /// its result is returned unchanged.
    /// </summary>
    internal static unsafe PriveRo.Syvotro.Core.SpatialAPI.Preview.PreviewHeader* MovePreviewHeaders(PriveRo.Syvotro.Core.SpatialAPI.Preview.PreviewHeader* _First, PriveRo.Syvotro.Core.SpatialAPI.Preview.PreviewHeader* _Last, PriveRo.Syvotro.Core.SpatialAPI.Preview.PreviewHeader* _Dest, App.NativeLayouts.PreviewHeaderAllocator* _Al, App.NativeLayouts._Undefined_move_tag moveTag, App.NativeLayouts._Range_checked_iterator_tag checkedTag)
    {
        return bcrd(_First, _Last, _Dest, _Al);
    }

    /// <summary>
    /// Views the Bitmap as its Image base for biky. The pointer value is the same; only its type
    /// changes.
    /// </summary>
    internal static unsafe void DisposeBitmap(Gdiplus.Bitmap* bitmap)
    {
        biky((Gdiplus.Image*)bitmap);
    }

    internal static unsafe void FreeGdiplusBuffer(void* in_pVoid)
    {
        GdipFree(in_pVoid);
    }

    internal static unsafe void FreeGdiplusMemory(void* in_pVoid)
    {
        GdipFree(in_pVoid);
    }

    /// <summary>
    /// No size check or adjustment: in_size is passed through and the native result returned
    /// directly.
    /// </summary>
    internal static unsafe void* AllocateGdiplusMemory(ulong in_size)
    {
        return GdipAlloc(in_size);
    }

    /// <summary>
    /// Shifts right by 8, then keeps the low 8 bits, since &gt;&gt; binds tighter than &amp;.
    /// Example: 0x00021808 gives 0x18, which is 24. The mask keeps the result between 0 and 255
    /// even for a negative pixfmt.
    /// </summary>
    internal static uint GetPixelFormatBitsPerPixel(int pixfmt)
    {
        return (uint)(pixfmt >> 8 & 255);
    }

    /// <summary>
    /// Reads the first 8 bytes of the FenceSetAPI as a long. It returns true for any nonzero value
    /// and false only for 0.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool HasFenceSet(PriveRo.Syvotro.Core.SpatialAPI.FenceSetAPI* fenceSetApi)
    {
        bool result;

        if (*(long*)fenceSetApi != 0L)
        {
            result = true;
        }
        else
        {
            result = false;
        }

        return result;
    }

    /// <summary>
    /// Calls bimu with the iterator alone, whereas AssignFenceSets calls bimu with an element and
    /// container as well. The argument list selects which bimu runs.
    /// </summary>
    internal static unsafe App.NativeLayouts.SixteenByteRecord07* ClearFenceSetIterator(App.NativeLayouts.SixteenByteRecord07* iterator)
    {
        bimu((App.NativeLayouts.cau*)iterator);
        return iterator;
    }

    /// <summary>
    /// The FenceSet address comes from bimv on the cau view; the iterator itself is not changed
    /// here.
    /// </summary>
    internal static unsafe PriveRo.Syvotro.Core.GISCore.FenceSet* GetFenceSetPointer(App.NativeLayouts.SixteenByteRecord07* iterator)
    {
        return bimv((App.NativeLayouts.cau*)iterator);
    }

    /// <summary>
    /// Returns true exactly when bimw returns false for the two cau iterators.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool FenceSetIteratorNotEquals(App.NativeLayouts.cau* iterator, App.NativeLayouts.cau* _Right)
    {
        int notEqual;

        if (!bimw(iterator, _Right))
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
    /// Single-argument bimx on the cat view, in contrast to the three-argument bimx used by
    /// AssignFenceInfos.
    /// </summary>
    internal static unsafe App.NativeLayouts.SixteenByteRecord06* ClearFenceInfoIterator(App.NativeLayouts.SixteenByteRecord06* iterator)
    {
        bimx((App.NativeLayouts.cat*)iterator);
        return iterator;
    }

    internal static unsafe PriveRo.Syvotro.Core.GISCore.FenceInfo* GetFenceInfoPointer(App.NativeLayouts.SixteenByteRecord06* iterator)
    {
        return bimy((App.NativeLayouts.cat*)iterator);
    }

    /// <summary>
    /// Returns true exactly when bimz returns false.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool FenceInfoIteratorNotEquals(App.NativeLayouts.cat* iterator, App.NativeLayouts.cat* _Right)
    {
        int notEqual;

        if (!bimz(iterator, _Right))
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
    /// bimt runs on the caz view of the 24-byte record; nothing is returned to chain on.
    /// </summary>
    internal static unsafe void ClearCayIterator(App.NativeLayouts.TwentyFourByteRecord07* iterator)
    {
        bimt((App.NativeLayouts.caz*)iterator);
    }

    /// <summary>
    /// Binds the iterator to _Ptr within _Pvector through the three-argument bimu, then returns the
    /// same iterator.
    /// </summary>
    internal static unsafe App.NativeLayouts.SixteenByteRecord07* AssignFenceSets(App.NativeLayouts.SixteenByteRecord07* iterator, PriveRo.Syvotro.Core.GISCore.FenceSet* _Ptr, App.NativeLayouts._Container_base_aux* _Pvector)
    {
        bimu((App.NativeLayouts.cau*)iterator, _Ptr, _Pvector);
        return iterator;
    }

    /// <summary>
    /// binl moves the cau view in place; the caller's iterator is the one that changes.
    /// </summary>
    internal static unsafe App.NativeLayouts.SixteenByteRecord07* AdvanceFenceSetIterator(App.NativeLayouts.SixteenByteRecord07* iterator)
    {
        binl((App.NativeLayouts.cau*)iterator);
        return iterator;
    }

    internal static unsafe App.NativeLayouts.SixteenByteRecord06* AssignFenceInfos(App.NativeLayouts.SixteenByteRecord06* iterator, PriveRo.Syvotro.Core.GISCore.FenceInfo* _Ptr, App.NativeLayouts._Container_base_aux* _Pvector)
    {
        bimx((App.NativeLayouts.cat*)iterator, _Ptr, _Pvector);
        return iterator;
    }

    internal static unsafe App.NativeLayouts.SixteenByteRecord06* AdvanceFenceInfoIterator(App.NativeLayouts.SixteenByteRecord06* iterator)
    {
        bino((App.NativeLayouts.cat*)iterator);
        return iterator;
    }

    /// <summary>
    /// Each Clear/Reset pair here ends in arpf on the same address, reached through a WordBlock
    /// layout cast.
    /// </summary>
    internal static unsafe App.NativeLayouts.cba* ClearCbaIterator(App.NativeLayouts.cba* iterator)
    {
        ResetCbcIterator((App.NativeLayouts.WordBlock50*)iterator);
        return iterator;
    }

    internal static unsafe App.NativeLayouts.cbb* ClearCbbIterator(App.NativeLayouts.cbb* iterator)
    {
        ResetCbdIterator((App.NativeLayouts.WordBlock49*)iterator);
        return iterator;
    }

    internal static unsafe App.NativeLayouts.WordBlock50* ResetCbcIterator(App.NativeLayouts.WordBlock50* iterator)
    {
        arpf((App.NativeLayouts._Iterator_base_aux*)iterator);
        return iterator;
    }

    internal static unsafe App.NativeLayouts.WordBlock49* ResetCbdIterator(App.NativeLayouts.WordBlock49* iterator)
    {
        arpf((App.NativeLayouts._Iterator_base_aux*)iterator);
        return iterator;
    }

    /// <summary>
    /// Frees the FenceSet block with delete; count and allocator are not read.
    /// </summary>
    internal static unsafe void DeallocateFenceSets(App.NativeLayouts.cbe* allocator, PriveRo.Syvotro.Core.GISCore.FenceSet* _Ptr, ulong count)
    {
        delete((void*)_Ptr);
    }

    /// <summary>
    /// Returns bion's result for _Count with a null second argument; the cbe allocator is ignored.
    /// </summary>
    internal static unsafe PriveRo.Syvotro.Core.GISCore.FenceSet* AllocateFenceSets(App.NativeLayouts.cbe* allocator, ulong _Count)
    {
        return bion(_Count, null);
    }

    /// <summary>
    /// biny adjusts the cau view in place by _Off; binz does the same for FenceInfo iterators
    /// below.
    /// </summary>
    internal static unsafe App.NativeLayouts.SixteenByteRecord07* OffsetFenceSetIterator(App.NativeLayouts.SixteenByteRecord07* iterator, long _Off)
    {
        biny((App.NativeLayouts.cau*)iterator, _Off);
        return iterator;
    }

    internal static unsafe App.NativeLayouts.SixteenByteRecord06* OffsetFenceInfoIterator(App.NativeLayouts.SixteenByteRecord06* iterator, long _Off)
    {
        binz((App.NativeLayouts.cat*)iterator, _Off);
        return iterator;
    }

    /// <summary>
    /// Constant-clamp shape again: the positive constant is always returned and the branch that
    /// yields 1 is never taken.
    /// </summary>
    internal static unsafe ulong GetMaxSizeFenceSet(App.NativeLayouts.cbe* allocator)
    {
        ulong maxCount = 288230376151711743ul;

        ulong clamped;

        if (0ul < maxCount)
        {
            clamped = maxCount;
        }
        else
        {
            clamped = 1ul;
        }

        return clamped;
    }

    /// <summary>
    /// Yields *_It via DereferenceFenceInfo. The tag local is passed along but never read there.
    /// </summary>
    internal static unsafe PriveRo.Syvotro.Core.GISCore.FenceInfo* UnwrapFenceInfoIterator(PriveRo.Syvotro.Core.GISCore.FenceInfo** _It)
    {
        PriveRo.Syvotro.Core.GISCore.FenceInfo* result;
        App.NativeLayouts._Unchanged_checked_iterator_base_type_tag tag;

        result = DereferenceFenceInfo(_It, tag);
        return result;
    }

    /// <summary>
    /// Returns the given tag; first and last are not read.
    /// </summary>
    internal static unsafe App.NativeLayouts.random_access_iterator_tag* UnwrapFenceInfoRandomAccessTag(App.NativeLayouts.random_access_iterator_tag* tag, PriveRo.Syvotro.Core.GISCore.FenceInfo** first, PriveRo.Syvotro.Core.GISCore.FenceInfo** last)
    {
        return tag;
    }

    /// <summary>
    /// Yields *_It via DereferenceFenceSet, with the same unread tag as the FenceInfo version.
    /// </summary>
    internal static unsafe PriveRo.Syvotro.Core.GISCore.FenceSet* UnwrapFenceSetIterator(PriveRo.Syvotro.Core.GISCore.FenceSet** _It)
    {
        PriveRo.Syvotro.Core.GISCore.FenceSet* result;
        App.NativeLayouts._Unchanged_checked_iterator_base_type_tag tag;

        result = DereferenceFenceSet(_It, tag);
        return result;
    }

    /// <summary>
    /// Returns the given tag unchanged; the FenceSet range is not read.
    /// </summary>
    internal static unsafe App.NativeLayouts.random_access_iterator_tag* UnwrapFenceSetRandomAccessTag(App.NativeLayouts.random_access_iterator_tag* tag, PriveRo.Syvotro.Core.GISCore.FenceSet** first, PriveRo.Syvotro.Core.GISCore.FenceSet** last)
    {
        return tag;
    }
}
