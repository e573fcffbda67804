/*
 * Thin pointer-level wrappers over native container code. Each routine recasts its self pointer to
 * a layout type and forwards to one helper, and most return that same pointer so calls can be
 * chained. Range initializers pass an element address and its owning container to a per-type
 * helper. Release routines take two hops, ending in arpf on the shared iterator base. Node
 * routines walk, allocate, copy and free nodes through per-type helpers, and iterators are built
 * from an owner's first node, advanced in place and compared through negated helpers. No routine
 * keeps state of its own; every effect lives in the memory behind the pointers.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using App.NativeLayouts;

internal partial class Module1
{
	/// <summary>
	/// Views the storage at self as a StyleIterator so that bard can fill it from the element slot
	/// _Ptr and the owner _Pvector. The same address is returned under its bbk type, so a caller
	/// can initialize and use the record in one expression.
	/// </summary>
	internal static unsafe bbk* InitStyleRange(bbk* self, PriveRo.Syvotro.Core.GISCore.ACStyle** _Ptr, _Container_base_aux* _Pvector)
	{
		// _Ptr points at a slot that holds an ACStyle pointer, so bard receives two levels of
		// indirection rather than the styles themselves.
		bard((StyleIterator*)self, _Ptr, _Pvector);
		return self;
	}

	/// <summary>
	/// Follows the same pattern for edit actions, with barf seeing the record as an
	/// EditActionIterator. The element address and the container are forwarded untouched, so
	/// callers must pass an address that lies within _Pvector.
	/// </summary>
	internal static unsafe SixteenByteRecord19* InitActionRange(SixteenByteRecord19* self, PriveRo.Syvotro.Core.SpatialAPI.EditFeatureLayer.Action** _Ptr, _Container_base_aux* _Pvector)
	{
		barf((EditActionIterator*)self, _Ptr, _Pvector);
		return self;
	}

	/// <summary>
	/// Like the style and action ranges, _Ptr here addresses pointer slots (BaseMapDirectory**).
	/// The block ranges that follow instead address the items themselves.
	/// </summary>
	internal static unsafe SixteenByteRecord16* InitDirectoryRange(SixteenByteRecord16* self, PriveRo.Syvotro.Core.SpatialAPI.BaseMapDirectory** _Ptr, _Container_base_aux* _Pvector)
	{
		barg((BaseMapDirectoryIterator*)self, _Ptr, _Pvector);
		return self;
	}

	/// <summary>
	/// TIN block items are addressed in place. Only self changes type; _Ptr and _Pvector reach barh
	/// exactly as given.
	/// </summary>
	internal static unsafe SixteenByteRecord33* InitTinBlockRange(SixteenByteRecord33* self, PriveRo.Syvotro.Core.SpatialAPI.TINIndex.TableBlocksItem* _Ptr, _Container_base_aux* _Pvector)
	{
		barh((TinBlockIterator*)self, _Ptr, _Pvector);
		return self;
	}

	/// <summary>
	/// Matches the TIN variant, but the item type is ShellIndex.TableBlocksItem and the helper is
	/// bari. Two item types with the same short name exist, so the namespace qualifier matters.
	/// </summary>
	internal static unsafe SixteenByteRecord30* InitShellBlockRange(SixteenByteRecord30* self, PriveRo.Syvotro.Core.SpatialAPI.ShellIndex.TableBlocksItem* _Ptr, _Container_base_aux* _Pvector)
	{
		bari((ShellBlockIterator*)self, _Ptr, _Pvector);
		return self;
	}

	/// <summary>
	/// Graph node blocks and the arc blocks below share Graph3DIndex as their owner type but use
	/// separate item types and helpers (barj, bark). One cannot stand in for the other.
	/// </summary>
	internal static unsafe SixteenByteRecord22* InitGraphNodeBlockRange(SixteenByteRecord22* self, PriveRo.Syvotro.Core.SpatialAPI.Graph3DIndex.TableNodesBlocksItem* _Ptr, _Container_base_aux* _Pvector)
	{
		barj((NodeBlockIterator*)self, _Ptr, _Pvector);
		return self;
	}

	internal static unsafe SixteenByteRecord21* InitGraphArcBlockRange(SixteenByteRecord21* self, PriveRo.Syvotro.Core.SpatialAPI.Graph3DIndex.TableArcsBlocksItem* _Ptr, _Container_base_aux* _Pvector)
	{
		bark((ArcBlockIterator*)self, _Ptr, _Pvector);
		return self;
	}

	/// <summary>
	/// The cast only holds while SixteenByteRecord17 and the layout barp expects describe the same
	/// bytes. Changing either struct breaks the returned self.
	/// </summary>
	internal static unsafe SixteenByteRecord17* InitSearchWayRange(SixteenByteRecord17* self, PriveRo.Syvotro.Core.SpatialAPI.DBSemanticIndex.SearchWay* _Ptr, _Container_base_aux* _Pvector)
	{
		barp((av*)self, _Ptr, _Pvector);
		return self;
	}

	/// <summary>
	/// Preview headers go through batf. self is reinterpreted the same way as in the other range
	/// initializers.
	/// </summary>
	internal static unsafe SixteenByteRecord26* InitPreviewHeaderRange(SixteenByteRecord26* self, PriveRo.Syvotro.Core.SpatialAPI.Preview.PreviewHeader* _Ptr, _Container_base_aux* _Pvector)
	{
		batf((bg*)self, _Ptr, _Pvector);
		return self;
	}

	/// <summary>
	/// ThemeInflection and ThemeInflectionInt64 (next) have separate records, layouts and helpers
	/// (batn, bato), so the 32- and 64-bit variants never share an initializer.
	/// </summary>
	internal static unsafe SixteenByteRecord36* InitThemeInflectionRange(SixteenByteRecord36* self, PriveRo.Syvotro.Core.SpatialAPI.ThemeInflection* _Ptr, _Container_base_aux* _Pvector)
	{
		batn((bk*)self, _Ptr, _Pvector);
		return self;
	}

	internal static unsafe SixteenByteRecord37* InitThemeInflectionInt64Range(SixteenByteRecord37* self, PriveRo.Syvotro.Core.SpatialAPI.ThemeInflectionInt64* _Ptr, _Container_base_aux* _Pvector)
	{
		bato((bl*)self, _Ptr, _Pvector);
		return self;
	}

	/// <summary>
	/// Themes are held as pointers, so _Ptr is Theme**, as in the qualitative inflection range
	/// further down.
	/// </summary>
	internal static unsafe SixteenByteRecord35* InitThemeRange(SixteenByteRecord35* self, PriveRo.Syvotro.Core.SpatialAPI.Theme** _Ptr, _Container_base_aux* _Pvector)
	{
		batp((bm*)self, _Ptr, _Pvector);
		return self;
	}

	/// <summary>
	/// Scale inflections are addressed by value (ScaleInflection*), unlike qualitative inflections,
	/// whose slots hold pointers.
	/// </summary>
	internal static unsafe SixteenByteRecord29* InitScaleInflectionRange(SixteenByteRecord29* self, PriveRo.Syvotro.Core.SpatialAPI.ScaleInflection* _Ptr, _Container_base_aux* _Pvector)
	{
		batq((bn*)self, _Ptr, _Pvector);
		return self;
	}

	internal static unsafe SixteenByteRecord28* InitQualitativeInflectionRange(SixteenByteRecord28* self, PriveRo.Syvotro.Core.SpatialAPI.QualitativeInflection** _Ptr, _Container_base_aux* _Pvector)
	{
		batv((bp*)self, _Ptr, _Pvector);
		return self;
	}

	/// <summary>
	/// First step of a two-hop release. The record is recast to WordBlock27 for
	/// ReleaseIteratorBase01, which hands it to arpf as an _Iterator_base_aux, and self comes back
	/// so the caller keeps its typed pointer.
	/// </summary>
	internal static unsafe bfa* ReleaseVectorIterator01(bfa* self)
	{
		ReleaseIteratorBase01((WordBlock27*)self);
		return self;
	}

	/// <summary>
	/// The numeric suffix pairs each wrapper with the base releaser of the same number, while the
	/// block type varies. For example, 02 goes through WordBlock54 and 14 through WordBlock69.
	/// </summary>
	internal static unsafe bfc* ReleaseVectorIterator02(bfc* self)
	{
		ReleaseIteratorBase02((WordBlock54*)self);
		return self;
	}

	internal static unsafe bfd* ReleaseVectorIterator03(bfd* self)
	{
		ReleaseIteratorBase03((WordBlock17*)self);
		return self;
	}

	internal static unsafe bfe* ReleaseVectorIterator04(bfe* self)
	{
		ReleaseIteratorBase04((WordBlock22*)self);
		return self;
	}

	internal static unsafe bff* ReleaseVectorIterator05(bff* self)
	{
		ReleaseIteratorBase05((WordBlock09*)self);
		return self;
	}

	internal static unsafe bfg* ReleaseVectorIterator06(bfg* self)
	{
		ReleaseIteratorBase06((WordBlock11*)self);
		return self;
	}

	internal static unsafe bfh* ReleaseVectorIterator07(bfh* self)
	{
		ReleaseIteratorBase07((WordBlock18*)self);
		return self;
	}

	internal static unsafe bfi* ReleaseVectorIterator08(bfi* self)
	{
		ReleaseIteratorBase08((WordBlock23*)self);
		return self;
	}

	internal static unsafe bfj* ReleaseVectorIterator09(bfj* self)
	{
		ReleaseIteratorBase09((WordBlock10*)self);
		return self;
	}

	internal static unsafe bfk* ReleaseVectorIterator10(bfk* self)
	{
		ReleaseIteratorBase10((WordBlock19*)self);
		return self;
	}

	internal static unsafe bfl* ReleaseVectorIterator11(bfl* self)
	{
		ReleaseIteratorBase11((WordBlock24*)self);
		return self;
	}

	internal static unsafe bfm* ReleaseVectorIterator12(bfm* self)
	{
		ReleaseIteratorBase12((WordBlock08*)self);
		return self;
	}

	internal static unsafe bfn* ReleaseVectorIterator13(bfn* self)
	{
		ReleaseIteratorBase13((WordBlock35*)self);
		return self;
	}

	internal static unsafe bfo* ReleaseVectorIterator14(bfo* self)
	{
		ReleaseIteratorBase14((WordBlock69*)self);
		return self;
	}

	internal static unsafe bfp* ReleaseVectorIterator15(bfp* self)
	{
		ReleaseIteratorBase15((WordBlock30*)self);
		return self;
	}

	internal static unsafe bfq* ReleaseVectorIterator16(bfq* self)
	{
		ReleaseIteratorBase16((WordBlock28*)self);
		return self;
	}

	internal static unsafe bfr* ReleaseVectorIterator17(bfr* self)
	{
		ReleaseIteratorBase17((WordBlock38*)self);
		return self;
	}

	/// <summary>
	/// Base releasers 01 to 17 share one body: the block is viewed as _Iterator_base_aux and arpf
	/// does the work. Any change to arpf therefore reaches all of them, and the later 24 to 29, at
	/// once.
	/// </summary>
	internal static unsafe WordBlock27* ReleaseIteratorBase01(WordBlock27* self)
	{
		arpf((_Iterator_base_aux*)self);
		return self;
	}

	internal static unsafe WordBlock54* ReleaseIteratorBase02(WordBlock54* self)
	{
		arpf((_Iterator_base_aux*)self);
		return self;
	}

	internal static unsafe WordBlock17* ReleaseIteratorBase03(WordBlock17* self)
	{
		arpf((_Iterator_base_aux*)self);
		return self;
	}

	internal static unsafe WordBlock22* ReleaseIteratorBase04(WordBlock22* self)
	{
		arpf((_Iterator_base_aux*)self);
		return self;
	}

	internal static unsafe WordBlock09* ReleaseIteratorBase05(WordBlock09* self)
	{
		arpf((_Iterator_base_aux*)self);
		return self;
	}

	internal static unsafe WordBlock11* ReleaseIteratorBase06(WordBlock11* self)
	{
		arpf((_Iterator_base_aux*)self);
		return self;
	}

	internal static unsafe WordBlock18* ReleaseIteratorBase07(WordBlock18* self)
	{
		arpf((_Iterator_base_aux*)self);
		return self;
	}

	internal static unsafe WordBlock23* ReleaseIteratorBase08(WordBlock23* self)
	{
		arpf((_Iterator_base_aux*)self);
		return self;
	}

	internal static unsafe WordBlock10* ReleaseIteratorBase09(WordBlock10* self)
	{
		arpf((_Iterator_base_aux*)self);
		return self;
	}

	internal static unsafe WordBlock19* ReleaseIteratorBase10(WordBlock19* self)
	{
		arpf((_Iterator_base_aux*)self);
		return self;
	}

	internal static unsafe WordBlock24* ReleaseIteratorBase11(WordBlock24* self)
	{
		arpf((_Iterator_base_aux*)self);
		return self;
	}

	internal static unsafe WordBlock08* ReleaseIteratorBase12(WordBlock08* self)
	{
		arpf((_Iterator_base_aux*)self);
		return self;
	}

	internal static unsafe WordBlock35* ReleaseIteratorBase13(WordBlock35* self)
	{
		arpf((_Iterator_base_aux*)self);
		return self;
	}

	internal static unsafe WordBlock69* ReleaseIteratorBase14(WordBlock69* self)
	{
		arpf((_Iterator_base_aux*)self);
		return self;
	}

	internal static unsafe WordBlock30* ReleaseIteratorBase15(WordBlock30* self)
	{
		arpf((_Iterator_base_aux*)self);
		return self;
	}

	internal static unsafe WordBlock28* ReleaseIteratorBase16(WordBlock28* self)
	{
		arpf((_Iterator_base_aux*)self);
		return self;
	}

	internal static unsafe WordBlock38* ReleaseIteratorBase17(WordBlock38* self)
	{
		arpf((_Iterator_base_aux*)self);
		return self;
	}

	/// <summary>
	/// Descends from _Pnode along the link that bamw yields and returns the last node reached
	/// before a node whose byte from bazw is nonzero.
	/// </summary>
	internal static unsafe ayg._Node* FindLeftmostNode2(ayg._Node* _Pnode)
	{
		// Reads the link target first and then its flag. If the first target is already flagged,
		// the loop body never runs and _Pnode is returned unchanged.
		while (*bazw(*bamw(_Pnode)) == 0)
		{
			// One step per pass. Example: with A linking to B, B to C, and C flagged, the check on
			// B's flag moves to B, and the check on C's flag stops there, so B is returned.
			_Pnode = *bamw(_Pnode);
		}
		return _Pnode;
	}

	/// <summary>
	/// Node storage comes from bckj with the requested count and a zero second argument. The result
	/// is returned as given, with no check here for failure.
	/// </summary>
	internal static unsafe ayg._Node* AllocateNode(bcr* allocator, ulong _Count)
	{
		return bckj(_Count, 0L);
	}

	/// <summary>
	/// Releases a node through DestroyAygNode. The allocator argument plays no part in the call.
	/// </summary>
	internal static unsafe void DeallocateNode(bcr* allocator, ayg._Node* _Ptr)
	{
		DestroyAygNode(_Ptr);
	}

	/// <summary>
	/// Copies the node pointer in _Val into the slot at _Ptr through CopyAygNode. Both arguments
	/// are pointer slots, not nodes.
	/// </summary>
	internal static unsafe void ConstructNodeRange(bcs* allocator, ayg._Node** _Ptr, ayg._Node** _Val)
	{
		CopyAygNode(_Ptr, _Val);
	}

	/// <summary>
	/// SpecialName flags this member as special-named in metadata. The assignment is delegated to
	/// bbkp on cr views of both operands, and self is returned for chaining.
	/// </summary>
	[SpecialName]
	internal static unsafe bgm* AssignVectorIterator01(bgm* self, bgm* other)
	{
		bbkp((cr*)self, (cr*)other);
		return self;
	}

	/// <summary>
	/// Destruction counterpart of the assignment above. bbkq runs on the same cr view, so
	/// assignment and destruction must agree on that layout.
	/// </summary>
	internal static unsafe void DestroyVectorIterator01(bgm* self)
	{
		bbkq((cr*)self);
	}

	[SpecialName]
	internal static unsafe bgn* AssignVectorIterator02(bgn* self, bgn* other)
	{
		// This pair and the next share the shape of 01: assignment and destruction each go to
		// their own helper (bbkr/bbks, then bbkt/bbku) on a matching view of self.
		bbkr((CharKeyMap*)self, (CharKeyMap*)other);
		return self;
	}

	internal static unsafe void DestroyVectorIterator02(bgn* self)
	{
		bbks((CharKeyMap*)self);
	}

	[SpecialName]
	internal static unsafe RecordListHandle* AssignVectorIterator03(RecordListHandle* self, RecordListHandle* other)
	{
		bbkt((RecordList*)self, (RecordList*)other);
		return self;
	}

	internal static unsafe void DestroyVectorIterator03(RecordListHandle* self)
	{
		bbku((RecordList*)self);
	}

	[SpecialName]
	internal static unsafe bgp* AssignVectorIterator04(bgp* self, bgp* other)
	{
		// Pairs 04 to 06 go to bbju/bbjv, bbkh/bbki and bbkk/bbkl on the cn, co and cq views. In
		// every pair, assign returns self and destroy returns nothing.
		bbju((cn*)self, (cn*)other);
		return self;
	}

	internal static unsafe void DestroyVectorIterator04(bgp* self)
	{
		bbjv((cn*)self);
	}

	[SpecialName]
	internal static unsafe bgq* AssignVectorIterator05(bgq* self, bgq* other)
	{
		bbkh((co*)self, (co*)other);
		return self;
	}

	internal static unsafe void DestroyVectorIterator05(bgq* self)
	{
		bbki((co*)self);
	}

	[SpecialName]
	internal static unsafe bgr* AssignVectorIterator06(bgr* self, bgr* other)
	{
		bbkk((cq*)self, (cq*)other);
		return self;
	}

	internal static unsafe void DestroyVectorIterator06(bgr* self)
	{
		bbkl((cq*)self);
	}

	/// <summary>
	/// Destruction reaches its helper through several casts. 01 runs bgz to bim, then bis, then
	/// biy, and finally bblz on a bje view. Each hop only changes the pointer's type.
	/// </summary>
	internal static unsafe void DestroyListNode01(bgz* self)
	{
		DestroyListNodeChain01((bim*)self);
	}

	/// <summary>
	/// Chain 02 runs bhh to bin, bit, biz and then bbmi. Chains 03 to 06 follow the same four-hop
	/// pattern down to bbmq, bbmy, bbnh and bbno.
	/// </summary>
	internal static unsafe void DestroyListNode02(bhh* self)
	{
		DestroyListNodeChain02((bin*)self);
	}

	internal static unsafe void DestroyListNode03(bhp* self)
	{
		DestroyListNodeChain03((bio*)self);
	}

	internal static unsafe void DestroyListNode04(bhx* self)
	{
		DestroyListNodeChain04((bip*)self);
	}

	internal static unsafe void DestroyListNode05(bie* self)
	{
		DestroyListNodeChain05((biq*)self);
	}

	internal static unsafe void DestroyListNode06(bil* self)
	{
		DestroyListNodeChain06((bir*)self);
	}

	/// <summary>
	/// Middle links of the chains: 01 to 06 forward to 07 to 12, which in turn reach 13 to 18.
	/// Those last ones call the helpers that do the work.
	/// </summary>
	internal static unsafe void DestroyListNodeChain01(bim* self)
	{
		DestroyListNodeChain07((bis*)self);
	}

	internal static unsafe void DestroyListNodeChain02(bin* self)
	{
		DestroyListNodeChain08((bit*)self);
	}

	internal static unsafe void DestroyListNodeChain03(bio* self)
	{
		DestroyListNodeChain09((biu*)self);
	}

	internal static unsafe void DestroyListNodeChain04(bip* self)
	{
		DestroyListNodeChain10((biv*)self);
	}

	internal static unsafe void DestroyListNodeChain05(biq* self)
	{
		DestroyListNodeChain11((biw*)self);
	}

	internal static unsafe void DestroyListNodeChain06(bir* self)
	{
		DestroyListNodeChain12((bix*)self);
	}

	internal static unsafe void DestroyListNodeChain07(bis* self)
	{
		DestroyListNodeChain13((biy*)self);
	}

	internal static unsafe void DestroyListNodeChain08(bit* self)
	{
		DestroyListNodeChain14((biz*)self);
	}

	internal static unsafe void DestroyListNodeChain09(biu* self)
	{
		DestroyListNodeChain15((bja*)self);
	}

	internal static unsafe void DestroyListNodeChain10(biv* self)
	{
		DestroyListNodeChain16((bjb*)self);
	}

	internal static unsafe void DestroyListNodeChain11(biw* self)
	{
		DestroyListNodeChain17((bjc*)self);
	}

	internal static unsafe void DestroyListNodeChain12(bix* self)
	{
		DestroyListNodeChain18((bjd*)self);
	}

	internal static unsafe void DestroyListNodeChain13(biy* self)
	{
		bblz((bje*)self);
	}

	internal static unsafe void DestroyListNodeChain14(biz* self)
	{
		bbmi((bjf*)self);
	}

	internal static unsafe void DestroyListNodeChain15(bja* self)
	{
		bbmq((bjg*)self);
	}

	internal static unsafe void DestroyListNodeChain16(bjb* self)
	{
		bbmy((bjh*)self);
	}

	internal static unsafe void DestroyListNodeChain17(bjc* self)
	{
		bbnh((bji*)self);
	}

	internal static unsafe void DestroyListNodeChain18(bjd* self)
	{
		bbno((bjj*)self);
	}

	/// <summary>
	/// Gives back value exactly as passed. Only value determines the result.
	/// </summary>
	internal static unsafe ch* CopyIteratorOwner01(cn* owner, ch* value)
	{
		return value;
	}

	/// <summary>
	/// Returns self without reading other, so the left operand's bytes stay as they were. The same
	/// holds for the other numbered AssignIteratorValue methods up to 06.
	/// </summary>
	[SpecialName]
	internal static unsafe bgs* AssignIteratorValue01(bgs* self, bgs* other)
	{
		return self;
	}

	internal static unsafe ck* CopyIteratorOwner02(co* owner, ck* value)
	{
		return value;
	}

	[SpecialName]
	internal static unsafe bha* AssignIteratorValue02(bha* self, bha* other)
	{
		return self;
	}

	internal static unsafe ck* CopyIteratorOwner03(cq* owner, ck* value)
	{
		return value;
	}

	[SpecialName]
	internal static unsafe bhi* AssignIteratorValue03(bhi* self, bhi* other)
	{
		return self;
	}

	internal static unsafe cv* CopyIteratorOwner04(cr* owner, cv* value)
	{
		return value;
	}

	[SpecialName]
	internal static unsafe bhq* AssignIteratorValue04(bhq* self, bhq* other)
	{
		return self;
	}

	/// <summary>
	/// Assignment between ByteBufferAllocator records changes nothing. BitAllocator at 06 behaves
	/// the same way.
	/// </summary>
	[SpecialName]
	internal static unsafe ByteBufferAllocator* AssignIteratorValue05(ByteBufferAllocator* self, ByteBufferAllocator* other)
	{
		return self;
	}

	internal static unsafe cv* CopyIteratorOwner05(CharKeyMap* owner, cv* value)
	{
		return value;
	}

	internal static unsafe ComparerCw* CopyIteratorOwner06(RecordList* owner, ComparerCw* value)
	{
		return value;
	}

	[SpecialName]
	internal static unsafe BitAllocator* AssignIteratorValue06(BitAllocator* self, BitAllocator* other)
	{
		return self;
	}

	/// <summary>
	/// 4U / 8U is unsigned integer division and evaluates to 0, so the pointer moves by nothing.
	/// The slot returned is the node's own address read as its first pointer-sized field. All six
	/// NodeLinkSlot methods use the same arithmetic.
	/// </summary>
	internal static unsafe bis._Node** NodeLinkSlot01(bis._Node* _Pnode)
	{
		return (bis._Node**)(_Pnode + 4U / 8U);
	}

	/// <summary>
	/// Reads the first node of the owner through bbny and builds the iterator in caller-supplied
	/// storage. That storage is returned, so no iterator is allocated here.
	/// </summary>
	internal static unsafe cn.iterator* BeginIteratorOwner01(cn* list, cn.iterator* result)
	{
		InitListIterator01(result, *bbny(list), list);
		return result;
	}

	/// <summary>
	/// Walks the link that bbnt yields until the node it points to carries a nonzero bbnq flag. As
	/// with FindLeftmostNode2, a flagged first target returns _Pnode itself.
	/// </summary>
	internal static unsafe bis._Node* FindLeftmostNodeList01(bis._Node* _Pnode)
	{
		while (*bbnq(*bbnt(_Pnode)) == 0)
		{
			_Pnode = *bbnt(_Pnode);
		}
		return _Pnode;
	}

	/// <summary>
	/// Mirror of the leftmost walk, except that it follows the first-field slot from
	/// NodeLinkSlot01. The stop test uses the same bbnq flag, so both walks halt at the same kind
	/// of node.
	/// </summary>
	internal static unsafe bis._Node* FindRightmostNodeList01(bis._Node* _Pnode)
	{
		while (*bbnq(*NodeLinkSlot01(_Pnode)) == 0)
		{
			_Pnode = *NodeLinkSlot01(_Pnode);
		}
		return _Pnode;
	}

	/// <summary>
	/// Frees the node block with delete. Only the pointer is passed on, so how much is freed
	/// depends on delete, not on _Count.
	/// </summary>
	internal static unsafe void FreeNodeBlock01(bjk* allocator, bis._Node* _Ptr, ulong _Count)
	{
		delete(_Ptr);
	}

	/// <summary>
	/// Passes the head slot to NoOpBisNode. The allocator record goes no further.
	/// </summary>
	internal static unsafe void FreeNodeHead01(bjl* allocator, bis._Node** _Ptr)
	{
		NoOpBisNode(_Ptr);
	}

	internal static unsafe bit._Node** NodeLinkSlot02(bit._Node* _Pnode)
	{
		return (bit._Node**)(_Pnode + 4U / 8U);
	}

	/// <summary>
	/// Same construction as BeginIteratorOwner01, reading the first node through bbop and
	/// initializing the iterator with InitListIterator02.
	/// </summary>
	internal static unsafe co.iterator* BeginIteratorOwner02(co* list, co.iterator* result)
	{
		InitListIterator02(result, *bbop(list), list);
		return result;
	}

	/// <summary>
	/// The link comes from bbok and the stop flag from bboh. This pairing must match the one used
	/// by the rightmost walk below.
	/// </summary>
	internal static unsafe bit._Node* FindLeftmostNodeList02(bit._Node* _Pnode)
	{
		while (*bboh(*bbok(_Pnode)) == 0)
		{
			_Pnode = *bbok(_Pnode);
		}
		return _Pnode;
	}

	internal static unsafe bit._Node* FindRightmostNodeList02(bit._Node* _Pnode)
	{
		while (*bboh(*NodeLinkSlot02(_Pnode)) == 0)
		{
			_Pnode = *NodeLinkSlot02(_Pnode);
		}
		return _Pnode;
	}

	internal static unsafe void FreeNodeBlock02(bjm* allocator, bit._Node* _Ptr, ulong _Count)
	{
		delete(_Ptr);
	}

	internal static unsafe void FreeNodeHead02(bjn* allocator, bit._Node** _Ptr)
	{
		NoOpBitNode(_Ptr);
	}

	internal static unsafe biu._Node** NodeLinkSlot03(biu._Node* _Pnode)
	{
		return (biu._Node**)(_Pnode + 4U / 8U);
	}

	/// <summary>
	/// For cq owners the first node comes from bbpg. The leftmost walk uses bbpb and bboy.
	/// </summary>
	internal static unsafe cq.iterator* BeginIteratorOwner03(cq* list, cq.iterator* result)
	{
		InitListIterator03(result, *bbpg(list), list);
		return result;
	}

	internal static unsafe biu._Node* FindLeftmostNodeList03(biu._Node* _Pnode)
	{
		while (*bboy(*bbpb(_Pnode)) == 0)
		{
			_Pnode = *bbpb(_Pnode);
		}
		return _Pnode;
	}

	internal static unsafe biu._Node* FindRightmostNodeList03(biu._Node* _Pnode)
	{
		while (*bboy(*NodeLinkSlot03(_Pnode)) == 0)
		{
			_Pnode = *NodeLinkSlot03(_Pnode);
		}
		return _Pnode;
	}

	internal static unsafe void FreeNodeBlock03(bjo* allocator, biu._Node* _Ptr, ulong _Count)
	{
		delete(_Ptr);
	}

	internal static unsafe void FreeNodeHead03(bjp* allocator, biu._Node** _Ptr)
	{
		NoOpBiuNode(_Ptr);
	}

	internal static unsafe biv._Node** NodeLinkSlot04(biv._Node* _Pnode)
	{
		return (biv._Node**)(_Pnode + 4U / 8U);
	}

	/// <summary>
	/// cr owners read their first node through bbpx. The walks below use bbps for the link and bbpp
	/// for the flag.
	/// </summary>
	internal static unsafe cr.iterator* BeginIteratorOwner04(cr* list, cr.iterator* result)
	{
		InitListIterator04(result, *bbpx(list), list);
		return result;
	}

	internal static unsafe biv._Node* FindLeftmostNodeList04(biv._Node* _Pnode)
	{
		while (*bbpp(*bbps(_Pnode)) == 0)
		{
			_Pnode = *bbps(_Pnode);
		}
		return _Pnode;
	}

	internal static unsafe biv._Node* FindRightmostNodeList04(biv._Node* _Pnode)
	{
		while (*bbpp(*NodeLinkSlot04(_Pnode)) == 0)
		{
			_Pnode = *NodeLinkSlot04(_Pnode);
		}
		return _Pnode;
	}

	internal static unsafe void FreeNodeBlock04(bjq* allocator, biv._Node* _Ptr, ulong _Count)
	{
		delete(_Ptr);
	}

	internal static unsafe void FreeNodeHead04(bjr* allocator, biv._Node** _Ptr)
	{
		NoOpBivNode(_Ptr);
	}

	internal static unsafe biw._Node** NodeLinkSlot05(biw._Node* _Pnode)
	{
		return (biw._Node**)(_Pnode + 4U / 8U);
	}

	/// <summary>
	/// CharKeyMap owners read their first node through bbqo. The node type here is biw, whose walks
	/// use bbqj and bbqg.
	/// </summary>
	internal static unsafe CharKeyMap.iterator* BeginIteratorOwner05(CharKeyMap* list, CharKeyMap.iterator* result)
	{
		InitListIterator05(result, *bbqo(list), list);
		return result;
	}

	internal static unsafe biw._Node* FindLeftmostNodeList05(biw._Node* _Pnode)
	{
		while (*bbqg(*bbqj(_Pnode)) == 0)
		{
			_Pnode = *bbqj(_Pnode);
		}
		return _Pnode;
	}

	internal static unsafe biw._Node* FindRightmostNodeList05(biw._Node* _Pnode)
	{
		while (*bbqg(*NodeLinkSlot05(_Pnode)) == 0)
		{
			_Pnode = *NodeLinkSlot05(_Pnode);
		}
		return _Pnode;
	}

	internal static unsafe void FreeNodeBlock05(bjs* allocator, biw._Node* _Ptr, ulong _Count)
	{
		delete(_Ptr);
	}

	internal static unsafe void FreeNodeHead05(bjt* allocator, biw._Node** _Ptr)
	{
		NoOpBiwNode(_Ptr);
	}

	internal static unsafe bix._Node** NodeLinkSlot06(bix._Node* _Pnode)
	{
		return (bix._Node**)(_Pnode + 4U / 8U);
	}

	/// <summary>
	/// RecordList owners read their first node through bbrf. The walks use bbra and bbqx.
	/// </summary>
	internal static unsafe RecordList.iterator* BeginIteratorOwner06(RecordList* list, RecordList.iterator* result)
	{
		InitListIterator06(result, *bbrf(list), list);
		return result;
	}

	internal static unsafe bix._Node* FindLeftmostNodeList06(bix._Node* _Pnode)
	{
		while (*bbqx(*bbra(_Pnode)) == 0)
		{
			_Pnode = *bbra(_Pnode);
		}
		return _Pnode;
	}

	internal static unsafe bix._Node* FindRightmostNodeList06(bix._Node* _Pnode)
	{
		while (*bbqx(*NodeLinkSlot06(_Pnode)) == 0)
		{
			_Pnode = *NodeLinkSlot06(_Pnode);
		}
		return _Pnode;
	}

	internal static unsafe void FreeNodeBlock06(bju* allocator, bix._Node* _Ptr, ulong _Count)
	{
		delete(_Ptr);
	}

	internal static unsafe void FreeNodeHead06(bjv* allocator, bix._Node** _Ptr)
	{
		NoOpBixNode(_Ptr);
	}

	/// <summary>
	/// Node blocks come from bclp with the count and a zero second argument. 02 to 06 use bcls,
	/// bclv, bcly, bcmb and bcme in the same way.
	/// </summary>
	internal static unsafe bis._Node* AllocateNodeBlock01(bjk* allocator, ulong _Count)
	{
		bis._Node*result = bclp(_Count, 0L);
		return result;
	}

	/// <summary>
	/// Slot-to-slot copy for bis nodes, done by CopyBisNode. Each later ConstructNodeRange has its
	/// own Copy helper.
	/// </summary>
	internal static unsafe void ConstructNodeRange01(bjl* allocator, bis._Node** _Ptr, bis._Node** _Val)
	{
		CopyBisNode(_Ptr, _Val);
	}

	internal static unsafe bit._Node* AllocateNodeBlock02(bjm* allocator, ulong _Count)
	{
		bit._Node*result = bcls(_Count, 0L);
		return result;
	}

	internal static unsafe void ConstructNodeRange02(bjn* allocator, bit._Node** _Ptr, bit._Node** _Val)
	{
		CopyBitNode(_Ptr, _Val);
	}

	internal static unsafe biu._Node* AllocateNodeBlock03(bjo* allocator, ulong _Count)
	{
		biu._Node*result = bclv(_Count, 0L);
		return result;
	}

	internal static unsafe void ConstructNodeRange03(bjp* allocator, biu._Node** _Ptr, biu._Node** _Val)
	{
		CopyBiuNode(_Ptr, _Val);
	}

	internal static unsafe biv._Node* AllocateNodeBlock04(bjq* allocator, ulong _Count)
	{
		biv._Node*result = bcly(_Count, 0L);
		return result;
	}

	internal static unsafe void ConstructNodeRange04(bjr* allocator, biv._Node** _Ptr, biv._Node** _Val)
	{
		CopyBivNode(_Ptr, _Val);
	}

	internal static unsafe biw._Node* AllocateNodeBlock05(bjs* allocator, ulong _Count)
	{
		biw._Node*result = bcmb(_Count, 0L);
		return result;
	}

	internal static unsafe void ConstructNodeRange05(bjt* allocator, biw._Node** _Ptr, biw._Node** _Val)
	{
		CopyBiwNode(_Ptr, _Val);
	}

	internal static unsafe bix._Node* AllocateNodeBlock06(bju* allocator, ulong _Count)
	{
		bix._Node*result = bcme(_Count, 0L);
		return result;
	}

	internal static unsafe void ConstructNodeRange06(bjv* allocator, bix._Node** _Ptr, bix._Node** _Val)
	{
		CopyBixNode(_Ptr, _Val);
	}

	/// <summary>
	/// Treats the mutable iterator as its const_iterator view so that bbvi can store the node and
	/// owner. The returned pointer keeps the mutable type.
	/// </summary>
	internal static unsafe cn.iterator* InitListIterator01(cn.iterator* self, bis._Node* _Pnode, cn* _Plist)
	{
		bbvi((cn.const_iterator*)self, _Pnode, _Plist);
		return self;
	}

	/// <summary>
	/// MarshalAs U1 makes the bool cross into native code as a single byte, which is how every
	/// IsListIteratorNotEqual method reports its answer.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsListIteratorNotEqual01(cn.const_iterator* self, cn.const_iterator* _Right)
	{
		// !bbto(...) != false reduces to !bbto(...). If bbto returns true, the result is false,
		// and if it returns false, the result is true.
		return !bbto(self, _Right) != false;
	}

	internal static unsafe co.iterator* InitListIterator02(co.iterator* self, bit._Node* _Pnode, co* _Plist)
	{
		bbvk((co.const_iterator*)self, _Pnode, _Plist);
		return self;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsListIteratorNotEqual02(co.const_iterator* self, co.const_iterator* _Right)
	{
		// Same negation over bbts. Methods 03 to 06 use bbtw, bbua, bbue and bbui.
		return !bbts(self, _Right) != false;
	}

	internal static unsafe cq.iterator* InitListIterator03(cq.iterator* self, biu._Node* _Pnode, cq* _Plist)
	{
		bbvm((cq.const_iterator*)self, _Pnode, _Plist);
		return self;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsListIteratorNotEqual03(cq.const_iterator* self, cq.const_iterator* _Right)
	{
		return !bbtw(self, _Right) != false;
	}

	internal static unsafe cr.iterator* InitListIterator04(cr.iterator* self, biv._Node* _Pnode, cr* _Plist)
	{
		bbvo((cr.const_iterator*)self, _Pnode, _Plist);
		return self;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsListIteratorNotEqual04(cr.const_iterator* self, cr.const_iterator* _Right)
	{
		return !bbua(self, _Right) != false;
	}

	internal static unsafe CharKeyMap.iterator* InitListIterator05(CharKeyMap.iterator* self, biw._Node* _Pnode, CharKeyMap* _Plist)
	{
		bbvq((CharKeyMap.const_iterator*)self, _Pnode, _Plist);
		return self;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsListIteratorNotEqual05(CharKeyMap.const_iterator* self, CharKeyMap.const_iterator* _Right)
	{
		return !bbue(self, _Right) != false;
	}

	internal static unsafe RecordList.iterator* InitListIterator06(RecordList.iterator* self, bix._Node* _Pnode, RecordList* _Plist)
	{
		bbvs((RecordList.const_iterator*)self, _Pnode, _Plist);
		return self;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsListIteratorNotEqual06(RecordList.const_iterator* self, RecordList.const_iterator* _Right)
	{
		return !bbui(self, _Right) != false;
	}

	/// <summary>
	/// Single-node release splits by type. 01, 05 and 06 go to NoOp...NodeValue helpers, while 02,
	/// 03 and 04 go to Destroy...Node helpers, so the choice follows the node type.
	/// </summary>
	internal static unsafe void FreeNodeSingle01(bjk* allocator, bis._Node* _Ptr)
	{
		NoOpBisNodeValue(_Ptr);
	}

	internal static unsafe void FreeNodeSingle02(bjm* allocator, bit._Node* _Ptr)
	{
		DestroyBitNode(_Ptr);
	}

	internal static unsafe void FreeNodeSingle03(bjo* allocator, biu._Node* _Ptr)
	{
		DestroyBiuNode(_Ptr);
	}

	internal static unsafe void FreeNodeSingle04(bjq* allocator, biv._Node* _Ptr)
	{
		DestroyBivNode(_Ptr);
	}

	internal static unsafe void FreeNodeSingle05(bjs* allocator, biw._Node* _Ptr)
	{
		NoOpBiwNodeValue(_Ptr);
	}

	internal static unsafe void FreeNodeSingle06(bju* allocator, bix._Node* _Ptr)
	{
		NoOpBixNodeValue(_Ptr);
	}

	/// <summary>
	/// Moves the iterator forward in place through bbxl and returns it. Like a prefix increment,
	/// the caller's own iterator changes.
	/// </summary>
	internal static unsafe cn.const_iterator* AdvanceListConstIterator01(cn.const_iterator* self)
	{
		bbxl(self);
		return self;
	}

	internal static unsafe co.const_iterator* AdvanceListConstIterator02(co.const_iterator* self)
	{
		bbxm(self);
		return self;
	}

	/// <summary>
	/// Each owner type has its own advance helper: bbxn here, then bbxo, bbxp and bbxq for the
	/// remaining three.
	/// </summary>
	internal static unsafe cq.const_iterator* AdvanceListConstIterator03(cq.const_iterator* self)
	{
		bbxn(self);
		return self;
	}

	internal static unsafe cr.const_iterator* AdvanceListConstIterator04(cr.const_iterator* self)
	{
		bbxo(self);
		return self;
	}

	internal static unsafe CharKeyMap.const_iterator* AdvanceListConstIterator05(CharKeyMap.const_iterator* self)
	{
		bbxp(self);
		return self;
	}

	internal static unsafe RecordList.const_iterator* AdvanceListConstIterator06(RecordList.const_iterator* self)
	{
		bbxq(self);
		return self;
	}

	/// <summary>
	/// Second family of two-hop releasers. 18 to 21 go through WordBlock types, while 22 and 23 go
	/// through bkk and bkl. All end in arpf via 24 to 29.
	/// </summary>
	internal static unsafe bka* ReleaseIteratorBase18(bka* self)
	{
		ReleaseIteratorBase24((WordBlock16*)self);
		return self;
	}

	internal static unsafe bkb* ReleaseIteratorBase19(bkb* self)
	{
		ReleaseIteratorBase25((WordBlock31*)self);
		return self;
	}

	internal static unsafe bkc* ReleaseIteratorBase20(bkc* self)
	{
		ReleaseIteratorBase26((WordBlock29*)self);
		return self;
	}

	internal static unsafe bkd* ReleaseIteratorBase21(bkd* self)
	{
		ReleaseIteratorBase27((WordBlock12*)self);
		return self;
	}

	/// <summary>
	/// The base view here is bkk rather than a WordBlock. ReleaseIteratorBase28 still casts it to
	/// _Iterator_base_aux for arpf.
	/// </summary>
	internal static unsafe bke* ReleaseIteratorBase22(bke* self)
	{
		ReleaseIteratorBase28((bkk*)self);
		return self;
	}

	internal static unsafe bkf* ReleaseIteratorBase23(bkf* self)
	{
		ReleaseIteratorBase29((bkl*)self);
		return self;
	}

	/// <summary>
	/// Same body as base releasers 01 to 17. Only the block type in the signature differs.
	/// </summary>
	internal static unsafe WordBlock16* ReleaseIteratorBase24(WordBlock16* self)
	{
		arpf((_Iterator_base_aux*)self);
		return self;
	}

	internal static unsafe WordBlock31* ReleaseIteratorBase25(WordBlock31* self)
	{
		arpf((_Iterator_base_aux*)self);
		return self;
	}

	internal static unsafe WordBlock29* ReleaseIteratorBase26(WordBlock29* self)
	{
		arpf((_Iterator_base_aux*)self);
		return self;
	}

	internal static unsafe WordBlock12* ReleaseIteratorBase27(WordBlock12* self)
	{
		arpf((_Iterator_base_aux*)self);
		return self;
	}

	internal static unsafe bkk* ReleaseIteratorBase28(bkk* self)
	{
		arpf((_Iterator_base_aux*)self);
		return self;
	}

	internal static unsafe bkl* ReleaseIteratorBase29(bkl* self)
	{
		arpf((_Iterator_base_aux*)self);
		return self;
	}

	/// <summary>
	/// Unlike AssignIteratorValue01 to 06, this one does copy: bbxr receives cz views of both
	/// records, and then self is returned.
	/// </summary>
	[SpecialName]
	internal static unsafe bkm* AssignIteratorValue07(bkm* self, bkm* other)
	{
		bbxr((cz*)self, (cz*)other);
		return self;
	}
}
