/*
 * Thin native-layout helpers for a spatial feature store: most methods view a pointer as another
 * layout, forward it to a short-named routine, and return the first argument so calls can chain.
 * Foreach helpers treat an auto_any_base slot as an hm cursor and run the end test, increment and
 * dereference through arpc, arza and aryz. Size helpers turn a feature block's type code into a
 * byte count with GetTypeBaseSize, adding extra lengths when bjgf accepts the type. Destroy
 * helpers run a destructor-style call and free storage only when bit 0 of flags is set. Memory
 * copies and archive reads turn failures into MFC exceptions through AfxCrtErrorCheck and
 * ReadArchiveBytes.
 */
using App.NativeLayouts;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

internal partial class Module1
{
	internal static unsafe boost.@foreach.hq* NewForeachBlockArray(di** collection, int count)
	{
		boost.@foreach.hq* result = null;
		return result;
	}

	internal static unsafe boost.mpl.hs* GetForeachBlockEnd(boost.@foreach.hq* block)
	{
		return null;
	}

	internal static unsafe boost.@foreach.ht* NewForeachTypeArray(di** collection, int count)
	{
		boost.@foreach.ht* result = null;
		return result;
	}

	internal static unsafe boost.mpl.hu* MakeForeachPairA(boost.mpl.hs* first, boost.@foreach.ht* second)
	{
		return null;
	}

	internal static unsafe boost.mpl.hv* MakeForeachPairB(boost.mpl.hp* first, boost.mpl.hu* second)
	{
		return null;
	}

	internal static unsafe boost.hx* GetForeachIterator(di* collection)
	{
		return null;
	}

	internal static unsafe boost.foreach_detail_.hy* MakeForeachCursor(di* collection, boost.mpl.gu* tag)
	{
		return null;
	}

	/// <summary>
	/// Compares the two cursors with arpc after viewing both auto_any_base slots as hm cursors. The
	/// type argument only selects this overload and is not read.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsForeachAtEnd(boost.foreach_detail_.auto_any_base* cur, boost.foreach_detail_.auto_any_base* end, boost.foreach_detail_.hy* type)
	{
		return arpc((br*)CastToCursor(cur), (br*)CastToCursor(end));
	}

	/// <summary>
	/// Advances through the same hm view that IsForeachAtEnd and ForeachDereference use, so all
	/// three act on one cursor slot.
	/// </summary>
	internal static unsafe void ForeachIncrement(boost.foreach_detail_.auto_any_base* cur, boost.foreach_detail_.hy* type)
	{
		AdvanceForeachCursor(CastToCursor(cur));
	}

	internal static unsafe ATL.dh* ForeachDereference(boost.foreach_detail_.auto_any_base* cur, boost.foreach_detail_.hy* type)
	{
		return GetForeachValue(CastToCursor(cur));
	}

	internal static unsafe ATL.dh* GetForeachValue(hm* cursor)
	{
		return aryz((br*)cursor);
	}

	internal static unsafe hm* AdvanceForeachCursor(hm* cursor)
	{
		arza((br*)cursor);
		return cursor;
	}

	/// <summary>
	/// Copies exactly 8 bytes from t into the cursor, so the cursor ends up holding the same first
	/// pointer as *t.
	/// </summary>
	internal static unsafe boost.foreach_detail_.hw* AssignForeachCursor(boost.foreach_detail_.hw* cursor, di** t)
	{
		*(long*)cursor = *(long*)t;
		return cursor;
	}

	internal static unsafe di* CloneIteratorValue(di* v)
	{
		return CopyIteratorAt(v, 0);
	}

	internal static unsafe di** CastToIteratorArray(boost.foreach_detail_.auto_any_base* any)
	{
		return (di**)any;
	}

	internal static unsafe di* CopyIteratorValue(di* t)
	{
		return t;
	}

	/// <summary>
	/// Insertion goes through AddItemToList, which calls arpk with the item first and the cursor
	/// second. EraseAtIterator mirrors this with arpe.
	/// </summary>
	internal static unsafe hm* InsertAtIterator(hm* cursor, di* r)
	{
		AddItemToList(cursor, r);
		return cursor;
	}

	internal static unsafe hm* EraseAtIterator(hm* cursor, di* r)
	{
		RemoveItemFromList(cursor, r);
		return cursor;
	}

	internal static unsafe hm* CastToCursor(boost.foreach_detail_.auto_any_base* any)
	{
		return (hm*)any;
	}

	/// <summary>
	/// CopyRangeChecked ignores its move tag, so only the tag's type matters here, not its
	/// contents.
	/// </summary>
	internal static unsafe _Undefined_move_tag GetUndefinedMoveTag(ATL.dh** iterator)
	{
		_Undefined_move_tag tag;
		_Undefined_move_tag unused;
		tag = unused;
		return tag;
	}

	/// <summary>
	/// The index is ignored, so CloneIteratorValue returns the same pointer it was given.
	/// </summary>
	internal static unsafe di* CopyIteratorAt(di* v, int index)
	{
		return v;
	}

	internal static unsafe hm* AddItemToList(hm* cursor, di* item)
	{
		arpk(item, cursor);
		return cursor;
	}

	internal static unsafe hm* RemoveItemFromList(hm* cursor, di* item)
	{
		arpe(item, cursor);
		return cursor;
	}

	/// <summary>
	/// Only the range and the allocator reach arzt; the move and checked tags just select this
	/// overload.
	/// </summary>
	internal static unsafe ATL.dh* CopyRangeChecked(ATL.dh* _First, ATL.dh* _Last, ATL.dh* _Dest, hj* _Al, _Undefined_move_tag moveTag, _Range_checked_iterator_tag checkedTag)
	{
		return arzt(_First, _Last, _Dest, _Al);
	}

