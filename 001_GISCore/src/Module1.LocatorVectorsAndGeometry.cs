/*
 * Supplies small static helpers for Module1. The first group is one-line forwarders for the int,
 * Locator, LocatorZ and LocatorZA vector storage. Each forwarder returns one of its arguments or a
 * default tag value, or hands its pointers to another Module1 routine for copying, filling,
 * constructing, tidying or deleting. The tag parameters only pick an overload, and their values
 * are never read here. The rest are geometry and numeric routines: point-to-segment distance, a
 * farthest-vertex search within index-delimited vertex runs, point-on-segment and
 * point-in-triangle tests, plane, bilinear and trilinear interpolation, angle wrapping, relative
 * equality, signs, vector products, metres per degree of longitude and RGB to byte-scaled HSV. The
 * only shared state they read is the Module1 constants Pi, TwoPi, HalfPi and Epsilon.
 */
using PriveRo.Syvotro.Core.GISCore;
using System;

internal unsafe partial class Module1
{
    /// <summary>
    /// Returns the tag pointer it was given. The first and last pointers of the range are not read.
    /// </summary>
    internal unsafe static NativeTypes.random_access_iterator_tag* IdentityIteratorTag(NativeTypes.random_access_iterator_tag* tag, LocatorZA** first, LocatorZA** last)
    {
        return tag;
    }

    /// <summary>
    /// Each move-tag helper ignores its iterator and returns a default _Undefined_move_tag. The
    /// Copy...Range forwarders below accept that tag and discard it.
    /// </summary>
    internal unsafe static NativeTypes._Undefined_move_tag DefaultMoveTagLocator(Locator** iterator)
    {
        return default(NativeTypes._Undefined_move_tag);
    }

    internal unsafe static NativeTypes._Undefined_move_tag DefaultMoveTagLocator3D(LocatorZ** iterator)
    {
        return default(NativeTypes._Undefined_move_tag);
    }

    internal unsafe static NativeTypes._Undefined_move_tag DefaultMoveTagLocatorAltitude(LocatorZA** iterator)
    {
        return default(NativeTypes._Undefined_move_tag);
    }

    /// <summary>
    /// Dereferences the int** through ReadIntPointer with the unchanged-base tag, which returns
    /// *_It as it is.
    /// </summary>
    internal unsafe static int* ResolveIntPointer(int** _It)
    {
        return Module1.ReadIntPointer(_It, default(NativeTypes._Unchanged_checked_iterator_base_type_tag));
    }

    internal unsafe static NativeTypes.random_access_iterator_tag* IdentityIteratorTagInt(NativeTypes.random_access_iterator_tag* tag, int** first, int** last)
    {
        return tag;
    }

    internal unsafe static NativeTypes._Scalar_ptr_iterator_tag DefaultIntIteratorTag(int** first, int** last)
    {
        return default(NativeTypes._Scalar_ptr_iterator_tag);
    }

    /// <summary>
    /// Does nothing: the int range, the allocator and the tag are not touched, so ints get no
    /// per-element teardown.
    /// </summary>
    internal unsafe static void NoOpIntRange(int* _First, int* _Last, NativeTypes.IntAllocator* _Al, NativeTypes._Scalar_ptr_iterator_tag tag)
    {
    }

    internal unsafe static NativeTypes._Undefined_move_tag DefaultMoveTagInt(int** iterator)
    {
        return default(NativeTypes._Undefined_move_tag);
    }

    /// <summary>
    /// Only _First, _Count and _Val reach FillInts. The allocator and both tags are dropped.
    /// </summary>
    internal unsafe static void FillIntRange(int* _First, ulong _Count, int* _Val, NativeTypes.IntAllocator* allocator, NativeTypes._Scalar_ptr_iterator_tag scalarTag, NativeTypes._Range_checked_iterator_tag rangeTag)
    {
        Module1.FillInts(_First, _Count, _Val);
    }

    /// <summary>
    /// Plain dereference; the tag only selects this overload. ReadLocator3DPointer,
    /// ReadLocatorAltitudePointer and ReadIntPointer do the same for their element types.
    /// </summary>
    internal unsafe static Locator* ReadLocatorPointer(Locator** _It, NativeTypes._Unchanged_checked_iterator_base_type_tag tag)
    {
        return *_It;
    }

    /// <summary>
    /// Goes through ReadLocatorIteratorBase with the different-base tag, which then calls
    /// UnwrapLocatorIterator. The 3D, altitude and int readers follow the same two-step chain.
    /// </summary>
    internal unsafe static Locator* ReadLocatorIterator(NativeTypes.NativeBlock66* _It)
    {
        return Module1.ReadLocatorIteratorBase(_It, default(NativeTypes._Different_checked_iterator_base_type_tag));
    }

    /// <summary>
    /// Forwards to UninitializedCopyLocator and returns its result, discarding both tags. The 3D,
    /// altitude and int Copy...Range methods do the same with their own uninitialized-copy routine.
    /// </summary>
    internal unsafe static Locator* CopyLocatorRange(Locator* _First, Locator* _Last, Locator* _Dest, NativeTypes.ListSlotHolder* _Al, NativeTypes._Undefined_move_tag moveTag, NativeTypes._Range_checked_iterator_tag rangeTag)
    {
        return Module1.UninitializedCopyLocator(_First, _Last, _Dest, _Al);
    }

    internal unsafe static LocatorZ* ReadLocator3DPointer(LocatorZ** _It, NativeTypes._Unchanged_checked_iterator_base_type_tag tag)
    {
        return *_It;
    }

    internal unsafe static LocatorZ* ReadLocator3DIterator(NativeTypes.NativeBlock67* _It)
    {
        return Module1.ReadLocator3DIteratorBase(_It, default(NativeTypes._Different_checked_iterator_base_type_tag));
    }

    internal unsafe static LocatorZ* CopyLocator3DRange(LocatorZ* _First, LocatorZ* _Last, LocatorZ* _Dest, NativeTypes.ListSlot* _Al, NativeTypes._Undefined_move_tag moveTag, NativeTypes._Range_checked_iterator_tag rangeTag)
    {
        return Module1.UninitializedCopyLocator3D(_First, _Last, _Dest, _Al);
    }

    internal unsafe static LocatorZA* ReadLocatorAltitudePointer(LocatorZA** _It, NativeTypes._Unchanged_checked_iterator_base_type_tag tag)
    {
        return *_It;
    }

