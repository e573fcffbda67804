/*
 * Adapts native arrays of coordinate-system table records and string data to iterator, allocator
 * and range helpers that forward their work and compute nothing themselves. Each Get*Iterator
 * builds a default unchanged-base tag and passes it to the matching Read*Iterator, which
 * dereferences the iterator slot once. The Identity* methods hand back the category pointer they
 * receive, and the Make*MoveTag methods return a default tag value. Copy*Range, Construct*,
 * Destroy* and ReleaseBlock* methods drop their tag or allocator arguments and call the matching
 * routine, while the Free*Range methods have empty bodies; none of these methods keeps state
 * between calls.
 */
using System.Resources;
using PriveRo.Syvotro.Core.GISCore;
using NativeTypes;
using ATL;

internal partial class Module1
{
    /// <summary>
    /// Returns the category pointer unchanged, so the caller gets back exactly the
    /// random_access_iterator_tag it supplied. Neither first nor last is read, which means an empty
    /// range, equal bounds or null pointers all give the same result.
    /// </summary>
    internal static unsafe random_access_iterator_tag* IdentityDatumTableIterator(random_access_iterator_tag* category, tagDatumTable*** first, tagDatumTable*** last)
    {
        return category;
    }

    /// <summary>
    /// The iterator is ignored and never dereferenced, so _It may even be null. Every call yields
    /// the zero-initialized _Undefined_move_tag, and the Copy*Range methods below accept that tag
    /// without acting on it.
    /// </summary>
    internal static unsafe _Undefined_move_tag MakeDatumTableMoveTag(tagDatumTable*** _It)
    {
        return default(_Undefined_move_tag);
    }

    /// <summary>
    /// _It points at a slot that holds a tagDatumTransformationTable** iterator. The default
    /// _Unchanged_checked_iterator_base_type_tag goes to ReadDatumTransformationTableIterator,
    /// which returns the stored pointer without offset or bounds check. For example, if the slot
    /// holds the address of the fourth pointer in an array, that same address comes back, so _It
    /// itself must be a valid, non-null slot.
    /// </summary>
    internal static unsafe tagDatumTransformationTable** GetDatumTransformationTableIterator(tagDatumTransformationTable*** _It)
    {
        _Unchanged_checked_iterator_base_type_tag tag = default(_Unchanged_checked_iterator_base_type_tag);
        return ReadDatumTransformationTableIterator(_It, tag);
    }

    /// <summary>
    /// Like the datum version, this passes the category straight through and leaves the datum
    /// transformation range bounds unread.
    /// </summary>
    internal static unsafe random_access_iterator_tag* IdentityDatumTransformationTableIterator(random_access_iterator_tag* category, tagDatumTransformationTable*** first, tagDatumTransformationTable*** last)
    {
        return category;
    }

    /// <summary>
    /// Returns the same default move tag on every call without reading _It.
    /// </summary>
    internal static unsafe _Undefined_move_tag MakeDatumTransformationTableMoveTag(tagDatumTransformationTable*** _It)
    {
        return default(_Undefined_move_tag);
    }

    /// <summary>
    /// The string-data iterator sits one indirection level lower than the table iterators above:
    /// the array holds AtlStringData values, so _It is AtlStringData** and the result is the
    /// AtlStringData* stored in that slot, read through ReadFsElementIterator.
    /// </summary>
    internal static unsafe AtlStringData* GetFsElementIterator(AtlStringData** _It)
    {
        _Unchanged_checked_iterator_base_type_tag tag = default(_Unchanged_checked_iterator_base_type_tag);
        return ReadFsElementIterator(_It, tag);
    }

    /// <summary>
    /// The category comes back unchanged and the AtlStringData bounds are not read.
    /// </summary>
    internal static unsafe random_access_iterator_tag* IdentityFsElementIterator(random_access_iterator_tag* category, AtlStringData** first, AtlStringData** last)
    {
        return category;
    }

    /// <summary>
    /// Gives the default move tag for string data, whatever _It holds.
    /// </summary>
    internal static unsafe _Undefined_move_tag MakeFsElementMoveTag(AtlStringData** _It)
    {
        return default(_Undefined_move_tag);
    }

    /// <summary>
    /// Like the string-data case, the array holds idXmlTable values rather than pointers, so this
    /// returns the idXmlTable* stored at _It through ReadIdXmlTableIterator.
    /// </summary>
    internal static unsafe idXmlTable* GetIdXmlTableIterator(idXmlTable** _It)
    {
        _Unchanged_checked_iterator_base_type_tag tag = default(_Unchanged_checked_iterator_base_type_tag);
        return ReadIdXmlTableIterator(_It, tag);
    }

    /// <summary>
    /// Hands back the category and ignores first and last.
    /// </summary>
    internal static unsafe random_access_iterator_tag* IdentityIdXmlTableIterator(random_access_iterator_tag* category, idXmlTable** first, idXmlTable** last)
    {
        return category;
    }

    /// <summary>
    /// Default move tag; _It is not dereferenced.
    /// </summary>
    internal static unsafe _Undefined_move_tag MakeIdXmlTableMoveTag(idXmlTable** _It)
    {
        return default(_Undefined_move_tag);
    }