	internal static unsafe random_access_iterator_tag* PassRandomAccessTag(random_access_iterator_tag* tag, ATL.dh** first, ATL.dh** last)
	{
		return tag;
	}

	internal static unsafe ATL.dh* UncheckedIteratorValue(ATL.dh** _It, _Unchanged_checked_iterator_base_type_tag baseTag)
	{
		return *_It;
	}

	/// <summary>
	/// Passes a base tag to UncheckedIteratorValue, which ignores it and returns *_It. The result
	/// is therefore the pointer stored at _It.
	/// </summary>
	internal static unsafe ATL.dh* IteratorValue(ATL.dh** _It)
	{
		ATL.dh* value;
		_Unchanged_checked_iterator_base_type_tag baseTag;
		value = UncheckedIteratorValue(_It, baseTag);
		return value;
	}

	/// <summary>
	/// Hands the element pointer and its owning container to arpj through the br view of the
	/// cursor, then returns the same cursor for chaining.
	/// </summary>
	internal static unsafe hm* AddToContainer(hm* cursor, ATL.dh* _Ptr, _Container_base_aux* _Pvector)
	{
		arpj((br*)cursor, _Ptr, _Pvector);
		return cursor;
	}

	internal static unsafe AllocatorRebinder* PassAllocatorRef(AllocatorRebinder* rebinder, hj* allocator)
	{
		return rebinder;
	}

	[SpecialName]
	internal static unsafe hj* AssignAllocator(hj* target, hj* source)
	{
		return target;
	}

	/// <summary>
	/// The allocator is not read. Because the constant is positive, the first branch is always
	/// taken and 2305843009213693951 is always returned.
	/// </summary>
	internal static unsafe ulong GetAllocatorMaxSize(hj* allocator)
	{
		ulong maxCount = 2305843009213693951uL;
		ulong size;
		if (0uL < maxCount)
		{
			size = maxCount;
		}
		else
		{
			size = 1uL;
		}
		return size;
	}

	/// <summary>
	/// asao gets the element count and a null second argument; the allocator parameter is not
	/// forwarded.
	/// </summary>
	internal static unsafe ATL.dh* AllocateElements(hj* allocator, ulong _Count)
	{
		return asao(_Count, null);
	}

	internal static unsafe void ConstructElement(hj* allocator, ATL.dh* _Ptr, ATL.dh* _Val)
	{
		asar(_Ptr, _Val);
	}

	internal static unsafe _Nonscalar_ptr_iterator_tag GetNonscalarIteratorTag(br* iterator, ATL.dh** pointer)
	{
		_Nonscalar_ptr_iterator_tag tag;
		_Nonscalar_ptr_iterator_tag unused;
		tag = unused;
		return tag;
	}

	internal static unsafe void ResetIterableBase(TwentyFourByteRecord01* record)
	{
		asax((ii*)record);
	}

	/// <summary>
	/// Runs bjfb on the element first, then frees its storage with delete only when bit 0 of flags
	/// is set. For example, flags 1 destroys and frees, while flags 0 only destroys. The pointer is
	/// returned either way, so after a free it must not be dereferenced.
	/// </summary>
	internal static unsafe void* DestroyAndFree(ATL.dh* element, uint flags)
	{
		bjfb(element);
		if ((flags & 1u) != 0)
		{
			delete((void*)element);
		}
		return (void*)element;
	}

	/// <summary>
	/// Passes flags 0, so only bjfb runs and the storage is not released; DeallocateElement reaches
	/// this same path.
	/// </summary>
	internal static unsafe void FreeElement(ATL.dh* _Ptr)
	{
		DestroyAndFree(_Ptr, 0u);
	}

	internal static unsafe void DeallocateElement(hj* allocator, ATL.dh* _Ptr)
	{
		FreeElement(_Ptr);
	}

	internal static unsafe _Nonscalar_ptr_iterator_tag GetNonscalarPtrTag(ATL.dh** first, ATL.dh** last)
	{
		_Nonscalar_ptr_iterator_tag tag;
		_Nonscalar_ptr_iterator_tag unused;
		tag = unused;
		return tag;
	}

	/// <summary>
	/// Releases the whole block with a single delete; count and allocator are not used.
	/// </summary>
	internal static unsafe void DeallocateBlock(hj* allocator, ATL.dh* _Ptr, ulong count)
	{
		delete((void*)_Ptr);
	}

	internal static unsafe jo* PassBlockAllocator(jo* allocator)
	{
		return allocator;
	}

	/// <summary>
	/// Moves the iterator by _Off positions via ascy on its bs view and returns the same record,
	/// now changed in place.
	/// </summary>
	internal static unsafe SixteenByteRecord15* OffsetIterator(SixteenByteRecord15* iterator, long _Off)
	{
		ascy((bs*)iterator, _Off);
		return iterator;
	}

	/// <summary>
	/// asdi receives the start, the count and the value pointer; the allocator and the tags only
	/// choose this overload.
	/// </summary>
	internal static unsafe void FillBlockRange(PriveRo.Syvotro.Core.SpatialAPI.BaseBlock** _First, ulong _Count, PriveRo.Syvotro.Core.SpatialAPI.BaseBlock** _Val, jo* allocator, _Scalar_ptr_iterator_tag scalarTag, _Range_checked_iterator_tag checkedTag)
	{
		asdi(_First, _Count, _Val);
	}

