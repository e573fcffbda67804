/*
 * Static helpers of the Module1 partial class that classify and size numeric type codes, estimate
 * raster and volume buffer sizes, work out attribute record sizes, and wrap lower-level routines
 * for arcs, locators, integer sets, object lists and collection vectors. Most methods either map
 * an integer code to another value through a switch, or forward a pointer to another routine and
 * hand back the pointer they were given so calls can be chained. The destroy helpers share one
 * shape: dispose the contents first, then delete the memory itself only when bit 0 of flags is
 * set. The tree, iterator and allocator helpers pass one address on as whichever NativeTypes
 * structure the next routine expects, so those casts depend on the structures sharing a starting
 * layout.
 */
using System;
using System.Collections;
using System.IO;
using System.Runtime.CompilerServices;
using PriveRo.Syvotro.Core.GISCore;

internal partial class Module1
{
	/// <summary>
	/// Reports whether a sub-object type code may belong to an object type code. Only the six
	/// object codes listed have allowed sub-types, so any other object code, or a sub-type not
	/// listed beside its object code, yields false. For example, 132097 accepts 131073, 131074 and
	/// 131075, while 131329 accepts only 131073.
	/// </summary>
	internal static bool IsValidSubObjectType(int typeObject, int typeSubObject)
    {
        bool result;

        switch (typeObject)
        {
            case 131329:
                result = typeSubObject == 131073;
                break;
            case 131585:
                result = typeSubObject == 131073 || typeSubObject == 131074;
                break;
            case 131587:
                result = typeSubObject == 131089 || typeSubObject == 131090;
                break;
            case 132097:
                result = typeSubObject == 131073 || typeSubObject == 131074 || typeSubObject == 131075;
                break;
            case 135683:
                result = typeSubObject == 131089;
                break;
            case 67108864:
                result = typeSubObject == 67108881 || typeSubObject == 67108882;
                break;
            default:
                result = false;
                break;
        }
        return result;
    }

	/// <summary>
	/// Maps a comparison operator code to the one that holds once the two operands trade places: 2
	/// and 4 swap, as do 3 and 5, and every other code comes back unchanged. For example,
	/// SwapComparisonOperator(3) returns 5 and SwapComparisonOperator(5) returns 3, so applying it
	/// twice restores the input.
	/// </summary>
	internal static int SwapComparisonOperator(int opComparison)
    {
        int num;

        switch (opComparison)
        {
            case 2:
                num = 4;
                break;
            case 3:
                num = 5;
                break;
            case 4:
                num = 2;
                break;
            case 5:
                num = 3;
                break;
            default:
                num = opComparison;
                break;
        }
        return num;
    }

	/// <summary>
	/// Returns the storage size in bytes for type codes 0 to 10, which matches the width
	/// TryReadAsDouble reads for each code (type 3 as a 2-byte short, 4 and 7 as 8 bytes, and so
	/// on). Codes 0 and 5 report 0. Any unknown code returns 255, a value no real size reaches,
	/// since the largest is 32.
	/// </summary>
	internal static byte GetTypeSize(int type)
    {
        byte num;

        switch (type)
        {
            case 0:
                num = 0;
                break;
            case 1:
                num = 1;
                break;
            case 2:
                num = 4;
                break;
            case 3:
                num = 2;
                break;
            case 4:
                num = 8;
                break;
            case 5:
                num = 0;
                break;
            case 6:
                num = 4;
                break;
            case 7:
                num = 8;
                break;
            case 8:
                num = 1;
                break;
            case 9:
                num = 8;
                break;
            case 10:
                num = 32;
                break;
            default:
                num = 255;
                break;
        }
        return num;
    }

    /// <summary>
    /// Reads the value at an untyped pointer by the same type codes GetTypeSize sizes and widens it
    /// to double in *result, returning true on success. It returns false, leaving *result
    /// untouched, for a null value pointer, for codes 0, 5 and 10, and for anything outside 1 to 9.
    /// The result pointer is written without a check and must be valid.
    /// </summary>
    internal static unsafe bool TryReadAsDouble(int type, void* value, double* result)
    {
        bool ret;
        int index;

        if (value == null)
        {
            ret = false;
        }
        else
        {
            // Shifting the code down by one makes case 0 handle type 1, case 1 type 2, and so on,
            // so type 0 becomes -1 and falls to the default.
            index = type;
            --index;
            switch (index)
            {
                case 0:
                    *result = *(byte*)value;
                    ret = true;
                    break;
                case 1:
                    *result = *(int*)value;
                    ret = true;
                    break;
                case 2:
                    *result = *(short*)value;
                    ret = true;
                    break;
                case 3:
                    *result = *(double*)value;
                    ret = true;
                    break;
                case 4:
                    ret = false;
                    break;
                case 5:
                    *result = *(float*)value;
                    ret = true;
                    break;
                case 6:
                    *result = *(long*)value;
                    ret = true;
                    break;
                case 7:
                    *result = *(byte*)value;
                    ret = true;
                    break;
                // Type 9 is read as a 64-bit integer, like type 7, matching the 8 bytes
                // GetTypeSize gives both; converting a long to double rounds once the magnitude
                // passes 2^53.
                case 8:
                    *result = *(long*)value;
                    ret = true;
                    break;
                default:
                    ret = false;
                    break;
            }
        }
        return ret;
    }

	/// <summary>
	/// True only for codes 1 and 2; every other code, known or not, gives false.
	/// </summary>
	internal static bool IsIntegerType(int type)
    {
        bool result;
        switch (type)
        {
            case 1:
            case 2:
                result = true;
                break;
            default:
                result = false;
                break;
        }
        return result;
    }