    /// <summary>
    /// Builds the default base-type tag and calls ReadXmlLinearUnitTableIterator with it, so the
    /// result is whatever pointer the slot at _It currently holds.
    /// </summary>
    internal static unsafe tagXmlLinearUnitTable* GetXmlLinearUnitTableIterator(tagXmlLinearUnitTable** _It)
    {
        _Unchanged_checked_iterator_base_type_tag tag = default(_Unchanged_checked_iterator_base_type_tag);
        return ReadXmlLinearUnitTableIterator(_It, tag);
    }

    /// <summary>
    /// Returns category unchanged for tagXmlLinearUnitTable ranges.
    /// </summary>
    internal static unsafe random_access_iterator_tag* IdentityXmlLinearUnitTableIterator(random_access_iterator_tag* category, tagXmlLinearUnitTable** first, tagXmlLinearUnitTable** last)
    {
        return category;
    }

    /// <summary>
    /// Always the zero-initialized move tag.
    /// </summary>
    internal static unsafe _Undefined_move_tag MakeXmlLinearUnitTableMoveTag(tagXmlLinearUnitTable** _It)
    {
        return default(_Undefined_move_tag);
    }

    /// <summary>
    /// Reads the tagXmlAngleUnitTable* stored at _It through ReadXmlAngleUnitTableIterator, again
    /// with a freshly defaulted tag.
    /// </summary>
    internal static unsafe tagXmlAngleUnitTable* GetXmlAngleUnitTableIterator(tagXmlAngleUnitTable** _It)
    {
        _Unchanged_checked_iterator_base_type_tag tag = default(_Unchanged_checked_iterator_base_type_tag);
        return ReadXmlAngleUnitTableIterator(_It, tag);
    }

    /// <summary>
    /// The range bounds do not influence the returned category pointer.
    /// </summary>
    internal static unsafe random_access_iterator_tag* IdentityXmlAngleUnitTableIterator(random_access_iterator_tag* category, tagXmlAngleUnitTable** first, tagXmlAngleUnitTable** last)
    {
        return category;
    }

    /// <summary>
    /// _It is ignored here as well.
    /// </summary>
    internal static unsafe _Undefined_move_tag MakeXmlAngleUnitTableMoveTag(tagXmlAngleUnitTable** _It)
    {
        return default(_Undefined_move_tag);
    }

    /// <summary>
    /// Resolves the prime meridian iterator slot with one dereference in
    /// ReadXmlPrimeMeridianTableIterator; _It must point to readable memory.
    /// </summary>
    internal static unsafe tagXmlPrimeMeridianTable* GetXmlPrimeMeridianTableIterator(tagXmlPrimeMeridianTable** _It)
    {
        _Unchanged_checked_iterator_base_type_tag tag = default(_Unchanged_checked_iterator_base_type_tag);
        return ReadXmlPrimeMeridianTableIterator(_It, tag);
    }

    /// <summary>
    /// Passes the category pointer through for prime meridian ranges.
    /// </summary>
    internal static unsafe random_access_iterator_tag* IdentityXmlPrimeMeridianTableIterator(random_access_iterator_tag* category, tagXmlPrimeMeridianTable** first, tagXmlPrimeMeridianTable** last)
    {
        return category;
    }

    /// <summary>
    /// Returns a default tag for tagXmlPrimeMeridianTable iterators.
    /// </summary>
    internal static unsafe _Undefined_move_tag MakeXmlPrimeMeridianTableMoveTag(tagXmlPrimeMeridianTable** _It)
    {
        return default(_Undefined_move_tag);
    }

    /// <summary>
    /// Returns the tagXmlPair* held at _It, read by ReadXmlPairIterator with a default tag.
    /// </summary>
    internal static unsafe tagXmlPair* GetXmlPairIterator(tagXmlPair** _It)
    {
        _Unchanged_checked_iterator_base_type_tag tag = default(_Unchanged_checked_iterator_base_type_tag);
        return ReadXmlPairIterator(_It, tag);
    }

    /// <summary>
    /// Category passes through; pair bounds are unused.
    /// </summary>
    internal static unsafe random_access_iterator_tag* IdentityXmlPairIterator(random_access_iterator_tag* category, tagXmlPair** first, tagXmlPair** last)
    {
        return category;
    }

    /// <summary>
    /// Default move tag for pair iterators.
    /// </summary>
    internal static unsafe _Undefined_move_tag MakeXmlPairMoveTag(tagXmlPair** _It)
    {
        return default(_Undefined_move_tag);
    }

    /// <summary>
    /// Reads the stored tagXmlPrjTypeTable* from _It via ReadXmlPrjTypeTableIterator.
    /// </summary>
    internal static unsafe tagXmlPrjTypeTable* GetXmlPrjTypeTableIterator(tagXmlPrjTypeTable** _It)
    {
        _Unchanged_checked_iterator_base_type_tag tag = default(_Unchanged_checked_iterator_base_type_tag);
        return ReadXmlPrjTypeTableIterator(_It, tag);
    }

    /// <summary>
    /// Returns the given category regardless of first and last.
    /// </summary>
    internal static unsafe random_access_iterator_tag* IdentityXmlPrjTypeTableIterator(random_access_iterator_tag* category, tagXmlPrjTypeTable** first, tagXmlPrjTypeTable** last)
    {
        return category;
    }