    internal unsafe static LocatorZA* ReadLocatorAltitudeIterator(NativeTypes.NativeBlock68* _It)
    {
        return Module1.ReadLocatorAltitudeIteratorBase(_It, default(NativeTypes._Different_checked_iterator_base_type_tag));
    }

    internal unsafe static LocatorZA* CopyLocatorAltitudeRange(LocatorZA* _First, LocatorZA* _Last, LocatorZA* _Dest, NativeTypes.ListSlotRef* _Al, NativeTypes._Undefined_move_tag moveTag, NativeTypes._Range_checked_iterator_tag rangeTag)
    {
        return Module1.UninitializedCopyLocatorAltitude(_First, _Last, _Dest, _Al);
    }

    internal unsafe static int* ReadIntIterator(NativeTypes.Block16Slot14* _It)
    {
        return Module1.ReadIntIteratorBase(_It, default(NativeTypes._Different_checked_iterator_base_type_tag));
    }

    internal unsafe static int* CopyIntRange(int* _First, int* _Last, int* _Dest, NativeTypes.IntAllocator* _Al, NativeTypes._Undefined_move_tag moveTag, NativeTypes._Range_checked_iterator_tag rangeTag)
    {
        return Module1.UninitializedCopyInts(_First, _Last, _Dest, _Al);
    }

    internal unsafe static int* ReadIntPointer(int** _It, NativeTypes._Unchanged_checked_iterator_base_type_tag tag)
    {
        return *_It;
    }

    internal unsafe static Locator* ReadLocatorIteratorBase(NativeTypes.NativeBlock66* _It, NativeTypes._Different_checked_iterator_base_type_tag tag)
    {
        return Module1.UnwrapLocatorIterator(_It);
    }

    internal unsafe static LocatorZ* ReadLocator3DIteratorBase(NativeTypes.NativeBlock67* _It, NativeTypes._Different_checked_iterator_base_type_tag tag)
    {
        return Module1.UnwrapLocator3DIterator(_It);
    }

    internal unsafe static LocatorZA* ReadLocatorAltitudeIteratorBase(NativeTypes.NativeBlock68* _It, NativeTypes._Different_checked_iterator_base_type_tag tag)
    {
        return Module1.UnwrapLocatorAltitudeIterator(_It);
    }

    internal unsafe static int* ReadIntIteratorBase(NativeTypes.Block16Slot14* _It, NativeTypes._Different_checked_iterator_base_type_tag tag)
    {
        return Module1.UnwrapIntIterator(_It);
    }

    internal unsafe static NativeTypes.random_access_iterator_tag* IdentityIteratorTagPointer(NativeTypes.random_access_iterator_tag* tag, int** iterator)
    {
        return tag;
    }

    /// <summary>
    /// Builds an element at _Ptr from _Val through PlaceLocatorAltitude without reading the
    /// allocator. The two construct helpers after it follow the same pattern.
    /// </summary>
    internal unsafe static void ConstructLocatorAltitude(NativeTypes.ListSlotRef* allocator, LocatorZA* _Ptr, LocatorZA* _Val)
    {
        Module1.PlaceLocatorAltitude(_Ptr, _Val);
    }

    internal unsafe static void ConstructLocator3D(NativeTypes.ListSlot* allocator, LocatorZ* _Ptr, LocatorZ* _Val)
    {
        Module1.PlaceLocator3D(_Ptr, _Val);
    }

    internal unsafe static void ConstructLocator(NativeTypes.ListSlotHolder* allocator, Locator* _Ptr, Locator* _Val)
    {
        Module1.PlaceLocator(_Ptr, _Val);
    }

    /// <summary>
    /// Reinterprets the iterator as _Iterator_base_aux and passes it to ClearIteratorBase. It then
    /// returns the same pointer; no position arithmetic happens here.
    /// </summary>
    internal unsafe static NativeTypes.LongValue53* AdvanceLocatorIterator(NativeTypes.LongValue53* iterator)
    {
        Module1.ClearIteratorBase((NativeTypes._Iterator_base_aux*)iterator);
        return iterator;
    }

    /// <summary>
    /// The wrapper pointer is cast, not converted, so its memory is handed to
    /// AdvanceLocatorIterator under the LongValue53 layout. The 3D and altitude wrapper methods
    /// rely on the same reinterpretation.
    /// </summary>
    internal unsafe static NativeTypes.LocatorIteratorWrapper* AdvanceLocatorIteratorWrapper(NativeTypes.LocatorIteratorWrapper* iterator)
    {
        Module1.AdvanceLocatorIterator((NativeTypes.LongValue53*)iterator);
        return iterator;
    }

    internal unsafe static NativeTypes.LongValue52* AdvanceLocator3DIterator(NativeTypes.LongValue52* iterator)
    {
        Module1.ClearIteratorBase((NativeTypes._Iterator_base_aux*)iterator);
        return iterator;
    }

    internal unsafe static NativeTypes.LocatorZIteratorWrapper* AdvanceLocator3DIteratorWrapper(NativeTypes.LocatorZIteratorWrapper* iterator)
    {
        Module1.AdvanceLocator3DIterator((NativeTypes.LongValue52*)iterator);
        return iterator;
    }

    internal unsafe static NativeTypes.LongValue51* AdvanceLocatorAltitudeIterator(NativeTypes.LongValue51* iterator)
    {
        Module1.ClearIteratorBase((NativeTypes._Iterator_base_aux*)iterator);
        return iterator;
    }

    internal unsafe static NativeTypes.LocatorZAIteratorWrapper* AdvanceLocatorAltitudeIteratorWrapper(NativeTypes.LocatorZAIteratorWrapper* iterator)
    {
        Module1.AdvanceLocatorAltitudeIterator((NativeTypes.LongValue51*)iterator);
        return iterator;
    }

    /// <summary>
    /// Returns the fixed constant whatever the allocator is. MaxLocator3DCount uses the same value,
    /// and MaxLocatorCount uses a different one.
    /// </summary>
    internal unsafe static ulong MaxLocatorAltitudeCount(NativeTypes.ListSlotRef* allocator)
    {
        ulong maxCount = 768614336404564650uL;
        ulong result;
        if (0uL < maxCount)
        {
            result = maxCount;
        }
        else
        {
            result = 1uL;
        }
        return result;
    }

