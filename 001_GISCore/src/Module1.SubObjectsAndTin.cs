/*
 * Thin unsafe helpers that give typed native blocks the container, iterator and allocator
 * operations used by 3D junction/edge/facet vectors, ATPointIndex storage, square-bin indexes and
 * TIN edges, junctions, facets and bounds. Most helpers cast a typed block pointer to the layout
 * that starts it, hand it to a worker routine, and return the same pointer so calls can be
 * chained. Empty tag structs, built fresh and passed by value, choose which overload runs, so the
 * tag's type matters and its value does not. Delete helpers run a destructor first and free the
 * memory only when bit 0 of their flags is set. TIN point and breakline insertion go straight to
 * their insert routines.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

internal partial class Module1
{
    /// <summary>
    /// Builds an empty unchanged-base tag only to pick the two-argument overload; that overload
    /// gives the unwrapped Junction3D pointer.
    /// </summary>
    internal static unsafe PriveRo.Syvotro.Core.GISCore.Junction3D** JunctionIteratorUnwrap(PriveRo.Syvotro.Core.GISCore.Junction3D*** _It)
    {
        NativeTypes._Unchanged_checked_iterator_base_type_tag checkedIteratorBaseTypeTag = new NativeTypes._Unchanged_checked_iterator_base_type_tag();
        return JunctionIteratorUnwrap(_It, checkedIteratorBaseTypeTag);
    }

    /// <summary>
    /// Treats the start of the block as an iterator base and clears it, then returns the same
    /// pointer. The caller must pass writable memory whose layout begins with _Iterator_base_aux,
    /// or the clear writes over unrelated fields.
    /// </summary>
    internal static unsafe NativeTypes.LongValue50* ConstructIteratorBase(NativeTypes.LongValue50* iterator)
    {
        ClearIteratorBase((NativeTypes._Iterator_base_aux*)iterator);
        return iterator;
    }

    /// <summary>
    /// Works only because IteratorBaseWrapper and LongValue50 begin at the same address with the
    /// same base layout; the cast adds no offset.
    /// </summary>
    internal static unsafe NativeTypes.IteratorBaseWrapper* ConstructIterator(NativeTypes.IteratorBaseWrapper* iterator) => (NativeTypes.IteratorBaseWrapper*)ConstructIteratorBase((NativeTypes.LongValue50*)iterator);

    /// <summary>
    /// The vector-level iterator is built by filling in its base part with the element pointer and
    /// owning container, then the outer pointer is handed back unchanged.
    /// </summary>
    internal static unsafe NativeTypes.NativeBlock65* ConstructJunctionIterator(NativeTypes.NativeBlock65* iterator, PriveRo.Syvotro.Core.GISCore.Junction3D** _Ptr, NativeTypes._Container_base_aux* _Pvector)
    {
        ConstructJunctionIteratorBase((NativeTypes.JunctionIteratorBase*)iterator, _Ptr, _Pvector);
        return iterator;
    }

    /// <summary>
    /// Cleanup is done entirely by the allocator-base routine; this overload only changes the
    /// pointer's static type.
    /// </summary>
    internal static unsafe void DisposeFacet3DVector(NativeTypes.Block24Slot55* vector) => DisposeFacet3DVectorBase((NativeTypes.Facet3DAllocatorBase*)vector);

    /// <summary>
    /// The range holds raw Facet3D pointers, which the scalar-pointer tag marks, so no per-element
    /// teardown runs and the pointed-to facets are left as they are.
    /// </summary>
    internal static unsafe void DestroyFacet3DRange(
      PriveRo.Syvotro.Core.GISCore.Facet3D** _First,
      PriveRo.Syvotro.Core.GISCore.Facet3D** _Last,
      NativeTypes.Facet3DAllocator* _Al,
      NativeTypes._Scalar_ptr_iterator_tag categoryTag)
    {
    }

    /// <summary>
    /// Gives back a scalar-pointer tag, so calls that dispatch on it reach the empty range-destroy
    /// overload above.
    /// </summary>
    internal static unsafe NativeTypes._Scalar_ptr_iterator_tag Facet3DPointerCategory(PriveRo.Syvotro.Core.GISCore.Facet3D*** first, PriveRo.Syvotro.Core.GISCore.Facet3D*** last) => new NativeTypes._Scalar_ptr_iterator_tag();

    /// <summary>
    /// The allocator and count are ignored; the whole block is released with one delete, whether it
    /// holds 1 element or 100.
    /// </summary>
    internal static unsafe void DeallocateFacet3D(NativeTypes.Facet3DAllocator* allocator, PriveRo.Syvotro.Core.GISCore.Facet3D** _Ptr, ulong count) => delete(_Ptr);

    /// <summary>
    /// Same shape as the facet vector disposer; the cast chooses the Edge3D vector worker.
    /// </summary>
    internal static unsafe void DisposeEdge3DVector(NativeTypes.Block24Slot53* vector) => DisposeEdge3DVectorBase((NativeTypes.Edge3DVectorImpl*)vector);

    /// <summary>
    /// No per-element teardown for Edge3D pointers; the pointed-to edges stay as they are.
    /// </summary>
    internal static unsafe void DestroyEdge3DRange(
      PriveRo.Syvotro.Core.GISCore.Edge3D** _First,
      PriveRo.Syvotro.Core.GISCore.Edge3D** _Last,
      NativeTypes.Edge3DAllocator* _Al,
      NativeTypes._Scalar_ptr_iterator_tag categoryTag)
    {
    }

    internal static unsafe NativeTypes._Scalar_ptr_iterator_tag Edge3DPointerCategory(PriveRo.Syvotro.Core.GISCore.Edge3D*** first, PriveRo.Syvotro.Core.GISCore.Edge3D*** last) => new NativeTypes._Scalar_ptr_iterator_tag();

    /// <summary>
    /// The count plays no part; the block is freed in one delete.
    /// </summary>
    internal static unsafe void DeallocateEdge3D(NativeTypes.Edge3DAllocator* allocator, PriveRo.Syvotro.Core.GISCore.Edge3D** _Ptr, ulong count) => delete(_Ptr);

    /// <summary>
    /// The cast chooses the Junction3D vector worker, which does all the cleanup.
    /// </summary>
    internal static unsafe void DisposeJunction3DVector(NativeTypes.Block24Slot63* vector) => DisposeJunction3DVectorBase((NativeTypes.Junction3DVectorImpl*)vector);

    /// <summary>
    /// Holds only raw Junction3D pointers, so the range needs no per-element work.
    /// </summary>
    internal static unsafe void DestroyJunction3DRange(
      PriveRo.Syvotro.Core.GISCore.Junction3D** _First,
      PriveRo.Syvotro.Core.GISCore.Junction3D** _Last,
      NativeTypes.Junction3DAllocator* _Al,
      NativeTypes._Scalar_ptr_iterator_tag categoryTag)
    {
    }

    internal static unsafe NativeTypes._Scalar_ptr_iterator_tag Junction3DPointerCategory(PriveRo.Syvotro.Core.GISCore.Junction3D*** first, PriveRo.Syvotro.Core.GISCore.Junction3D*** last) => new NativeTypes._Scalar_ptr_iterator_tag();

    /// <summary>
    /// The allocator and count are ignored; one delete frees the block.
    /// </summary>
    internal static unsafe void DeallocateJunction3D(NativeTypes.Junction3DAllocator* allocator, PriveRo.Syvotro.Core.GISCore.Junction3D** _Ptr, ulong count) => delete(_Ptr);

    /// <summary>
    /// Runs only the destructor; the index's storage itself is not freed here.
    /// </summary>
    internal static unsafe void DisposeSquareBinIndex(PriveRo.Syvotro.Core.GISCore.ACSquareBinIndex* index) => DestructSquareBinIndex(index);

    /// <summary>
    /// Bit 0 of flags decides the freeing step. For example, flags 1 destructs and then deletes,
    /// while flags 0 or 2 only destructs and leaves the memory in place. The pointer is returned
    /// either way, so when bit 0 was set the caller must not read through it.
    /// </summary>
    internal static unsafe void* DeleteSquareBinIndexBuffer(NativeTypes.SquareBinIndexBuffer* buffer, uint flags)
    {
        DestructSquareBinIndexBuffer(buffer);
        if (((int)flags & 1) != 0)
            delete(buffer);
        return buffer;
    }

    /// <summary>
    /// Same flag rule as the bin-index buffer: the destructor always runs, and delete follows only
    /// when flags has bit 0 set, as with 3 but not with 2.
    /// </summary>
    internal static unsafe void* DeleteBlockAllocator(NativeTypes.BlockAllocator* allocator, uint flags)
    {
        DestructBlockAllocator(allocator);
        if (((int)flags & 1) != 0)
            delete(allocator);
        return allocator;
    }

    /// <summary>
    /// The cast selects the vector worker; any cleanup happens there.
    /// </summary>
    internal static unsafe void DisposeAtPointVector(NativeTypes.Block24Slot32* vector) => DisposeAtPointVectorImpl((NativeTypes.AtPointVectorImpl*)vector);

    /// <summary>
    /// The list form is disposed through its own worker, selected by a different cast from the
    /// vector form.
    /// </summary>
    internal static unsafe void DisposeAtPointList(NativeTypes.Block24Slot31* list) => DisposeAtPointListImpl((NativeTypes.AtPointListImpl*)list);

    /// <summary>
    /// The allocator holds no state that needs setting, so initialising it just hands back the same
    /// pointer.
    /// </summary>
    internal static unsafe NativeTypes.AtPointIndexAllocator* InitAtPointIndexAllocator(NativeTypes.AtPointIndexAllocator* allocator) => allocator;

    /// <summary>
    /// Copy-style form: other is ignored and nothing is copied, since there is no allocator state
    /// to carry over.
    /// </summary>
    [SpecialName]
    internal static unsafe NativeTypes.AtPointIndexAllocator* InitAtPointIndexAllocator(NativeTypes.AtPointIndexAllocator* allocator, NativeTypes.AtPointIndexAllocator* other) => allocator;

    /// <summary>
    /// True exactly when the reported size is 0; for any size of 1 or more it is false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsBlockAllocatorEmpty(NativeTypes.BlockAllocator* allocator) => BlockAllocatorSize(allocator) == 0UL;

    internal static unsafe NativeTypes.AtPointIndexArrayAllocator* InitAtPointIndexArrayAllocator(NativeTypes.AtPointIndexArrayAllocator* allocator) => allocator;

    [SpecialName]
    internal static unsafe NativeTypes.AtPointIndexArrayAllocator* InitAtPointIndexArrayAllocator(NativeTypes.AtPointIndexArrayAllocator* allocator, NativeTypes.AtPointIndexArrayAllocator* other) => allocator;

    /// <summary>
    /// Fills in only the base part of the iterator, using the element position and owning
    /// container, then returns the outer pointer for chaining.
    /// </summary>
    internal static unsafe NativeTypes.NativeBlock33* ConstructAtPointIndexIterator(NativeTypes.NativeBlock33* iterator, PriveRo.Syvotro.Core.GISCore.ATPointIndex** _Ptr, NativeTypes._Container_base_aux* _Pvector)
    {
        ConstructAtPointIndexIteratorBase((NativeTypes.AtPointIndexIteratorBase*)iterator, _Ptr, _Pvector);
        return iterator;
    }

    /// <summary>
    /// The count is not used; the whole block goes in one delete, so it must be the pointer that
    /// the matching allocate call returned.
    /// </summary>
    internal static unsafe void DeallocateAtPointIndex(NativeTypes.AtPointIndexAllocator* allocator, PriveRo.Syvotro.Core.GISCore.ATPointIndex* _Ptr, ulong count)
    {
        delete(_Ptr);
    }

    /// <summary>
    /// The allocator argument is unused, and the block routine gets the requested count with a
    /// fixed 0L as its second argument.
    /// </summary>
    internal static unsafe PriveRo.Syvotro.Core.GISCore.ATPointIndex* AllocateAtPointIndex(NativeTypes.AtPointIndexAllocator* allocator, ulong _Count)
    {
        return AllocateAtPointIndexBlock(_Count, 0L);
    }

    /// <summary>
    /// As with single ATPointIndex blocks, the array of pointers is freed with one delete no matter
    /// what count is passed.
    /// </summary>
    internal static unsafe void DeallocateAtPointIndexArray(NativeTypes.AtPointIndexArrayAllocator* allocator, PriveRo.Syvotro.Core.GISCore.ATPointIndex** _Ptr, ulong count)
    {
        delete(_Ptr);
    }

    /// <summary>
    /// The allocator is ignored; the count and a fixed 0L go to the array block routine.
    /// </summary>
    internal static unsafe PriveRo.Syvotro.Core.GISCore.ATPointIndex** AllocateAtPointIndexArray(NativeTypes.AtPointIndexArrayAllocator* allocator, ulong _Count)
    {
        return AllocateAtPointIndexArrayBlock(_Count, 0L);
    }

    /// <summary>
    /// Defined as the negation of the equality check, so the two can never disagree about the same
    /// pair.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool AtPointIndexIteratorsDiffer(NativeTypes.AtPointIndexIteratorBase* iterator, NativeTypes.AtPointIndexIteratorBase* _Right) => !AtPointIndexIteratorsEqual(iterator, _Right);

    /// <summary>
    /// The list iterator is built the same way as the vector iterator, but on the list base layout
    /// with a single ATPointIndex pointer.
    /// </summary>
    internal static unsafe NativeTypes.NativeBlock34* ConstructAtPointIndexListIterator(NativeTypes.NativeBlock34* iterator, PriveRo.Syvotro.Core.GISCore.ATPointIndex* _Ptr, NativeTypes._Container_base_aux* _Pvector)
    {
        ConstructAtPointIndexListIteratorBase((NativeTypes.AtPointIndexListBase*)iterator, _Ptr, _Pvector);
        return iterator;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool AtPointIndexListIteratorsDiffer(NativeTypes.AtPointIndexListBase* iterator, NativeTypes.AtPointIndexListBase* _Right) => !AtPointIndexListIteratorsEqual(iterator, _Right);

    /// <summary>
    /// Goes through the LongValue18 base constructor, which depends on both types sharing the base
    /// layout at offset zero.
    /// </summary>
    internal static unsafe NativeTypes.AtPointIndexVectorBase* ConstructIterator(NativeTypes.AtPointIndexVectorBase* iterator)
    {
        ConstructIteratorBase((NativeTypes.LongValue18*)iterator);
        return iterator;
    }

    /// <summary>
    /// Clears the iterator base in place so it starts with no container link, and returns the
    /// pointer unchanged.
    /// </summary>
    internal static unsafe NativeTypes.LongValue18* ConstructIteratorBase(NativeTypes.LongValue18* iterator)
    {
        ClearIteratorBase((NativeTypes._Iterator_base_aux*)iterator);
        return iterator;
    }

    /// <summary>
    /// The constant is positive, so the comparison always holds and the constant is what comes
    /// back; the fallback of 1 never happens.
    /// </summary>
    internal static unsafe ulong MaxAtPointIndexCount(NativeTypes.AtPointIndexAllocator* allocator)
    {
        ulong maxCount = 288230376151711743;
        ulong result;
        if (0UL < maxCount)
            result = maxCount;
        else
            result = 1UL;
        return result;
    }

    /// <summary>
    /// Same structure as the element count: the constant is greater than 0, so it is returned as
    /// is.
    /// </summary>
    internal static unsafe ulong MaxAtPointIndexArrayCount(NativeTypes.AtPointIndexArrayAllocator* allocator)
    {
        ulong maxCount = 2305843009213693951;
        ulong result;
        if (0UL < maxCount)
            result = maxCount;
        else
            result = 1UL;
        return result;
    }

    /// <summary>
    /// The signed offset is applied by the base routine, so negative values move backward, and the
    /// outer pointer comes back for chaining.
    /// </summary>
    internal static unsafe NativeTypes.NativeBlock33* AdvanceAtPointIndexIterator(NativeTypes.NativeBlock33* iterator, long _Off)
    {
        AdvanceAtPointIndexIteratorBase((NativeTypes.AtPointIndexIteratorBase*)iterator, _Off);
        return iterator;
    }

    /// <summary>
    /// Moves a list iterator by the signed offset through its base worker; the same iterator is
    /// returned.
    /// </summary>
    internal static unsafe NativeTypes.NativeBlock34* AdvanceAtPointIndexListIterator(NativeTypes.NativeBlock34* iterator, long _Off)
    {
        AdvanceAtPointIndexListIteratorBase((NativeTypes.AtPointIndexListBase*)iterator, _Off);
        return iterator;
    }

    /// <summary>
    /// Reuses the LongValue19 base constructor; only the static pointer type changes.
    /// </summary>
    internal static unsafe NativeTypes.ArrayAllocatorBase* ConstructIterator(NativeTypes.ArrayAllocatorBase* iterator)
    {
        ConstructIteratorBase((NativeTypes.LongValue19*)iterator);
        return iterator;
    }

    /// <summary>
    /// Clears the base fields so the iterator is detached until a container is attached.
    /// </summary>
    internal static unsafe NativeTypes.LongValue19* ConstructIteratorBase(NativeTypes.LongValue19* iterator)
    {
        ClearIteratorBase((NativeTypes._Iterator_base_aux*)iterator);
        return iterator;
    }

    /// <summary>
    /// Rebinding keeps no state: the source allocator is ignored and the target is returned as
    /// given.
    /// </summary>
    internal static unsafe NativeTypes.AllocatorRef* RebindAllocator(NativeTypes.AllocatorRef* allocator, NativeTypes.AtPointIndexAllocator* other) => allocator;

    /// <summary>
    /// The array-allocator source is ignored as well, so both rebind forms give back their first
    /// argument.
    /// </summary>
    internal static unsafe NativeTypes.AllocatorRef* RebindAllocator(NativeTypes.AllocatorRef* allocator, NativeTypes.AtPointIndexArrayAllocator* other) => allocator;

    /// <summary>
    /// The difference is computed on the base layouts of both iterators, so either one can be
    /// passed as its base part.
    /// </summary>
    internal static unsafe long AtPointIndexIteratorDistance(NativeTypes.NativeBlock33* iterator, NativeTypes.AtPointIndexIteratorBase* _Right) => AtPointIndexIteratorBaseDistance((NativeTypes.AtPointIndexIteratorBase*)iterator, _Right);

    /// <summary>
    /// The different-base tag routes to the overload that reads the raw element pointer out of the
    /// checked iterator.
    /// </summary>
    internal static unsafe PriveRo.Syvotro.Core.GISCore.ATPointIndex** ToAtPointIndexIterator(NativeTypes.NativeBlock33* _It)
    {
        NativeTypes._Different_checked_iterator_base_type_tag checkedIteratorBaseTypeTag = new NativeTypes._Different_checked_iterator_base_type_tag();
        return ToAtPointIndexIterator(_It, checkedIteratorBaseTypeTag);
    }

    /// <summary>
    /// The unchanged-base tag routes to the overload that simply dereferences the given slot.
    /// </summary>
    internal static unsafe PriveRo.Syvotro.Core.GISCore.ATPointIndex* AtPointIndexIteratorUnwrap(PriveRo.Syvotro.Core.GISCore.ATPointIndex** _It)
    {
        NativeTypes._Unchanged_checked_iterator_base_type_tag checkedIteratorBaseTypeTag = new NativeTypes._Unchanged_checked_iterator_base_type_tag();
        return AtPointIndexIteratorUnwrap(_It, checkedIteratorBaseTypeTag);
    }

    /// <summary>
    /// The caller provides the category object, and the same pointer comes back; first and last are
    /// only there for overload selection.
    /// </summary>
    internal static unsafe NativeTypes.random_access_iterator_tag* AtPointIndexIteratorCategory(
      NativeTypes.random_access_iterator_tag* category,
      PriveRo.Syvotro.Core.GISCore.ATPointIndex** first,
      PriveRo.Syvotro.Core.GISCore.ATPointIndex** last) => category;

    /// <summary>
    /// Ranges of ATPointIndex objects get the non-scalar tag, unlike ranges of pointers to them,
    /// which get the scalar tag below.
    /// </summary>
    internal static unsafe NativeTypes._Nonscalar_ptr_iterator_tag AtPointIndexPointerCategory(PriveRo.Syvotro.Core.GISCore.ATPointIndex** first, PriveRo.Syvotro.Core.GISCore.ATPointIndex** last) => new NativeTypes._Nonscalar_ptr_iterator_tag();

    /// <summary>
    /// Uses the unchanged tag so the two-argument overload dereferences the slot one level.
    /// </summary>
    internal static unsafe PriveRo.Syvotro.Core.GISCore.ATPointIndex** AtPointIndexArrayIteratorUnwrap(PriveRo.Syvotro.Core.GISCore.ATPointIndex*** _It)
    {
        NativeTypes._Unchanged_checked_iterator_base_type_tag checkedIteratorBaseTypeTag = new NativeTypes._Unchanged_checked_iterator_base_type_tag();
        return AtPointIndexArrayIteratorUnwrap(_It, checkedIteratorBaseTypeTag);
    }

    internal static unsafe NativeTypes.random_access_iterator_tag* AtPointIndexIteratorCategory(
      NativeTypes.random_access_iterator_tag* category,
      PriveRo.Syvotro.Core.GISCore.ATPointIndex*** first,
      PriveRo.Syvotro.Core.GISCore.ATPointIndex*** last) => category;

    /// <summary>
    /// A range of ATPointIndex pointers is scalar, so dispatch reaches the empty destroy-range
    /// overload next.
    /// </summary>
    internal static unsafe NativeTypes._Scalar_ptr_iterator_tag AtPointIndexPointerCategory(PriveRo.Syvotro.Core.GISCore.ATPointIndex*** first, PriveRo.Syvotro.Core.GISCore.ATPointIndex*** last) => new NativeTypes._Scalar_ptr_iterator_tag();

    /// <summary>
    /// The elements are plain pointers, so nothing is torn down; the ATPointIndex objects they
    /// point to are left as they are.
    /// </summary>
    internal static unsafe void DestroyAtPointIndexRange(
      PriveRo.Syvotro.Core.GISCore.ATPointIndex** _First,
      PriveRo.Syvotro.Core.GISCore.ATPointIndex** _Last,
      NativeTypes.AtPointIndexArrayAllocator* _Al,
      NativeTypes._Scalar_ptr_iterator_tag categoryTag)
    {
    }

    /// <summary>
    /// Only _First, _Count and _Val reach the core routine; the allocator and both tags serve
    /// overload choice alone.
    /// </summary>
    internal static unsafe void FillAtPointIndexArray(
      PriveRo.Syvotro.Core.GISCore.ATPointIndex** _First,
      ulong _Count,
      PriveRo.Syvotro.Core.GISCore.ATPointIndex** _Val,
      NativeTypes.AtPointIndexArrayAllocator* allocator,
      NativeTypes._Scalar_ptr_iterator_tag categoryTag,
      NativeTypes._Range_checked_iterator_tag rangeTag)
    {
        FillAtPointIndexArrayCore(_First, _Count, _Val);
    }

    /// <summary>
    /// The undefined-move tag makes move requests on these ranges go to the copy path in
    /// MoveAtPointIndexRange.
    /// </summary>
    internal static unsafe NativeTypes._Undefined_move_tag AtPointIndexMoveCategory(PriveRo.Syvotro.Core.GISCore.ATPointIndex** first) => new NativeTypes._Undefined_move_tag();

    internal static unsafe NativeTypes._Undefined_move_tag AtPointIndexMoveCategory(PriveRo.Syvotro.Core.GISCore.ATPointIndex*** first) => new NativeTypes._Undefined_move_tag();

    /// <summary>
    /// The allocator is ignored, and the element is built in place at _Ptr from _Val.
    /// </summary>
    internal static unsafe void ConstructAtPointIndex(NativeTypes.AtPointIndexAllocator* allocator, PriveRo.Syvotro.Core.GISCore.ATPointIndex* _Ptr, PriveRo.Syvotro.Core.GISCore.ATPointIndex* _Val)
    {
        ConstructAtPointIndexCore(_Ptr, _Val);
    }

    /// <summary>
    /// Passes through to the core destroy, whose body is empty, so the object's bytes stay
    /// unchanged until its block is freed by DeallocateAtPointIndex.
    /// </summary>
    internal static unsafe void DestroyAtPointIndex(NativeTypes.AtPointIndexAllocator* allocator, PriveRo.Syvotro.Core.GISCore.ATPointIndex* _Ptr)
    {
        DestroyAtPointIndexCore(_Ptr);
    }

    /// <summary>
    /// The tag value is unused; it only separates this overload from the one-argument form.
    /// </summary>
    internal static unsafe PriveRo.Syvotro.Core.GISCore.ATPointIndex** ToAtPointIndexIterator(
      NativeTypes.NativeBlock33* _It,
      NativeTypes._Different_checked_iterator_base_type_tag baseTag)
    {
        return AtPointIndexIteratorPointer(_It);
    }

    /// <summary>
    /// Returns whatever pointer is stored in the slot _It points to, with no checks.
    /// </summary>
    internal static unsafe PriveRo.Syvotro.Core.GISCore.ATPointIndex* AtPointIndexIteratorUnwrap(
      PriveRo.Syvotro.Core.GISCore.ATPointIndex** _It,
      NativeTypes._Unchanged_checked_iterator_base_type_tag baseTag)
    {
        return *_It;
    }

    /// <summary>
    /// One level of indirection is removed: the slot holds an ATPointIndex** and that is what is
    /// returned.
    /// </summary>
    internal static unsafe PriveRo.Syvotro.Core.GISCore.ATPointIndex** AtPointIndexArrayIteratorUnwrap(
      PriveRo.Syvotro.Core.GISCore.ATPointIndex*** _It,
      NativeTypes._Unchanged_checked_iterator_base_type_tag baseTag)
    {
        return *_It;
    }

    /// <summary>
    /// With the undefined-move tag, moving means copying from _First up to, but not including,
    /// _Last into _Dest; the result is whatever the copy routine returns.
    /// </summary>
    internal static unsafe PriveRo.Syvotro.Core.GISCore.ATPointIndex* MoveAtPointIndexRange(
      PriveRo.Syvotro.Core.GISCore.ATPointIndex* _First,
      PriveRo.Syvotro.Core.GISCore.ATPointIndex* _Last,
      PriveRo.Syvotro.Core.GISCore.ATPointIndex* _Dest,
      NativeTypes.AtPointIndexAllocator* _Al,
      NativeTypes._Undefined_move_tag moveTag,
      NativeTypes._Range_checked_iterator_tag rangeTag)
    {
        return CopyAtPointIndexRange(_First, _Last, _Dest, _Al);
    }

    /// <summary>
    /// Same rule for arrays of pointers: the move is done as a copy, and the tags are not read.
    /// </summary>
    internal static unsafe PriveRo.Syvotro.Core.GISCore.ATPointIndex** MoveAtPointIndexArrayRange(
      PriveRo.Syvotro.Core.GISCore.ATPointIndex** _First,
      PriveRo.Syvotro.Core.GISCore.ATPointIndex** _Last,
      PriveRo.Syvotro.Core.GISCore.ATPointIndex** _Dest,
      NativeTypes.AtPointIndexArrayAllocator* _Al,
      NativeTypes._Undefined_move_tag moveTag,
      NativeTypes._Range_checked_iterator_tag rangeTag)
    {
        return CopyAtPointIndexArrayRange(_First, _Last, _Dest, _Al);
    }

    internal static unsafe void DestroyAtPointIndexCore(PriveRo.Syvotro.Core.GISCore.ATPointIndex* _Ptr)
    {
    }

    /// <summary>
    /// The work is done by the core swap, which skips the case of both arguments naming the same
    /// slot.
    /// </summary>
    internal static unsafe void SwapAtPointIndex(PriveRo.Syvotro.Core.GISCore.ATPointIndex** _Left, PriveRo.Syvotro.Core.GISCore.ATPointIndex** _Right)
    {
        SwapAtPointIndexCore(_Left, _Right);
    }

    /// <summary>
    /// Only the declared return type matters here; the value is always null and must never be
    /// dereferenced.
    /// </summary>
    internal static unsafe long* AtPointIndexDistanceType(PriveRo.Syvotro.Core.GISCore.ATPointIndex** iterator)
    {
        return null;
    }

    /// <summary>
    /// Type-carrier only: the returned pointer is always null.
    /// </summary>
    internal static unsafe PriveRo.Syvotro.Core.GISCore.ATPointIndex** AtPointIndexValueType(PriveRo.Syvotro.Core.GISCore.ATPointIndex** iterator) => null;

    /// <summary>
    /// The single-iterator form also hands back the category pointer it was given.
    /// </summary>
    internal static unsafe NativeTypes.random_access_iterator_tag* AtPointIndexIteratorCategory(NativeTypes.random_access_iterator_tag* category, PriveRo.Syvotro.Core.GISCore.ATPointIndex*** iterator) => category;

    /// <summary>
    /// The early return covers both arguments pointing at one slot; the swap would leave it
    /// unchanged anyway, but this skips the writes. For example, with slots holding A and B, the
    /// temporary keeps A, the left slot gets B, and the right slot gets A.
    /// </summary>
    internal static unsafe void SwapAtPointIndexCore(PriveRo.Syvotro.Core.GISCore.ATPointIndex** _Left, PriveRo.Syvotro.Core.GISCore.ATPointIndex** _Right)
    {
        if (_Left == _Right)
            return;
        PriveRo.Syvotro.Core.GISCore.ATPointIndex* indexPtr = *_Left;
        *_Left = *_Right;
        *_Right = indexPtr;
    }

    /// <summary>
    /// Differences are taken as second minus first and passed to Square, then added. For points
    /// (1,2) and (4,6), the arguments are 3 and 4. No square root is taken.
    /// </summary>
    internal static double SquaredDistance(double x1, double y1, double x2, double y2)
    {
        return Square(x2 - x1) + Square(y2 - y1);
    }

    internal static unsafe void SaveSubObject2D(PriveRo.Syvotro.Core.GISCore.SubObject2D* subObject, CFile* file, long key, [MarshalAs(UnmanagedType.U1)] bool optimization)
    {
    }

    internal static unsafe uint LoadSubObject2D(PriveRo.Syvotro.Core.GISCore.SubObject2D* subObject, CFile* file, long key, [MarshalAs(UnmanagedType.U1)] bool optimization) => 0;

    internal static unsafe void SaveSubObject2D(
      PriveRo.Syvotro.Core.GISCore.SubObject2D* subObject,
      void* pointer,
      long key,
      [MarshalAs(UnmanagedType.U1)] bool optimization)
    {
    }

    internal static unsafe uint LoadSubObject2D(PriveRo.Syvotro.Core.GISCore.SubObject2D* subObject, void* pointer, long key, [MarshalAs(UnmanagedType.U1)] bool optimization) => 0;

    internal static unsafe void ResetSubObject2D(PriveRo.Syvotro.Core.GISCore.SubObject2D* subObject)
    {
    }

    internal static unsafe double GetSubObject2DLength(PriveRo.Syvotro.Core.GISCore.SubObject2D* subObject) => 0.0;

    internal static unsafe double GetSubObject2DArea(PriveRo.Syvotro.Core.GISCore.SubObject2D* subObject) => 0.0;

    /// <summary>
    /// The caller supplies the storage; a fresh LocatorZ is built in it, and the same pointer comes
    /// back.
    /// </summary>
    internal static unsafe PriveRo.Syvotro.Core.GISCore.LocatorZ* GetSubObject2DCenter(PriveRo.Syvotro.Core.GISCore.SubObject2D* subObject, PriveRo.Syvotro.Core.GISCore.LocatorZ* center)
    {
        ConstructLocatorZ(center);
        return center;
    }

    internal static unsafe int ReprojectSubObject2D(PriveRo.Syvotro.Core.GISCore.SubObject2D* subObject, PriveRo.Syvotro.Core.GISCore.ReprojectionPoints* reprojectionForward) => -1;

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CollectSubObject2DObjects(PriveRo.Syvotro.Core.GISCore.SubObject2D* subObject, NativeTypes.ObjectList* objectList) => false;

    internal static unsafe void SaveSubObject3D(PriveRo.Syvotro.Core.GISCore.SubObject3D* subObject, CFile* file, long key, [MarshalAs(UnmanagedType.U1)] bool optimization)
    {
    }

    internal static unsafe uint LoadSubObject3D(PriveRo.Syvotro.Core.GISCore.SubObject3D* subObject, CFile* file, long key, [MarshalAs(UnmanagedType.U1)] bool optimization) => 0;

    internal static unsafe void SaveSubObject3D(
      PriveRo.Syvotro.Core.GISCore.SubObject3D* subObject,
      void* pointer,
      long key,
      [MarshalAs(UnmanagedType.U1)] bool optimization)
    {
    }

    internal static unsafe uint LoadSubObject3D(PriveRo.Syvotro.Core.GISCore.SubObject3D* subObject, void* pointer, long key, [MarshalAs(UnmanagedType.U1)] bool optimization) => 0;

    internal static unsafe void ResetSubObject3D(PriveRo.Syvotro.Core.GISCore.SubObject3D* subObject)
    {
    }

    internal static unsafe double GetSubObject3DLength(PriveRo.Syvotro.Core.GISCore.SubObject3D* subObject) => 0.0;

    internal static unsafe double GetSubObject3DArea(PriveRo.Syvotro.Core.GISCore.SubObject3D* subObject) => 0.0;

    internal static unsafe double GetSubObject3DVolume(PriveRo.Syvotro.Core.GISCore.SubObject3D* subObject) => 0.0;

    /// <summary>
    /// Like the 2D form, the center is built in the buffer the caller provides and returned for
    /// chaining.
    /// </summary>
    internal static unsafe PriveRo.Syvotro.Core.GISCore.LocatorZ* GetSubObject3DCenter(PriveRo.Syvotro.Core.GISCore.SubObject3D* subObject, PriveRo.Syvotro.Core.GISCore.LocatorZ* center)
    {
        ConstructLocatorZ(center);
        return center;
    }

    /// <summary>
    /// The bound is set up from the new edge index and the edge vector by InitTinBound, then
    /// returned unchanged.
    /// </summary>
    internal static unsafe PriveRo.Syvotro.Core.GISCore.TINBound* ConstructTinBound(PriveRo.Syvotro.Core.GISCore.TINBound* bound, int newEdge, NativeTypes.EdgeVector* edges)
    {
        InitTinBound(bound, newEdge, edges);
        return bound;
    }

    /// <summary>
    /// Bit 0 of flags chooses between destructing only (flags 0) and destructing and freeing (flags
    /// 1). The returned pointer is freed memory in the second case.
    /// </summary>
    internal static unsafe void* DeleteJunction(PriveRo.Syvotro.Core.GISCore.Junction* junction, uint flags)
    {
        DestructJunction(junction);
        if (((int)flags & 1) != 0)
            delete(junction);
        return junction;
    }

    /// <summary>
    /// The edge destructor runs first; delete follows only when bit 0 is set.
    /// </summary>
    internal static unsafe void* DeleteEdge(PriveRo.Syvotro.Core.GISCore.Edge* edge, uint flags)
    {
        DestructEdge(edge);
        if (((int)flags & 1) != 0)
            delete(edge);
        return edge;
    }

    /// <summary>
    /// Same two-step rule for facets: destruct, then delete only when flags has bit 0 set.
    /// </summary>
    internal static unsafe void* DeleteFacet(PriveRo.Syvotro.Core.GISCore.Facet* facet, uint flags)
    {
        DestructFacet(facet);
        if (((int)flags & 1) != 0)
            delete(facet);
        return facet;
    }

    internal static unsafe void SaveTin(PriveRo.Syvotro.Core.GISCore.TIN* tin, CFile* file, long key, [MarshalAs(UnmanagedType.U1)] bool optimization)
    {
    }

    internal static unsafe uint LoadTin(PriveRo.Syvotro.Core.GISCore.TIN* tin, CFile* file, long key, [MarshalAs(UnmanagedType.U1)] bool optimization) => 0;

    internal static unsafe void SaveTin(PriveRo.Syvotro.Core.GISCore.TIN* tin, void* pointer, long key, [MarshalAs(UnmanagedType.U1)] bool optimization)
    {
    }

    internal static unsafe uint LoadTin(PriveRo.Syvotro.Core.GISCore.TIN* tin, void* pointer, long key, [MarshalAs(UnmanagedType.U1)] bool optimization) => 0;

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CollectTinObjects(PriveRo.Syvotro.Core.GISCore.TIN* tin, NativeTypes.ObjectList* objectList) => false;

    internal static unsafe double GetTinLength(PriveRo.Syvotro.Core.GISCore.TIN* tin) => 0.0;

    internal static unsafe double GetTinArea(PriveRo.Syvotro.Core.GISCore.TIN* tin) => 0.0;

    /// <summary>
    /// The int result and the control flag pass through unchanged between the caller and
    /// InsertTinPoint.
    /// </summary>
    internal static unsafe int AddTinPoint(PriveRo.Syvotro.Core.GISCore.TIN* tin, PriveRo.Syvotro.Core.GISCore.LocatorZ* locator, [MarshalAs(UnmanagedType.U1)] bool control)
    {
        return InsertTinPoint(tin, locator, control);
    }

    /// <summary>
    /// The breakline runs from fLocator to lLocator, and both go to the insert routine in that
    /// order, with the caller's control flag.
    /// </summary>
    internal static unsafe int AddTinBreakline(PriveRo.Syvotro.Core.GISCore.TIN* tin, PriveRo.Syvotro.Core.GISCore.LocatorZ* fLocator, PriveRo.Syvotro.Core.GISCore.LocatorZ* lLocator, [MarshalAs(UnmanagedType.U1)] bool control)
    {
        return InsertTinBreakline(tin, fLocator, lLocator, control);
    }

    internal static unsafe double GetTinHeight(PriveRo.Syvotro.Core.GISCore.TIN* tin, PriveRo.Syvotro.Core.GISCore.Locator* locator) => -1.0;

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool TinIntersectsBox(PriveRo.Syvotro.Core.GISCore.TIN* tin, PriveRo.Syvotro.Core.GISCore.Box2D* box) => false;

    internal static unsafe double GetTinNearestEdgeDistance(
      PriveRo.Syvotro.Core.GISCore.TIN* tin,
      PriveRo.Syvotro.Core.GISCore.Locator* locator,
      PriveRo.Syvotro.Core.GISCore.Locator* vert1,
      PriveRo.Syvotro.Core.GISCore.Locator* vert2,
      PriveRo.Syvotro.Core.GISCore.Locator* minVert) => double.MaxValue;

    /// <summary>
    /// The single-size form always uses 0L for the third argument of the full resize.
    /// </summary>
    internal static unsafe void ResizeIndexVector(NativeTypes.IndexVector* vector, ulong _Newsize)
    {
        ResizeIndexVector(vector, _Newsize, 0L);
    }

    /// <summary>
    /// True only when the reported size is exactly 0.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsIndexVectorEmpty(NativeTypes.IndexVector* vector) => IndexVectorSize(vector) == 0UL;

    /// <summary>
    /// Like the index vector resize, the extra argument is fixed at 0L.
    /// </summary>
    internal static unsafe void ResizeEdgeVector(NativeTypes.EdgeVector* vector, ulong _Newsize)
    {
        ResizeEdgeVector(vector, _Newsize, 0L);
    }

    /// <summary>
    /// Facet vectors are resized through the three-argument form with the same fixed 0L.
    /// </summary>
    internal static unsafe void ResizeFacetVector(NativeTypes.FacetVector* vector, ulong _Newsize)
    {
        ResizeFacetVector(vector, _Newsize, 0L);
    }

    /// <summary>
    /// The junction, edge, facet and TIN bound allocators all carry no state, so each init hands
    /// back its argument.
    /// </summary>
    internal static unsafe NativeTypes.JunctionAllocatorRef* InitJunctionAllocator(NativeTypes.JunctionAllocatorRef* allocator) => allocator;

    internal static unsafe NativeTypes.EdgeAllocatorRef* InitEdgeAllocator(NativeTypes.EdgeAllocatorRef* allocator) => allocator;

    internal static unsafe NativeTypes.FacetAllocatorRef* InitFacetAllocator(NativeTypes.FacetAllocatorRef* allocator) => allocator;

    internal static unsafe NativeTypes.TinBoundAllocatorRef* InitTinBoundAllocator(NativeTypes.TinBoundAllocatorRef* allocator) => allocator;

    /// <summary>
    /// The offset is signed and applied by the implementation routine; the iterator pointer is
    /// returned for chaining.
    /// </summary>
    internal static unsafe NativeTypes.NativeBlock64* AdvanceJunctionIterator(NativeTypes.NativeBlock64* iterator, long _Off)
    {
        AdvanceJunctionIteratorImpl((NativeTypes.JunctionIteratorImpl*)iterator, _Off);
        return iterator;
    }

    /// <summary>
    /// Same pattern for edge iterators: the block is cast to its implementation layout and moved by
    /// _Off.
    /// </summary>
    internal static unsafe NativeTypes.NativeBlock54* AdvanceEdgeIterator(NativeTypes.NativeBlock54* iterator, long _Off)
    {
        AdvanceEdgeIteratorImpl((NativeTypes.EdgeIteratorImpl*)iterator, _Off);
        return iterator;
    }

    /// <summary>
    /// Facet iterators move through their own implementation worker; the block pointer comes back
    /// unchanged.
    /// </summary>
    internal static unsafe NativeTypes.NativeBlock56* AdvanceFacetIterator(NativeTypes.NativeBlock56* iterator, long _Off)
    {
        AdvanceFacetIteratorImpl((NativeTypes.FacetIteratorImpl*)iterator, _Off);
        return iterator;
    }

    /// <summary>
    /// TIN bound iterators step by whole TINBound elements, not pointers, since this container
    /// holds the bounds by value.
    /// </summary>
    internal static unsafe NativeTypes.NativeBlock75* AdvanceTinBoundIterator(NativeTypes.NativeBlock75* iterator, long _Off)
    {
        AdvanceTinBoundIteratorImpl((NativeTypes.TinBoundIteratorImpl*)iterator, _Off);
        return iterator;
    }

    /// <summary>
    /// Fills _Count slots starting at _First from _Val through the core routine; the allocator and
    /// tags are not passed on.
    /// </summary>
    internal static unsafe void FillJunctionArray(
      PriveRo.Syvotro.Core.GISCore.Junction** _First,
      ulong _Count,
      PriveRo.Syvotro.Core.GISCore.Junction** _Val,
      NativeTypes.JunctionAllocatorRef* allocator,
      NativeTypes._Scalar_ptr_iterator_tag categoryTag,
      NativeTypes._Range_checked_iterator_tag rangeTag)
    {
        FillJunctionArrayCore(_First, _Count, _Val);
    }

    /// <summary>
    /// The edge pointer array is filled the same way; only the first three arguments reach the
    /// core.
    /// </summary>
    internal static unsafe void FillEdgeArray(
      PriveRo.Syvotro.Core.GISCore.Edge** _First,
      ulong _Count,
      PriveRo.Syvotro.Core.GISCore.Edge** _Val,
      NativeTypes.EdgeAllocatorRef* allocator,
      NativeTypes._Scalar_ptr_iterator_tag categoryTag,
      NativeTypes._Range_checked_iterator_tag rangeTag)
    {
        FillEdgeArrayCore(_First, _Count, _Val);
    }

    /// <summary>
    /// Facet pointer slots are filled by the core routine; the remaining arguments only pick this
    /// overload.
    /// </summary>
    internal static unsafe void FillFacetArray(
      PriveRo.Syvotro.Core.GISCore.Facet** _First,
      ulong _Count,
      PriveRo.Syvotro.Core.GISCore.Facet** _Val,
      NativeTypes.FacetAllocatorRef* allocator,
      NativeTypes._Scalar_ptr_iterator_tag categoryTag,
      NativeTypes._Range_checked_iterator_tag rangeTag)
    {
        FillFacetArrayCore(_First, _Count, _Val);
    }

    /// <summary>
    /// All four move categories are undefined-move tags, so moves of these ranges take the copy
    /// routines below.
    /// </summary>
    internal static unsafe NativeTypes._Undefined_move_tag JunctionMoveCategory(PriveRo.Syvotro.Core.GISCore.Junction*** first) => new NativeTypes._Undefined_move_tag();

    internal static unsafe NativeTypes._Undefined_move_tag EdgeMoveCategory(PriveRo.Syvotro.Core.GISCore.Edge*** first) => new NativeTypes._Undefined_move_tag();

    internal static unsafe NativeTypes._Undefined_move_tag FacetMoveCategory(PriveRo.Syvotro.Core.GISCore.Facet*** first) => new NativeTypes._Undefined_move_tag();

    internal static unsafe NativeTypes._Undefined_move_tag TinBoundMoveCategory(PriveRo.Syvotro.Core.GISCore.TINBound** first) => new NativeTypes._Undefined_move_tag();

    /// <summary>
    /// The different-base tag chooses the overload that pulls the raw pointer out of the checked
    /// iterator.
    /// </summary>
    internal static unsafe PriveRo.Syvotro.Core.GISCore.Junction** ToJunctionIterator(NativeTypes.NativeBlock64* _It)
    {
        NativeTypes._Different_checked_iterator_base_type_tag checkedIteratorBaseTypeTag = new NativeTypes._Different_checked_iterator_base_type_tag();
        return ToJunctionIterator(_It, checkedIteratorBaseTypeTag);
    }

    /// <summary>
    /// Moving junction pointers is a copy into _Dest; the allocator is passed to the copy, but the
    /// tags are not.
    /// </summary>
    internal static unsafe PriveRo.Syvotro.Core.GISCore.Junction** MoveJunctionRange(
      PriveRo.Syvotro.Core.GISCore.Junction** _First,
      PriveRo.Syvotro.Core.GISCore.Junction** _Last,
      PriveRo.Syvotro.Core.GISCore.Junction** _Dest,
      NativeTypes.JunctionAllocatorRef* _Al,
      NativeTypes._Undefined_move_tag moveTag,
      NativeTypes._Range_checked_iterator_tag rangeTag)
    {
        return CopyJunctionRange(_First, _Last, _Dest, _Al);
    }

    /// <summary>
    /// Unwraps a checked edge iterator through the two-argument overload.
    /// </summary>
    internal static unsafe PriveRo.Syvotro.Core.GISCore.Edge** ToEdgeIterator(NativeTypes.NativeBlock54* _It)
    {
        NativeTypes._Different_checked_iterator_base_type_tag checkedIteratorBaseTypeTag = new NativeTypes._Different_checked_iterator_base_type_tag();
        return ToEdgeIterator(_It, checkedIteratorBaseTypeTag);
    }

    /// <summary>
    /// Edge ranges are copied, not moved; the result comes straight from CopyEdgeRange.
    /// </summary>
    internal static unsafe PriveRo.Syvotro.Core.GISCore.Edge** MoveEdgeRange(
      PriveRo.Syvotro.Core.GISCore.Edge** _First,
      PriveRo.Syvotro.Core.GISCore.Edge** _Last,
      PriveRo.Syvotro.Core.GISCore.Edge** _Dest,
      NativeTypes.EdgeAllocatorRef* _Al,
      NativeTypes._Undefined_move_tag moveTag,
      NativeTypes._Range_checked_iterator_tag rangeTag)
    {
        return CopyEdgeRange(_First, _Last, _Dest, _Al);
    }

    /// <summary>
    /// Unwraps a checked facet iterator through the two-argument overload.
    /// </summary>
    internal static unsafe PriveRo.Syvotro.Core.GISCore.Facet** ToFacetIterator(NativeTypes.NativeBlock56* _It)
    {
        NativeTypes._Different_checked_iterator_base_type_tag checkedIteratorBaseTypeTag = new NativeTypes._Different_checked_iterator_base_type_tag();
        return ToFacetIterator(_It, checkedIteratorBaseTypeTag);
    }

    /// <summary>
    /// Facet ranges go through CopyFacetRange, and the allocator is passed along.
    /// </summary>
    internal static unsafe PriveRo.Syvotro.Core.GISCore.Facet** MoveFacetRange(
      PriveRo.Syvotro.Core.GISCore.Facet** _First,
      PriveRo.Syvotro.Core.GISCore.Facet** _Last,
      PriveRo.Syvotro.Core.GISCore.Facet** _Dest,
      NativeTypes.FacetAllocatorRef* _Al,
      NativeTypes._Undefined_move_tag moveTag,
      NativeTypes._Range_checked_iterator_tag rangeTag)
    {
        return CopyFacetRange(_First, _Last, _Dest, _Al);
    }

    /// <summary>
    /// Unlike the junction, edge and facet forms, this gives a TINBound* because the bounds are
    /// stored by value.
    /// </summary>
    internal static unsafe PriveRo.Syvotro.Core.GISCore.TINBound* ToTinBoundIterator(NativeTypes.NativeBlock75* _It)
    {
        NativeTypes._Different_checked_iterator_base_type_tag checkedIteratorBaseTypeTag = new NativeTypes._Different_checked_iterator_base_type_tag();
        return ToTinBoundIterator(_It, checkedIteratorBaseTypeTag);
    }

    /// <summary>
    /// TINBound objects are copied element by element into _Dest through CopyTinBoundRange.
    /// </summary>
    internal static unsafe PriveRo.Syvotro.Core.GISCore.TINBound* MoveTinBoundRange(
      PriveRo.Syvotro.Core.GISCore.TINBound* _First,
      PriveRo.Syvotro.Core.GISCore.TINBound* _Last,
      PriveRo.Syvotro.Core.GISCore.TINBound* _Dest,
      NativeTypes.TinBoundAllocatorRef* _Al,
      NativeTypes._Undefined_move_tag moveTag,
      NativeTypes._Range_checked_iterator_tag rangeTag)
    {
        return CopyTinBoundRange(_First, _Last, _Dest, _Al);
    }

    /// <summary>
    /// Ignores the tag value and returns the raw junction slot pointer held by the iterator.
    /// </summary>
    internal static unsafe PriveRo.Syvotro.Core.GISCore.Junction** ToJunctionIterator(
      NativeTypes.NativeBlock64* _It,
      NativeTypes._Different_checked_iterator_base_type_tag baseTag)
    {
        return JunctionIteratorPointer(_It);
    }
}