	internal static unsafe _Undefined_move_tag GetBlockMoveTag(PriveRo.Syvotro.Core.SpatialAPI.BaseBlock*** iterator)
	{
		_Undefined_move_tag tag;
		_Undefined_move_tag unused;
		tag = unused;
		return tag;
	}

	/// <summary>
	/// Same shape as CopyRangeChecked but for BaseBlock pointer arrays, forwarding to asdo along
	/// with the allocator.
	/// </summary>
	internal static unsafe PriveRo.Syvotro.Core.SpatialAPI.BaseBlock** CopyBlockRange(PriveRo.Syvotro.Core.SpatialAPI.BaseBlock** _First, PriveRo.Syvotro.Core.SpatialAPI.BaseBlock** _Last, PriveRo.Syvotro.Core.SpatialAPI.BaseBlock** _Dest, jo* _Al, _Undefined_move_tag moveTag, _Range_checked_iterator_tag checkedTag)
	{
		return asdo(_First, _Last, _Dest, _Al);
	}

	internal static unsafe random_access_iterator_tag* PassBlockIteratorTag(random_access_iterator_tag* tag, PriveRo.Syvotro.Core.SpatialAPI.BaseBlock*** iterator)
	{
		return tag;
	}

	/// <summary>
	/// Mirrors GetAllocatorMaxSize, returning the same constant for the BaseBlock pointer
	/// allocator.
	/// </summary>
	internal static unsafe ulong GetBlockMaxSize(jo* allocator)
	{
		ulong maxCount = 2305843009213693951uL;
		ulong size;
		if (0uL < maxCount)
		{
			size = maxCount;
		}
		else
		{
			size = 1uL;
		}
		return size;
	}

	internal static unsafe PriveRo.Syvotro.Core.SpatialAPI.BaseBlock** AllocateBlocks(jo* allocator, ulong _Count)
	{
		return asdt(_Count, null);
	}

	internal static unsafe AllocatorRebinder* PassBlockAllocatorRef(AllocatorRebinder* rebinder, jo* allocator)
	{
		return rebinder;
	}

	[SpecialName]
	internal static unsafe jo* AssignBlockAllocator(jo* target, jo* source)
	{
		return target;
	}

	/// <summary>
	/// Returns the negation of asea, so asea acts as the equality test for the two iterators.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsNotEqual(bs* iterator, bs* _Right)
	{
		int notEqual;
		if (!asea(iterator, _Right))
		{
			notEqual = 1;
		}
		else
		{
			notEqual = 0;
		}
		return notEqual != 0;
	}

	internal static unsafe random_access_iterator_tag* PassBlockRangeTag(random_access_iterator_tag* tag, PriveRo.Syvotro.Core.SpatialAPI.BaseBlock*** first, PriveRo.Syvotro.Core.SpatialAPI.BaseBlock*** last)
	{
		return tag;
	}

	internal static unsafe PriveRo.Syvotro.Core.SpatialAPI.BaseBlock** UncheckedBlockValue(PriveRo.Syvotro.Core.SpatialAPI.BaseBlock*** _It, _Unchanged_checked_iterator_base_type_tag baseTag)
	{
		return *_It;
	}

	internal static unsafe PriveRo.Syvotro.Core.SpatialAPI.BaseBlock** BlockValue(PriveRo.Syvotro.Core.SpatialAPI.BaseBlock*** _It)
	{
		PriveRo.Syvotro.Core.SpatialAPI.BaseBlock** value;
		_Unchanged_checked_iterator_base_type_tag baseTag;
		value = UncheckedBlockValue(_It, baseTag);
		return value;
	}

	/// <summary>
	/// Resets by calling arpf on the shared _Iterator_base_aux view. ResetIteratorDerived,
	/// ResetTreeIterator and ResetIteratorHead all reach the same call.
	/// </summary>
	internal static unsafe WordBlock59* ResetIteratorBase(WordBlock59* iterator)
	{
		arpf((_Iterator_base_aux*)iterator);
		return iterator;
	}

	internal static unsafe ju* ResetIteratorDerived(ju* iterator)
	{
		ResetIteratorBase((WordBlock59*)iterator);
		return iterator;
	}

	/// <summary>
	/// Like AddToContainer but for BaseBlock pointers, forwarding to asek.
	/// </summary>
	internal static unsafe SixteenByteRecord15* AddBlockToContainer(SixteenByteRecord15* iterator, PriveRo.Syvotro.Core.SpatialAPI.BaseBlock** _Ptr, _Container_base_aux* _Pvector)
	{
		asek((bs*)iterator, _Ptr, _Pvector);
		return iterator;
	}

	/// <summary>
	/// Same destroy-then-maybe-free contract as DestroyAndFree, with asbm as the destroy step.
	/// </summary>
	internal static unsafe void* DestroyBlockAndFree(PriveRo.Syvotro.Core.SpatialAPI.BaseBlock* block, uint flags)
	{
		asbm(block);
		if ((flags & 1u) != 0)
		{
			delete((void*)block);
		}
		return (void*)block;
	}

	internal static unsafe void ResetSequence(TwentyFourByteRecord14* sequence)
	{
		aseq((jr*)sequence);
	}

	internal static unsafe void FillBlockRangeScalar(PriveRo.Syvotro.Core.SpatialAPI.BaseBlock** _First, PriveRo.Syvotro.Core.SpatialAPI.BaseBlock** _Last, jo* _Al, _Scalar_ptr_iterator_tag scalarTag)
	{
	}

	internal static unsafe _Scalar_ptr_iterator_tag GetScalarBlockTag(PriveRo.Syvotro.Core.SpatialAPI.BaseBlock*** first, PriveRo.Syvotro.Core.SpatialAPI.BaseBlock*** last)
	{
		_Scalar_ptr_iterator_tag tag;
		_Scalar_ptr_iterator_tag unused;
		tag = unused;
		return tag;
	}