    /// <summary>
    /// Ignores the allocator and passes _Count, with a typed null pointer, to
    /// AllocateLocatorAltitudeBlock. Its result is returned unchanged.
    /// </summary>
    internal unsafe static LocatorZA* AllocateLocatorAltitude(NativeTypes.ListSlotRef* allocator, ulong _Count)
    {
        return Module1.AllocateLocatorAltitudeBlock(_Count, (LocatorZA*)null);
    }

    /// <summary>
    /// Returns target without reading the allocator. Every Return...AllocatorRef and
    /// Offset...Allocator method here likewise returns its first argument.
    /// </summary>
    internal unsafe static NativeTypes.AllocatorRef* ReturnAllocatorRef(NativeTypes.AllocatorRef* target, NativeTypes.ListSlotRef* allocator)
    {
        return target;
    }

    internal unsafe static NativeTypes.ListSlotRef* OffsetLocatorAltitudeAllocator(NativeTypes.ListSlotRef* target, NativeTypes.ListSlotRef* other)
    {
        return target;
    }

    internal unsafe static ulong MaxLocator3DCount(NativeTypes.ListSlot* allocator)
    {
        ulong maxCount = 768614336404564650uL;
        ulong result;
        if (0uL < maxCount)
        {
            result = maxCount;
        }
        else
        {
            result = 1uL;
        }
        return result;
    }

    internal unsafe static LocatorZ* AllocateLocator3D(NativeTypes.ListSlot* allocator, ulong _Count)
    {
        return Module1.AllocateLocator3DBlock(_Count, (LocatorZ*)null);
    }

    internal unsafe static NativeTypes.AllocatorRef* ReturnLocator3DAllocatorRef(NativeTypes.AllocatorRef* target, NativeTypes.ListSlot* allocator)
    {
        return target;
    }

    internal unsafe static NativeTypes.ListSlot* OffsetLocator3DAllocator(NativeTypes.ListSlot* target, NativeTypes.ListSlot* other)
    {
        return target;
    }

    internal unsafe static ulong MaxLocatorCount(NativeTypes.ListSlotHolder* allocator)
    {
        ulong maxCount = 1152921504606846975uL;
        ulong result;
        if (0uL < maxCount)
        {
            result = maxCount;
        }
        else
        {
            result = 1uL;
        }
        return result;
    }

    internal unsafe static Locator* AllocateLocator(NativeTypes.ListSlotHolder* allocator, ulong _Count)
    {
        return Module1.AllocateLocatorBlock(_Count, (Locator*)null);
    }

    internal unsafe static NativeTypes.AllocatorRef* ReturnLocatorAllocatorRef(NativeTypes.AllocatorRef* target, NativeTypes.ListSlotHolder* allocator)
    {
        return target;
    }

    internal unsafe static NativeTypes.ListSlotHolder* OffsetLocatorAllocator(NativeTypes.ListSlotHolder* target, NativeTypes.ListSlotHolder* other)
    {
        return target;
    }

    /// <summary>
    /// Reinterprets the block as VectorBaseImpl and tidies it. The altitude and plain locator
    /// versions below use their own VectorBaseImpl types and tidy routines.
    /// </summary>
    internal unsafe static void DestroyVectorBase(NativeTypes.Block24Slot66* vector)
    {
        Module1.TidyVectorBase((NativeTypes.VectorBaseImpl*)vector);
    }

    /// <summary>
    /// Empty, so DestroyLocatorAltitude runs no per-element teardown. DisposeLocator3D and
    /// DisposeLocator are empty as well.
    /// </summary>
    internal unsafe static void DisposeLocatorAltitude(LocatorZA* _Ptr)
    {
    }

    internal unsafe static void DestroyLocatorAltitude(NativeTypes.ListSlotRef* allocator, LocatorZA* _Ptr)
    {
        Module1.DisposeLocatorAltitude(_Ptr);
    }

    internal unsafe static NativeTypes._Nonscalar_ptr_iterator_tag DefaultNonscalarTagAltitude(LocatorZA** first, LocatorZA** last)
    {
        return default(NativeTypes._Nonscalar_ptr_iterator_tag);
    }

    /// <summary>
    /// Releases _Ptr with delete. The count is not used, so the whole block goes in one call.
    /// </summary>
    internal unsafe static void DeallocateLocatorAltitude(NativeTypes.ListSlotRef* allocator, LocatorZA* _Ptr, ulong count)
    {
        Module1.delete(_Ptr);
    }

    internal unsafe static void DestroyLocatorAltitudeVectorBase(NativeTypes.Block24Slot65* vector)
    {
        Module1.TidyLocatorAltitudeVectorBase((NativeTypes.LocatorZAVectorBaseImpl*)vector);
    }

    internal unsafe static void DisposeLocator3D(LocatorZ* _Ptr)
    {
    }

    internal unsafe static void DestroyLocator3D(NativeTypes.ListSlot* allocator, LocatorZ* _Ptr)
    {
        Module1.DisposeLocator3D(_Ptr);
    }

    internal unsafe static NativeTypes._Nonscalar_ptr_iterator_tag DefaultNonscalarTag3D(LocatorZ** first, LocatorZ** last)
    {
        return default(NativeTypes._Nonscalar_ptr_iterator_tag);
    }

    internal unsafe static void DeallocateLocator3D(NativeTypes.ListSlot* allocator, LocatorZ* _Ptr, ulong count)
    {
        Module1.delete(_Ptr);
    }

    internal unsafe static void DestroyLocatorVectorBase(NativeTypes.Block24Slot64* vector)
    {
        Module1.TidyLocatorVectorBase((NativeTypes.LocatorVectorBaseImpl*)vector);
    }

    internal unsafe static void DisposeLocator(Locator* _Ptr)
    {
    }

    internal unsafe static void DestroyLocator(NativeTypes.ListSlotHolder* allocator, Locator* _Ptr)
    {
        Module1.DisposeLocator(_Ptr);
    }

    internal unsafe static NativeTypes._Nonscalar_ptr_iterator_tag DefaultNonscalarTagLocator(Locator** first, Locator** last)
    {
        return default(NativeTypes._Nonscalar_ptr_iterator_tag);
    }

    internal unsafe static void DeallocateLocator(NativeTypes.ListSlotHolder* allocator, Locator* _Ptr, ulong count)
    {
        Module1.delete(_Ptr);
    }