	/// <summary>
	/// Sorts a type code into one of three categories: 2 for int.MinValue or 268435456, 0 for code
	/// 0, and 1 for everything else, including every other negative code.
	/// </summary>
	internal static int GetTypeCategory(int type)
	{
        int num;
        if (type == int.MinValue || type == 268435456)
        {
            num = 2;
        }
        else if (type == 0)
        {
            num = 0;
        }
        else
        {
            num = 1;
        }
        return num;
	}

    /// <summary>
    /// Estimates the bytes for a width by height raster. A per-pixel size is taken from the type
    /// code, with 8 for any code not listed; 0.1 is added, the sum is multiplied by 1.5 and by
    /// width, truncated to an integer, and then multiplied by height. For example, a 1-byte type at
    /// 100 by 50 gives 1.1 * 1.5 * 100 = 165, then 165 * 50 = 8250.
    /// </summary>
    internal static ulong EstimateImageSize(int type, uint width, uint height)
    {
        double bytesPerPixel;
        ulong size;

        bytesPerPixel = 8.0;
        switch (type)
        {
            case 262401:
            case 262657:
            case 262662:
            case 263170:
                bytesPerPixel = 1.0;
                break;
            case 262402:
            case 262658:
            case 262661:
                bytesPerPixel = 2.0;
                break;
            case 262659:
            case 263169:
                bytesPerPixel = 4.0;
                break;
            case 262660:
                bytesPerPixel = 8.0;
                break;
        }
        // The cast to ulong truncates one row's total before height is applied, so the fraction is
        // dropped once per image rather than per pixel; the height product is integer arithmetic.
        size = (ulong)((bytesPerPixel + 0.1) * 1.5 * width) * height;
        return size;
    }

    /// <summary>
    /// Same estimate as EstimateImageSize with an extra depth factor and only two listed codes: 1
    /// byte per voxel for 524545, 4 for 524803, 8 otherwise. For example, type 524803 at 10 by 10
    /// by 10 gives 4.1 * 1.5 * 10 = 61.5, truncated to 61, then 61 * 10 * 10 = 6100.
    /// </summary>
    internal static ulong EstimateVolumeSize(int type, uint width, uint height, uint depth)
    {
        ulong bytesPerVoxel;

        bytesPerVoxel = 8;
        switch (type)
        {
            case 524545:
                bytesPerVoxel = 1;
                break;
            case 524803:
                bytesPerVoxel = 4;
                break;
        }
        // The ulong per-voxel size is promoted to double so the 0.1 margin can be added before
        // truncation.
        return (ulong)((bytesPerVoxel + 0.1) * 1.5 * width) * height * depth;
    }

    /// <summary>
    /// Splits a native null-terminated path mask into its directory and file-name parts, lists the
    /// files in that directory matching the name pattern, and deletes each one. GetFiles searches
    /// only that directory, not its subdirectories. A mask with no directory part gives an empty
    /// directory name, which DirectoryInfo rejects, and any exception from the lookup or a deletion
    /// ends the loop, leaving later matches in place.
    /// </summary>
    internal static unsafe void DeleteFiles(char* filePathMask)
    {
        IEnumerator enumerator;
        FileInfo fileInfo;
        Array array;
        DirectoryInfo directoryInfo;
        string searchPattern;
        string tmpDirectory;

        tmpDirectory = null;
        searchPattern = null;
        directoryInfo = null;
        array = null;
        enumerator = null;
        fileInfo = null;
        // new string(char*) copies characters up to the first null, so the mask must be
        // terminated; it is converted once for each part.
        tmpDirectory = Path.GetDirectoryName(new string(filePathMask));
        searchPattern = Path.GetFileName(new string(filePathMask));
        directoryInfo = new DirectoryInfo(tmpDirectory);
        array = directoryInfo.GetFiles(searchPattern);
        enumerator = array.GetEnumerator();
        while (enumerator.MoveNext())
        {
            fileInfo = (FileInfo)enumerator.Current;
            File.Delete(fileInfo.FullName);
        }
    }

    /// <summary>
    /// Forwards to the three-argument overload with 1 as the middle argument.
    /// </summary>
    internal static unsafe void* AllocateArray(ArrayHandle* handle, ulong size)
    {
        return AllocateArray(handle, 1ul, size);
    }

    /// <summary>
    /// Writes the data address as a 64-bit value into the first 8 bytes of the block and returns
    /// the block for chaining. The bytes behind data are not copied, and whatever address was
    /// stored there before is overwritten with no release in this method.
    /// </summary>
    internal static unsafe DataBlock* SetData(DataBlock* block, byte* data)
    {
        *(long*)block = (long)data;
        return block;
    }

    /// <summary>
    /// Sets the block size to 0 through SetBlockSize.
    /// </summary>
    internal static unsafe void FreeBlock(DataBlock* block)
    {
        SetBlockSize(block, 0L);
    }

    /// <summary>
    /// Forwards to the three-argument overload with 1 as the middle argument.
    /// </summary>
    internal static unsafe byte* AllocateBlock(DataBlock* block, ulong size)
    {
        return AllocateBlock(block, 1ul, size);
    }

    internal static unsafe ATL.IAtlStringMgr* GetStringManager()
    {
        return AfxGetStringManager();
    }

    /// <summary>
    /// Both SetEnds overloads end in the same routine; the node overload first converts each node
    /// to its locator with GetNodeLocator.
    /// </summary>
    internal static unsafe void SetEndLocators(Arc* arc, LocatorZ* loc1, LocatorZ* loc2)
    {
        SetEnds(arc, loc1, loc2);
    }

    internal static unsafe void SetEnds(Arc* arc, Node* fNode, Node* lNode)
    {
        SetEnds(arc, GetNodeLocator(fNode), GetNodeLocator(lNode));
    }

    /// <summary>
    /// Fills target through GetSubLocator and returns that same target pointer so it can be used
    /// inline; the node overload below converts both nodes to locators first.
    /// </summary>
    internal static unsafe LocatorZ* GetSubLocatorByLocators(Arc* arc, LocatorZ* target, LocatorZ* loc1, LocatorZ* loc2)
    {
        GetSubLocator(arc, target, loc1, loc2);
        return target;
    }

