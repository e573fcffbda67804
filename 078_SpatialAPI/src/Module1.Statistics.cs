/*
 * Wraps native statistics, raster, disposal and container routines as static helpers that recast
 * pointers and forward the call. The statistics queries without a sub-table argument fix the
 * sub-table at 0, and each "At" variant casts an int field to uint before calling its uint
 * sibling. The type-code predicates are combined in IsStatisticsFieldValid, and
 * ApplyStatisticsField expands one field value into several before recursing. The teardown helpers
 * run a cleanup call first and free the memory only when bit 0 of the flags word is set. Many
 * iterator helpers change the caller's iterator in place and return that same pointer so calls can
 * be chained.
 */
using PriveRo.Syvotro.Core.GISCore;
using PriveRo.Syvotro.Core.SpatialAPI;
using Native = App.NativeLayouts;

internal unsafe partial class Module1
{
    /// <summary>
    /// Forwards only the range bounds, destination and allocator to bcpr and returns its result.
    /// The two tag arguments are not passed on, so they do not change the outcome.
    /// </summary>
    internal static BaseMapDirectory** MoveDirectoryRange(BaseMapDirectory** first, BaseMapDirectory** last, BaseMapDirectory** destination, Native.BaseMapDirectoryAllocator* allocator, Native._Undefined_move_tag moveTag, Native._Range_checked_iterator_tag checkedTag)
    {
        return bcpr(first, last, destination, allocator);
    }

    /// <summary>
    /// Returns the tag pointer unchanged; the iterator argument does not affect the result.
    /// </summary>
    internal static Native.random_access_iterator_tag* PassThroughTableIterator(Native.random_access_iterator_tag* tag, ACTableStructure*** iterator)
    {
        return tag;
    }

    /// <summary>
    /// Returns the tag pointer unchanged; as with the table overload, the directory iterator is not
    /// read.
    /// </summary>
    internal static Native.random_access_iterator_tag* PassThroughDirectoryIterator(Native.random_access_iterator_tag* tag, BaseMapDirectory*** iterator)
    {
        return tag;
    }

    /// <summary>
    /// Multiplies the two dimensions read from the raster through bhjj and bhjl, so a 1024 by 768
    /// raster gives 786432 cells. The id and attribute record are not consulted.
    /// </summary>
    internal static ulong GetRasterCellCount(BaseRasterMap* rasterMap, ATTSID* id, ATTSRecord* attributeRecord)
    {
        return bhjj(rasterMap) * bhjl(rasterMap);
    }

    internal static void ResetSpatialApi(BaseSpatialAPI* spatialApi)
    {
    }

    /// <summary>
    /// Runs bgom on the layer first, so its cleanup always happens. The memory is freed only when
    /// bit 0 of flags is set: 1 or 3 delete it, while 0 or 2 leave it allocated.
    /// </summary>
    internal static void* DisposeEditFeatureLayer(EditFeatureLayer* layer, uint flags)
    {
        bgom(layer);
        if ((flags & 1u) != 0u)
        {
            delete((void*)layer);
        }
        // The same pointer is returned whether or not it was deleted, so after a call with bit 0
        // set the caller must not dereference it.
        return (void*)layer;
    }

    internal static ulong GetReservedValue(BaseSpatialAPI* spatialApi)
    {
        // Returns 0 for every spatial API instance.
        return 0ul;
    }

    /// <summary>
    /// Resolves the map through bnwp and then reads its index with bheh; the map number is not
    /// range-checked here.
    /// </summary>
    internal static int GetMapIndex(BaseSpatialAPI* spatialApi, int map)
    {
        return bheh(bnwp(spatialApi, map));
    }

    internal static int GetInvalidStyleId(BaseSpatialAPI* spatialApi, ACStyle* style)
    {
        // Returns -1 whatever style is passed.
        return -1;
    }

    internal static void ReleaseMapFieldBuffer(Native.mf* buffer)
    {
        atxg(buffer);
    }

    /// <summary>
    /// Shares its release routine with ReleaseMapBuffer; both reinterpret the list as the layout
    /// atwx expects.
    /// </summary>
    internal static void ReleaseMapBlock(Native.NativeList* list)
    {
        atwx((Native.mp*)list);
    }

    /// <summary>
    /// Releases the list through atqs after reinterpreting it as an unsigned-key map.
    /// </summary>
    internal static void ReleaseCursorBuffer(Native.ObjectList* list)
    {
        atqs((Native.UnsignedKeyMap*)list);
    }