    /// <summary>
    /// Returns the distance from (x, y) to the segment (x1, y1)-(x2, y2). When d is positive and
    /// the point is clearly out of range, it returns a cheaper value above d instead. Example:
    /// segment (0,0)-(4,0) and point (2,3) take the perpendicular branch: |2·0 + 0·(0−3) + 4·(3−0)|
    /// / 4 = 3.
    /// </summary>
    internal static double PointSegmentDistance(double x1, double y1, double x2, double y2, double x, double y, double d)
    {
        double result;

        // With d > 0, the point is rejected when it lies more than d beyond both endpoints on one
        // axis. Returning d + 1 signals "farther than d", since it is sure to exceed d, and needs
        // no square root. A d of zero or less skips this test.
        if (d > (0.0))

            if ((x + d) < x1 && (x + d) < x2 || (x - d) > x1 && (x - d) > x2 || (y + d) < y1 && (y + d) < y2 || (y - d) > y1 &&
                    (y - d) > y2)
            {
                return (d + (1.0));
            }

        // Squared lengths are kept so that the endpoint tests below can compare without square
        // roots.
        double toStartSquared = Module1.Square(x1 - x) + Module1.Square(y1 - y);
        double lengthSquared = Module1.Square(x2 - x1) + Module1.Square(y2 - y1);
        // A zero-length segment is a single point, so the distance is simply to (x1, y1). This
        // also keeps the later division by Math.Sqrt(lengthSquared) away from zero.
        if (lengthSquared == 0.0)

        { result = Math.Sqrt(toStartSquared); }

        else
        {
            double toEndSquared = Module1.Square(x2 - x) + Module1.Square(y2 - y);
            // By the law of cosines, toStart² > length² + toEnd² means the angle at the end vertex
            // is obtuse, so the nearest point is that end. Example: segment (0,0)-(4,0) and point
            // (6,0) give 36 > 16 + 4, so the result is √4 = 2. The next branch is the mirror case
            // at the start vertex; otherwise the point projects inside the segment and the
            // cross-product height is used.
            if (toStartSquared > lengthSquared + toEndSquared)

            { result = Math.Sqrt(toEndSquared); }

            else if (toEndSquared > lengthSquared + toStartSquared)
            { result = Math.Sqrt(toStartSquared); }

            else
                result = Math.Abs(x * (y1 - y2) + x1 * (y2 - y) + x2 * (y - y1)) / Math.Sqrt(lengthSquared);
        }

        return result;
    }

    /// <summary>
    /// Uses the same early exit as PointSegmentDistance. Instead of an endpoint distance, it
    /// returns −1.0 when the segment has zero length or the point projects outside it. It computes
    /// the height from squared side lengths alone.
    /// </summary>
    internal static double PointSegmentEstimate(double x1, double y1, double x2, double y2, double x, double y, double d)
    {
        double result;

        if (d > (0.0))

            if ((x + d) < x1 && (x + d) < x2 || (x - d) > x1 && (x - d) > x2 || (y + d) < y1 && (y + d) < y2 || (y - d) > y1 &&
                    (y - d) > y2)
            {
                return (d + (1.0));
            }

        double toStartSquared = Module1.Square(x1 - x) + Module1.Square(y1 - y);
        double toEndSquared = Module1.Square(x2 - x) + Module1.Square(y2 - y);
        double lengthSquared = Module1.Square(x2 - x1) + Module1.Square(y2 - y1);
        // These are the same obtuse-angle endpoint checks as in PointSegmentDistance. When either
        // holds, there is no foot of the perpendicular inside the segment, and −1.0 marks that.
        if (lengthSquared == 0.0 || toStartSquared > toEndSquared + lengthSquared || toEndSquared > toStartSquared + lengthSquared)
            result = (-1.0);
        else
        {
            // With a, b and c the squared sides, 2(ab + bc + ca) − a² − b² − c² is sixteen times
            // the squared triangle area. Since height² = 4·area²/length², the sum is divided by
            // 4·lengthSquared. Example: (0,0)-(4,0) with point (2,3) gives a = b = 13 and c = 16,
            // so (1170 − 594) / 64 = 9 and the height is 3.
            double heightSquared = (2.0 * (toStartSquared * toEndSquared + lengthSquared * toStartSquared + lengthSquared * toEndSquared) - lengthSquared * lengthSquared - toStartSquared * toStartSquared - toEndSquared * toEndSquared) / (4.0 * lengthSquared);
            result = Math.Sqrt(heightSquared);
        }

        return result;
    }

    /// <summary>
    /// Scans the vertex run bounded by indexes[*ind − 1] and indexes[*ind] for the vertex with the
    /// largest PointSegmentDistance when measured with the two boundary vertices. *ind must be at
    /// least 1, because position *ind − 1 is read. On return, *ind holds the vertex number found
    /// rather than a position in indexes, and the distance is the return value.
    /// </summary>
    internal unsafe static double FindFarthestVertex(int* ind, NativeTypes.IndexList* indexes, LocatorArray* vertices)
    {
        double maxDistance;
        int farthestVertex;
        double result;

        if (*Module1.IndexAt(indexes, (ulong)(*ind)) <= *Module1.IndexAt(indexes, (ulong)(*ind)) - 1)
            result = (-1.0);
        else
        {
            // The seed call passes the end vertex, the start vertex and vertex start + 1, while
            // the loop passes start, end and the candidate. Vertex start + 1 is the initial best
            // and stays so unless a later vertex is strictly farther.
            maxDistance = Module1.PointSegmentDistance(Module1.GetLocatorOrNull(vertices,
                    *Module1.IndexAt(indexes, (ulong)(*ind))), Module1.GetLocatorOrNull(vertices,
                    *Module1.IndexAt(indexes, (ulong)(*ind - 1))), Module1.GetLocatorOrNull(vertices,
                    *Module1.IndexAt(indexes, (ulong)(*ind - 1)) + 1), -1.0);
            farthestVertex = *Module1.IndexAt(indexes, (ulong)(*ind - 1)) + 1;
            int vertex = *Module1.IndexAt(indexes, (ulong)(*ind - 1)) + 2;
            // Tests start + 2 up to but not including the end index, so the end vertex itself is
            // never a candidate. Only a strictly larger distance replaces the best, so ties keep
            // the earlier vertex. Example: indexes [0, 5] with *ind = 1 test vertices 1 to 4;
            // distances 2.0, 3.5, 3.5 and 1.0 leave *ind = 2 and return 3.5.
            while (vertex < *Module1.IndexAt(indexes, (ulong)(*ind)))
            {
                double distance = Module1.PointSegmentDistance(Module1.GetLocatorOrNull(vertices, *Module1.IndexAt(indexes,
                    (ulong)(*ind - 1))), Module1.GetLocatorOrNull(vertices,
                    *Module1.IndexAt(indexes, (ulong)(*ind))), Module1.GetLocatorOrNull(vertices, vertex), -1.0);
                if (distance > maxDistance)
                {
                    maxDistance = distance;
                    farthestVertex = vertex;
                }
                vertex++;
            }
            *ind = farthestVertex;
            result = maxDistance;
        }

        return result;
    }

