/*
 * Thin static wrappers over native routines for two index kinds, a semantic (attribute) index and
 * a spatial index, plus the tree-iterator, allocator and packed cell-code helpers they use. Most
 * methods forward to a native entry point and fill in fixed arguments: a sub-table of 0, a -1 for
 * an omitted table or attribute, or a selector of 1 (semantic) or 2 (spatial) in the shared init
 * and open calls. Iterator wrappers cast a mutable iterator to its const form, run the const
 * operation and return the same pointer so calls can be chained. The spatial cell code is one
 * 32-bit int edited in place: bits 0–13 hold a path of 2-bit cells, bits 14–16 the level, and bits
 * 17–31 a level-0 cell. The methods here keep no state of their own; all state lives behind the
 * pointers passed in.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using PriveRo.Syvotro.Core.GISCore;
using PriveRo.Syvotro.Core.SpatialAPI;
using App.NativeLayouts;

internal partial class Module1
{
    /// <summary>
    /// Native call giving the record size for a field description list; ObjectSize calls it only
    /// when the list pointer is non-null.
    /// </summary>
    [DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern unsafe ushort FieldListRecordSize(ACFieldDescriptionList* p0);

    /// <summary>
    /// Native call mapping an object type to another type code, which HasGeometry then tests
    /// against the geometry set.
    /// </summary>
    [DllImport(NativeModule, SetLastError = true, CallingConvention = CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern int ResolveObjectType(int p0);

    /// <summary>
    /// Advances by running the const iterator's increment on the same memory, so both iterator
    /// kinds must share one layout; the argument is returned for chaining.
    /// </summary>
    internal static unsafe be.iterator* BeIteratorIncrement(be.iterator* iterator)
    {
        BeConstIteratorIncrement((be.const_iterator*)iterator);
        return iterator;
    }

    /// <summary>
    /// The key is read as the first int of the value, so the value's layout must begin with its int
    /// key.
    /// </summary>
    internal static unsafe int* KeyOf(bev* value)
    {
        return (int*)value;
    }

    /// <summary>
    /// Steps the iterator back in place through bdeo and hands back the same pointer.
    /// </summary>
    internal static unsafe be.const_iterator* BeConstIteratorDecrement(be.const_iterator* iterator)
    {
        bdeo(iterator);
        return iterator;
    }

    internal static unsafe be.iterator* BeIteratorDecrement(be.iterator* iterator)
    {
        BeConstIteratorDecrement((be.const_iterator*)iterator);
        return iterator;
    }

    /// <summary>
    /// Returns a fixed element limit; the greater-than-zero test guarantees a result of at least 1.
    /// </summary>
    internal static unsafe ulong MaxSize(auh* allocator)
    {
        ulong count = 768614336404564650ul;
        return count > 0ul ? count : 1ul;
    }

    /// <summary>
    /// Runs bder with 0 on caller-provided storage and returns that same pointer, constructing in
    /// place.
    /// </summary>
    internal static unsafe DBIndices.TIndex* ConstructTIndex(DBIndices.TIndex* index)
    {
        bder(index, 0L);
        return index;
    }

    /// <summary>
    /// Initializes the caller's storage through bdfd with three zero arguments.
    /// </summary>
    internal static unsafe void ConstructObjectIndex(DBObjectIndex* index)
    {
        bdfd(index, 0L, 0L, 0L);
    }

    /// <summary>
    /// Types 1, 2 and 3 all give version 1; any other value, including 0 or a negative, yields
    /// uint.MaxValue.
    /// </summary>
    internal static uint GetIndexTypeVersion(int type)
    {
        uint version;
        switch (type)
        {
            case 1:
                version = 1u;
                break;

            case 2:
                version = 1u;
                break;

            case 3:
                version = 1u;
                break;

            default:
                version = uint.MaxValue;
                break;
        }
        return version;
    }

    /// <summary>
    /// The list is reinterpreted as an UnsignedKeyMap for release, so the two must share a layout.
    /// </summary>
    internal static unsafe void ReleaseList(ObjectList* list)
    {
        atqs((UnsignedKeyMap*)list);
    }

    /// <summary>
    /// The list is released through the mp layout, so NativeList must match it.
    /// </summary>
    internal static unsafe void ReleaseList(NativeList* list)
    {
        atwx((mp*)list);
    }

    /// <summary>
    /// bdbx always runs first; bit 0 of flags then decides whether the memory is also freed, so
    /// flags 0 only tears the object down. The same pointer value is returned either way.
    /// </summary>
    internal static unsafe void* ScalarDeleteBufferingData(BufferingData* buffer, uint flags)
    {
        bdbx(buffer);
        if ((flags & 1u) != 0u)
        {
            delete(buffer);
        }
        return buffer;
    }

    /// <summary>
    /// Size is n times the per-key size bdhf gives for leaf or non-leaf keys, in uint arithmetic; n
    /// 10 at 12 bytes per key gives 120.
    /// </summary>
    internal static unsafe uint KeysBufferSize(DBSemanticIndex* index, ushort n, bool leaf)
    {
        return n * bdhf(index, leaf);
    }

    internal static unsafe uint LeafKeysBufferSize(DBSemanticIndex* index, ushort n)
    {
        return KeysBufferSize(index, n, true);
    }

    /// <summary>
    /// Adds a fixed 19 to bdhh; the overload taking n uses the leaf key buffer for n keys instead,
    /// so 10 keys at 12 bytes give 139.
    /// </summary>
    internal static unsafe uint KeyPageSize(DBSemanticIndex* index)
    {
        return bdhh(index) + 19u;
    }

    internal static unsafe uint KeyPageSize(DBSemanticIndex* index, ushort n)
    {
        return LeafKeysBufferSize(index, n) + 19u;
    }

    /// <summary>
    /// Both data page sizes add a fixed 10 to bdhj, with or without a key count.
    /// </summary>
    internal static unsafe uint DataPageSize(DBSemanticIndex* index)
    {
        return bdhj(index) + 10u;
    }

    internal static unsafe uint DataPageSize(DBSemanticIndex* index, ushort n)
    {
        return bdhj(index, n) + 10u;
    }

    /// <summary>
    /// A null field list for the table and sub-table gives size 0 without calling into native code.
    /// </summary>
    internal static unsafe ushort ObjectSize(DBSemanticIndex* index, int tableID, int subTable)
    {
        ACFieldDescriptionList* fields = bdhm(index, tableID, subTable);
        ushort size;
        if (fields != null)
        {
            size = FieldListRecordSize(fields);
        }
        else
        {
            size = 0;
        }
        return size;
    }

    /// <summary>
    /// Membership test against eight fixed type codes; IsObject accepts two codes from this same
    /// set.
    /// </summary>
    internal static bool IsGeometryType(int type)
    {
        switch (type)
        {
            case 65536:
            case 131072:
            case 131584:
            case 16777216:
            case 33554432:
            case 67108864:
            case 1073741824:
            case 1048576:
                return true;

            default:
                return false;
        }
    }

    /// <summary>
    /// The raw type is mapped through native ResolveObjectType first, so it need not be in the set
    /// itself.
    /// </summary>
    internal static bool HasGeometry(int type)
    {
        return IsGeometryType(ResolveObjectType(type));
    }

    /// <summary>
    /// True for every code from 1 through 9, false for anything else, including 0.
    /// </summary>
    internal static bool IsReferenced(int type)
    {
        switch (type)
        {
            case 1:
            case 3:
            case 2:
            case 7:
            case 6:
            case 4:
            case 5:
            case 8:
            case 9:
                return true;

            default:
                return false;
        }
    }

    /// <summary>
    /// Always checks sub-table 0.
    /// </summary>
    internal static unsafe bool HasTable(DBSemanticIndex* index, int tableID, int attributeID)
    {
        return bdiq(index, tableID, 0, attributeID);
    }

    /// <summary>
    /// Each shorter overload fills its missing argument with -1 and calls the next, and the last
    /// always passes -1 as sub-table, so DropIndex(index) reaches bdis(index, -1, -1, -1).
    /// </summary>
    internal static unsafe void DropIndex(DBSemanticIndex* index)
    {
        DropIndex(index, -1);
    }

    internal static unsafe void DropIndex(DBSemanticIndex* index, int tableID)
    {
        DropIndex(index, tableID, -1);
    }

    internal static unsafe void DropIndex(DBSemanticIndex* index, int tableID, int attributeID)
    {
        bdis(index, tableID, -1, attributeID);
    }

    /// <summary>
    /// The main table is looked up as sub-table 0.
    /// </summary>
    internal static unsafe bool HasIndex(DBSemanticIndex* index, int tableID, int attributeID)
    {
        return HasSubTableIndex(index, tableID, 0, attributeID);
    }

    /// <summary>
    /// The &amp;&amp; short-circuits, so bdhy is queried only when bdie reports the entry, and a 0
    /// from bdhy counts as no index.
    /// </summary>
    internal static unsafe bool HasSubTableIndex(DBSemanticIndex* index, int tableID, int subTable, int attributeID)
    {
        return bdie(index, tableID, subTable, attributeID) && bdhy(index, tableID, subTable, attributeID) != 0ul;
    }

    /// <summary>
    /// Copy-constructs through the cn layout and returns the target for chaining.
    /// </summary>
    internal static unsafe bgp* CopyConstructBgp(bgp* target, bgp* source)
    {
        bdmd((cn*)target, (cn*)source);
        return target;
    }

    /// <summary>
    /// Position n is converted by bdim before bdjl is called with it.
    /// </summary>
    internal static unsafe bool ListByIndex(DBSemanticIndex* index, int n)
    {
        return bdjl(index, bdim(index, n));
    }

    /// <summary>
    /// Both Find overloads write through the result pointer and return the native success flag.
    /// </summary>
    internal static unsafe bool Find(DBSemanticIndex* index, ulong key, ulong* result)
    {
        return bdjx(index, key, result);
    }

    internal static unsafe bool Find(DBSemanticIndex* index, ulong key, uint count, uq* result)
    {
        return bdjy(index, key, count, result);
    }

    internal static unsafe bool FindIndex(DBSemanticIndex* index, ulong address, ulong* result)
    {
        return bdjz(index, address, result);
    }

    /// <summary>
    /// Create, close, refresh and open all fix sub-table 0 and return the native int status
    /// unchanged.
    /// </summary>
    internal static unsafe int CreateIndex(DBSemanticIndex* index, int tableID, int attributeID, DBSemanticIndex.IndexParameters* iParams)
    {
        return bdli(index, tableID, 0, attributeID, iParams);
    }

    internal static unsafe int CloseIndex(DBSemanticIndex* index, int tableID, int attributeID)
    {
        return bdll(index, tableID, 0, attributeID);
    }

    internal static unsafe int RefreshIndex(DBSemanticIndex* index, int tableID, int attributeID)
    {
        return bdlp(index, tableID, 0, attributeID);
    }

    internal static unsafe int OpenIndex(DBSemanticIndex* index, int tableID, int attributeID, DBSemanticIndex.IndexParameters* iParams)
    {
        return bdls(index, tableID, 0, attributeID, iParams);
    }

    /// <summary>
    /// The shared bdgj, bdgk and bdgl calls take a selector: 1 here for the semantic index, 2 in
    /// InitSpatialIndex and OpenSpatialIndex.
    /// </summary>
    internal static unsafe int InitSemanticIndex(PriveRo.Syvotro.Core.SpatialAPI.SpatialAPI* source, bool tempFile)
    {
        return bdgj(source, 1, tempFile);
    }

    internal static unsafe int OpenSemanticIndex(PriveRo.Syvotro.Core.SpatialAPI.SpatialAPI* source, bool tempFile)
    {
        return bdgk(source, 1, tempFile);
    }

    internal static unsafe int CloseSemanticIndex(PriveRo.Syvotro.Core.SpatialAPI.SpatialAPI* source)
    {
        return bdgl(source, 1);
    }

    internal static unsafe void ReleaseNativeList(NativeList* list)
    {
        ReleaseList(list);
    }

    /// <summary>
    /// Initializes through the const iterator's bbck and returns the same pointer.
    /// </summary>
    internal static unsafe au.iterator* AuIteratorInit(au.iterator* iterator)
    {
        bbck((au.const_iterator*)iterator);
        return iterator;
    }

    /// <summary>
    /// Gives the same node as AuIteratorNode.
    /// </summary>
    internal static unsafe bem* AuIteratorValueNode(au.iterator* iterator)
    {
        return AuIteratorNode(iterator);
    }

    internal static unsafe bem* AuConstIteratorNode(au.const_iterator* iterator)
    {
        return bdnm(iterator);
    }

    internal static unsafe ben* AwConstIteratorNode(aw.const_iterator* iterator)
    {
        return bdno(iterator);
    }

    internal static unsafe cn.iterator* CnIteratorInit(cn.iterator* iterator)
    {
        bbvi((cn.const_iterator*)iterator);
        return iterator;
    }

    internal static unsafe bjw* CnIteratorValueNode(cn.iterator* iterator)
    {
        return CnIteratorNode(iterator);
    }

    /// <summary>
    /// Advances through the const variant on the same memory.
    /// </summary>
    internal static unsafe cn.iterator* AdvanceListIterator01(cn.iterator* iterator)
    {
        AdvanceListConstIterator01((cn.const_iterator*)iterator);
        return iterator;
    }

    internal static unsafe bjw* CnConstIteratorNode(cn.const_iterator* iterator)
    {
        return bdnv(iterator);
    }

    internal static unsafe bjz* CrConstIteratorNode(cr.const_iterator* iterator)
    {
        return bdnx(iterator);
    }

    /// <summary>
    /// Asks bdmz for a count of 1 with the given size.
    /// </summary>
    internal static unsafe ulong* AllocateUlong(UlongDataCursor* cursor, ulong size)
    {
        return bdmz(cursor, 1ul, size);
    }

    /// <summary>
    /// Each NodeKey overload fetches the node's value and reads its leading int key through KeyOf.
    /// </summary>
    internal static unsafe int* NodeKey(bis._Node* node)
    {
        return KeyOf(bbrp(node));
    }

    /// <summary>
    /// The native lookup finds the node for the key, then the caller's result iterator is set to
    /// that node and tree; au, aw, cr and cz lower bounds follow the same pattern.
    /// </summary>
    internal static unsafe cn.iterator* CnLowerBound(cn* tree, cn.iterator* result, int* keyValue)
    {
        InitListIterator01(result, bdoh(tree, keyValue), tree);
        return result;
    }

    internal static unsafe cn.const_iterator* CnLowerBound(cn* tree, cn.const_iterator* result, int* keyValue)
    {
        bbvi(result, bdoh(tree, keyValue), tree);
        return result;
    }

    /// <summary>
    /// Each AllocatorInit overload does nothing but return the pointer it was given.
    /// </summary>
    internal static unsafe bgs* AllocatorInit(bgs* allocator)
    {
        return allocator;
    }

    internal static unsafe int* NodeKey(axv._Node* node)
    {
        return KeyOf(bawj(node));
    }

    internal static unsafe au.iterator* AuLowerBound(au* tree, au.iterator* result, int* keyValue)
    {
        barl(result, bdok(tree, keyValue), tree);
        return result;
    }

    internal static unsafe au.const_iterator* AuLowerBound(au* tree, au.const_iterator* result, int* keyValue)
    {
        bbck(result, bdok(tree, keyValue), tree);
        return result;
    }

    internal static unsafe arg* AllocatorInit(arg* allocator)
    {
        return allocator;
    }

    internal static unsafe SearchWayAllocator* AllocatorInit(SearchWayAllocator* allocator)
    {
        return allocator;
    }

    internal static unsafe int* NodeKey(axw._Node* node)
    {
        return KeyOf(bawu(node));
    }

    internal static unsafe aw.iterator* AwLowerBound(aw* tree, aw.iterator* result, int* keyValue)
    {
        AwIteratorInitialize(result, bdoo(tree, keyValue), tree);
        return result;
    }

    internal static unsafe aw.const_iterator* AwLowerBound(aw* tree, aw.const_iterator* result, int* keyValue)
    {
        bbcn(result, bdoo(tree, keyValue), tree);
        return result;
    }

    internal static unsafe art* AllocatorInit(art* allocator)
    {
        return allocator;
    }

    internal static unsafe bem* AuIteratorNode(au.iterator* iterator)
    {
        return bdnm((au.const_iterator*)iterator);
    }

    internal static unsafe au.iterator* AuIteratorIncrement(au.iterator* iterator)
    {
        AuConstIteratorIncrement((au.const_iterator*)iterator);
        return iterator;
    }

    internal static unsafe ben* AwIteratorNode(aw.iterator* iterator)
    {
        return bdno((aw.const_iterator*)iterator);
    }

    internal static unsafe int* NodeKey(biv._Node* node)
    {
        return KeyOf(bbsn(node));
    }

    internal static unsafe cr.iterator* CrLowerBound(cr* tree, cr.iterator* result, int* keyValue)
    {
        InitListIterator04(result, bdov(tree, keyValue), tree);
        return result;
    }

    internal static unsafe cr.const_iterator* CrLowerBound(cr* tree, cr.const_iterator* result, int* keyValue)
    {
        bbvo(result, bdov(tree, keyValue), tree);
        return result;
    }

    /// <summary>
    /// Strict less-than on the pointed-to ints: 3 versus 5 gives true and 5 versus 5 false, so
    /// equal keys count as equivalent.
    /// </summary>
    internal static unsafe bool CvLess(cv* comparer, int* left, int* right)
    {
        return *left < *right;
    }

    internal static unsafe bjw* CnIteratorNode(cn.iterator* iterator)
    {
        return bdnv((cn.const_iterator*)iterator);
    }

    internal static unsafe bjz* CrIteratorNode(cr.iterator* iterator)
    {
        return bdnx((cr.const_iterator*)iterator);
    }

    internal static unsafe int* NodeKey(blf._Node* node)
    {
        return KeyOf(bcba(node));
    }

    internal static unsafe cz.const_iterator* CzLowerBound(cz* tree, cz.const_iterator* result, int* keyValue)
    {
        bcbz(result, bdpa(tree, keyValue), tree);
        return result;
    }

    /// <summary>
    /// Identity form of KeyOf for plain int values.
    /// </summary>
    internal static unsafe int* KeyOf(int* value)
    {
        return value;
    }

    internal static unsafe cz.iterator* CzIteratorDecrement(cz.iterator* iterator)
    {
        CzConstIteratorDecrement((cz.const_iterator*)iterator);
        return iterator;
    }

    internal static unsafe int* KeyOf(bjw* value)
    {
        return (int*)value;
    }

    internal static unsafe int* KeyOf(bem* value)
    {
        return (int*)value;
    }

    internal static unsafe int* KeyOf(ben* value)
    {
        return (int*)value;
    }

    /// <summary>
    /// Steps back in place through bdpg and returns the same pointer.
    /// </summary>
    internal static unsafe au.const_iterator* AuConstIteratorDecrement(au.const_iterator* iterator)
    {
        bdpg(iterator);
        return iterator;
    }

    internal static unsafe aw.const_iterator* AwConstIteratorDecrement(aw.const_iterator* iterator)
    {
        bdpi(iterator);
        return iterator;
    }

    internal static unsafe int* KeyOf(bjz* value)
    {
        return (int*)value;
    }

    internal static unsafe bhq* AllocatorInit(bhq* allocator)
    {
        return allocator;
    }

    internal static unsafe cn.const_iterator* CnConstIteratorDecrement(cn.const_iterator* iterator)
    {
        bdpm(iterator);
        return iterator;
    }

    internal static unsafe cr.const_iterator* CrConstIteratorDecrement(cr.const_iterator* iterator)
    {
        bdpo(iterator);
        return iterator;
    }

    internal static unsafe cz.const_iterator* CzConstIteratorDecrement(cz.const_iterator* iterator)
    {
        bdpp(iterator);
        return iterator;
    }

    internal static unsafe au.iterator* AuIteratorDecrement(au.iterator* iterator)
    {
        AuConstIteratorDecrement((au.const_iterator*)iterator);
        return iterator;
    }

    internal static unsafe aw.iterator* AwIteratorDecrement(aw.iterator* iterator)
    {
        AwConstIteratorDecrement((aw.const_iterator*)iterator);
        return iterator;
    }

    /// <summary>
    /// Moves the record by offset through the av layout and returns the same pointer.
    /// </summary>
    internal static unsafe SixteenByteRecord17* AdvanceBy(SixteenByteRecord17* record, long offset)
    {
        bdpx((av*)record, offset);
        return record;
    }

    internal static unsafe cn.iterator* CnIteratorDecrement(cn.iterator* iterator)
    {
        CnConstIteratorDecrement((cn.const_iterator*)iterator);
        return iterator;
    }

    internal static unsafe cr.iterator* CrIteratorDecrement(cr.iterator* iterator)
    {
        CrConstIteratorDecrement((cr.const_iterator*)iterator);
        return iterator;
    }

    /// <summary>
    /// Same clamp as the other MaxSize overloads, with a different fixed constant.
    /// </summary>
    internal static unsafe ulong MaxSize(bgs* allocator)
    {
        ulong count = 576460752303423487ul;
        return count > 0ul ? count : 1ul;
    }

    internal static unsafe ulong MaxSize(arg* allocator)
    {
        ulong count = 46116860184273879ul;
        return count > 0ul ? count : 1ul;
    }

    internal static unsafe ulong MaxSize(art* allocator)
    {
        ulong count = 256204778801521550ul;
        return count > 0ul ? count : 1ul;
    }

    internal static unsafe ulong MaxSize(bhq* allocator)
    {
        ulong count = 256204778801521550ul;
        return count > 0ul ? count : 1ul;
    }

    /// <summary>
    /// Produces the default _Undefined_move_tag value that UninitializedMoveSearchWays accepts.
    /// </summary>
    internal static unsafe _Undefined_move_tag MoveCategory(DBSemanticIndex.SearchWay** way)
    {
        return default(_Undefined_move_tag);
    }

    /// <summary>
    /// Neither tag is passed on; the move itself is bcqx over first, last and dest with the
    /// allocator, and its pointer is returned.
    /// </summary>
    internal static unsafe DBSemanticIndex.SearchWay* UninitializedMoveSearchWays(DBSemanticIndex.SearchWay* first, DBSemanticIndex.SearchWay* last, DBSemanticIndex.SearchWay* dest, SearchWayAllocator* allocator, _Undefined_move_tag moveTag, _Range_checked_iterator_tag checkedTag)
    {
        return bcqx(first, last, dest, allocator);
    }

    /// <summary>
    /// Negates bdqm, so true means bdqm did not report the two as matching.
    /// </summary>
    internal static unsafe bool ParametersDiffer(DBSemanticIndex.IndexParameters* parameters, DBSemanticIndex.IndexParameters* other)
    {
        return !bdqm(parameters, other);
    }

    /// <summary>
    /// Fills the parameters through bdqp with the fixed values 200 and 50.
    /// </summary>
    internal static unsafe void InitDefaultIndexParameters(DBSemanticIndex.IndexParameters* parameters)
    {
        bdqp(parameters, 200, 50);
    }

    /// <summary>
    /// At level L above 0 the result is the 14-bit path plus (4^L−1)/3; L 2 with path 6 gives 6 +
    /// 15/3 = 11. Level 0 gives 0 and ignores the level-0 cell bits.
    /// </summary>
    internal static unsafe ushort LinearCellIndex(DBSpatialIndex.ICode* code)
    {
        ushort result;
        if ((uint)(*(int*)code >> 14 & 7) > 0u)
        {
            result = (ushort)((*(int*)code & 16383) + ((1 << (*(int*)code >> 14 & 7) * 2) - 1) / 3);
        }
        else
        {
            result = 0;
        }
        return result;
    }

    /// <summary>
    /// Levels 1 up to the current level return the 2 path bits at (level−1)*2; level 0, or any
    /// level above the current one, returns the 15-bit level-0 cell. For level 2 and path 6 (binary
    /// 0110), level 1 gives 2 and level 2 gives 1.
    /// </summary>
    internal static unsafe ushort DecodeCell(DBSpatialIndex.ICode* code, byte level)
    {
        uint cell;
        if (0 < level && level <= (uint)(*(int*)code >> 14 & 7))
        {
            cell = (uint)((*(int*)code & 16383) >> (level - 1) * 2 & 3);
        }
        else
        {
            cell = (uint)(*(int*)code >> 17 & 32767);
        }
        return (ushort)cell;
    }

    /// <summary>
    /// Inside the level range the 2-bit slot is cleared, then ORed with the low 2 bits of nCell,
    /// leaving level and level-0 bits alone; level 0 replaces the top field with the low 15 bits of
    /// nCell; a level above the current one changes nothing. Path 6, nCell 3 at level 1 gives path
    /// 7.
    /// </summary>
    internal static unsafe void EncodeCell(DBSpatialIndex.ICode* code, ushort nCell, byte level)
    {
        if (0 < level && level <= (uint)(*(int*)code >> 14 & 7))
        {
            *(int*)code = *(int*)code & -16384 | *(int*)code & 16383 & ~(3 << (level - 1) * 2) & 16383;
            *(int*)code = *(int*)code & -16384 | (*(int*)code & 16383 | (nCell & 3) << (level - 1) * 2) & 16383;
        }
        else if (level == 0)
        {
            *(int*)code = *(int*)code & 131071 | (nCell & 32767) << 17;
        }
    }

    /// <summary>
    /// Writes at the code's own current level, so a level-0 code gets its level-0 cell replaced.
    /// </summary>
    internal static unsafe void EncodeCell(DBSpatialIndex.ICode* code, ushort nCell)
    {
        EncodeCell(code, nCell, (byte)(*(int*)code >> 14 & 7));
    }

    /// <summary>
    /// Above level 0, clears the deepest 2-bit slot and then decrements the level field; mask
    /// -114689 clears only bits 14–16. Level 2 with path 6 becomes level 1 with path 2; at level 0
    /// nothing changes.
    /// </summary>
    internal static unsafe void DecreaseLevel(DBSpatialIndex.ICode* code)
    {
        if ((uint)(*(int*)code >> 14 & 7) > 0u)
        {
            EncodeCell(code, (ushort)0);
            *(int*)code = *(int*)code & -114689 | ((*(int*)code >> 14 & 7) - 1 & 7) << 14;
        }
    }

    /// <summary>
    /// Copies the whole packed int, skips self-assignment and returns the target.
    /// </summary>
    internal static unsafe DBSpatialIndex.ICode* AssignCode(DBSpatialIndex.ICode* target, DBSpatialIndex.ICode* code)
    {
        if (code != target)
        {
            *(int*)target = *(int*)code;
        }
        return target;
    }

    /// <summary>
    /// The whole packed int is compared, so level, path and level-0 cell must all match.
    /// </summary>
    internal static unsafe bool CodesDiffer(DBSpatialIndex.ICode* left, DBSpatialIndex.ICode* right)
    {
        return *(int*)left != *(int*)right;
    }

    internal static unsafe bool CodesEqual(DBSpatialIndex.ICode* left, DBSpatialIndex.ICode* right)
    {
        return *(int*)left == *(int*)right;
    }

    /// <summary>
    /// The sub-object index is reinterpreted as an ArcIndex for bfdv; ReadNoObject shares this
    /// signature and always returns null.
    /// </summary>
    internal static unsafe Object2D* ReadArcObject(DBSpatialIndex* index, BaseIndex* subObjectIndex, ObjectIndex* objectIndex, CFile* file, long key)
    {
        return bfdv((ArcIndex*)subObjectIndex, file, key, objectIndex);
    }

    internal static unsafe Object2D* ReadNoObject(DBSpatialIndex* index, BaseIndex* subObjectIndex, ObjectIndex* objectIndex, CFile* file, long key)
    {
        return null;
    }

    /// <summary>
    /// Feeds the result of bdry back into bdsl with the same index.
    /// </summary>
    internal static unsafe uint MaxDataBufferSize(DBSpatialIndex* index)
    {
        return bdsl(index, bdry(index));
    }

    /// <summary>
    /// Both spatial data page sizes add a fixed 10 to bdsp.
    /// </summary>
    internal static unsafe uint DataPageSize(DBSpatialIndex* index)
    {
        return bdsp(index) + 10u;
    }

    internal static unsafe uint DataPageSize(DBSpatialIndex* index, ushort n)
    {
        return bdsp(index, n) + 10u;
    }

    /// <summary>
    /// Accepts only 65536 and 131072, both also in the IsGeometryType set.
    /// </summary>
    internal static bool IsObject(int type)
    {
        switch (type)
        {
            case 65536:
            case 131072:
                return true;

            default:
                return false;
        }
    }

    /// <summary>
    /// A fixed set of sixteen codes; anything else is rejected.
    /// </summary>
    internal static bool IsValidDataType(int type)
    {
        switch (type)
        {
            case 65538:
            case 65539:
            case 65537:
            case 65540:
            case 69632:
            case 69633:
            case 65585:
            case 65553:
            case 65569:
            case 65618:
            case 65554:
            case 65570:
            case 65586:
            case 65602:
            case 65571:
            case 65555:
                return true;

            default:
                return false;
        }
    }

    /// <summary>
    /// Adds three codes that RealDataType maps onto valid ones.
    /// </summary>
    internal static bool IsSupportedDataType(int type)
    {
        return IsValidDataType(type) || type == 131073 || type == 131074 || type == 131075;
    }

    /// <summary>
    /// Maps 131073 to 65539, 131074 to 65554 and 131075 to 65555, each in IsValidDataType's set,
    /// and passes other codes through, so every supported type comes out valid.
    /// </summary>
    internal static unsafe int RealDataType(DBSpatialIndex* index, int type)
    {
        int result;
        switch (type)
        {
            case 131073:
                result = 65539;
                break;

            case 131074:
                result = 65554;
                break;

            case 131075:
                result = 65555;
                break;

            default:
                result = type;
                break;
        }
        return result;
    }

    /// <summary>
    /// Checks sub-table 0 only.
    /// </summary>
    internal static unsafe bool HasTable(DBSpatialIndex* index, int tableID)
    {
        return bdtj(index, tableID, 0);
    }

    /// <summary>
    /// DropIndex(index) reaches bdtl(index, -1, -1).
    /// </summary>
    internal static unsafe void DropIndex(DBSpatialIndex* index)
    {
        DropIndex(index, -1);
    }

    internal static unsafe void DropIndex(DBSpatialIndex* index, int tableID)
    {
        bdtl(index, tableID, -1);
    }

    internal static unsafe bool HasIndex(DBSpatialIndex* index, int tableID)
    {
        return HasSubTableIndex(index, tableID, 0);
    }

    /// <summary>
    /// Same short-circuit as the semantic check: bdsu is queried only when bdtb, which takes only
    /// the table, reports it.
    /// </summary>
    internal static unsafe bool HasSubTableIndex(DBSpatialIndex* index, int tableID, int subTable)
    {
        return bdtb(index, tableID) && bdsu(index, tableID, subTable) != 0ul;
    }

    /// <summary>
    /// Spatial create, close, refresh and open fix sub-table 0 and return the native status
    /// unchanged.
    /// </summary>
    internal static unsafe int CreateIndex(DBSpatialIndex* index, int tableID, DBSpatialIndex.IndexParameters* iParams)
    {
        return bdvb(index, tableID, 0, iParams);
    }

    internal static unsafe int CloseIndex(DBSpatialIndex* index, int tableID)
    {
        return bdve(index, tableID, 0);
    }

    internal static unsafe int RefreshIndex(DBSpatialIndex* index, int tableID)
    {
        return bdvi(index, tableID, 0);
    }

    internal static unsafe int OpenIndex(DBSpatialIndex* index, int tableID, DBSpatialIndex.IndexParameters* iParams)
    {
        return bdvl(index, tableID, 0, iParams);
    }

    /// <summary>
    /// Selector 2 picks the spatial index in the shared bdgj and bdgk calls.
    /// </summary>
    internal static unsafe int InitSpatialIndex(PriveRo.Syvotro.Core.SpatialAPI.SpatialAPI* source, bool tempFile)
    {
        return bdgj(source, 2, tempFile);
    }

    internal static unsafe int OpenSpatialIndex(PriveRo.Syvotro.Core.SpatialAPI.SpatialAPI* source, bool tempFile)
    {
        return bdgk(source, 2, tempFile);
    }
}
