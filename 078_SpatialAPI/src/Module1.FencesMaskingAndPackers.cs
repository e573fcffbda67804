/*
 * Helpers over native structures: construction, destruction, copying and allocation of FenceInfo,
 * FenceSet, GUID and interval-item elements; iterator setup, stepping and dereferencing for
 * several native containers; masking-header lookups turned into bool answers; and per-type
 * routines for the LZMA, LZO and pass-through data packers, plus small LZO memory utilities. Most
 * methods hand their pointer arguments to another Module1 routine and return either that routine's
 * result or the caller-supplied pointer, so calls can be chained on storage the caller owns. Each
 * destroy-and-delete method runs its cleanup first and frees the memory only when bit 0 of its
 * flags is set. Tag-returning methods return a default value whatever their arguments.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using App.NativeLayouts;
using PriveRo.Syvotro.Core.GISCore;
using PriveRo.Syvotro.Core.SpatialAPI;

internal partial class Module1
{
	/// <summary>
	/// Returns a default-valued tag; neither pointer argument is read, so every call gives the same
	/// value.
	/// </summary>
	internal unsafe static _Nonscalar_ptr_iterator_tag FenceSetIteratorTag(FenceSet** first, FenceSet** second)
	{
		_Nonscalar_ptr_iterator_tag tag = default(_Nonscalar_ptr_iterator_tag);
		_Nonscalar_ptr_iterator_tag initialTag = default(_Nonscalar_ptr_iterator_tag);
		tag = initialTag;
		return tag;
	}

	internal unsafe static _Undefined_move_tag FenceInfoMoveTag(FenceInfo** iterator)
	{
		_Undefined_move_tag tag = default(_Undefined_move_tag);
		_Undefined_move_tag initialTag = default(_Undefined_move_tag);
		tag = initialTag;
		return tag;
	}

	internal unsafe static _Undefined_move_tag FenceSetMoveTag(FenceSet** iterator)
	{
		_Undefined_move_tag tag = default(_Undefined_move_tag);
		_Undefined_move_tag initialTag = default(_Undefined_move_tag);
		tag = initialTag;
		return tag;
	}

	/// <summary>
	/// The allocator is not read; building the element at _Ptr from _Val is left entirely to bipu.
	/// </summary>
	internal unsafe static void ConstructFenceInfo(apm* allocator, FenceInfo* _Ptr, FenceInfo* _Val)
	{
		bipu(_Ptr, _Val);
	}

	internal unsafe static void ConstructFenceSet(cbe* allocator, FenceSet* _Ptr, FenceSet* _Val)
	{
		bipv(_Ptr, _Val);
	}

	/// <summary>
	/// Goes through DeallocateFenceSet, which passes flags 0, so the FenceSet's cleanup runs but
	/// its memory is not deleted here and stays with whoever owns the storage.
	/// </summary>
	internal unsafe static void DestroyFenceSet(cbe* allocator, FenceSet* _Ptr)
	{
		DeallocateFenceSet(_Ptr);
	}

	/// <summary>
	/// Reads the pointer stored at _It, so _It must point at valid storage; the tag is not read.
	/// </summary>
	internal unsafe static FenceInfo* DereferenceFenceInfo(FenceInfo** _It, _Unchanged_checked_iterator_base_type_tag tag)
	{
		return *_It;
	}

	internal unsafe static FenceSet* DereferenceFenceSet(FenceSet** _It, _Unchanged_checked_iterator_base_type_tag tag)
	{
		return *_It;
	}

	/// <summary>
	/// Copies _First.._Last into _Dest by delegating to bior with the allocator and returns bior's
	/// result; the move and range tags are not read.
	/// </summary>
	internal unsafe static FenceInfo* CopyFenceInfoRange(FenceInfo* _First, FenceInfo* _Last, FenceInfo* _Dest, apm* _Al, _Undefined_move_tag moveTag, _Range_checked_iterator_tag rangeTag)
	{
		return bior(_First, _Last, _Dest, _Al);
	}

	internal unsafe static FenceSet* CopyFenceSetRange(FenceSet* _First, FenceSet* _Last, FenceSet* _Dest, cbe* _Al, _Undefined_move_tag moveTag, _Range_checked_iterator_tag rangeTag)
	{
		return bipz(_First, _Last, _Dest, _Al);
	}

	/// <summary>
	/// Routes through ToFenceInfoPointerChecked with a default tag, which takes the raw FenceInfo
	/// pointer from biqc.
	/// </summary>
	internal unsafe static FenceInfo* ToFenceInfoPointer(cat* _It)
	{
		FenceInfo* _Result = default(FenceInfo*);
		_Different_checked_iterator_base_type_tag tag = default(_Different_checked_iterator_base_type_tag);
		_Result = ToFenceInfoPointerChecked(_It, tag);
		return _Result;
	}

	internal unsafe static _Nonscalar_ptr_iterator_tag FenceInfoPointerTag(cat* iterator, FenceInfo** pointer)
	{
		_Nonscalar_ptr_iterator_tag tag = default(_Nonscalar_ptr_iterator_tag);
		_Nonscalar_ptr_iterator_tag initialTag = default(_Nonscalar_ptr_iterator_tag);
		tag = initialTag;
		return tag;
	}

	internal unsafe static void DeallocateFenceSet(FenceSet* _Ptr)
	{
		DestroyAndFreeFenceSet(_Ptr, 0u);
	}

	/// <summary>
	/// bkfq always runs first; delete follows only when bit 0 of _Flags is set, so flags 1 or 3
	/// free the memory and flags 0 or 2 do not. The input pointer is returned either way and must
	/// not be dereferenced after a freeing call.
	/// </summary>
	internal unsafe static void* DestroyAndFreeFenceSet(FenceSet* fenceSet, uint _Flags)
	{
		void* _Result = default(void*);
		bkfq(fenceSet);
		if ((_Flags & 1u) != 0)
		{
			delete((void*)fenceSet);
		}
		_Result = (void*)fenceSet;
		return _Result;
	}

	internal unsafe static FenceInfo* ToFenceInfoPointerChecked(cat* _It, _Different_checked_iterator_base_type_tag tag)
	{
		FenceInfo* _Result = default(FenceInfo*);
		_Result = biqc(_It);
		return _Result;
	}

	internal unsafe static void DestroyFenceInfo(FenceInfo* _Ptr)
	{
	}

	/// <summary>
	/// Forwards to DestroyFenceInfo, whose body is empty, so no work is done for the element.
	/// </summary>
	internal unsafe static void DestroyFenceInfoAt(apm* allocator, FenceInfo* _Ptr)
	{
		Module1.DestroyFenceInfo(_Ptr);
	}

	internal unsafe static _Nonscalar_ptr_iterator_tag FenceInfoCopyTag(FenceInfo** first, FenceInfo** second)
	{
		_Nonscalar_ptr_iterator_tag tag = default(_Nonscalar_ptr_iterator_tag);
		_Nonscalar_ptr_iterator_tag initialTag = default(_Nonscalar_ptr_iterator_tag);
		tag = initialTag;
		return tag;
	}

	/// <summary>
	/// Releases the block with delete by its pointer alone; neither the allocator nor the count is
	/// read.
	/// </summary>
	internal unsafe static void FreeFenceInfo(apm* allocator, FenceInfo* _Ptr, ulong count)
	{
		delete((void*)_Ptr);
	}

	/// <summary>
	/// Returns self unchanged; the allocator argument is not read.
	/// </summary>
	internal unsafe static AllocatorRebinder* SelectAllocatorBase(AllocatorRebinder* self, apm* allocator)
	{
		return self;
	}

	internal unsafe static apm* IdentityAllocator(apm* allocator)
	{
		return allocator;
	}

	/// <summary>
	/// Reinterprets the record as azc before handing it to biqp, so both types are treated as one
	/// layout at this address.
	/// </summary>
	internal unsafe static void ResetContainerBase(TwentyFourByteRecord06* container)
	{
		biqp((azc*)container);
	}

	/// <summary>
	/// The constant is positive, so the branch that would substitute 1 is never taken and the
	/// constant is always returned; the guard only ensures a zero could never be reported.
	/// </summary>
	internal unsafe static ulong MaxFenceInfoCount(apm* allocator)
	{
		ulong _Result = 461168601842738790uL;
		ulong result;
		if (0uL < _Result)
		{
			result = _Result;
		}
		else
		{
			result = 1uL;
		}
		return result;
	}

	/// <summary>
	/// The allocator is not read; the count and a zero second argument go to biqu.
	/// </summary>
	internal unsafe static FenceInfo* AllocateFenceInfo(apm* allocator, ulong _Count)
	{
		return biqu(_Count, 0L);
	}

	/// <summary>
	/// Both containers are reinterpreted as cq for bisx; self is returned so the call can be
	/// chained.
	/// </summary>
	internal unsafe static bgr* SwapContainers(bgr* self, bgr* other)
	{
		bisx((cq*)self, (cq*)other);
		return self;
	}

	/// <summary>
	/// A null result means no header exists for idMasking, which is how ContainsMaskingHeader
	/// interprets it.
	/// </summary>
	internal unsafe static Masking.MaskingHeader* FindMaskingHeader(Masking* masking, _GUID idMasking)
	{
		return biro(masking, idMasking);
	}

	/// <summary>
	/// Same lookup as FindMaskingHeader, with the map value as an extra argument to the biro
	/// overload.
	/// </summary>
	internal unsafe static Masking.MaskingHeader* FindMaskingHeaderInMap(Masking* masking, uint map, _GUID idMasking)
	{
		return biro(masking, map, idMasking);
	}

	/// <summary>
	/// The bool is marshalled as a single byte (U1); its value comes straight from bjtk.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsSupportedPackerType(int type)
	{
		return bjtk(type);
	}

	/// <summary>
	/// Maps a found header to 1 and null to 0; the byte cast cannot change 0 or 1, so the result is
	/// true exactly when FindMaskingHeader finds a header.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ContainsMaskingHeader(Masking* masking, _GUID idMasking)
	{
		int result;
		if (FindMaskingHeader(masking, idMasking) != null)
		{
			result = 1;
		}
		else
		{
			result = 0;
		}
		return (byte)result != 0;
	}

	/// <summary>
	/// Same as ContainsMaskingHeader, but the lookup is restricted by map through
	/// FindMaskingHeaderInMap.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ContainsMaskingHeaderInMap(Masking* masking, uint map, _GUID idMasking)
	{
		int result;
		if (FindMaskingHeaderInMap(masking, map, idMasking) != null)
		{
			result = 1;
		}
		else
		{
			result = 0;
		}
		return (byte)result != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool HasNoMaskingIntervals(Masking* masking, _GUID idMasking)
	{
		int result;
		if (bisb(masking, idMasking) == 0)
		{
			result = 1;
		}
		else
		{
			result = 0;
		}
		return (byte)result != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsEmptyIntervalSet(apf* intervals)
	{
		int result;
		if (bbys(intervals) == 0)
		{
			result = 1;
		}
		else
		{
			result = 0;
		}
		return (byte)result != 0;
	}

	/// <summary>
	/// bbpg yields an address holding a 64-bit value; that value and the collection are passed to
	/// bbvm to set up the caller-supplied iterator, which is then returned.
	/// </summary>
	internal unsafe static cq.const_iterator* GetKeyedSetConstBeginIterator(cq* collection, cq.const_iterator* iterator)
	{
		bbvm(iterator, *(long*)bbpg(collection), collection);
		return iterator;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsEmptyKeyedCollection(cq* collection)
	{
		int result;
		if (bbpe(collection) == 0)
		{
			result = 1;
		}
		else
		{
			result = 0;
		}
		return (byte)result != 0;
	}

	/// <summary>
	/// Same pattern as the keyed-set begin: the value at the address from baop, together with the
	/// table, initializes the caller's iterator through bbdl.
	/// </summary>
	internal unsafe static bj.const_iterator* GetLookupConstBeginIterator(bj* table, bj.const_iterator* iterator)
	{
		bbdl(iterator, *baop(table), table);
		return iterator;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsLookupTableEmpty(bj* table)
	{
		int result;
		if (baon(table) == 0)
		{
			result = 1;
		}
		else
		{
			result = 0;
		}
		return (byte)result != 0;
	}

	/// <summary>
	/// Treats the mutable iterator as its const form for the one-argument bbdl, so both forms share
	/// one layout; the argument itself is returned.
	/// </summary>
	internal unsafe static bj.iterator* AdvanceLookupIterator(bj.iterator* iterator)
	{
		bbdl((bj.const_iterator*)iterator);
		return iterator;
	}

	internal unsafe static bex* DereferenceLookupIterator(bj.iterator* iterator)
	{
		return DereferenceLookupIteratorValue(iterator);
	}

	/// <summary>
	/// Moves the iterator with BjConstIteratorIncrement, a different routine from the one
	/// AdvanceLookupIterator uses.
	/// </summary>
	internal unsafe static bj.iterator* StepLookupIterator(bj.iterator* iterator)
	{
		BjConstIteratorIncrement((bj.const_iterator*)iterator);
		return iterator;
	}

	internal unsafe static bex* DereferenceLookupConstIterator(bj.const_iterator* iterator)
	{
		return biuh(iterator);
	}

	/// <summary>
	/// Viewed as a const iterator for the one-argument bbvm; the argument is returned for chaining.
	/// </summary>
	internal unsafe static cq.iterator* AdvanceKeyedSetIterator(cq.iterator* iterator)
	{
		bbvm((cq.const_iterator*)iterator);
		return iterator;
	}

	internal unsafe static bjy* DereferenceKeyedSetIterator(cq.iterator* iterator)
	{
		return DereferenceKeyedSetValue(iterator);
	}

	internal unsafe static cq.iterator* StepKeyedSetIterator(cq.iterator* iterator)
	{
		AdvanceListConstIterator03((cq.const_iterator*)iterator);
		return iterator;
	}

	internal unsafe static bjy* DereferenceKeyedSetConstIterator(cq.const_iterator* iterator)
	{
		return biuj(iterator);
	}

	/// <summary>
	/// Writes the address of data into the first 8 bytes of buffer; no other part of the buffer is
	/// touched.
	/// </summary>
	internal unsafe static cbj* AssignBufferPointer(cbj* buffer, uint* data)
	{
		*(long*)buffer = (long)data;
		return buffer;
	}

	internal unsafe static void ResetBuffer(cbj* buffer)
	{
		// Passes 0 as the second argument of biuk.
		biuk(buffer, 0L);
	}

	/// <summary>
	/// bitm receives 1 and size; its pointer is returned directly.
	/// </summary>
	internal unsafe static uint* AllocateBuffer(cbj* buffer, ulong size)
	{
		return bitm(buffer, 1uL, size);
	}

	internal unsafe static void ClearPackerBuffer(cbn* buffers)
	{
		biuu((cbq*)buffers);
	}

	/// <summary>
	/// The pointer from bbsf is only retyped to uint* by CastToUintPointer; no data is read or
	/// converted.
	/// </summary>
	internal unsafe static uint* GetNodeValuePointer4(biu._Node* _Pnode)
	{
		return CastToUintPointer(bbsf(_Pnode));
	}

	/// <summary>
	/// biuz searches the collection for the key; its result and the collection initialize the
	/// caller's iterator.
	/// </summary>
	internal unsafe static cq.iterator* FindKeyedSetIterator(cq* collection, cq.iterator* iterator, uint* _Keyval)
	{
		InitListIterator03(iterator, biuz(collection, _Keyval), collection);
		return iterator;
	}

	/// <summary>
	/// biux fills the caller-supplied node for the key, and that same node pointer is returned.
	/// </summary>
	internal unsafe static cbo* FindKeyedSetNode(cq* collection, cbo* node, uint* _Keyval)
	{
		biux(collection, node, _Keyval);
		return node;
	}

	internal unsafe static bhi* IdentityHandle(bhi* handle)
	{
		return handle;
	}

	internal unsafe static uint* GetAyiNodeValuePointer(ayi._Node* _Pnode)
	{
		return CastBexToUintPointer(bbas(_Pnode));
	}

	/// <summary>
	/// bivc locates the key in the table and BjIteratorInitialize builds the mutable iterator from
	/// it.
	/// </summary>
	internal unsafe static bj.iterator* FindLookupIterator(bj* table, bj.iterator* iterator, uint* _Keyval)
	{
		BjIteratorInitialize(iterator, bivc(table, _Keyval), table);
		return iterator;
	}

	/// <summary>
	/// Same search through bivc as FindLookupIterator, but the const iterator is built with bbdl
	/// instead.
	/// </summary>
	internal unsafe static bj.const_iterator* FindLookupConstIterator(bj* table, bj.const_iterator* iterator, uint* _Keyval)
	{
		bbdl(iterator, bivc(table, _Keyval), table);
		return iterator;
	}

	internal unsafe static avl* IdentityAvlTree(avl* tree)
	{
		return tree;
	}

	/// <summary>
	/// The 16-byte record is viewed as bh so biud can yield the interval item it refers to.
	/// </summary>
	internal unsafe static Masking.IntervalsItem* GetIntervalsItem(SixteenByteRecord25* iterator)
	{
		return biud((bh*)iterator);
	}

	internal unsafe static ulong* GetSequenceDataPointer(SixteenByteRecord48* sequence)
	{
		return bivh((bi*)sequence);
	}

	internal unsafe static bex* DereferenceLookupIteratorValue(bj.iterator* iterator)
	{
		return biuh((bj.const_iterator*)iterator);
	}

	internal unsafe static bjy* DereferenceKeyedSetValue(cq.iterator* iterator)
	{
		return biuj((cq.const_iterator*)iterator);
	}

	internal unsafe static cbk* IdentityGuidAllocator(cbk* allocator)
	{
		return allocator;
	}

	[SpecialName]
	internal unsafe static cbk* AssignGuidAllocator(cbk* allocator, cbk* other)
	{
		return allocator;
	}

	internal unsafe static uint* CastToUintPointer(bjy* _Val)
	{
		return (uint*)_Val;
	}

	internal unsafe static uint* CastBexToUintPointer(bex* _Val)
	{
		return (uint*)_Val;
	}

	/// <summary>
	/// Negates the offset before delegating, e.g. _Off 2 is passed as -2 to OffsetIntervalsItem.
	/// </summary>
	internal unsafe static SixteenByteRecord25* StepBackIntervalsItem(SixteenByteRecord25* iterator, long _Off)
	{
		return OffsetIntervalsItem(iterator, -_Off);
	}

	/// <summary>
	/// Unlike OffsetIntervalsItem, this returns biwa's own result instead of the argument.
	/// </summary>
	internal unsafe static bh* StepBackIntervalsHeader(bh* iterator, long _Off)
	{
		return biwa(iterator, -_Off);
	}

	internal unsafe static bj.const_iterator* DecrementLookupConstIterator(bj.const_iterator* iterator)
	{
		biwc(iterator);
		return iterator;
	}

	internal unsafe static cq.const_iterator* DecrementKeyedSetConstIterator(cq.const_iterator* iterator)
	{
		biwe(iterator);
		return iterator;
	}

	internal unsafe static void FreeGuidBlock(cbk* allocator, _GUID* _Ptr, ulong count)
	{
		delete((void*)_Ptr);
	}

	internal unsafe static _GUID* AllocateGuidBlock(cbk* allocator, ulong _Count)
	{
		return bixh(_Count, 0L);
	}

	internal unsafe static SixteenByteRecord41* RemoveGuidFromContainer(SixteenByteRecord41* iterator, _GUID* _Ptr, _Container_base_aux* _Pvector)
	{
		bivr((cbh*)iterator, _Ptr, _Pvector);
		return iterator;
	}

	internal unsafe static cbt* ResetIteratorBase(cbt* iterator)
	{
		ResetIteratorBaseAux((WordBlock85*)iterator);
		return iterator;
	}

	internal unsafe static WordBlock85* ResetIteratorBaseAux(WordBlock85* iterator)
	{
		arpf((_Iterator_base_aux*)iterator);
		return iterator;
	}

	/// <summary>
	/// biwa's return value is discarded; the iterator argument is what comes back.
	/// </summary>
	internal unsafe static SixteenByteRecord25* OffsetIntervalsItem(SixteenByteRecord25* iterator, long _Off)
	{
		biwa((bh*)iterator, _Off);
		return iterator;
	}

	/// <summary>
	/// Reinterprets the mutable iterator as a const iterator so the same decrement serves both
	/// forms.
	/// </summary>
	internal unsafe static bj.iterator* DecrementLookupIterator(bj.iterator* iterator)
	{
		DecrementLookupConstIterator((bj.const_iterator*)iterator);
		return iterator;
	}

	internal unsafe static cq.iterator* DecrementKeyedSetIterator(cq.iterator* iterator)
	{
		DecrementKeyedSetConstIterator((cq.const_iterator*)iterator);
		return iterator;
	}

	/// <summary>
	/// Same shape as MaxFenceInfoCount: the positive constant is always returned.
	/// </summary>
	internal unsafe static ulong MaxGuidCount(cbk* allocator)
	{
		ulong _Result = 1152921504606846975uL;
		ulong result;
		if (0uL < _Result)
		{
			result = _Result;
		}
		else
		{
			result = 1uL;
		}
		return result;
	}

	internal unsafe static SixteenByteRecord41* AdvanceGuidIterator(SixteenByteRecord41* iterator, long _Off)
	{
		biwm((cbh*)iterator, _Off);
		return iterator;
	}

	internal unsafe static ulong MaxBhiCount(bhi* allocator)
	{
		ulong _Result = 104811045873349725uL;
		ulong result;
		if (0uL < _Result)
		{
			result = _Result;
		}
		else
		{
			result = 1uL;
		}
		return result;
	}

	internal unsafe static ulong MaxAvlCount(avl* allocator)
	{
		ulong _Result = 177372539170284150uL;
		ulong result;
		if (0uL < _Result)
		{
			result = _Result;
		}
		else
		{
			result = 1uL;
		}
		return result;
	}

	internal unsafe static AllocatorRebinder* IdentityDwWithGuidAllocator(AllocatorRebinder* self, cbk* allocator)
	{
		return self;
	}

	internal unsafe static bidirectional_iterator_tag* IdentityBidirectionalTag(bidirectional_iterator_tag* tag, mp.const_iterator* iterator)
	{
		return tag;
	}

	/// <summary>
	/// Calls AdvanceMapIterator once per unit of _Off, e.g. _Off 3 gives three calls and ends at 0.
	/// </summary>
	internal unsafe static void AdvanceIteratorByOffset(mp.const_iterator* _Where, ulong _Off, bidirectional_iterator_tag tag)
	{
		while (0uL < _Off)
		{
			AdvanceMapIterator(_Where);
			_Off--;
		}
		while (_Off < 0uL)
		{
			AdvanceMpConstIterator(_Where);
			_Off++;
		}
	}

	/// <summary>
	/// bixl copies the position from _It into iterator with a default tag; iterator is returned.
	/// </summary>
	internal unsafe static mp.const_iterator* SetMpIteratorPosition(mp.const_iterator* iterator, mp.const_iterator* _It)
	{
		mp.const_iterator* result = default(mp.const_iterator*);
		_Unchanged_checked_iterator_base_type_tag tag = default(_Unchanged_checked_iterator_base_type_tag);
		bixl(iterator, _It, tag);
		result = iterator;
		return result;
	}

	internal unsafe static forward_iterator_tag* IdentityForwardTag(forward_iterator_tag* tag, mp.const_iterator* iterator, SixteenByteRecord48* sequence)
	{
		return tag;
	}

	internal unsafe static _Nonscalar_ptr_iterator_tag MpIteratorUjTag(mp.const_iterator* iterator, SixteenByteRecord48* sequence)
	{
		_Nonscalar_ptr_iterator_tag tag = default(_Nonscalar_ptr_iterator_tag);
		_Nonscalar_ptr_iterator_tag initialTag = default(_Nonscalar_ptr_iterator_tag);
		tag = initialTag;
		return tag;
	}

	/// <summary>
	/// Always returns null; the iterator argument is not read.
	/// </summary>
	internal unsafe static long* NullMpIteratorPointer(mp.const_iterator iterator)
	{
		long* result = default(long*);
		result = null;
		return result;
	}

	internal unsafe static bidirectional_iterator_tag* IdentityBidirectionalTagKeyed(bidirectional_iterator_tag* tag, cq.iterator* iterator)
	{
		return tag;
	}

	internal unsafe static _Nonscalar_ptr_iterator_tag GuidPointerIteratorTag(_GUID** first, _GUID** second)
	{
		_Nonscalar_ptr_iterator_tag tag = default(_Nonscalar_ptr_iterator_tag);
		_Nonscalar_ptr_iterator_tag initialTag = default(_Nonscalar_ptr_iterator_tag);
		tag = initialTag;
		return tag;
	}

	internal unsafe static _Undefined_move_tag IntervalsItemMoveTag(Masking.IntervalsItem** iterator)
	{
		_Undefined_move_tag tag = default(_Undefined_move_tag);
		_Undefined_move_tag initialTag = default(_Undefined_move_tag);
		tag = initialTag;
		return tag;
	}

	internal unsafe static _GUID* GetGuidFromIterator(_GUID** _It)
	{
		_GUID* result = default(_GUID*);
		_Unchanged_checked_iterator_base_type_tag tag = default(_Unchanged_checked_iterator_base_type_tag);
		result = DereferenceGuidIterator(_It, tag);
		return result;
	}

	internal unsafe static random_access_iterator_tag* RandomAccessTagForGuid(random_access_iterator_tag* tag, _GUID** first, _GUID** second)
	{
		return tag;
	}

	internal unsafe static _Undefined_move_tag GuidMoveTag(_GUID** iterator)
	{
		_Undefined_move_tag tag = default(_Undefined_move_tag);
		_Undefined_move_tag initialTag = default(_Undefined_move_tag);
		tag = initialTag;
		return tag;
	}

	internal unsafe static SixteenByteRecord48* ResetSequenceBase(SixteenByteRecord48* sequence)
	{
		biyo((bi*)sequence);
		return sequence;
	}

	/// <summary>
	/// The allocator is not read; bize builds the GUID at _Ptr from _Val.
	/// </summary>
	internal unsafe static void ConstructGuid(cbk* allocator, _GUID* _Ptr, _GUID* _Val)
	{
		bize(_Ptr, _Val);
	}

	internal unsafe static void DestroyGuid(cbk* allocator, _GUID* _Ptr)
	{
		DestroyGuidValue(_Ptr);
	}

	internal unsafe static long* NullSequencePointer(SixteenByteRecord48 sequence)
	{
		long* result = default(long*);
		result = null;
		return result;
	}

	/// <summary>
	/// Reads the 64-bit address stored at _Src and passes it to bizg as a long.
	/// </summary>
	internal unsafe static void AssignSequenceFromPointer(SixteenByteRecord48* _Dest, ulong** _Src)
	{
		bizg(_Dest, *(long*)_Src);
	}

	internal unsafe static _GUID* ToGuidPointer(cbh* _It)
	{
		_GUID* result = default(_GUID*);
		_Different_checked_iterator_base_type_tag tag = default(_Different_checked_iterator_base_type_tag);
		result = ToGuidPointerChecked(_It, tag);
		return result;
	}

	internal unsafe static _Nonscalar_ptr_iterator_tag GuidHandleIteratorTag(cbh* iterator, _GUID** pointer)
	{
		_Nonscalar_ptr_iterator_tag tag = default(_Nonscalar_ptr_iterator_tag);
		_Nonscalar_ptr_iterator_tag initialTag = default(_Nonscalar_ptr_iterator_tag);
		tag = initialTag;
		return tag;
	}

	/// <summary>
	/// Delegates the copy into _Dest to bixu with the interval-item allocator; the tags are not
	/// read.
	/// </summary>
	internal unsafe static Masking.IntervalsItem* CopyIntervalsItemRange(Masking.IntervalsItem* _First, Masking.IntervalsItem* _Last, Masking.IntervalsItem* _Dest, IntervalItemAllocator* _Al, _Undefined_move_tag moveTag, _Range_checked_iterator_tag rangeTag)
	{
		return bixu(_First, _Last, _Dest, _Al);
	}

	internal unsafe static _GUID* CopyGuidRange(_GUID* _First, _GUID* _Last, _GUID* _Dest, cbk* _Al, _Undefined_move_tag moveTag, _Range_checked_iterator_tag rangeTag)
	{
		return bizq(_First, _Last, _Dest, _Al);
	}

	internal unsafe static _GUID* DereferenceGuidIterator(_GUID** _It, _Unchanged_checked_iterator_base_type_tag tag)
	{
		return *_It;
	}

	internal unsafe static void DestroyGuidValue(_GUID* _Ptr)
	{
	}

	/// <summary>
	/// Signed walk: positive _Off calls AdvanceMapIterator that many times, negative calls
	/// AdvanceMpConstIterator, e.g. 3 gives three forward-named calls and -2 gives two of the
	/// other; 0 does nothing. After the first loop ends _Off is 0, so at most one loop does any
	/// work.
	/// </summary>
	internal unsafe static void AdvanceIteratorByDistance(mp.const_iterator* _Where, long _Off, bidirectional_iterator_tag tag)
	{
		while (0L < _Off)
		{
			AdvanceMapIterator(_Where);
			_Off--;
		}
		while (_Off < 0L)
		{
			AdvanceMpConstIterator(_Where);
			_Off++;
		}
	}

	internal unsafe static ulong* GetUlongFromIterator(ulong** _It)
	{
		ulong* result = default(ulong*);
		_Unchanged_checked_iterator_base_type_tag tag = default(_Unchanged_checked_iterator_base_type_tag);
		result = DereferenceUlongIterator(_It, tag);
		return result;
	}

	internal unsafe static random_access_iterator_tag* RandomAccessTagForUlong(random_access_iterator_tag* tag, ulong** iterator, SixteenByteRecord48* sequence)
	{
		return tag;
	}

	internal unsafe static _Scalar_ptr_iterator_tag UlongIteratorScalarTag(ulong** iterator, SixteenByteRecord48* sequence)
	{
		_Scalar_ptr_iterator_tag tag = default(_Scalar_ptr_iterator_tag);
		_Scalar_ptr_iterator_tag initialTag = default(_Scalar_ptr_iterator_tag);
		tag = initialTag;
		return tag;
	}

	/// <summary>
	/// The raw GUID pointer is taken from bizs; the tag is not read.
	/// </summary>
	internal unsafe static _GUID* ToGuidPointerChecked(cbh* _It, _Different_checked_iterator_base_type_tag tag)
	{
		_GUID* result = default(_GUID*);
		result = bizs(_It);
		return result;
	}

	internal unsafe static ulong* DereferenceUlongIterator(ulong** _It, _Unchanged_checked_iterator_base_type_tag tag)
	{
		return *_It;
	}

	/// <summary>
	/// Moves the stored address by _Off elements of 8 bytes each, e.g. _Off 3 adds 24 and -1
	/// subtracts 8; no range is checked, so the caller must stay inside the sequence.
	/// </summary>
	internal unsafe static void AdvanceUlongIterator(ulong** _Where, long _Off, random_access_iterator_tag tag)
	{
		*(long*)_Where = *(long*)_Where + _Off * 8;
	}

	/// <summary>
	/// Compares all 16 bytes with memcmp and returns an int, 1 when identical and 0 otherwise, not
	/// a bool.
	/// </summary>
	internal unsafe static int IsEqualGUID(_GUID* rguid1, _GUID* rguid2)
	{
		int result;
		if (memcmp((void*)rguid1, (void*)rguid2, 16uL) == 0)
		{
			result = 1;
		}
		else
		{
			result = 0;
		}
		return result;
	}

	internal unsafe static int GuidsEqual(_GUID* guidOne, _GUID* guidOther)
	{
		int result = default(int);
		result = IsEqualGUID(guidOne, guidOther);
		return result;
	}

	internal unsafe static IntervalItemAllocator* IdentityAvhAllocator(IntervalItemAllocator* allocator)
	{
		return allocator;
	}

	/// <summary>
	/// Both objects are viewed as BaseDataPackerParams and handed to PickPackerParams; self is
	/// returned for chaining.
	/// </summary>
	internal unsafe static LZMAPackerParams* AssignLzmaPackerParams(LZMAPackerParams* self, LZMAPackerParams* other)
	{
		PickPackerParams((BaseDataPackerParams*)self, (BaseDataPackerParams*)other);
		return self;
	}

	/// <summary>
	/// bjaz runs first; delete follows only when bit 0 of _Flags is set, and the input pointer is
	/// returned either way.
	/// </summary>
	internal unsafe static void* DestroyLzmaPackerParams(LZMAPackerParams* self, uint _Flags)
	{
		void* result = default(void*);
		bjaz(self);
		if ((_Flags & 1u) != 0)
		{
			delete((void*)self);
		}
		result = (void*)self;
		return result;
	}

	/// <summary>
	/// Releases through the BaseDataPacker view with bjap, the same routine the LZO packer uses.
	/// </summary>
	internal unsafe static void ReleaseLzmaPacker(LZMAPacker* self)
	{
		bjap((BaseDataPacker*)self);
	}

	internal unsafe static LZMAPacker* AssignLzmaPacker(LZMAPacker* self, LZMAPacker* other)
	{
		axqq((BaseDataPacker*)self, (BaseDataPacker*)other);
		return self;
	}

	/// <summary>
	/// ReleaseLzmaPacker runs before the optional delete, so cleanup always happens, even with
	/// flags 0.
	/// </summary>
	internal unsafe static void* DeleteLzmaPacker(LZMAPacker* self, uint _Flags)
	{
		void* result = default(void*);
		ReleaseLzmaPacker(self);
		if ((_Flags & 1u) != 0)
		{
			delete((void*)self);
		}
		result = (void*)self;
		return result;
	}

	internal unsafe static LzoPackerParams* AssignLzoPackerParams(LzoPackerParams* self, LzoPackerParams* other)
	{
		PickPackerParams((BaseDataPackerParams*)self, (BaseDataPackerParams*)other);
		return self;
	}

	/// <summary>
	/// bjbi runs first; bit 0 of _Flags decides whether the memory is also deleted.
	/// </summary>
	internal unsafe static void* DeleteLzoPackerParams(LzoPackerParams* self, uint _Flags)
	{
		void* result = default(void*);
		bjbi(self);
		if ((_Flags & 1u) != 0)
		{
			delete((void*)self);
		}
		result = (void*)self;
		return result;
	}

	internal unsafe static void ReleaseLzoPacker(LzoPacker* self)
	{
		bjap((BaseDataPacker*)self);
	}

	internal unsafe static void* DeleteLzoPacker(LzoPacker* self, uint _Flags)
	{
		void* result = default(void*);
		ReleaseLzoPacker(self);
		if ((_Flags & 1u) != 0)
		{
			delete((void*)self);
		}
		result = (void*)self;
		return result;
	}

	internal unsafe static void WriteLzmaPackerParams(LZMAPackerParams* self, CFile* file)
	{
	}

	internal unsafe static void ReadLzmaPackerParams(LZMAPackerParams* self, CFile* file)
	{
	}

	internal unsafe static void PackLzmaData(LZMAPacker* self, void* sourceData, uint sourceSize, void* packedData, uint* packedSize)
	{
	}

	internal unsafe static void UnpackLzmaData(LZMAPacker* self, void* packedData, uint packedSize, void* unpackedData, uint unpackedSize)
	{
	}

	/// <summary>
	/// Returns a fixed 16384 whatever the packer's state.
	/// </summary>
	internal unsafe static int GetLzmaBufferSize(LZMAPacker* self)
	{
		int result = default(int);
		result = 16384;
		return result;
	}

	internal unsafe static void SetLzmaPackerParams(LZMAPacker* self, BaseDataPackerParams* paramsData)
	{
	}

	internal unsafe static void WriteLzoPackerParams(LzoPackerParams* self, CFile* file)
	{
	}

	internal unsafe static void ReadLzoPackerParams(LzoPackerParams* self, CFile* file)
	{
	}

	/// <summary>
	/// Returns a fixed 8192 whatever the packer's state.
	/// </summary>
	internal unsafe static int GetLzoBufferSize(LzoPacker* self)
	{
		int result = default(int);
		result = 8192;
		return result;
	}

	internal unsafe static void SetLzoPackerParams(LzoPacker* self, BaseDataPackerParams* paramsData)
	{
	}

	internal unsafe static void WriteNullPackerParams(NullDataPackerParams* self, CFile* file)
	{
	}

	internal unsafe static void ReadNullPackerParams(NullDataPackerParams* self, CFile* file)
	{
	}

	/// <summary>
	/// Copies sourceSize bytes unless both pointers are equal, in which case the data is already in
	/// place. The size is written through an int view, which keeps the same 32 bits, so reading
	/// packedSize as uint gives back sourceSize; e.g. 100 bytes in means 100 copied and *packedSize
	/// 100.
	/// </summary>
	internal unsafe static void PackNullData(NullDataPacker* self, void* sourceData, uint sourceSize, void* packedData, uint* packedSize)
	{
		if (packedData != sourceData)
		{
			memcpy(packedData, sourceData, (ulong)sourceSize);
		}
		*(int*)packedSize = (int)sourceSize;
	}

	/// <summary>
	/// Copies packedSize bytes into unpackedData, skipping the copy when both pointers are the same
	/// buffer.
	/// </summary>
	internal unsafe static void UnpackNullData(NullDataPacker* self, void* packedData, uint packedSize, void* unpackedData, uint unpackedSize)
	{
		if (packedData != unpackedData)
		{
			memcpy(unpackedData, packedData, (ulong)packedSize);
		}
	}

	/// <summary>
	/// Returns 0, unlike the fixed sizes of the LZMA and LZO packers.
	/// </summary>
	internal unsafe static int GetNullBufferSize(NullDataPacker* self)
	{
		int result = default(int);
		result = 0;
		return result;
	}

	/// <summary>
	/// Writes the source bytes unchanged with the key through bjff and reports sourceSize as the
	/// count, e.g. 512 in gives 512 back; the size is passed as int.
	/// </summary>
	internal unsafe static uint WriteNullPackedData(NullDataPacker* self, CFile* file, long key, void* sourceData, uint sourceSize, void* tempBuf)
	{
		bjff(file, sourceData, (int)sourceSize, key);
		return sourceSize;
	}

	/// <summary>
	/// Mirror of WriteNullPackedData: bjfg receives the bytes and key, and unpackedSize is returned
	/// as the count.
	/// </summary>
	internal unsafe static uint WriteNullUnpackedData(NullDataPacker* self, CFile* file, long key, void* unpackedData, uint unpackedSize, void* tempBuf)
	{
		bjfg(file, unpackedData, (int)unpackedSize, key);
		return unpackedSize;
	}

	internal unsafe static void SetNullPackerParams(NullDataPacker* self, BaseDataPackerParams* paramsData)
	{
	}

	/// <summary>
	/// The address is returned as an integer so alignment can be computed on it.
	/// </summary>
	internal unsafe static ulong __lzo_ptr_linear(void* ptr)
	{
		return (ulong)ptr;
	}

	/// <summary>
	/// Gives the bytes needed to reach the next multiple of size: for address 13 and size 8,
	/// (13+7)/8*8 is 16, so the gap is 3; an address of 16 gives 0. size must be nonzero, because
	/// integer division by zero throws, and the result is truncated to uint.
	/// </summary>
	internal unsafe static uint __lzo_align_gap(void* ptr, ulong size)
	{
		ulong value = __lzo_ptr_linear(ptr);
		return (uint)((value + size - 1uL) / size * size - value);
	}

	/// <summary>
	/// Returns a fixed constant with no computation.
	/// </summary>
	internal static uint lzo_version()
	{
		return 8240u;
	}

	/// <summary>
	/// The sign of the result comes straight from memcmp: 0 for equal len-byte ranges.
	/// </summary>
	internal unsafe static int lzo_memcmp(void* s1, void* s2, ulong len)
	{
		int result = default(int);
		result = memcmp(s1, s2, len);
		return result;
	}

	/// <summary>
	/// Returns what memcpy returns; the ranges must not overlap, which is what lzo_memmove is for.
	/// </summary>
	internal unsafe static void* lzo_memcpy(void* dest, void* src, ulong len)
	{
		void* result = default(void*);
		result = memcpy(dest, src, len);
		return result;
	}

	internal unsafe static void* lzo_memmove(void* dest, void* src, ulong len)
	{
		// memmove stays correct when source and destination overlap, unlike lzo_memcpy.
		void* result = default(void*);
		result = memmove(dest, src, len);
		return result;
	}

	internal unsafe static void* lzo_memset(void* s, int c, ulong len)
	{
		// memset fills len bytes with the low byte of c and returns s.
		void* result = default(void*);
		result = memset(s, c, len);
		return result;
	}
}
