internal partial class Module1
{
    /// <summary>
    /// Builds a list iterator by initializing it through the const-iterator initializer with the
    /// given node and list. The cast relies on both iterator types sharing one layout. It returns
    /// the same pointer, so the call can be chained.
    /// </summary>
    internal static unsafe App.NativeLayouts.ListContainer.iterator* InitListIterator(App.NativeLayouts.ListContainer.iterator* iter, App.NativeLayouts.TableBufferH._Node* _Pnode, App.NativeLayouts.ListContainer* _Plist) {
        InitListConstIterator((App.NativeLayouts.ListContainer.const_iterator*)iter, _Pnode, _Plist);
        return iter;
    }
    /// <summary>
    /// Reads the element at the iterator's position by viewing the iterator as a const iterator and
    /// using its accessor, then returns the StreamValue pointer that accessor yields.
    /// </summary>
    internal static unsafe App.NativeLayouts.StreamValue* ListIteratorToSizeRef(App.NativeLayouts.ListContainer.iterator* iter) {
        return ListConstIteratorToSizeRef((App.NativeLayouts.ListContainer.const_iterator*)iter);
    }
    /// <summary>
    /// Moves the iterator one step forward through AdvanceListConstIterator4, updating it in place.
    /// It returns the same pointer, so the caller gets back the iterator it passed.
    /// </summary>
    internal static unsafe App.NativeLayouts.ListContainer.iterator* IncrementListIterator(App.NativeLayouts.ListContainer.iterator* iter) {
        AdvanceListConstIterator4((App.NativeLayouts.ListContainer.const_iterator*)iter);
        return iter;
    }
    /// <summary>
    /// Releases the iterator by viewing it as its WordBlock36 base and passing it to
    /// ReleaseBugIterator, which releases the shared iterator base.
    /// </summary>
    internal static unsafe App.NativeLayouts.WordIterator36* ReleaseBueIterator(App.NativeLayouts.WordIterator36* iter) {
        ReleaseBugIterator((App.NativeLayouts.WordBlock36*)iter);
        return iter;
    }
    /// <summary>
    /// Copy-assigns by treating both allocators as StreamList layouts and delegating to
    /// CopyAssignStreamList. It returns the target for chaining.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe App.NativeLayouts.PairAllocator* CopyAssignAcj(App.NativeLayouts.PairAllocator* target, App.NativeLayouts.PairAllocator* source) {
        CopyAssignStreamList((App.NativeLayouts.StreamList*)target, (App.NativeLayouts.StreamList*)source);
        return target;
    }
    /// <summary>
    /// Releases only the iterator-base part of the block through ReleaseIteratorBase. The block's
    /// own memory is not freed here.
    /// </summary>
    internal static unsafe App.NativeLayouts.WordBlock36* ReleaseBugIterator(App.NativeLayouts.WordBlock36* block) {
        ReleaseIteratorBase((App.NativeLayouts._Iterator_base_aux*)block);
        return block;
    }
    /// <summary>
    /// Reinterprets the handle's storage as an int with no copy, so a write through the result
    /// changes the handle itself.
    /// </summary>
    internal static unsafe int* BesValueAsIntPtr(App.NativeLayouts.BlobHandle* _Val) {
        return (int*)_Val;
    }
    /// <summary>
    /// Makes the same in-place reinterpretation for a PointerHandle.
    /// </summary>
    internal static unsafe int* BetValueAsIntPtr(App.NativeLayouts.PointerHandle* _Val) {
        return (int*)_Val;
    }
    /// <summary>
    /// Makes the same in-place reinterpretation for a HandleRef.
    /// </summary>
    internal static unsafe int* BeuValueAsIntPtr(App.NativeLayouts.HandleRef* _Val) {
        return (int*)_Val;
    }
    /// <summary>
    /// Steps the BlobMap const iterator forward in place and returns it. The PointerMap, HandleMap
    /// and RecordList versions below follow the same pattern.
    /// </summary>
    internal static unsafe App.NativeLayouts.BlobMap.const_iterator* AdvanceBbConstIterator(App.NativeLayouts.BlobMap.const_iterator* iter) {
        IncrementBbConstIterator(iter);
        return iter;
    }
    internal static unsafe App.NativeLayouts.PointerMap.const_iterator* AdvanceBcConstIterator(App.NativeLayouts.PointerMap.const_iterator* iter) {
        IncrementBcConstIterator(iter);
        return iter;
    }
    internal static unsafe App.NativeLayouts.HandleMap.const_iterator* AdvanceBdConstIterator(App.NativeLayouts.HandleMap.const_iterator* iter) {
        IncrementBdConstIterator(iter);
        return iter;
    }
    internal static unsafe App.NativeLayouts.RecordList.const_iterator* AdvanceCtConstIterator(App.NativeLayouts.RecordList.const_iterator* iter) {
        IncrementCtConstIterator(iter);
        return iter;
    }
    /// <summary>
    /// Releases the whole block with a single delete. Neither the allocator nor count is consulted,
    /// so the block is freed as one unit.
    /// </summary>
    internal static unsafe void DeallocateLhtItems(App.NativeLayouts.ArenaAllocator* allocator, PriveRo.Syvotro.Core.SpatialAPI.DBTopologyIndex.LHTDataItem* _Ptr, ulong count) {
        delete((void*)_Ptr);
    }
    /// <summary>
    /// Gets storage for _Count items from AllocateLhtItemStorage, passing zero as the second
    /// argument. The allocator parameter is not used.
    /// </summary>
    internal static unsafe PriveRo.Syvotro.Core.SpatialAPI.DBTopologyIndex.LHTDataItem* AllocateLhtItems(App.NativeLayouts.ArenaAllocator* allocator, ulong _Count) {
        return AllocateLhtItemStorage(_Count, 0L);
    }
    /// <summary>
    /// Reinterprets a node as a pointer to its first pointer-sized field. Dereferencing the result
    /// reads the link stored at offset zero, which is the link FindRightmostBtiNode follows.
    /// </summary>
    internal static unsafe App.NativeLayouts.TableBufferG._Node** NodeSlotFromBtiPointer(App.NativeLayouts.TableBufferG._Node* _Pnode) {
        return (App.NativeLayouts.TableBufferG._Node**)_Pnode;
    }
    /// <summary>
    /// Follows the link from OtherSlotFromBtiNode until the next node's nil flag is nonzero, and
    /// returns the last non-nil node reached. The link is read before any test, so _Pnode must be a
    /// valid node. A node whose link already leads to a nil node is returned unchanged.
    /// </summary>
    internal static unsafe App.NativeLayouts.TableBufferG._Node* FindLeftmostBtiNode(App.NativeLayouts.TableBufferG._Node* _Pnode) {
        while (*NilFlagOfBtiNode(*OtherSlotFromBtiNode(_Pnode)) == 0) {
            _Pnode = *OtherSlotFromBtiNode(_Pnode);
        }
        return _Pnode;
    }
    /// <summary>
    /// Mirrors the walk above but follows the link at offset zero. Example: for a chain A, then B,
    /// then a nil node, the walk starts at A, moves to B and stops there.
    /// </summary>
    internal static unsafe App.NativeLayouts.TableBufferG._Node* FindRightmostBtiNode(App.NativeLayouts.TableBufferG._Node* _Pnode) {
        while (*NilFlagOfBtiNode(*NodeSlotFromBtiPointer(_Pnode)) == 0) {
            _Pnode = *NodeSlotFromBtiPointer(_Pnode);
        }
        return _Pnode;
    }
    /// <summary>
    /// Reinterprets the StreamEntry storage as an int in place.
    /// </summary>
    internal static unsafe int* BsyValueAsIntPtr(App.NativeLayouts.StreamEntry* _Val) {
        return (int*)_Val;
    }
    /// <summary>
    /// Reads nothing from source and leaves target as it was, then returns target.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe App.NativeLayouts.ArenaBlock* CopyAssignBto(App.NativeLayouts.ArenaBlock* target, App.NativeLayouts.ArenaBlock* source) {
        return target;
    }
    /// <summary>
    /// Frees the node with delete whatever count is; the allocator is not used.
    /// </summary>
    internal static unsafe void FreeBtiNode(App.NativeLayouts.TableNodeAllocatorG* allocator, App.NativeLayouts.TableBufferG._Node* _Ptr, ulong count) {
        delete((void*)_Ptr);
    }
    /// <summary>
    /// Forwards to ReleaseBtiNodeSlot, whose body is empty, so destroying a slot releases nothing.
    /// </summary>
    internal static unsafe void DestroyBtiNodeSlot(App.NativeLayouts.TableNodeSlotAllocatorG* allocator, App.NativeLayouts.TableBufferG._Node** _Ptr) {
        ReleaseBtiNodeSlot(_Ptr);
    }
    /// <summary>
    /// Steps the StreamList const iterator forward in place and returns it.
    /// </summary>
    internal static unsafe App.NativeLayouts.StreamList.const_iterator* AdvanceBstConstIterator(App.NativeLayouts.StreamList.const_iterator* iter) {
        IncrementBstConstIterator(iter);
        return iter;
    }
    /// <summary>
    /// Steps the StreamList const iterator back one position through DecrementBstConstIterator.
    /// </summary>
    internal static unsafe App.NativeLayouts.StreamList.const_iterator* RetreatBstConstIterator(App.NativeLayouts.StreamList.const_iterator* iter) {
        DecrementBstConstIterator(iter);
        return iter;
    }
    /// <summary>
    /// Is the TableBufferH counterpart of NodeSlotFromBtiPointer and exposes the node's first
    /// pointer-sized field.
    /// </summary>
    internal static unsafe App.NativeLayouts.TableBufferH._Node** NodeSlotFromBtjPointer(App.NativeLayouts.TableBufferH._Node* _Pnode) {
        return (App.NativeLayouts.TableBufferH._Node**)_Pnode;
    }
    /// <summary>
    /// Reinterprets the StreamValue storage as a uint in place.
    /// </summary>
    internal static unsafe uint* BszValueAsUintPtr(App.NativeLayouts.StreamValue* _Val) {
        return (uint*)_Val;
    }
    /// <summary>
    /// Works like CopyAssignBto: source is not read and target comes back unchanged.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe App.NativeLayouts.ArenaRange* CopyAssignBtw(App.NativeLayouts.ArenaRange* target, App.NativeLayouts.ArenaRange* source) {
        return target;
    }
    /// <summary>
    /// Frees a TableBufferH node with one delete; count and the allocator are ignored.
    /// </summary>
    internal static unsafe void FreeBtjNode(App.NativeLayouts.TableNodeAllocatorH* allocator, App.NativeLayouts.TableBufferH._Node* _Ptr, ulong count) {
        delete((void*)_Ptr);
    }
    /// <summary>
    /// Forwards to ReleaseBtjNodeSlot, whose body is empty.
    /// </summary>
    internal static unsafe void DestroyBtjNodeSlot(App.NativeLayouts.TableNodeSlotAllocatorH* allocator, App.NativeLayouts.TableBufferH._Node** _Ptr) {
        ReleaseBtjNodeSlot(_Ptr);
    }
    /// <summary>
    /// Provides the forward step that IncrementListIterator uses.
    /// </summary>
    internal static unsafe App.NativeLayouts.ListContainer.const_iterator* AdvanceListConstIterator4(App.NativeLayouts.ListContainer.const_iterator* iter) {
        IncrementListConstIterator(iter);
        return iter;
    }
    /// <summary>
    /// Provides the backward step that RetreatListIterator uses.
    /// </summary>
    internal static unsafe App.NativeLayouts.ListContainer.const_iterator* RetreatListConstIterator(App.NativeLayouts.ListContainer.const_iterator* iter) {
        DecrementListConstIterator(iter);
        return iter;
    }
    /// <summary>
    /// Sets up the record as a RecordIteratorBase positioned at _Ptr inside the container _Pvector.
    /// Because of the cast, the record's layout must begin with that iterator base.
    /// </summary>
    internal static unsafe App.NativeLayouts.SixteenByteRecord18* ConstructBtmFromLhtItem(App.NativeLayouts.SixteenByteRecord18* record, PriveRo.Syvotro.Core.SpatialAPI.DBTopologyIndex.LHTDataItem* _Ptr, App.NativeLayouts._Container_base_aux* _Pvector) {
        InitRecordIteratorBase((App.NativeLayouts.RecordIteratorBase*)record, _Ptr, _Pvector);
        return record;
    }
    /// <summary>
    /// Defines inequality as the negation of CompareEqualBss, so the two comparisons never
    /// disagree.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool CompareNotEqualBss(App.NativeLayouts.RecordIteratorBase* left, App.NativeLayouts.RecordIteratorBase* _Right) {
        return !CompareEqualBss(left, _Right);
    }
    /// <summary>
    /// Releases a WordIterator13 in two steps: ReleaseBurBase, then ReleaseIteratorBase on the same
    /// storage. WordIterator62 at ReleaseBusIterator follows the same chain.
    /// </summary>
    internal static unsafe App.NativeLayouts.WordIterator13* ReleaseBuqIterator(App.NativeLayouts.WordIterator13* iter) {
        ReleaseBurBase((App.NativeLayouts.WordBlock13*)iter);
        return iter;
    }
    internal static unsafe App.NativeLayouts.WordBlock13* ReleaseBurBase(App.NativeLayouts.WordBlock13* block) {
        ReleaseIteratorBase((App.NativeLayouts._Iterator_base_aux*)block);
        return block;
    }
    /// <summary>
    /// Advances the mutable BlobMap iterator one step through its const form and returns it. The
    /// PointerMap and HandleMap versions below do the same.
    /// </summary>
    internal static unsafe App.NativeLayouts.BlobMap.iterator* ConvertBbToIterator(App.NativeLayouts.BlobMap.iterator* iter) {
        AdvanceBbConstIterator((App.NativeLayouts.BlobMap.const_iterator*)iter);
        return iter;
    }
    internal static unsafe App.NativeLayouts.PointerMap.iterator* ConvertBcToIterator(App.NativeLayouts.PointerMap.iterator* iter) {
        AdvanceBcConstIterator((App.NativeLayouts.PointerMap.const_iterator*)iter);
        return iter;
    }
    internal static unsafe App.NativeLayouts.HandleMap.iterator* ConvertBdToIterator(App.NativeLayouts.HandleMap.iterator* iter) {
        AdvanceBdConstIterator((App.NativeLayouts.HandleMap.const_iterator*)iter);
        return iter;
    }
    /// <summary>
    /// Reports the largest element count this allocator accepts. The constant is positive, so the
    /// test always takes the first branch and the fallback of 1 is never returned. The same guard
    /// appears in every GetMaxSize method below, each with its own constant.
    /// </summary>
    internal static unsafe ulong GetMaxSizeBif(App.NativeLayouts.BitAllocator* allocator) {
        ulong maxCount = 4611686018427387903ul;
        ulong clamped;
        if (0ul < maxCount) {
            clamped = maxCount;
        } else {
            clamped = 1ul;
        }
        return clamped;
    }
    /// <summary>
    /// Uses the same guard; GetMaxSizeBto shares this constant.
    /// </summary>
    internal static unsafe ulong GetMaxSizeBta(App.NativeLayouts.ArenaAllocator* allocator) {
        ulong maxCount = 1152921504606846975ul;
        ulong clamped;
        if (0ul < maxCount) {
            clamped = maxCount;
        } else {
            clamped = 1ul;
        }
        return clamped;
    }
    /// <summary>
    /// Returns the comparer exactly as given; the list argument is not read.
    /// </summary>
    internal static unsafe App.NativeLayouts.ComparerCw* ReturnCwArgument(App.NativeLayouts.StreamList* list, App.NativeLayouts.ComparerCw* comparer) {
        return comparer;
    }
    /// <summary>
    /// Forwards to NoOpFreeBtiNode, whose body is empty, so no work runs on a TableBufferG node's
    /// value.
    /// </summary>
    internal static unsafe void DestroyBtiNode(App.NativeLayouts.TableNodeAllocatorG* allocator, App.NativeLayouts.TableBufferG._Node* _Ptr) {
        NoOpFreeBtiNode(_Ptr);
    }
    /// <summary>
    /// Moves the StreamList iterator one step backward through RetreatBstConstIterator and returns
    /// it.
    /// </summary>
    internal static unsafe App.NativeLayouts.StreamList.iterator* ConvertBstToIterator(App.NativeLayouts.StreamList.iterator* iter) {
        RetreatBstConstIterator((App.NativeLayouts.StreamList.const_iterator*)iter);
        return iter;
    }
    /// <summary>
    /// Moves the list iterator one step backward through its const form.
    /// </summary>
    internal static unsafe App.NativeLayouts.ListContainer.iterator* RetreatListIterator(App.NativeLayouts.ListContainer.iterator* iter) {
        RetreatListConstIterator((App.NativeLayouts.ListContainer.const_iterator*)iter);
        return iter;
    }
    /// <summary>
    /// Shifts the record iterator by the signed offset _Off through OffsetRecordIteratorBase,
    /// treating the record as that base type.
    /// </summary>
    internal static unsafe App.NativeLayouts.SixteenByteRecord18* OffsetBtmPosition(App.NativeLayouts.SixteenByteRecord18* record, long _Off) {
        OffsetRecordIteratorBase((App.NativeLayouts.RecordIteratorBase*)record, _Off);
        return record;
    }
    internal static unsafe App.NativeLayouts.WordIterator62* ReleaseBusIterator(App.NativeLayouts.WordIterator62* iter) {
        ReleaseButBase((App.NativeLayouts.WordBlock62*)iter);
        return iter;
    }
    internal static unsafe App.NativeLayouts.WordBlock62* ReleaseButBase(App.NativeLayouts.WordBlock62* block) {
        ReleaseIteratorBase((App.NativeLayouts._Iterator_base_aux*)block);
        return block;
    }
    /// <summary>
    /// Uses the same guard; GetMaxSizeAtz and GetMaxSizeBtw return this same constant.
    /// </summary>
    internal static unsafe ulong GetMaxSizeAti(App.NativeLayouts.ListAllocator* allocator) {
        ulong maxCount = 256204778801521550ul;
        ulong clamped;
        if (0ul < maxCount) {
            clamped = maxCount;
        } else {
            clamped = 1ul;
        }
        return clamped;
    }
    internal static unsafe ulong GetMaxSizeAtq(App.NativeLayouts.PointerSetAllocator* allocator) {
        ulong maxCount = 461168601842738790ul;
        ulong clamped;
        if (0ul < maxCount) {
            clamped = maxCount;
        } else {
            clamped = 1ul;
        }
        return clamped;
    }
    internal static unsafe ulong GetMaxSizeAtz(App.NativeLayouts.HandleAllocator* allocator) {
        ulong maxCount = 256204778801521550ul;
        ulong clamped;
        if (0ul < maxCount) {
            clamped = maxCount;
        } else {
            clamped = 1ul;
        }
        return clamped;
    }
    internal static unsafe ulong GetMaxSizeBto(App.NativeLayouts.ArenaBlock* block) {
        ulong maxCount = 1152921504606846975ul;
        ulong clamped;
        if (0ul < maxCount) {
            clamped = maxCount;
        } else {
            clamped = 1ul;
        }
        return clamped;
    }
    /// <summary>
    /// Gets storage for _Count TableBufferG nodes, passing zero as the second argument; the
    /// allocator is not used.
    /// </summary>
    internal static unsafe App.NativeLayouts.TableBufferG._Node* AllocateBtiNodes(App.NativeLayouts.TableNodeAllocatorG* allocator, ulong _Count) {
        return AllocateBtiNodeStorage(_Count, 0L);
    }
    /// <summary>
    /// Places a copy of the node pointer held in _Val into the slot at _Ptr through
    /// AllocateBtiNodeSlot.
    /// </summary>
    internal static unsafe void CopyBtiNodeSlot(App.NativeLayouts.TableNodeSlotAllocatorG* allocator, App.NativeLayouts.TableBufferG._Node** _Ptr, App.NativeLayouts.TableBufferG._Node** _Val) {
        AllocateBtiNodeSlot(_Ptr, _Val);
    }
    /// <summary>
    /// Walks TableBufferH nodes the same way FindLeftmostBtiNode walks TableBufferG nodes.
    /// </summary>
    internal static unsafe App.NativeLayouts.TableBufferH._Node* FindLeftmostBtjNode(App.NativeLayouts.TableBufferH._Node* _Pnode) {
        while (*NilFlagOfBtjNode(*OtherSlotFromBtjNode(_Pnode)) == 0) {
            _Pnode = *OtherSlotFromBtjNode(_Pnode);
        }
        return _Pnode;
    }
    /// <summary>
    /// Follows the offset-zero link of TableBufferH nodes until the next node is nil.
    /// </summary>
    internal static unsafe App.NativeLayouts.TableBufferH._Node* FindRightmostBtjNode(App.NativeLayouts.TableBufferH._Node* _Pnode) {
        while (*NilFlagOfBtjNode(*NodeSlotFromBtjPointer(_Pnode)) == 0) {
            _Pnode = *NodeSlotFromBtjPointer(_Pnode);
        }
        return _Pnode;
    }
    internal static unsafe ulong GetMaxSizeBtw(App.NativeLayouts.ArenaRange* range) {
        ulong maxCount = 256204778801521550ul;
        ulong clamped;
        if (0ul < maxCount) {
            clamped = maxCount;
        } else {
            clamped = 1ul;
        }
        return clamped;
    }
    /// <summary>
    /// Gets storage for _Count TableBufferH nodes, passing zero as the second argument.
    /// </summary>
    internal static unsafe App.NativeLayouts.TableBufferH._Node* AllocateBtjNodes(App.NativeLayouts.TableNodeAllocatorH* allocator, ulong _Count) {
        return AllocateBtjNodeStorage(_Count, 0L);
    }
    /// <summary>
    /// Destroys the node's value but keeps its memory, because the call chain reaches
    /// DeallocateNodeIfOwned with flags 0.
    /// </summary>
    internal static unsafe void DeallocateBtjNode(App.NativeLayouts.TableNodeAllocatorH* allocator, App.NativeLayouts.TableBufferH._Node* _Ptr) {
        DeallocateBtjNodeValue(_Ptr);
    }
    internal static unsafe void CopyBtjNodeSlot(App.NativeLayouts.TableNodeSlotAllocatorH* allocator, App.NativeLayouts.TableBufferH._Node** _Ptr, App.NativeLayouts.TableBufferH._Node** _Val) {
        AllocateBtjNodeSlot(_Ptr, _Val);
    }
    /// <summary>
    /// Changes nothing: target is returned as is and source is never read. The other Assign…From…
    /// methods in this file behave the same way.
    /// </summary>
    internal static unsafe App.NativeLayouts.AllocatorRebinder* AssignDwFromBta(App.NativeLayouts.AllocatorRebinder* target, App.NativeLayouts.ArenaAllocator* source) {
        return target;
    }
    /// <summary>
    /// Has an empty body, so releasing a TableBufferG slot does nothing.
    /// </summary>
    internal static unsafe void ReleaseBtiNodeSlot(App.NativeLayouts.TableBufferG._Node** _Ptr) {
    }
    internal static unsafe void ReleaseBtjNodeSlot(App.NativeLayouts.TableBufferH._Node** _Ptr) {
    }
    internal static unsafe App.NativeLayouts.TableNodeSlotAllocatorG* AssignBumFromBto(App.NativeLayouts.TableNodeSlotAllocatorG* target, App.NativeLayouts.ArenaBlock* source) {
        return target;
    }
    internal static unsafe void NoOpFreeBtiNode(App.NativeLayouts.TableBufferG._Node* _Ptr) {
    }
    internal static unsafe App.NativeLayouts.TableNodeSlotAllocatorH* AssignBupFromBtw(App.NativeLayouts.TableNodeSlotAllocatorH* target, App.NativeLayouts.ArenaRange* source) {
        return target;
    }
    internal static unsafe App.NativeLayouts.TableNodeAllocatorG* AssignBulFromBto(App.NativeLayouts.TableNodeAllocatorG* target, App.NativeLayouts.ArenaBlock* source) {
        return target;
    }
    internal static unsafe void AllocateBtiNodeSlot(App.NativeLayouts.TableBufferG._Node** _Ptr, App.NativeLayouts.TableBufferG._Node** _Val) {
        App.NativeLayouts.TableBufferG._Node** slot = (App.NativeLayouts.TableBufferG._Node**)@new(8ul, (void*)_Ptr);
        if (slot != null) {
            *slot = *_Val;
        }
    }
    internal static unsafe App.NativeLayouts.TableNodeAllocatorH* AssignBuoFromBtw(App.NativeLayouts.TableNodeAllocatorH* target, App.NativeLayouts.ArenaRange* source) {
        return target;
    }
    /// <summary>
    /// Passes flags 0, so DeallocateNodeIfOwned destroys the value but never deletes the node.
    /// </summary>
    internal static unsafe void DeallocateBtjNodeValue(App.NativeLayouts.TableBufferH._Node* _Ptr) {
        DeallocateNodeIfOwned(_Ptr, 0u);
    }
    /// <summary>
    /// Is the TableBufferH counterpart of AllocateBtiNodeSlot: one 8-byte slot, written only when
    /// non-null.
    /// </summary>
    internal static unsafe void AllocateBtjNodeSlot(App.NativeLayouts.TableBufferH._Node** _Ptr, App.NativeLayouts.TableBufferH._Node** _Val) {
        App.NativeLayouts.TableBufferH._Node** slot = (App.NativeLayouts.TableBufferH._Node**)@new(8ul, (void*)_Ptr);
        if (slot != null) {
            *slot = *_Val;
        }
    }
    internal static unsafe App.NativeLayouts.AllocatorRebinder* AssignDwFromBto(App.NativeLayouts.AllocatorRebinder* target, App.NativeLayouts.ArenaBlock* source) {
        return target;
    }
    internal static unsafe App.NativeLayouts.AllocatorRebinder* AssignDwFromBtw(App.NativeLayouts.AllocatorRebinder* target, App.NativeLayouts.ArenaRange* source) {
        return target;
    }
    /// <summary>
    /// Runs DestroyBtjNodeValue first, then frees the node memory only when bit 0 of flags is set:
    /// flags 1 or 3 delete, while 0 or 2 do not. The same pointer is returned either way, so after
    /// a delete it must not be dereferenced.
    /// </summary>
    internal static unsafe void* DeallocateNodeIfOwned(App.NativeLayouts.TableBufferH._Node* node, uint flags) {
        DestroyBtjNodeValue(node);
        if ((flags & 1u) != 0u) {
            delete((void*)node);
        }
        return (void*)node;
    }
    /// <summary>
    /// Reads the item pointer stored in the slot. The default tag only selects the
    /// ReadLhtItemPointer signature and carries no data.
    /// </summary>
    internal static unsafe PriveRo.Syvotro.Core.SpatialAPI.DBTopologyIndex.LHTDataItem* GetLhtItemFromSlot(PriveRo.Syvotro.Core.SpatialAPI.DBTopologyIndex.LHTDataItem** _It) {
        PriveRo.Syvotro.Core.SpatialAPI.DBTopologyIndex.LHTDataItem* item;
        App.NativeLayouts._Unchanged_checked_iterator_base_type_tag tag = default(App.NativeLayouts._Unchanged_checked_iterator_base_type_tag);
        item = ReadLhtItemPointer(_It, tag);
        return item;
    }
    /// <summary>
    /// Returns the tag unchanged; first and last are not read.
    /// </summary>
    internal static unsafe App.NativeLayouts.random_access_iterator_tag* PassThroughRandomAccessTag(App.NativeLayouts.random_access_iterator_tag* tag, PriveRo.Syvotro.Core.SpatialAPI.DBTopologyIndex.LHTDataItem** first, PriveRo.Syvotro.Core.SpatialAPI.DBTopologyIndex.LHTDataItem** last) {
        return tag;
    }
    /// <summary>
    /// Returns a default tag without inspecting its arguments, as do the other Make…Tag methods in
    /// this file.
    /// </summary>
    internal static unsafe App.NativeLayouts._Nonscalar_ptr_iterator_tag MakeNonscalarPtrTag(PriveRo.Syvotro.Core.SpatialAPI.DBTopologyIndex.LHTDataItem** first, PriveRo.Syvotro.Core.SpatialAPI.DBTopologyIndex.LHTDataItem** last) {
        return default(App.NativeLayouts._Nonscalar_ptr_iterator_tag);
    }
    internal static unsafe App.NativeLayouts._Undefined_move_tag MakeUndefinedMoveTag(PriveRo.Syvotro.Core.SpatialAPI.DBTopologyIndex.LHTDataItem** items) {
        return default(App.NativeLayouts._Undefined_move_tag);
    }
    /// <summary>
    /// Copy-constructs the item at _Ptr from _Val through ConstructLhtItemCopy. _Ptr must point at
    /// storage for at least one item; the allocator is not used.
    /// </summary>
    internal static unsafe void ConstructLhtItem(App.NativeLayouts.ArenaAllocator* allocator, PriveRo.Syvotro.Core.SpatialAPI.DBTopologyIndex.LHTDataItem* _Ptr, PriveRo.Syvotro.Core.SpatialAPI.DBTopologyIndex.LHTDataItem* _Val) {
        ConstructLhtItemCopy(_Ptr, _Val);
    }
    /// <summary>
    /// Runs NoOpDestroyLhtItem, which does nothing, so destroying an item leaves its storage
    /// untouched.
    /// </summary>
    internal static unsafe void DestroyLhtItem(App.NativeLayouts.ArenaAllocator* allocator, PriveRo.Syvotro.Core.SpatialAPI.DBTopologyIndex.LHTDataItem* _Ptr) {
        NoOpDestroyLhtItem(_Ptr);
    }
    /// <summary>
    /// Dereferences the slot directly; the tag is not used.
    /// </summary>
    internal static unsafe PriveRo.Syvotro.Core.SpatialAPI.DBTopologyIndex.LHTDataItem* ReadLhtItemPointer(PriveRo.Syvotro.Core.SpatialAPI.DBTopologyIndex.LHTDataItem** _It, App.NativeLayouts._Unchanged_checked_iterator_base_type_tag tag) {
        return *_It;
    }
    /// <summary>
    /// Ignores both tags and hands the range from _First to _Last, the destination and the
    /// allocator to UninitializedMoveLhtItems, then returns its result.
    /// </summary>
    internal static unsafe PriveRo.Syvotro.Core.SpatialAPI.DBTopologyIndex.LHTDataItem* MoveLhtRange(PriveRo.Syvotro.Core.SpatialAPI.DBTopologyIndex.LHTDataItem* _First, PriveRo.Syvotro.Core.SpatialAPI.DBTopologyIndex.LHTDataItem* _Last, PriveRo.Syvotro.Core.SpatialAPI.DBTopologyIndex.LHTDataItem* _Dest, App.NativeLayouts.ArenaAllocator* _Al, App.NativeLayouts._Undefined_move_tag moveTag, App.NativeLayouts._Range_checked_iterator_tag rangeTag) {
        return UninitializedMoveLhtItems(_First, _Last, _Dest, _Al);
    }
    internal static unsafe void NoOpDestroyLhtItem(PriveRo.Syvotro.Core.SpatialAPI.DBTopologyIndex.LHTDataItem* _Ptr) {
    }
    /// <summary>
    /// Fills the parameters with fixed literal defaults through SetIndexParameters. Changing a
    /// default means editing these six values.
    /// </summary>
    internal static unsafe void InitIndexParameters(PriveRo.Syvotro.Core.SpatialAPI.DBTopologyIndex.IndexParameters* parameters) {
        SetIndexParameters(parameters, 0.85f, 13u, 100, 1000, 3, 500);
    }
    /// <summary>
    /// Reads through the shared ObjectLoadedDataBlock accessor by casting the block to that type. n
    /// is narrowed to ushort, so only its low 16 bits select the value; for example, 70000 selects
    /// 4464.
    /// </summary>
    internal static unsafe uint* ObjectBlockAsUintPtr(PriveRo.Syvotro.Core.SpatialAPI.DBTopologyIndex.LoadedObjectsBlock* block, uint n) {
        return GetObjectBlockValue((PriveRo.Syvotro.Core.SpatialAPI.DBObjectIndex.ObjectLoadedDataBlock*)block, (ushort)n);
    }
    /// <summary>
    /// Reads the stored value as an int, then converts it to uint with its bits unchanged. A stored
    /// -1 comes back as 4294967295.
    /// </summary>
    internal static unsafe uint ReadLoadedLhtBlockValue(PriveRo.Syvotro.Core.SpatialAPI.DBTopologyIndex.LoadedLHTDBlock* block, ushort n) {
        return (uint)(*(int*)GetObjectBlockValue((PriveRo.Syvotro.Core.SpatialAPI.DBObjectIndex.ObjectLoadedDataBlock*)block, n));
    }
    /// <summary>
    /// Frees the buffer whose pointer sits in the block's first field. The BufferBlock itself is
    /// not released, and the freed pointer is left in it.
    /// </summary>
    internal static unsafe void FreeBufferBlock(PriveRo.Syvotro.Core.SpatialAPI.BufferBlock* block) {
        free(*(void**)block);
    }
    /// <summary>
    /// Always reports zero items.
    /// </summary>
    internal static unsafe ulong GetBaseIndexCount(PriveRo.Syvotro.Core.SpatialAPI.BaseIndex* index) {
        return 0ul;
    }
    /// <summary>
    /// Writes an empty Box2D into the caller's extent buffer and returns that same pointer.
    /// </summary>
    internal static unsafe PriveRo.Syvotro.Core.GISCore.Box2D* GetBaseIndexExtent(PriveRo.Syvotro.Core.SpatialAPI.BaseIndex* index, PriveRo.Syvotro.Core.GISCore.Box2D* extent) {
        ConstructEmptyBox2D(extent);
        return extent;
    }
    /// <summary>
    /// Has an empty body; the given extent is not stored.
    /// </summary>
    internal static unsafe void SetBaseIndexExtent(PriveRo.Syvotro.Core.SpatialAPI.BaseIndex* index, PriveRo.Syvotro.Core.GISCore.Box2D* extent) {
    }
    /// <summary>
    /// Writes nothing to the file.
    /// </summary>
    internal static unsafe void WriteBaseIndexKey(PriveRo.Syvotro.Core.SpatialAPI.BaseIndex* index, CFile* @file, long key) {
    }
    /// <summary>
    /// Returns 0 without touching the file, key or saveToEndFile.
    /// </summary>
    internal static unsafe int LoadBaseIndexEntry(PriveRo.Syvotro.Core.SpatialAPI.BaseIndex* index, CFile* @file, long key, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool saveToEndFile) {
        return 0;
    }
    /// <summary>
    /// Maps a geometry type code to a byte size and returns 0 for any code not listed. The nested
    /// range tests split the codes into bands, so each switch only sees codes from its own band.
    /// </summary>
    internal static int MapGeometryTypeToSize(int type) {
        int num = type;
        int result;
        if (num <= 131090)
        {
            if (num == 131090)
            {
                result = 60;
                return result;
            }
            // Matches codes up to 65602 by their distance from 65537. For example, 65553 is offset
            // 16 and gives 54, 65538 is offset 1 and gives 42, and 65539 and 65540 give 50.
            if (num <= 65602)
            {
                switch (num - 65537)
                {
                case 0:
                case 16:
                case 17:
                case 18:
                case 32:
                case 33:
                case 34:
                case 48:
                case 49:
                case 65:
                    return 54;
                case 1:
                    return 42;
                case 2:
                case 3:
                    return 50;
                default:
                    return 0;
                }
            }
            if (num <= 131074)
            {
                switch (num)
                {
                case 131074:
                    return 60;
                case 65618:
                    return 54;
                case 69632:
                case 69633:
                    // Adds 36 to the coordinate size. For example, if GetGeometryCoordinateSize
                    // returned 16, the result would be 52.
                    result = GetGeometryCoordinateSize(type) + 36;
                    return result;
                case 131073:
                    return 24;
                default:
                    return 0;
                }
            }
            // Handles codes from 131075 to 131089; only these two give 32.
            switch (num)
            {
            case 131075:
            case 131089:
                return 32;
            default:
                return 0;
            }
        }
        // Handles codes above 131090 up to 33554432. Here 1048576 gives 22, and the other listed
        // codes give 54.
        if (num <= 33554432)
        {
            switch (num)
            {
            case 131329:
            case 131585:
            case 131587:
            case 132097:
            case 135683:
            case 16777216:
            case 33554432:
                return 54;
            case 1048576:
                return 22;
            default:
                return 0;
            }
        }
        // Handles codes above 33554432. For example, 1073742081 gives 66 and 67108882 gives 48.
        switch (num)
        {
        case 67108864:
            return 54;
        case 67108881:
            return 32;
        case 67108882:
            return 48;
        case 1073742081:
        case 1073742339:
        case 1073742849:
        case 1073742850:
            return 66;
        default:
            return 0;
        }
    }
    /// <summary>
    /// Maps a type code to an alignment of 16 or 24, or 0 when the code is not listed. Codes 69632,
    /// 69633 and 73728 give 24.
    /// </summary>
    internal static int MapGeometryTypeToAlignment(int type) {
        int num = type;
        int result;
        if (num <= 69633)
        {
            if (num >= 69632)
            {
                result = 24;
                return result;
            }
            // Matches codes by their offset from 65538. For example, 65570 is offset 32 and gives
            // 16, while 65539 is offset 1 and gives 24.
            switch (num - 65538)
            {
            case 0:
            case 32:
            case 33:
            case 47:
            case 80:
                result = 16;
                return result;
            case 1:
            case 2:
            case 15:
            case 16:
            case 17:
            case 31:
            case 48:
            case 64:
                result = 24;
                return result;
            default:
                return 0;
            }
        }
        if (num == 73728)
        {
            result = 24;
            return result;
        }
        return 0;
    }
    /// <summary>
    /// Returns true when count lies in 0..maxNumber for a positive maxNumber, or when maxNumber is
    /// zero or negative and count is non-negative. Traces: count 5 with max 10 gives true; 11 with
    /// 10 gives false; -1 with any max gives false; 7 with 0 gives true, because a non-positive
    /// maxNumber lifts the upper bound.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsValidNodeRange(PriveRo.Syvotro.Core.SpatialAPI.Graph3DIndex* index, int count, int maxNumber) {
        int b;
        if (maxNumber <= 0 || 0 > count || count > maxNumber)
        {
            if (maxNumber > 0 || 0 > count)
            {
                b = 0;
                return b != 0;
            }
        }
        b = 1;
        return b != 0;
    }
    /// <summary>
    /// Passes the call straight to ReadGraphNode. The bool is marshalled as one byte, like the
    /// other Try… reads below.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool TryReadGraphNode(PriveRo.Syvotro.Core.SpatialAPI.Graph3DIndex* index, CFile* @file, long key, int block, int node, PriveRo.Syvotro.Core.SpatialAPI.GNode3DIndex* nodeIndex) {
        return ReadGraphNode(index, @file, key, block, node, nodeIndex);
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool TryReadGraphArc(PriveRo.Syvotro.Core.SpatialAPI.Graph3DIndex* index, CFile* @file, long key, int block, int arc, PriveRo.Syvotro.Core.SpatialAPI.GArc3DIndex* arcIndex) {
        return ReadGraphArc(index, @file, key, block, arc, arcIndex);
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool TryReadGraphLocatorZ(PriveRo.Syvotro.Core.SpatialAPI.Graph3DIndex* index, CFile* @file, long key, int block, int node, PriveRo.Syvotro.Core.GISCore.LocatorZ* locator) {
        return ReadGraphLocatorZ(index, @file, key, block, node, locator);
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool TryReadGraphLocatorZArray(PriveRo.Syvotro.Core.SpatialAPI.Graph3DIndex* index, CFile* @file, long key, int block, int arc, PriveRo.Syvotro.Core.GISCore.LocatorZArray* vertices) {
        return ReadGraphLocatorZArray(index, @file, key, block, arc, vertices);
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool TryReadGraphLineZ(PriveRo.Syvotro.Core.SpatialAPI.Graph3DIndex* index, CFile* @file, long key, int block, int arc, PriveRo.Syvotro.Core.GISCore.LineZ* line) {
        return ReadGraphLineZ(index, @file, key, block, arc, line);
    }
    /// <summary>
    /// Treats the set as empty exactly when its count is zero.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsAozEmpty(App.NativeLayouts.NodeBlockSet* set) {
        return GetNodeBlockSetCount(set) == 0ul;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsApaEmpty(App.NativeLayouts.ArcBlockSet* set) {
        return GetArcBlockSetCount(set) == 0ul;
    }
    /// <summary>
    /// Returns the allocator unchanged.
    /// </summary>
    internal static unsafe App.NativeLayouts.NodeBlockAllocator* ReturnAqpArgument(App.NativeLayouts.NodeBlockAllocator* allocator) {
        return allocator;
    }
    internal static unsafe App.NativeLayouts.ArcBlockAllocator* ReturnAqtArgument(App.NativeLayouts.ArcBlockAllocator* allocator) {
        return allocator;
    }
    /// <summary>
    /// Copies _Right into the target's base part through AssignKeyMapIteratorBase and returns the
    /// target.
    /// </summary>
    internal static unsafe App.NativeLayouts.KeyMapIterator* AssignBuuFromIterator(App.NativeLayouts.KeyMapIterator* target, App.NativeLayouts.UnsignedKeyMap.iterator _Right) {
        AssignKeyMapIteratorBase((App.NativeLayouts.KeyMapIteratorBase*)target, _Right);
        return target;
    }
    /// <summary>
    /// Chains to ReleaseBuvIterator, which calls AdvanceSetIterator on the same storage, so this
    /// call also moves the iterator.
    /// </summary>
    internal static unsafe App.NativeLayouts.KeyMapIterator* ReleaseBuuIterator(App.NativeLayouts.KeyMapIterator* iter) {
        ReleaseBuvIterator((App.NativeLayouts.KeyMapIteratorBase*)iter);
        return iter;
    }
    internal static unsafe App.NativeLayouts.KeyMapIteratorBase* ReleaseBuvIterator(App.NativeLayouts.KeyMapIteratorBase* iter) {
        AdvanceSetIterator((App.NativeLayouts.UnsignedKeyMap.iterator*)iter);
        return iter;
    }
    /// <summary>
    /// Shifts the record by _Off through OffsetNodeBlockIterator, treating it as a
    /// NodeBlockIterator.
    /// </summary>
    internal static unsafe App.NativeLayouts.SixteenByteRecord22* OffsetBbqPosition(App.NativeLayouts.SixteenByteRecord22* record, long _Off) {
        OffsetNodeBlockIterator((App.NativeLayouts.NodeBlockIterator*)record, _Off);
        return record;
    }
    /// <summary>
    /// Shifts the record by _Off through OffsetArcBlockIterator, treating it as an
    /// ArcBlockIterator.
    /// </summary>
    internal static unsafe App.NativeLayouts.SixteenByteRecord21* OffsetBbrPosition(App.NativeLayouts.SixteenByteRecord21* record, long _Off) {
        OffsetArcBlockIterator((App.NativeLayouts.ArcBlockIterator*)record, _Off);
        return record;
    }
    /// <summary>
    /// Returns the negation of CompareEqualMkBuu, which compares a const iterator and a mutable one
    /// through their base types.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool CompareNotEqualMkBuu(App.NativeLayouts.KeyMapConstIterator* _Left, App.NativeLayouts.KeyMapIterator* _Right) {
        return !CompareEqualMkBuu(_Left, _Right);
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool CompareNotEqualBuu(App.NativeLayouts.KeyMapIterator* _Left, App.NativeLayouts.KeyMapIterator* _Right) {
        return !CompareEqualBuu(_Left, _Right);
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool CompareEqualMkBuu(App.NativeLayouts.KeyMapConstIterator* _Left, App.NativeLayouts.KeyMapIterator* _Right) {
        return CompareEqualKeyMapConstBase((App.NativeLayouts.KeyMapConstIteratorBase*)_Left, (App.NativeLayouts.KeyMapIteratorBase*)_Right);
    }
    /// <summary>
    /// Compares two mutable iterators through CompareEqualKeyMapIteratorBase on their base parts.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool CompareEqualBuu(App.NativeLayouts.KeyMapIterator* _Left, App.NativeLayouts.KeyMapIterator* _Right) {
        return CompareEqualKeyMapIteratorBase((App.NativeLayouts.KeyMapIteratorBase*)_Left, (App.NativeLayouts.KeyMapIteratorBase*)_Right);
    }
    internal static unsafe App.NativeLayouts._Undefined_move_tag MakeTableNodesMoveTag(PriveRo.Syvotro.Core.SpatialAPI.Graph3DIndex.TableNodesBlocksItem** items) {
        return default(App.NativeLayouts._Undefined_move_tag);
    }
    internal static unsafe App.NativeLayouts._Undefined_move_tag MakeTableArcsMoveTag(PriveRo.Syvotro.Core.SpatialAPI.Graph3DIndex.TableArcsBlocksItem** items) {
        return default(App.NativeLayouts._Undefined_move_tag);
    }
}