	internal static unsafe void DeallocateBlockArray(jo* allocator, PriveRo.Syvotro.Core.SpatialAPI.BaseBlock** _Ptr, ulong count)
	{
		delete((void*)_Ptr);
	}

	/// <summary>
	/// Returns the int that bheh reads from the block's bnsy/bnub chain. GetFeatureBlockPayload
	/// feeds this value to GetTypeBaseSize as a type code.
	/// </summary>
	internal static unsafe int GetFeatureBlockSize(PriveRo.Syvotro.Core.SpatialAPI.FeatureBlock* block)
	{
		return bheh(bnub(bnsy((PriveRo.Syvotro.Core.SpatialAPI.BaseBlock*)block)));
	}

	internal static unsafe uint GetFeatureBlockLength(PriveRo.Syvotro.Core.SpatialAPI.FeatureBlock* block)
	{
		return ashf(block);
	}

	/// <summary>
	/// Treats the value from GetFeatureBlockSize as a type code. The payload is the base size of
	/// that type, or 0 when the type is not recognised.
	/// </summary>
	internal static unsafe uint GetFeatureBlockPayload(PriveRo.Syvotro.Core.SpatialAPI.FeatureBlock* block)
	{
		return GetTypeBaseSize(GetFeatureBlockSize(block));
	}

	/// <summary>
	/// Returns 0 unless the type is 65538, 65539 or 65540 or bjgf accepts it. A recognised type
	/// gets the MapGeometryTypeToAlignment value plus 4, and bjgf types get 8 more. For example, if
	/// that value were 8 and bjgf were true, the size would be 8 + 4 + 8 = 20.
	/// </summary>
	internal static uint GetTypeBaseSize(int type)
	{
		uint size = 0u;
		bool hasSize;
		switch (type)
		{
		case 65538:
		case 65539:
		case 65540:
			hasSize = true;
			break;
		default:
			hasSize = bjgf(type);
			break;
		}
		if (hasSize)
		{
			// The addition is done in long before the result is narrowed back to uint.
			size = (uint)((long)MapGeometryTypeToAlignment(type) + 4L);
			if (bjgf(type))
			{
				size += 8;
			}
		}
		return size;
	}

	/// <summary>
	/// Reads the same map pointer as GetFeatureBlockSize. The result is therefore GetTypeBaseSize
	/// of the block's type code, plus the axvg length when bjgf accepts that code.
	/// </summary>
	internal static unsafe uint GetFeatureBlockMapSize(PriveRo.Syvotro.Core.SpatialAPI.FeatureBlock* block)
	{
		return GetFeatureMapSize((PriveRo.Syvotro.Core.SpatialAPI.FeatureMap*)bnub(bnsy((PriveRo.Syvotro.Core.SpatialAPI.BaseBlock*)block)));
	}

	/// <summary>
	/// Adds bjgc(type) only on top of a nonzero base size for bjgf types; unrecognised types stay
	/// at 0.
	/// </summary>
	internal static uint GetTypeTotalSize(int type)
	{
		uint size = GetTypeBaseSize(type);
		if (size > 0u && bjgf(type))
		{
			size += bjgc(type);
		}
		return size;
	}

	/// <summary>
	/// Same rule as GetTypeTotalSize, except the extra length comes from the map itself via axvg
	/// rather than from bjgc on the type.
	/// </summary>
	internal static unsafe uint GetFeatureMapSize(PriveRo.Syvotro.Core.SpatialAPI.FeatureMap* map)
	{
		uint size = GetTypeBaseSize(bheh((PriveRo.Syvotro.Core.SpatialAPI.BaseMapDirectory*)map));
		if (size > 0u && bjgf(bheh((PriveRo.Syvotro.Core.SpatialAPI.BaseMapDirectory*)map)))
		{
			size += axvg((PriveRo.Syvotro.Core.SpatialAPI.MapDirectory*)map);
		}
		return size;
	}

	internal static unsafe void ClearIndexes(kj* indexes)
	{
		asjg(indexes, 0L, -1L);
	}

	/// <summary>
	/// GetIndexEntry and GetIndexEntryAlt take the same index and differ only in the routine they
	/// call: asiw versus asiv.
	/// </summary>
	internal static unsafe PriveRo.Syvotro.Core.SpatialAPI.BaseIndex** GetIndexEntry(kj* indexes, long nIndex)
	{
		return asiw(indexes, nIndex);
	}

	internal static unsafe PriveRo.Syvotro.Core.SpatialAPI.BaseIndex** GetIndexEntryAlt(kj* indexes, long nIndex)
	{
		return asiv(indexes, nIndex);
	}

	/// <summary>
	/// memmove_s copes with overlapping source and destination. Any nonzero return other than 80
	/// makes AfxCrtErrorCheck throw.
	/// </summary>
	internal static unsafe void CopyMemorySafe(void* _S1, ulong _S1max, void* _S2, ulong _N)
	{
		AfxCrtErrorCheck(memmove_s(_S1, _S1max, _S2, _N));
	}

	internal static unsafe CObject* PassObject(CObject* obj)
	{
		return obj;
	}