    internal static unsafe LocatorZ* GetSubLocator(Arc* arc, LocatorZ* target, Node* fNode, Node* lNode)
    {
        GetSubLocator(arc, target, GetNodeLocator(fNode), GetNodeLocator(lNode));
        return target;
    }

    /// <summary>
    /// Every GetLength and GetDistance variant ends in the three-argument locator GetLength; the
    /// distance names add no calculation, and node arguments are first converted to locators with
    /// GetNodeLocator.
    /// </summary>
    internal static unsafe double GetLengthByLocators(Arc* arc, LocatorZ* loc1, LocatorZ* loc2)
    {
        return GetLength(arc, loc1, loc2);
    }

    internal static unsafe double GetLength(Arc* arc, Node* fNode, Node* lNode)
    {
        return GetLength(arc, GetNodeLocator(fNode), GetNodeLocator(lNode));
    }

    internal static unsafe double GetDistance(Arc* arc, LocatorZ* loc1, LocatorZ* loc2)
    {
        return GetLength(arc, loc1, loc2);
    }

    internal static unsafe double GetDistanceByLocators(Arc* arc, LocatorZ* loc1, LocatorZ* loc2)
    {
        return GetLengthByLocators(arc, loc1, loc2);
    }

    internal static unsafe double GetDistance(Arc* arc, Node* fNode, Node* lNode)
    {
        return GetLength(arc, fNode, lNode);
    }

    /// <summary>
    /// Forwards to IndexOfLocator.
    /// </summary>
    internal static unsafe int FindLocatorIndex(Arc* arc, LocatorZ* locator)
    {
        return IndexOfLocator(arc, locator);
    }

    internal static unsafe double GetMinDistance(Arc* arc, Locator* locator, Locator* vert1, Locator* vert2, Locator* minVert)
    {
        return Double.MaxValue;
    }

    internal static unsafe ACObjectCollection* QueryByExtent(BaseObject* obj, ATBox* extent, int* refStyles, int countStyles)
    {
        return null;
    }

    /// <summary>
    /// Widens the float bounds to double, which is exact, and defers to the double overload, so the
    /// range test is whatever that overload does.
    /// </summary>
    internal static unsafe bool IsInZRange(BaseObject* obj, float minZ, float maxZ)
    {
        return IsInZRange(obj, (double)minZ, (double)maxZ);
    }

    /// <summary>
    /// Same widening as IsInZRange, passed to the double overload of IsInARange.
    /// </summary>
    internal static unsafe bool IsInARange(BaseObject* obj, float minA, float maxA)
    {
        return IsInARange(obj, (double)minA, (double)maxA);
    }

    /// <summary>
    /// Returns the bytes needed for one bit per field, rounded up: (count - 1) / 8 + 1 for any
    /// nonzero count and 0 for none. For example, 8 fields need 1 byte, 9 need 2 and 16 need 2.
    /// </summary>
    internal static uint GetNullMaskSize(ushort count)
    {
        uint size;
        uint fullBytes;

        if (count > 0)
        {
            // Subtracting before the shift avoids an extra byte at exact multiples of 8; count 0
            // must not reach this line, because (uint)0 - 1 would wrap to uint.MaxValue.
            fullBytes = ((uint)count - 1) >> 3;
            size = fullBytes + 1;
            return size;
        }
        size = 0;
        return size;
    }

    /// <summary>
    /// Record size is the null-mask bytes plus a fixed 10 plus the data bytes; for example, 9
    /// fields holding 40 data bytes give 2 + 10 + 40 = 52.
    /// </summary>
    internal static uint GetRecordSize(uint dataSize, ushort dataCount)
    {
        return GetNullMaskSize(dataCount) + 10 + dataSize;
    }

    /// <summary>
    /// Takes the data size and field count from the field description list and applies the formula
    /// above.
    /// </summary>
    internal static unsafe uint GetRecordSize(ACFieldDescriptionList* fdl)
    {
        return GetRecordSize(GetDataSize(fdl), GetFieldCount(fdl));
    }

    /// <summary>
    /// Returns false for a null field list, without touching obj, or when the three-argument
    /// InitializeRecord reports failure, and true otherwise.
    /// </summary>
    internal static unsafe bool InitializeRecord(BaseObject* obj, ACFieldDescriptionList* fdl)
    {
        bool result;

        // The || short-circuit keeps a null list from reaching GetDataSize and GetFieldCount.
        if (fdl == null || InitializeRecord(obj, GetDataSize(fdl), GetFieldCount(fdl)) == false)
        {
            result = false;
            return result;
        }
        result = true;
        return result;
    }

    /// <summary>
    /// Disposes the set's tree, then deletes the set itself only if bit 0 of flags is set. The
    /// returned pointer equals the argument and must not be dereferenced once that bit was set.
    /// </summary>
    internal static unsafe void* DestroyIntSet(NativeTypes.IntSetOwner* set, uint flags)
    {
        DisposeIntSet(set);
        if ((flags & 1) != 0)
        {
            delete(set);
        }
        return set;
    }

    /// <summary>
    /// Treats the owner as its IntSet and tears down the tree through DisposeTree.
    /// </summary>
    internal static unsafe void DisposeIntSet(NativeTypes.IntSetOwner* set)
    {
        DisposeTree((NativeTypes.IntSet*)set);
    }

    /// <summary>
    /// Binds the caller's iterator to the node stored in the set's LeftmostRef slot, the first node
    /// in order, together with the set, and returns the same iterator.
    /// </summary>
    internal static unsafe NativeTypes.IntSet.iterator* Begin(NativeTypes.IntSet* set, NativeTypes.IntSet.iterator* it)
    {
        PatchIterator(it, *LeftmostRef(set), set);
        return it;
    }