    /// <summary>
    /// Runs the same search as FindFarthestVertex over a LocatorZArray. Each LocatorZ pointer is
    /// reinterpreted as a Locator pointer for the distance call.
    /// </summary>
    internal unsafe static double FindFarthestVertex3D(int* ind, NativeTypes.IndexList* indexes, LocatorZArray* vertices)
    {
        double maxDistance;
        int farthestVertex;
        double result;

        if (*Module1.IndexAt(indexes, (ulong)(*ind)) <= *Module1.IndexAt(indexes, (ulong)(*ind)) - 1)
            result = (-1.0);
        else
        {
            maxDistance = Module1.PointSegmentDistance((Locator*)Module1.GetLocatorZOrNull(vertices, *Module1.IndexAt(indexes, (ulong)(*ind))),
                    (Locator*)Module1.GetLocatorZOrNull(vertices, *Module1.IndexAt(indexes, (ulong)(*ind - 1))),
                    (Locator*)Module1.GetLocatorZOrNull(vertices, (*Module1.IndexAt(indexes, (ulong)(*ind - 1))) + 1), -1.0);
            farthestVertex = (*Module1.IndexAt(indexes, (ulong)(*ind - 1))) + 1;
            int vertex = (*Module1.IndexAt(indexes, (ulong)(*ind - 1))) + 2;
            while (vertex < *Module1.IndexAt(indexes, (ulong)(*ind)))
            {
                double distance = Module1.PointSegmentDistance((Locator*)Module1.GetLocatorZOrNull(vertices, *Module1.IndexAt(indexes,
                    (ulong)(*ind - 1))), (Locator*)Module1.GetLocatorZOrNull(vertices,
                    *Module1.IndexAt(indexes, (ulong)(*ind))), (Locator*)Module1.GetLocatorZOrNull(vertices, vertex), -1.0);
                if (distance > maxDistance)
                {
                    maxDistance = distance;
                    farthestVertex = vertex;
                }
                vertex++;
            }
            *ind = farthestVertex;
            result = maxDistance;
        }

        return result;
    }

    /// <summary>
    /// Runs the same search over a LocatorZAArray, reinterpreting each element as a Locator in the
    /// same way.
    /// </summary>
    internal unsafe static double FindFarthestVertexAltitude(int* ind, NativeTypes.IndexList* indexes, LocatorZAArray* vertices)
    {
        double maxDistance;
        int farthestVertex;
        double result;

        if (*Module1.IndexAt(indexes, (ulong)(*ind)) <= *Module1.IndexAt(indexes, (ulong)(*ind)) - 1)
            result = (-1.0);
        else
        {
            maxDistance = Module1.PointSegmentDistance((Locator*)Module1.GetLocatorZAOrNull(vertices,
                    *Module1.IndexAt(indexes, (ulong)(*ind))), (Locator*)Module1.GetLocatorZAOrNull(vertices,
                    *Module1.IndexAt(indexes, (ulong)(*ind - 1))), (Locator*)Module1.GetLocatorZAOrNull(vertices,
                    (*Module1.IndexAt(indexes, (ulong)(*ind - 1))) + 1), -1.0);
            farthestVertex = (*Module1.IndexAt(indexes, (ulong)(*ind - 1))) + 1;
            int vertex = (*Module1.IndexAt(indexes, (ulong)(*ind - 1))) + 2;
            while (vertex < *Module1.IndexAt(indexes, (ulong)(*ind)))
            {
                double distance = Module1.PointSegmentDistance((Locator*)Module1.GetLocatorZAOrNull(vertices, *Module1.IndexAt(indexes,
                    (ulong)(*ind - 1))), (Locator*)Module1.GetLocatorZAOrNull(vertices,
                    *Module1.IndexAt(indexes, (ulong)(*ind))), (Locator*)Module1.GetLocatorZAOrNull(vertices, vertex), -1.0);
                if (distance > maxDistance)
                {
                    maxDistance = distance;
                    farthestVertex = vertex;
                }
                vertex++;
            }
            *ind = farthestVertex;
            result = maxDistance;
        }

        return result;
    }


    /// <summary>
    /// Returns true when (x, y) lies on the closed segment from (x1, y1) to (x2, y2). The four
    /// bounding-box checks reject early, and collinearity is then tested exactly.
    /// </summary>
    internal static bool IsPointOnSegment(double x1, double y1, double x2, double y2, double x, double y)
    {
        double minX;
        double maxX;
        double minY;
        double maxY;
        if (x1 < x2)
            minX = x1;

        else
            minX = x2;

        if (x < minX)
            return false;

        if (x1 > x2)
            maxX = x1;

        else
            maxX = x2;

        if (x > maxX)
            return false;

        if (y1 < y2)
            minY = y1;

        else
            minY = y2;

        if (y < minY)
            return false;

        if (y1 > y2)
            maxY = y1;

        else
            maxY = y2;

        if (y > maxY)
            return false;

        // Inside the box, a segment whose two x values both equal x, or whose two y values both
        // equal y, already contains the point. Otherwise the cross-multiplied slopes must match
        // exactly, with no tolerance. Example: (0,0)-(4,2) and (2,1) give 2·2 = 1·4, so true.
        return (x == x1 && x == x2 || ((y == y1 && y == y2) || (((x - x1) * (y2 - y1)) == ((y - y1) *
            (x2 - x1)))));
    }