    internal static void ReleaseMapBuffer(Native.NativeList* list)
    {
        atwx((Native.mp*)list);
    }

    internal static void FreeBuffer(void* buffer)
    {
        free(buffer);
    }

    /// <summary>
    /// A null field is skipped. Any other field goes through DestroyInfoField with flag 1, so it is
    /// both cleaned up and freed and must not be used afterwards.
    /// </summary>
    internal static void DisposeInfoFieldIfSet(InfoField* infoField)
    {
        if (infoField != null)
        {
            DestroyInfoField(infoField, 1u);
        }
    }

    /// <summary>
    /// Calls bkcz before the optional delete, so the cleanup also runs when the caller keeps the
    /// memory by leaving bit 0 clear.
    /// </summary>
    internal static void* DestroyInfoField(InfoField* infoField, uint flags)
    {
        bkcz(infoField);
        if ((flags & 1u) != 0u)
        {
            delete((void*)infoField);
        }
        return (void*)infoField;
    }

    /// <summary>
    /// Follows the same cleanup-then-optional-delete order as DestroyInfoField, with bkcw as the
    /// cleanup step.
    /// </summary>
    internal static void* DestroyInfoLayer(InfoLayer* infoLayer, uint flags)
    {
        bkcw(infoLayer);
        if ((flags & 1u) != 0u)
        {
            delete((void*)infoLayer);
        }
        return (void*)infoLayer;
    }

    /// <summary>
    /// Passes 0 and -1 as the two trailing arguments, the same pair used by ClearStatisticsBlock
    /// and ResetOutputBuffer.
    /// </summary>
    internal static void ClearStatisticsTable(StatisticsTableHandle* table)
    {
        bhob(table, 0L, -1L);
    }

    internal static void ClearStatisticsBlock(StatisticsBlockHandle* block)
    {
        bhod(block, 0L, -1L);
    }

    internal static void ResetOutputBuffer(OutputBufferHandle* buffer)
    {
        atmt(buffer, 0L, -1L);
    }

    /// <summary>
    /// Copies source into target through bhue and returns target so the assignment can be chained.
    /// The two collections must have the layout bhue expects.
    /// </summary>
    internal static Native.bgq* AssignCollection(Native.bgq* target, Native.bgq* source)
    {
        bhue((Native.co*)target, (Native.co*)source);
        return target;
    }

    /// <summary>
    /// Same pattern as AssignCollection, with the data copied by bhtu.
    /// </summary>
    internal static Native.bkn* AssignIndexCollection(Native.bkn* target, Native.bkn* source)
    {
        bhtu((Native.cy*)target, (Native.cy*)source);
        return target;
    }

    /// <summary>
    /// Same pattern as AssignCollection, with the data copied by bhtr.
    /// </summary>
    internal static Native.anp* AssignPointCollection(Native.anp* target, Native.anp* source)
    {
        bhtr((Native.cc*)target, (Native.cc*)source);
        return target;
    }

    /// <summary>
    /// Calls bhpp for sub-tables 0, 1, 2 and 3 in that order.
    /// </summary>
    internal static void RefreshAllStatistics(Statistics* statistics, uint map)
    {
        for (byte subTable = 0; subTable < 4; subTable++)
        {
            bhpp(statistics, map, subTable);
        }
    }