    /// <summary>
    /// True exactly when GetSetSize reports 0.
    /// </summary>
    internal static unsafe bool IsEmpty(NativeTypes.IntSet* set)
    {
        bool empty;

        if (GetSetSize(set) == 0)
        {
            empty = true;
        }
        else
        {
            empty = false;
        }

        return empty;
    }

    internal static unsafe NativeTypes.IntSetValue* GetConstValue(NativeTypes.IntSet.const_iterator* it)
    {
        return ReadNodeValue(it);
    }

    /// <summary>
    /// Negation of IteratorsEqual.
    /// </summary>
    internal static unsafe bool NotEqual(NativeTypes.IntSet.const_iterator* it, NativeTypes.IntSet.const_iterator* _Right)
    {
        bool differs;

        if (IteratorsEqual(it, _Right))
        {
            differs = false;
        }
        else
        {
            differs = true;
        }
        return differs;
    }

    /// <summary>
    /// A mutable iterator is read through ReadIteratorValue, which treats it as a const iterator.
    /// </summary>
    internal static unsafe NativeTypes.IntSetValue* GetValue(NativeTypes.IntSet.iterator* it)
    {
        return ReadIteratorValue(it);
    }

    /// <summary>
    /// Teardown hands the same address down a chain of casts, from root to base to nodes to values
    /// to storage, and only DestroyTreeStorage is called to do work, so each layer must start at
    /// the same address.
    /// </summary>
    internal static unsafe void DestroyTreeRoot(NativeTypes.IntTreeRoot* tree)
    {
        DestroyTreeBase((NativeTypes.IntTreeBase*)tree);
    }

    internal static unsafe void DestroyTreeBase(NativeTypes.IntTreeBase* tree)
    {
        DestroyTreeNodes((NativeTypes.IntTreeNodes*)tree);
    }

    internal static unsafe void DestroyTreeNodes(NativeTypes.IntTreeNodes* tree)
    {
        DestroyTreeValues((NativeTypes.IntTreeValues*)tree);
    }

    internal static unsafe void DestroyTreeValues(NativeTypes.IntTreeValues* tree)
    {
        DestroyTreeStorage((NativeTypes.IntTreeStorage*)tree);
    }

    /// <summary>
    /// The key is the stored value itself: ValueToKey only reinterprets the value pointer as an int
    /// pointer.
    /// </summary>
    internal static unsafe int* GetNodeKey(NativeTypes.IntTreeNodes._Node* _Pnode)
    {
        return ValueToKey(GetNodeValueRef(_Pnode));
    }
    /// <summary>
    /// The left-child link is the node's first pointer-sized field, so the node address is also the
    /// address of that link.
    /// </summary>
    internal static unsafe NativeTypes.IntTreeNodes._Node** LeftRef(NativeTypes.IntTreeNodes._Node* _Pnode)
    {
        return (NativeTypes.IntTreeNodes._Node**)_Pnode;
    }

    /// <summary>
    /// Inserts the key through InsertNode and points the caller's iterator at the node it returns.
    /// </summary>
    internal static unsafe NativeTypes.IntSet.iterator* InsertKey(NativeTypes.IntSet* set, NativeTypes.IntSet.iterator* it, int* _Keyval)
    {
        PatchIterator(it, InsertNode(set, _Keyval), set);
        return it;
    }
    /// <summary>
    /// Walks right links until the next right child's IsNilRef flag is nonzero, so the start must
    /// be a real node, since its right link is read first; the result is the rightmost node below
    /// it.
    /// </summary>
    internal static unsafe NativeTypes.IntTreeNodes._Node* FindMax(NativeTypes.IntTreeNodes._Node* _Pnode)
    {
        while (*IsNilRef(*RightRef(_Pnode)) == 0)
        {
            _Pnode = *RightRef(_Pnode);
        }
        return _Pnode;
    }
    /// <summary>
    /// Mirror of FindMax, following left links to the leftmost node below the start.
    /// </summary>
    internal static unsafe NativeTypes.IntTreeNodes._Node* FindMin(NativeTypes.IntTreeNodes._Node* _Pnode)
    {
        while (*IsNilRef(*LeftRef(_Pnode)) == 0)
            _Pnode = *LeftRef(_Pnode);
        return _Pnode;
    }

    /// <summary>
    /// Does nothing to the allocator and returns the pointer unchanged, as do the other
    /// Init...Allocator and allocator-copy helpers below.
    /// </summary>
    internal static unsafe NativeTypes.NodeAllocatorBase* InitAllocator(NativeTypes.NodeAllocatorBase* allocator)
    {
        return allocator;
    }

    /// <summary>
    /// Key order for the set is plain ascending comparison of the pointed-to ints; the comparer
    /// argument is not read.
    /// </summary>
    internal static unsafe bool KeyLess(NativeTypes.IntLess* comparer, int* _Left, int* _Right)
    {
        bool less;

        if (*_Left < *_Right)
        {
            less = true;
        }
        else
        {
            less = false;
        }
        return less;
    }

    /// <summary>
    /// Frees the node with delete; the count argument is not used.
    /// </summary>
    internal static unsafe void DeallocateNode(NativeTypes.NodeAllocator* allocator, NativeTypes.IntTreeNodes._Node* _Ptr, ulong __unnamed001)
    {
        delete(_Ptr);
    }

    /// <summary>
    /// Runs the value destructor, which is empty for these values, and leaves the memory itself to
    /// DeallocateNode.
    /// </summary>
    internal static unsafe void DestroyNode(NativeTypes.NodeAllocator* allocator, NativeTypes.IntTreeNodes._Node* _Ptr)
    {
        DestroyNodeValue(_Ptr);
    }