    /// <summary>
    /// Same default tag on every call.
    /// </summary>
    internal static unsafe _Undefined_move_tag MakeXmlPrjTypeTableMoveTag(tagXmlPrjTypeTable** _It)
    {
        return default(_Undefined_move_tag);
    }

    /// <summary>
    /// Dereferences the spheroid iterator slot once through ReadXmlSpheroidTableIterator.
    /// </summary>
    internal static unsafe tagXmlSpheroidTable* GetXmlSpheroidTableIterator(tagXmlSpheroidTable** _It)
    {
        _Unchanged_checked_iterator_base_type_tag tag = default(_Unchanged_checked_iterator_base_type_tag);
        return ReadXmlSpheroidTableIterator(_It, tag);
    }

    /// <summary>
    /// Category pointer comes back unchanged.
    /// </summary>
    internal static unsafe random_access_iterator_tag* IdentityXmlSpheroidTableIterator(random_access_iterator_tag* category, tagXmlSpheroidTable** first, tagXmlSpheroidTable** last)
    {
        return category;
    }

    /// <summary>
    /// Ignores _It and returns the default tag.
    /// </summary>
    internal static unsafe _Undefined_move_tag MakeXmlSpheroidTableMoveTag(tagXmlSpheroidTable** _It)
    {
        return default(_Undefined_move_tag);
    }

    /// <summary>
    /// Reads the tagXmlDatumTable* held at _It through ReadXmlDatumTableIterator.
    /// </summary>
    internal static unsafe tagXmlDatumTable* GetXmlDatumTableIterator(tagXmlDatumTable** _It)
    {
        _Unchanged_checked_iterator_base_type_tag tag = default(_Unchanged_checked_iterator_base_type_tag);
        return ReadXmlDatumTableIterator(_It, tag);
    }

    /// <summary>
    /// Bounds of the XML datum range are not read.
    /// </summary>
    internal static unsafe random_access_iterator_tag* IdentityXmlDatumTableIterator(random_access_iterator_tag* category, tagXmlDatumTable** first, tagXmlDatumTable** last)
    {
        return category;
    }

    /// <summary>
    /// Returns the zero-initialized move tag.
    /// </summary>
    internal static unsafe _Undefined_move_tag MakeXmlDatumTableMoveTag(tagXmlDatumTable** _It)
    {
        return default(_Undefined_move_tag);
    }

    /// <summary>
    /// Returns the tagXmlDatumTransformationTable* stored at _It via
    /// ReadXmlDatumTransformationTableIterator.
    /// </summary>
    internal static unsafe tagXmlDatumTransformationTable* GetXmlDatumTransformationTableIterator(tagXmlDatumTransformationTable** _It)
    {
        _Unchanged_checked_iterator_base_type_tag tag = default(_Unchanged_checked_iterator_base_type_tag);
        return ReadXmlDatumTransformationTableIterator(_It, tag);
    }

    /// <summary>
    /// Category passes through untouched.
    /// </summary>
    internal static unsafe random_access_iterator_tag* IdentityXmlDatumTransformationTableIterator(random_access_iterator_tag* category, tagXmlDatumTransformationTable** first, tagXmlDatumTransformationTable** last)
    {
        return category;
    }

    /// <summary>
    /// Default move tag regardless of input.
    /// </summary>
    internal static unsafe _Undefined_move_tag MakeXmlDatumTransformationTableMoveTag(tagXmlDatumTransformationTable** _It)
    {
        return default(_Undefined_move_tag);
    }

    /// <summary>
    /// Reads the geographic coordinate system table pointer stored at _It through
    /// ReadXmlGeoCoorSysTableIterator.
    /// </summary>
    internal static unsafe tagXmlGeoCoorSysTable* GetXmlGeoCoorSysTableIterator(tagXmlGeoCoorSysTable** _It)
    {
        _Unchanged_checked_iterator_base_type_tag tag = default(_Unchanged_checked_iterator_base_type_tag);
        return ReadXmlGeoCoorSysTableIterator(_It, tag);
    }

    /// <summary>
    /// Hands back category; first and last are ignored.
    /// </summary>
    internal static unsafe random_access_iterator_tag* IdentityXmlGeoCoorSysTableIterator(random_access_iterator_tag* category, tagXmlGeoCoorSysTable** first, tagXmlGeoCoorSysTable** last)
    {
        return category;
    }

    /// <summary>
    /// Returns the default tag for tagXmlGeoCoorSysTable iterators.
    /// </summary>
    internal static unsafe _Undefined_move_tag MakeXmlGeoCoorSysTableMoveTag(tagXmlGeoCoorSysTable** _It)
    {
        return default(_Undefined_move_tag);
    }

    /// <summary>
    /// Reads the projected coordinate system table pointer at _It via
    /// ReadXmlPrjCoorSysTableIterator.
    /// </summary>
    internal static unsafe tagXmlPrjCoorSysTable* GetXmlPrjCoorSysTableIterator(tagXmlPrjCoorSysTable** _It)
    {
        _Unchanged_checked_iterator_base_type_tag tag = default(_Unchanged_checked_iterator_base_type_tag);
        return ReadXmlPrjCoorSysTableIterator(_It, tag);
    }