    /// <summary>
    /// Recursive calls use field values other than 4294967283u, so they take the else branch and
    /// the recursion ends after one level.
    /// </summary>
    internal static void ApplyStatisticsField(Statistics* statistics, uint map, int subTable, uint field)
    {
        // This field value does not update a field directly. It expands into one, two or seven
        // updates, depending on the type code that bhpw returns for the sub-table.
        if (field == 4294967283u)
        {
            // Type codes not listed here match no case, so nothing is updated.
            switch (bhpw(statistics, map, subTable))
            {
                case 65537:
                case 65539:
                case 65553:
                case 65554:
                case 65586:
                case 69632:
                case 69633:
                case 73728:
                case 262401:
                case 262402:
                case 262657:
                case 262658:
                case 262659:
                case 262660:
                case 262661:
                case 262662:
                case 263170:
                case 524545:
                case 524803:
                    // Only the uint.MaxValue field is applied.
                    ApplyStatisticsField(statistics, map, subTable, uint.MaxValue);
                    break;
                case 65540:
                case 65569:
                case 65602:
                    // Applies uint.MaxValue and then uint.MaxValue - 1. For example, type 65540
                    // yields exactly these two calls.
                    ApplyStatisticsField(statistics, map, subTable, uint.MaxValue);
                    ApplyStatisticsField(statistics, map, subTable, 4294967294u);
                    break;
                case 263169:
                    // Applies seven fields, counting down from uint.MaxValue to uint.MaxValue - 6,
                    // in that order.
                    ApplyStatisticsField(statistics, map, subTable, uint.MaxValue);
                    ApplyStatisticsField(statistics, map, subTable, 4294967294u);
                    ApplyStatisticsField(statistics, map, subTable, 4294967293u);
                    ApplyStatisticsField(statistics, map, subTable, 4294967292u);
                    ApplyStatisticsField(statistics, map, subTable, 4294967291u);
                    ApplyStatisticsField(statistics, map, subTable, 4294967290u);
                    ApplyStatisticsField(statistics, map, subTable, 4294967289u);
                    break;
            }
        }
        else if (bhpt(statistics, map, subTable, field))
        {
            bhpk(statistics, map, subTable, field);
            bhpl(statistics, map, subTable, field);
        }
    }

    internal static bool TryRefreshStatistics(Statistics* statistics)
    {
        // When bhoi fails, the method returns false without calling bhpf, bhph or bhoh. When it
        // succeeds, those three run in order and bhoh's result is returned.
        if (bhoi(statistics))
        {
            bhpf(statistics);
            bhph(statistics);
            return bhoh(statistics);
        }
        return false;
    }

    internal static bool IsRasterStatisticsType(int type)
    {
        // True for exactly the eight listed codes and false for any other value, including 0 and
        // negative numbers.
        switch (type)
        {
            case 65536:
            case 131584:
            case 1048576:
            case 524800:
            case 524544:
            case 262656:
            case 263168:
            case 262400:
                return true;
        }
        return false;
    }

    internal static bool IsSupportedStatisticsType(int type)
    {
        // Maps the code through bjqe first and then applies the same eight-code check as
        // IsRasterStatisticsType.
        return IsRasterStatisticsType(bjqe(type));
    }

    internal static bool IsStatisticsGroupCompatible(int group)
    {
        // Accepts only the two values 8 and 16.
        return group == 8 || group == 16;
    }

    internal static bool IsStatisticsValueType(int type)
    {
        // Accepts 1, 2, 3, 4, 6, 7 and 10; values such as 5, 8 and 9 return false.
        switch (type)
        {
            case 1:
            case 3:
            case 2:
            case 7:
            case 6:
            case 4:
            case 10:
                return true;
        }
        return false;
    }

    internal static bool IsStatisticsFieldValid(Statistics* statistics, uint map, int subTable, uint field)
    {
        // Checks the map type, then the sub-table type, then the field group, then the field value
        // type. Evaluation stops at the first failing check, so the later lookups run only when
        // the earlier ones pass.
        return IsRasterStatisticsType(bhpv(statistics, map))
            && IsSupportedStatisticsType(bhpw(statistics, map, subTable))
            && IsStatisticsGroupCompatible(bhpy(statistics, map, subTable, field))
            && IsStatisticsValueType(bhpz(statistics, map, subTable, field));
    }

    internal static bool HasLargeStatisticsCount(Statistics* statistics, uint map, int subTable)
    {
        // 4294967295 is uint.MaxValue, so this is true exactly when the count reported by bhpx no
        // longer fits in a uint.
        return bhpx(statistics, map, subTable) > 4294967295ul;
    }

    internal static byte GetStatisticsCategory(Statistics* statistics, uint statisticsTypes)
    {
        // The first mask takes priority: a value with both 16 and 1 set, such as 17, returns 2.
        if ((statisticsTypes & (16u | 32u | 64u | 128u | 256u | 512u)) != 0u)
        {
            return 2;
        }
        // Reached only when none of the bits 16 to 512 are set; for example, 8 returns 1. Values
        // with no listed bit set, such as 0 or 1024, fall through to 0.
        if ((statisticsTypes & (8388608u | 1u | 2u | 4u | 8u)) != 0u)
        {
            return 1;
        }
        return 0;
    }