	/// <summary>
	/// Packs the block number into the high 32 bits and the object number into the low 32 bits;
	/// block 2 with object 5 gives 0x0000000200000005. If either part is uint.MaxValue the key is
	/// ulong.MaxValue. No accepted pair can produce that value, since it would need both parts to
	/// be uint.MaxValue.
	/// </summary>
	internal static ulong MakeObjectKey(uint iBlock, uint iObject)
	{
		ulong key;
		if (iBlock != uint.MaxValue && iObject != uint.MaxValue)
		{
			// The shift is done on long because a 32-bit shift by 32 would leave the block number
			// in place instead of moving it up.
			key = (ulong)((long)iBlock << 32) | iObject;
		}
		else
		{
			key = ulong.MaxValue;
		}
		return key;
	}

	internal static unsafe void DeleteMemory(void* p)
	{
		delete(p);
	}

	internal static unsafe void SerializeObject(CObject* obj, CArchive* ar)
	{
	}

	/// <summary>
	/// Returns the code unchanged only for 0 and 80. Code 12 throws a memory exception, and every
	/// other code, including 22 and 34, throws an invalid-argument exception.
	/// </summary>
	internal static int AfxCrtErrorCheck(int error)
	{
		int code = error;
		switch (code)
		{
		default:
			AfxThrowInvalidArgException();
			break;
		case 0:
		case 80:
			break;
		case 12:
			AfxThrowMemoryException();
			break;
		case 22:
		case 34:
			AfxThrowInvalidArgException();
			break;
		}
		return error;
	}

	/// <summary>
	/// Same checking as CopyMemorySafe, but uses memcpy_s, so source and destination must not
	/// overlap.
	/// </summary>
	internal static unsafe void CopyMemoryChecked(void* _S1, ulong _S1max, void* _S2, ulong _N)
	{
		AfxCrtErrorCheck(memcpy_s(_S1, _S1max, _S2, _N));
	}

	/// <summary>
	/// Any short read throws an archive exception with code 3, so a normal return means exactly
	/// nCount bytes were read into lpBuf.
	/// </summary>
	internal static unsafe void ReadArchiveBytes(CArchive* archive, void* lpBuf, uint nCount)
	{
		uint read = bjgl(archive, lpBuf, nCount);
		if (read != nCount)
		{
			AfxThrowArchiveException(3, null);
		}
	}

	internal static unsafe void AssertObject(CObject* obj)
	{
	}

	internal static unsafe void DumpObject(CObject* obj, CDumpContext* dc)
	{
	}

	internal static unsafe void ValidateObject(CObject* obj)
	{
	}

	/// <summary>
	/// Views the jagge as its BaseFeatureJagge and casts ascn's result to FeatureBlock.
	/// GetFeatureBlockAlt forwards here unchanged.
	/// </summary>
	internal static unsafe PriveRo.Syvotro.Core.SpatialAPI.FeatureBlock* GetFeatureBlock(PriveRo.Syvotro.Core.SpatialAPI.FeatureJagge* jagge, uint block)
	{
		return (PriveRo.Syvotro.Core.SpatialAPI.FeatureBlock*)ascn((PriveRo.Syvotro.Core.SpatialAPI.BaseFeatureJagge*)jagge, block);
	}

	internal static unsafe PriveRo.Syvotro.Core.SpatialAPI.FeatureBlock* GetFeatureBlockAlt(PriveRo.Syvotro.Core.SpatialAPI.FeatureJagge* jagge, uint block)
	{
		return GetFeatureBlock(jagge, block);
	}

	/// <summary>
	/// ascj is evaluated on the same jagge before asio runs. Its result becomes asio's second
	/// argument, next to the caller's flag.
	/// </summary>
	internal static unsafe PriveRo.Syvotro.Core.SpatialAPI.FeatureBlock* AddFeatureBlock(PriveRo.Syvotro.Core.SpatialAPI.FeatureJagge* jagge, [MarshalAs(UnmanagedType.U1)] bool newObjectsBlock)
	{
		return asio((PriveRo.Syvotro.Core.SpatialAPI.BaseFeatureJagge*)jagge, ascj((PriveRo.Syvotro.Core.SpatialAPI.BaseFeatureJagge*)jagge), newObjectsBlock);
	}

	/// <summary>
	/// Resolves the index through aski, passing ulong.MaxValue in both trailing arguments; that is
	/// the same value MakeObjectKey gives for a rejected pair. The result then goes to askk.
	/// </summary>
	internal static unsafe PriveRo.Syvotro.Core.SpatialAPI.BaseIndex* GetBaseIndex(PriveRo.Syvotro.Core.SpatialAPI.FeatureJagge* jagge, ulong index)
	{
		return askk(jagge, aski(jagge, index, ulong.MaxValue, ulong.MaxValue));
	}

	/// <summary>
	/// Uses the same aski lookup as GetBaseIndex, but askm builds the object and receives the two
	/// semantic flags.
	/// </summary>
	internal static unsafe PriveRo.Syvotro.Core.GISCore.BaseObject* GetBaseObject(PriveRo.Syvotro.Core.SpatialAPI.FeatureJagge* jagge, ulong index, [MarshalAs(UnmanagedType.U1)] bool withSemantic, [MarshalAs(UnmanagedType.U1)] bool withSemanticArrays)
	{
		return askm(jagge, aski(jagge, index, ulong.MaxValue, ulong.MaxValue), withSemantic, withSemanticArrays);
	}

	internal static unsafe void ClearFeatureList(mb* list)
	{
		asmv((lk*)list);
	}

	/// <summary>
	/// Same destroy-then-maybe-free contract as DestroyAndFree, using bjhb. DestroyInfoMapDir does
	/// the same with bjha.
	/// </summary>
	internal static unsafe void* DestroyInfoObject(PriveRo.Syvotro.Core.GISCore.InfoObject* info, uint flags)
	{
		bjhb(info);
		if ((flags & 1u) != 0)
		{
			delete((void*)info);
		}
		return (void*)info;
	}