    /// <summary>
    /// Returns the supplied category pointer.
    /// </summary>
    internal static unsafe random_access_iterator_tag* IdentityXmlPrjCoorSysTableIterator(random_access_iterator_tag* category, tagXmlPrjCoorSysTable** first, tagXmlPrjCoorSysTable** last)
    {
        return category;
    }

    /// <summary>
    /// Default move tag; _It is never dereferenced.
    /// </summary>
    internal static unsafe _Undefined_move_tag MakeXmlPrjCoorSysTableMoveTag(tagXmlPrjCoorSysTable** _It)
    {
        return default(_Undefined_move_tag);
    }

    /// <summary>
    /// The body is empty, so a call leaves the pointers between _First and _Last, the tables they
    /// point to and _Al exactly as they were. An empty or reversed range makes no difference
    /// either.
    /// </summary>
    internal static unsafe void FreeLinearUnitTableRange(tagLinearUnitTable** _First, tagLinearUnitTable** _Last, LinearUnitTableAllocator* _Al, _Scalar_ptr_iterator_tag tag)
    {
    }

    /// <summary>
    /// Empty body: the angle unit pointer range and its allocator are left unchanged.
    /// </summary>
    internal static unsafe void FreeAngleUnitTableRange(tagAngleUnitTable** _First, tagAngleUnitTable** _Last, AngleUnitTableAllocator* _Al, _Scalar_ptr_iterator_tag tag)
    {
    }

    /// <summary>
    /// Empty body: the prime meridian pointer range and _Al are not touched.
    /// </summary>
    internal static unsafe void FreePrimeMeridianTableRange(tagPrimeMeridianTable** _First, tagPrimeMeridianTable** _Last, PrimeMeridianTableAllocator* _Al, _Scalar_ptr_iterator_tag tag)
    {
    }

    /// <summary>
    /// Empty body: the projection type pointer range is left as it is.
    /// </summary>
    internal static unsafe void FreePrjTypeTableRange(tagPrjTypeTable** _First, tagPrjTypeTable** _Last, PrjTypeTableAllocator* _Al, _Scalar_ptr_iterator_tag tag)
    {
    }

    /// <summary>
    /// Empty body: the spheroid pointer range and allocator are not read or changed.
    /// </summary>
    internal static unsafe void FreeSpheroidTableRange(tagSpheroidTable** _First, tagSpheroidTable** _Last, SpheroidTableAllocator* _Al, _Scalar_ptr_iterator_tag tag)
    {
    }

    /// <summary>
    /// Empty body: the datum pointer range passes through untouched.
    /// </summary>
    internal static unsafe void FreeDatumTableRange(tagDatumTable** _First, tagDatumTable** _Last, DatumTableAllocator* _Al, _Scalar_ptr_iterator_tag tag)
    {
    }

    /// <summary>
    /// Empty body: the datum transformation pointer range and _Al are left unchanged.
    /// </summary>
    internal static unsafe void FreeDatumTransformationTableRange(tagDatumTransformationTable** _First, tagDatumTransformationTable** _Last, DatumTransformationTableAllocator* _Al, _Scalar_ptr_iterator_tag tag)
    {
    }

    /// <summary>
    /// The allocator pointer is never read; _Ptr goes straight to FreeNodeAlpha, so any requirement
    /// FreeNodeAlpha places on the block applies here unchanged.
    /// </summary>
    internal static unsafe void ReleaseBlockOne(NodeAlphaAllocator* allocator, NodeAlpha* _Ptr)
    {
        FreeNodeAlpha(_Ptr);
    }

    /// <summary>
    /// Ignores the allocator and forwards _Ptr to FreeNodeBravo.
    /// </summary>
    internal static unsafe void ReleaseBlockTwo(NodeBravoAllocator* allocator, NodeBravo* _Ptr)
    {
        FreeNodeBravo(_Ptr);
    }

    /// <summary>
    /// Ignores the allocator and forwards _Ptr to FreeNodeCharlie.
    /// </summary>
    internal static unsafe void ReleaseBlockThree(NodeCharlieAllocator* allocator, NodeCharlie* _Ptr)
    {
        FreeNodeCharlie(_Ptr);
    }

    /// <summary>
    /// Ignores the allocator and forwards _Ptr to FreeNodeDelta.
    /// </summary>
    internal static unsafe void ReleaseBlockFour(NodeDeltaAllocator* allocator, NodeDelta* _Ptr)
    {
        FreeNodeDelta(_Ptr);
    }

    /// <summary>
    /// Ignores the allocator and forwards _Ptr to FreeNodeEcho.
    /// </summary>
    internal static unsafe void ReleaseBlockFive(NodeEchoAllocator* allocator, NodeEcho* _Ptr)
    {
        FreeNodeEcho(_Ptr);
    }

    /// <summary>
    /// Ignores the allocator and forwards _Ptr to FreeNodeFoxtrot.
    /// </summary>
    internal static unsafe void ReleaseBlockSix(NodeFoxtrotAllocator* allocator, NodeFoxtrot* _Ptr)
    {
        FreeNodeFoxtrot(_Ptr);
    }