    internal static bool HasAllBasicStatistics(Statistics* statistics, uint map, int subTable, uint field)
    {
        // Requires values for the four types 8388608, 1, 2 and 4, and stops checking at the first
        // missing one.
        return bhsa(statistics, map, subTable, field, 8388608)
            && bhsa(statistics, map, subTable, field, 1)
            && bhsa(statistics, map, subTable, field, 2)
            && bhsa(statistics, map, subTable, field, 4);
    }

    internal static ulong GetStatisticsDifference(Statistics* statistics, uint map, int subTable, uint field)
    {
        // Each double is truncated to ulong before the subtraction, so fractional parts are
        // dropped. Because the subtraction is unsigned, in an unchecked context a type-1 value
        // larger than the type-8388608 value wraps around instead of producing a negative result.
        return (ulong)bhsd(statistics, map, subTable, field, 8388608) - (ulong)bhsd(statistics, map, subTable, field, 1);
    }

    internal static void ResetStatisticsCache(Native.bzh* cache)
    {
        bhvf((Native.bzg*)cache);
    }

    /// <summary>
    /// Always works on sub-table 0 and passes statisticsTypes and recalculate through unchanged.
    /// </summary>
    internal static bool CalculateStatistics(Statistics* statistics, uint map, uint field, uint statisticsTypes, bool recalculate)
    {
        return bhro(statistics, map, 0, field, statisticsTypes, recalculate);
    }

    /// <summary>
    /// Both histogram overloads use sub-table 0; they differ only in the parameter layout and the
    /// routine that receives it (bhrt here, bhru below).
    /// </summary>
    internal static bool CalculateHistogram(Statistics* statistics, uint map, uint field, Statistics.HistogramParameters* parameters, bool recalculate)
    {
        return bhrt(statistics, map, 0, field, parameters, recalculate);
    }

    internal static bool CalculateHistogram(Statistics* statistics, uint map, uint field, Native.apc* parameters, bool recalculate)
    {
        return bhru(statistics, map, 0, field, parameters, recalculate);
    }

    internal static bool HasStatisticsType(Statistics* statistics, uint map, uint field, int type)
    {
        return bhrx(statistics, map, 0, field, type);
    }

    /// <summary>
    /// A negative field wraps when cast to uint; for example, -1 becomes uint.MaxValue.
    /// </summary>
    internal static bool HasStatisticsTypeAt(Statistics* statistics, uint map, int field, int type)
    {
        return HasStatisticsType(statistics, map, (uint)field, type);
    }

    internal static bool HasStatisticsValue(Statistics* statistics, uint map, uint field, int type)
    {
        return bhsa(statistics, map, 0, field, type);
    }

    internal static bool HasStatisticsValueAt(Statistics* statistics, uint map, int field, int type)
    {
        return HasStatisticsValue(statistics, map, (uint)field, type);
    }

    internal static double GetStatisticsValue(Statistics* statistics, uint map, uint field, int type)
    {
        return bhsd(statistics, map, 0, field, type);
    }

    internal static double GetStatisticsValueAt(Statistics* statistics, uint map, int field, int type)
    {
        return GetStatisticsValue(statistics, map, (uint)field, type);
    }

    internal static uint GetStatisticsCount(Statistics* statistics, uint map, uint field)
    {
        return bhsg(statistics, map, 0, field);
    }

    internal static uint GetStatisticsCountAt(Statistics* statistics, uint map, int field)
    {
        return GetStatisticsCount(statistics, map, (uint)field);
    }

    /// <summary>
    /// The overloads from here down also fix the sub-table at 0 and forward n and the histogram
    /// parameters unchanged.
    /// </summary>
    internal static bool TryGetHistogram(Statistics* statistics, uint map, uint field, uint n, Statistics.HistogramParameters* parameters)
    {
        return bhsj(statistics, map, 0, field, n, parameters);
    }

    internal static bool TryGetHistogramAt(Statistics* statistics, uint map, int field, uint n, Statistics.HistogramParameters* parameters)
    {
        return TryGetHistogram(statistics, map, (uint)field, n, parameters);
    }

    internal static ulong* GetHistogramBins(Statistics* statistics, uint map, uint field, uint n, Statistics.HistogramParameters* parameters)
    {
        return bhsm(statistics, map, 0, field, n, parameters);
    }

    internal static ulong* GetHistogramBinsAt(Statistics* statistics, uint map, int field, uint n, Statistics.HistogramParameters* parameters)
    {
        return GetHistogramBins(statistics, map, (uint)field, n, parameters);
    }