    internal static unsafe NativeTypes.IntSet.const_iterator* PreIncrement(NativeTypes.IntSet.const_iterator* it)
    {
        AdvanceConst(it);
        return it;
    }

    /// <summary>
    /// A mutable iterator is bound by reinterpreting it as a const iterator and calling
    /// PatchConstIterator, then returned for chaining.
    /// </summary>
    internal static unsafe NativeTypes.IntSet.iterator* PatchIterator(NativeTypes.IntSet.iterator* it, NativeTypes.IntTreeNodes._Node* _Pnode, NativeTypes.IntSet* _Plist)
    {
        PatchConstIterator((NativeTypes.IntSet.const_iterator*)it, _Pnode, _Plist);
        return it;
    }

    internal static unsafe NativeTypes.IntSetValue* ReadIteratorValue(NativeTypes.IntSet.iterator* it)
    {
        return ReadNodeValue((NativeTypes.IntSet.const_iterator*)it);
    }

    internal static unsafe int* ValueToKey(NativeTypes.IntSetValue* _Val)
    {
        return (int*)_Val;
    }

    [SpecialName]
    internal static unsafe NativeTypes.NodeAllocatorBase* InitAllocator(NativeTypes.NodeAllocatorBase* allocator, NativeTypes.NodeAllocatorBase* other)
    {
        return allocator;
    }

    internal static unsafe void DestroyPointer(NativeTypes.NodePointerAllocator* allocator, NativeTypes.IntTreeNodes._Node** _Ptr)
    {
        DestroyPointerValue(_Ptr);
    }

    /// <summary>
    /// Unlike PreIncrement, which calls AdvanceConst, this calls Advance; the mutable Increment
    /// below goes through this method.
    /// </summary>
    internal static unsafe NativeTypes.IntSet.const_iterator* IncrementConst(NativeTypes.IntSet.const_iterator* it)
    {
        Advance(it);
        return it;
    }

    /// <summary>
    /// Releasing a holder goes down to ClearIteratorBase on the same address, and the pointer is
    /// returned unchanged.
    /// </summary>
    internal static unsafe NativeTypes.IteratorHolder* ReleaseIteratorHolder(NativeTypes.IteratorHolder* holder)
    {
        ReleaseIterator((NativeTypes.LongValue06*)holder);
        return holder;
    }

    internal static unsafe NativeTypes.LongValue06* ReleaseIterator(NativeTypes.LongValue06* iterator)
    {
        ClearIteratorBase((NativeTypes._Iterator_base_aux*)iterator);
        return iterator;
    }

    internal static unsafe NativeTypes.IntSet.iterator* Increment(NativeTypes.IntSet.iterator* it)
    {
        NativeTypes.IntSet.iterator* result;

        IncrementConst((NativeTypes.IntSet.const_iterator*)it);
        result = it;
        return result;
    }
    
    /// <summary>
    /// Returns a fixed upper bound on node count; the test against 0 always takes the first branch,
    /// so the result is the constant, never 1. MaxObjectCount and MaxCollectionCount have the same
    /// shape with their own constant.
    /// </summary>
    internal static unsafe ulong MaxNodeCount(NativeTypes.NodeAllocatorBase* allocator)
    {
        ulong limit;
        ulong count;

        limit = 768614336404564650;

        if (0 < limit)
        {
            count = limit;
        }
        else
        {
            count = 1;
        }
        return count;
    }

    /// <summary>
    /// Allocates _Count nodes through AllocateNodeBlock, passing null as the second argument; the
    /// allocator object is not used.
    /// </summary>
    internal static unsafe NativeTypes.IntTreeNodes._Node* AllocateNodes(NativeTypes.NodeAllocator* allocator, ulong _Count)
    {
        return AllocateNodeBlock(_Count, null);
    }

    internal static unsafe void ConstructPointer(NativeTypes.NodePointerAllocator* allocator, NativeTypes.IntTreeNodes._Node** _Ptr, NativeTypes.IntTreeNodes._Node** _Val)
    {
        PlacePointer(_Ptr, _Val);
    }

    /// <summary>
    /// Does nothing: the values held are plain ints and need no destruction.
    /// </summary>
    internal static unsafe void DestroyNodeValue(NativeTypes.IntTreeNodes._Node* _Ptr)
    {

    }

    internal static unsafe void DestroyPointerValue(NativeTypes.IntTreeNodes._Node** _Ptr)
    {

    }

    internal static unsafe NativeTypes.NodePointerAllocator* InitPointerAllocator(NativeTypes.NodePointerAllocator* allocator, NativeTypes.NodeAllocatorBase* other)
    {
        return allocator;
    }
    
    internal static unsafe NativeTypes.NodeAllocator* InitNodeAllocator(NativeTypes.NodeAllocator* allocator, NativeTypes.NodeAllocatorBase* other)
    {
        return allocator;
    }

    /// <summary>
    /// Obtains 8 bytes at _Ptr through AllocatePlaced and, when that returns non-null, copies the
    /// node pointer stored at _Val into them as a 64-bit value.
    /// </summary>
    internal static unsafe void PlacePointer(NativeTypes.IntTreeNodes._Node** _Ptr, NativeTypes.IntTreeNodes._Node** _Val)
    {
        NativeTypes.IntTreeNodes._Node** placed;
        NativeTypes.IntTreeNodes._Node** result;
        void* memory;

        memory = _Ptr;
        placed = (NativeTypes.IntTreeNodes._Node**)AllocatePlaced(8, memory);
        if (placed != null)
        {
            *(long*)placed = *(long*)_Val;
            result = placed;
        }
        else
        {
            result = null;
        }
    }

    internal static unsafe NativeTypes.AllocatorRef* InitAllocatorRef(NativeTypes.AllocatorRef* allocator, NativeTypes.NodeAllocatorBase* other)
    {
        return allocator;
    }

