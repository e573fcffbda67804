/*
 * Thin static forwarders for native-style containers that hold Edge, Facet, Junction and Fence
 * pointers or TINBound values, plus int-keyed tree iterators, a few TIN model lookups and Query
 * data-type bit tests. Allocation, comparison, iterator setup and buffer teardown are passed to
 * helper calls that receive the same pointers given here. Tag-returning methods return either the
 * tag the caller passed in or a fresh empty tag, and never touch container data. No method keeps
 * state of its own; all work happens through the pointers passed in. The one required call order
 * is in TryGetFacetElevation: ahgr must succeed before *facet is used by ahgs.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

internal unsafe partial class Module1 {
    /// <summary>
    /// Converts an iterator block into a raw Edge** by forwarding to agyq. The tag argument is
    /// never read; its distinct type only selects this overload. The Facet and TINBound converters
    /// below follow the same shape.
    /// </summary>
    internal static unsafe PriveRo.Syvotro.Core.GISCore.Edge** ToEdgeIterator(NativeTypes.NativeBlock54* _It, NativeTypes._Different_checked_iterator_base_type_tag tag) {
        return agyq(_It);
    }

    /// <summary>
    /// Same pattern as ToEdgeIterator, for Facet blocks, forwarding to agyr.
    /// </summary>
    internal static unsafe PriveRo.Syvotro.Core.GISCore.Facet** ToFacetIterator(NativeTypes.NativeBlock56* _It, NativeTypes._Different_checked_iterator_base_type_tag tag) {
        return agyr(_It);
    }

    /// <summary>
    /// Unlike the Edge and Facet converters, this returns TINBound* rather than a
    /// pointer-to-pointer. The conversion is done by agys.
    /// </summary>
    internal static unsafe PriveRo.Syvotro.Core.GISCore.TINBound* ToTinBoundIterator(NativeTypes.NativeBlock75* _It, NativeTypes._Different_checked_iterator_base_type_tag tag) {
        return agys(_It);
    }

    /// <summary>
    /// Returns the caller's tag pointer unchanged and never reads the iterator argument. Callers
    /// use these tag helpers to get a random_access_iterator_tag for overload selection. Nothing is
    /// allocated or written.
    /// </summary>
    internal static unsafe NativeTypes.random_access_iterator_tag* JunctionIteratorBase(NativeTypes.random_access_iterator_tag* iteratorTag, PriveRo.Syvotro.Core.GISCore.Junction*** iterator) {
        return iteratorTag;
    }

    /// <summary>
    /// Same as JunctionIteratorBase, for Edge iterators: the tag pointer comes back untouched.
    /// </summary>
    internal static unsafe NativeTypes.random_access_iterator_tag* EdgeIteratorBase(NativeTypes.random_access_iterator_tag* iteratorTag, PriveRo.Syvotro.Core.GISCore.Edge*** iterator) {
        return iteratorTag;
    }

    /// <summary>
    /// Same as JunctionIteratorBase, for Facet iterators.
    /// </summary>
    internal static unsafe NativeTypes.random_access_iterator_tag* FacetIteratorBase(NativeTypes.random_access_iterator_tag* iteratorTag, PriveRo.Syvotro.Core.GISCore.Facet*** iterator) {
        return iteratorTag;
    }

    /// <summary>
    /// Returns the container pointer it was given and ignores the allocator. The Facet, Edge,
    /// Junction and Fence versions below have the same form.
    /// </summary>
    internal static unsafe NativeTypes.AllocatorRef* ReturnTinBoundContainer(NativeTypes.AllocatorRef* container, NativeTypes.TinBoundAllocatorRef* allocator) {
        return container;
    }

    /// <summary>
    /// Marked SpecialName. Returns target and never reads source, so no field of either allocator
    /// changes. The result is always the left-hand object.
    /// </summary>
    [SpecialName]
    internal static unsafe NativeTypes.TinBoundAllocatorRef* AssignTinBoundAllocator(NativeTypes.TinBoundAllocatorRef* target, NativeTypes.TinBoundAllocatorRef* source) {
        return target;
    }

    /// <summary>
    /// The allocator is not read. The cap depends only on the constant below.
    /// </summary>
    internal static unsafe ulong MaxFacetCount(NativeTypes.FacetAllocatorRef* allocator) {
        // maxCount is a positive constant, so the conditional always yields it and the 1UL
        // fallback is never taken. MaxEdgeCount, MaxJunctionCount, MaxFenceCount and
        // MaxSetAllocCount use the same constant. MaxTinBoundCount and MaxMapAllocCount use
        // smaller ones.
        ulong maxCount = 2305843009213693951UL;
        return (0 < maxCount ? maxCount : 1UL);
    }

    /// <summary>
    /// Requests room for _Count Facet pointers from agzg, with 0 as the second argument. The
    /// allocator parameter is not passed on, so each call's result depends only on _Count.
    /// </summary>
    internal static unsafe PriveRo.Syvotro.Core.GISCore.Facet** AllocateFacets(NativeTypes.FacetAllocatorRef* allocator, ulong _Count) {
        return agzg(_Count, 0);
    }

    /// <summary>
    /// Identity return for Facet containers; the allocator is not consulted.
    /// </summary>
    internal static unsafe NativeTypes.AllocatorRef* ReturnFacetContainer(NativeTypes.AllocatorRef* container, NativeTypes.FacetAllocatorRef* allocator) {
        return container;
    }

    /// <summary>
    /// Same behaviour as AssignTinBoundAllocator: returns target and does not read source.
    /// </summary>
    [SpecialName]
    internal static unsafe NativeTypes.FacetAllocatorRef* AssignFacetAllocator(NativeTypes.FacetAllocatorRef* target, NativeTypes.FacetAllocatorRef* source) {
        return target;
    }

    /// <summary>
    /// Same constant cap as MaxFacetCount; the allocator argument plays no part.
    /// </summary>
    internal static unsafe ulong MaxEdgeCount(NativeTypes.EdgeAllocatorRef* allocator) {
        ulong maxCount = 2305843009213693951UL;
        return (0 < maxCount ? maxCount : 1UL);
    }

    /// <summary>
    /// Requests _Count Edge pointers from agzq with a trailing 0. The allocator argument is not
    /// forwarded.
    /// </summary>
    internal static unsafe PriveRo.Syvotro.Core.GISCore.Edge** AllocateEdges(NativeTypes.EdgeAllocatorRef* allocator, ulong _Count) {
        return agzq(_Count, 0);
    }

    /// <summary>
    /// Identity return for Edge containers.
    /// </summary>
    internal static unsafe NativeTypes.AllocatorRef* ReturnEdgeContainer(NativeTypes.AllocatorRef* container, NativeTypes.EdgeAllocatorRef* allocator) {
        return container;
    }

    /// <summary>
    /// Returns target unchanged; source is not read.
    /// </summary>
    [SpecialName]
    internal static unsafe NativeTypes.EdgeAllocatorRef* AssignEdgeAllocator(NativeTypes.EdgeAllocatorRef* target, NativeTypes.EdgeAllocatorRef* source) {
        return target;
    }

    /// <summary>
    /// Same constant cap as MaxFacetCount and MaxEdgeCount.
    /// </summary>
    internal static unsafe ulong MaxJunctionCount(NativeTypes.JunctionAllocatorRef* allocator) {
        ulong maxCount = 2305843009213693951UL;
        return (0 < maxCount ? maxCount : 1UL);
    }

    /// <summary>
    /// Requests _Count Junction pointers from ahaa with a trailing 0. The allocator argument is not
    /// forwarded.
    /// </summary>
    internal static unsafe PriveRo.Syvotro.Core.GISCore.Junction** AllocateJunctions(NativeTypes.JunctionAllocatorRef* allocator, ulong _Count) {
        return ahaa(_Count, 0);
    }

    /// <summary>
    /// Identity return for Junction containers.
    /// </summary>
    internal static unsafe NativeTypes.AllocatorRef* ReturnJunctionContainer(NativeTypes.AllocatorRef* container, NativeTypes.JunctionAllocatorRef* allocator) {
        return container;
    }

    /// <summary>
    /// Returns target unchanged; source is not read.
    /// </summary>
    [SpecialName]
    internal static unsafe NativeTypes.JunctionAllocatorRef* AssignJunctionAllocator(NativeTypes.JunctionAllocatorRef* target, NativeTypes.JunctionAllocatorRef* source) {
        return target;
    }

    /// <summary>
    /// This cap is smaller than the pointer-container cap. As with the others, the positive
    /// constant makes the 1UL branch unreachable.
    /// </summary>
    internal static unsafe ulong MaxTinBoundCount(NativeTypes.TinBoundAllocatorRef* allocator) {
        ulong maxCount = 1152921504606846975UL;
        return (0 < maxCount ? maxCount : 1UL);
    }

    /// <summary>
    /// Requests _Count TINBound values from ahak with a trailing 0. The element type here is
    /// TINBound itself, not a pointer to it.
    /// </summary>
    internal static unsafe PriveRo.Syvotro.Core.GISCore.TINBound* AllocateTinBounds(NativeTypes.TinBoundAllocatorRef* allocator, ulong _Count) {
        return ahak(_Count, 0);
    }

    /// <summary>
    /// Builds the element at slot _Ptr from _Val through ahao, in that argument order. The
    /// allocator is not consulted.
    /// </summary>
    internal static unsafe void ConstructTinBound(NativeTypes.TinBoundAllocatorRef* allocator, PriveRo.Syvotro.Core.GISCore.TINBound* _Ptr, PriveRo.Syvotro.Core.GISCore.TINBound* _Val) {
        ahao(_Ptr, _Val);
    }

    /// <summary>
    /// Returns the negation of ahav(left, _Right). The Facet, Edge, Junction, map-node and Fence
    /// not-equal helpers below use the same negation with their own comparers.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsNotEqualIteratorBase(NativeTypes.TinBoundIteratorImpl* left, NativeTypes.TinBoundIteratorImpl* _Right) {
        return !ahav(left, _Right);
    }

    /// <summary>
    /// Returns the caller's tag for a TINBound range. Neither first nor last is read.
    /// </summary>
    internal static unsafe NativeTypes.random_access_iterator_tag* TinBoundIteratorRange(NativeTypes.random_access_iterator_tag* iteratorTag, PriveRo.Syvotro.Core.GISCore.TINBound** first, PriveRo.Syvotro.Core.GISCore.TINBound** last) {
        return iteratorTag;
    }

    /// <summary>
    /// Dereferences _It once to get the stored TINBound pointer. _It must point at readable memory,
    /// because there is no null check.
    /// </summary>
    internal static unsafe PriveRo.Syvotro.Core.GISCore.TINBound* UnwrapTinBoundPointer(PriveRo.Syvotro.Core.GISCore.TINBound** _It, NativeTypes._Unchanged_checked_iterator_base_type_tag tag) {
        return *_It;
    }

    /// <summary>
    /// Supplies a fresh unchanged-base tag so callers need not build one. The result is always
    /// *_It.
    /// </summary>
    internal static unsafe PriveRo.Syvotro.Core.GISCore.TINBound* UnwrapTinBoundIterator(PriveRo.Syvotro.Core.GISCore.TINBound** _It) {
        return UnwrapTinBoundPointer(_It, new NativeTypes._Unchanged_checked_iterator_base_type_tag());
    }

    /// <summary>
    /// Passes the iterator to ClearIteratorBase, reinterpreted as _Iterator_base_aux. The pointer
    /// cast keeps the address, so the call works on the start of the same object. The same pointer
    /// is returned so calls can be chained.
    /// </summary>
    internal static unsafe NativeTypes.LongValue60* ReleaseTinBoundIteratorBase(NativeTypes.LongValue60* iterator) {
        ClearIteratorBase((NativeTypes._Iterator_base_aux*)iterator);
        return iterator;
    }

    /// <summary>
    /// Outer release layer: it casts to LongValue60 and delegates. Both layers therefore end in one
    /// ClearIteratorBase call on the same address.
    /// </summary>
    internal static unsafe NativeTypes.wq* ReleaseTinBoundIterator(NativeTypes.wq* iterator) {
        ReleaseTinBoundIteratorBase((NativeTypes.LongValue60*)iterator);
        return iterator;
    }

    /// <summary>
    /// Sets up the iterator in place by calling ahbg with element pointer _Ptr and owning container
    /// _Pvector, then returns the same iterator for chaining.
    /// </summary>
    internal static unsafe NativeTypes.NativeBlock75* InitTinBoundContainer(NativeTypes.NativeBlock75* iterator, PriveRo.Syvotro.Core.GISCore.TINBound* _Ptr, NativeTypes._Container_base_aux* _Pvector) {
        ahbg((NativeTypes.TinBoundIteratorImpl*)iterator, _Ptr, _Pvector);
        return iterator;
    }

    /// <summary>
    /// Not-equal test for Facet iterators: the negation of ahbl.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsNotEqualFacetBase(NativeTypes.FacetIteratorImpl* left, NativeTypes.FacetIteratorImpl* _Right) {
        return !ahbl(left, _Right);
    }

    /// <summary>
    /// Returns the caller's tag for a Facet range; first and last are not read.
    /// </summary>
    internal static unsafe NativeTypes.random_access_iterator_tag* FacetIteratorRange(NativeTypes.random_access_iterator_tag* iteratorTag, PriveRo.Syvotro.Core.GISCore.Facet*** first, PriveRo.Syvotro.Core.GISCore.Facet*** last) {
        return iteratorTag;
    }

    /// <summary>
    /// A single dereference gives the stored Facet** value. There is no null check on _It.
    /// </summary>
    internal static unsafe PriveRo.Syvotro.Core.GISCore.Facet** UnwrapFacetPointer(PriveRo.Syvotro.Core.GISCore.Facet*** _It, NativeTypes._Unchanged_checked_iterator_base_type_tag tag) {
        return *_It;
    }

    /// <summary>
    /// Wraps UnwrapFacetPointer with a fresh tag; the result is *_It.
    /// </summary>
    internal static unsafe PriveRo.Syvotro.Core.GISCore.Facet** UnwrapFacetIterator(PriveRo.Syvotro.Core.GISCore.Facet*** _It) {
        return UnwrapFacetPointer(_It, new NativeTypes._Unchanged_checked_iterator_base_type_tag());
    }

    /// <summary>
    /// Passes the Facet iterator base to ClearIteratorBase at the same address and returns it.
    /// </summary>
    internal static unsafe NativeTypes.LongValue41* ReleaseFacetIteratorBase(NativeTypes.LongValue41* iterator) {
        ClearIteratorBase((NativeTypes._Iterator_base_aux*)iterator);
        return iterator;
    }

    /// <summary>
    /// Casts to LongValue41 and delegates to ReleaseFacetIteratorBase, so exactly one
    /// ClearIteratorBase call runs.
    /// </summary>
    internal static unsafe NativeTypes.ws* ReleaseFacetIterator(NativeTypes.ws* iterator) {
        ReleaseFacetIteratorBase((NativeTypes.LongValue41*)iterator);
        return iterator;
    }

    /// <summary>
    /// Initializes a Facet iterator in place through ahbv, from element pointer and owning
    /// container.
    /// </summary>
    internal static unsafe NativeTypes.NativeBlock56* InitFacetContainer(NativeTypes.NativeBlock56* iterator, PriveRo.Syvotro.Core.GISCore.Facet** _Ptr, NativeTypes._Container_base_aux* _Pvector) {
        ahbv((NativeTypes.FacetIteratorImpl*)iterator, _Ptr, _Pvector);
        return iterator;
    }

    /// <summary>
    /// Not-equal test for Edge iterators: the negation of ahcb.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsNotEqualEdgeBase(NativeTypes.EdgeIteratorImpl* left, NativeTypes.EdgeIteratorImpl* _Right) {
        return !ahcb(left, _Right);
    }

    /// <summary>
    /// Returns the caller's tag for an Edge range; first and last are not read.
    /// </summary>
    internal static unsafe NativeTypes.random_access_iterator_tag* EdgeIteratorRange(NativeTypes.random_access_iterator_tag* iteratorTag, PriveRo.Syvotro.Core.GISCore.Edge*** first, PriveRo.Syvotro.Core.GISCore.Edge*** last) {
        return iteratorTag;
    }

    /// <summary>
    /// A single dereference of _It, with no null check.
    /// </summary>
    internal static unsafe PriveRo.Syvotro.Core.GISCore.Edge** UnwrapEdgePointer(PriveRo.Syvotro.Core.GISCore.Edge*** _It, NativeTypes._Unchanged_checked_iterator_base_type_tag tag) {
        return *_It;
    }

    /// <summary>
    /// Wraps UnwrapEdgePointer with a fresh unchanged-base tag.
    /// </summary>
    internal static unsafe PriveRo.Syvotro.Core.GISCore.Edge** UnwrapEdgeIterator(PriveRo.Syvotro.Core.GISCore.Edge*** _It) {
        return UnwrapEdgePointer(_It, new NativeTypes._Unchanged_checked_iterator_base_type_tag());
    }

    /// <summary>
    /// Passes the Edge iterator base to ClearIteratorBase at the same address.
    /// </summary>
    internal static unsafe NativeTypes.LongValue39* ReleaseEdgeIteratorBase(NativeTypes.LongValue39* iterator) {
        ClearIteratorBase((NativeTypes._Iterator_base_aux*)iterator);
        return iterator;
    }

    /// <summary>
    /// Casts to LongValue39 and delegates to ReleaseEdgeIteratorBase.
    /// </summary>
    internal static unsafe NativeTypes.wu* ReleaseEdgeIterator(NativeTypes.wu* iterator) {
        ReleaseEdgeIteratorBase((NativeTypes.LongValue39*)iterator);
        return iterator;
    }

    /// <summary>
    /// Initializes an Edge iterator in place through ahcl.
    /// </summary>
    internal static unsafe NativeTypes.NativeBlock54* InitEdgeContainer(NativeTypes.NativeBlock54* iterator, PriveRo.Syvotro.Core.GISCore.Edge** _Ptr, NativeTypes._Container_base_aux* _Pvector) {
        ahcl((NativeTypes.EdgeIteratorImpl*)iterator, _Ptr, _Pvector);
        return iterator;
    }

    /// <summary>
    /// Not-equal test for Junction iterators: the negation of ahcr.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsNotEqualJunctionBase(NativeTypes.JunctionIteratorImpl* left, NativeTypes.JunctionIteratorImpl* _Right) {
        return !ahcr(left, _Right);
    }

    /// <summary>
    /// Returns the caller's tag for a Junction range.
    /// </summary>
    internal static unsafe NativeTypes.random_access_iterator_tag* JunctionIteratorRange(NativeTypes.random_access_iterator_tag* iteratorTag, PriveRo.Syvotro.Core.GISCore.Junction*** first, PriveRo.Syvotro.Core.GISCore.Junction*** last) {
        return iteratorTag;
    }

    /// <summary>
    /// A single dereference of _It, with no null check.
    /// </summary>
    internal static unsafe PriveRo.Syvotro.Core.GISCore.Junction** UnwrapJunctionPointer(PriveRo.Syvotro.Core.GISCore.Junction*** _It, NativeTypes._Unchanged_checked_iterator_base_type_tag tag) {
        return *_It;
    }

    /// <summary>
    /// Wraps UnwrapJunctionPointer with a fresh unchanged-base tag.
    /// </summary>
    internal static unsafe PriveRo.Syvotro.Core.GISCore.Junction** UnwrapJunctionIterator(PriveRo.Syvotro.Core.GISCore.Junction*** _It) {
        return UnwrapJunctionPointer(_It, new NativeTypes._Unchanged_checked_iterator_base_type_tag());
    }

    /// <summary>
    /// Passes the Junction iterator base to ClearIteratorBase at the same address.
    /// </summary>
    internal static unsafe NativeTypes.LongValue49* ReleaseJunctionIteratorBase(NativeTypes.LongValue49* iterator) {
        ClearIteratorBase((NativeTypes._Iterator_base_aux*)iterator);
        return iterator;
    }

    /// <summary>
    /// Casts to LongValue49 and delegates to ReleaseJunctionIteratorBase.
    /// </summary>
    internal static unsafe NativeTypes.ww* ReleaseJunctionIterator(NativeTypes.ww* iterator) {
        ReleaseJunctionIteratorBase((NativeTypes.LongValue49*)iterator);
        return iterator;
    }

    /// <summary>
    /// Initializes a Junction iterator in place through ahdb. Note that it returns NativeBlock64,
    /// not NativeBlock54.
    /// </summary>
    internal static unsafe NativeTypes.NativeBlock64* InitJunctionContainer(NativeTypes.NativeBlock64* iterator, PriveRo.Syvotro.Core.GISCore.Junction** _Ptr, NativeTypes._Container_base_aux* _Pvector) {
        ahdb((NativeTypes.JunctionIteratorImpl*)iterator, _Ptr, _Pvector);
        return iterator;
    }

    /// <summary>
    /// Passes the buffer to ahdf after a pointer cast. The address is unchanged.
    /// </summary>
    internal static unsafe void DestroyTinBoundBuffer(NativeTypes.Block24Slot73* buffer) {
        ahdf((NativeTypes.wg*)buffer);
    }

    internal static unsafe void DestroyTinBoundNode(PriveRo.Syvotro.Core.GISCore.TINBound* _Ptr) {
    }

    internal static unsafe void DeallocateTinBoundNode(NativeTypes.TinBoundAllocatorRef* allocator, PriveRo.Syvotro.Core.GISCore.TINBound* _Ptr) {
        DestroyTinBoundNode(_Ptr);
    }

    /// <summary>
    /// Returns a non-scalar tag for TINBound ranges. The Facet, Edge, Junction and Fence range
    /// helpers return a scalar tag instead, so overloads that take these tags resolve differently
    /// for TINBound.
    /// </summary>
    internal static unsafe NativeTypes._Nonscalar_ptr_iterator_tag TinBoundPointerRangeTag(PriveRo.Syvotro.Core.GISCore.TINBound** first, PriveRo.Syvotro.Core.GISCore.TINBound** last) {
        return new NativeTypes._Nonscalar_ptr_iterator_tag();
    }

    /// <summary>
    /// Releases the block at _Ptr through delete.
    /// </summary>
    internal static unsafe void FreeTinBounds(NativeTypes.TinBoundAllocatorRef* allocator, PriveRo.Syvotro.Core.GISCore.TINBound* _Ptr, ulong count) {
        delete(_Ptr);
    }

    /// <summary>
    /// Hands the Facet buffer to ahdp at the same address.
    /// </summary>
    internal static unsafe void DestroyFacetBufferBase(NativeTypes.Block24Slot54* buffer) {
        ahdp((NativeTypes.wj*)buffer);
    }

    internal static unsafe void DestroyFacetRange(PriveRo.Syvotro.Core.GISCore.Facet** _First, PriveRo.Syvotro.Core.GISCore.Facet** _Last, NativeTypes.FacetAllocatorRef* _Al, NativeTypes._Scalar_ptr_iterator_tag tag) {
    }

    /// <summary>
    /// Scalar tag for Facet pointer ranges; first and last are not read.
    /// </summary>
    internal static unsafe NativeTypes._Scalar_ptr_iterator_tag FacetPointerRangeTag(PriveRo.Syvotro.Core.GISCore.Facet*** first, PriveRo.Syvotro.Core.GISCore.Facet*** last) {
        return new NativeTypes._Scalar_ptr_iterator_tag();
    }

    /// <summary>
    /// Releases the Facet pointer block at _Ptr through delete.
    /// </summary>
    internal static unsafe void FreeFacets(NativeTypes.FacetAllocatorRef* allocator, PriveRo.Syvotro.Core.GISCore.Facet** _Ptr, ulong count) {
        delete(_Ptr);
    }

    /// <summary>
    /// Hands the Edge buffer to ahdx at the same address.
    /// </summary>
    internal static unsafe void DestroyEdgeBuffer(NativeTypes.Block24Slot52* buffer) {
        ahdx((NativeTypes.wl*)buffer);
    }

    internal static unsafe void DestroyEdgeRange(PriveRo.Syvotro.Core.GISCore.Edge** _First, PriveRo.Syvotro.Core.GISCore.Edge** _Last, NativeTypes.EdgeAllocatorRef* _Al, NativeTypes._Scalar_ptr_iterator_tag tag) {
    }

    /// <summary>
    /// Scalar tag for Edge pointer ranges.
    /// </summary>
    internal static unsafe NativeTypes._Scalar_ptr_iterator_tag EdgePointerRangeTag(PriveRo.Syvotro.Core.GISCore.Edge*** first, PriveRo.Syvotro.Core.GISCore.Edge*** last) {
        return new NativeTypes._Scalar_ptr_iterator_tag();
    }

    /// <summary>
    /// Releases the Edge pointer block at _Ptr through delete.
    /// </summary>
    internal static unsafe void FreeEdges(NativeTypes.EdgeAllocatorRef* allocator, PriveRo.Syvotro.Core.GISCore.Edge** _Ptr, ulong count) {
        delete(_Ptr);
    }

    /// <summary>
    /// Hands the Junction buffer to ahef at the same address.
    /// </summary>
    internal static unsafe void DestroyJunctionBuffer(NativeTypes.Block24Slot62* buffer) {
        ahef((NativeTypes.wn*)buffer);
    }

    internal static unsafe void DestroyJunctionRange(PriveRo.Syvotro.Core.GISCore.Junction** _First, PriveRo.Syvotro.Core.GISCore.Junction** _Last, NativeTypes.JunctionAllocatorRef* _Al, NativeTypes._Scalar_ptr_iterator_tag tag) {
    }

    /// <summary>
    /// Scalar tag for Junction pointer ranges.
    /// </summary>
    internal static unsafe NativeTypes._Scalar_ptr_iterator_tag JunctionPointerRangeTag(PriveRo.Syvotro.Core.GISCore.Junction*** first, PriveRo.Syvotro.Core.GISCore.Junction*** last) {
        return new NativeTypes._Scalar_ptr_iterator_tag();
    }

    /// <summary>
    /// Releases the Junction pointer block at _Ptr through delete.
    /// </summary>
    internal static unsafe void FreeJunctions(NativeTypes.JunctionAllocatorRef* allocator, PriveRo.Syvotro.Core.GISCore.Junction** _Ptr, ulong count) {
        delete(_Ptr);
    }

    /// <summary>
    /// Two-step lookup: ahgr is called with the locator and the facet pointer, and only if it
    /// succeeds is *facet passed to ahgs to compute the value. On failure, elevation is left
    /// untouched. Example: if ahgr returns 3 and leaves 7 in *facet, *elevation receives
    /// ahgs(model, locator, 7) and the method returns true.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool TryGetFacetElevation(PriveRo.Syvotro.Core.GISCore.TINModel* model, PriveRo.Syvotro.Core.GISCore.LocatorZ* locator, int* facet, double* elevation) {
        bool found;
        // Only a negative return counts as failure; zero is a success.
        if(ahgr(model, locator, facet) < 0) {
            found = false;
        }
        else {
            *elevation = ahgs(model, locator, *facet);
            found = true;
        }
        return found;
    }

    /// <summary>
    /// ahgs runs first, and its result becomes ahgu's fourth argument. ahgu therefore receives the
    /// facet index and the ahgs value computed for the same locator.
    /// </summary>
    internal static unsafe double GetFacetElevation(PriveRo.Syvotro.Core.GISCore.TINModel* model, PriveRo.Syvotro.Core.GISCore.LocatorZ* locator, int facet) {
        return ahgu(model, locator, facet, ahgs(model, locator, facet));
    }

    /// <summary>
    /// Forwards to ahgy with false as the third argument.
    /// </summary>
    internal static unsafe double GetFacetValue(PriveRo.Syvotro.Core.GISCore.TINModel* model, int facet) {
        return ahgy(model, facet, false);
    }

    /// <summary>
    /// Forwards to ahgv with false as the last argument. The boolean result is passed straight
    /// through.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool TryGetFacetNormal(PriveRo.Syvotro.Core.GISCore.TINModel* model, int facet, PriveRo.Syvotro.Core.GISCore.LocatorZ* normal) {
        return ahgv(model, facet, normal, false);
    }

    /// <summary>
    /// Scalar tag for int ranges; neither argument is read.
    /// </summary>
    internal static unsafe NativeTypes._Scalar_ptr_iterator_tag IntPointerRangeTag(NativeTypes.NativeBlock17* first, int** last) {
        return new NativeTypes._Scalar_ptr_iterator_tag();
    }

    /// <summary>
    /// Converts an int iterator block to a raw int* through ahhc. The tag only selects this
    /// overload.
    /// </summary>
    internal static unsafe int* UnwrapIntIteratorChecked(NativeTypes.NativeBlock17* _It, NativeTypes._Different_checked_iterator_base_type_tag tag) {
        return ahhc(_It);
    }

    /// <summary>
    /// Supplies a fresh tag and returns the ahhc result.
    /// </summary>
    internal static unsafe int* UnwrapIntIterator(NativeTypes.NativeBlock17* _It) {
        return UnwrapIntIteratorChecked(_It, new NativeTypes._Different_checked_iterator_base_type_tag());
    }

    internal static unsafe void SaveUcsoToFile(PriveRo.Syvotro.Core.GISCore.UCSO* ucso, CFile* file, long key, [MarshalAs(UnmanagedType.U1)] bool optimization) {
    }

    internal static unsafe uint LoadUcsoFromFile(PriveRo.Syvotro.Core.GISCore.UCSO* ucso, CFile* file, long key, [MarshalAs(UnmanagedType.U1)] bool optimization) {
        return 0u;
    }

    internal static unsafe void SaveUcsoToPointer(PriveRo.Syvotro.Core.GISCore.UCSO* ucso, void* pointer, long key, [MarshalAs(UnmanagedType.U1)] bool optimization) {
    }

    internal static unsafe uint LoadUcsoFromPointer(PriveRo.Syvotro.Core.GISCore.UCSO* ucso, void* pointer, long key, [MarshalAs(UnmanagedType.U1)] bool optimization) {
        return 0u;
    }

    internal static unsafe double GetUcsoZeroValue(PriveRo.Syvotro.Core.GISCore.UCSO* ucso) {
        return 0;
    }

    internal static unsafe double GetUcsoZeroOffset(PriveRo.Syvotro.Core.GISCore.UCSO* ucso) {
        return 0;
    }

    internal static unsafe double GetUcsoZeroExtent(PriveRo.Syvotro.Core.GISCore.UCSO* ucso) {
        return 0;
    }

    /// <summary>
    /// Passes normal to abvs and returns the same pointer. ucso is not read.
    /// </summary>
    internal static unsafe PriveRo.Syvotro.Core.GISCore.LocatorZ* ValidateLocatorZ(PriveRo.Syvotro.Core.GISCore.UCSO* ucso, PriveRo.Syvotro.Core.GISCore.LocatorZ* normal) {
        abvs(normal);
        return normal;
    }

    internal static unsafe double GetUnsetDistance(PriveRo.Syvotro.Core.GISCore.UCSO* ucso, PriveRo.Syvotro.Core.GISCore.Locator* locator, PriveRo.Syvotro.Core.GISCore.Locator* position) {
        return -1;
    }

    /// <summary>
    /// Returns the largest finite double. Any finite distance compares less than or equal to it.
    /// </summary>
    internal static unsafe double GetInitialMinDistance(PriveRo.Syvotro.Core.GISCore.UCSO* ucso, PriveRo.Syvotro.Core.GISCore.Locator* locator, PriveRo.Syvotro.Core.GISCore.Locator* vert1, PriveRo.Syvotro.Core.GISCore.Locator* vert2, PriveRo.Syvotro.Core.GISCore.Locator* minVert) {
        return 1.7976931348623158E+308;
    }

    /// <summary>
    /// Forwards the new size to ahil with a trailing 0.
    /// </summary>
    internal static unsafe void ResizeVector(NativeTypes.wy* vector, ulong _Newsize) {
        ahil(vector, _Newsize, 0);
    }

    /// <summary>
    /// True exactly when ahkr returns 0, and false for any other count.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsVectorEmpty(NativeTypes.wy* vector) {
        return ahkr(vector) == 0 ? true : false;
    }

    /// <summary>
    /// Identity return for the Fence allocator.
    /// </summary>
    internal static unsafe NativeTypes.wz* ReturnFenceAllocator(NativeTypes.wz* allocator) {
        return allocator;
    }

    /// <summary>
    /// Moves the iterator by _Off through ahiw, in place, on the reinterpreted pointer. The offset
    /// is signed, so negative values are passed on as they are. The same pointer is returned.
    /// </summary>
    internal static unsafe NativeTypes.NativeBlock58* AdvanceFenceIterator(NativeTypes.NativeBlock58* iterator, long _Off) {
        ahiw((NativeTypes.bl*)iterator, _Off);
        return iterator;
    }

    /// <summary>
    /// Returns an empty undefined-move tag so MoveFenceRange's overload can be selected; the
    /// iterator is not read.
    /// </summary>
    internal static unsafe NativeTypes._Undefined_move_tag FenceUndefinedMoveTag(PriveRo.Syvotro.Core.GISCore.Fence*** iterator) {
        return new NativeTypes._Undefined_move_tag();
    }

    /// <summary>
    /// Forwards only _First, _Count and _Val to ahjl. The allocator and both tags are ignored.
    /// </summary>
    internal static unsafe void UninitializedFenceFill(PriveRo.Syvotro.Core.GISCore.Fence** _First, ulong _Count, PriveRo.Syvotro.Core.GISCore.Fence** _Val, NativeTypes.wz* allocator, NativeTypes._Scalar_ptr_iterator_tag pointerTag, NativeTypes._Range_checked_iterator_tag rangeTag) {
        ahjl(_First, _Count, _Val);
    }

    /// <summary>
    /// Calls UnwrapFenceBasePointer with a fresh different-base tag; the conversion itself is done
    /// by ahjp.
    /// </summary>
    internal static unsafe PriveRo.Syvotro.Core.GISCore.Fence** UnwrapFenceBaseIterator(NativeTypes.NativeBlock58* _It) {
        return UnwrapFenceBasePointer(_It, new NativeTypes._Different_checked_iterator_base_type_tag());
    }

    /// <summary>
    /// Returns whatever ahjr returns for the move of [_First, _Last) into _Dest. The allocator is
    /// forwarded, but the tags are not.
    /// </summary>
    internal static unsafe PriveRo.Syvotro.Core.GISCore.Fence** MoveFenceRange(PriveRo.Syvotro.Core.GISCore.Fence** _First, PriveRo.Syvotro.Core.GISCore.Fence** _Last, PriveRo.Syvotro.Core.GISCore.Fence** _Dest, NativeTypes.wz* _Al, NativeTypes._Undefined_move_tag moveTag, NativeTypes._Range_checked_iterator_tag rangeTag) {
        return ahjr(_First, _Last, _Dest, _Al);
    }

    /// <summary>
    /// Converts a Fence iterator block to Fence** through ahjp.
    /// </summary>
    internal static unsafe PriveRo.Syvotro.Core.GISCore.Fence** UnwrapFenceBasePointer(NativeTypes.NativeBlock58* _It, NativeTypes._Different_checked_iterator_base_type_tag tag) {
        return ahjp(_It);
    }

    /// <summary>
    /// Returns the caller's tag for a Fence iterator.
    /// </summary>
    internal static unsafe NativeTypes.random_access_iterator_tag* FenceIteratorBaseTag(NativeTypes.random_access_iterator_tag* iteratorTag, PriveRo.Syvotro.Core.GISCore.Fence*** iterator) {
        return iteratorTag;
    }

    /// <summary>
    /// Same constant cap as the other pointer containers; the allocator is not read.
    /// </summary>
    internal static unsafe ulong MaxFenceCount(NativeTypes.wz* allocator) {
        ulong maxCount = 2305843009213693951UL;
        return (0 < maxCount ? maxCount : 1UL);
    }

    /// <summary>
    /// Requests _Count Fence pointers from ahjw with a trailing 0.
    /// </summary>
    internal static unsafe PriveRo.Syvotro.Core.GISCore.Fence** AllocateFences(NativeTypes.wz* allocator, ulong _Count) {
        return ahjw(_Count, 0);
    }

    /// <summary>
    /// Identity return for Fence containers.
    /// </summary>
    internal static unsafe NativeTypes.AllocatorRef* ReturnFenceContainer(NativeTypes.AllocatorRef* container, NativeTypes.wz* allocator) {
        return container;
    }

    /// <summary>
    /// Returns target unchanged; source is not read.
    /// </summary>
    [SpecialName]
    internal static unsafe NativeTypes.wz* AssignFenceAllocator(NativeTypes.wz* target, NativeTypes.wz* source) {
        return target;
    }

    /// <summary>
    /// Not-equal test for Fence iterators: the negation of ahkd.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsNotEqualFenceBase(NativeTypes.bl* left, NativeTypes.bl* _Right) {
        return !ahkd(left, _Right);
    }

    /// <summary>
    /// Returns the caller's tag for a Fence range.
    /// </summary>
    internal static unsafe NativeTypes.random_access_iterator_tag* FenceIteratorRange(NativeTypes.random_access_iterator_tag* iteratorTag, PriveRo.Syvotro.Core.GISCore.Fence*** first, PriveRo.Syvotro.Core.GISCore.Fence*** last) {
        return iteratorTag;
    }

    /// <summary>
    /// A single dereference of _It, with no null check.
    /// </summary>
    internal static unsafe PriveRo.Syvotro.Core.GISCore.Fence** UnwrapFencePointer(PriveRo.Syvotro.Core.GISCore.Fence*** _It, NativeTypes._Unchanged_checked_iterator_base_type_tag tag) {
        return *_It;
    }

    /// <summary>
    /// Wraps UnwrapFencePointer with a fresh unchanged-base tag.
    /// </summary>
    internal static unsafe PriveRo.Syvotro.Core.GISCore.Fence** UnwrapFenceIterator(PriveRo.Syvotro.Core.GISCore.Fence*** _It) {
        return UnwrapFencePointer(_It, new NativeTypes._Unchanged_checked_iterator_base_type_tag());
    }

    /// <summary>
    /// Passes the Fence iterator base to ClearIteratorBase at the same address.
    /// </summary>
    internal static unsafe NativeTypes.LongValue43* ReleaseFenceIteratorBase(NativeTypes.LongValue43* iterator) {
        ClearIteratorBase((NativeTypes._Iterator_base_aux*)iterator);
        return iterator;
    }

    /// <summary>
    /// Casts to LongValue43 and delegates to ReleaseFenceIteratorBase.
    /// </summary>
    internal static unsafe NativeTypes.xf* ReleaseFenceIterator(NativeTypes.xf* iterator) {
        ReleaseFenceIteratorBase((NativeTypes.LongValue43*)iterator);
        return iterator;
    }

    /// <summary>
    /// Initializes a Fence iterator in place through ahkn.
    /// </summary>
    internal static unsafe NativeTypes.NativeBlock58* InitFenceContainer(NativeTypes.NativeBlock58* iterator, PriveRo.Syvotro.Core.GISCore.Fence** _Ptr, NativeTypes._Container_base_aux* _Pvector) {
        ahkn((NativeTypes.bl*)iterator, _Ptr, _Pvector);
        return iterator;
    }

    /// <summary>
    /// Hands the Fence buffer to ahks at the same address.
    /// </summary>
    internal static unsafe void DestroyFenceBuffer(NativeTypes.Block24Slot56* buffer) {
        ahks((NativeTypes.xc*)buffer);
    }

    internal static unsafe void DestroyFenceRange(PriveRo.Syvotro.Core.GISCore.Fence** _First, PriveRo.Syvotro.Core.GISCore.Fence** _Last, NativeTypes.wz* _Al, NativeTypes._Scalar_ptr_iterator_tag tag) {
    }

    /// <summary>
    /// Scalar tag for Fence pointer ranges.
    /// </summary>
    internal static unsafe NativeTypes._Scalar_ptr_iterator_tag FencePointerRangeTag(PriveRo.Syvotro.Core.GISCore.Fence*** first, PriveRo.Syvotro.Core.GISCore.Fence*** last) {
        return new NativeTypes._Scalar_ptr_iterator_tag();
    }

    /// <summary>
    /// Releases the Fence pointer block at _Ptr through delete.
    /// </summary>
    internal static unsafe void FreeFences(NativeTypes.wz* allocator, PriveRo.Syvotro.Core.GISCore.Fence** _Ptr, ulong count) {
        delete(_Ptr);
    }

    /// <summary>
    /// Reads the int stored in the first four bytes of the Query object.
    /// </summary>
    internal static unsafe int GetQueryDataType(PriveRo.Syvotro.Core.GISCore.Query* query) {
        return *(int*)query;
    }

    /// <summary>
    /// Both mask bits must be set, since 4100 is 4096 + 4. For example, 4100 and 4101 pass, while
    /// 4096 alone fails because the 4 bit is missing.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool HasDataTypeFlagMask4100(int dataType) {
        return (dataType & 4100) == 4100;
    }

    /// <summary>
    /// Both bits must be set, since 16386 is 16384 + 2. For example, 16386 and 16387 pass, while
    /// 16384 fails.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool HasDataTypeFlagMask16386(int dataType) {
        return (dataType & 16386) == 16386;
    }

    /// <summary>
    /// Keeps the low nine bits, so the masked value lies in 0..511. Anything above 255 then becomes
    /// 65535. Examples: 4100 masks to 4 and returns 4; 300 stays 300 after masking and returns
    /// 65535; 768 masks to 256 and also returns 65535.
    /// </summary>
    internal static ushort GetDataTypeIndexClamped(int dataType) {
        ushort index = (ushort)(dataType & 511);
        return (index <= 255 ? index : (ushort)65535);
    }

    /// <summary>
    /// Calls ahmo and then ahmp on the same query, in that order.
    /// </summary>
    internal static unsafe void ResetQuery(PriveRo.Syvotro.Core.GISCore.Query* query) {
        ahmo(query);
        ahmp(query);
    }

    /// <summary>
    /// True only when ahvl returns 0.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsEmptyByCount(NativeTypes.xg* container) {
        return ahvl(container) == 0 ? true : false;
    }

    /// <summary>
    /// Returns the map element through GetMapIteratorValue.
    /// </summary>
    internal static unsafe NativeTypes.xj* UnwrapMapIterator(NativeTypes.bn.iterator* iterator) {
        return GetMapIteratorValue(iterator);
    }

    /// <summary>
    /// Returns the set element through GetSetIteratorValue.
    /// </summary>
    internal static unsafe NativeTypes.xk* UnwrapSetIterator(NativeTypes.bo.iterator* iterator) {
        return GetSetIteratorValue(iterator);
    }

    /// <summary>
    /// Identity return for a map node.
    /// </summary>
    internal static unsafe NativeTypes.xm* ReturnMapNode(NativeTypes.xm* node) {
        return node;
    }

    /// <summary>
    /// Gets the node's stored value through ahry and views it as int*. Reading through the result
    /// takes the int at the start of that value.
    /// </summary>
    internal static unsafe int* GetMapNodeValue(NativeTypes.xr._Node* _Pnode) {
        return CastMapValueToInt(ahry(_Pnode));
    }

    /// <summary>
    /// Looks up _Keyval with ahoh, then builds the iterator in the caller-supplied result slot from
    /// that node and the tree. result is returned, so no new storage is created.
    /// </summary>
    internal static unsafe NativeTypes.bn.iterator* FindMapIterator(NativeTypes.bn* tree, NativeTypes.bn.iterator* result, int* _Keyval) {
        ConstructBnIteratorAt(result, ahoh(tree, _Keyval), tree);
        return result;
    }

    /// <summary>
    /// Const variant of FindMapIterator. It uses the same ahoh lookup but builds the result with
    /// ahom.
    /// </summary>
    internal static unsafe NativeTypes.bn.const_iterator* FindMapConstIterator(NativeTypes.bn* tree, NativeTypes.bn.const_iterator* result, int* _Keyval) {
        ahom(result, ahoh(tree, _Keyval), tree);
        return result;
    }

    /// <summary>
    /// Identity return for the map allocator.
    /// </summary>
    internal static unsafe NativeTypes.xs* ReturnMapAllocator(NativeTypes.xs* allocator) {
        return allocator;
    }

    /// <summary>
    /// Strict less-than on the pointed-to ints. Equal keys give false in both directions, so they
    /// compare as equivalent. comparer is not read.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CompareIntLess(NativeTypes.bx* comparer, int* _Left, int* _Right) {
        return *_Left < *_Right;
    }

    /// <summary>
    /// Set counterpart of GetMapNodeValue: ahrk fetches the value, which is then viewed as int*.
    /// </summary>
    internal static unsafe int* GetSetNodeValue(NativeTypes.xz._Node* _Pnode) {
        return CastSetValueToInt(ahrk(_Pnode));
    }

    /// <summary>
    /// Looks up _Keyval with ahok and builds the set iterator in result from that node and the
    /// tree.
    /// </summary>
    internal static unsafe NativeTypes.bo.iterator* FindSetIterator(NativeTypes.bo* tree, NativeTypes.bo.iterator* result, int* _Keyval) {
        ConstructBoIteratorAt(result, ahok(tree, _Keyval), tree);
        return result;
    }

    /// <summary>
    /// Identity return for the set allocator.
    /// </summary>
    internal static unsafe NativeTypes.ya* ReturnSetAllocator(NativeTypes.ya* allocator) {
        return allocator;
    }

    /// <summary>
    /// Reinterprets the mutable iterator as a const iterator in place and reads the element through
    /// ahon.
    /// </summary>
    internal static unsafe NativeTypes.xj* GetMapIteratorValue(NativeTypes.bn.iterator* iterator) {
        return ahon((NativeTypes.bn.const_iterator*)iterator);
    }

    /// <summary>
    /// Steps the iterator through IncrementBnConstIterator at the same address and returns it.
    /// </summary>
    internal static unsafe NativeTypes.bn.iterator* AdvanceMapIterator(NativeTypes.bn.iterator* iterator) {
        IncrementBnConstIterator((NativeTypes.bn.const_iterator*)iterator);
        return iterator;
    }

    /// <summary>
    /// Reinterprets as a const set iterator and reads the element through ahoq.
    /// </summary>
    internal static unsafe NativeTypes.xk* GetSetIteratorValue(NativeTypes.bo.iterator* iterator) {
        return ahoq((NativeTypes.bo.const_iterator*)iterator);
    }

    /// <summary>
    /// Steps the set iterator through IncrementBoConstIterator at the same address.
    /// </summary>
    internal static unsafe NativeTypes.bo.iterator* AdvanceSetIterator(NativeTypes.bo.iterator* iterator) {
        IncrementBoConstIterator((NativeTypes.bo.const_iterator*)iterator);
        return iterator;
    }

    /// <summary>
    /// Pointer cast only; the address is unchanged.
    /// </summary>
    internal static unsafe int* CastMapValueToInt(NativeTypes.xj* _Val) {
        return (int*)_Val;
    }

    /// <summary>
    /// Pointer cast only; the address is unchanged.
    /// </summary>
    internal static unsafe int* CastSetValueToInt(NativeTypes.xk* _Val) {
        return (int*)_Val;
    }

    /// <summary>
    /// Steps the const map iterator through ahoz in place.
    /// </summary>
    internal static unsafe NativeTypes.bn.const_iterator* AdvanceMapConstIterator(NativeTypes.bn.const_iterator* iterator) {
        ahoz(iterator);
        return iterator;
    }

    /// <summary>
    /// Steps the const set iterator through ahpb in place.
    /// </summary>
    internal static unsafe NativeTypes.bo.const_iterator* AdvanceSetConstIterator(NativeTypes.bo.const_iterator* iterator) {
        ahpb(iterator);
        return iterator;
    }

    /// <summary>
    /// Not-equal test for map node iterators: the negation of ahpc.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsNotEqualMapNode(NativeTypes.NativeBlock26* left, NativeTypes.NativeBlock26* _Right) {
        return !ahpc(left, _Right);
    }

    /// <summary>
    /// Initializes the iterator in place through ahqv from the untyped element pointer and owning
    /// container.
    /// </summary>
    internal static unsafe NativeTypes.Block16Slot24* InitMapContainer(NativeTypes.Block16Slot24* iterator, void** _Ptr, NativeTypes._Container_base_aux* _Pvector) {
        ahqv((NativeTypes.NativeBlock26*)iterator, _Ptr, _Pvector);
        return iterator;
    }

    /// <summary>
    /// Reinterprets as a const iterator and calls AdvanceMapConstIterator, which runs ahoz. This
    /// route differs from AdvanceMapIterator, which goes through IncrementBnConstIterator.
    /// </summary>
    internal static unsafe NativeTypes.bn.iterator* DecrementMapIterator(NativeTypes.bn.iterator* iterator) {
        AdvanceMapConstIterator((NativeTypes.bn.const_iterator*)iterator);
        return iterator;
    }

    /// <summary>
    /// Reinterprets as a const set iterator and calls AdvanceSetConstIterator, which runs ahpb.
    /// </summary>
    internal static unsafe NativeTypes.bo.iterator* DecrementSetIterator(NativeTypes.bo.iterator* iterator) {
        AdvanceSetConstIterator((NativeTypes.bo.const_iterator*)iterator);
        return iterator;
    }

    /// <summary>
    /// Moves the iterator by the signed offset _Off through ahpi, in place.
    /// </summary>
    internal static unsafe NativeTypes.Block16Slot24* AdvanceMapBase(NativeTypes.Block16Slot24* iterator, long _Off) {
        ahpi((NativeTypes.NativeBlock26*)iterator, _Off);
        return iterator;
    }

    /// <summary>
    /// Smallest cap in this file. As elsewhere, the positive constant means the 1UL fallback never
    /// applies.
    /// </summary>
    internal static unsafe ulong MaxMapAllocCount(NativeTypes.xs* allocator) {
        ulong maxCount = 288230376151711743UL;
        return (0 < maxCount ? maxCount : 1UL);
    }

    /// <summary>
    /// Same constant as the pointer containers; the allocator is not read.
    /// </summary>
    internal static unsafe ulong MaxSetAllocCount(NativeTypes.ya* allocator) {
        ulong maxCount = 2305843009213693951UL;
        return (0 < maxCount ? maxCount : 1UL);
    }
}