    /// <summary>
    /// The result of the range query is written through count. The caller supplies the storage, and
    /// the bool return reports whether bhsu succeeded.
    /// </summary>
    internal static bool TryGetHistogramRange(Statistics* statistics, uint map, uint field, uint n, double left, double right, ulong* count)
    {
        return bhsu(statistics, map, 0, field, n, left, right, count);
    }

    internal static bool TryGetHistogramRangeAt(Statistics* statistics, uint map, int field, uint n, double left, double right, ulong* count)
    {
        return TryGetHistogramRange(statistics, map, (uint)field, n, left, right, count);
    }

    internal static bool IsStatisticsEmpty(Statistics* statistics)
    {
        // bhog runs before the read, then the first eight bytes of the statistics object are read
        // as a long and passed to bhtb.
        bhog(statistics);
        return bhtb(*(long*)statistics);
    }

    internal static bool IsVectorEmpty(Native.apc* vector)
    {
        return bhti(vector) == 0ul;
    }

    internal static bool IsMapEmpty(Native.cb* map)
    {
        return bhtn(map) == 0ul;
    }

    internal static Native.cc.const_iterator* BeginConstIterator(Native.cc* container, Native.cc.const_iterator* result)
    {
        // Builds the iterator in the caller's result storage from the first element pointer
        // returned by azyk and the owning container.
        bant(result, *azyk(container), container);
        return result;
    }

    internal static bool IsSetEmpty(Native.cy* set)
    {
        return bbzf(set) == 0ul;
    }

    internal static bool IsQueueEmpty(Native.bko* queue)
    {
        return bbym(queue) == 0ul;
    }

    internal static Native.co.const_iterator* BeginCollectionIterator(Native.co* collection, Native.co.const_iterator* result)
    {
        // Like BeginConstIterator, except the first element pointer is read as a long from the
        // location that bbop returns.
        bbvk(result, *(long*)bbop(collection), collection);
        return result;
    }

    internal static Native.apd* GetIteratorTarget(Native.cc.const_iterator* iterator)
    {
        return biil(iterator);
    }

    internal static void ResizeVector(Native.uq* vector, ulong newSize)
    {
        // Passes 0 as the third argument, which bhuj receives for any elements added by the
        // resize.
        bhuj(vector, newSize, 0ul);
    }

    /// <summary>
    /// Steps the iterator in place through its const view and returns the same pointer.
    /// </summary>
    internal static Native.bf.iterator* IncrementIterator2(Native.bf.iterator* iterator)
    {
        bbdf((Native.bf.const_iterator*)iterator);
        return iterator;
    }

    internal static Native.bew* DereferenceIterator2(Native.bf.iterator* iterator)
    {
        return DereferenceIteratorConst(iterator);
    }

    /// <summary>
    /// Changes the iterator in place by calling BfConstIteratorIncrement on its const view.
    /// </summary>
    internal static Native.bf.iterator* DecrementIterator(Native.bf.iterator* iterator)
    {
        BfConstIteratorIncrement((Native.bf.const_iterator*)iterator);
        return iterator;
    }

    internal static Native.bew* DereferenceConstIterator(Native.bf.const_iterator* iterator)
    {
        return bhwx(iterator);
    }

    internal static Native.cb.iterator* AdvanceIterator(Native.cb.iterator* iterator)
    {
        bhwz((Native.cb.const_iterator*)iterator);
        return iterator;
    }

    internal static Native.blz* GetNodeValue(Native.cb.iterator* iterator)
    {
        return GetNodeValueConst(iterator);
    }

    /// <summary>
    /// Moves the iterator in place through AdvanceCbConstIteratorBack and returns the same pointer.
    /// </summary>
    internal static Native.cb.iterator* RetreatIterator(Native.cb.iterator* iterator)
    {
        AdvanceCbConstIteratorBack((Native.cb.const_iterator*)iterator);
        return iterator;
    }

    internal static Native.co.iterator* IncrementCollectionIterator(Native.co.iterator* iterator)
    {
        bbvk((Native.co.const_iterator*)iterator);
        return iterator;
    }

    internal static Native.bjx* DereferenceCollectionIterator(Native.co.iterator* iterator)
    {
        return ToBaseIterator2(iterator);
    }

    internal static Native.co.iterator* DecrementCollectionIterator(Native.co.iterator* iterator)
    {
        AdvanceListConstIterator02((Native.co.const_iterator*)iterator);
        return iterator;
    }

