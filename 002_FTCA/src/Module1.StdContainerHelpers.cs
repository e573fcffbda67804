internal partial class Module1
{
    internal static unsafe ulong GetReadBufferMaxSize
        (std.PoolBlock* self)
    {
        return unchecked(1152921504606846975UL);
    }

    /// <summary>
    /// Treats the first 8 bytes of self as a raw pointer and releases the block it sits in. A zero
    /// pointer means nothing is held, and the call then does nothing. The stored pointer is left
    /// unchanged afterwards, so the same object must not reach this method again while it still
    /// holds that value.
    /// </summary>
    internal static unsafe void FreeReadBuffer
        (std.PoolBlock* self)
    {
        ulong address;
        // The word is read as a signed long and reinterpreted as unsigned, so any nonzero bit
        // pattern passes the test below, even one with the high bit set; "> 0UL" on an unsigned
        // value means exactly "not zero".
        address = unchecked((ulong)((*(long*)self)));
        // delete receives the address 8 bytes below the stored one, so the stored pointer must sit
        // 8 bytes into its allocation. For example, a stored 0x1008 frees the block at 0x1000.
        if (address > 0UL)
            delete((void*)((*(long*)self) - 8L));
    }

    /// <summary>
    /// Returns a fixed constant and never reads self, so every ControlBlock, and a null pointer
    /// too, gets the same answer. This constant is twice the one in GetReadBufferMaxSize plus one.
    /// </summary>
    internal static unsafe ulong GetWriteBufferMaxSize
        (std.ControlBlock* self)
    {
        return unchecked(2305843009213693951UL);
    }

    /// <summary>
    /// Uses the same release rule as FreeReadBuffer, applied to a ControlBlock: a nonzero first
    /// word frees the block at that word minus 8, and the word itself is not reset.
    /// </summary>
    internal static unsafe void FreeWriteBuffer
        (std.ControlBlock* self)
    {
        ulong address;
        address = unchecked((ulong)((*(long*)self)));
        if (address > 0UL)
            delete((void*)((*(long*)self) - 8L));
    }

    /// <summary>
    /// Zeroes only the first 8 bytes of the cell; any later bytes keep their values. Returning self
    /// lets a caller reset the slot and go on using it in one expression. Every Reset* method below
    /// follows the same pattern for its own record type.
    /// </summary>
    internal static unsafe NativeLayout.GladeCell* ResetSlotHandle
        (NativeLayout.GladeCell* self)
    {
        (*(long*)self) = 0;
        return self;
    }

    internal static unsafe NativeLayout.NativeRecord14* ResetValueSlot
        (NativeLayout.NativeRecord14* self)
    {
        (*(long*)self) = 0;
        return self;
    }

    internal static unsafe NativeLayout.NobleCell* ResetKeySlotHandle
        (NativeLayout.NobleCell* self)
    {
        (*(long*)self) = 0;
        return self;
    }

    /// <summary>
    /// Hands back the allocator argument as given. self is never read, so a null self gives the
    /// same result.
    /// </summary>
    internal static unsafe std.Allocator* GetAllocatorHandle
        (std.MapTree* self, std.Allocator* allocator)
    {
        return allocator;
    }

    /// <summary>
    /// self is passed to pyz and then returned. source is never read here, so whatever self holds
    /// afterwards comes only from pyz's work on self.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe std.ListIteratorE* MoveAssignListIterator
        (std.ListIteratorE* self, std.ListIteratorE* source)
    {
        pyz(self);
        return self;
    }

    /// <summary>
    /// Releases the node with a plain delete on the given address, without the 8-byte step back
    /// used by the Free*Buffer methods. self and count are ignored, so the node must have been
    /// allocated as one block that starts exactly at _Ptr.
    /// </summary>
    internal static unsafe void FreeListNodeA
        (std.ListAllocatorA* self, std.NodeBlockA._Node* _Ptr, ulong count)
    {
        delete(_Ptr);
    }

    internal static unsafe NativeLayout.NativeRecord07* ResetListCursor
        (NativeLayout.NativeRecord07* self)
    {
        (*(long*)self) = 0;
        return self;
    }

    /// <summary>
    /// Writes the node address into the cursor's first 8 bytes. _Plist is ignored, so the cursor
    /// records no owning list: two cursors on the same node compare equal under EqualsListCursor
    /// whichever list they came from.
    /// </summary>
    internal static unsafe std.ListCursorA* InitListCursorA
        (std.ListCursorA* self, std.NodeBlockA._Node* _Pnode, std.ListNodeListA* _Plist)
    {
        (*(long*)self) = ((long)(_Pnode));
        return self;
    }

    /// <summary>
    /// Reads the stored node address and returns the location 32 bytes past it, typed as ListHead*.
    /// A cursor holding node 0x2000 yields 0x2020. Nothing is dereferenced, so a zeroed cursor
    /// yields address 0x20 rather than failing here.
    /// </summary>
    internal static unsafe std.ListHead* GetListHead
        (std.ListCursorA* self)
    {
        return (std.ListHead*)((*(long*)self) + 32L);
    }

    /// <summary>
    /// Returns the same address retyped as a pointer to a node pointer, with no offset added.
    /// Reading through the result reads the node's first 8 bytes as another node address.
    /// </summary>
    internal static unsafe std.NodeBlockB._Node** ListNodeAddress
        (std.NodeBlockB._Node* _Pnode)
    {
        return ((std.NodeBlockB._Node**)(_Pnode));
    }

    /// <summary>
    /// Same shape as MoveAssignListIterator, but pyz is called with a ListIteratorA*, so the
    /// overload used is the one for that type. source is again unused.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe std.ListIteratorA* MoveAssignListIteratorB
        (std.ListIteratorA* self, std.ListIteratorA* source)
    {
        pyz(self);
        return self;
    }

    /// <summary>
    /// Frees the node with a plain delete at _Ptr and ignores count, just as FreeListNodeA does.
    /// </summary>
    internal static unsafe void FreeListNodeB
        (std.ListAllocatorB* self, std.NodeBlockB._Node* _Ptr, ulong count)
    {
        delete(_Ptr);
    }

    /// <summary>
    /// Stores the B-list node address in the cursor's first word and ignores _Plist. GetListHeadB
    /// later reads this word back.
    /// </summary>
    internal static unsafe std.ListCursorB* InitListCursorB
        (std.ListCursorB* self, std.NodeBlockB._Node* _Pnode, std.ListNodeListB* _Plist)
    {
        (*(long*)self) = ((long)(_Pnode));
        return self;
    }

    /// <summary>
    /// Applies the same 32-byte step as GetListHead to a ListCursorB. For example, node 0x4000
    /// gives ListHeadB* 0x4020.
    /// </summary>
    internal static unsafe std.ListHeadB* GetListHeadB
        (std.ListCursorB* self)
    {
        return (std.ListHeadB*)((*(long*)self) + 32L);
    }

    /// <summary>
    /// Writes zero to the first 8 bytes only and returns self for chaining.
    /// </summary>
    internal static unsafe NativeLayout.NativeRecord74* ResetSlotA
        (NativeLayout.NativeRecord74* self)
    {
        (*(long*)self) = 0;
        return self;
    }

    internal static unsafe NativeLayout.NativeRecord21* ResetSlotB
        (NativeLayout.NativeRecord21* self)
    {
        (*(long*)self) = 0;
        return self;
    }

    internal static unsafe NativeLayout.NativeRecord27* ResetSlotC
        (NativeLayout.NativeRecord27* self)
    {
        (*(long*)self) = 0;
        return self;
    }

    /// <summary>
    /// Returns a fixed constant that does not depend on the vector's contents; self is never
    /// dereferenced.
    /// </summary>
    internal static unsafe ulong GetVectorMaxSize
        (std.VectorA* self)
    {
        return unchecked(2305843009213693951UL);
    }

    internal static unsafe NativeLayout.NativeRecord72* ResetSlotD
        (NativeLayout.NativeRecord72* self)
    {
        (*(long*)self) = 0;
        return self;
    }

    internal static unsafe ulong GetVectorMaxSizeB
        (std.VectorB* self)
    {
        return unchecked(2305843009213693951UL);
    }

    /// <summary>
    /// Releases a VectorB's storage under the FreeReadBuffer rule: a nonzero first word is taken to
    /// point 8 bytes into its allocation, that allocation is deleted, and the word is left as it
    /// was.
    /// </summary>
    internal static unsafe void FreeVectorA
        (std.VectorB* self)
    {
        ulong address;
        address = unchecked((ulong)((*(long*)self)));
        if (address > 0UL)
            delete((void*)((*(long*)self) - 8L));
    }

    /// <summary>
    /// Zeroes the cell's first word and nothing else.
    /// </summary>
    internal static unsafe NativeLayout.AnchorCell* ResetSlotE
        (NativeLayout.AnchorCell* self)
    {
        (*(long*)self) = 0;
        return self;
    }

    /// <summary>
    /// Retypes the C-list node address as a pointer to its first 8-byte field, with no offset
    /// added.
    /// </summary>
    internal static unsafe std.NodeBlockC._Node** VectorNodeAddress
        (std.NodeBlockC._Node* _Pnode)
    {
        return ((std.NodeBlockC._Node**)(_Pnode));
    }

    /// <summary>
    /// Calls pyz on self, here with a ListIteratorB*, and returns self. source is not read.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe std.ListIteratorB* MoveAssignListIteratorC
        (std.ListIteratorB* self, std.ListIteratorB* source)
    {
        pyz(self);
        return self;
    }

    /// <summary>
    /// Plain delete of one C-list node; self and count play no part.
    /// </summary>
    internal static unsafe void FreeListNodeC
        (std.ListAllocatorC* self, std.NodeBlockC._Node* _Ptr, ulong count)
    {
        delete(_Ptr);
    }

    /// <summary>
    /// Takes a NodeBlockD node, unlike the C-list cursors around it, and stores its address as the
    /// cursor's first word. _Plist is ignored.
    /// </summary>
    internal static unsafe std.CursorP* InitListCursorC
        (std.CursorP* self, std.NodeBlockD._Node* _Pnode, std.NodeCursorC* _Plist)
    {
        (*(long*)self) = ((long)(_Pnode));
        return self;
    }

    /// <summary>
    /// Sets the C-list cursor's single word to _Pnode. ClearListCursor and GetListHeadC both work
    /// from this word.
    /// </summary>
    internal static unsafe std.ListCursorC* InitListCursorD
        (std.ListCursorC* self, std.NodeBlockC._Node* _Pnode, std.NodeListD* _Plist)
    {
        (*(long*)self) = ((long)(_Pnode));
        return self;
    }

    /// <summary>
    /// Returns the address 32 bytes beyond the stored C-list node, with no read through it.
    /// </summary>
    internal static unsafe std.ListHeadC* GetListHeadC
        (std.ListCursorC* self)
    {
        return (std.ListHeadC*)((*(long*)self) + 32L);
    }

    /// <summary>
    /// Reinterprets self as a ListCursorH* without changing the address, and hands it to usv. The
    /// cast relies on both cursor types starting with the same node-address word, which
    /// InitListCursorD and InitNodeCursorB each write in the same way.
    /// </summary>
    internal static unsafe std.ListCursorC* ClearListCursor
        (std.ListCursorC* self)
    {
        usv(((std.ListCursorH*)(self)));
        return self;
    }

    internal static unsafe ulong GetVectorMaxSizeC
        (std.VectorC* self)
    {
        return unchecked(2305843009213693951UL);
    }

    /// <summary>
    /// Frees a VectorC's block at its first word minus 8 when that word is nonzero.
    /// CopyVectorToCursor reads the same word, so a cursor made from this vector starts at the
    /// stored pointer, not at the freed block start.
    /// </summary>
    internal static unsafe void FreeVectorB
        (std.VectorC* self)
    {
        ulong address;
        address = unchecked((ulong)((*(long*)self)));
        if (address > 0UL)
            delete((void*)((*(long*)self) - 8L));
    }

    internal static unsafe void SetVectorRange
        (std.VectorC* self, FRFilletConstantRadiusEdge** _First, FRFilletConstantRadiusEdge** _Last)
    {
    }

    /// <summary>
    /// Clears the first 8 bytes of the record and returns it.
    /// </summary>
    internal static unsafe NativeLayout.NativeRecord44* ResetSlotF
        (NativeLayout.NativeRecord44* self)
    {
        (*(long*)self) = 0;
        return self;
    }

    /// <summary>
    /// Retypes the E-list node address as a pointer to its first field, with no offset added.
    /// </summary>
    internal static unsafe std.NodeBlockE._Node** ListNodeAddressB
        (std.NodeBlockE._Node* _Pnode)
    {
        return ((std.NodeBlockE._Node**)(_Pnode));
    }

    /// <summary>
    /// Calls pyz with a ListIteratorC* and returns self; source is never consulted.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe std.ListIteratorC* MoveAssignListIteratorD
        (std.ListIteratorC* self, std.ListIteratorC* source)
    {
        pyz(self);
        return self;
    }

    /// <summary>
    /// Deletes the E-list node at exactly _Ptr; count is unused.
    /// </summary>
    internal static unsafe void FreeListNodeD
        (std.ListAllocatorD* self, std.NodeBlockE._Node* _Ptr, ulong count)
    {
        delete(_Ptr);
    }

    /// <summary>
    /// Records _Pnode as the cursor's first word; _Plist is dropped.
    /// </summary>
    internal static unsafe std.ListCursorD* InitListCursorE
        (std.ListCursorD* self, std.NodeBlockE._Node* _Pnode, std.NodeListE* _Plist)
    {
        (*(long*)self) = ((long)(_Pnode));
        return self;
    }

    /// <summary>
    /// Steps 32 bytes past the stored E-list node to reach its ListHeadD, without dereferencing
    /// anything.
    /// </summary>
    internal static unsafe std.ListHeadD* GetListHeadD
        (std.ListCursorD* self)
    {
        return (std.ListHeadD*)((*(long*)self) + 32L);
    }

    /// <summary>
    /// Views self as a ListCursorI* at the same address and passes it to uti; InitListCursorI
    /// writes the same first-word layout, which is what makes the view consistent.
    /// </summary>
    internal static unsafe std.ListCursorD* ClearListCursorB
        (std.ListCursorD* self)
    {
        uti(((std.ListCursorI*)(self)));
        return self;
    }

    /// <summary>
    /// Constant result, independent of self.
    /// </summary>
    internal static unsafe ulong GetVectorMaxSizeD
        (std.VectorD* self)
    {
        return unchecked(2305843009213693951UL);
    }

    /// <summary>
    /// Frees a VectorD's storage under the same rule: a zero first word is skipped, otherwise the
    /// block at that word minus 8 is deleted.
    /// </summary>
    internal static unsafe void FreeVectorC
        (std.VectorD* self)
    {
        ulong address;
        address = unchecked((ulong)((*(long*)self)));
        if (address > 0UL)
            delete((void*)((*(long*)self) - 8L));
    }

    internal static unsafe void SetVectorRangeB
        (std.VectorD* self, FeatureHole** _First, FeatureHole** _Last)
    {
    }

    /// <summary>
    /// Stores an F-list node in a ListCursorG's first word.
    /// </summary>
    internal static unsafe std.ListCursorG* InitListCursorF
        (std.ListCursorG* self, std.NodeBlockF._Node* _Pnode, std.NodeListF* _Plist)
    {
        (*(long*)self) = ((long)(_Pnode));
        return self;
    }

    /// <summary>
    /// Returns the node address stored in the cursor's first word; InitNodeCursorC is the method
    /// that writes it.
    /// </summary>
    internal static unsafe std.NodeBlockF._Node* GetNodePointer
        (std.NodeCursorD* self)
    {
        return (std.NodeBlockF._Node*)(*(long*)self);
    }

    /// <summary>
    /// Copies one word, the ThreadBlock's first 8 bytes, into cursor and returns cursor. Because
    /// FreeDoubleBuffer treats that same word as a pointer 8 bytes into its allocation, the cursor
    /// starts at that stored pointer.
    /// </summary>
    internal static unsafe std.DoubleCursor* CopyDoubleCursor
        (std.ThreadBlock* self, std.DoubleCursor* cursor)
    {
        (*(long*)cursor) = (*(long*)self);
        return cursor;
    }

    /// <summary>
    /// Fixed constant; the block is never read.
    /// </summary>
    internal static unsafe ulong GetDoubleMaxSize
        (std.ThreadBlock* self)
    {
        return unchecked(2305843009213693951UL);
    }

    /// <summary>
    /// Frees the double storage held in the ThreadBlock's first word, stepping back 8 bytes, and
    /// does nothing when the word is zero.
    /// </summary>
    internal static unsafe void FreeDoubleBuffer
        (std.ThreadBlock* self)
    {
        ulong address;
        address = unchecked((ulong)((*(long*)self)));
        if (address > 0UL)
            delete((void*)((*(long*)self) - 8L));
    }

    internal static unsafe void SetDoubleRange
        (std.ThreadBlock* self, double* _First, double* _Last)
    {
    }

    /// <summary>
    /// Resets the record's first word to zero.
    /// </summary>
    internal static unsafe NativeLayout.NativeRecord25* ResetSlotG
        (NativeLayout.NativeRecord25* self)
    {
        (*(long*)self) = 0;
        return self;
    }

    /// <summary>
    /// pyz is applied to a ListIteratorD* here; the result is self and source is ignored.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe std.ListIteratorD* MoveAssignBufferA
        (std.ListIteratorD* self, std.ListIteratorD* source)
    {
        pyz(self);
        return self;
    }

    /// <summary>
    /// Deletes a G-list node at exactly the given address.
    /// </summary>
    internal static unsafe void FreeListNodeE
        (std.ListAllocatorE* self, std.NodeBlockG._Node* _Ptr, ulong count)
    {
        delete(_Ptr);
    }

    /// <summary>
    /// Stores _Parg itself, the address of an element slot in the array, not the FeatureHole
    /// pointer held in that slot. _Pvector is ignored.
    /// </summary>
    internal static unsafe std.FeatureCursor* InitFeatureCursor
        (std.FeatureCursor* self, FeatureHole** _Parg, std._Container_base0* _Pvector)
    {
        (*(long*)self) = ((long)(_Parg));
        return self;
    }

    /// <summary>
    /// Writes the CursorC node into the CursorA's first word; _Plist is unused.
    /// </summary>
    internal static unsafe std.CursorA* InitCursorA
        (std.CursorA* self, std.CursorC._Node* _Pnode, std.CursorB* _Plist)
    {
        (*(long*)self) = ((long)(_Pnode));
        return self;
    }

    internal static unsafe ulong GetVectorMaxSizeE
        (std.VectorG* self)
    {
        return unchecked(2305843009213693951UL);
    }

    /// <summary>
    /// Frees a VectorG's block at its first word minus 8, unless the word is zero.
    /// </summary>
    internal static unsafe void FreeVectorD
        (std.VectorG* self)
    {
        ulong address;
        address = unchecked((ulong)((*(long*)self)));
        if (address > 0UL)
            delete((void*)((*(long*)self) - 8L));
    }

    /// <summary>
    /// Stores the Ember address as the cursor's position; _Pvector is unused.
    /// </summary>
    internal static unsafe std.CursorD* InitFxCursor
        (std.CursorD* self, NativeLayout.Ember* _Parg, std._Container_base0* _Pvector)
    {
        (*(long*)self) = ((long)(_Parg));
        return self;
    }

    /// <summary>
    /// Zeroes the first 8 bytes of the record.
    /// </summary>
    internal static unsafe NativeLayout.NativeRecord53* ResetSlotH
        (NativeLayout.NativeRecord53* self)
    {
        (*(long*)self) = 0;
        return self;
    }

    internal static unsafe NativeLayout.OnyxCell* ResetSlotI
        (NativeLayout.OnyxCell* self)
    {
        (*(long*)self) = 0;
        return self;
    }

    /// <summary>
    /// Stores a CursorJ node address in a CursorG; InitCursorF writes the same node type into a
    /// CursorO.
    /// </summary>
    internal static unsafe std.CursorG* InitCursorB
        (std.CursorG* self, std.CursorJ._Node* _Pnode, std.CursorH* _Plist)
    {
        (*(long*)self) = ((long)(_Pnode));
        return self;
    }

    internal static unsafe std.CursorF* InitCursorC
        (std.CursorF* self, std.CursorK._Node* _Pnode, std.CursorI* _Plist)
    {
        (*(long*)self) = ((long)(_Pnode));
        return self;
    }

    /// <summary>
    /// Returns _Val unchanged; nothing is read or written through it, so null comes back as null.
    /// </summary>
    internal static unsafe int* PointerPassThrough
        (int* _Val)
    {
        return _Val;
    }

    /// <summary>
    /// Releases a NodeCursorA node with a plain delete at _Ptr.
    /// </summary>
    internal static unsafe void FreeNodeE
        (std.ListAllocatorF* self, std.NodeCursorA._Node* _Ptr, ulong count)
    {
        delete(_Ptr);
    }

    /// <summary>
    /// Writes the NodeCursorA node into the NodeVectorA's first word. ClearNodeCursor later
    /// reinterprets this same word as a NodeVectorB.
    /// </summary>
    internal static unsafe std.NodeVectorA* InitNodeCursorA
        (std.NodeVectorA* self, std.NodeCursorA._Node* _Pnode, std.NodeCursorB* _Plist)
    {
        (*(long*)self) = ((long)(_Pnode));
        return self;
    }

    internal static unsafe NativeLayout.NativeRecord60* ResetSlotJ
        (NativeLayout.NativeRecord60* self)
    {
        (*(long*)self) = 0;
        return self;
    }

    /// <summary>
    /// Frees a VectorH's storage under the same minus-8 rule and leaves the word in place.
    /// </summary>
    internal static unsafe void FreeVectorE
        (std.VectorH* self)
    {
        ulong address;
        address = unchecked((ulong)((*(long*)self)));
        if (address > 0UL)
            delete((void*)((*(long*)self) - 8L));
    }

    /// <summary>
    /// Returns the address 32 bytes past the container's stored pointer, the same offset the
    /// list-head getters use.
    /// </summary>
    internal static unsafe std.BaseHandle* GetBaseHead
        (std.ContainerBase* self)
    {
        return (std.BaseHandle*)((*(long*)self) + 32L);
    }

    internal static unsafe NativeLayout.SorrelCell* ResetSlotK
        (NativeLayout.SorrelCell* self)
    {
        (*(long*)self) = 0;
        return self;
    }

    internal static unsafe ulong GetVectorMaxSizeF
        (std.VectorF* self)
    {
        return unchecked(2305843009213693951UL);
    }

    /// <summary>
    /// Frees a VectorF's block when its first word is nonzero, at that word minus 8.
    /// </summary>
    internal static unsafe void FreeVectorF
        (std.VectorF* self)
    {
        ulong address;
        address = unchecked((ulong)((*(long*)self)));
        if (address > 0UL)
            delete((void*)((*(long*)self) - 8L));
    }

    /// <summary>
    /// Stores the address of a DcmGeometry* slot, not the geometry object itself, and ignores
    /// _Pvector.
    /// </summary>
    internal static unsafe std.FaceVectorA* InitFaceVectorA
        (std.FaceVectorA* self, CMDCM2Solver.DcmGeometry** _Parg, std._Container_base0* _Pvector)
    {
        (*(long*)self) = ((long)(_Parg));
        return self;
    }

    internal static unsafe std.FaceVectorB* InitFaceVectorB
        (std.FaceVectorB* self, CMDCM2Solver.DcmDimension** _Parg, std._Container_base0* _Pvector)
    {
        (*(long*)self) = ((long)(_Parg));
        return self;
    }

    internal static unsafe std.FaceVectorC* InitFaceVectorC
        (std.FaceVectorC* self, NativeHandleSlot* _Parg, std._Container_base0* _Pvector)
    {
        (*(long*)self) = ((long)(_Parg));
        return self;
    }

    /// <summary>
    /// Stores the NativeHandleGate address as the position; _Pvector is not kept.
    /// </summary>
    internal static unsafe std.ArrayVectorA* InitArrayVectorA
        (std.ArrayVectorA* self, NativeHandleGate* _Parg, std._Container_base0* _Pvector)
    {
        (*(long*)self) = ((long)(_Parg));
        return self;
    }

    /// <summary>
    /// Writes the CONSTRAINT address into the cursor's first word.
    /// </summary>
    internal static unsafe std.ConstraintCursor* InitConstraintVectorA
        (std.ConstraintCursor* self, CONSTRAINT* _Parg, std._Container_base0* _Pvector)
    {
        (*(long*)self) = ((long)(_Parg));
        return self;
    }

    /// <summary>
    /// Returns true when the two stored addresses differ. The inner expression yields 1 for equal
    /// words, which is then negated: 0x10 against 0x10 gives false, and 0x10 against 0x18 gives
    /// true. EqualsConstraintVector takes the same type and returns the opposite result.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool EqualsFaceVector
        (std.ConstraintVectorA* self, std.ConstraintVectorA* _Right)
    {
        return !((byte)((*(long*)self) == (*(long*)_Right) ? 1 : 0) != 0);
    }

    internal static unsafe std.ListCursorK* InitListCursorG
        (std.ListCursorK* self, std.NodeBlockG._Node* _Pnode, std.ListNodeListC* _Plist)
    {
        (*(long*)self) = ((long)(_Pnode));
        return self;
    }

    /// <summary>
    /// Adds 32 bytes to the stored node address, as GetListHead does, and returns that as a
    /// NodeCursor*.
    /// </summary>
    internal static unsafe std.NodeCursor* GetNodeCursorHead
        (std.PointVectorA* self)
    {
        return (std.NodeCursor*)((*(long*)self) + 32L);
    }

    /// <summary>
    /// Returns the current item address held in the cursor's first word.
    /// </summary>
    internal static unsafe NativeLayout.ItemPointer* GetItemPointer
        (std.DoubleCursorB* self)
    {
        return (NativeLayout.ItemPointer*)(*(long*)self);
    }

    /// <summary>
    /// Moves the stored address forward by one 8-byte item. A cursor at 0x3000 reads 0x3010 after
    /// two calls. There is no bound check, so the caller must stop at its end position.
    /// </summary>
    internal static unsafe std.DoubleCursorB* AdvanceItemPointer
        (std.DoubleCursorB* self)
    {
        (*(long*)self) = ((*(long*)self) + 8L);
        return self;
    }

    /// <summary>
    /// True when the two addresses differ, false when they match. EqualsDoubleCursorA on the same
    /// type gives the inverse.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool EqualsVectorB
        (std.DoubleVectorA* self, std.DoubleVectorA* _Right)
    {
        return !((byte)((*(long*)self) == (*(long*)_Right) ? 1 : 0) != 0);
    }

    /// <summary>
    /// Returns the stored address as a double*, ready to be dereferenced for the current value.
    /// </summary>
    internal static unsafe double* GetDoublePointer
        (std.DoubleCursor* self)
    {
        return (double*)(*(long*)self);
    }

    /// <summary>
    /// Steps 8 bytes, the size of one double, so each call moves to the next element. Nothing here
    /// stops it from passing the end of the array.
    /// </summary>
    internal static unsafe std.DoubleCursor* AdvanceDoubleCursor
        (std.DoubleCursor* self)
    {
        (*(long*)self) = ((*(long*)self) + 8L);
        return self;
    }

    /// <summary>
    /// Gives true for differing positions; EqualsDoubleCursorB on DoubleCursorAlt gives true for
    /// matching ones.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool EqualsVectorC
        (std.DoubleCursorAlt* self, std.DoubleCursorAlt* _Right)
    {
        return !((byte)((*(long*)self) == (*(long*)_Right) ? 1 : 0) != 0);
    }

    /// <summary>
    /// Frees the character block at exactly _Ptr, with no 8-byte step back; count is not used.
    /// </summary>
    internal static unsafe void FreeStringBuffer
        (std.StringBufferA* self, sbyte* _Ptr, ulong count)
    {
        delete(_Ptr);
    }

    internal static unsafe ulong GetStringBufferMaxSize
        (std.StringBufferA* self)
    {
        return unchecked(2305843009213693951UL);
    }

    internal static unsafe ulong GetCharBufferMaxSize
        (std.CharBufferA* self)
    {
        return unchecked(2305843009213693951UL);
    }

    internal static unsafe ulong GetCharBufferMaxSizeB
        (std.CharBufferB* self)
    {
        return unchecked(2305843009213693951UL);
    }

    internal static unsafe ulong GetCharBufferMaxSizeC
        (std.CharBufferC* self)
    {
        return unchecked(2305843009213693951UL);
    }

    /// <summary>
    /// Returns the fixed value 8 whatever self holds.
    /// </summary>
    internal static unsafe ulong GetCharBufferSize
        (std.CharBufferC* self)
    {
        return unchecked(8UL);
    }

    /// <summary>
    /// Deletes _P directly; self and count are ignored.
    /// </summary>
    internal static unsafe void FreeBufferA
        (BufferA* self, sbyte* _P, ulong count)
    {
        delete(_P);
    }

    internal static unsafe void FreeBufferB
        (BufferB* self, sbyte* _P, ulong count)
    {
        delete(_P);
    }

    internal static unsafe ulong GetCharBufferMaxSizeD
        (std.CharBufferD* self)
    {
        return unchecked(2305843009213693951UL);
    }

    internal static unsafe ulong GetCharBufferSizeB
        (std.CharBufferD* self)
    {
        return unchecked(8UL);
    }

    internal static unsafe ulong GetWideBufferMaxSize
        (std.WideBufferB* self)
    {
        return unchecked(2305843009213693951UL);
    }

    internal static unsafe ulong GetCharBufferSizeC
        (std.ObjectBlock* self)
    {
        return unchecked(8UL);
    }

    internal static unsafe void FreeStringBufferB
        (std.WideBufferA* self, sbyte* _Ptr, ulong count)
    {
        delete(_Ptr);
    }

    internal static unsafe ulong GetStringBufferMaxSizeB
        (std.WideBufferA* self)
    {
        return unchecked(2305843009213693951UL);
    }

    internal static unsafe ulong GetCharBufferSizeD
        (std.CharBufferF* self)
    {
        return unchecked(8UL);
    }

    internal static unsafe void FreeBufferC
        (std.StringBufferB* self, sbyte* _Ptr, ulong count)
    {
        delete(_Ptr);
    }

    /// <summary>
    /// Returns a constant that differs from the other max-size getters; like them, it never reads
    /// self.
    /// </summary>
    internal static unsafe ulong GetBufferLimit
        (std.StringBufferB* self)
    {
        return unchecked(177372539170284150UL);
    }

    internal static unsafe ulong GetCharBufferSizeE
        (std.CharBufferG* self)
    {
        return unchecked(8UL);
    }

    /// <summary>
    /// Plain delete on _P for a BufferC.
    /// </summary>
    internal static unsafe void FreeBufferD
        (BufferC* self, sbyte* _P, ulong count)
    {
        delete(_P);
    }

    /// <summary>
    /// Records a map node address in the cursor's first word; _Plist is unused.
    /// </summary>
    internal static unsafe std.MapCursor* InitMapCursor
        (std.MapCursor* self, std.NodeBlockH._Node* _Pnode, std.MapAllocator* _Plist)
    {
        (*(long*)self) = ((long)(_Pnode));
        return self;
    }

    /// <summary>
    /// Always returns 8; self is not dereferenced.
    /// </summary>
    internal static unsafe ulong GetSizeHolderSize
        (std.SizeHolder* self)
    {
        return unchecked(8UL);
    }

    internal static unsafe void FreeStringBufferC
        (std.StringBufferC* self, sbyte* _Ptr, ulong count)
    {
        delete(_Ptr);
    }

    internal static unsafe ulong GetStringBufferMaxSizeC
        (std.StringBufferC* self)
    {
        return unchecked(2305843009213693951UL);
    }

    internal static unsafe ulong GetReadBufferSize
        (std.PoolBlock* self)
    {
        return unchecked(8UL);
    }

    internal static unsafe void FreeStringBufferD
        (std.StringBufferD* self, sbyte* _Ptr, ulong count)
    {
        delete(_Ptr);
    }

    /// <summary>
    /// Returns the smaller constant that GetReadBufferMaxSize also returns, not the larger one used
    /// by most other string buffers here.
    /// </summary>
    internal static unsafe ulong GetStringBufferMaxSizeD
        (std.StringBufferD* self)
    {
        return unchecked(1152921504606846975UL);
    }

    internal static unsafe ulong GetWriteBufferSize
        (std.ControlBlock* self)
    {
        return unchecked(8UL);
    }

    internal static unsafe void FreeStringBufferE
        (std.StringBufferE* self, sbyte* _Ptr, ulong count)
    {
        delete(_Ptr);
    }

    internal static unsafe ulong GetStringBufferMaxSizeE
        (std.StringBufferE* self)
    {
        return unchecked(2305843009213693951UL);
    }

    /// <summary>
    /// Retypes the A-list node as a pointer to its first 8-byte field.
    /// </summary>
    internal static unsafe std.NodeBlockA._Node** MapNodeAddress
        (std.NodeBlockA._Node* _Pnode)
    {
        return ((std.NodeBlockA._Node**)(_Pnode));
    }

    /// <summary>
    /// True when the two cursors hold different node addresses. Because the Init methods ignore the
    /// owning list, only the node address decides the result.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool EqualsListCursor
        (std.ListCursorA* self, std.ListCursorA* _Right)
    {
        return !((byte)((*(long*)self) == (*(long*)_Right) ? 1 : 0) != 0);
    }

    /// <summary>
    /// Writes an A-list node into a ListCursorE. ClearFilletCursor reinterprets a ListCursorA as
    /// this type.
    /// </summary>
    internal static unsafe std.ListCursorE* InitMapCursorB
        (std.ListCursorE* self, std.NodeBlockA._Node* _Pnode, std.ListNodeListA* _Plist)
    {
        (*(long*)self) = ((long)(_Pnode));
        return self;
    }

    internal static unsafe std.ListCursorF* InitListCursorH
        (std.ListCursorF* self, std.NodeBlockB._Node* _Pnode, std.ListNodeListB* _Plist)
    {
        (*(long*)self) = ((long)(_Pnode));
        return self;
    }

    /// <summary>
    /// Releases a VectorA's block at its first word minus 8 when that word is nonzero.
    /// </summary>
    internal static unsafe void FreeVectorG
        (std.VectorA* self)
    {
        ulong address;
        address = unchecked((ulong)((*(long*)self)));
        if (address > 0UL)
            delete((void*)((*(long*)self) - 8L));
    }

    internal static unsafe ulong GetWideBufferMaxSizeB
        (std.WideBufferC* self)
    {
        return unchecked(2305843009213693951UL);
    }

    internal static unsafe ulong GetVectorSize
        (std.VectorB* self)
    {
        return unchecked(8UL);
    }

    internal static unsafe void FreeStringBufferF
        (std.StringBufferF* self, sbyte* _Ptr, ulong count)
    {
        delete(_Ptr);
    }

    internal static unsafe ulong GetStringBufferMaxSizeF
        (std.StringBufferF* self)
    {
        return unchecked(2305843009213693951UL);
    }

    /// <summary>
    /// Stores a NodeBlockD node in a CursorL's first word, as InitListCursorC does for CursorP.
    /// </summary>
    internal static unsafe std.CursorL* InitCursorD
        (std.CursorL* self, std.NodeBlockD._Node* _Pnode, std.NodeCursorC* _Plist)
    {
        (*(long*)self) = ((long)(_Pnode));
        return self;
    }

    /// <summary>
    /// Puts the C-list node into a ListCursorH. This is the layout that ClearListCursor relies on
    /// when it passes a ListCursorC to usv.
    /// </summary>
    internal static unsafe std.ListCursorH* InitNodeCursorB
        (std.ListCursorH* self, std.NodeBlockC._Node* _Pnode, std.NodeListD* _Plist)
    {
        (*(long*)self) = ((long)(_Pnode));
        return self;
    }

    internal static unsafe ulong GetVectorSizeB
        (std.VectorC* self)
    {
        return unchecked(8UL);
    }

    /// <summary>
    /// Writes the E-list node into a ListCursorI, the type ClearListCursorB hands to uti.
    /// </summary>
    internal static unsafe std.ListCursorI* InitListCursorI
        (std.ListCursorI* self, std.NodeBlockE._Node* _Pnode, std.NodeListE* _Plist)
    {
        (*(long*)self) = ((long)(_Pnode));
        return self;
    }

    internal static unsafe ulong GetVectorSizeC
        (std.VectorD* self)
    {
        return unchecked(8UL);
    }

    internal static unsafe void FreeStringBufferG
        (std.StringBufferG* self, sbyte* _Ptr, ulong count)
    {
        delete(_Ptr);
    }

    internal static unsafe ulong GetStringBufferMaxSizeG
        (std.StringBufferG* self)
    {
        return unchecked(2305843009213693951UL);
    }

    internal static unsafe ulong GetHeapMaxSize
        (std.HeapD* self)
    {
        return unchecked(2305843009213693951UL);
    }

    /// <summary>
    /// Sets the cursor's node word; GetNodePointer reads back exactly this value.
    /// </summary>
    internal static unsafe std.NodeCursorD* InitNodeCursorC
        (std.NodeCursorD* self, std.NodeBlockF._Node* _Pnode, std.NodeListF* _Plist)
    {
        (*(long*)self) = ((long)(_Pnode));
        return self;
    }

    internal static unsafe ulong GetDoubleSize
        (std.ThreadBlock* self)
    {
        return unchecked(8UL);
    }

    internal static unsafe void FreeStringBufferH
        (std.StringBufferH* self, sbyte* _Ptr, ulong count)
    {
        delete(_Ptr);
    }

    internal static unsafe ulong GetStringBufferMaxSizeH
        (std.StringBufferH* self)
    {
        return unchecked(2305843009213693951UL);
    }

    /// <summary>
    /// Returns the G-list node address retyped as a pointer to its first field.
    /// </summary>
    internal static unsafe std.NodeBlockG._Node** VectorNodeAddressB
        (std.NodeBlockG._Node* _Pnode)
    {
        return ((std.NodeBlockG._Node**)(_Pnode));
    }

    internal static unsafe std.CursorM* InitCursorE
        (std.CursorM* self, std.CursorC._Node* _Pnode, std.CursorB* _Plist)
    {
        (*(long*)self) = ((long)(_Pnode));
        return self;
    }

    internal static unsafe ulong GetVectorSizeD
        (std.VectorG* self)
    {
        return unchecked(8UL);
    }

    internal static unsafe void FreeStringBufferI
        (std.StringBufferI* self, sbyte* _Ptr, ulong count)
    {
        delete(_Ptr);
    }

    internal static unsafe ulong GetStringBufferMaxSizeI
        (std.StringBufferI* self)
    {
        return unchecked(2305843009213693951UL);
    }

    internal static unsafe std.CursorO* InitCursorF
        (std.CursorO* self, std.CursorJ._Node* _Pnode, std.CursorH* _Plist)
    {
        (*(long*)self) = ((long)(_Pnode));
        return self;
    }

    internal static unsafe std.CursorN* InitCursorG
        (std.CursorN* self, std.CursorK._Node* _Pnode, std.CursorI* _Plist)
    {
        (*(long*)self) = ((long)(_Pnode));
        return self;
    }

    internal static unsafe std.NodeCursorA._Node** NodeAddress
        (std.NodeCursorA._Node* _Pnode)
    {
        return ((std.NodeCursorA._Node**)(_Pnode));
    }

    /// <summary>
    /// Passes self to uyn as a NodeVectorB* at the same address. InitNodeCursorD fills a
    /// NodeVectorB with the same node type, so both views share the first word.
    /// </summary>
    internal static unsafe std.NodeVectorA* ClearNodeCursor
        (std.NodeVectorA* self)
    {
        uyn(((std.NodeVectorB*)(self)));
        return self;
    }

    internal static unsafe std.NodeVectorB* InitNodeCursorD
        (std.NodeVectorB* self, std.NodeCursorA._Node* _Pnode, std.NodeCursorB* _Plist)
    {
        (*(long*)self) = ((long)(_Pnode));
        return self;
    }

    internal static unsafe ulong GetFaceVectorSize
        (std.VectorH* self)
    {
        return unchecked(8UL);
    }

    internal static unsafe void FreeBufferE
        (BufferD* self, sbyte* _P, ulong count)
    {
        delete(_P);
    }

    internal static unsafe ulong GetVectorSizeE
        (std.VectorF* self)
    {
        return unchecked(8UL);
    }

    internal static unsafe void FreeStringBufferJ
        (std.StringBufferJ* self, sbyte* _Ptr, ulong count)
    {
        delete(_Ptr);
    }

    internal static unsafe ulong GetStringBufferMaxSizeJ
        (std.StringBufferJ* self)
    {
        return unchecked(2305843009213693951UL);
    }

    /// <summary>
    /// True on different addresses; EqualsFaceVectorE compares FaceVectorA the other way round.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool EqualsFaceVectorB
        (std.FaceVectorA* self, std.FaceVectorA* _Right)
    {
        return !((byte)((*(long*)self) == (*(long*)_Right) ? 1 : 0) != 0);
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool EqualsFaceVectorC
        (std.FaceVectorB* self, std.FaceVectorB* _Right)
    {
        return !((byte)((*(long*)self) == (*(long*)_Right) ? 1 : 0) != 0);
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool EqualsFaceVectorD
        (std.FaceVectorC* self, std.FaceVectorC* _Right)
    {
        return !((byte)((*(long*)self) == (*(long*)_Right) ? 1 : 0) != 0);
    }

    /// <summary>
    /// Stores the CONSTRAINT address as the vector position. EqualsConstraintVector and
    /// EqualsFaceVector compare this word.
    /// </summary>
    internal static unsafe std.ConstraintVectorA* InitConstraintVectorB
        (std.ConstraintVectorA* self, CONSTRAINT* _Parg, std._Container_base0* _Pvector)
    {
        (*(long*)self) = ((long)(_Parg));
        return self;
    }

    /// <summary>
    /// True when both hold the same address; for example, 0x20 and 0x20 give true. This is the
    /// opposite of EqualsFaceVector on the same type.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool EqualsConstraintVector
        (std.ConstraintVectorA* self, std.ConstraintVectorA* _Right)
    {
        return ((*(long*)self) == (*(long*)_Right) ? 1 : 0) != 0;
    }

    internal static unsafe std.PointVectorA* InitListCursorJ
        (std.PointVectorA* self, std.NodeBlockG._Node* _Pnode, std.ListNodeListC* _Plist)
    {
        (*(long*)self) = ((long)(_Pnode));
        return self;
    }

    /// <summary>
    /// True when the stored addresses differ.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool EqualsListCursorB
        (std.PointVectorA* self, std.PointVectorA* _Right)
    {
        return !((byte)((*(long*)self) == (*(long*)_Right) ? 1 : 0) != 0);
    }

    /// <summary>
    /// Stores the address of a DcmGeometry* slot and drops _Pvector.
    /// </summary>
    internal static unsafe std.GeometryVector* InitGeometryVector
        (std.GeometryVector* self, CMDCM2Solver.DcmGeometry** _Parg, std._Container_base0* _Pvector)
    {
        (*(long*)self) = ((long)(_Parg));
        return self;
    }

    internal static unsafe std.DimensionVector* InitDimensionVector
        (std.DimensionVector* self, CMDCM2Solver.DcmDimension** _Parg, std._Container_base0* _Pvector)
    {
        (*(long*)self) = ((long)(_Parg));
        return self;
    }

    /// <summary>
    /// Records the ItemHandleA address; NotEqualsVectorD and EqualsVectorE compare it.
    /// </summary>
    internal static unsafe std.ConstraintVectorB* InitItemVector
        (std.ConstraintVectorB* self, ItemHandleA* _Parg, std._Container_base0* _Pvector)
    {
        (*(long*)self) = ((long)(_Parg));
        return self;
    }

    internal static unsafe std.HoleVector* InitHoleVector
        (std.HoleVector* self, NativeHandleSlot* _Parg, std._Container_base0* _Pvector)
    {
        (*(long*)self) = ((long)(_Parg));
        return self;
    }

    /// <summary>
    /// Sets the item cursor's start address, which GetItemPointer and AdvanceItemPointer then read
    /// and step.
    /// </summary>
    internal static unsafe std.DoubleCursorB* InitDoubleCursorB
        (std.DoubleCursorB* self, NativeLayout.ItemPointer* _Parg, std._Container_base0* _Pvector)
    {
        (*(long*)self) = ((long)(_Parg));
        return self;
    }

    /// <summary>
    /// Returns the current item address of a DoubleVectorA.
    /// </summary>
    internal static unsafe NativeLayout.ItemPointer* GetItemPointerB
        (std.DoubleVectorA* self)
    {
        return (NativeLayout.ItemPointer*)(*(long*)self);
    }

    /// <summary>
    /// Moves the position forward 8 bytes without any bound check.
    /// </summary>
    internal static unsafe std.DoubleVectorA* AdvanceItemPointerB
        (std.DoubleVectorA* self)
    {
        (*(long*)self) = ((*(long*)self) + 8L);
        return self;
    }

    /// <summary>
    /// True only when both positions hold the same address.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool EqualsDoubleCursorA
        (std.DoubleVectorA* self, std.DoubleVectorA* _Right)
    {
        return ((*(long*)self) == (*(long*)_Right) ? 1 : 0) != 0;
    }

    /// <summary>
    /// Stores the start address of a double array in the cursor; GetDoublePointer and
    /// AdvanceDoubleCursor walk from here.
    /// </summary>
    internal static unsafe std.DoubleCursor* InitDoubleCursorC
        (std.DoubleCursor* self, double* _Parg, std._Container_base0* _Pvector)
    {
        (*(long*)self) = ((long)(_Parg));
        return self;
    }

    /// <summary>
    /// Reads the current double* from the alternate cursor's first word.
    /// </summary>
    internal static unsafe double* GetDoublePointerB
        (std.DoubleCursorAlt* self)
    {
        return (double*)(*(long*)self);
    }

    /// <summary>
    /// Advances the alternate cursor by one double, 8 bytes.
    /// </summary>
    internal static unsafe std.DoubleCursorAlt* AdvanceDoubleCursorB
        (std.DoubleCursorAlt* self)
    {
        (*(long*)self) = ((*(long*)self) + 8L);
        return self;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool EqualsDoubleCursorB
        (std.DoubleCursorAlt* self, std.DoubleCursorAlt* _Right)
    {
        // True only when the two positions are the same address.
        return ((*(long*)self) == (*(long*)_Right) ? 1 : 0) != 0;
    }

    internal static unsafe ulong GetHeapMaxSizeB
        (std.HeapA* self)
    {
        return unchecked(2305843009213693951UL);
    }

    internal static unsafe ulong GetHeapMaxSizeC
        (std.HeapB* self)
    {
        return unchecked(2305843009213693951UL);
    }

    internal static unsafe ulong GetBufferMaxSize
        (BufferA* self)
    {
        return unchecked(2305843009213693951UL);
    }

    internal static unsafe ulong GetBufferMaxSizeB
        (BufferB* self)
    {
        return unchecked(2305843009213693951UL);
    }

    /// <summary>
    /// Returns self without storing _Parg; the comparer passed by value is dropped when the method
    /// returns.
    /// </summary>
    internal static unsafe std.ComparerHolder* InitComparerHolder
        (std.ComparerHolder* self, FTCA.ASMVectorComparer _Parg)
    {
        return self;
    }

    internal static unsafe std.ComparatorA* InitComparatorA
        (std.ComparatorA* self, std.Allocator _Parg)
    {
        return self;
    }

    /// <summary>
    /// Hands self to uyz as a ListCursorE* at the same address; InitMapCursorB writes A-list nodes
    /// into ListCursorE in the same first-word layout.
    /// </summary>
    internal static unsafe std.ListCursorA* ClearFilletCursor
        (std.ListCursorA* self)
    {
        uyz(((std.ListCursorE*)(self)));
        return self;
    }

    internal static unsafe std.ComparatorB* InitComparatorB
        (std.ComparatorB* self, std.Allocator _Parg)
    {
        return self;
    }

    /// <summary>
    /// Returns the B-list node address stored by InitListCursorH.
    /// </summary>
    internal static unsafe std.NodeBlockB._Node* GetNodeHead
        (std.ListCursorF* self)
    {
        return (std.NodeBlockB._Node*)(*(long*)self);
    }

    internal static unsafe ulong GetVectorSizeF
        (std.VectorA* self)
    {
        return unchecked(8UL);
    }

    /// <summary>
    /// Deletes the wide-character block at exactly _Ptr; count is ignored.
    /// </summary>
    internal static unsafe void FreeWideBuffer
        (std.WideBufferC* self, sbyte* _Ptr, ulong count)
    {
        delete(_Ptr);
    }

    internal static unsafe std.DoubleComparer* InitDoubleComparer
        (std.DoubleComparer* self, doubleLess _Parg)
    {
        return self;
    }

    internal static unsafe std.ComparatorC* InitComparatorC
        (std.ComparatorC* self, std.ComparisonKey _Parg)
    {
        return self;
    }

    internal static unsafe ulong GetHeapMaxSizeD
        (std.HeapC* self)
    {
        return unchecked(2305843009213693951UL);
    }

    internal static unsafe std.ComparatorD* InitComparatorD
        (std.ComparatorD* self, std.KeyComparer _Parg)
    {
        return self;
    }

    internal static unsafe std.ComparatorE* InitComparatorE
        (std.ComparatorE* self, std.ComparisonKey _Parg)
    {
        return self;
    }

    /// <summary>
    /// True when the addresses match; EqualsFaceVectorB on FaceVectorA returns the reverse.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool EqualsFaceVectorE
        (std.FaceVectorA* self, std.FaceVectorA* _Right)
    {
        return ((*(long*)self) == (*(long*)_Right) ? 1 : 0) != 0;
    }

    /// <summary>
    /// True when equal; EqualsFaceVectorC on FaceVectorB is its negation.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool EqualsFaceVectorF
        (std.FaceVectorB* self, std.FaceVectorB* _Right)
    {
        return ((*(long*)self) == (*(long*)_Right) ? 1 : 0) != 0;
    }

    /// <summary>
    /// True when equal; EqualsFaceVectorD on FaceVectorC is its negation.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool EqualsFaceVectorG
        (std.FaceVectorC* self, std.FaceVectorC* _Right)
    {
        return ((*(long*)self) == (*(long*)_Right) ? 1 : 0) != 0;
    }

    internal static unsafe void SwapFaceVector
        (std.ConstraintVectorA* self, std.ConstraintVectorA* other)
    {
    }

    /// <summary>
    /// Reinterprets self as a ListCursorJ* and passes it to uzg; InitCursorH writes the same G-list
    /// node word into that type.
    /// </summary>
    internal static unsafe std.PointVectorA* ClearFilletVector
        (std.PointVectorA* self)
    {
        uzg(((std.ListCursorJ*)(self)));
        return self;
    }

    internal static unsafe std.ListCursorJ* InitCursorH
        (std.ListCursorJ* self, std.NodeBlockG._Node* _Pnode, std.ListNodeListC* _Plist)
    {
        (*(long*)self) = ((long)(_Pnode));
        return self;
    }

    /// <summary>
    /// True when the ConstraintVectorB positions differ, the inverse of EqualsVectorE.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool NotEqualsVectorD
        (std.ConstraintVectorB* self, std.ConstraintVectorB* _Right)
    {
        return !((byte)((*(long*)self) == (*(long*)_Right) ? 1 : 0) != 0);
    }

    /// <summary>
    /// Stores the ItemPointer address as the vector's position.
    /// </summary>
    internal static unsafe std.DoubleVectorA* InitFilletVector
        (std.DoubleVectorA* self, NativeLayout.ItemPointer* _Parg, std._Container_base0* _Pvector)
    {
        (*(long*)self) = ((long)(_Parg));
        return self;
    }

    internal static unsafe void SwapDoubleVector
        (std.DoubleVectorA* self, std.DoubleVectorA* other)
    {
    }

    /// <summary>
    /// Sets the alternate double cursor's position to _Parg.
    /// </summary>
    internal static unsafe std.DoubleCursorAlt* InitDoubleVector
        (std.DoubleCursorAlt* self, double* _Parg, std._Container_base0* _Pvector)
    {
        (*(long*)self) = ((long)(_Parg));
        return self;
    }

    internal static unsafe void SwapDoubleCursor
        (std.DoubleCursorAlt* self, std.DoubleCursorAlt* other)
    {
    }

    /// <summary>
    /// Copies the VectorC's first word into cursor. FreeVectorB treats that word as a pointer 8
    /// bytes into its allocation, so the cursor starts at the stored pointer. GetFilletPointer and
    /// AdvanceFilletCursor then walk from there.
    /// </summary>
    internal static unsafe std.FilletCursor* CopyVectorToCursor
        (std.VectorC* self, std.FilletCursor* cursor)
    {
        (*(long*)cursor) = (*(long*)self);
        return cursor;
    }

    internal static unsafe void SwapVectorA
        (std.FaceVectorA* self, std.FaceVectorA* other)
    {
    }

    internal static unsafe void SwapVectorB
        (std.FaceVectorB* self, std.FaceVectorB* other)
    {
    }

    internal static unsafe void SwapVectorC
        (std.FaceVectorC* self, std.FaceVectorC* other)
    {
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool EqualsVectorE
        (std.ConstraintVectorB* self, std.ConstraintVectorB* _Right)
    {
        return ((*(long*)self) == (*(long*)_Right) ? 1 : 0) != 0;
    }

    /// <summary>
    /// Returns the current slot address; dereferencing it gives the edge pointer held in that slot.
    /// </summary>
    internal static unsafe FRFilletConstantRadiusEdge** GetFilletPointer
        (std.FilletCursor* self)
    {
        return (FRFilletConstantRadiusEdge**)(*(long*)self);
    }

    /// <summary>
    /// Moves to the next 8-byte pointer slot. A cursor at 0x5000 reaches 0x5018 after three calls.
    /// </summary>
    internal static unsafe std.FilletCursor* AdvanceFilletCursor
        (std.FilletCursor* self)
    {
        (*(long*)self) = ((*(long*)self) + 8L);
        return self;
    }

    /// <summary>
    /// True when the positions differ; EqualsFilletVector on the same type returns the reverse.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool NotEqualsFilletVector
        (std.FilletVectorA* self, std.FilletVectorA* _Right)
    {
        return !((byte)((*(long*)self) == (*(long*)_Right) ? 1 : 0) != 0);
    }

    internal static unsafe void SwapVectorD
        (std.ConstraintVectorB* self, std.ConstraintVectorB* other)
    {
    }

    internal static unsafe std.FilletCursor* InitFilletCursor
        (std.FilletCursor* self, FRFilletConstantRadiusEdge** _Parg, std._Container_base0* _Pvector)
    {
        (*(long*)self) = ((long)(_Parg));
        return self;
    }

    /// <summary>
    /// Reads the current slot address of a FilletVectorA.
    /// </summary>
    internal static unsafe FRFilletConstantRadiusEdge** GetFilletVectorPointer
        (std.FilletVectorA* self)
    {
        return (FRFilletConstantRadiusEdge**)(*(long*)self);
    }

    /// <summary>
    /// Steps the FilletVectorA one 8-byte slot forward, with no bound check.
    /// </summary>
    internal static unsafe std.FilletVectorA* AdvanceFilletVector
        (std.FilletVectorA* self)
    {
        (*(long*)self) = ((*(long*)self) + 8L);
        return self;
    }

    /// <summary>
    /// True only for identical positions.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool EqualsFilletVector
        (std.FilletVectorA* self, std.FilletVectorA* _Right)
    {
        return ((*(long*)self) == (*(long*)_Right) ? 1 : 0) != 0;
    }

    /// <summary>
    /// Stores the slot address as the position; _Pvector is ignored.
    /// </summary>
    internal static unsafe std.FilletVectorA* InitFilletVectorB
        (std.FilletVectorA* self, FRFilletConstantRadiusEdge** _Parg, std._Container_base0* _Pvector)
    {
        (*(long*)self) = ((long)(_Parg));
        return self;
    }

    internal static unsafe void SwapFilletVector
        (std.FilletVectorA* self, std.FilletVectorA* other)
    {
    }

    /// <summary>
    /// vss runs first, on self viewed as a ListNodeListA* and with _Val. Its result, result and the
    /// flag false then go to vlq. The same result pointer the caller supplied is returned once vlq
    /// has run.
    /// </summary>
    internal static unsafe std.MapResult* CopyToCursorWithFlags
        (std.MapTree* self, std.MapResult* result, std.ValueHandle* _Val)
    {
        vlq(self, result, vss(((std.ListNodeListA*)(self)), _Val), false);
        return result;
    }

    /// <summary>
    /// Zeroes the handle's first word, then fills it through vsv from the given feature. A failing
    /// HRESULT is raised through _com_issue_error, except one specific code, which returns self
    /// normally.
    /// </summary>
    internal static unsafe ExtrudeFeatureSlot* CreateObjectHandle
        (ExtrudeFeatureSlot* self, InvTlb.PartFeature* feature)
    {
        (*(long*)self) = 0L;
        int hr;
        // The handle word is already zero when vsv is entered, so vsv starts from an empty handle.
        hr = vsv(self, feature);
        // HRESULTs below zero mean failure. Every negative value except -2147467262 goes to
        // _com_issue_error, while that one value and all non-negative results let the method
        // return self.
        if ((hr < 0) && (hr != -2147467262))
            _com_issue_error(hr);
        return self;
    }

    /// <summary>
    /// Same steps as CreateObjectHandle, but for a face: the first word is zeroed, vsx fills the
    /// handle, and any negative HRESULT except the same one tolerated value is raised through
    /// _com_issue_error.
    /// </summary>
    internal static unsafe FaceHandle* CreateFaceHandle
        (FaceHandle* self, InvTlb.Face* face)
    {
        (*(long*)self) = 0L;
        int hr;
        hr = vsx(self, face);
        if ((hr < 0) && (hr != -2147467262))
            _com_issue_error(hr);
        return self;
    }
}