	internal static unsafe void* DestroyInfoMapDir(PriveRo.Syvotro.Core.GISCore.InfoMapDir* directory, uint flags)
	{
		bjha(directory);
		if ((flags & 1u) != 0)
		{
			delete((void*)directory);
		}
		return (void*)directory;
	}

	/// <summary>
	/// Forwards the key and value to astw. FindFieldByKeyAlt does the same through astx and returns
	/// mh instead of mg.
	/// </summary>
	internal static unsafe mg* FindFieldByKey(PriveRo.Syvotro.Core.SpatialAPI.FeatureJagge* jagge, ushort fieldKey, ushort fieldValue)
	{
		return astw(jagge, fieldKey, fieldValue);
	}

	internal static unsafe mh* FindFieldByKeyAlt(PriveRo.Syvotro.Core.SpatialAPI.FeatureJagge* jagge, ushort fieldKey, ushort fieldValue)
	{
		return astx(jagge, fieldKey, fieldValue);
	}

	internal static unsafe void ClearObjectList(mj* list)
	{
		asnt((lm*)list);
	}

	/// <summary>
	/// True only when atqg returns 0 for the map.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsListEmpty(UnsignedKeyMap* map)
	{
		int empty;
		if (atqg(map) == 0uL)
		{
			empty = 1;
		}
		else
		{
			empty = 0;
		}
		return empty != 0;
	}

	/// <summary>
	/// The holder's first pointer-sized field stores the object, and GetObjectRef reads that field
	/// back. ResetObjectRef passes null to asmm rather than writing the field directly.
	/// </summary>
	internal static unsafe PriveRo.Syvotro.Core.GISCore.mn* SetObjectRef(PriveRo.Syvotro.Core.GISCore.mn* holder, PriveRo.Syvotro.Core.GISCore.BaseObject* p)
	{
		*(PriveRo.Syvotro.Core.GISCore.BaseObject**)holder = p;
		return holder;
	}

	internal static unsafe void ResetObjectRef(PriveRo.Syvotro.Core.GISCore.mn* holder)
	{
		asmm(holder, null);
	}

	internal static unsafe PriveRo.Syvotro.Core.GISCore.BaseObject* GetObjectRef(PriveRo.Syvotro.Core.GISCore.mn* holder)
	{
		return *(PriveRo.Syvotro.Core.GISCore.BaseObject**)holder;
	}

	/// <summary>
	/// Same holder pattern as SetObjectRef for an untyped pointer; ResetDataRef passes null to
	/// asop.
	/// </summary>
	internal static unsafe PriveRo.Syvotro.Core.GISCore.mo* SetDataRef(PriveRo.Syvotro.Core.GISCore.mo* holder, void* data)
	{
		*(void**)holder = data;
		return holder;
	}

	internal static unsafe void ResetDataRef(PriveRo.Syvotro.Core.GISCore.mo* holder)
	{
		asop(holder, null);
	}