    /// <summary>
    /// Finds the point's side of the edges v1→v2, v2→v3 and v3→v1 with Orientation3D and combines
    /// the three signs. After the early exit, the result is true only if thirdSide is not the
    /// opposite of secondSide and, when thirdSide is nonzero, not the opposite of firstSide.
    /// Example: signs 1, 1, 1 give true; 1, 0, −1 give false; secondSide and thirdSide both 0 also
    /// give false, since 0 equals −0.
    /// </summary>
    internal unsafe static bool IsPointInTriangle3D(LocatorZ* point, LocatorZ* v1, LocatorZ* v2, LocatorZ* v3)
    {
        int firstSide = Module1.Orientation3D(point, v1, v2);
        int secondSide = Module1.Orientation3D(point, v2, v3);
        // Rejects early when the first two edge orientations are opposite, before the third one is
        // computed. The firstSide != 0 guard stops two zero orientations from counting as opposite.
        if (firstSide != 0 && firstSide == -secondSide)
            return false;

        int thirdSide = Module1.Orientation3D(point, v3, v1);
        return (thirdSide == 0 || firstSide != -thirdSide) &&
            secondSide != -thirdSide;
    }

    /// <summary>
    /// Uses the same sign combination as IsPointInTriangle3D, with edge signs from the Orientation
    /// overload that takes LocatorZ pointers.
    /// </summary>
    internal unsafe static bool IsPointInTriangleByOrientation(LocatorZ* point, LocatorZ* v1, LocatorZ* v2, LocatorZ* v3)
    {
        int firstSide = Module1.Orientation(point, v1, v2);
        int secondSide = Module1.Orientation(point, v2, v3);
        if (firstSide != 0 && firstSide == -secondSide)
            return false;

        int thirdSide = Module1.Orientation(point, v3, v1);
        return (thirdSide == 0 || firstSide != -thirdSide) &&
            secondSide != -thirdSide;
    }

    /// <summary>
    /// Uses the same sign combination on raw coordinates, through the Orientation overload on six
    /// doubles.
    /// </summary>
    internal static bool IsPointInTriangle2D(double x, double y, double x1, double y1, double x2, double y2, double x3, double y3)
    {
        int firstSide = Module1.Orientation(x, y, x1, y1, x2, y2);
        int secondSide = Module1.Orientation(x, y, x2, y2, x3, y3);
        if (firstSide != 0 && firstSide == -secondSide)
            return false;

        int thirdSide = Module1.Orientation(x, y, x3, y3, x1, y1);
        return (thirdSide == 0 || firstSide != -thirdSide) &&
            secondSide != -thirdSide;
    }

    /// <summary>
    /// Uses the same sign combination for tagPOINT vertices, through the Orientation overload on
    /// tagPOINT pointers.
    /// </summary>
    internal unsafe static bool IsPointInTriangleNative(tagPOINT* point, tagPOINT* v1, tagPOINT* v2, tagPOINT* v3)
    {
        int firstSide = Module1.Orientation(point, v1, v2);
        int secondSide = Module1.Orientation(point, v2, v3);
        if (firstSide != 0 && firstSide == -secondSide)
            return false;

        int thirdSide = Module1.Orientation(point, v3, v1);
        return (thirdSide == 0 || firstSide != -thirdSide) &&
            secondSide != -thirdSide;
    }

    /// <summary>
    /// Returns the z of the plane through the three 3D points at (x, y). When the triangle is
    /// nearly degenerate in plan view, it returns z1.
    /// </summary>
    internal static double InterpolateHeightOnPlane(double x, double y, double x1, double y1, double z1, double x2, double y2, double z2, double x3, double y3, double z3)
    {
        double result;
        double dy3;
        double dx3;
        double dz2;
        double dx2;
        double dy2;
        double dy;
        double dx;
        double denominator;
        double dz3;

        dx = x - x1;
        dy = y - y1;
        dx2 = x2 - x1;
        dy2 = y2 - y1;
        dz2 = z2 - z1;
        dx3 = x3 - x1;
        dy3 = y3 - y1;
        dz3 = z3 - z1;
        // Coordinates are shifted so that v1 is the origin. The denominator is minus the 2D cross
        // product of the two edge vectors and is zero when the points are collinear in plan.
        denominator = dy2 * dx3 - dx2 * dy3;
        // Above Module1.Epsilon, the expression solves the plane's two slope equations by Cramer's
        // rule. Example: (0,0,0), (1,0,2) and (0,1,4) at (0.5, 0.5) give denominator −1 and
        // numerator −3, so the result is 3, matching z = 2x + 4y. Otherwise z1 is returned as the
        // fallback height.
        if (Math.Abs(denominator) > Module1.Epsilon)
            result = (dx * dy2 * dz3 + dy * dz2 * dx3 - dx * dz2 * dy3 - dy * dx2 * dz3) / denominator + z1;
        else
            result = z1;

        return result;
    }

    /// <summary>
    /// The parameter order is f00, f01, f10, f11, but the first digit pairs with s and the second
    /// with t, so f10 is the value at s = 1, t = 0. Example: f00 = 0, f10 = 4, f01 = 8 and f11 = 12
    /// with s = 0.25, t = 0.5 give 0.5 + 3 + 1.5 = 5.
    /// </summary>
    internal static double BilinearInterpolate(double f00, double f01, double f10, double f11, double s, double t)
    {
        return f00 * (1.0 - s) * (1.0 - t) + f10 * s * (1.0 - t) + f01 * (1.0 - s) * t + f11 * s * t;
    }

    /// <summary>
    /// Each fijk is weighted by x or 1 − x, y or 1 − y and z or 1 − z, chosen by its digits i, j
    /// and k. The weights sum to 1, so at a corner such as (1, 0, 1) only f101 remains.
    /// </summary>
    internal static double TrilinearInterpolate(double f000, double f001, double f010, double f011, double f100, double f101, double f110, double f111, double x, double y, double z)
    {
        double result = f000 * (1.0 - x) * (1.0 - y) * (1.0 - z) + f001 * (1.0 - x) * (1.0 - y) * z +
            f010 * (1.0 - x) * y * (1.0 - z) + f011 * (1.0 - x) * y * z + f100 * x * (1.0 - y) * (1.0 - z) +
            f101 * x * (1.0 - y) * z + f110 * x * y * (1.0 - z) + f111 * x * y * z;
        return result;
    }