    /// <summary>
    /// Swaps the bytes at two addresses, skipping the work when both addresses are the same.
    /// </summary>
    internal static unsafe void SwapChars(sbyte* _Left, sbyte* _Right)
    {
        sbyte temp;

        if ((nint)_Left != (nint)_Right)
        {
            temp = *_Left;
            *_Left = *_Right;
            *_Right = temp;
        }
    }

    /// <summary>
    /// Returns the string's length capped at _MaxCount: strnlen stops at the first zero byte or
    /// after _MaxCount bytes, whichever comes first, so a missing terminator never makes it read
    /// past the cap. A null string counts as length 0.
    /// </summary>
    internal static unsafe ulong GetBoundedLength(sbyte* _Str, ulong _MaxCount)
    {
        ulong result;
        ulong length;


        if (_Str != null)
        {
            length = (ulong)strnlen(_Str, _MaxCount);
        }
        else
        {
            length = 0;
        }
        result = length;

        return result;
    }

    internal static unsafe void DeleteShellObject(BaseShellObject* @object)
    {
        delete(@object);
    }

    internal static unsafe void DeleteTINObject(BaseTINObject* @object)
    {
        delete(@object);
    }

    /// <summary>
    /// Same dispose-then-optionally-delete shape as DestroyIntSet; the square-bin index and both
    /// coordinate-system helpers below follow it too.
    /// </summary>
    internal static unsafe void* DestroyObjectList(NativeTypes.ObjectList* list, uint flags)
    {
        DisposeObjectList(list);
        if ((flags & 1) != 0)
        {
            delete(list);
        }
        return list;
    }

    internal static unsafe void* DestroySquareBinIndex(ACSquareBinIndex* index, uint flags)
    {
        DisposeSquareBinIndex(index);
        if ((flags & 1) != 0)
        {
            delete(index);
        }
        return index;
    }

    internal static unsafe void* DestroyGeoCoorSys(GeoCoorSys* coorSys, uint flags)
    {
        DisposeGeoCoorSys(coorSys);
        if ((flags & 1) != 0)
        {
            delete(coorSys);
        }
        return coorSys;
    }
    internal static unsafe void* DestroyPrjCoorSys(PrjCoorSys* coorSys, uint flags)
    {
        DisposePrjCoorSys(coorSys);
        if ((flags & 1) != 0)
        {
            delete(coorSys);
        }
        return coorSys;
    }

    /// <summary>
    /// The collection's first 8 bytes hold its ObjectList pointer. When that pointer is nonzero,
    /// the list is cleared, destroyed and deleted (flags 1), and the slot is reset to 0, so a
    /// second call does nothing. A zero slot makes the whole call a no-op.
    /// </summary>
    internal static unsafe void ReleaseCollection(ACObjectCollection* collection)
    {

        if (*(long*)collection != 0)
        {
            ClearObjectList(*(NativeTypes.ObjectList**)collection);
            NativeTypes.ObjectList* list = *(NativeTypes.ObjectList**)collection;
            void* released;
            if (list != null)
            {
                released = DestroyObjectList(list, 1);
            }
            else
            {
                released = null;
            }
            *(long*)collection = 0;
        }
    }

    /// <summary>
    /// Forwards the search allocator to FreeBlockAllocator.
    /// </summary>
    internal static unsafe void FreeSearch(NativeTypes.BlockAllocator** search)
    {
        FreeBlockAllocator(search);
    }
    
    /// <summary>
    /// Bounds-checked access: a negative or too-large index returns null instead of reaching
    /// GetObjectListItem. For example, with 3 objects, index 3 returns null and index 2 returns the
    /// last one. The list is reached through the pointer in the collection's first 8 bytes.
    /// </summary>
    internal static unsafe BaseObject* GetObjectAt(ACObjectCollection* collection, int index)
    {
        if (index < 0 || index >= (int)GetObjectListSize(*(NativeTypes.ObjectList**)collection))
            return null;
        return *GetObjectListItem(*(NativeTypes.ObjectList**)collection, (ulong)index);
    }

    /// <summary>
    /// Size of the list behind the collection's first 8 bytes, cast to int.
    /// </summary>
    internal static unsafe int GetCollectionSize(ACObjectCollection* collection)
    {
        return (int)GetObjectListSize(*(NativeTypes.ObjectList**)collection);
    }

    /// <summary>
    /// Accepts null and does nothing then; otherwise it disposes and deletes the collection with
    /// flags 1.
    /// </summary>
    internal static unsafe void FreeCollection(ACObjectCollection* col)
    {
        ACObjectCollection* collection;

        collection = col;
        if (collection != null)
        {
            DestroyCollection(collection, 1);
        }
    }

    internal static unsafe void* DestroyCollection(ACObjectCollection* collection, uint flags)
    {
        DisposeCollection(collection);
        if ((flags & 1) != 0)
        {
            delete(collection);
        }
        return collection;
    }

    /// <summary>
    /// Reinterprets the list as its collection vector, disposes it, and returns the same pointer.
    /// </summary>
    internal static unsafe ACCollectionList* DisposeCollectionList(ACCollectionList* list)
    {
        DisposeCollectionVector((NativeTypes.CollectionVector*)list);
        return list;
    }

    /// <summary>
    /// Same bounds check as GetObjectAt, applied to the collection vector.
    /// </summary>
    internal static unsafe ACObjectCollection* GetCollectionAt(ACCollectionList* list, int index)
    {
        if (index < 0 || index >= (int)GetCollectionVectorSize((NativeTypes.CollectionVector*)list))
            return null;
        return *GetCollectionVectorItem((NativeTypes.CollectionVector*)list, (ulong)index);
    }

    internal static unsafe int GetListSize(ACCollectionList* list)
    {
        return (int)GetCollectionVectorSize((NativeTypes.CollectionVector*)list);
    }