    /// <summary>
    /// Ignores the allocator and forwards _Ptr to FreeNodeGolf.
    /// </summary>
    internal static unsafe void ReleaseBlockSeven(NodeGolfAllocator* allocator, NodeGolf* _Ptr)
    {
        FreeNodeGolf(_Ptr);
    }

    /// <summary>
    /// Ignores the allocator and forwards _Ptr to FreeNodeHotel.
    /// </summary>
    internal static unsafe void ReleaseBlockEight(NodeHotelAllocator* allocator, NodeHotel* _Ptr)
    {
        FreeNodeHotel(_Ptr);
    }

    /// <summary>
    /// Ignores the allocator and forwards _Ptr to FreeNodeIndia.
    /// </summary>
    internal static unsafe void ReleaseBlockNine(NodeIndiaAllocator* allocator, NodeIndia* _Ptr)
    {
        FreeNodeIndia(_Ptr);
    }

    /// <summary>
    /// Ignores the allocator and forwards _Ptr to FreeNodeJuliet.
    /// </summary>
    internal static unsafe void ReleaseBlockTen(NodeJulietAllocator* allocator, NodeJuliet* _Ptr)
    {
        FreeNodeJuliet(_Ptr);
    }

    /// <summary>
    /// Ignores the allocator and forwards _Ptr to FreeNodeKilo.
    /// </summary>
    internal static unsafe void ReleaseBlockEleven(NodeKiloAllocator* allocator, NodeKilo* _Ptr)
    {
        FreeNodeKilo(_Ptr);
    }

    /// <summary>
    /// Builds the element at _Ptr from _Val through PlaceFsElement; because the allocator is never
    /// consulted, which allocator instance a caller passes has no effect on the result.
    /// </summary>
    internal static unsafe void ConstructFsElement(AtlStringDataAllocator* allocator, AtlStringData* _Ptr, AtlStringData* _Val)
    {
        PlaceFsElement(_Ptr, _Val);
    }

    /// <summary>
    /// Counterpart of ConstructFsElement: DestructFsElement receives _Ptr and the allocator is
    /// ignored.
    /// </summary>
    internal static unsafe void DestroyFsElement(AtlStringDataAllocator* allocator, AtlStringData* _Ptr)
    {
        DestructFsElement(_Ptr);
    }

    /// <summary>
    /// Forwards destination _Ptr and source _Val to PlaceIdXmlTable, ignoring the allocator.
    /// </summary>
    internal static unsafe void ConstructIdXmlTable(IdXmlTableAllocator* allocator, idXmlTable* _Ptr, idXmlTable* _Val)
    {
        PlaceIdXmlTable(_Ptr, _Val);
    }

    /// <summary>
    /// Ends the idXmlTable at _Ptr through DestructIdXmlTable; the allocator is unused.
    /// </summary>
    internal static unsafe void DestroyIdXmlTable(IdXmlTableAllocator* allocator, idXmlTable* _Ptr)
    {
        DestructIdXmlTable(_Ptr);
    }

    /// <summary>
    /// The allocator parameter here is typed NativeRecord01 rather than a named allocator; like the
    /// others it is not read, and PlaceXmlLinearUnitTable does the work.
    /// </summary>
    internal static unsafe void ConstructXmlLinearUnitTable(NativeRecord01* allocator, tagXmlLinearUnitTable* _Ptr, tagXmlLinearUnitTable* _Val)
    {
        PlaceXmlLinearUnitTable(_Ptr, _Val);
    }

    /// <summary>
    /// Calls DestructXmlLinearUnitTable on _Ptr only.
    /// </summary>
    internal static unsafe void DestroyXmlLinearUnitTable(NativeRecord01* allocator, tagXmlLinearUnitTable* _Ptr)
    {
        DestructXmlLinearUnitTable(_Ptr);
    }

    /// <summary>
    /// Uses a NativeRecord02 allocator argument that is ignored; construction goes to
    /// PlaceXmlAngleUnitTable.
    /// </summary>
    internal static unsafe void ConstructXmlAngleUnitTable(NativeRecord02* allocator, tagXmlAngleUnitTable* _Ptr, tagXmlAngleUnitTable* _Val)
    {
        PlaceXmlAngleUnitTable(_Ptr, _Val);
    }

    /// <summary>
    /// Destruction goes to DestructXmlAngleUnitTable with _Ptr alone.
    /// </summary>
    internal static unsafe void DestroyXmlAngleUnitTable(NativeRecord02* allocator, tagXmlAngleUnitTable* _Ptr)
    {
        DestructXmlAngleUnitTable(_Ptr);
    }

    /// <summary>
    /// Forwards to PlaceXmlPrimeMeridianTable; the NativeRecord03 argument is unused.
    /// </summary>
    internal static unsafe void ConstructXmlPrimeMeridianTable(NativeRecord03* allocator, tagXmlPrimeMeridianTable* _Ptr, tagXmlPrimeMeridianTable* _Val)
    {
        PlaceXmlPrimeMeridianTable(_Ptr, _Val);
    }