    /// <summary>
    /// Returns the angle at (x, y, z) between the rays to (x1, y1, z1) and (x2, y2, z2), in radians
    /// within [0, π]. Example: from the origin, rays to (1,0,0) and (0,1,0) give cosine 0 and an
    /// angle of π/2.
    /// </summary>
    internal static double AngleBetweenVectors3D(double x1, double y1, double z1, double x2, double y2, double z2, double x, double y, double z)
    {
        double result;
        double length1 = Math.Sqrt((x1 - x) * (x1 - x) + (y1 - y) * (y1 - y) + (z1 - z) * (z1 - z));
        double length2 = Math.Sqrt((x2 - x) * (x2 - x) + (y2 - y) * (y2 - y) + (z2 - z) * (z2 - z));
        // A ray shorter than 1e-12 has no usable direction, so 0 is returned rather than dividing
        // by a near-zero length.
        if (length1 < 1e-012 || length2 < 1e-012)
        {
            result = 0.0;
        }
        else
        {
            double cosine = ((x1 - x) * (x2 - x) + (y1 - y) * (y2 - y) + (z1 - z) * (z2 - z)) / (length1 * length2);
            result = Math.Acos(cosine);
        }

        return result;
    }

    /// <summary>
    /// Compares the relative difference |v1 − v2| / (|v1| + |v2|) with a fixed threshold. When both
    /// values are zero it returns true before the division, which would otherwise be 0/0. One zero
    /// and one nonzero value give a ratio of 1, so any nonzero value never matches zero.
    /// </summary>
    internal static bool AreApproximatelyEqualSingle(float v1, float v2)
    {
        bool result;
        double difference;
        double relativeDifference;
        if (v1 == 0.0 && v2 == 0.0)

        { result = true; }

        else
        {
            // The difference is taken in double, rounded to float and then made absolute; the
            // ratio itself is computed in double.
            difference = Math.Abs((float)((double)v1 - (double)v2));
            relativeDifference = difference / ((double)Math.Abs(v1) +
                    (double)Math.Abs(v2));

            if (relativeDifference < 1.1920928955078125E-07)

            { result = true; }

            else
                result = false;
        }

        return result;
    }

    /// <summary>
    /// Applies the same rule and threshold as AreApproximatelyEqualSingle, in double precision.
    /// Example: 1.0 and 1.0000001 give 1e-7 / 2.0000001 ≈ 5e-8, below the threshold, so true.
    /// </summary>
    internal static bool AreApproximatelyEqualDouble(double v1, double v2)
    {
        bool result;
        double difference;
        double relativeDifference;
        if (v1 == 0.0 && v2 == 0.0)

        { result = true; }

        else
        {
            difference = Math.Abs(v1 - v2);
            relativeDifference = difference / (Math.Abs(v1) +
                    Math.Abs(v2));

            if (relativeDifference < 1.1920928955078125E-07)

            { result = true; }

            else
                result = false;
        }

        return result;
    }

    internal static double WrapAngleRadians(double x)
    {
        // Subtracts whole turns so that the result falls in (−π, π]. Example: 3π/2 gives
        // ceil(0.25) = 1 and returns −π/2, while −π gives ceil(−1) = −1 and returns π.
        double result = x - Math.Ceiling((x - Module1.Pi) / Module1.TwoPi) * Module1.TwoPi;

        return result;
    }

    internal static double WrapLongitudeDegrees(double x)
    {
        // Does the same mapping in degrees, into (−180, 180]. Example: 190 gives ceil(10/360) = 1
        // and returns −170; −180 returns 180; 540 gives ceil(1) = 1 and returns 180.
        double result = x - Math.Ceiling((x - 180.0) / 360.0) * 360.0;

        return result;
    }


    /// <summary>
    /// Clamps out-of-range inputs to ±HalfPi instead of calling Asin, which gives NaN when |value|
    /// &gt; 1. A NaN input fails the &gt; 1.0 test and still reaches Asin.
    /// </summary>
    internal static double SafeArcSin(double value)
    {
        double result;
        double d;
        if (Math.Abs(value) > 1.0)
        {
            if (value > 1.0)
                d = Module1.HalfPi;

            else
                d = -Module1.HalfPi;

            result = d;
        }
        else
            result = Math.Asin(value);

        return result;
    }

    /// <summary>
    /// Plain Math.Atan, so results stay within ±π/2 and the quadrant cannot be recovered from a
    /// single ratio.
    /// </summary>
    internal static double ArcTangent(double value)
    {
        return Math.Atan(value);
    }

    /// <summary>
    /// Returns −1, 0 or 1. Both 0.0 and −0.0 compare equal to 0 and give 0. NaN fails both tests
    /// and yields 1.
    /// </summary>
    internal static int SignDouble(double a)
    {
        int sign;
        int result;
        if (a == 0.0)
            result = 0;

        else
        {
            if (a < 0.0)
                sign = -1;

            else
                sign = 1;

            result = sign;
        }

        return result;
    }

    /// <summary>
    /// Same as SignDouble for float, including 0 for −0.0 and 1 for NaN.
    /// </summary>
    internal static int SignSingle(float a)
    {
        int sign;
        int result;
        if (a == 0.0)
            result = 0;

        else
        {
            if (a < 0.0)
                sign = -1;

            else
                sign = 1;

            result = sign;
        }

        return result;
    }

    /// <summary>
    /// Same three-way sign for long, with no floating-point special cases.
    /// </summary>
    internal static int SignLong(long a)
    {
        int sign;
        int result;
        if (a == 0L)
            result = 0;

        else
        {
            if (a < 0L)
                sign = -1;

            else
                sign = 1;

            result = sign;
        }

        return result;
    }

    /// <summary>
    /// Computes v1 · (v2 × v3), the determinant with the three vectors as rows, in double before
    /// rounding to float. Example: (1,0,0), (0,1,0) and (0,0,1) give 1, and swapping any two
    /// vectors flips the sign.
    /// </summary>
    internal static float ScalarTripleProduct(float x1, float y1, float z1, float x2, float y2, float z2, float x3, float y3, float z3)
    {
        float result = (float)((double)x1 * ((double)y2 * (double)z3 - (double)y3 * (double)z2) +
            (double)y1 * ((double)z2 * (double)x3 - (double)z3 * (double)x2) + (double)z1 * ((double)x2 * (double)y3 - (double)x3 * (double)y2));
        return result;
    }