    internal static Native.bjx* DereferenceCollectionConst(Native.co.const_iterator* iterator)
    {
        return bhxc(iterator);
    }

    internal static Statistics.HistogramItem* GetHistogramItem(Native.cx* cursor)
    {
        return bhxd(cursor);
    }

    /// <summary>
    /// Negates bhxe, so this is true exactly when bhxe reports the two cursors as not equal.
    /// </summary>
    internal static bool CursorNotEquals(Native.cx* cursor, Native.cx* other)
    {
        return !bhxe(cursor, other);
    }

    internal static Native.cy.iterator* AdvanceSetIterator3(Native.cy.iterator* iterator)
    {
        bcbx((Native.cy.const_iterator*)iterator);
        return iterator;
    }

    internal static Native.blq* DereferenceSetIterator(Native.cy.iterator* iterator)
    {
        return ToBaseIterator3(iterator);
    }

    internal static Native.cy.iterator* RetreatSetIterator(Native.cy.iterator* iterator)
    {
        IncrementConstIterator2((Native.cy.const_iterator*)iterator);
        return iterator;
    }

    internal static Native.blq* DereferenceSetConst(Native.cy.const_iterator* iterator)
    {
        return bhxg(iterator);
    }

    internal static Native.SixteenByteRecord31* AdvanceCursor(Native.SixteenByteRecord31* cursor)
    {
        bcan((Native.cx*)cursor);
        return cursor;
    }

    internal static Statistics.HistogramItem* GetCursorItem(Native.SixteenByteRecord31* cursor)
    {
        return GetHistogramItemPointer(cursor);
    }

    internal static Native.SixteenByteRecord31* RetreatCursor(Native.SixteenByteRecord31* cursor)
    {
        bhuu((Native.cx*)cursor);
        return cursor;
    }

    internal static Native.bzl.iterator* BeginListIterator(Native.bzl* list, Native.bzl.iterator* result)
    {
        // Looks up the first node through bhxu and builds the iterator in result, tied to the
        // list.
        InsertListNode(result, *bhxu(list), list);
        return result;
    }

    internal static bool IsListEmpty(Native.bzl* list)
    {
        return bhxt(list) == 0ul;
    }

    internal static Native.bzl.iterator* AdvanceListIterator3(Native.bzl.iterator* iterator)
    {
        bhxv((Native.bzl.const_iterator*)iterator);
        return iterator;
    }

    internal static Statistics.CalculateParameters* GetListParameters(Native.bzl.iterator* iterator)
    {
        return bhxw((Native.bzl.const_iterator*)iterator);
    }

    internal static Native.bzl.iterator* RetreatListIterator2(Native.bzl.iterator* iterator)
    {
        AdvanceListIterator2((Native.bzl.const_iterator*)iterator);
        return iterator;
    }

    /// <summary>
    /// The result is the negation of bhxy, in the same way as CursorNotEquals.
    /// </summary>
    internal static bool ListIteratorNotEqual(Native.bzl.const_iterator* iterator, Native.bzl.const_iterator* other)
    {
        return !bhxy(iterator, other);
    }

    internal static Statistics.HistogramParameters* GetHistogramParameters(Native.bzf* iterator)
    {
        return bhxz(iterator);
    }

    internal static bool HistogramIteratorNotEqual(Native.bzf* iterator, Native.bzf* other)
    {
        return !bhya(iterator, other);
    }

    /// <summary>
    /// Release runs down a chain of recasts: FreeNodeLink, then FreeLinkBlock, then
    /// FreeBlockStorage, and finally bhxr does the freeing.
    /// </summary>
    internal static void FreeNodeChain(Native.bzm* chain)
    {
        FreeNodeLink((Native.bzo*)chain);
    }

    /// <summary>
    /// Delegates to AdvanceIteratorBase, which calls arpf on the iterator base and returns the same
    /// block.
    /// </summary>
    internal static Native.bzn* AdvanceNodeChain(Native.bzn* chain)
    {
        AdvanceIteratorBase((Native.WordBlock76*)chain);
        return chain;
    }

    internal static void FreeNodeLink(Native.bzo* link)
    {
        FreeLinkBlock((Native.bzq*)link);
    }

    internal static Native.WordBlock76* AdvanceIteratorBase(Native.WordBlock76* block)
    {
        arpf((Native._Iterator_base_aux*)block);
        return block;
    }

    internal static void FreeLinkBlock(Native.bzq* block)
    {
        FreeBlockStorage((Native.bzr*)block);
    }