    /// <summary>
    /// Frees each collection with FreeCollectionItem before clearing the vector, while the pointers
    /// are still reachable; clearing first would lose them.
    /// </summary>
    internal static unsafe void ClearCollections(ACCollectionList* list)
    {
        int index;

        index = 0;

        // The size is read again on every pass, so FreeCollectionItem must not change the vector's
        // length.
        while (index < (int)GetCollectionVectorSize((NativeTypes.CollectionVector*)list))
        {
            FreeCollectionItem(*GetCollectionVectorItem((NativeTypes.CollectionVector*)list, (ulong)index));
            ++index;
        }
        ClearCollectionVector((NativeTypes.CollectionVector*)list);
    }



    internal static unsafe void ReleaseSlot(NativeTypes.Block24Slot37* slot)
    {
        ReleaseSlotBase((NativeTypes.SlotBase*)slot);
    }

    internal static unsafe NativeTypes.CollectionAllocator* InitCollectionAllocator(NativeTypes.CollectionAllocator* allocator)
    {
        return allocator;
    }

    /// <summary>
    /// Moves the iterator by _Off through AdvanceIteratorCore and returns the same pointer.
    /// </summary>
    internal static unsafe NativeTypes.NativeBlock29* AdvanceBlock(NativeTypes.NativeBlock29* block, long _Off)
    {
        AdvanceIteratorCore((NativeTypes.IteratorCore*)block, _Off);
        return block;
    }

    internal static unsafe NativeTypes.ObjectPointerAllocator* InitObjectAllocator(NativeTypes.ObjectPointerAllocator* allocator)
    {
        return allocator;
    }

    [SpecialName]
    internal static unsafe NativeTypes.ObjectPointerAllocator* InitObjectAllocator(NativeTypes.ObjectPointerAllocator* allocator, NativeTypes.ObjectPointerAllocator* other)
    {
        return allocator;
    }

    /// <summary>
    /// Frees the pointer block with delete; the count argument is not used.
    /// </summary>
    internal static unsafe void DeallocateObjects(NativeTypes.ObjectPointerAllocator* allocator, BaseObject** _Ptr, ulong __unnamed001)
    {
        delete(_Ptr);
    }

    /// <summary>
    /// Allocates _Count object pointers through AllocateObjectBlock with null as the second
    /// argument.
    /// </summary>
    internal static unsafe BaseObject** AllocateObjects(NativeTypes.ObjectPointerAllocator* allocator, ulong _Count)
    {
        return AllocateObjectBlock(_Count, null);
    }

    /// <summary>
    /// Initialises the iterator at _Ptr within _Pvector through its base structure and returns it.
    /// </summary>
    internal static unsafe NativeTypes.NativeBlock39* InitObjectIterator(NativeTypes.NativeBlock39* iterator, BaseObject** _Ptr, NativeTypes._Container_base_aux* _Pvector)
    {
        InitObjectIteratorBase((NativeTypes.ObjectIteratorBase*)iterator, _Ptr, _Pvector);
        return iterator;
    }

    /// <summary>
    /// Moves the iterator by _Off and returns the same pointer.
    /// </summary>
    internal static unsafe NativeTypes.NativeBlock39* AdvanceObjectIterator(NativeTypes.NativeBlock39* iterator, long _Off)
    {
        NativeTypes.NativeBlock39* result;

        AdvanceObjectIteratorBase((NativeTypes.ObjectIteratorBase*)iterator, _Off);
        result = iterator;
        return result;
    }

    internal static unsafe ulong MaxObjectCount(NativeTypes.ObjectPointerAllocator* allocator)
    {
        ulong limit;
        ulong count;

        limit = 2305843009213693951;

        if (0 < limit)
        {
            count = limit;
        }
        else
        {
            count = 1;
        }

        return count;
    }

    /// <summary>
    /// Negation of ObjectIteratorsEqual.
    /// </summary>
    internal static unsafe bool ObjectIteratorsDiffer(NativeTypes.ObjectIteratorBase* iterator, NativeTypes.ObjectIteratorBase* _Right)
    {
        bool differs; 

        if (ObjectIteratorsEqual(iterator, _Right))
        {
            differs = false;
        }
        else
        {
            differs = true;
        }
        return differs;
    }

    /// <summary>
    /// Release goes down to ClearIteratorBase on the same address, as ReleaseIteratorHolder does.
    /// </summary>
    internal static unsafe NativeTypes.IteratorWrapper* ReleaseIteratorWrapper(NativeTypes.IteratorWrapper* wrapper)
    {
        ReleaseLongValue24((NativeTypes.LongValue24*)wrapper);
        return wrapper;
    }

    internal static unsafe NativeTypes.LongValue24* ReleaseLongValue24(NativeTypes.LongValue24* value)
    {
        ClearIteratorBase((NativeTypes._Iterator_base_aux*)value);
        return value;
    }

    internal static unsafe NativeTypes.AllocatorRef* InitAllocatorRefFromObjects(NativeTypes.AllocatorRef* allocator, NativeTypes.ObjectPointerAllocator* other)
    {
        return allocator;
    }

    /// <summary>
    /// Supplies a default tag so the call reaches the tagged overload, which simply dereferences
    /// the iterator to its raw pointer.
    /// </summary>
    internal static unsafe BaseObject** UncheckedObjects(BaseObject*** _It)
    {
        NativeTypes._Unchanged_checked_iterator_base_type_tag tag;

        tag = default(NativeTypes._Unchanged_checked_iterator_base_type_tag);
        return UncheckedObjects(_It, tag);
    }

    /// <summary>
    /// Tag helpers like this one return the category they were given, or a default tag, without
    /// looking at the range.
    /// </summary>
    internal static unsafe NativeTypes.random_access_iterator_tag* GetRangeCategory(NativeTypes.random_access_iterator_tag* category, BaseObject*** first, BaseObject*** last)
    {
        return category;
    }