    /// <summary>
    /// Forwards _Ptr to DestructXmlPrimeMeridianTable.
    /// </summary>
    internal static unsafe void DestroyXmlPrimeMeridianTable(NativeRecord03* allocator, tagXmlPrimeMeridianTable* _Ptr)
    {
        DestructXmlPrimeMeridianTable(_Ptr);
    }

    /// <summary>
    /// Builds the pair at _Ptr from _Val through PlaceXmlPair.
    /// </summary>
    internal static unsafe void ConstructXmlPair(NativeRecord04* allocator, tagXmlPair* _Ptr, tagXmlPair* _Val)
    {
        PlaceXmlPair(_Ptr, _Val);
    }

    /// <summary>
    /// Forwards _Ptr to DestructXmlPair.
    /// </summary>
    internal static unsafe void DestroyXmlPair(NativeRecord04* allocator, tagXmlPair* _Ptr)
    {
        DestructXmlPair(_Ptr);
    }

    /// <summary>
    /// Forwards to PlaceXmlPrjTypeTable, ignoring the NativeRecord05 argument.
    /// </summary>
    internal static unsafe void ConstructXmlPrjTypeTable(NativeRecord05* allocator, tagXmlPrjTypeTable* _Ptr, tagXmlPrjTypeTable* _Val)
    {
        PlaceXmlPrjTypeTable(_Ptr, _Val);
    }

    /// <summary>
    /// Forwards _Ptr to DestructXmlPrjTypeTable.
    /// </summary>
    internal static unsafe void DestroyXmlPrjTypeTable(NativeRecord05* allocator, tagXmlPrjTypeTable* _Ptr)
    {
        DestructXmlPrjTypeTable(_Ptr);
    }

    /// <summary>
    /// Forwards to PlaceXmlSpheroidTable with _Ptr and _Val.
    /// </summary>
    internal static unsafe void ConstructXmlSpheroidTable(NativeRecord06* allocator, tagXmlSpheroidTable* _Ptr, tagXmlSpheroidTable* _Val)
    {
        PlaceXmlSpheroidTable(_Ptr, _Val);
    }

    /// <summary>
    /// Forwards _Ptr to DestructXmlSpheroidTable.
    /// </summary>
    internal static unsafe void DestroyXmlSpheroidTable(NativeRecord06* allocator, tagXmlSpheroidTable* _Ptr)
    {
        DestructXmlSpheroidTable(_Ptr);
    }

    /// <summary>
    /// Forwards to PlaceXmlDatumTable; the allocator argument is not read.
    /// </summary>
    internal static unsafe void ConstructXmlDatumTable(NativeRecord07* allocator, tagXmlDatumTable* _Ptr, tagXmlDatumTable* _Val)
    {
        PlaceXmlDatumTable(_Ptr, _Val);
    }

    /// <summary>
    /// Forwards _Ptr to DestructXmlDatumTable.
    /// </summary>
    internal static unsafe void DestroyXmlDatumTable(NativeRecord07* allocator, tagXmlDatumTable* _Ptr)
    {
        DestructXmlDatumTable(_Ptr);
    }

    /// <summary>
    /// Forwards to PlaceXmlDatumTransformationTable with _Ptr and _Val.
    /// </summary>
    internal static unsafe void ConstructXmlDatumTransformationTable(NativeRecord08* allocator, tagXmlDatumTransformationTable* _Ptr, tagXmlDatumTransformationTable* _Val)
    {
        PlaceXmlDatumTransformationTable(_Ptr, _Val);
    }

    /// <summary>
    /// Forwards _Ptr to DestructXmlDatumTransformationTable.
    /// </summary>
    internal static unsafe void DestroyXmlDatumTransformationTable(NativeRecord08* allocator, tagXmlDatumTransformationTable* _Ptr)
    {
        DestructXmlDatumTransformationTable(_Ptr);
    }

    /// <summary>
    /// Forwards to PlaceXmlGeoCoorSysTable; the NativeRecord09 argument is unused.
    /// </summary>
    internal static unsafe void ConstructXmlGeoCoorSysTable(NativeRecord09* allocator, tagXmlGeoCoorSysTable* _Ptr, tagXmlGeoCoorSysTable* _Val)
    {
        PlaceXmlGeoCoorSysTable(_Ptr, _Val);
    }

    /// <summary>
    /// Forwards _Ptr to DestructXmlGeoCoorSysTable.
    /// </summary>
    internal static unsafe void DestroyXmlGeoCoorSysTable(NativeRecord09* allocator, tagXmlGeoCoorSysTable* _Ptr)
    {
        DestructXmlGeoCoorSysTable(_Ptr);
    }

    /// <summary>
    /// Forwards to PlaceXmlPrjCoorSysTable with _Ptr and _Val.
    /// </summary>
    internal static unsafe void ConstructXmlPrjCoorSysTable(NativeRecord10* allocator, tagXmlPrjCoorSysTable* _Ptr, tagXmlPrjCoorSysTable* _Val)
    {
        PlaceXmlPrjCoorSysTable(_Ptr, _Val);
    }

    /// <summary>
    /// Forwards _Ptr to DestructXmlPrjCoorSysTable.
    /// </summary>
    internal static unsafe void DestroyXmlPrjCoorSysTable(NativeRecord10* allocator, tagXmlPrjCoorSysTable* _Ptr)
    {
        DestructXmlPrjCoorSysTable(_Ptr);
    }