    /// <summary>
    /// Writes the right-handed cross product v1 × v2 through the out pointers; the y term is z1·x2
    /// − x1·z2 with its factors reordered. Example: (1,0,0) × (0,1,0) = (0,0,1).
    /// </summary>
    internal unsafe static void CrossProduct(float x1, float y1, float z1, float x2, float y2, float z2, float* x3, float* y3, float* z3)
    {
        float result;
        result = (float)((double)y1 * (double)z2 - (double)y2 * (double)z1);
        *x3 = result;
        result = (float)((double)x2 * (double)z1 - (double)x1 * (double)z2);
        *y3 = result;
        result = (float)((double)x1 * (double)y2 - (double)y1 * (double)x2);
        *z3 = result;
    }

    /// <summary>
    /// Computes the same cross product, then divides it by its length, which is read back through
    /// the out pointers after they are written. Parallel or zero inputs give length 0, so each
    /// component becomes 0/0, which is NaN.
    /// </summary>
    internal unsafe static void CrossProductNormalized(float x1, float y1, float z1, float x2, float y2, float z2, float* x3, float* y3, float* z3)
    {
        float result;
        float length;
        result = (float)((double)y1 * (double)z2 - (double)y2 * (double)z1);
        *x3 = result;
        result = (float)((double)x2 * (double)z1 - (double)x1 * (double)z2);
        *y3 = result;
        result = (float)((double)x1 * (double)y2 - (double)y1 * (double)x2);
        *z3 = result;
        length = (float)Math.Sqrt((float)((double)(*x3)
                                                * (double)(*x3) + (double)(*y3) * (double)(*y3) + (double)(*z3) * (double)(*z3)));
        result = (float)((double)(*x3) / (double)length);
        *x3 = result;
        result = (float)((double)(*y3) / (double)length);
        *y3 = result;
        result = (float)((double)(*z3) / (double)length);
        *z3 = result;
    }

    /// <summary>
    /// Only reads through the pointers. The squares are summed in double and rounded to float
    /// before the square root, and rounded again after it.
    /// </summary>
    internal unsafe static float VectorLength(float* x1, float* y1, float* z1)
    {
        float result;
        result = (float)Math.Sqrt((float)((double)(*x1) * (double)(*x1) + (double)(*y1) * (double)(*y1) +
                (double)(*z1) * (double)(*z1)));
        return result;
    }

    /// <summary>
    /// Divides each component in place by the length, which is computed once beforehand so the
    /// writes cannot change it. A zero vector yields NaN components.
    /// </summary>
    internal unsafe static void NormalizeVector(float* x1, float* y1, float* z1)
    {
        float result;
        float length;
        length = (float)Math.Sqrt((float)((double)(*x1) * (double)(*x1) + (double)(*y1) * (double)
                                                                          (*y1) + (double)(*z1) * (double)(*z1)));
        result = (float)((double)(*x1) / (double)length);
        *x1 = result;
        result = (float)((double)(*y1) / (double)length);
        *y1 = result;
        result = (float)((double)(*z1) / (double)length);
        *z1 = result;
    }

    internal static double MetersPerDegreeLongitude(double latitude)
    {
        double result;
        latitude *= Module1.Pi / 180.0;
        // 6370997 is used as a sphere radius in metres. Times π/180 it gives about 111195 m per
        // degree at the equator, then it is scaled by |cos lat|. Example: at 60° this gives
        // about 111195 · 0.5 ≈ 55597 m. Abs keeps the result non-negative for latitudes beyond
        // ±90.
        result = 6370997.0 * Module1.Pi / 180.0 * Math.Abs(Math.Cos(latitude));
        return result;
    }


    /// <summary>
    /// Converts 8-bit RGB to HSV with every channel in bytes. v is the largest channel and s is
    /// 255·(1 − min/max). Hue degrees in [0, 360) are scaled by 0.7083333333333334, which equals
    /// 255/360. All casts truncate toward zero.
    /// </summary>
    internal unsafe static void RgbToHsv(byte r, byte g, byte b, byte* h, byte* s, byte* v)
    {
        byte val;
        byte val2;
        uint saturation;
        double hueOffset;
        // min(g, b) goes into val2, and r is then compared against it to get the overall minimum.
        // val and val2 are reused as scratch for the maximum below.
        if (g < b)
            val2 = g;

        else
            val2 = b;

        byte value;
        if (r < val2)
            value = r;

        else
        {
            if (g < b)
                val = g;

            else
                val = b;

            value = val;
        }

        // minChannel is the smallest channel and maxChannel the largest.
        byte minChannel = value;
        if (g > b)
            val = g;

        else
            val = b;

        if (r > val)
            val = r;

        else
        {
            if (g > b)
                val2 = g;

            else
                val2 = b;

            val = val2;
        }

        byte maxChannel = val;
        *h = 0;
        // Equal extremes mean a gray with no defined hue, so the hue stays 0. This also avoids
        // dividing by maxChannel − minChannel = 0.
        if (minChannel == maxChannel)

        { *h = 0; }

        else
        {
            // When r is the maximum, (g − b)/(max − min) lies in [−1, 1]. Adding 360 when g < b
            // moves negative hues into [300, 360). Example: (255, 0, 51) gives −12 + 360 = 348,
            // scaled to 246. If r ties with g or b for the maximum, this branch is taken.
            if (maxChannel == r)
            {
                if (g < b)
                    hueOffset = 360.0;

                else
                    hueOffset = 0.0;

                *h = (byte)(uint)(0.7083333333333334 * (60.0 * (double)(g - b) /
                         (double)(maxChannel - minChannel) + hueOffset));
            }
            else
            {
                // A green maximum centres the hue at 120 and a blue maximum at 240. Example: (0,
                // 255, 0) gives 120, scaled to 85.
                if (maxChannel == g)

                    *h = (byte)(uint)(0.7083333333333334 * (60.0 * (double)(b - r) /
                             (double)(maxChannel - minChannel) + 120.0));

                else
                    *h = (byte)(uint)(0.7083333333333334 * (60.0 * (double)(r - g) /
                             (double)(maxChannel - minChannel) + 240.0));
            }
        }

        // A black pixel has max 0, so saturation is set to 0 instead of dividing by zero. Example:
        // (255, 0, 0) gives s = 255 and v = 255, while (128, 128, 128) gives s = 0.
        if (maxChannel != 0)
            saturation = (uint)(byte)(255.0 * (1.0 - (double)minChannel / (double)
                                       maxChannel));

        else
            saturation = 0u;

        *s = (byte)saturation;
        *v = maxChannel;
    }
}
