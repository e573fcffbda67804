/*
 * Thin unsafe helpers for two node-based containers, bxe (double values) and byg (ulong keys).
 * They also hold fixed-result BaseMapDirectory members, a type-code converter and accessors for
 * the directory list. Most iterator helpers cast the mutable iterator to its const_iterator
 * layout, forward to a native routine and return the same pointer, so calls can be chained. The
 * DestroyBase and DestroyMap functions pass one pointer down a chain of casts, and only the last
 * call does any work. Allocation and free helpers forward counts to native allocators and ignore
 * size arguments on release.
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
	/// Moves the iterator in place through the const_iterator routine and returns the argument, not
	/// a copy, so the caller keeps using the same storage.
	/// </summary>
	internal unsafe static bxe.iterator* IncrementIterator3(bxe.iterator* a)
	{
		bgvv((bxe.const_iterator*)a);
		return a;
	}
	/// <summary>
	/// Yields the element pointer through ToBaseIterator, which reinterprets the iterator as
	/// const_iterator before asking bgww for the value.
	/// </summary>
	internal unsafe static bxi* DereferenceIterator(bxe.iterator* a)
	{
		return ToBaseIterator(a);
	}
	/// <summary>
	/// Negates bgvw's result, so it is true only when the two positions differ; the int temporary
	/// just carries the branch result.
	/// </summary>
	internal unsafe static bool IsIteratorNotEqual(bxe.const_iterator* a, bxe.const_iterator* @_Right)
	{
		int c;
		if (!bgvw(a, @_Right))
		{
			c = 1;
		}
		else
		{
			c = 0;
		}
		return c != 0;
	}
	internal unsafe static void DestroyBaseK(bxk* a)
	{
		atbm((rs*)a);
	}
	/// <summary>
	/// Teardown runs L to M to N to O, and only DestroyBaseO reaches bgvs. A new step must be
	/// inserted at the matching point in this cast chain.
	/// </summary>
	internal unsafe static void DestroyBaseL(bxl* a)
	{
		DestroyBaseM((bxm*)a);
	}
	internal unsafe static void DestroyBaseM(bxm* a)
	{
		DestroyBaseN((bxn*)a);
	}
	internal unsafe static void DestroyBaseN(bxn* a)
	{
		DestroyBaseO((bxo*)a);
	}
	internal unsafe static void DestroyBaseO(bxo* a)
	{
		bgvs((bxy*)a);
	}
	internal unsafe static bxq* IdentityPointer(bxq* a)
	{
		return a;
	}
	/// <summary>
	/// Rebinds the iterator to node _Pnode inside list _Plist, in place, and returns the same
	/// iterator.
	/// </summary>
	internal unsafe static bxe.iterator* SeekIterator(bxe.iterator* a, bxn._Node* _Pnode, bxe* _Plist)
	{
		bgvv((bxe.const_iterator*)a, _Pnode, _Plist);
		return a;
	}
	internal unsafe static bxi* ToBaseIterator(bxe.iterator* a)
	{
		return bgww((bxe.const_iterator*)a);
	}
	internal unsafe static bxe.iterator* StepIterator(bxe.iterator* a)
	{
		AdvanceConstIterator((bxe.const_iterator*)a);
		return a;
	}
	/// <summary>
	/// Resets through the WordBlock07 view, whose aux fields arpf clears as an _Iterator_base_aux.
	/// </summary>
	internal unsafe static bxz* ResetIteratorBase(bxz* a)
	{
		ResetIteratorAux((WordBlock07*)a);
		return a;
	}
	internal unsafe static WordBlock07* ResetIteratorAux(WordBlock07* a)
	{
		arpf((_Iterator_base_aux*)a);
		return a;
	}
	/// <summary>
	/// The element count is ignored; the whole block is released by pointer alone.
	/// </summary>
	internal unsafe static void FreeBuffer(qc* a, long* _Ptr, ulong __unnamed001)
	{
		delete(_Ptr);
	}
	/// <summary>
	/// The count passes straight to bgym with a zero second argument; the result is a raw block of
	/// longs.
	/// </summary>
	internal unsafe static long* AllocateBuffer(qc* a, ulong _Count)
	{
		return bgym(_Count, 0L);
	}
	/// <summary>
	/// The node's stored value is reinterpreted as a double, so the node's value field must hold a
	/// double at its start.
	/// </summary>
	internal unsafe static double* GetNodeValuePointer2(bxn._Node* _Pnode)
	{
		return ValueAsDouble(bgxf(_Pnode));
	}
	/// <summary>
	/// Treats the node's first pointer-sized field as a link slot. FindRightmostNode2 follows this
	/// slot.
	/// </summary>
	internal unsafe static bxn._Node** NodeToPointerSlot(bxn._Node* _Pnode)
	{
		return (bxn._Node**)_Pnode;
	}
	internal unsafe static double* ValueAsDouble(bxi* _Val)
	{
		return (double*)_Val;
	}
	[SpecialName()]
	internal unsafe static bxq* AssignPointer(bxq* a, bxq* b)
	{
		return a;
	}
	/// <summary>
	/// Strict less-than on the pointed-to doubles. Equal values give false, and so does any
	/// comparison with NaN.
	/// </summary>
	internal unsafe static bool IsLessDouble(bxf* a, double* _Left, double* _Right)
	{
		int c;
		if (*_Left < *_Right)
		{
			c = 1;
		}
		else
		{
			c = 0;
		}
		return c != 0;
	}
	/// <summary>
	/// The count argument is ignored, as in FreeBuffer.
	/// </summary>
	internal unsafe static void FreeNode(byb* a, bxn._Node* _Ptr, ulong __unnamed001)
	{
		delete(_Ptr);
	}
	/// <summary>
	/// Forwards to ReleaseNodeSlot, whose body is empty, so destroying a stored node pointer
	/// releases nothing.
	/// </summary>
	internal unsafe static void DestroyNodeRange(byc* a, bxn._Node** _Ptr)
	{
		ReleaseNodeSlot(_Ptr);
	}
	internal unsafe static bxe.iterator* AdvanceIteratorSteps(bxe.iterator* a)
	{
		AdvanceConstPosition((bxe.const_iterator*)a);
		return a;
	}
	internal unsafe static bxe.const_iterator* AdvanceConstIterator(bxe.const_iterator* a)
	{
		bgxp(a);
		return a;
	}
	/// <summary>
	/// True when bgxq reports that the two aco values are not equal.
	/// </summary>
	internal unsafe static bool IsAcoNotEqual(aco* a, aco* @_Right)
	{
		int c;
		if (!bgxq(a, @_Right))
		{
			c = 1;
		}
		else
		{
			c = 0;
		}
		return c != 0;
	}
	/// <summary>
	/// Initialises the record through its bxd layout from a raw long pointer and its owning
	/// container; the record is returned for chaining.
	/// </summary>
	internal unsafe static SixteenByteRecord42* CopyListBase(SixteenByteRecord42* a, long* _Ptr, _Container_base_aux* _Pvector)
	{
		bgxs((bxd*)a, _Ptr, _Pvector);
		return a;
	}
	internal unsafe static bxe.const_iterator* AdvanceConstPosition(bxe.const_iterator* a)
	{
		bgyd(a);
		return a;
	}
	/// <summary>
	/// _Off may be negative; bgye applies the offset to the record in place.
	/// </summary>
	internal unsafe static SixteenByteRecord42* OffsetIterator(SixteenByteRecord42* a, long _Off)
	{
		bgye((bxd*)a, _Off);
		return a;
	}
	internal unsafe static byd* ResetByd(byd* a)
	{
		ResetBye((WordBlock86*)a);
		return a;
	}
	internal unsafe static WordBlock86* ResetBye(WordBlock86* a)
	{
		arpf((_Iterator_base_aux*)a);
		return a;
	}
	/// <summary>
	/// Starting from _Pnode, repeatedly steps to the node reached through bgwl while the flag read
	/// via bgwh on that next node is zero, then returns the last node reached. The start node is
	/// returned unchanged if its first neighbour's flag is nonzero.
	/// </summary>
	internal unsafe static bxn._Node* FindLeftmostNode4(bxn._Node* _Pnode)
	{
		while (*bgwh(*bgwl(_Pnode)) == 0)
		{
			_Pnode = *bgwl(_Pnode);
		}
		return _Pnode;
	}
	/// <summary>
	/// Same walk as FindLeftmostNode4 but following the node's first pointer field, read through
	/// NodeToPointerSlot.
	/// </summary>
	internal unsafe static bxn._Node* FindRightmostNode2(bxn._Node* _Pnode)
	{
		while (*bgwh(*NodeToPointerSlot(_Pnode)) == 0)
		{
			_Pnode = *NodeToPointerSlot(_Pnode);
		}
		return _Pnode;
	}
	/// <summary>
	/// The result is the fixed constant in b. Because b is positive, the first branch is the one
	/// taken, so the result does not depend on a.
	/// </summary>
	internal unsafe static ulong MaxSizeOf(bxq* a)
	{
		ulong b = 1152921504606846975;
		ulong e;
		if (0uL < b)
		{
			e = b;
		}
		else
		{
			e = 1uL;
		}
		return e;
	}
	/// <summary>
	/// Requests _Count nodes from bgyu with a zero hint argument.
	/// </summary>
	internal unsafe static bxn._Node* AllocateNodes(byb* a, ulong _Count)
	{
		return bgyu(_Count, 0L);
	}
	/// <summary>
	/// DestroyNode2 has an empty body, so this call does no work on the node.
	/// </summary>
	internal unsafe static void DeallocateNode(byb* a, bxn._Node* _Ptr)
	{
		DestroyNode2(_Ptr);
	}
	internal unsafe static void AssignNodeSlot(byc* a, bxn._Node** _Ptr, bxn._Node** _Val)
	{
		ConstructNodeSlot(_Ptr, _Val);
	}
	internal unsafe static void ReleaseNodeSlot(bxn._Node** _Ptr)
	{
	}
	internal unsafe static byc* IdentityByc(byc* a, bxq* b)
	{
		return a;
	}
	internal unsafe static byb* IdentityByb(byb* a, bxq* b)
	{
		return a;
	}
	internal unsafe static void DestroyNode2(bxn._Node* _Ptr)
	{
	}
	internal unsafe static void ConstructNodeSlot(bxn._Node** _Ptr, bxn._Node** _Val)
	{
		bxn._Node** a;
		bxn._Node** b;
		void* c = (void*)_Ptr;
		a = (bxn._Node**)@new(8uL, c);
		if (a != null)
		{
			*(long*)(a) = *(long*)(_Val);
			b = a;
		}
		else
		{
			b = null;
		}
	}
	internal unsafe static AllocatorRebinder* IdentityDw(AllocatorRebinder* a, bxq* b)
	{
		return a;
	}
	/// <summary>
	/// Distance between two positions, computed by avuv after viewing the record as an aco.
	/// </summary>
	internal unsafe static long ComputeDistance(SixteenByteRecord10* a, aco* _Right)
	{
		return avuv((aco*)a, _Right);
	}
	/// <summary>
	/// Both parameters are unused; the result is just a tag value that selects the overload.
	/// </summary>
	internal unsafe static _Scalar_ptr_iterator_tag MakeScalarIteratorTag(long** a, long** b)
	{
		_Scalar_ptr_iterator_tag c;
		_Scalar_ptr_iterator_tag e;
		c = e;
		return c;
	}
	/// <summary>
	/// Writes *_Val into _Count consecutive longs from _First through bgzo. The allocator and tag
	/// arguments only select this overload.
	/// </summary>
	internal unsafe static void FillRange(long* _First, ulong _Count, long* _Val, qc* __unnamed003, _Scalar_ptr_iterator_tag __unnamed004, _Range_checked_iterator_tag __unnamed005)
	{
		bgzo(_First, _Count, _Val);
	}
	internal unsafe static void ReleaseLongRange(long* _First, long* _Last, qc* _Al, _Scalar_ptr_iterator_tag __unnamed003)
	{
	}
	/// <summary>
	/// Returns the raw pointer stored in the iterator slot, through UnwrapIterator.
	/// </summary>
	internal unsafe static long* DerefPointerIterator(long** _It)
	{
		long* a;
		_Unchanged_checked_iterator_base_type_tag b;
		a = UnwrapIterator(_It, b);
		return a;
	}
	internal unsafe static random_access_iterator_tag* RandomAccessCopy(random_access_iterator_tag* a, long** b, long** c)
	{
		return a;
	}
	internal unsafe static _Undefined_move_tag MoveTag(long** a)
	{
		_Undefined_move_tag b;
		_Undefined_move_tag c;
		b = c;
		return b;
	}
	/// <summary>
	/// Sorts the locator range with _Pred through bgzy. The fourth argument is the null pointer
	/// from NullLocator(_First), so only its type reaches bgzy.
	/// </summary>
	internal unsafe static void SortLocatorsRange(LocatorZ* _First, LocatorZ* _Last, SortClass _Pred)
	{
		bgzy(_First, _Last, _Pred, NullLocator(_First));
	}
	/// <summary>
	/// Moves the range from _First to _Last into _Dest using allocator _Al, through bhab, and
	/// returns what bhab returns.
	/// </summary>
	internal unsafe static long* MoveRange(long* _First, long* _Last, long* _Dest, qc* _Al, _Undefined_move_tag __unnamed004, _Range_checked_iterator_tag __unnamed005)
	{
		return bhab(_First, _Last, _Dest, _Al);
	}
	internal unsafe static long* UnwrapIterator(long** _It, _Unchanged_checked_iterator_base_type_tag __unnamed001)
	{
		return *_It;
	}
	/// <summary>
	/// Exchanges the two LocatorZ values through bhad.
	/// </summary>
	internal unsafe static void SwapLocators(LocatorZ* _Left, LocatorZ* _Right)
	{
		bhad(_Left, _Right);
	}
	internal unsafe static long* NullLocatorPointer(LocatorZ* a)
	{
		return null;
	}
	internal unsafe static LocatorZ* NullLocator(LocatorZ* a)
	{
		return null;
	}
	internal unsafe static random_access_iterator_tag* RandomAccessAdvance(random_access_iterator_tag* a, long** b)
	{
		return a;
	}
	/// <summary>
	/// First tears down the header, then frees the memory only when bit 0 of b is set. For example,
	/// b = 1 frees and b = 0 does not. The pointer is returned in both cases, so after a freeing
	/// call it must not be dereferenced.
	/// </summary>
	internal unsafe static void* ReleaseAndFree(byh* a, uint b)
	{
		ReleaseHeader(a);
		if ((b & 1u) != 0u)
		{
			delete(a);
		}
		return (void*)a;
	}
	internal unsafe static void ReleaseHeader(byh* a)
	{
		bhbe((byg*)a);
	}
	/// <summary>
	/// Builds in b an iterator on the node that bhbw(a) reads from the container, bound to
	/// container a, and returns b.
	/// </summary>
	internal unsafe static byg.iterator* BeginIterator(byg* a, byg.iterator* b)
	{
		SetIteratorNode(b, *bhbw(a), a);
		return b;
	}
	internal unsafe static byi* ToMapBaseIterator(byg.iterator* a)
	{
		return ToMapConstBase(a);
	}
	/// <summary>
	/// Map counterpart of IsIteratorNotEqual, backed by bhce.
	/// </summary>
	internal unsafe static bool IsMapIteratorNotEqual2(byg.const_iterator* a, byg.const_iterator* @_Right)
	{
		int c;
		if (!bhce(a, @_Right))
		{
			c = 1;
		}
		else
		{
			c = 0;
		}
		return c != 0;
	}
	/// <summary>
	/// Map teardown runs J to K to L to M, and only DestroyMapM calls bhca.
	/// </summary>
	internal unsafe static void DestroyMapJ(byj* a)
	{
		DestroyMapK((byk*)a);
	}
	internal unsafe static void DestroyMapK(byk* a)
	{
		DestroyMapL((byl*)a);
	}
	internal unsafe static void DestroyMapL(byl* a)
	{
		DestroyMapM((bym*)a);
	}
	internal unsafe static void DestroyMapM(bym* a)
	{
		bhca((byu*)a);
	}
	/// <summary>
	/// Reads the node's value through bhcl and reinterprets it as a ulong key.
	/// </summary>
	internal unsafe static ulong* GetMapKeyPointer(byl._Node* _Pnode)
	{
		return KeyAsPointer(bhcl(_Pnode));
	}
	/// <summary>
	/// Looks up _Keyval with bhcp and binds b to the node bhcp returns, within container a.
	/// </summary>
	internal unsafe static byg.iterator* FindIterator(byg* a, byg.iterator* b, ulong* _Keyval)
	{
		SetIteratorNode(b, bhcp(a, _Keyval), a);
		return b;
	}
	internal unsafe static byn* IdentityByn(byn* a)
	{
		return a;
	}
	internal unsafe static byg.iterator* SetIteratorNode(byg.iterator* a, byl._Node* _Pnode, byg* _Plist)
	{
		bhcv((byg.const_iterator*)a, _Pnode, _Plist);
		return a;
	}
	internal unsafe static byi* ToMapConstBase(byg.iterator* a)
	{
		return bhcw((byg.const_iterator*)a);
	}
	/// <summary>
	/// StepMapIterator goes through bhdk (AdvanceMapConstA), and AdvanceMapIterator goes through
	/// bhdj (AdvanceMapConstB). The two step routines are separate functions, so swapping them
	/// changes traversal.
	/// </summary>
	internal unsafe static byg.iterator* StepMapIterator(byg.iterator* a)
	{
		AdvanceMapConstA((byg.const_iterator*)a);
		return a;
	}
	internal unsafe static byl._Node** MapNodeToPointerSlot(byl._Node* _Pnode)
	{
		return (byl._Node**)_Pnode;
	}
	internal unsafe static ulong* KeyAsPointer(byi* _Val)
	{
		return (ulong*)_Val;
	}
	[SpecialName()]
	internal unsafe static byn* AssignByn(byn* a, byn* b)
	{
		return a;
	}
	internal unsafe static void FreeMapNode(byw* a, byl._Node* _Ptr, ulong __unnamed001)
	{
		delete(_Ptr);
	}
	internal unsafe static void DestroyMapNode(byw* a, byl._Node* _Ptr)
	{
		ReleaseMapNode(_Ptr);
	}
	internal unsafe static void DestroyMapNodeRange(byx* a, byl._Node** _Ptr)
	{
		ReleaseMapNodeSlot(_Ptr);
	}
	internal unsafe static byg.const_iterator* AdvanceMapConstA(byg.const_iterator* a)
	{
		bhdk(a);
		return a;
	}
	internal unsafe static byg.const_iterator* AdvanceMapConstB(byg.const_iterator* a)
	{
		bhdj(a);
		return a;
	}
	internal unsafe static byy* ResetMapIterator(byy* a)
	{
		ResetMapIteratorBase((WordBlock25*)a);
		return a;
	}
	internal unsafe static WordBlock25* ResetMapIteratorBase(WordBlock25* a)
	{
		arpf((_Iterator_base_aux*)a);
		return a;
	}
	internal unsafe static byg.iterator* AdvanceMapIterator(byg.iterator* a)
	{
		AdvanceMapConstB((byg.const_iterator*)a);
		return a;
	}
	/// <summary>
	/// Same walk as FindLeftmostNode4 for map nodes, using bhck for the neighbour and bhch for the
	/// flag.
	/// </summary>
	internal unsafe static byl._Node* FindMapLeftmost(byl._Node* _Pnode)
	{
		while (*bhch(*bhck(_Pnode)) == 0)
		{
			_Pnode = *bhck(_Pnode);
		}
		return _Pnode;
	}
	internal unsafe static byl._Node* FindMapRightmost(byl._Node* _Pnode)
	{
		while (*bhch(*MapNodeToPointerSlot(_Pnode)) == 0)
		{
			_Pnode = *MapNodeToPointerSlot(_Pnode);
		}
		return _Pnode;
	}
	/// <summary>
	/// Same fixed limit as MaxSizeOf, independent of a.
	/// </summary>
	internal unsafe static ulong MaxMapSize(byn* a)
	{
		ulong b = 1152921504606846975;
		ulong e;
		if (0uL < b)
		{
			e = b;
		}
		else
		{
			e = 1uL;
		}
		return e;
	}
	internal unsafe static byl._Node* AllocateMapNodes(byw* a, ulong _Count)
	{
		return bhea(_Count, 0L);
	}
	internal unsafe static void AssignMapNodeSlot(byx* a, byl._Node** _Ptr, byl._Node** _Val)
	{
		ConstructMapNodeSlot(_Ptr, _Val);
	}
	/// <summary>
	/// When both arguments address the same slot, the body is skipped and the slot keeps its value.
	/// </summary>
	internal unsafe static void SwapIndexPointers(BaseIndex** _Left, BaseIndex** _Right)
	{
		if (_Left != _Right)
		{
			BaseIndex* a = *_Left;
			*_Left = *_Right;
			*_Right = a;
		}
	}
	internal unsafe static void ReleaseMapNode(byl._Node* _Ptr)
	{
	}
	internal unsafe static void ReleaseMapNodeSlot(byl._Node** _Ptr)
	{
	}
	internal unsafe static byx* IdentityByx(byx* a, byn* b)
	{
		return a;
	}
	internal unsafe static byw* IdentityByw(byw* a, byn* b)
	{
		return a;
	}
	internal unsafe static void ConstructMapNodeSlot(byl._Node** _Ptr, byl._Node** _Val)
	{
		byl._Node** a;
		byl._Node** b;
		void* c = (void*)_Ptr;
		a = (byl._Node**)@new(8uL, c);
		if (a != null)
		{
			*(long*)(a) = *(long*)(_Val);
			b = a;
		}
		else
		{
			b = null;
		}
	}
	internal unsafe static AllocatorRebinder* IdentityDwMap(AllocatorRebinder* a, byn* b)
	{
		return a;
	}
	/// <summary>
	/// Returns false for every input. result and resultNoData are not written, so callers cannot
	/// rely on them after a false return.
	/// </summary>
	internal unsafe static bool TryGetAttribute(BaseMapDirectory* a, ATTSID* id, ulong idObject, ParserExpression* parser, void* result, bool* resultNoData)
	{
		return false;
	}
	internal unsafe static bool ContainsObject(BaseMapDirectory* a, BaseObject* @object)
	{
		return false;
	}
	internal unsafe static bool TryInsertObject(BaseMapDirectory* a, BaseObject* @object, BaseIndex** newObjectIndex, bool keepStyle)
	{
		return false;
	}
	internal unsafe static bool ValidateObjectIds(BaseMapDirectory* a, NativeList* idObjects)
	{
		return false;
	}
	internal unsafe static bool QueryCollection(BaseMapDirectory* a, ACObjectCollection* collection, ATBox* extent, bool withSemantic, byte maskData)
	{
		return false;
	}
	/// <summary>
	/// Reports closed, and IsReadOnly reports writable, whatever the directory is.
	/// </summary>
	internal unsafe static bool IsOpen(BaseMapDirectory* a)
	{
		return false;
	}
	internal unsafe static bool IsReadOnly(BaseMapDirectory* a)
	{
		return false;
	}
	/// <summary>
	/// Returns index as passed; previousID and previousIndex are not read.
	/// </summary>
	internal unsafe static ulong ComputeNextIndex(BaseMapDirectory* a, ulong index, ulong previousID, ulong previousIndex)
	{
		return index;
	}
	/// <summary>
	/// Object ids and indexes are the same number here, so id 42 maps to index 42.
	/// </summary>
	internal unsafe static ulong ObjectIdToIndex(BaseMapDirectory* a, ulong idObject)
	{
		return idObject;
	}
	/// <summary>
	/// Keeps only the low 32 bits: an index of 4294967301 becomes 5.
	/// </summary>
	internal unsafe static uint IndexToUint(BaseMapDirectory* a, ulong index)
	{
		return (uint)index;
	}
	internal unsafe static bool SortIdList(BaseMapDirectory* a, mf* idList, NativeList* records, ushort sortField, int sortDirection)
	{
		return false;
	}
	/// <summary>
	/// Returns null for every request; HasSemanticField below likewise always reports false.
	/// </summary>
	internal unsafe static void* GetSemanticField(BaseMapDirectory* a, SemanticArrayHeader* arrayHeader, ushort field, bool fieldOnlySemantic, ulong idObject, int subTable, uint idSubObject)
	{
		return null;
	}
	internal unsafe static bool HasSemanticField(BaseMapDirectory* a, SemanticArrayHeader* arrayHeader, ushort field, bool fieldOnlySemantic, ulong idObject, int subTable, uint idSubObject)
	{
		return false;
	}
	/// <summary>
	/// Maps the numeric type code to a small category byte. Several inputs share a category: for
	/// example, 131075 gives 2, and 69632 or 69633 gives 11. Any value not listed falls to the
	/// default and gives 0, so a new type code must be added to a case to get a nonzero category.
	/// </summary>
	internal static byte ConvertTypeCode(int type)
	{
		int a = type;
		switch (a)
		{
		case 1073741825:
			return 14;
		case 69632:
		case 69633:
			return 11;
		case 131089:
		case 131090:
			return 7;
		case 65540:
		case 16777218:
		case 33554450:
			return 6;
		case 65537:
		case 65539:
		case 131073:
		case 131074:
		case 132097:
		case 16777216:
		case 33554432:
		case 67108881:
		case 67108882:
			return 5;
		case 1:
		case 65538:
		case 65555:
		case 65570:
		case 65571:
		case 65586:
		case 65602:
		case 73728:
		case 131585:
		case 131587:
		case 16777217:
		case 33554449:
		case 67108864:
			return 4;
		case 65553:
		case 65554:
		case 65569:
		case 65585:
		case 65618:
		case 131329:
		case 135683:
		case 1073742081:
		case 1073742339:
		case 1073742849:
		case 1073742850:
			return 3;
		case 131075:
			return 2;
		case 1048576:
		case 16777219:
		case 33554451:
			return 1;
		default:
			return 0;
		}
	}
	/// <summary>
	/// The unsigned count from azrb is narrowed to int, so counts above int.MaxValue do not keep
	/// their value.
	/// </summary>
	internal unsafe static int GetDirectoryCount(BaseMapDirectoryList* a)
	{
		return (int)azrb((aow*)a);
	}
	/// <summary>
	/// The int index is converted to ulong, so a negative index becomes a very large unsigned value
	/// before bnwm sees it. PeekDirectoryAt does the same through bhho instead.
	/// </summary>
	internal unsafe static BaseMapDirectory* GetDirectoryAt(BaseMapDirectoryList* a, int index)
	{
		return *bnwm((aow*)a, (ulong)index);
	}
	internal unsafe static BaseMapDirectory* PeekDirectoryAt(BaseMapDirectoryList* a, int index)
	{
		return *bhho((aow*)a, (ulong)index);
	}
	/// <summary>
	/// True exactly when azrb reports a count of zero.
	/// </summary>
	internal unsafe static bool IsDirectoryListEmpty(aow* a)
	{
		int c;
		if (azrb(a) == 0uL)
		{
			c = 1;
		}
		else
		{
			c = 0;
		}
		return c != 0;
	}
	internal unsafe static TableAllocator* IdentityWl(TableAllocator* a)
	{
		return a;
	}
	internal unsafe static BaseMapDirectoryAllocator* IdentityAqd(BaseMapDirectoryAllocator* a)
	{
		return a;
	}
	/// <summary>
	/// Offsets the record in place through its BaseMapDirectoryIterator view by _Off, which may be
	/// negative.
	/// </summary>
	internal unsafe static SixteenByteRecord16* AdvanceBbn(SixteenByteRecord16* a, long _Off)
	{
		bhhz((BaseMapDirectoryIterator*)a, _Off);
		return a;
	}
	/// <summary>
	/// Binds b through asne to the position bgsr returns for _Keyval in a, and returns b.
	/// </summary>
	internal unsafe static mp.const_iterator* FindMpIterator(mp* a, mp.const_iterator* b, ulong* _Keyval)
	{
		asne(b, bgsr(a, _Keyval), a);
		return b;
	}
	internal unsafe static SixteenByteRecord01* AdvanceWk(SixteenByteRecord01* a, long _Off)
	{
		bhid((BlockIterator*)a, _Off);
		return a;
	}
	/// <summary>
	/// Writes *_Val into _Count table pointer slots from _First through bhiw. FillDirectoryRange
	/// does the same for directory pointers through bhix.
	/// </summary>
	internal unsafe static void FillTableRange(ACTableStructure** _First, ulong _Count, ACTableStructure** _Val, TableAllocator* __unnamed003, _Scalar_ptr_iterator_tag __unnamed004, _Range_checked_iterator_tag __unnamed005)
	{
		bhiw(_First, _Count, _Val);
	}
	internal unsafe static void FillDirectoryRange(BaseMapDirectory** _First, ulong _Count, BaseMapDirectory** _Val, BaseMapDirectoryAllocator* __unnamed003, _Scalar_ptr_iterator_tag __unnamed004, _Range_checked_iterator_tag __unnamed005)
	{
		bhix(_First, _Count, _Val);
	}
	internal unsafe static _Undefined_move_tag MoveTagTable(ACTableStructure*** a)
	{
		_Undefined_move_tag b;
		_Undefined_move_tag c;
		b = c;
		return b;
	}
	internal unsafe static _Undefined_move_tag MoveTagDirectory(BaseMapDirectory*** a)
	{
		_Undefined_move_tag b;
		_Undefined_move_tag c;
		b = c;
		return b;
	}
	/// <summary>
	/// Moves the table-pointer range from _First to _Last into _Dest through bcpl with allocator
	/// _Al; the tag arguments only pick this overload.
	/// </summary>
	internal unsafe static ACTableStructure** MoveTableRange(ACTableStructure** _First, ACTableStructure** _Last, ACTableStructure** _Dest, TableAllocator* _Al, _Undefined_move_tag __unnamed004, _Range_checked_iterator_tag __unnamed005)
	{
		return bcpl(_First, _Last, _Dest, _Al);
	}
}