    /// <summary>
    /// Dereferences the slot once and returns the tagGeoCoorSysTable** it holds; the tag argument
    /// is not read, so the result depends only on _It.
    /// </summary>
    internal static unsafe tagGeoCoorSysTable** ReadGeoCoorSysTableIterator(tagGeoCoorSysTable*** _It, _Unchanged_checked_iterator_base_type_tag tag)
    {
        return *_It;
    }

    /// <summary>
    /// Same single dereference for projected coordinate system table iterators.
    /// </summary>
    internal static unsafe tagPrjCoorSysTable** ReadPrjCoorSysTableIterator(tagPrjCoorSysTable*** _It, _Unchanged_checked_iterator_base_type_tag tag)
    {
        return *_It;
    }

    /// <summary>
    /// Drops moveTag and rangeTag and returns whatever UncheckedCopyGeoCoorSysTableRange returns
    /// for the same arguments. The range holds pointers to tables, so [_First, _Last) spans pointer
    /// slots; a range of three tables has _Last equal to _First + 3.
    /// </summary>
    internal static unsafe tagGeoCoorSysTable** CopyGeoCoorSysTableRange(tagGeoCoorSysTable** _First, tagGeoCoorSysTable** _Last, tagGeoCoorSysTable** _Dest, GeoCoorSysTableAllocator* _Al, _Undefined_move_tag moveTag, _Range_checked_iterator_tag rangeTag)
    {
        return UncheckedCopyGeoCoorSysTableRange(_First, _Last, _Dest, _Al);
    }

    /// <summary>
    /// Like the geographic copy, the tags are discarded and the pointer range goes to
    /// UncheckedCopyPrjCoorSysTableRange unchanged.
    /// </summary>
    internal static unsafe tagPrjCoorSysTable** CopyPrjCoorSysTableRange(tagPrjCoorSysTable** _First, tagPrjCoorSysTable** _Last, tagPrjCoorSysTable** _Dest, PrjCoorSysTableAllocator* _Al, _Undefined_move_tag moveTag, _Range_checked_iterator_tag rangeTag)
    {
        return UncheckedCopyPrjCoorSysTableRange(_First, _Last, _Dest, _Al);
    }

    /// <summary>
    /// Forwards the linear unit pointer range, destination and allocator to
    /// UncheckedCopyLinearUnitTableRange.
    /// </summary>
    internal static unsafe tagLinearUnitTable** CopyLinearUnitTableRange(tagLinearUnitTable** _First, tagLinearUnitTable** _Last, tagLinearUnitTable** _Dest, LinearUnitTableAllocator* _Al, _Undefined_move_tag moveTag, _Range_checked_iterator_tag rangeTag)
    {
        return UncheckedCopyLinearUnitTableRange(_First, _Last, _Dest, _Al);
    }

    /// <summary>
    /// Returns the pointer stored at _It without adjustment.
    /// </summary>
    internal static unsafe tagLinearUnitTable** ReadLinearUnitTableIterator(tagLinearUnitTable*** _It, _Unchanged_checked_iterator_base_type_tag tag)
    {
        return *_It;
    }

    /// <summary>
    /// Tags are dropped; UncheckedCopyAngleUnitTableRange does the copy.
    /// </summary>
    internal static unsafe tagAngleUnitTable** CopyAngleUnitTableRange(tagAngleUnitTable** _First, tagAngleUnitTable** _Last, tagAngleUnitTable** _Dest, AngleUnitTableAllocator* _Al, _Undefined_move_tag moveTag, _Range_checked_iterator_tag rangeTag)
    {
        return UncheckedCopyAngleUnitTableRange(_First, _Last, _Dest, _Al);
    }

    /// <summary>
    /// Single dereference of the angle unit iterator slot.
    /// </summary>
    internal static unsafe tagAngleUnitTable** ReadAngleUnitTableIterator(tagAngleUnitTable*** _It, _Unchanged_checked_iterator_base_type_tag tag)
    {
        return *_It;
    }

    /// <summary>
    /// Forwards to UncheckedCopyPrimeMeridianTableRange with the tags removed.
    /// </summary>
    internal static unsafe tagPrimeMeridianTable** CopyPrimeMeridianTableRange(tagPrimeMeridianTable** _First, tagPrimeMeridianTable** _Last, tagPrimeMeridianTable** _Dest, PrimeMeridianTableAllocator* _Al, _Undefined_move_tag moveTag, _Range_checked_iterator_tag rangeTag)
    {
        return UncheckedCopyPrimeMeridianTableRange(_First, _Last, _Dest, _Al);
    }

    /// <summary>
    /// Returns *_It for prime meridian table iterators.
    /// </summary>
    internal static unsafe tagPrimeMeridianTable** ReadPrimeMeridianTableIterator(tagPrimeMeridianTable*** _It, _Unchanged_checked_iterator_base_type_tag tag)
    {
        return *_It;
    }

