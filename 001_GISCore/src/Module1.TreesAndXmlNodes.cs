/*
 * Unsafe helpers over native trees, lists, allocators and iterators, plus a few GIS objects. Each
 * method either reinterprets a pointer's first field, forwards to another routine, or returns one
 * of its arguments so that tag-selected call chains resolve. Iterator helpers build an iterator in
 * storage the caller provides, step it in place and compare by negating an equality test. Walk
 * helpers follow node links until a test on the next node yields nonzero. Release helpers are cast
 * chains that end in one native call, and delete helpers run cleanup first and free memory only
 * when bit 0 of flags is set. Tree path operations look a node up by path, then detach, rename or
 * delete it.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using NativeTypes;

internal partial class Module1
{
    /// <summary>
    /// Returns the tag pointer it was given, leaving both arguments as they are.
    /// </summary>
    internal static unsafe bidirectional_iterator_tag* UnwrapBidirectionalTag(bidirectional_iterator_tag* tag, bn.iterator* iterator)
    {
        return tag;
    }

    /// <summary>
    /// Moves where one step per unit. Offset 3 calls AdvanceMapIterator three times, -2 calls
    /// DecrementMapIterator twice, and 0 leaves it in place. The cost grows linearly with the size
    /// of offset. The caller must keep the move inside the sequence, because no bound is tested
    /// here.
    /// </summary>
    internal static unsafe void MoveIteratorByOffset(bn.iterator* where, int offset, bidirectional_iterator_tag tag)
    {
        while (0 < offset)
        {
            AdvanceMapIterator(where);
            offset--;
        }
        while (offset < 0)
        {
            DecrementMapIterator(where);
            offset++;
        }
    }

    /// <summary>
    /// Passes a default tag to the two-argument overload, which dereferences iterator once, so the
    /// result is the void** stored in it.
    /// </summary>
    internal static unsafe void** UnwrapCheckedIterator(void*** iterator)
    {
        return UnwrapCheckedIterator(iterator, default(_Unchanged_checked_iterator_base_type_tag));
    }

    internal static unsafe random_access_iterator_tag* UnwrapRandomAccessTag(random_access_iterator_tag* tag, void*** first, void*** last)
    {
        return tag;
    }

    /// <summary>
    /// Hands first, count and value to ahqc. The allocator and both tags only select this overload
    /// and are not passed on.
    /// </summary>
    internal static unsafe void CopyRangeChecked(void** first, ulong count, void** value, xm* allocator, _Scalar_ptr_iterator_tag scalarTag, _Range_checked_iterator_tag checkedTag)
    {
        ahqc(first, count, value);
    }

    /// <summary>
    /// Returns a default move tag whatever iterator points to.
    /// </summary>
    internal static unsafe _Undefined_move_tag UndefinedMoveTagDefault(void*** iterator)
    {
        return default(_Undefined_move_tag);
    }

    /// <summary>
    /// Reads the void** stored at iterator and returns it with no other change.
    /// </summary>
    internal static unsafe void** UnwrapCheckedIterator(void*** iterator, _Unchanged_checked_iterator_base_type_tag tag)
    {
        return *iterator;
    }

    /// <summary>
    /// Returns whatever ahpv yields for first, last, dest and allocator. The two tags are not
    /// forwarded.
    /// </summary>
    internal static unsafe void** CopyRangeUndefinedMove(void** first, void** last, void** dest, xm* allocator, _Undefined_move_tag moveTag, _Range_checked_iterator_tag checkedTag)
    {
        return ahpv(first, last, dest, allocator);
    }

    /// <summary>
    /// Returns the tag pointer unchanged, like UnwrapRandomAccessTag but with a single iterator
    /// argument.
    /// </summary>
    internal static unsafe random_access_iterator_tag* UnwrapRandomAccessIterTag(random_access_iterator_tag* tag, void*** iterator)
    {
        return tag;
    }

    /// <summary>
    /// Returns a default scalar-pointer tag for any inputs.
    /// </summary>
    internal static unsafe _Scalar_ptr_iterator_tag ScalarPtrTagDefault(NativeBlock26* iterator, void*** value)
    {
        return default(_Scalar_ptr_iterator_tag);
    }

    /// <summary>
    /// Returns ahqo's result for iterator. GetDifferentCheckedBaseDefault reaches this with a
    /// default tag.
    /// </summary>
    internal static unsafe void** GetDifferentCheckedBase(NativeBlock26* iterator, _Different_checked_iterator_base_type_tag tag)
    {
        return ahqo(iterator);
    }

    internal static unsafe void** GetDifferentCheckedBaseDefault(NativeBlock26* iterator)
    {
        return GetDifferentCheckedBase(iterator, default(_Different_checked_iterator_base_type_tag));
    }

    /// <summary>
    /// Clears the iterator base by reinterpreting the pointer as _Iterator_base_aux. It returns the
    /// same pointer so calls can be chained. ReleaseYmIterator reuses this through a cast, so ym
    /// must begin with the same layout.
    /// </summary>
    internal static unsafe yl* ReleaseIteratorAux(yl* iterator)
    {
        ClearIteratorBase((_Iterator_base_aux*)iterator);
        return iterator;
    }

    internal static unsafe ym* ReleaseYmIterator(ym* iterator)
    {
        ReleaseIteratorAux((yl*)iterator);
        return iterator;
    }

    /// <summary>
    /// Forwards count and a null hint to ahqx. The allocator argument only picks this overload.
    /// </summary>
    internal static unsafe xz._Node* AllocateYpNodes(yp* allocator, ulong count)
    {
        return ahqx(count, null);
    }

    /// <summary>
    /// Gets an 8-byte slot, one 64-bit pointer, from AllocatePlaced at ptr. It copies *value into
    /// that slot only when the slot is non-null, so a null result leaves nothing written.
    /// </summary>
    internal static unsafe void ConstructNodePointer(xz._Node** ptr, xz._Node** value)
    {
        xz._Node** target = (xz._Node**)AllocatePlaced(8ul, ptr);
        if (target != null)
        {
            *target = *value;
        }
    }

    /// <summary>
    /// Ignores the allocator and constructs the link exactly as ConstructNodePointer does.
    /// </summary>
    internal static unsafe void ConstructNodeLink(yq* allocator, xz._Node** ptr, xz._Node** value)
    {
        ConstructNodePointer(ptr, value);
    }

    /// <summary>
    /// Returns first unchanged without reading second. ForwardFirstYp and ForwardFirstYq below
    /// behave the same for their types.
    /// </summary>
    internal static unsafe AllocatorRef* ForwardFirstEgYa(AllocatorRef* first, ya* second)
    {
        return first;
    }

    internal static unsafe yp* ForwardFirstYp(yp* first, ya* second)
    {
        return first;
    }

    internal static unsafe yq* ForwardFirstYq(yq* first, ya* second)
    {
        return first;
    }

    /// <summary>
    /// Nothing is read from source. The call only returns target, so it can stand where an
    /// assignment result is expected.
    /// </summary>
    [SpecialName]
    internal static unsafe ya* AssignYaOperator(ya* target, ya* source)
    {
        return target;
    }

    /// <summary>
    /// Same pattern as AllocateYpNodes for the other node type: count and a null hint go to ahrl.
    /// </summary>
    internal static unsafe xr._Node* AllocateXrNodes(yu* allocator, ulong count)
    {
        return ahrl(count, null);
    }

    /// <summary>
    /// Same guarded placement write as ConstructNodePointer. *value is stored only when
    /// AllocatePlaced returns a non-null slot.
    /// </summary>
    internal static unsafe void ConstructXrNodePointer(xr._Node** ptr, xr._Node** value)
    {
        xr._Node** target = (xr._Node**)AllocatePlaced(8ul, ptr);
        if (target != null)
        {
            *target = *value;
        }
    }

    internal static unsafe void ConstructXrNodeLink(yv* allocator, xr._Node** ptr, xr._Node** value)
    {
        ConstructXrNodePointer(ptr, value);
    }

    /// <summary>
    /// Returns first unchanged. ForwardFirstYu and ForwardFirstYv follow the same rule.
    /// </summary>
    internal static unsafe AllocatorRef* ForwardFirstEgXs(AllocatorRef* first, xs* second)
    {
        return first;
    }

    internal static unsafe yu* ForwardFirstYu(yu* first, xs* second)
    {
        return first;
    }

    internal static unsafe yv* ForwardFirstYv(yv* first, xs* second)
    {
        return first;
    }

    [SpecialName]
    internal static unsafe xs* AssignXsOperator(xs* target, xs* source)
    {
        return target;
    }

    /// <summary>
    /// maxCount is nonzero, so the comparison always picks it. Every allocator therefore gets that
    /// same constant back.
    /// </summary>
    internal static unsafe ulong GetMaxAllocationSize(xm* allocator)
    {
        ulong maxCount = 2305843009213693951ul;
        return 0ul < maxCount ? maxCount : 1ul;
    }

    /// <summary>
    /// Forwards count with a null hint to ahsc.
    /// </summary>
    internal static unsafe void** AllocateVoidPtrBlock(xm* allocator, ulong count)
    {
        return ahsc(count, null);
    }

    internal static unsafe AllocatorRef* ForwardFirstEgXm(AllocatorRef* first, xm* second)
    {
        return first;
    }

    [SpecialName]
    internal static unsafe xm* AssignXmOperator(xm* target, xm* source)
    {
        return target;
    }

    /// <summary>
    /// End of the chain ReleaseYtAux, ReleaseYsAux, ReleaseXzAux, ReleaseYkAux. Each step only
    /// casts, so all four reach ahsj with the same address.
    /// </summary>
    internal static unsafe void ReleaseYkAux(yk* value)
    {
        ahsj((yr*)value);
    }

    internal static unsafe void ReleaseXzAux(xz* value)
    {
        ReleaseYkAux((yk*)value);
    }

    internal static unsafe void ReleaseYsAux(ys* value)
    {
        ReleaseXzAux((xz*)value);
    }

    internal static unsafe void ReleaseYtAux(yt* value)
    {
        ReleaseYsAux((ys*)value);
    }

    /// <summary>
    /// Returns the negation of ahsq, so two iterators are unequal exactly when ahsq reports false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool NotEqualBoConst(bo.const_iterator* left, bo.const_iterator* right)
    {
        return !ahsq(left, right);
    }

    /// <summary>
    /// From node, repeatedly moves to the node ahtr links to, for as long as ahtd on that linked
    /// node reads zero. It returns the last node before the first linked node that reads nonzero.
    /// node must be non-null, and the chain must reach such a node, because nothing here tests for
    /// null.
    /// </summary>
    internal static unsafe xz._Node* FindLeftmostNode(xz._Node* node)
    {
        while (*ahtd(*ahtr(node)) == 0)
        {
            node = *ahtr(node);
        }
        return node;
    }

    /// <summary>
    /// Empty body, so DestroyYpNode does nothing. Memory is released separately by
    /// DeallocateYpNode.
    /// </summary>
    internal static unsafe void DestroyNodeNoOp(xz._Node* ptr)
    {
    }

    internal static unsafe void DestroyYpNode(yp* allocator, xz._Node* ptr)
    {
        DestroyNodeNoOp(ptr);
    }

    /// <summary>
    /// Same walk as FindLeftmostNode, but it follows the pointer stored at the start of each node,
    /// read through NodeAsLinkPtr.
    /// </summary>
    internal static unsafe xz._Node* FindRightmostNode(xz._Node* node)
    {
        while (*ahtd(*NodeAsLinkPtr(node)) == 0)
        {
            node = *NodeAsLinkPtr(node);
        }
        return node;
    }

    /// <summary>
    /// Steps the iterator in place through ahte and returns the same pointer, in prefix-increment
    /// style.
    /// </summary>
    internal static unsafe bo.const_iterator* IncrementBoConstIterator(bo.const_iterator* iterator)
    {
        ahte(iterator);
        return iterator;
    }

    /// <summary>
    /// Same clearing as ReleaseIteratorAux for this layout. ReleaseZcAux reaches it through a cast.
    /// </summary>
    internal static unsafe LongValue03* ReleaseZbAux(LongValue03* value)
    {
        ClearIteratorBase((_Iterator_base_aux*)value);
        return value;
    }

    internal static unsafe zc* ReleaseZcAux(zc* value)
    {
        ReleaseZbAux((LongValue03*)value);
        return value;
    }

    /// <summary>
    /// Initialises the caller's iterator storage by treating it as a const_iterator and passing it
    /// to ahop with node and list. It then returns that storage.
    /// </summary>
    internal static unsafe bo.iterator* ConstructBoIteratorAt(bo.iterator* iterator, xz._Node* node, bo* list)
    {
        ahop((bo.const_iterator*)iterator, node, list);
        return iterator;
    }

    /// <summary>
    /// Builds the iterator in result from the node pointer read through ahtl(list). The caller owns
    /// result.
    /// </summary>
    internal static unsafe bo.iterator* BeginBoIterator(bo* list, bo.iterator* result)
    {
        ConstructBoIteratorAt(result, *ahtl(list), list);
        return result;
    }

    /// <summary>
    /// Reinterprets node as a pointer to its own first field. *NodeAsLinkPtr(node) is therefore the
    /// node pointer stored at offset 0.
    /// </summary>
    internal static unsafe xz._Node** NodeAsLinkPtr(xz._Node* node)
    {
        return (xz._Node**)node;
    }

    /// <summary>
    /// Empty body: destroying a link slot through DestroyYqNodeLink has no effect.
    /// </summary>
    internal static unsafe void DestroyNodeLinkNoOp(xz._Node** ptr)
    {
    }

    internal static unsafe void DestroyYqNodeLink(yq* allocator, xz._Node** ptr)
    {
        DestroyNodeLinkNoOp(ptr);
    }

    /// <summary>
    /// Ignores count and frees ptr with a single delete.
    /// </summary>
    internal static unsafe void DeallocateYpNode(yp* allocator, xz._Node* ptr, ulong count)
    {
        delete(ptr);
    }

    /// <summary>
    /// Reinterprets the list as bo and hands it to ahtu.
    /// </summary>
    internal static unsafe void ReleaseXiList(xi* list)
    {
        ahtu((bo*)list);
    }

    /// <summary>
    /// End of the chain ReleaseYyAux, ReleaseYxAux, ReleaseXrAux, ReleaseYiAux. Every step only
    /// casts, so ahtw receives the original address.
    /// </summary>
    internal static unsafe void ReleaseYiAux(yi* value)
    {
        ahtw((yw*)value);
    }

    internal static unsafe void ReleaseXrAux(xr* value)
    {
        ReleaseYiAux((yi*)value);
    }

    internal static unsafe void ReleaseYxAux(yx* value)
    {
        ReleaseXrAux((xr*)value);
    }

    internal static unsafe void ReleaseYyAux(yy* value)
    {
        ReleaseYxAux((yx*)value);
    }

    /// <summary>
    /// Unequal exactly when ahud reports the two iterators equal as false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool NotEqualBnConst(bn.const_iterator* left, bn.const_iterator* right)
    {
        return !ahud(left, right);
    }

    /// <summary>
    /// Same walk as FindLeftmostNode, using ahvg for the link and ahut for the stop test. The same
    /// non-null precondition applies.
    /// </summary>
    internal static unsafe xr._Node* FindLeftmostXrNode(xr._Node* node)
    {
        while (*ahut(*ahvg(node)) == 0)
        {
            node = *ahvg(node);
        }
        return node;
    }

    /// <summary>
    /// Runs ahun on node first, then deletes it only if bit 0 of flags is set. Flags 1 cleans up
    /// and frees; flags 0 cleans up and keeps the memory. The input pointer is returned either way,
    /// so after a free it must not be dereferenced.
    /// </summary>
    internal static unsafe void* DeleteXrNodeFlags(xr._Node* node, uint flags)
    {
        ahun(node);
        if ((flags & 1u) != 0u)
        {
            delete(node);
        }
        return node;
    }

    /// <summary>
    /// Passes flags 0, so the node is cleaned up but its memory stays allocated until
    /// DeallocateYuNode frees it.
    /// </summary>
    internal static unsafe void DestroyXrNode(xr._Node* ptr)
    {
        DeleteXrNodeFlags(ptr, 0u);
    }

    internal static unsafe void DestroyYuNode(yu* allocator, xr._Node* ptr)
    {
        DestroyXrNode(ptr);
    }

    /// <summary>
    /// Rightmost counterpart of FindLeftmostXrNode. It follows the pointer at each node's start,
    /// read through XrNodeAsLinkPtr.
    /// </summary>
    internal static unsafe xr._Node* FindRightmostXrNode(xr._Node* node)
    {
        while (*ahut(*XrNodeAsLinkPtr(node)) == 0)
        {
            node = *XrNodeAsLinkPtr(node);
        }
        return node;
    }

    /// <summary>
    /// Steps the iterator in place through ahuu and returns it for chaining.
    /// </summary>
    internal static unsafe bn.const_iterator* IncrementBnConstIterator(bn.const_iterator* iterator)
    {
        ahuu(iterator);
        return iterator;
    }

    /// <summary>
    /// Same base clearing as ReleaseIteratorAux. ReleaseZeAux routes through it by cast.
    /// </summary>
    internal static unsafe LongValue02* ReleaseZdAux(LongValue02* value)
    {
        ClearIteratorBase((_Iterator_base_aux*)value);
        return value;
    }

    internal static unsafe ze* ReleaseZeAux(ze* value)
    {
        ReleaseZdAux((LongValue02*)value);
        return value;
    }

    /// <summary>
    /// Fills the caller's iterator storage through ahom, treating it as a const_iterator.
    /// </summary>
    internal static unsafe bn.iterator* ConstructBnIteratorAt(bn.iterator* iterator, xr._Node* node, bn* list)
    {
        ahom((bn.const_iterator*)iterator, node, list);
        return iterator;
    }

    /// <summary>
    /// Starts from the node pointer read through ahva(list) and builds the iterator in result.
    /// </summary>
    internal static unsafe bn.iterator* BeginBnIterator(bn* list, bn.iterator* result)
    {
        ConstructBnIteratorAt(result, *ahva(list), list);
        return result;
    }

    internal static unsafe xr._Node** XrNodeAsLinkPtr(xr._Node* node)
    {
        return (xr._Node**)node;
    }

    /// <summary>
    /// Empty body, so DestroyYvNodeLink leaves the slot untouched.
    /// </summary>
    internal static unsafe void DestroyXrNodeLinkNoOp(xr._Node** ptr)
    {
    }

    internal static unsafe void DestroyYvNodeLink(yv* allocator, xr._Node** ptr)
    {
        DestroyXrNodeLinkNoOp(ptr);
    }

    /// <summary>
    /// Frees the node with one delete whatever count says.
    /// </summary>
    internal static unsafe void DeallocateYuNode(yu* allocator, xr._Node* ptr, ulong count)
    {
        delete(ptr);
    }

    internal static unsafe void ReleaseXhAux(xh* value)
    {
        ahvj((bn*)value);
    }

    internal static unsafe void ReleaseZaAux(za* value)
    {
        ahvm((yz*)value);
    }

    /// <summary>
    /// Empty body: no range of scalar pointers gets any per-element work.
    /// </summary>
    internal static unsafe void DeallocateScalarRange(void** first, void** last, xm* allocator, _Scalar_ptr_iterator_tag tag)
    {
    }

    internal static unsafe _Scalar_ptr_iterator_tag ScalarPtrTagPair(void*** first, void*** second)
    {
        return default(_Scalar_ptr_iterator_tag);
    }

    /// <summary>
    /// Frees the block with one delete and ignores count.
    /// </summary>
    internal static unsafe void DeallocateVoidPtr(xm* allocator, void** ptr, ulong count)
    {
        delete(ptr);
    }

    /// <summary>
    /// Reads the first 4 bytes of the coordinate system as an int. SetGeoCoorSysValue writes that
    /// same slot, so a set followed by a get returns the value set.
    /// </summary>
    internal static unsafe int GetGeoCoorSysValue(PriveRo.Syvotro.Core.GISCore.GeoCoorSys* coordinateSystem)
    {
        return *(int*)coordinateSystem;
    }

    internal static unsafe void SetGeoCoorSysValue(PriveRo.Syvotro.Core.GISCore.GeoCoorSys* coordinateSystem, int value)
    {
        *(int*)coordinateSystem = value;
    }

    /// <summary>
    /// A null pointer is skipped. Otherwise adcu gets flag 1, the same bit the Delete* helpers here
    /// test before freeing memory.
    /// </summary>
    internal static unsafe void DisposeGeoCoorSys(PriveRo.Syvotro.Core.GISCore.GeoCoorSys* cs)
    {
        if (cs != null)
        {
            adcu(cs, 1u);
        }
    }

    /// <summary>
    /// The graticule's first field holds an ACObjectCollection pointer. The count, getter, add and
    /// clear helpers all go through it, so it must be set before any of them runs. The count comes
    /// from addh.
    /// </summary>
    internal static unsafe int GetGraticuleCount(PriveRo.Syvotro.Core.GISCore.Graticule* graticule)
    {
        return addh(*(PriveRo.Syvotro.Core.GISCore.ACObjectCollection**)graticule);
    }

    internal static unsafe PriveRo.Syvotro.Core.GISCore.ACObjectCollection* GetGraticuleCollection(PriveRo.Syvotro.Core.GISCore.Graticule* graticule)
    {
        return *(PriveRo.Syvotro.Core.GISCore.ACObjectCollection**)graticule;
    }

    /// <summary>
    /// The line is cast to BaseObject before addc, which relies on LineZ beginning with the
    /// BaseObject layout.
    /// </summary>
    internal static unsafe void AddGraticuleObject(PriveRo.Syvotro.Core.GISCore.Graticule* graticule, PriveRo.Syvotro.Core.GISCore.LineZ* line)
    {
        addc(*(PriveRo.Syvotro.Core.GISCore.ACObjectCollection**)graticule, (PriveRo.Syvotro.Core.GISCore.BaseObject*)line);
    }

    /// <summary>
    /// Empties the collection through adcs. The graticule and its collection pointer stay in place.
    /// </summary>
    internal static unsafe void ClearGraticule(PriveRo.Syvotro.Core.GISCore.Graticule* graticule)
    {
        adcs(*(PriveRo.Syvotro.Core.GISCore.ACObjectCollection**)graticule);
    }

    /// <summary>
    /// Same flag rule as DeleteXrNodeFlags: aeje always runs, and delete only when bit 0 is set.
    /// </summary>
    internal static unsafe void* DeleteLine(PriveRo.Syvotro.Core.GISCore.Line* line, uint flags)
    {
        aeje(line);
        if ((flags & 1u) != 0u)
        {
            delete(line);
        }
        return line;
    }

    /// <summary>
    /// Every exception release below funnels here by casting, so ExceptionRelease sees the same
    /// address. XmlStorageException passes through ReleaseStorageException first.
    /// </summary>
    internal static unsafe void ReleaseExceptionBase(PriveRo.Syvotro.Core.GISCore.Exception* ex)
    {
        ExceptionRelease((exception*)ex);
    }

    internal static unsafe void ReleaseStorageException(PriveRo.Syvotro.Core.GISCore.Serializer.StorageException* exception)
    {
        ReleaseExceptionBase((PriveRo.Syvotro.Core.GISCore.Exception*)exception);
    }

    internal static unsafe void ReleaseMandatoryFieldException(PriveRo.Syvotro.Core.GISCore.Serializer.MondatoryFieldException* exception)
    {
        ReleaseExceptionBase((PriveRo.Syvotro.Core.GISCore.Exception*)exception);
    }

    internal static unsafe void ReleaseParseValueException(PriveRo.Syvotro.Core.GISCore.Serializer.ParseValueException* exception)
    {
        ReleaseExceptionBase((PriveRo.Syvotro.Core.GISCore.Exception*)exception);
    }

    internal static unsafe void ReleaseXmlStorageException(PriveRo.Syvotro.Core.GISCore.Xml.XmlStorageException* exception)
    {
        ReleaseStorageException((PriveRo.Syvotro.Core.GISCore.Serializer.StorageException*)exception);
    }

    /// <summary>
    /// Runs aibv on the record viewed as aft and returns the record pointer.
    /// </summary>
    internal static unsafe PriveRo.Syvotro.Core.GISCore.Serializer.Opaque48Record12* ReleaseSerializerAef(PriveRo.Syvotro.Core.GISCore.Serializer.Opaque48Record12* record)
    {
        aibv((aft*)record);
        return record;
    }

    internal static unsafe void ReleaseSerializerAefAux(PriveRo.Syvotro.Core.GISCore.Serializer.Opaque48Record12* record)
    {
        aibw((aft*)record);
    }

    /// <summary>
    /// Cleans up through aiad, then frees the node only when bit 0 of flags is set. It returns the
    /// original pointer.
    /// </summary>
    internal static unsafe void* DeleteTreeNode(PriveRo.Syvotro.Core.GISCore.HierarchyTree.TreeNode* node, uint flags)
    {
        aiad(node);
        if ((flags & 1u) != 0u)
        {
            delete(node);
        }
        return node;
    }

    /// <summary>
    /// Same flag rule, with aiby as the cleanup step.
    /// </summary>
    internal static unsafe void* DeleteAasNode(aas* node, uint flags)
    {
        aiby(node);
        if ((flags & 1u) != 0u)
        {
            delete(node);
        }
        return node;
    }

    /// <summary>
    /// Finds the node under root for path through aiak; no match means nothing happens. When aiav
    /// gives a non-null object for the node, that object and the node go to aiaj before
    /// DeleteTreeNode frees the node with flag 1. The order matters, because the node's memory is
    /// gone after the delete.
    /// </summary>
    internal static unsafe void RemoveTreeNodeByPath(PriveRo.Syvotro.Core.GISCore.HierarchyTree.TreeNode* root, ATL.Handle* path)
    {
        PriveRo.Syvotro.Core.GISCore.HierarchyTree.TreeNode* node = aiak(root, path);
        if (node != null)
        {
            if (aiav(node) != null)
            {
                aiaj(aiav(node), node);
            }
            DeleteTreeNode(node, 1u);
        }
    }

    /// <summary>
    /// The root pointer sits in the tree's first field. A null root makes this a no-op; otherwise
    /// the root is cleaned up and freed with flag 1.
    /// </summary>
    internal static unsafe void DeleteHierarchyRoot(PriveRo.Syvotro.Core.GISCore.HierarchyTree* tree)
    {
        PriveRo.Syvotro.Core.GISCore.HierarchyTree.TreeNode* root = *(PriveRo.Syvotro.Core.GISCore.HierarchyTree.TreeNode**)tree;
        if (root != null)
        {
            DeleteTreeNode(root, 1u);
        }
    }

    /// <summary>
    /// Reinterprets the value as aaw and passes it to aicp.
    /// </summary>
    internal static unsafe void ReleaseAeiAux(aei* value)
    {
        aicp((aaw*)value);
    }

    /// <summary>
    /// Searches from the root in the tree's first field. It returns aiaq's value for a found node
    /// and -1 when aiak finds nothing, so -1 is the not-found result.
    /// </summary>
    internal static unsafe int GetTreeNodeIndex(PriveRo.Syvotro.Core.GISCore.HierarchyTree* tree, ATL.Handle* path)
    {
        PriveRo.Syvotro.Core.GISCore.HierarchyTree.TreeNode* node = aiak(*(PriveRo.Syvotro.Core.GISCore.HierarchyTree.TreeNode**)tree, path);
        if (node != null)
        {
            return aiaq(node);
        }
        return -1;
    }

    /// <summary>
    /// A path with no match does nothing. A found node goes through aiax and is then freed by
    /// DeleteTreeNode with flag 1, rather than using the aiav and aiaj pair of
    /// RemoveTreeNodeByPath.
    /// </summary>
    internal static unsafe void DeleteNodeAtPath(PriveRo.Syvotro.Core.GISCore.HierarchyTree* tree, ATL.Handle* path)
    {
        PriveRo.Syvotro.Core.GISCore.HierarchyTree.TreeNode* node = aiak(*(PriveRo.Syvotro.Core.GISCore.HierarchyTree.TreeNode**)tree, path);
        if (node != null)
        {
            aiax(node);
            DeleteTreeNode(node, 1u);
        }
    }

    /// <summary>
    /// Applies newName through aiam only when the path resolves. A path with no match is ignored
    /// without any signal.
    /// </summary>
    internal static unsafe void RenameTreeNodeAtPath(PriveRo.Syvotro.Core.GISCore.HierarchyTree* tree, ATL.Handle* path, ATL.Handle* newName)
    {
        PriveRo.Syvotro.Core.GISCore.HierarchyTree.TreeNode* node = aiak(*(PriveRo.Syvotro.Core.GISCore.HierarchyTree.TreeNode**)tree, path);
        if (node != null)
        {
            aiam(node, newName);
        }
    }

    /// <summary>
    /// Returns the sbyte pointer stored in the buffer's first field.
    /// </summary>
    internal static unsafe sbyte* GetAemBuffer(ATL.aem* buffer)
    {
        return *(sbyte**)buffer;
    }

    /// <summary>
    /// Returns the node pointer that aier gives for the iterator viewed as aat.
    /// </summary>
    internal static unsafe PriveRo.Syvotro.Core.GISCore.HierarchyTree.TreeNode** GetAauNodes(aas.aau* iterator)
    {
        return aier((aas.aat*)iterator);
    }

    /// <summary>
    /// Runs aies on the iterator and returns the same pointer.
    /// </summary>
    internal static unsafe aas.aau* ReleaseAauIterator(aas.aau* iterator)
    {
        aies((aas.aat*)iterator);
        return iterator;
    }

    /// <summary>
    /// Unequal exactly when aieu reports the two iterators equal as false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool NotEqualAat(aas.aat* left, aas.aat* right)
    {
        return !aieu(left, right);
    }

    /// <summary>
    /// Builds the iterator in result from the node read through aifn(tree), using
    /// ConstructAawIteratorNode.
    /// </summary>
    internal static unsafe aaw.iterator* ConstructAawIteratorAt(aaw* tree, aaw.iterator* result)
    {
        ConstructAawIteratorNode(result, *aifn(tree), tree);
        return result;
    }

    /// <summary>
    /// Returns the element pointer that aifv gives for the iterator viewed as NativeBlock11.
    /// </summary>
    internal static unsafe PriveRo.Syvotro.Core.GISCore.tagXmlTreeNode* GetTagXmlTreeNodeAt(Block16Slot09* iterator)
    {
        return aifv((NativeBlock11*)iterator);
    }

    internal static unsafe Block16Slot09* ReleaseAazIterator(Block16Slot09* iterator)
    {
        aifw((NativeBlock11*)iterator);
        return iterator;
    }

    /// <summary>
    /// Unequal exactly when aifx returns false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool NotEqualAav(NativeBlock11* left, NativeBlock11* right)
    {
        return !aifx(left, right);
    }

    /// <summary>
    /// Returns aigc's result for the iterator treated as a const_iterator.
    /// </summary>
    internal static unsafe aek* GetAekFromIterator(aaw.iterator* iterator)
    {
        return aigc((aaw.const_iterator*)iterator);
    }

    /// <summary>
    /// Steps through IncrementAawConstIterator, which calls aiju. IncrementAawIteratorAux steps
    /// through aiom instead, so the two increments use different routines.
    /// </summary>
    internal static unsafe aaw.iterator* IncrementAawIterator(aaw.iterator* iterator)
    {
        IncrementAawConstIterator((aaw.const_iterator*)iterator);
        return iterator;
    }

    /// <summary>
    /// Unequal exactly when aige returns false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool NotEqualAawConst(aaw.const_iterator* left, aaw.const_iterator* right)
    {
        return !aige(left, right);
    }

    internal static unsafe void ReleaseAhzAux(Block24Slot50* value)
    {
        aied((ajm*)value);
    }

    /// <summary>
    /// Chain ReleaseAinAux, ReleaseAiyAux, ReleaseAjaAux that ends in aieo. Each link only casts
    /// the pointer.
    /// </summary>
    internal static unsafe void ReleaseAinAux(ain* value)
    {
        ReleaseAiyAux((aiy*)value);
    }

    internal static unsafe void ReleaseAirAux(air* value)
    {
        aife((ajq*)value);
    }

    /// <summary>
    /// Chain ReleaseAisAux, ReleaseAizAux, ReleaseAjbAux, ReleaseAjcAux that ends in aifr, casting
    /// at each step.
    /// </summary>
    internal static unsafe void ReleaseAisAux(ais* value)
    {
        ReleaseAizAux((aiz*)value);
    }

    internal static unsafe void ReleaseAixAux(Block24Slot25* value)
    {
        aign((aka*)value);
    }

    internal static unsafe void ReleaseAiyAux(aiy* value)
    {
        ReleaseAjaAux((aja*)value);
    }

    internal static unsafe void ReleaseAizAux(aiz* value)
    {
        ReleaseAjbAux((ajb*)value);
    }

    internal static unsafe void ReleaseAjaAux(aja* value)
    {
        aieo((ajp*)value);
    }

    internal static unsafe void ReleaseAjbAux(ajb* value)
    {
        ReleaseAjcAux((ajc*)value);
    }

    internal static unsafe void ReleaseAjcAux(ajc* value)
    {
        aifr((ajy*)value);
    }

    /// <summary>
    /// This and the Assign*Operator methods below read nothing from source and return target
    /// unchanged.
    /// </summary>
    [SpecialName]
    internal static unsafe agm* AssignAgmOperator(agm* target, agm* source)
    {
        return target;
    }

    [SpecialName]
    internal static unsafe agq* AssignAgqOperator(agq* target, agq* source)
    {
        return target;
    }

    [SpecialName]
    internal static unsafe agu* AssignAguOperator(agu* target, agu* source)
    {
        return target;
    }

    [SpecialName]
    internal static unsafe agy* AssignAgyOperator(agy* target, agy* source)
    {
        return target;
    }

    [SpecialName]
    internal static unsafe ahc* AssignAhcOperator(ahc* target, ahc* source)
    {
        return target;
    }

    [SpecialName]
    internal static unsafe ahg* AssignAhgOperator(ahg* target, ahg* source)
    {
        return target;
    }

    [SpecialName]
    internal static unsafe ahk* AssignAhkOperator(ahk* target, ahk* source)
    {
        return target;
    }

    [SpecialName]
    internal static unsafe aho* AssignAhoOperator(aho* target, aho* source)
    {
        return target;
    }

    [SpecialName]
    internal static unsafe ahs* AssignAhsOperator(ahs* target, ahs* source)
    {
        return target;
    }

    /// <summary>
    /// Returns its argument. IdentityAii, IdentityAio, IdentityAjr and IdentityAiu do the same for
    /// their types.
    /// </summary>
    internal static unsafe ahw* IdentityAhw(ahw* value)
    {
        return value;
    }

    [SpecialName]
    internal static unsafe ahw* AssignAhwOperator(ahw* target, ahw* source)
    {
        return target;
    }

    [SpecialName]
    internal static unsafe aia* AssignAiaOperator(aia* target, aia* source)
    {
        return target;
    }

    [SpecialName]
    internal static unsafe aie* AssignAieOperator(aie* target, aie* source)
    {
        return target;
    }

    /// <summary>
    /// Reinterprets the node as a pointer to its first field, as NodeAsLinkPtr does.
    /// </summary>
    internal static unsafe aja._Node** NodeAsAjaLinkPtr(aja._Node* node)
    {
        return (aja._Node**)node;
    }

    internal static unsafe aii* IdentityAii(aii* value)
    {
        return value;
    }

    [SpecialName]
    internal static unsafe aii* AssignAiiOperator(aii* target, aii* source)
    {
        return target;
    }

    /// <summary>
    /// Fills the caller's iterator storage through aiir with node and list, then returns it.
    /// </summary>
    internal static unsafe aas.aau* ConstructAasIteratorAt(aas.aau* iterator, aja._Node* node, aas* list)
    {
        aiir((aas.aat*)iterator, node, list);
        return iterator;
    }

    internal static unsafe aio* IdentityAio(aio* value)
    {
        return value;
    }

    [SpecialName]
    internal static unsafe aio* AssignAioOperator(aio* target, aio* source)
    {
        return target;
    }

    /// <summary>
    /// Takes the value aijc gives for the node and reads it as an int through ValueAsIntPtr. The
    /// key is therefore the int at the start of that value.
    /// </summary>
    internal static unsafe int* GetIntFromAekNode(ajb._Node* node)
    {
        return ValueAsIntPtr(aijc(node));
    }

    /// <summary>
    /// Reinterprets the node as a pointer to its first field.
    /// </summary>
    internal static unsafe ajb._Node** NodeAsAjbLinkPtr(ajb._Node* node)
    {
        return (ajb._Node**)node;
    }

    /// <summary>
    /// Builds the iterator in result from the node that aijh returns for tree and key.
    /// </summary>
    internal static unsafe aaw.iterator* InsertAawKeyValue(aaw* tree, aaw.iterator* result, int* key)
    {
        ConstructAawIteratorNode(result, aijh(tree, key), tree);
        return result;
    }

    /// <summary>
    /// Reinterprets the value pointer as an int pointer without any check.
    /// </summary>
    internal static unsafe int* ValueAsIntPtr(aek* value)
    {
        return (int*)value;
    }

    internal static unsafe ajr* IdentityAjr(ajr* value)
    {
        return value;
    }

    /// <summary>
    /// Strict ordering on the pointed-to ints: 3 and 5 gives true, 5 and 5 gives false. Equal keys
    /// never compare less, and comparer is not read.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool LessThanIntPtr(abt* comparer, int* left, int* right)
    {
        return *left < *right;
    }

    /// <summary>
    /// Fills the iterator storage through aijq with the element pointer and container, then returns
    /// it.
    /// </summary>
    internal static unsafe Block16Slot09* ConstructAazAt(Block16Slot09* iterator, PriveRo.Syvotro.Core.GISCore.tagXmlTreeNode* ptr, _Container_base_aux* vector)
    {
        aijq((NativeBlock11*)iterator, ptr, vector);
        return iterator;
    }

    /// <summary>
    /// Constructs the iterator through aijs as a const_iterator view of the same storage.
    /// </summary>
    internal static unsafe aaw.iterator* ConstructAawIteratorNode(aaw.iterator* iterator, ajb._Node* node, aaw* tree)
    {
        aijs((aaw.const_iterator*)iterator, node, tree);
        return iterator;
    }

    internal static unsafe aaw.iterator* IncrementAawIteratorAux(aaw.iterator* iterator)
    {
        IncrementAawConstIteratorAux((aaw.const_iterator*)iterator);
        return iterator;
    }

    /// <summary>
    /// Steps in place through aiju and returns the iterator.
    /// </summary>
    internal static unsafe aaw.const_iterator* IncrementAawConstIterator(aaw.const_iterator* iterator)
    {
        aiju(iterator);
        return iterator;
    }

    internal static unsafe aiu* IdentityAiu(aiu* value)
    {
        return value;
    }

    [SpecialName]
    internal static unsafe aiu* AssignAiuOperator(aiu* target, aiu* source)
    {
        return target;
    }

    /// <summary>
    /// Stores ptr in the holder's first field and returns the holder. GetAkbNodeArray reads it back
    /// through aiko, not by a direct load.
    /// </summary>
    internal static unsafe akb* SetAkbNodeArray(akb* holder, PriveRo.Syvotro.Core.GISCore.Serializer.INodeArray* ptr)
    {
        *(PriveRo.Syvotro.Core.GISCore.Serializer.INodeArray**)holder = ptr;
        return holder;
    }

    internal static unsafe PriveRo.Syvotro.Core.GISCore.Serializer.INodeArray* GetAkbNodeArray(akb* holder)
    {
        return aiko(holder);
    }

    /// <summary>
    /// Writes ptr to the holder's first field. GetAkcNode reads that same field directly, so the
    /// pair round-trips.
    /// </summary>
    internal static unsafe akc* SetAkcNode(akc* holder, PriveRo.Syvotro.Core.GISCore.Serializer.INode* ptr)
    {
        *(PriveRo.Syvotro.Core.GISCore.Serializer.INode**)holder = ptr;
        return holder;
    }

    internal static unsafe PriveRo.Syvotro.Core.GISCore.Serializer.INode* GetAkcNode(akc* holder)
    {
        return *(PriveRo.Syvotro.Core.GISCore.Serializer.INode**)holder;
    }

    /// <summary>
    /// This and the Release*Aux methods after it each cast the value and pass it to one routine:
    /// aikn, aikx, ailj, ails, aime, aimq, ainc or aino.
    /// </summary>
    internal static unsafe void ReleaseAkjAux(akj* value)
    {
        aikn((ama*)value);
    }

    internal static unsafe void ReleaseAknAux(akn* value)
    {
        aikx((amb*)value);
    }

    internal static unsafe void ReleaseAkoAux(ako* value)
    {
        ailj((amd*)value);
    }

    internal static unsafe void ReleaseAksAux(aks* value)
    {
        ails((ame*)value);
    }

    internal static unsafe void ReleaseAkwAux(akw* value)
    {
        aime((amf*)value);
    }

    internal static unsafe void ReleaseAlaAux(ala* value)
    {
        aimq((amg*)value);
    }

    internal static unsafe void ReleaseAleAux(ale* value)
    {
        ainc((amh*)value);
    }

    internal static unsafe void ReleaseAliAux(ali* value)
    {
        aino((ami*)value);
    }

    [SpecialName]
    internal static unsafe akg* AssignAkgOperator(akg* target, akg* source)
    {
        return target;
    }

    /// <summary>
    /// Frees the buffer with one delete and ignores count. The Delete*Buffer methods below follow
    /// the same rule.
    /// </summary>
    internal static unsafe void DeleteAkgBuffer(akg* allocator, uint* ptr, ulong count)
    {
        delete(ptr);
    }

    /// <summary>
    /// Passes count and a null hint to airn. The other Allocate* methods pass their count the same
    /// way to their own routines.
    /// </summary>
    internal static unsafe uint* AllocateAkgUints(akg* allocator, ulong count)
    {
        return airn(count, null);
    }

    [SpecialName]
    internal static unsafe alf* AssignAlfOperator(alf* target, alf* source)
    {
        return target;
    }

    internal static unsafe void DeleteAlfBuffer(alf* allocator, StdString* ptr, ulong count)
    {
        delete(ptr);
    }

    internal static unsafe StdString* AllocateAlfBuffer(alf* allocator, ulong count)
    {
        return airo(count, null);
    }

    internal static unsafe void DeleteAhwBuffer(ahw* allocator, PriveRo.Syvotro.Core.GISCore.als* ptr, ulong count)
    {
        delete(ptr);
    }

    internal static unsafe PriveRo.Syvotro.Core.GISCore.als* AllocateAhwBuffer(ahw* allocator, ulong count)
    {
        return airr(count, null);
    }

    internal static unsafe void DeleteAlvNodes(alv* allocator, aja._Node* ptr, ulong count)
    {
        delete(ptr);
    }

    internal static unsafe aja._Node* AllocateAlvNodes(alv* allocator, ulong count)
    {
        return airt(count, null);
    }

    /// <summary>
    /// Passes the single node to airu. The allocator argument is not used.
    /// </summary>
    internal static unsafe void ReleaseAlvNode(alv* allocator, aja._Node* ptr)
    {
        airu(ptr);
    }

    /// <summary>
    /// Hands the link slot and its value to airv.
    /// </summary>
    internal static unsafe void ConstructAlwRange(alw* allocator, aja._Node** ptr, aja._Node** value)
    {
        airv(ptr, value);
    }

    /// <summary>
    /// Destroys the link slot through airw.
    /// </summary>
    internal static unsafe void DestroyAlwRange(alw* allocator, aja._Node** ptr)
    {
        airw(ptr);
    }

    internal static unsafe void DeleteAioBuffer(aio* allocator, PriveRo.Syvotro.Core.GISCore.tagXmlTreeNode* ptr, ulong count)
    {
        delete(ptr);
    }

    internal static unsafe PriveRo.Syvotro.Core.GISCore.tagXmlTreeNode* AllocateAioBuffer(aio* allocator, ulong count)
    {
        return aisc(count, null);
    }

    [SpecialName]
    internal static unsafe ajr* AssignAjrOperator(ajr* target, ajr* source)
    {
        return target;
    }

    internal static unsafe void DeleteAlxBuffer(alx* allocator, ajb._Node* ptr, ulong count)
    {
        delete(ptr);
    }

    /// <summary>
    /// Destroys the link slot through aisd.
    /// </summary>
    internal static unsafe void DestroyAlyRange(aly* allocator, ajb._Node** ptr)
    {
        aisd(ptr);
    }

    /// <summary>
    /// The alternative step routine: it calls aiom in place and returns the iterator.
    /// </summary>
    internal static unsafe aaw.const_iterator* IncrementAawConstIteratorAux(aaw.const_iterator* iterator)
    {
        aiom(iterator);
        return iterator;
    }
}
