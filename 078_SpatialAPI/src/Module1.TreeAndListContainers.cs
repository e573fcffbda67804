/*
 * Wraps helpers for node-based containers and a few spatial API objects. The helpers step
 * iterators, allocate and link nodes, walk node chains to their end, tear objects down, and hand
 * over held pointers. Most methods forward to another helper, casting the typed pointer to the
 * iterator or base type that helper expects, and return the same pointer so calls can chain.
 * Teardown runs through chains of one-line casts that end in a single destructor call. The
 * delete-style methods run that destructor first and free the memory only when bit 0 of flags is
 * set. The Take methods read a held pointer and null the holder, so ownership moves to the caller.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using PriveRo.Syvotro.Core.GISCore;
using PriveRo.Syvotro.Core.SpatialAPI;
using App.NativeLayouts;
using ATL;

internal partial class Module1 {
	#region DLL Import

	/// <summary>
	/// Imported with the Cdecl convention. SetLastError keeps the native error code, so callers can
	/// read it through Marshal.GetLastWin32Error straight after the call. Below, the ATL.dh-typed
	/// objects are passed here, including relationship objects and directory info cast to that
	/// type.
	/// </summary>
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void bjfb(ATL.dh* p0);

	/// <summary>
	/// Receives ATL.iw objects. ReleaseFileBuffer calls it before an optional free, and LayerInfo
	/// objects are cast to ATL.iw and passed here too.
	/// </summary>
	[DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void bjft(ATL.iw* p0);
	#endregion

	/// <summary>
	/// The mutable iterator is reinterpreted as its const form, because awtb takes only the const
	/// type. Its result is returned as is.
	/// </summary>
	internal static unsafe afg* IteratorToListHead(bx.iterator* it) {
		return awtb((bx.const_iterator*) it);
	}

	/// <summary>
	/// Steps the caller's iterator in place through AdvanceListConstIteratorStep (axej) and returns
	/// the same pointer, not a copy.
	/// </summary>
	internal static unsafe bx.iterator* AdvanceListIterator(bx.iterator* it) {
		AdvanceListConstIteratorStep((bx.const_iterator*) it);
		return it;
	}

	/// <summary>
	/// Moves the iterator with AdvanceListConstIterator3 (awuw), which is a different step from the
	/// axej step that AdvanceListIterator uses.
	/// </summary>
	internal static unsafe bx.iterator* DecrementListIterator(bx.iterator* it) {
		AdvanceListConstIterator3((bx.const_iterator*) it);
		return it;
	}

	internal static unsafe afh* IteratorToSetHead(bz.iterator* it) {
		return awte((bz.const_iterator*) it);
	}

	/// <summary>
	/// Same in-place pattern as the list version, through AdvanceSetConstIteratorStep (axcu).
	/// </summary>
	internal static unsafe bz.iterator* AdvanceSetIterator2(bz.iterator* it) {
		AdvanceSetConstIteratorStep((bz.const_iterator*) it);
		return it;
	}

	/// <summary>
	/// Uses awux through AdvanceSetConstIterator2, not the axcu step that AdvanceSetIterator2 uses.
	/// </summary>
	internal static unsafe bz.iterator* DecrementSetIterator(bz.iterator* it) {
		AdvanceSetConstIterator2((bz.const_iterator*) it);
		return it;
	}

	internal static unsafe afr* IteratorToDequeHead(cd.iterator* it) {
		return awtg((cd.const_iterator*) it);
	}

	/// <summary>
	/// Ownership transfer: reads the pointer stored at offset 0 of holder, writes null there, and
	/// returns the old value. The caller then owns the list. A second call on the same holder
	/// returns null, because the slot was cleared by the first.
	/// </summary>
	internal static unsafe PriveRo.Syvotro.Core.GISCore.ACFieldDescriptionList* TakeGISFieldDescriptionList(afe* holder) {
		PriveRo.Syvotro.Core.GISCore.ACFieldDescriptionList* result;
		// The read must happen before the clear below, or the held pointer would be lost.
		PriveRo.Syvotro.Core.GISCore.ACFieldDescriptionList* held = *(PriveRo.Syvotro.Core.GISCore.ACFieldDescriptionList**) holder;
		*(PriveRo.Syvotro.Core.GISCore.ACFieldDescriptionList**) holder = null;
		result = held;
		return result;
	}

	/// <summary>
	/// Unlike TakeGISFieldDescriptionList, this leaves the holder untouched, so the holder keeps
	/// ownership of the SpatialAPI object.
	/// </summary>
	internal static unsafe PriveRo.Syvotro.Core.SpatialAPI.SpatialAPI* ReadSpatialApiPointer(afs* holder) {
		return *(PriveRo.Syvotro.Core.SpatialAPI.SpatialAPI**) holder;
	}

	/// <summary>
	/// The buffer address is the address of _Val itself, with no offset, viewed as ulong words.
	/// StringBufferAddress2 below does exactly the same.
	/// </summary>
	internal static unsafe ulong* StringBufferAddress(afr* _Val) {
		return (ulong*) _Val;
	}

	/// <summary>
	/// Nothing is copied from other. Self is returned unchanged, so this assignment leaves the
	/// target's contents as they were.
	/// </summary>
	[SpecialName]
	internal static unsafe agv* AssignNodeHandle(agv* self, agv* other) {
		return self;
	}

	internal static unsafe ulong* StringBufferAddress2(afr* _Val) {
		return (ulong*) _Val;
	}

	/// <summary>
	/// Steps the const iterator in place through awuv and returns the same pointer for chaining.
	/// </summary>
	internal static unsafe bw.const_iterator* AdvanceMapConstIterator(bw.const_iterator* it) {
		awuv(it);
		return it;
	}

	internal static unsafe bx.const_iterator* AdvanceListConstIterator3(bx.const_iterator* it) {
		awuw(it);
		return it;
	}

	internal static unsafe bz.const_iterator* AdvanceSetConstIterator2(bz.const_iterator* it) {
		awux(it);
		return it;
	}

	internal static unsafe cd.const_iterator* AdvanceDequeConstIterator(cd.const_iterator* it) {
		awuz(it);
		return it;
	}

	/// <summary>
	/// The mutable iterator is cast to const so it can share the awvj step in
	/// AdvanceVectorConstIterator.
	/// </summary>
	internal static unsafe ce.iterator* AdvanceVectorIterator(ce.iterator* it) {
		AdvanceVectorConstIterator((ce.const_iterator*) it);
		return it;
	}

	/// <summary>
	/// Returns a fixed limit and never reads self. The constant is positive, so the comparison
	/// selects it. The fallback of 1 would apply only to a zero limit.
	/// </summary>
	internal static unsafe ulong MaxSizeForMap(afu* self) {
		ulong limit = 461168601842738790UL;
		ulong size;
		ulong result;
		if (0UL < limit) {
			size = limit;
		}
		else {
			size = 1UL;
		}
		result = size;
		return result;
	}

	/// <summary>
	/// Same rule and the same constant as MaxSizeForMap.
	/// </summary>
	internal static unsafe ulong MaxSizeForList(agd* self) {
		ulong limit = 461168601842738790UL;
		ulong size;
		ulong result;
		if (0UL < limit) {
			size = limit;
		}
		else {
			size = 1UL;
		}
		result = size;
		return result;
	}

	/// <summary>
	/// Same shape as the other limits but with a smaller constant. The comparison still selects the
	/// constant, because it is above zero.
	/// </summary>
	internal static unsafe ulong MaxSizeForSet(agm* self) {
		ulong limit = 153722867280912930UL;
		ulong size;
		ulong result;
		if (0UL < limit) {
			size = limit;
		}
		else {
			size = 1UL;
		}
		result = size;
		return result;
	}

	internal static unsafe cd.iterator* AdvanceDequeIterator(cd.iterator* it) {
		AdvanceDequeConstIterator((cd.const_iterator*) it);
		return it;
	}

	internal static unsafe ce.const_iterator* AdvanceVectorConstIterator(ce.const_iterator* it) {
		awvj(it);
		return it;
	}

	/// <summary>
	/// The largest of the fixed limits here, selected the same way.
	/// </summary>
	internal static unsafe ulong MaxSizeForNodeList(agv* self) {
		ulong limit = 1152921504606846975UL;
		ulong size;
		ulong result;
		if (0UL < limit) {
			size = limit;
		}
		else {
			size = 1UL;
		}
		result = size;
		return result;
	}

	/// <summary>
	/// Self is not read. _Count goes to awwb unchanged, together with a second argument fixed at 0.
	/// </summary>
	internal static unsafe agu._Node* AllocateListNodes(ahn* self, ulong _Count) {
		return awwb(_Count, 0L);
	}

	/// <summary>
	/// Self is not read. The work is done by CopyListNodeLink, which writes *_Val into the storage
	/// at _Ptr.
	/// </summary>
	internal static unsafe void ConstructListNodeLink(aho* self, agu._Node** _Ptr, agu._Node** _Val) {
		CopyListNodeLink(_Ptr, _Val);
	}

	internal static unsafe ahe._Node* AllocateSetNodes(ahp* self, ulong _Count) {
		return awwe(_Count, 0L);
	}

	internal static unsafe void ConstructSetNodeLink(ahq* self, ahe._Node** _Ptr, ahe._Node** _Val) {
		CopySetNodeLink(_Ptr, _Val);
	}

	/// <summary>
	/// Calls awwj with the fixed arguments 0 and -1 and no other input.
	/// </summary>
	internal static unsafe void ResetSpatialApiState(afk* self) {
		awwj(self, 0L, -1L);
	}

	/// <summary>
	/// Passes nIndex through unchanged. This differs from GetSpatialApiItemChecked only in calling
	/// awwl instead of awwk.
	/// </summary>
	internal static unsafe ATL.iw* GetSpatialApiItem(afk* self, long nIndex) {
		return awwl(self, nIndex);
	}

	internal static unsafe ATL.iw* GetSpatialApiItemChecked(afk* self, long nIndex) {
		return awwk(self, nIndex);
	}

	/// <summary>
	/// Like the other Self helpers below, this ignores other and returns self, so any converting
	/// copy keeps self's state.
	/// </summary>
	internal static unsafe aho* ListSelf(aho* self, agv* other) {
		return self;
	}

	internal static unsafe ahq* SetSelf(ahq* self, agv* other) {
		return self;
	}

	internal static unsafe ahn* ListNodeSelf(ahn* self, agv* other) {
		return self;
	}

	/// <summary>
	/// Placement new reserves 8 bytes, the size of one node pointer in a 64-bit process, at the
	/// caller's storage _Ptr. The node pointer held in *_Val is then copied into that slot. If the
	/// placement call returns null, nothing is written.
	/// </summary>
	internal static unsafe void CopyListNodeLink(agu._Node** _Ptr, agu._Node** _Val) {
		agu._Node** slot;
		agu._Node** stored;
		void* place = (void*) _Ptr;
		slot = (agu._Node**) @new(8UL, place);
		if (slot != null) {
			*slot = *_Val;
			stored = slot;
		}
		else {
			stored = null;
		}
	}

	internal static unsafe ahp* MapSelf(ahp* self, agv* other) {
		return self;
	}

	internal static unsafe void CopySetNodeLink(ahe._Node** _Ptr, ahe._Node** _Val) {
		ahe._Node** slot;
		ahe._Node** stored;
		void* place = (void*) _Ptr;
		slot = (ahe._Node**) @new(8UL, place);
		if (slot != null) {
			*slot = *_Val;
			stored = slot;
		}
		else {
			stored = null;
		}
	}

	internal static unsafe AllocatorRebinder* DequeSelf(AllocatorRebinder* self, agv* other) {
		return self;
	}

	/// <summary>
	/// Runs bjft on the object first. The memory is freed only when bit 0 of flags is set: flags 1
	/// destroys and frees, flags 0 only destroys, for objects the caller frees elsewhere. The
	/// returned pointer equals self in both cases, so it must not be dereferenced after a freeing
	/// call.
	/// </summary>
	internal static unsafe void* ReleaseFileBuffer(ATL.iw* self, uint flags) {
		bjft(self);
		if ((flags & 1) != 0) {
			delete((void*) self);
		}
		return (void*) self;
	}

	internal static unsafe agl._Node* AllocateMapNodes(aht* self, ulong _Count) {
		return awwp(_Count, 0L);
	}

	/// <summary>
	/// Same placement pattern as CopyListNodeLink, for agl nodes.
	/// </summary>
	internal static unsafe void CopyMapNodeLink(agl._Node** _Ptr, agl._Node** _Val) {
		agl._Node** slot;
		agl._Node** stored;
		void* place = (void*) _Ptr;
		slot = (agl._Node**) @new(8UL, place);
		if (slot != null) {
			*slot = *_Val;
			stored = slot;
		}
		else {
			stored = null;
		}
	}

	internal static unsafe void ConstructMapNodeLink(ahu* self, agl._Node** _Ptr, agl._Node** _Val) {
		CopyMapNodeLink(_Ptr, _Val);
	}

	internal static unsafe AllocatorRebinder* DequeSelfForSet(AllocatorRebinder* self, agm* other) {
		return self;
	}

	internal static unsafe aht* MapSelfForSet(aht* self, agm* other) {
		return self;
	}

	internal static unsafe ahu* SetSelfForMap(ahu* self, agm* other) {
		return self;
	}

	[SpecialName]
	internal static unsafe agm* AssignSetHandle(agm* self, agm* other) {
		return self;
	}

	internal static unsafe agc._Node* AllocateDequeNodes(ahy* self, ulong _Count) {
		return awxf(_Count, 0L);
	}

	/// <summary>
	/// Same placement pattern, for agc nodes.
	/// </summary>
	internal static unsafe void CopyDequeNodeLink(agc._Node** _Ptr, agc._Node** _Val) {
		agc._Node** slot;
		agc._Node** stored;
		void* place = (void*) _Ptr;
		slot = (agc._Node**) @new(8UL, place);
		if (slot != null) {
			*slot = *_Val;
			stored = slot;
		}
		else {
			stored = null;
		}
	}

	internal static unsafe void ConstructDequeNodeLink(ahz* self, agc._Node** _Ptr, agc._Node** _Val) {
		CopyDequeNodeLink(_Ptr, _Val);
	}

	internal static unsafe AllocatorRebinder* DequeSelfForList(AllocatorRebinder* self, agd* other) {
		return self;
	}

	internal static unsafe ahy* DequeNodeSelf(ahy* self, agd* other) {
		return self;
	}

	internal static unsafe ahz* DequeNodeLinkSelf(ahz* self, agd* other) {
		return self;
	}

	[SpecialName]
	internal static unsafe agd* AssignListHandle(agd* self, agd* other) {
		return self;
	}

	/// <summary>
	/// Same destroy-then-maybe-free rule as ReleaseFileBuffer, with ayau as the destructor.
	/// </summary>
	internal static unsafe void* ReleaseSpatialApi(PriveRo.Syvotro.Core.SpatialAPI.SpatialAPI* self, uint flags) {
		ayau(self);
		if ((flags & 1) != 0) {
			delete((void*) self);
		}
		return (void*) self;
	}

	internal static unsafe AllocatorRebinder* DequeSelfForMap(AllocatorRebinder* self, afu* other) {
		return self;
	}

	internal static unsafe aie* ListSelfForMap(aie* self, afu* other) {
		return self;
	}

	internal static unsafe aif* SetSelfForMapNode(aif* self, afu* other) {
		return self;
	}

	[SpecialName]
	internal static unsafe afu* AssignMapHandle(afu* self, afu* other) {
		return self;
	}

	/// <summary>
	/// Unlike the other Self helpers, this returns other, not self.
	/// </summary>
	internal static unsafe cm* MapPairSelf(bw* self, cm* other) {
		return other;
	}

	/// <summary>
	/// Same placement pattern, for aft nodes.
	/// </summary>
	internal static unsafe void CopyMapPairNodeLink(aft._Node** _Ptr, aft._Node** _Val) {
		aft._Node** slot;
		aft._Node** stored;
		void* place = (void*) _Ptr;
		slot = (aft._Node**) @new(8UL, place);
		if (slot != null) {
			*slot = *_Val;
			stored = slot;
		}
		else {
			stored = null;
		}
	}

	internal static unsafe void ConstructMapPairNodeLink(aif* self, aft._Node** _Ptr, aft._Node** _Val) {
		CopyMapPairNodeLink(_Ptr, _Val);
	}

	[SpecialName]
	internal static unsafe afi* AssignMapIteratorHandle(afi* self, afi* other) {
		// Both handles are viewed as bw and copied by awru. Self is returned so assignments can
		// chain.
		awru((bw*) self, (bw*) other);
		return self;
	}

	internal static unsafe aft._Node* AllocateMapPairNodes(aie* self, ulong _Count) {
		return awyo(_Count, 0L);
	}

	/// <summary>
	/// Hands both objects, viewed as bw, to awyv and returns self. Any change to either object
	/// comes from awyv.
	/// </summary>
	internal static unsafe afi* SwapMapContents(afi* self, afi* other) {
		awyv((bw*) self, (bw*) other);
		return self;
	}

	/// <summary>
	/// The map teardown chain ends here: DestroyMapTreeRoot, DestroyMapTreeNode and DestroyMapTree
	/// each only cast and pass down, so awyx is the single place where the work happens.
	/// </summary>
	internal static unsafe void DestroyStdTreeBase(agt* self) {
		awyx((ahv*) self);
	}

	internal static unsafe void DestroyMapTree(agl* self) {
		DestroyStdTreeBase((agt*) self);
	}

	internal static unsafe void DestroyMapTreeNode(ahw* self) {
		DestroyMapTree((agl*) self);
	}

	internal static unsafe void DestroyMapTreeRoot(ahx* self) {
		DestroyMapTreeNode((ahw*) self);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool SetConstIteratorNotEqual(bz.const_iterator* self, bz.const_iterator* _Right) {
		int flag;
		if (!awze(self, _Right)) {
			flag = 1;
		}
		else {
			flag = 0;
		}
		return flag != 0;
	}

	/// <summary>
	/// Follows the link that axdf reads, for as long as the node it points to has a zero byte at
	/// axct. Returns the last node before one with a nonzero byte. The chain must reach such a
	/// node, or the loop never ends.
	/// </summary>
	internal static unsafe agl._Node* LeftmostMapNode(agl._Node* _Pnode) {
		while (*axct(*axdf(_Pnode)) == 0) {
			_Pnode = *axdf(_Pnode);
		}
		return _Pnode;
	}

	/// <summary>
	/// RelationshipObjects are released through bjfb by viewing them as ATL.dh.
	/// </summary>
	internal static unsafe void ReleaseRelationshipObjects(PriveRo.Syvotro.Core.SpatialAPI.CompositeSpatialAPI.RelationshipObjects* self) {
		bjfb((ATL.dh*) self);
	}

	/// <summary>
	/// The list teardown chain (DestroyListRoot, DestroyListBase, DestroyListContents) ends here in
	/// axax. DestroyVectorRoot below also ends in axax.
	/// </summary>
	internal static unsafe void DestroyTreeContents(ahi* self) {
		axax((ahr*) self);
	}

	internal static unsafe void DestroyListContents(agu* self) {
		DestroyTreeContents((ahi*) self);
	}

	internal static unsafe void DestroyListBase(ahl* self) {
		DestroyListContents((agu*) self);
	}

	internal static unsafe void DestroyListRoot(ahh* self) {
		DestroyListBase((ahl*) self);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool DequeConstIteratorNotEqual(cd.const_iterator* self, cd.const_iterator* _Right) {
		int flag;
		if (!awzu(self, _Right)) {
			flag = 1;
		}
		else {
			flag = 0;
		}
		return flag != 0;
	}

	/// <summary>
	/// Same walk as LeftmostMapNode, using axar for the link and axah for the stop byte.
	/// </summary>
	internal static unsafe agu._Node* LeftmostListNode(agu._Node* _Pnode) {
		while (*axah(*axar(_Pnode)) == 0) {
			_Pnode = *axar(_Pnode);
		}
		return _Pnode;
	}

	internal static unsafe void DestroyListNodeValue(agu._Node* _Ptr) {
	}

	internal static unsafe void DestroyListNode(ahn* self, agu._Node* _Ptr) {
		DestroyListNodeValue(_Ptr);
	}

	/// <summary>
	/// Differs from LeftmostListNode only in the link it follows: the pointer at offset 0 of each
	/// node, read through ListNodeLinkAddress.
	/// </summary>
	internal static unsafe agu._Node* RightmostListNode(agu._Node* _Pnode) {
		while (*axah(*ListNodeLinkAddress(_Pnode)) == 0) {
			_Pnode = *ListNodeLinkAddress(_Pnode);
		}
		return _Pnode;
	}

	internal static unsafe cd.const_iterator* AdvanceDequeConstIteratorStep(cd.const_iterator* it) {
		axai(it);
		return it;
	}

	/// <summary>
	/// The node and its owning container both go to awrd, so the iterator is bound to that
	/// container.
	/// </summary>
	internal static unsafe cd.iterator* InitDequeIterator(cd.iterator* it, agu._Node* _Pnode, cd* _Plist) {
		awrd((cd.const_iterator*) it, _Pnode, _Plist);
		return it;
	}

	/// <summary>
	/// The starting node is read from *axam(self), and the iterator is bound to self.
	/// </summary>
	internal static unsafe cd.iterator* DequeBeginIterator(cd* self, cd.iterator* it) {
		InitDequeIterator(it, *axam(self), self);
		return it;
	}

	/// <summary>
	/// A node's first field is the link pointer, so the node address itself is the link's address.
	/// </summary>
	internal static unsafe agu._Node** ListNodeLinkAddress(agu._Node* _Pnode) {
		return (agu._Node**) _Pnode;
	}

	internal static unsafe void DestroyListNodeLinkValue(agu._Node** _Ptr) {
	}

	internal static unsafe void DestroyListNodeLink(aho* self, agu._Node** _Ptr) {
		DestroyListNodeLinkValue(_Ptr);
	}

	/// <summary>
	/// Count is ignored. Exactly one node is freed with delete, whatever count says.
	/// </summary>
	internal static unsafe void DeallocateListNode(ahn* self, agu._Node* _Ptr, ulong count) {
		delete((void*) _Ptr);
	}

	internal static unsafe void DestroyVectorBase(afj* self) {
		axau((cd*) self);
	}

	/// <summary>
	/// Destroys through DestroyVectorBase, then frees only if bit 0 of flags is set.
	/// </summary>
	internal static unsafe void* DeleteVectorBase(afj* self, uint flags) {
		DestroyVectorBase(self);
		if ((flags & 1) != 0) {
			delete((void*) self);
		}
		return (void*) self;
	}

	internal static unsafe void DestroyVectorRoot(ahk* self) {
		axax((ahr*) self);
	}

	internal static unsafe void DestroySetTree(ahe* self) {
		DestroyVectorRoot((ahk*) self);
	}

	internal static unsafe void DestroySetTreeNode(ahm* self) {
		DestroySetTree((ahe*) self);
	}

	internal static unsafe void DestroySetTreeRoot(ahj* self) {
		DestroySetTreeNode((ahm*) self);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool VectorConstIteratorNotEqual(ce.const_iterator* self, ce.const_iterator* _Right) {
		int flag;
		if (!axbe(self, _Right)) {
			flag = 1;
		}
		else {
			flag = 0;
		}
		return flag != 0;
	}

	/// <summary>
	/// Same walk for ahe nodes, using axcf for the link and axbr for the stop byte.
	/// </summary>
	internal static unsafe ahe._Node* LeftmostSetNode(ahe._Node* _Pnode) {
		while (*axbr(*axcf(_Pnode)) == 0) {
			_Pnode = *axcf(_Pnode);
		}
		return _Pnode;
	}

	internal static unsafe void DestroySetNodeValue(ahe._Node* _Ptr) {
	}

	internal static unsafe void DestroySetNode(ahp* self, ahe._Node* _Ptr) {
		DestroySetNodeValue(_Ptr);
	}

	/// <summary>
	/// Follows the offset-0 link instead of axcf and stops on the same axbr byte.
	/// </summary>
	internal static unsafe ahe._Node* RightmostSetNode(ahe._Node* _Pnode) {
		while (*axbr(*SetNodeLinkAddress(_Pnode)) == 0) {
			_Pnode = *SetNodeLinkAddress(_Pnode);
		}
		return _Pnode;
	}

	internal static unsafe ce.const_iterator* AdvanceVectorConstIteratorStep(ce.const_iterator* it) {
		axbs(it);
		return it;
	}

	/// <summary>
	/// Runs arpf on the object viewed as _Iterator_base_aux and returns self. The list and map
	/// versions below share this shape.
	/// </summary>
	internal static unsafe WordBlock26* ReleaseIteratorAux(WordBlock26* self) {
		arpf((_Iterator_base_aux*) self);
		return self;
	}

	internal static unsafe aij* ReleaseIteratorBase(aij* self) {
		ReleaseIteratorAux((WordBlock26*) self);
		return self;
	}

	/// <summary>
	/// Binds the iterator to _Plist at _Pnode through awrf.
	/// </summary>
	internal static unsafe ce.iterator* InitVectorIterator(ce.iterator* it, ahe._Node* _Pnode, ce* _Plist) {
		awrf((ce.const_iterator*) it, _Pnode, _Plist);
		return it;
	}

	/// <summary>
	/// The begin node is read from *axbz(self).
	/// </summary>
	internal static unsafe ce.iterator* VectorBeginIterator(ce* self, ce.iterator* it) {
		InitVectorIterator(it, *axbz(self), self);
		return it;
	}

	internal static unsafe ahe._Node** SetNodeLinkAddress(ahe._Node* _Pnode) {
		return (ahe._Node**) _Pnode;
	}

	internal static unsafe void DestroySetNodeLinkValue(ahe._Node** _Ptr) {
	}

	internal static unsafe void DestroySetNodeLink(ahq* self, ahe._Node** _Ptr) {
		DestroySetNodeLinkValue(_Ptr);
	}

	internal static unsafe void DeallocateSetNode(ahp* self, ahe._Node* _Ptr, ulong count) {
		delete((void*) _Ptr);
	}

	internal static unsafe void DestroyStringBase(afq* self) {
		axci((ce*) self);
	}

	/// <summary>
	/// Same destroy-then-maybe-free rule as DeleteVectorBase, with axci as the destructor.
	/// </summary>
	internal static unsafe void* DeleteStringBase(afq* self, uint flags) {
		DestroyStringBase(self);
		if ((flags & 1) != 0) {
			delete((void*) self);
		}
		return (void*) self;
	}

	/// <summary>
	/// Axcn destroys the node's contents. Memory is freed only when bit 0 of flags is set.
	/// </summary>
	internal static unsafe void* DeleteMapNode(agl._Node* self, uint flags) {
		axcn(self);
		if ((flags & 1) != 0) {
			delete((void*) self);
		}
		return (void*) self;
	}

	/// <summary>
	/// Passes flags 0, so the node is destroyed but not freed. Its memory is released separately
	/// through DeallocateMapNode, which must come after this call, not before.
	/// </summary>
	internal static unsafe void DestroyMapNodeValue(agl._Node* _Ptr) {
		DeleteMapNode(_Ptr, 0);
	}

	internal static unsafe void DestroyMapNode(aht* self, agl._Node* _Ptr) {
		DestroyMapNodeValue(_Ptr);
	}

	/// <summary>
	/// Walks the offset-0 link read through MapNodeLinkAddress, stopping on the axct byte as
	/// LeftmostMapNode does.
	/// </summary>
	internal static unsafe agl._Node* LeftmostMapTreeNode(agl._Node* _Pnode) {
		while (*axct(*MapNodeLinkAddress(_Pnode)) == 0) {
			_Pnode = *MapNodeLinkAddress(_Pnode);
		}
		return _Pnode;
	}

	internal static unsafe bz.const_iterator* AdvanceSetConstIteratorStep(bz.const_iterator* it) {
		axcu(it);
		return it;
	}

	internal static unsafe WordBlock05* ReleaseSetIteratorAux(WordBlock05* self) {
		arpf((_Iterator_base_aux*) self);
		return self;
	}

	internal static unsafe aim* ReleaseSetIteratorBase(aim* self) {
		ReleaseSetIteratorAux((WordBlock05*) self);
		return self;
	}

	/// <summary>
	/// Binds the iterator to _Plist at _Pnode through awuh.
	/// </summary>
	internal static unsafe bz.iterator* InitSetIterator(bz.iterator* it, agl._Node* _Pnode, bz* _Plist) {
		awuh((bz.const_iterator*) it, _Pnode, _Plist);
		return it;
	}

	/// <summary>
	/// The begin node is read from *axda(self).
	/// </summary>
	internal static unsafe bz.iterator* SetBeginIterator(bz* self, bz.iterator* it) {
		InitSetIterator(it, *axda(self), self);
		return it;
	}

	internal static unsafe agl._Node** MapNodeLinkAddress(agl._Node* _Pnode) {
		return (agl._Node**) _Pnode;
	}

	internal static unsafe void DestroyMapNodeLinkValue(agl._Node** _Ptr) {
	}

	internal static unsafe void DestroyMapNodeLink(ahu* self, agl._Node** _Ptr) {
		DestroyMapNodeLinkValue(_Ptr);
	}

	internal static unsafe void DeallocateMapNode(aht* self, agl._Node* _Ptr, ulong count) {
		delete((void*) _Ptr);
	}

	internal static unsafe void DestroySetBase(afo* self) {
		axdi((bz*) self);
	}

	/// <summary>
	/// The deque teardown chain (DestroyDequeRoot, DestroyDequeNode, DestroyDequeNodeBase) ends
	/// here in axdk.
	/// </summary>
	internal static unsafe void DestroyDequeBase(agk* self) {
		axdk((aia*) self);
	}

	internal static unsafe void DestroyDequeNodeBase(agc* self) {
		DestroyDequeBase((agk*) self);
	}

	internal static unsafe void DestroyDequeNode(aib* self) {
		DestroyDequeNodeBase((agc*) self);
	}

	internal static unsafe void DestroyDequeRoot(aic* self) {
		DestroyDequeNode((aib*) self);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ListConstIteratorNotEqual(bx.const_iterator* self, bx.const_iterator* _Right) {
		int flag;
		// Negates axdr: it returns true only when axdr reports false.
		if (!axdr(self, _Right)) {
			flag = 1;
		}
		else {
			flag = 0;
		}
		return flag != 0;
	}

	/// <summary>
	/// Same walk for agc nodes, using axev for the link and axei for the stop byte.
	/// </summary>
	internal static unsafe agc._Node* LeftmostDequeNode(agc._Node* _Pnode) {
		while (*axei(*axev(_Pnode)) == 0) {
			_Pnode = *axev(_Pnode);
		}
		return _Pnode;
	}

	internal static unsafe void ReleaseDirectoryInfo(PriveRo.Syvotro.Core.SpatialAPI.CompositeSpatialAPI.DirectoryInfo* self) {
		bjfb((ATL.dh*) self);
	}

	/// <summary>
	/// Same contents-then-maybe-free rule as DeleteMapNode, with axec.
	/// </summary>
	internal static unsafe void* DeleteDequeNode(agc._Node* self, uint flags) {
		axec(self);
		if ((flags & 1) != 0) {
			delete((void*) self);
		}
		return (void*) self;
	}

	/// <summary>
	/// Passes flags 0, so memory is left for DeallocateDequeNode to free.
	/// </summary>
	internal static unsafe void DestroyDequeNodeValue(agc._Node* _Ptr) {
		DeleteDequeNode(_Ptr, 0);
	}

	internal static unsafe void DestroyDequeNodeEntry(ahy* self, agc._Node* _Ptr) {
		DestroyDequeNodeValue(_Ptr);
	}

	/// <summary>
	/// Follows the offset-0 link and stops on the axei byte.
	/// </summary>
	internal static unsafe agc._Node* RightmostDequeNode(agc._Node* _Pnode) {
		while (*axei(*DequeNodeLinkAddress(_Pnode)) == 0) {
			_Pnode = *DequeNodeLinkAddress(_Pnode);
		}
		return _Pnode;
	}

	internal static unsafe bx.const_iterator* AdvanceListConstIteratorStep(bx.const_iterator* it) {
		axej(it);
		return it;
	}

	internal static unsafe WordBlock03* ReleaseListIteratorAux(WordBlock03* self) {
		arpf((_Iterator_base_aux*) self);
		return self;
	}

	internal static unsafe aio* ReleaseListIteratorBase(aio* self) {
		ReleaseListIteratorAux((WordBlock03*) self);
		return self;
	}

	internal static unsafe bx.iterator* InitListIterator(bx.iterator* it, agc._Node* _Pnode, bx* _Plist) {
		awuf((bx.const_iterator*) it, _Pnode, _Plist);
		return it;
	}

	internal static unsafe bx.iterator* ListBeginIterator(bx* self, bx.iterator* it) {
		// The begin node is read from *axep(self) and bound to self through awuf.
		InitListIterator(it, *axep(self), self);
		return it;
	}

	internal static unsafe agc._Node** DequeNodeLinkAddress(agc._Node* _Pnode) {
		return (agc._Node**) _Pnode;
	}

	internal static unsafe void DestroyDequeNodeLinkValue(agc._Node** _Ptr) {
	}

	internal static unsafe void DestroyDequeNodeLink(ahz* self, agc._Node** _Ptr) {
		DestroyDequeNodeLinkValue(_Ptr);
	}

	internal static unsafe void DeallocateDequeNode(ahy* self, agc._Node* _Ptr, ulong count) {
		delete((void*) _Ptr);
	}

	internal static unsafe void DestroyListBaseObject(afm* self) {
		axey((bx*) self);
	}

	/// <summary>
	/// The map-pair teardown chain (DestroyMapPairRoot, DestroyMapPairNode, DestroyMapPairBase)
	/// ends here in axfa.
	/// </summary>
	internal static unsafe void DestroyVectorNodeBase(agb* self) {
		axfa((aid*) self);
	}

	internal static unsafe void DestroyMapPairBase(aft* self) {
		DestroyVectorNodeBase((agb*) self);
	}

	internal static unsafe void DestroyMapPairNode(aig* self) {
		DestroyMapPairBase((aft*) self);
	}

	internal static unsafe void DestroyMapPairRoot(aih* self) {
		DestroyMapPairNode((aig*) self);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool MapConstIteratorNotEqual(bw.const_iterator* self, bw.const_iterator* _Right) {
		int flag;
		if (!axfh(self, _Right)) {
			flag = 1;
		}
		else {
			flag = 0;
		}
		return flag != 0;
	}

	/// <summary>
	/// Same walk for aft nodes, using axgk for the link and axfy for the stop byte.
	/// </summary>
	internal static unsafe aft._Node* LeftmostMapPairNode(aft._Node* _Pnode) {
		while (*axfy(*axgk(_Pnode)) == 0) {
			_Pnode = *axgk(_Pnode);
		}
		return _Pnode;
	}

	internal static unsafe void ReleaseLayerInfo(PriveRo.Syvotro.Core.SpatialAPI.CompositeSpatialAPI.LayerInfo* self) {
		bjft((ATL.iw*) self);
	}

	/// <summary>
	/// Axfs destroys the node's contents. The memory is freed only when bit 0 of flags is set.
	/// </summary>
	internal static unsafe void* DeleteMapPairNode(aft._Node* self, uint flags) {
		axfs(self);
		if ((flags & 1) != 0) {
			delete((void*) self);
		}
		return (void*) self;
	}

	/// <summary>
	/// Passes flags 0. DeallocateMapPairNode frees the memory afterwards.
	/// </summary>
	internal static unsafe void DestroyMapPairNodeValue(aft._Node* _Ptr) {
		DeleteMapPairNode(_Ptr, 0);
	}

	internal static unsafe void DestroyMapPairNodeEntry(aie* self, aft._Node* _Ptr) {
		DestroyMapPairNodeValue(_Ptr);
	}

	/// <summary>
	/// Follows the offset-0 link, stopping on the axfy byte.
	/// </summary>
	internal static unsafe aft._Node* RightmostMapPairNode(aft._Node* _Pnode) {
		while (*axfy(*MapPairNodeLinkAddress(_Pnode)) == 0) {
			_Pnode = *MapPairNodeLinkAddress(_Pnode);
		}
		return _Pnode;
	}

	internal static unsafe bw.const_iterator* AdvanceMapConstIteratorStep(bw.const_iterator* it) {
		axfz(it);
		return it;
	}

	internal static unsafe WordBlock04* ReleaseMapIteratorAux(WordBlock04* self) {
		arpf((_Iterator_base_aux*) self);
		return self;
	}

	internal static unsafe aiq* ReleaseMapIteratorBase(aiq* self) {
		ReleaseMapIteratorAux((WordBlock04*) self);
		return self;
	}

	internal static unsafe bw.iterator* InitMapIterator(bw.iterator* it, aft._Node* _Pnode, bw* _Plist) {
		awqv((bw.const_iterator*) it, _Pnode, _Plist);
		return it;
	}

	/// <summary>
	/// The begin node is read from *axgf(self) and bound to self through awqv.
	/// </summary>
	internal static unsafe bw.iterator* MapBeginIterator(bw* self, bw.iterator* it) {
		InitMapIterator(it, *axgf(self), self);
		return it;
	}

	internal static unsafe aft._Node** MapPairNodeLinkAddress(aft._Node* _Pnode) {
		return (aft._Node**) _Pnode;
	}

	internal static unsafe void DestroyMapPairNodeLinkValue(aft._Node** _Ptr) {
	}

	internal static unsafe void DestroyMapPairNodeLink(aif* self, aft._Node** _Ptr) {
		DestroyMapPairNodeLinkValue(_Ptr);
	}

	internal static unsafe void DeallocateMapPairNode(aie* self, aft._Node* _Ptr, ulong count) {
		delete((void*) _Ptr);
	}

	internal static unsafe void DestroyMapBase(afi* self) {
		axgn((bw*) self);
	}

	/// <summary>
	/// Only the part the two objects share as BaseDataPackerParams is assigned, through
	/// PickPackerParams. Self is returned for chaining.
	/// </summary>
	internal static unsafe PriveRo.Syvotro.Core.SpatialAPI.NullDataPackerParams* AssignNullPackerParams(PriveRo.Syvotro.Core.SpatialAPI.NullDataPackerParams* self, PriveRo.Syvotro.Core.SpatialAPI.NullDataPackerParams* other) {
		PickPackerParams((PriveRo.Syvotro.Core.SpatialAPI.BaseDataPackerParams*) self, (PriveRo.Syvotro.Core.SpatialAPI.BaseDataPackerParams*) other);
		return self;
	}

	/// <summary>
	/// Destroys through bjbr, then frees if bit 0 of flags is set.
	/// </summary>
	internal static unsafe void* DeleteNullPackerParams(PriveRo.Syvotro.Core.SpatialAPI.NullDataPackerParams* self, uint flags) {
		bjbr(self);
		if ((flags & 1) != 0) {
			delete((void*) self);
		}
		return (void*) self;
	}

	/// <summary>
	/// Assigns through the BaseDataPacker view with axqq, so only that base part is copied.
	/// </summary>
	internal static unsafe PriveRo.Syvotro.Core.SpatialAPI.NullDataPacker* AssignNullDataPacker(PriveRo.Syvotro.Core.SpatialAPI.NullDataPacker* self, PriveRo.Syvotro.Core.SpatialAPI.NullDataPacker* other) {
		axqq((PriveRo.Syvotro.Core.SpatialAPI.BaseDataPacker*) self, (PriveRo.Syvotro.Core.SpatialAPI.BaseDataPacker*) other);
		return self;
	}

	internal static unsafe void* DeleteNullDataPacker(PriveRo.Syvotro.Core.SpatialAPI.NullDataPacker* self, uint flags) {
		bjbu(self);
		if ((flags & 1) != 0) {
			delete((void*) self);
		}
		return (void*) self;
	}

	internal static unsafe void OpenSyvotroFile(PriveRo.Syvotro.Core.SpatialAPI.SYVOTROSpatialAPI* self, ATL.iw* fileName) {
	}

	/// <summary>
	/// Linear scan that returns the index of the first entry equal to tagDesc. For example, entries
	/// [5, 9, 9] and tagDesc 9 give 1. An empty list, or no match, gives uint.MaxValue, so callers
	/// must test for that value before indexing.
	/// </summary>
	internal static unsafe uint FindTagIndex(aiv* tags, uint tagDesc) {
		ulong count = axqa(tags);
		for (uint index = 0; index < count; index++) {
			if (*axmb(tags, (ulong) index) == tagDesc) {
				return index;
			}
		}
		return uint.MaxValue;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ReadTagValue(CFile* file, PriveRo.Syvotro.Core.SpatialAPI.TagMap* tag, ATL.dh* value) {
		return axke(file, value, tag);
	}

	/// <summary>
	/// Same destroy-then-maybe-free rule, with axrc.
	/// </summary>
	internal static unsafe void* DeleteImdFile(PriveRo.Syvotro.Core.SpatialAPI.IMDFile* self, uint flags) {
		axrc(self);
		if ((flags & 1) != 0) {
			delete((void*) self);
		}
		return (void*) self;
	}

	/// <summary>
	/// A negative map index is clamped to 0 before the lookup; for example, -3 becomes 0. No upper
	/// bound is checked here, so bnwp receives any non-negative value as is.
	/// </summary>
	internal static unsafe PriveRo.Syvotro.Core.SpatialAPI.MapDirectory* GetMapDirectory(PriveRo.Syvotro.Core.SpatialAPI.SYVOTROSpatialAPI* self, int map) {
		if (map < 0)
			map = 0;
		return (PriveRo.Syvotro.Core.SpatialAPI.MapDirectory*) bnwp((PriveRo.Syvotro.Core.SpatialAPI.BaseSpatialAPI*) self, map);
	}

	/// <summary>
	/// Overwrites the stored pointer without releasing the old one. Whoever held the previous list
	/// stays responsible for it.
	/// </summary>
	internal static unsafe aix* SetStyleListPointer(aix* self, PriveRo.Syvotro.Core.GISCore.ACStyleList* _Ptr) {
		*(PriveRo.Syvotro.Core.GISCore.ACStyleList**) self = _Ptr;
		return self;
	}

	/// <summary>
	/// Reads the stored pointer through ReadStyleListPointer without clearing it, so the holder
	/// keeps ownership.
	/// </summary>
	internal static unsafe PriveRo.Syvotro.Core.GISCore.ACStyleList* GetStyleListPointer(aix* self) {
		return ReadStyleListPointer(self);
	}

	internal static unsafe PriveRo.Syvotro.Core.GISCore.ACStyleList* ReadStyleListPointer(aix* self) {
		return *(PriveRo.Syvotro.Core.GISCore.ACStyleList**) self;
	}

	/// <summary>
	/// Same take-and-clear rule as TakeGISFieldDescriptionList: the old pointer is returned and the
	/// slot is left null, so a second call returns null.
	/// </summary>
	internal static unsafe PriveRo.Syvotro.Core.GISCore.ACStyleList* TakeStyleListPointer(aix* self) {
		PriveRo.Syvotro.Core.GISCore.ACStyleList* result;
		PriveRo.Syvotro.Core.GISCore.ACStyleList* held = *(PriveRo.Syvotro.Core.GISCore.ACStyleList**) self;
		*(PriveRo.Syvotro.Core.GISCore.ACStyleList**) self = null;
		result = held;
		return result;
	}
}