    /// <summary>
    /// Forwards to UncheckedCopyPrjTypeTableRange.
    /// </summary>
    internal static unsafe tagPrjTypeTable** CopyPrjTypeTableRange(tagPrjTypeTable** _First, tagPrjTypeTable** _Last, tagPrjTypeTable** _Dest, PrjTypeTableAllocator* _Al, _Undefined_move_tag moveTag, _Range_checked_iterator_tag rangeTag)
    {
        return UncheckedCopyPrjTypeTableRange(_First, _Last, _Dest, _Al);
    }

    /// <summary>
    /// Returns the stored projection type iterator.
    /// </summary>
    internal static unsafe tagPrjTypeTable** ReadPrjTypeTableIterator(tagPrjTypeTable*** _It, _Unchanged_checked_iterator_base_type_tag tag)
    {
        return *_It;
    }

    /// <summary>
    /// Forwards to UncheckedCopySpheroidTableRange with the same bounds, destination and allocator.
    /// </summary>
    internal static unsafe tagSpheroidTable** CopySpheroidTableRange(tagSpheroidTable** _First, tagSpheroidTable** _Last, tagSpheroidTable** _Dest, SpheroidTableAllocator* _Al, _Undefined_move_tag moveTag, _Range_checked_iterator_tag rangeTag)
    {
        return UncheckedCopySpheroidTableRange(_First, _Last, _Dest, _Al);
    }

    /// <summary>
    /// Returns *_It for spheroid table iterators.
    /// </summary>
    internal static unsafe tagSpheroidTable** ReadSpheroidTableIterator(tagSpheroidTable*** _It, _Unchanged_checked_iterator_base_type_tag tag)
    {
        return *_It;
    }

    /// <summary>
    /// Forwards to UncheckedCopyDatumTableRange; GetDatumTableIterator-style callers receive
    /// iterators through ReadDatumTableIterator below.
    /// </summary>
    internal static unsafe tagDatumTable** CopyDatumTableRange(tagDatumTable** _First, tagDatumTable** _Last, tagDatumTable** _Dest, DatumTableAllocator* _Al, _Undefined_move_tag moveTag, _Range_checked_iterator_tag rangeTag)
    {
        return UncheckedCopyDatumTableRange(_First, _Last, _Dest, _Al);
    }

    /// <summary>
    /// Returns the stored datum table iterator.
    /// </summary>
    internal static unsafe tagDatumTable** ReadDatumTableIterator(tagDatumTable*** _It, _Unchanged_checked_iterator_base_type_tag tag)
    {
        return *_It;
    }

    /// <summary>
    /// Forwards to UncheckedCopyDatumTransformationTableRange; GetDatumTransformationTableIterator
    /// above reads its slot through the method that follows.
    /// </summary>
    internal static unsafe tagDatumTransformationTable** CopyDatumTransformationTableRange(tagDatumTransformationTable** _First, tagDatumTransformationTable** _Last, tagDatumTransformationTable** _Dest, DatumTransformationTableAllocator* _Al, _Undefined_move_tag moveTag, _Range_checked_iterator_tag rangeTag)
    {
        return UncheckedCopyDatumTransformationTableRange(_First, _Last, _Dest, _Al);
    }

    /// <summary>
    /// Reached from GetDatumTransformationTableIterator; returns *_It as is.
    /// </summary>
    internal static unsafe tagDatumTransformationTable** ReadDatumTransformationTableIterator(tagDatumTransformationTable*** _It, _Unchanged_checked_iterator_base_type_tag tag)
    {
        return *_It;
    }

    /// <summary>
    /// Unlike the table copies above, this range holds AtlStringData values rather than pointers to
    /// them, so _First, _Last and _Dest are single-level pointers into string-data arrays; the work
    /// is done by UncheckedCopyFsElementRange.
    /// </summary>
    internal static unsafe AtlStringData* CopyFsElementRange(AtlStringData* _First, AtlStringData* _Last, AtlStringData* _Dest, AtlStringDataAllocator* _Al, _Undefined_move_tag moveTag, _Range_checked_iterator_tag rangeTag)
    {
        return UncheckedCopyFsElementRange(_First, _Last, _Dest, _Al);
    }

    /// <summary>
    /// Reached from GetFsElementIterator; returns the AtlStringData* held at _It.
    /// </summary>
    internal static unsafe AtlStringData* ReadFsElementIterator(AtlStringData** _It, _Unchanged_checked_iterator_base_type_tag tag)
    {
        return *_It;
    }

    /// <summary>
    /// Also a range of values, not pointers: idXmlTable elements are copied by
    /// UncheckedCopyIdXmlTableRange, with both tags discarded.
    /// </summary>
    internal static unsafe idXmlTable* CopyIdXmlTableRange(idXmlTable* _First, idXmlTable* _Last, idXmlTable* _Dest, IdXmlTableAllocator* _Al, _Undefined_move_tag moveTag, _Range_checked_iterator_tag rangeTag)
    {
        return UncheckedCopyIdXmlTableRange(_First, _Last, _Dest, _Al);
    }

    /// <summary>
    /// Reached from GetIdXmlTableIterator; returns the idXmlTable* stored at _It.
    /// </summary>
    internal static unsafe idXmlTable* ReadIdXmlTableIterator(idXmlTable** _It, _Unchanged_checked_iterator_base_type_tag tag)
    {
        return *_It;
    }
}