    internal static void FreeBlockStorage(Native.bzr* storage)
    {
        bhxr((Native.caa*)storage);
    }

    /// <summary>
    /// Reads the node's stored value through bhym and reinterprets it as a uint pointer; the node
    /// must be valid.
    /// </summary>
    internal static uint* GetNodeUnsignedValue(Native.ayf._Node* node)
    {
        return GetValueAsUnsigned(bhym(node));
    }

    internal static Native.cb.iterator* InsertUnsignedKeyValue(Native.cb* map, Native.cb.iterator* result, uint* key)
    {
        // Gets the node for the key from bhyo and wraps it with the map in the caller's result
        // iterator.
        InsertCbNode(result, bhyo(map, key), map);
        return result;
    }

    internal static uint* GetNodeLongValue(Native.ayg._Node* node)
    {
        return GetPointerAsUnsigned(bazx(node));
    }

    internal static Native.cc.iterator* InsertKeyValue(Native.cc* map, Native.cc.iterator* result, uint* key)
    {
        // Follows the same pattern as InsertUnsignedKeyValue, with bhyr producing the node and
        // azyy building the iterator.
        azyy(result, bhyr(map, key), map);
        return result;
    }

    internal static int* GetNodeIntValue(Native.ble._Node* node)
    {
        return GetValueAsSigned(bcar(node));
    }

    internal static Native.cy.iterator* InsertIntKeyValue(Native.cy* set, Native.cy.iterator* result, int* key)
    {
        // The set form of the same pattern: bhyu produces the node and SetIteratorNode binds it to
        // the set.
        SetIteratorNode(result, bhyu(set, key), set);
        return result;
    }

    internal static Native.bkp* PassThroughAllocator(Native.bkp* allocator)
    {
        return allocator;
    }

    /// <summary>
    /// Compares the pointed-to ints, not the pointers, so both must be non-null. The comparer does
    /// not change the result.
    /// </summary>
    internal static bool IsIntLessThan(Native.da* comparer, int* left, int* right)
    {
        return *left < *right;
    }

    internal static Native.HistogramItemAllocator* PassThroughIterable(Native.HistogramItemAllocator* allocator)
    {
        return allocator;
    }

    internal static uint* GetNodeUnsignedKey(Native.bit._Node* node)
    {
        return GetBjxAsUnsigned(bbrx(node));
    }

    internal static Native.co.iterator* InsertCollectionKeyValue(Native.co* collection, Native.co.iterator* result, uint* key)
    {
        // The mutable and const overloads share bhyz for the lookup and differ only in the routine
        // that builds the iterator.
        InitListIterator02(result, bhyz(collection, key), collection);
        return result;
    }

    internal static Native.co.const_iterator* InsertCollectionKeyValue(Native.co* collection, Native.co.const_iterator* result, uint* key)
    {
        bbvk(result, bhyz(collection, key), collection);
        return result;
    }

    internal static Native.bha* PassThroughBha(Native.bha* value)
    {
        return value;
    }

    internal static uint* GetNodeKeyValue(Native.ayh._Node* node)
    {
        return GetBewAsUnsigned(bbag(node));
    }

    internal static Native.bf.iterator* InsertMapKeyValue(Native.bf* map, Native.bf.iterator* result, uint* key)
    {
        // Both bf overloads get the node from bhzc; the mutable one builds the iterator with
        // BfIteratorInitialize and the const one with bbdf.
        BfIteratorInitialize(result, bhzc(map, key), map);
        return result;
    }

    internal static Native.bf.const_iterator* InsertMapKeyValue(Native.bf* map, Native.bf.const_iterator* result, uint* key)
    {
        bbdf(result, bhzc(map, key), map);
        return result;
    }

    internal static Native.auv* PassThroughAuv(Native.auv* value)
    {
        return value;
    }

    internal static Native.bew* DereferenceIteratorConst(Native.bf.iterator* iterator)
    {
        // DereferenceIterator2 ends here: the mutable iterator is reinterpreted as const and read
        // through bhwx.
        return bhwx((Native.bf.const_iterator*)iterator);
    }

    internal static Native.blz* GetNodeValueConst(Native.cb.iterator* iterator)
    {
        // GetNodeValue ends here: the mutable iterator is viewed as const and its value read
        // through bhzg.
        return bhzg((Native.cb.const_iterator*)iterator);
    }
}