    internal static unsafe NativeTypes._Scalar_ptr_iterator_tag GetPointerCategory(BaseObject*** first, BaseObject*** last)
    {
        return default(NativeTypes._Scalar_ptr_iterator_tag);
    }

    /// <summary>
    /// The allocator and tag parameters only select this overload; the work is done by
    /// FillCollectionPointers with the first slot, count and value.
    /// </summary>
    internal static unsafe void FillCollections(ACObjectCollection** _First, ulong _Count, ACObjectCollection** _Val, NativeTypes.CollectionAllocator* __unnamed003, NativeTypes._Scalar_ptr_iterator_tag __unnamed004, NativeTypes._Range_checked_iterator_tag __unnamed005)
    {
        FillCollectionPointers(_First, _Count, _Val);
    }

    /// <summary>
    /// Does nothing for a range of raw object pointers; the objects they point to are not freed
    /// here.
    /// </summary>
    internal static unsafe void DestroyObjectRange(BaseObject** _First, BaseObject** _Last, NativeTypes.ObjectPointerAllocator* _Al, NativeTypes._Scalar_ptr_iterator_tag __unnamed003)
    {
    }

    /// <summary>
    /// The allocator and tag parameters only select this overload; the work is done by
    /// FillObjectPointers.
    /// </summary>
    internal static unsafe void FillObjects(BaseObject** _First, ulong _Count, BaseObject** _Val, NativeTypes.ObjectPointerAllocator* __unnamed003, NativeTypes._Scalar_ptr_iterator_tag __unnamed004, NativeTypes._Range_checked_iterator_tag __unnamed005)
    {
        FillObjectPointers(_First, _Count, _Val);
    }

    /// <summary>
    /// Returns a new default move tag; the pointer argument is not read.
    /// </summary>
    internal static unsafe NativeTypes._Undefined_move_tag GetCollectionMoveTag(ACObjectCollection*** pointer)
    {
        NativeTypes._Undefined_move_tag tag;
        NativeTypes._Undefined_move_tag result;

        tag = new NativeTypes._Undefined_move_tag();
        result = tag;

        return result;
    }

    internal static unsafe NativeTypes._Undefined_move_tag GetObjectMoveTag(BaseObject*** pointer)
    {
        NativeTypes._Undefined_move_tag tag;
        NativeTypes._Undefined_move_tag result;

        tag = new NativeTypes._Undefined_move_tag();
        result = tag;

        return result;
    }

    /// <summary>
    /// Passes a default tag to the checked overload, which returns the raw pointer from
    /// GetObjectIteratorPointer.
    /// </summary>
    internal static unsafe BaseObject** UnwrapObjectIterator(NativeTypes.NativeBlock39* _It)
    {
        BaseObject** pointer;
        NativeTypes._Different_checked_iterator_base_type_tag tag;
        BaseObject** result;

        tag = default(NativeTypes._Different_checked_iterator_base_type_tag);
        pointer = UnwrapObjectIteratorChecked(_It, tag);
        result = pointer;

        return result;
    }

    /// <summary>
    /// Returns the destination end reported by MoveObjectPointers; the tag parameters only select
    /// this overload.
    /// </summary>
    internal static unsafe BaseObject** MoveObjects(BaseObject** _First, BaseObject** _Last, BaseObject** _Dest, NativeTypes.ObjectPointerAllocator* _Al, NativeTypes._Undefined_move_tag __unnamed004, NativeTypes._Range_checked_iterator_tag __unnamed005)
    {
        BaseObject** end;
        BaseObject** result;

        end = MoveObjectPointers(_First, _Last, _Dest, _Al);
        result = end;

        return result;
    }

    internal static unsafe BaseObject** UncheckedObjects(BaseObject*** _It, NativeTypes._Unchanged_checked_iterator_base_type_tag __unnamed001)
    {
        return *_It;
    }

    /// <summary>
    /// Same as MoveObjects, for collection pointers through MoveCollectionPointers.
    /// </summary>
    internal static unsafe ACObjectCollection** MoveCollections(ACObjectCollection** _First, ACObjectCollection** _Last, ACObjectCollection** _Dest, NativeTypes.CollectionAllocator* _Al, NativeTypes._Undefined_move_tag __unnamed004, NativeTypes._Range_checked_iterator_tag __unnamed005)
    {
        ACObjectCollection** end;
        ACObjectCollection** result;

        end = MoveCollectionPointers(_First, _Last, _Dest, _Al);
        result = end;

        return result;
    }

    internal static unsafe BaseObject** UnwrapObjectIteratorChecked(NativeTypes.NativeBlock39* _It, NativeTypes._Different_checked_iterator_base_type_tag __unnamed001)
    {
        return GetObjectIteratorPointer(_It);
    }

    internal static unsafe NativeTypes.random_access_iterator_tag* GetCollectionCategory(NativeTypes.random_access_iterator_tag* category, ACObjectCollection*** pointer)
    {
        return category;
    }

    internal static unsafe NativeTypes.random_access_iterator_tag* GetObjectCategory(NativeTypes.random_access_iterator_tag* category, BaseObject*** pointer)
    {
        NativeTypes.random_access_iterator_tag* result;

        result = category;
        return result;
    }

    internal static unsafe ulong MaxCollectionCount(NativeTypes.CollectionAllocator* allocator)
    {
        ulong limit;
        ulong count;

        limit = 2305843009213693951;

        if (0 < limit)
        {
            count = limit;
        }
        else
        {
            count = 1;
        }

        return count;
    }

    /// <summary>
    /// Allocates _Count collection pointers through AllocateCollectionBlock with null as the second
    /// argument.
    /// </summary>
    internal static unsafe ACObjectCollection** AllocateCollections(NativeTypes.CollectionAllocator* allocator, ulong _Count)
    {
        return AllocateCollectionBlock(_Count, null);
    }


}