	/// <summary>
	/// Fills the caller-supplied result from the node pointer stored at asox(list) and the owning
	/// list, then returns result.
	/// </summary>
	internal static unsafe lk.iterator* GetListBegin(lk* list, lk.iterator* result)
	{
		SetListIteratorNode(result, *asox(list), list);
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsListEmptyAlt(lk* list)
	{
		int empty;
		if (asot(list) == 0uL)
		{
			empty = 1;
		}
		else
		{
			empty = 0;
		}
		return empty != 0;
	}

	/// <summary>
	/// Same as GetListBegin but for mp: the node at aspe(map) and asne fill the const iterator.
	/// </summary>
	internal static unsafe mp.const_iterator* GetMapBegin(mp* map, mp.const_iterator* result)
	{
		asne(result, *aspe(map), map);
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsMapEmpty(mp* map)
	{
		int empty;
		if (asnc(map) == 0uL)
		{
			empty = 1;
		}
		else
		{
			empty = 0;
		}
		return empty != 0;
	}

	internal static unsafe mp.const_iterator* AdvanceMapIterator(mp.const_iterator* iterator)
	{
		aspg(iterator);
		return iterator;
	}

	/// <summary>
	/// Returns the negation of aspf, the same pattern as IsNotEqual; IsListIteratorNotEqual does
	/// this with aspi.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsMapIteratorNotEqual(mp.const_iterator* iterator, mp.const_iterator* _Right)
	{
		int notEqual;
		if (!aspf(iterator, _Right))
		{
			notEqual = 1;
		}
		else
		{
			notEqual = 0;
		}
		return notEqual != 0;
	}

	internal static unsafe mq* GetListNodeValue(lk.const_iterator* iterator)
	{
		return asph(iterator);
	}

	internal static unsafe lk.const_iterator* AdvanceListIterator(lk.const_iterator* iterator)
	{
		aspj(iterator);
		return iterator;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsListIteratorNotEqual(lk.const_iterator* iterator, lk.const_iterator* _Right)
	{
		int notEqual;
		if (!aspi(iterator, _Right))
		{
			notEqual = 1;
		}
		else
		{
			notEqual = 0;
		}
		return notEqual != 0;
	}

	/// <summary>
	/// Routes through AdvanceSetBase, which calls asqb on the set viewed as an UnsignedKeyMap const
	/// iterator.
	/// </summary>
	internal static unsafe mk* ClearSetNodes(mk* set)
	{
		AdvanceSetBase((mr*)set);
		return set;
	}

	/// <summary>
	/// Same holder pattern for ms: the data pointer lands in the first field, and ResetInfoRef
	/// passes null to aspr.
	/// </summary>
	internal static unsafe PriveRo.Syvotro.Core.GISCore.ms* SetInfoRef(PriveRo.Syvotro.Core.GISCore.ms* holder, void* data)
	{
		*(void**)holder = data;
		return holder;
	}

	internal static unsafe void ResetInfoRef(PriveRo.Syvotro.Core.GISCore.ms* holder)
	{
		aspr(holder, null);
	}

	/// <summary>
	/// Typed holder for an ACObjectCollection pointer. GetCollectionRef reads the same first field,
	/// and ResetCollectionRef passes null to asps.
	/// </summary>
	internal static unsafe PriveRo.Syvotro.Core.GISCore.mt* SetCollectionRef(PriveRo.Syvotro.Core.GISCore.mt* holder, PriveRo.Syvotro.Core.GISCore.ACObjectCollection* p)
	{
		*(PriveRo.Syvotro.Core.GISCore.ACObjectCollection**)holder = p;
		return holder;
	}

	internal static unsafe void ResetCollectionRef(PriveRo.Syvotro.Core.GISCore.mt* holder)
	{
		asps(holder, null);
	}

	internal static unsafe PriveRo.Syvotro.Core.GISCore.ACObjectCollection* GetCollectionRef(PriveRo.Syvotro.Core.GISCore.mt* holder)
	{
		return *(PriveRo.Syvotro.Core.GISCore.ACObjectCollection**)holder;
	}

	/// <summary>
	/// Each layer only reinterprets the pointer, going from mu to mx to na to nc, and ends in aspb
	/// on the nv view.
	/// </summary>
	internal static unsafe void ClearMapNodes(mu* map)
	{
		ClearTreeBase((mx*)map);
	}

	internal static unsafe mv* ResetMapHead(mv* head)
	{
		ResetTreeIterator((WordBlock39*)head);
		return head;
	}

	/// <summary>
	/// A parallel chain goes from mw to mz to nb to nd and ends in aspz on the oa view.
	/// </summary>
	internal static unsafe void ClearTreeNodes(mw* tree)
	{
		ClearTreeNodeBase((mz*)tree);
	}

	internal static unsafe void ClearTreeBase(mx* tree)
	{
		ClearTreeNodeLinks((na*)tree);
	}

	internal static unsafe WordBlock39* ResetTreeIterator(WordBlock39* iterator)
	{
		arpf((_Iterator_base_aux*)iterator);
		return iterator;
	}

	internal static unsafe void ClearTreeNodeBase(mz* tree)
	{
		ClearTreeNodeData((nb*)tree);
	}

	internal static unsafe void ClearTreeNodeLinks(na* tree)
	{
		ClearTreeNodeValue((nc*)tree);
	}

	internal static unsafe void ClearTreeNodeData(nb* tree)
	{
		ClearTreeNodeChildren((nd*)tree);
	}

	internal static unsafe void ClearTreeNodeValue(nc* tree)
	{
		aspb((nv*)tree);
	}

	internal static unsafe void ClearTreeNodeChildren(nd* tree)
	{
		aspz((oa*)tree);
	}

	/// <summary>
	/// Compares the pointed-to values, not the pointers: 3 and 7 gives true, and 7 and 7 gives
	/// false. The comparer is not read.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsLessUint(ck* comparer, uint* _Left, uint* _Right)
	{
		int less;
		if (*_Left < *_Right)
		{
			less = 1;
		}
		else
		{
			less = 0;
		}
		return less != 0;
	}

	internal static unsafe ne* PassTreeHead(ne* head)
	{
		return head;
	}

	internal static unsafe uint* GetTreeNodeValue(nk._Node* _Pnode)
	{
		return PassUintPtr(atqf(_Pnode));
	}

	/// <summary>
	/// Like GetListBegin, filling result with atrq from the node stored at atrs(set).
	/// </summary>
	internal static unsafe UnsignedKeyMap.const_iterator* GetSetBegin(UnsignedKeyMap* set, UnsignedKeyMap.const_iterator* result)
	{
		atrq(result, *atrs(set), set);
		return result;
	}

	internal static unsafe uint* PassUintPtr(uint* _Val)
	{
		return _Val;
	}

	/// <summary>
	/// Views the mutable iterator as a const iterator, so both kinds advance through asqb.
	/// </summary>
	internal static unsafe UnsignedKeyMap.iterator* AdvanceSetIterator(UnsignedKeyMap.iterator* iterator)
	{
		AdvanceSetConstIterator((UnsignedKeyMap.const_iterator*)iterator);
		return iterator;
	}

	internal static unsafe UnsignedKeyMap.const_iterator* AdvanceSetConstIterator(UnsignedKeyMap.const_iterator* iterator)
	{
		asqb(iterator);
		return iterator;
	}

	/// <summary>
	/// Gets the value via asqg and reinterprets it as uint* with GetMapValuePtr, so the node value
	/// must start with a uint.
	/// </summary>
	internal static unsafe uint* GetNodeValue(na._Node* _Pnode)
	{
		return GetMapValuePtr(asqg(_Pnode));
	}

	/// <summary>
	/// Looks up the node for the key with asqk and wraps it in result, with the list as owner.
	/// </summary>
	internal static unsafe lk.iterator* FindListIterator(lk* list, lk.iterator* result, uint* _Keyval)
	{
		SetListIteratorNode(result, asqk(list, _Keyval), list);
		return result;
	}

	internal static unsafe nn* PassNodeRef(nn* node)
	{
		return node;
	}

	internal static unsafe lk.iterator* SetListIteratorNode(lk.iterator* iterator, na._Node* _Pnode, lk* _Plist)
	{
		asqw((lk.const_iterator*)iterator, _Pnode, _Plist);
		return iterator;
	}

	internal static unsafe mq* GetListIteratorValue(lk.iterator* iterator)
	{
		return asph((lk.const_iterator*)iterator);
	}

	internal static unsafe mk* AppendSetItem(mk* set, UnsignedKeyMap.const_iterator _Right)
	{
		asqy((mr*)set, _Right);
		return set;
	}

	internal static unsafe mr* AdvanceSetBase(mr* set)
	{
		AdvanceSetConstIterator((UnsignedKeyMap.const_iterator*)set);
		return set;
	}

	/// <summary>
	/// Treats the node's first pointer-sized field as its link, so dereferencing the result yields
	/// the node it points to.
	/// </summary>
	internal static unsafe na._Node** GetNodeLinkPtr(na._Node* _Pnode)
	{
		return (na._Node**)_Pnode;
	}

	/// <summary>
	/// Follows the first-field link from node to node while asqc reports 0 for the linked node. It
	/// returns the last node before one whose asqc flag is nonzero. The start node must hold a
	/// valid link, because its target is read before any test.
	/// </summary>
	internal static unsafe na._Node* FindLeftmostNode(na._Node* _Pnode)
	{
		while (*asqc(*GetNodeLinkPtr(_Pnode)) == 0)
		{
			_Pnode = *GetNodeLinkPtr(_Pnode);
		}
		return _Pnode;
	}

	internal static unsafe uint* GetMapValuePtr(mq* _Val)
	{
		return (uint*)_Val;
	}

	[SpecialName]
	internal static unsafe nn* AssignNodeRef(nn* target, nn* source)
	{
		return target;
	}

	internal static unsafe void DeallocateNode(oc* allocator, na._Node* _Ptr, ulong count)
	{
		delete((void*)_Ptr);
	}

	internal static unsafe void FreeNode(oc* allocator, na._Node* _Ptr)
	{
		asuf(_Ptr);
	}

	internal static unsafe void FreeNodePtr(od* allocator, na._Node** _Ptr)
	{
		asug(_Ptr);
	}

	/// <summary>
	/// Same first-field link view for ListNodeStorage nodes; FindLeftmostTreeNode walks it using
	/// asqr instead of asqc.
	/// </summary>
	internal static unsafe ListNodeStorage._Node** GetTreeLinkPtr(ListNodeStorage._Node* _Pnode)
	{
		return (ListNodeStorage._Node**)_Pnode;
	}

	internal static unsafe ListNodeStorage._Node* FindLeftmostTreeNode(ListNodeStorage._Node* _Pnode)
	{
		while (*asqr(*GetTreeLinkPtr(_Pnode)) == 0)
		{
			_Pnode = *GetTreeLinkPtr(_Pnode);
		}
		return _Pnode;
	}

	internal static unsafe lk.const_iterator* AdvanceListConstIterator(lk.const_iterator* iterator)
	{
		asrw(iterator);
		return iterator;
	}

	internal static unsafe nb._Node** GetTreeDataPtr(nb._Node* _Pnode)
	{
		return (nb._Node**)_Pnode;
	}

	/// <summary>
	/// Reads the node pointer stored at assf(tree) and has assj wrap it, with the tree as owner.
	/// </summary>
	internal static unsafe lm.iterator* GetLinkedBegin(lm* tree, lm.iterator* result)
	{
		assj(result, *(nb._Node**)assf(tree), tree);
		return result;
	}

	/// <summary>
	/// Frees the node with delete, leaving count and allocator unused. FreeTreeNodePtr and FreeNode
	/// hand the release to asuk and asuf instead.
	/// </summary>
	internal static unsafe void DeallocateTreeNode(oe* allocator, nb._Node* _Ptr, ulong count)
	{
		delete((void*)_Ptr);
	}

	internal static unsafe void FreeTreeNodePtr(of* allocator, nb._Node** _Ptr)
	{
		asuk(_Ptr);
	}

	/// <summary>
	/// Same container-registration shape as AddToContainer, but for ATID pointers, through assh on
	/// the ll view.
	/// </summary>
	internal static unsafe SixteenByteRecord02* AddAtidToContainer(SixteenByteRecord02* iterator, PriveRo.Syvotro.Core.GISCore.ATID* _Ptr, _Container_base_aux* _Pvector)
	{
		assh((ll*)iterator, _Ptr, _Pvector);
		return iterator;
	}

	internal static unsafe og* ResetGenericIterator(og* iterator)
	{
		ResetIteratorHead((WordBlock37*)iterator);
		return iterator;
	}

	internal static unsafe WordBlock37* ResetIteratorHead(WordBlock37* iterator)
	{
		arpf((_Iterator_base_aux*)iterator);
		return iterator;
	}

	/// <summary>
	/// Like GetAllocatorMaxSize, but always returns 4611686018427387903; the head is not read.
	/// </summary>
	internal static unsafe ulong GetMaxTreeSize(ne* head)
	{
		ulong maxCount = 4611686018427387903uL;
		ulong size;
		if (0uL < maxCount)
		{
			size = maxCount;
		}
		else
		{
			size = 1uL;
		}
		return size;
	}

	/// <summary>
	/// Advances through asrw by way of the const-iterator view, whereas AdvanceListIterator uses
	/// aspj.
	/// </summary>
	internal static unsafe lk.iterator* AdvanceListIteratorAlt(lk.iterator* iterator)
	{
		AdvanceListConstIterator((lk.const_iterator*)iterator);
		return iterator;
	}
}
