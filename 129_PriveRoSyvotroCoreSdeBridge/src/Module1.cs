/*
 * Small native-interop helpers that work directly on raw pointers to native objects, containers,
 * iterators and tree nodes. Destroy helpers run a cleanup call and free the memory only when bit 0
 * of their flag is set. Holder helpers keep one pointer in the holder's first 8 bytes: Assign
 * writes it, Get reads it, Release destroys the target, and MoveOqIc reads it and zeroes the
 * source. Tree-walk helpers follow a node link until a flag byte on the reached node is nonzero.
 * Iterator helpers cast to a base view, forward the call and return the same pointer, so calls can
 * be chained.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using PriveRo.Syvotro.Core.GISCore;
using static PriveRo.Syvotro.Core.Sde.BoreholeLayer;
using PriveRo.Syvotro.Core.SdeBridge.i.__l75;
using PriveRo.Syvotro.Core.SpatialAPI;
using ATL;
using boost.detail;
using CppStd;

internal partial class Module1
{
	/// <summary>
	/// Passes flag 0, so DestroyRelationshipInfo runs its cleanup but does not free the storage,
	/// and the caller still owns the memory.
	/// </summary>
	internal static unsafe void ReleaseRelationshipInfo(RelationshipInfo* _Ptr)
	{
		DestroyRelationshipInfo(_Ptr, 0u);
	}

	/// <summary>
	/// Runs mae on the object first, then frees it only when bit 0 of b is set. For example, b = 1
	/// or 3 frees, and b = 0 or 2 leaves the storage. The same pointer is returned either way, so
	/// after a call with bit 0 set it must not be dereferenced.
	/// </summary>
	internal static unsafe void* DestroyFenceSet(FenceSet* a, uint b)
	{
		mae(a);
		if ((b & 1u) != 0)
		{
			@delete(a);
		}
		return a;
	}

	/// <summary>
	/// Same destroy pattern as DestroyFenceSet, with isp as the cleanup step. Flag bit 0 decides
	/// whether the storage is freed.
	/// </summary>
	internal static unsafe void* DestroyRelationshipInfo(RelationshipInfo* a, uint b)
	{
		isp(a);
		if ((b & 1u) != 0)
		{
			@delete(a);
		}
		return a;
	}

	/// <summary>
	/// The tag parameter only selects this overload. Its value is ignored and the work is done by
	/// itb.
	/// </summary>
	internal static unsafe NativeDescription* UnwrapAeIterator(CppStd.gr* _It, _Different_checked_iterator_base_type_tag __unnamed001)
	{
		return itb(_It);
	}

	internal static unsafe FenceSet* UnwrapFenceSetIterator(CppStd.ht* _It, _Different_checked_iterator_base_type_tag __unnamed001)
	{
		return ita(_It);
	}

	internal static unsafe FenceInfo* UnwrapFenceInfoIterator(CppStd.hs* _It, _Different_checked_iterator_base_type_tag __unnamed001)
	{
		return itc(_It);
	}

	/// <summary>
	/// Returns a unchanged and never reads b.
	/// </summary>
	internal static unsafe random_access_iterator_tag* PassThroughTagPointer(random_access_iterator_tag* a, double** b)
	{
		return a;
	}

	internal static unsafe void ResetSharedCount(shared_count* a, sp_any_pointer b, sp_any_pointer c)
	{
	}

	internal static unsafe CppStd.AllocatorRef* AssignCzFromKv(CppStd.AllocatorRef* a, CppStd.CppValueSlotG* b)
	{
		return a;
	}

	[SpecialName]
	internal static unsafe CppStd.CppValueSlotG* AssignKvIterator(CppStd.CppValueSlotG* a, CppStd.CppValueSlotG* b)
	{
		return a;
	}

	internal static unsafe CppStd.CppValueSlotG* IdentityKvIterator(CppStd.CppValueSlotG* a)
	{
		return a;
	}

	internal static double AbsoluteValue(double _X)
	{
		// Standard C absolute value. Negative zero gives positive zero, and NaN stays NaN.
		return fabs(_X);
	}

	internal static float SquareRoot(float _X)
	{
		// Single-precision square root. Negative input yields NaN under standard C math rules.
		return sqrtf(_X);
	}

	internal static float ArcCosine(float _X)
	{
		// Single-precision arc cosine in radians. Input outside [-1, 1] yields NaN.
		return acosf(_X);
	}

	internal static unsafe CppStd.AllocatorRef* AssignCzFromNa(CppStd.AllocatorRef* a, CppStd.CppValueSlotJ* b)
	{
		return a;
	}

	internal static unsafe CppStd.nu* AssignNuFromNa(CppStd.nu* a, CppStd.CppValueSlotJ* b)
	{
		return a;
	}

	internal static unsafe CppStd.nv* AssignNvFromNa(CppStd.nv* a, CppStd.CppValueSlotJ* b)
	{
		return a;
	}

	[SpecialName]
	internal static unsafe CppStd.CppValueSlotJ* AssignNaIterator(CppStd.CppValueSlotJ* a, CppStd.CppValueSlotJ* b)
	{
		return a;
	}

	internal static unsafe CppStd.kr._Node* AllocateNodeArray(CppStd.nu* a, ulong _Count)
	{
		// Allocates storage for _Count nodes through ity, always passing 0 as its second argument.
		// The a parameter is not consulted.
		return ity(_Count, 0L);
	}

	internal static unsafe void ConstructNodePointer2(CppStd.kr._Node** _Ptr, CppStd.kr._Node** _Val)
	{
		// Asks PlacementAllocate for 8 bytes at _Ptr, which is one pointer on a 64-bit target. The
		// stored value is copied in only when a non-null address comes back, so a null result
		// leaves nothing written.
		CppStd.kr._Node** slot = (CppStd.kr._Node**)PlacementAllocate(8uL, _Ptr);
		if (slot != null)
		{
			*slot = *_Val;
		}
	}

	internal static unsafe void ConstructNvNodePointer(CppStd.nv* a, CppStd.kr._Node** _Ptr, CppStd.kr._Node** _Val)
	{
		// The nv argument is not read. Construction goes through ConstructNodePointer2.
		ConstructNodePointer2(_Ptr, _Val);
	}

	internal static unsafe CppStd.CppValueSlotJ* IdentityNaIterator(CppStd.CppValueSlotJ* a)
	{
		return a;
	}

	internal static unsafe void DestroyLhBase(CppStd.lh* a)
	{
		iuf((CppStd.nt*)a);
	}

	internal static unsafe void DestroyKrBase(CppStd.kr* a)
	{
		DestroyLhBase((CppStd.lh*)a);
	}

	internal static unsafe void DestroyNwBase(CppStd.nw* a)
	{
		DestroyKrBase((CppStd.kr*)a);
	}

	internal static unsafe void DestroyNzBase(CppStd.nz* a)
	{
		DestroyNwBase((CppStd.nw*)a);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsAtIteratorNotEqual(CppStd.at.const_iterator* a, CppStd.at.const_iterator* _Right)
	{
		uint notEqual;
		// ium reports equality, so its result is inverted here. The temporary uint is then
		// narrowed through a byte to a bool.
		if (!ium(a, _Right))
		{
			notEqual = 1u;
		}
		else
		{
			notEqual = 0u;
		}
		return (byte)notEqual != 0;
	}

	internal static unsafe CppStd.kr._Node* FindLeftmostNode(CppStd.kr._Node* _Pnode)
	{
		// Reads the pointer-sized link that ivo returns for the current node and tests the byte
		// iva gives for the node it leads to. The walk keeps stepping while that byte is zero and
		// returns the last node whose link target is flagged nonzero. The chain must reach a
		// flagged node, or the loop does not end.
		while (*iva((CppStd.kr._Node*)*(long*)ivo(_Pnode)) == 0)
		{
			_Pnode = (CppStd.kr._Node*)*(long*)ivo(_Pnode);
		}
		return _Pnode;
	}

	internal static unsafe void SwapSbytes(sbyte* _Left, sbyte* _Right)
	{
		// With equal addresses the swap is skipped. Otherwise the temporary holds the left value
		// while the right value is copied over.
		if (_Left != _Right)
		{
			sbyte num = *_Left;
			*_Left = *_Right;
			*_Right = num;
		}
	}

	internal static unsafe void ReleaseNode(CppStd.kr._Node* _Ptr)
	{
	}

	internal static unsafe void ReleaseNodeFromList(CppStd.nu* a, CppStd.kr._Node* _Ptr)
	{
		ReleaseNode(_Ptr);
	}

	internal static unsafe CppStd.kr._Node* FindRightmostNode(CppStd.kr._Node* _Pnode)
	{
		// Same walk as FindLeftmostNode, but it follows the link stored in the node's first 8
		// bytes, as NodeLinkPointer exposes it, instead of the one reached through ivo.
		while (*iva(*NodeLinkPointer(_Pnode)) == 0)
		{
			_Pnode = *NodeLinkPointer(_Pnode);
		}
		return _Pnode;
	}

	internal static unsafe CppStd.at.const_iterator* IncrementConstIterator(CppStd.at.const_iterator* a)
	{
		ivb(a);
		return a;
	}

	internal static unsafe CppStd.oa* IncrementOaBase(CppStd.oa* a)
	{
		// Clears the shared iterator base through ClearIteratorBase and returns the same address.
		// IncrementObBase reuses this through a pointer cast.
		ClearIteratorBase((_Iterator_base_aux*)a);
		return a;
	}

	internal static unsafe CppStd.ob* IncrementObBase(CppStd.ob* a)
	{
		IncrementOaBase((CppStd.oa*)a);
		return a;
	}

	internal static unsafe CppStd.at.iterator* InitializeIterator(CppStd.at.iterator* a, CppStd.kr._Node* _Pnode, CppStd.at* _Plist)
	{
		// Initializes the iterator through its const_iterator view. Both views share the same
		// address, so the cast needs no adjustment.
		hyv((CppStd.at.const_iterator*)a, _Pnode, _Plist);
		return a;
	}

	internal static unsafe CppStd.at.iterator* MakeIteratorFromList(CppStd.at* a, CppStd.at.iterator* b)
	{
		// Reads the pointer-sized value behind ivi(a) as the start node and builds the iterator
		// into caller-owned storage b, which is then returned.
		InitializeIterator(b, (CppStd.kr._Node*)*(long*)ivi(a), a);
		return b;
	}

	internal static unsafe CppStd.kr._Node** NodeLinkPointer(CppStd.kr._Node* _Pnode)
	{
		// The node's first field is treated as a node link at offset zero. No offset arithmetic is
		// done, so the link must stay the first member.
		return (CppStd.kr._Node**)_Pnode;
	}

	internal static unsafe void ReleaseNodeLink(CppStd.kr._Node** _Ptr)
	{
	}

	internal static unsafe void ReleaseNodeLinkFromList(CppStd.nv* a, CppStd.kr._Node** _Ptr)
	{
		ReleaseNodeLink(_Ptr);
	}

	internal static unsafe void DeallocateNode(CppStd.nu* a, CppStd.kr._Node* _Ptr, ulong __unnamed001)
	{
		// The element count argument is ignored. The whole block is released with a single
		// @delete.
		@delete(_Ptr);
	}

	internal static unsafe void ClearListBase(CppStd.nr* a)
	{
		ivr((CppStd.at*)a);
	}

	internal static unsafe CppStd.AllocatorRef* AssignCzFromMw(CppStd.AllocatorRef* a, CppStd.CppValueSlotI* b)
	{
		return a;
	}

	[SpecialName]
	internal static unsafe CppStd.CppValueSlotI* AssignMwIterator(CppStd.CppValueSlotI* a, CppStd.CppValueSlotI* b)
	{
		return a;
	}

	internal static unsafe CppStd.CppValueSlotI* IdentityMwIterator(CppStd.CppValueSlotI* a)
	{
		return a;
	}

	internal static unsafe ulong MaxSizeMw(CppStd.CppValueSlotI* a)
	{
		// The literal is positive, so the <= 0 branch never fires and the method always returns
		// 2305843009213693951 (2^61 - 1), never 1. The a argument is unused.
		return ((2305843009213693951L <= 0) ? 1uL : 2305843009213693951uL);
	}

	internal static unsafe double* AllocateDoubleBuffer(CppStd.CppValueSlotI* a, ulong _Count)
	{
		// Allocates _Count doubles through iwa with a fixed 0 second argument.
		return iwa(_Count, 0L);
	}

	internal static unsafe void ReleaseRelationshipObjects(PriveRo.Syvotro.Core.SpatialAPI.CompositeSpatialAPI.RelationshipObjects* a)
	{
		lmq((NativeDescription*)a);
	}

	internal static unsafe CppStd.AllocatorRef* AssignCzFromMt(CppStd.AllocatorRef* a, CppStd.CppValueSlotH* b)
	{
		return a;
	}

	[SpecialName]
	internal static unsafe CppStd.CppValueSlotH* AssignMtIterator(CppStd.CppValueSlotH* a, CppStd.CppValueSlotH* b)
	{
		return a;
	}

	internal static unsafe ulong MaxSizeMt(CppStd.CppValueSlotH* a)
	{
		// As in MaxSizeMw, the condition is false for this positive literal, so the constant is
		// always returned.
		return ((461168601842738790L <= 0) ? 1uL : 461168601842738790uL);
	}

	internal static unsafe FenceInfo* AllocateFenceInfoBuffer(CppStd.CppValueSlotH* a, ulong _Count)
	{
		return iwo(_Count, 0L);
	}

	internal static unsafe void ClearFenceInfoContainer(CppStd.of* a)
	{
		iwr((CppStd.oe*)a);
	}

	internal static unsafe void ReleaseFenceInfo(FenceInfo* _Ptr)
	{
	}

	internal static unsafe void ReleaseFenceInfoFromAlloc(CppStd.CppValueSlotH* a, FenceInfo* _Ptr)
	{
		ReleaseFenceInfo(_Ptr);
	}

	internal static unsafe _Nonscalar_ptr_iterator_tag FenceInfoPointerTag(FenceInfo** a, FenceInfo** b)
	{
		// Returns an empty tag value. Only its type matters, and neither pointer is read.
		return default(_Nonscalar_ptr_iterator_tag);
	}

	internal static unsafe void DeallocateFenceInfo(CppStd.CppValueSlotH* a, FenceInfo* _Ptr, ulong __unnamed001)
	{
		@delete(_Ptr);
	}

	internal static unsafe FenceSet* GetFenceSetFromKs(CppStd.ks* a)
	{
		// Reads the current FenceSet through the iterator's base view.
		return ixg((CppStd.ht*)a);
	}

	internal static unsafe CppStd.ks* OffsetKs(CppStd.ks* a, long _Off)
	{
		// Moves the iterator by _Off through ixi and returns the same iterator, so it can be
		// chained like an in-place += on a pointer.
		ixi((CppStd.ht*)a, _Off);
		return a;
	}

	internal static unsafe CppStd.og* IncrementOgBase(CppStd.og* a)
	{
		ClearIteratorBase((_Iterator_base_aux*)a);
		return a;
	}

	internal static unsafe CppStd.oh* IncrementOhBase(CppStd.oh* a)
	{
		IncrementOgBase((CppStd.og*)a);
		return a;
	}

	internal static unsafe CppStd.ks* InitializeKsFromFenceSet(CppStd.ks* a, FenceSet* _Ptr, _Container_base_aux* _Pvector)
	{
		// Binds the iterator to _Ptr within the container _Pvector through ixn and returns the
		// iterator.
		ixn((CppStd.ht*)a, _Ptr, _Pvector);
		return a;
	}

	internal static unsafe void ReleaseSharedCount(shared_count* a)
	{
		// The first 8 bytes hold a pointer-sized value. ixw is called only when that value is
		// nonzero, so releasing an empty count does nothing.
		if (*(long*)a != 0)
		{
			ixw(*(long*)a);
		}
	}

	internal static unsafe void ClearOdBase(CppStd.od* a)
	{
		ixy((CppStd.oc*)a);
	}

	/// <summary>
	/// The range, allocator and tag are not acted on here, so no per-element work is done for the
	/// doubles.
	/// </summary>
	internal static unsafe void ConstructDoubleRange(double* _First, double* _Last, CppStd.CppValueSlotI* _Al, _Scalar_ptr_iterator_tag __unnamed003)
	{
	}

	internal static unsafe _Scalar_ptr_iterator_tag DoublePointerTag(double** a, double** b)
	{
		return default(_Scalar_ptr_iterator_tag);
	}

	internal static unsafe void DeallocateDouble(CppStd.CppValueSlotI* a, double* _Ptr, ulong __unnamed001)
	{
		@delete(_Ptr);
	}

	internal static unsafe RWLayer* AssignRWLayerSpatialAPI(RWLayer* a, SpatialAPI* api)
	{
		*(long*)a = (long)api;
		if (api != null)
		{
			msf((SYVOTROSpatialAPI*)api);
		}
		return a;
	}

	internal static unsafe void ReleaseRWLayer(RWLayer* a)
	{
		// Counterpart of AssignRWLayerSpatialAPI. mse is called on the stored value only when it
		// is nonzero, and the slot itself is not cleared.
		if (*(long*)a != 0)
		{
			mse(*(long*)a);
		}
	}

	internal static void InitializeDebugFlag()
	{
		// deb is static state shared by the whole class. Its value is the result of lqh(69633),
		// converted to uint, plus 32.
		deb = 32 + (uint)lqh(69633);
	}

	internal static unsafe void ClearOuBase(CppStd.oy* a)
	{
		izk((CppStd.ou*)a);
	}

	internal static unsafe void ClearOzBase(CppStd.oz* a)
	{
		izt((CppStd.os*)a);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool StringsEqual(ft* str1, ft* str2)
	{
		uint equal;
		// str2 is first passed through lqs, and mov compares the result with str1. Only a zero
		// result counts as equal, and any other value gives false.
		if (mov(str1, lqs((fl*)str2)) == 0)
		{
			equal = 1u;
		}
		else
		{
			equal = 0u;
		}
		return (byte)equal != 0;
	}

	internal static unsafe CppStd.pa* AssignGeoCoorSys(CppStd.pa* a, GeoCoorSys* _Ptr)
	{
		*(long*)a = (long)_Ptr;
		return a;
	}

	internal static unsafe void ReleaseGeoCoorSys(CppStd.pa* a)
	{
		// A null slot is skipped. Otherwise the object is destroyed and freed with flag 1. The
		// slot keeps the old address afterwards.
		GeoCoorSys* coorSys = *(GeoCoorSys**)a;
		if (coorSys != null)
		{
			DestroyGeoCoorSys(coorSys, 1u);
		}
	}

	internal static unsafe GeoCoorSys* GetGeoCoorSys(CppStd.pa* a)
	{
		return *(GeoCoorSys**)a;
	}

	internal static unsafe CppStd.pb* AssignPrjCoorSys(CppStd.pb* a, PrjCoorSys* _Ptr)
	{
		*(long*)a = (long)_Ptr;
		return a;
	}

	internal static unsafe void ReleasePrjCoorSys(CppStd.pb* a)
	{
		// Destroys and frees the held PrjCoorSys with flag 1 when non-null. The slot still holds
		// the address afterwards.
		PrjCoorSys* coorSys = *(PrjCoorSys**)a;
		if (coorSys != null)
		{
			DestroyPrjCoorSys(coorSys, 1u);
		}
	}

	internal static unsafe PrjCoorSys* GetPrjCoorSys(CppStd.pb* a)
	{
		return *(PrjCoorSys**)a;
	}

	internal static unsafe ObjectHandle* AssignPcHandle(ObjectHandle* a, void* data)
	{
		*(long*)a = (long)data;
		return a;
	}

	internal static unsafe void ReleasePcHandle(ObjectHandle* a)
	{
		// Hands the handle to jbt with 0 as the second argument. The same pattern is used by the
		// other Release*Handle helpers.
		jbt(a, 0L);
	}

	internal static unsafe CollectionHandle* AssignPdHandle(CollectionHandle* a, ACObjectCollection* p)
	{
		*(long*)a = (long)p;
		return a;
	}

	internal static unsafe void ReleasePdHandle(CollectionHandle* a)
	{
		jbu(a, 0L);
	}

	internal static unsafe ACObjectCollection* GetPdCollection(CollectionHandle* a)
	{
		return *(ACObjectCollection**)a;
	}

	internal static unsafe CppStd.oq* AssignOqFromIc(CppStd.oq* a, CppStd.ic* _Ptr)
	{
		*(long*)a = (long)_Ptr;
		return a;
	}

	[SpecialName]
	internal static unsafe CppStd.oq* AssignOqMove(CppStd.oq* a, CppStd.oq* _Right)
	{
		*(long*)a = (long)MoveOqIc(_Right);
		return a;
	}

	internal static unsafe void ReleaseOqPointer(CppStd.oq* a)
	{
		// A non-null pointer is destroyed and freed through DestroyIc with flag 1. A moved-from
		// holder holds null, so releasing it does nothing.
		CppStd.ic* ptr = *(CppStd.ic**)a;
		if (ptr != null)
		{
			DestroyIc(ptr, 1u);
		}
	}

	internal static unsafe CppStd.ic* GetOqPointer(CppStd.oq* a)
	{
		return ReadOqPointer(a);
	}

	internal static unsafe CppStd.ic* ReadOqPointer(CppStd.oq* a)
	{
		return *(CppStd.ic**)a;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsHwEmpty(CppStd.hw* a)
	{
		uint empty;
		// Returns true only when izf reports zero.
		if (izf(a) == 0)
		{
			empty = 1u;
		}
		else
		{
			empty = 0u;
		}
		return (byte)empty != 0;
	}

	internal static unsafe CppStd.ou.iterator* MakeOuIterator(CppStd.ou* a, CppStd.ou.iterator* b)
	{
		// Like MakeIteratorFromList for the ou container: the start node is read through jcb(a)
		// and the iterator is built into b.
		MakeOuIteratorFromList(b, (CppStd.qi._Node*)*(long*)jcb(a), a);
		return b;
	}

	internal static unsafe CppStd.pg* DereferenceOuConst(CppStd.ou.const_iterator* a)
	{
		return jcf(a);
	}

	internal static unsafe CppStd.ou.const_iterator* IncrementOuConst(CppStd.ou.const_iterator* a)
	{
		jch(a);
		return a;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsOuConstNotEqual(CppStd.ou.const_iterator* a, CppStd.ou.const_iterator* _Right)
	{
		uint notEqual;
		// Inverts jcg's equality result, in the same way as IsAtIteratorNotEqual.
		if (!jcg(a, _Right))
		{
			notEqual = 1u;
		}
		else
		{
			notEqual = 0u;
		}
		return (byte)notEqual != 0;
	}

	internal static unsafe CppStd.os.iterator* MakeOsIterator(CppStd.os* a, CppStd.os.iterator* b)
	{
		// Start node read through jcq(a). The iterator is written into b and returned.
		MakeOsIteratorFromList(b, (CppStd.qj._Node*)*(long*)jcq(a), a);
		return b;
	}

	internal static unsafe CppStd.ph* DereferenceOsConst(CppStd.os.const_iterator* a)
	{
		return jdc(a);
	}

	internal static unsafe CppStd.os.const_iterator* IncrementOsConst(CppStd.os.const_iterator* a)
	{
		jdf(a);
		return a;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsOsConstNotEqual(CppStd.os.const_iterator* a, CppStd.os.const_iterator* _Right)
	{
		uint notEqual;
		if (!jde(a, _Right))
		{
			notEqual = 1u;
		}
		else
		{
			notEqual = 0u;
		}
		return (byte)notEqual != 0;
	}

	internal static unsafe CppStd.os.iterator* IncrementOsIterator(CppStd.os.iterator* a)
	{
		// Advances through the const view. The result is the same address, now moved one step.
		IncrementOsConstPtr((CppStd.os.const_iterator*)a);
		return a;
	}

	internal static unsafe CppStd.ph* DereferencePk(CppStd.pk* a)
	{
		return jdk(a);
	}

	internal static unsafe UInt64Handle* AssignPmHandle(UInt64Handle* a, ulong* data)
	{
		*(long*)a = (long)data;
		return a;
	}

	internal static unsafe void ReleasePmHandle(UInt64Handle* a)
	{
		jdn(a, 0L);
	}

	internal static unsafe DoubleHandle* AssignPnHandle(DoubleHandle* a, double* data)
	{
		*(long*)a = (long)data;
		return a;
	}

	internal static unsafe void ReleasePnHandle(DoubleHandle* a)
	{
		jdo(a, 0L);
	}

	internal static unsafe RawPointerHandle* AssignPoHandle(RawPointerHandle* a, void* data)
	{
		*(long*)a = (long)data;
		return a;
	}

	internal static unsafe void ReleasePoHandle(RawPointerHandle* a)
	{
		jaq(a, 0L);
	}

	internal static unsafe CppStd.pr* SetPrFlag(CppStd.pr* a, [MarshalAs(UnmanagedType.U1)] bool _Val)
	{
		// jed(a) gives the flag word and jee(a) the mask. true ORs the mask in and false clears it
		// with AND NOT. Example: word 0101 and mask 0010 give 0111 for true and 0101 for false,
		// and other bits are never touched.
		if (_Val)
		{
			uint* flags = jed(a);
			*(int*)flags |= (int)jee(a);
		}
		else
		{
			uint* flags = jed(a);
			*(int*)flags &= ~(int)jee(a);
		}
		return a;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool TestPrFlag(CppStd.pr* a)
	{
		uint flag;
		// True when any bit of the mask is set in the word. Example: word 0110 and mask 0011 give
		// true.
		if ((*(int*)jed(a) & (int)jee(a)) != 0)
		{
			flag = 1u;
		}
		else
		{
			flag = 0u;
		}
		return (byte)flag != 0;
	}

	internal static unsafe CppStd.ps* AssignStyle(CppStd.ps* a, ACStyle* _Ptr)
	{
		*(long*)a = (long)_Ptr;
		return a;
	}

	internal static unsafe ACStyle* GetStyle(CppStd.ps* a)
	{
		return *(ACStyle**)a;
	}

	internal static unsafe void* DestroyGeoCoorSys(GeoCoorSys* a, uint b)
	{
		// Cleanup through mac, then the storage is freed only when bit 0 of b is set. The pointer
		// is returned either way.
		mac(a);
		if ((b & 1u) != 0)
		{
			@delete(a);
		}
		return a;
	}

	internal static unsafe void* DestroyPrjCoorSys(PrjCoorSys* a, uint b)
	{
		// Same pattern with mad. ReleasePrjCoorSys always passes 1, so the object is freed.
		mad(a);
		if ((b & 1u) != 0)
		{
			@delete(a);
		}
		return a;
	}

	internal static unsafe void* DestroyIc(CppStd.ic* a, uint b)
	{
		// Runs ReleaseIcBase before the optional free. The order matters, because the cleanup must
		// read the object before @delete releases it.
		ReleaseIcBase(a);
		if ((b & 1u) != 0)
		{
			@delete(a);
		}
		return a;
	}

	internal static unsafe void ClearPt(CppStd.pt* a)
	{
		ClearQe((CppStd.qe*)a);
	}

	internal static unsafe CppStd.pu* ClearPuBase(CppStd.pu* a)
	{
		// Despite the name, this only casts to the qf view and clears the iterator base through
		// IncrementQfBase.
		IncrementQfBase((CppStd.qf*)a);
		return a;
	}

	internal static unsafe void ClearPv(CppStd.pv* a)
	{
		ClearQg((CppStd.qg*)a);
	}

	internal static unsafe CppStd.pw* ClearPwBase(CppStd.pw* a)
	{
		IncrementQhBase((CppStd.qh*)a);
		return a;
	}

	internal static unsafe void ClearQa(CppStd.qa* a)
	{
		jdt((CppStd.rf*)a);
	}

	internal static unsafe void ClearQe(CppStd.qe* a)
	{
		ClearQi((CppStd.qi*)a);
	}

	internal static unsafe CppStd.qf* IncrementQfBase(CppStd.qf* a)
	{
		ClearIteratorBase((_Iterator_base_aux*)a);
		return a;
	}

	internal static unsafe void ClearQg(CppStd.qg* a)
	{
		ClearQj((CppStd.qj*)a);
	}

	internal static unsafe CppStd.qh* IncrementQhBase(CppStd.qh* a)
	{
		ClearIteratorBase((_Iterator_base_aux*)a);
		return a;
	}

	internal static unsafe void ClearQi(CppStd.qi* a)
	{
		ClearQk((CppStd.qk*)a);
	}

	internal static unsafe void ClearQj(CppStd.qj* a)
	{
		ClearQl((CppStd.ql*)a);
	}

	internal static unsafe void ClearQk(CppStd.qk* a)
	{
		// Reaches jcd through the chain pt to qe to qi to qk. Each step is only a pointer cast.
		jcd((CppStd.qu*)a);
	}

	internal static unsafe void ClearQl(CppStd.ql* a)
	{
		jcy((CppStd.rd*)a);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsUInt64Less(CppStd.hz* a, ulong* _Left, ulong* _Right)
	{
		uint less;
		// Strict less-than, so equal values give false. This keeps the comparison irreflexive, as
		// ordered containers need.
		if (*_Left < *_Right)
		{
			less = 1u;
		}
		else
		{
			less = 0u;
		}
		return (byte)less != 0;
	}

	internal static unsafe CppStd.ic* MoveOqIc(CppStd.oq* a)
	{
		CppStd.ic* result;
		// The source slot is zeroed after its value is read. The caller receives sole ownership of
		// the returned pointer and must release it.
		CppStd.ic* ptr = *(CppStd.ic**)a;
		*(long*)a = 0L;
		result = ptr;
		return result;
	}

	internal static unsafe ulong* GetUlongFromNode(CppStd.jt._Node* _Pnode)
	{
		// ihi locates the value inside the node, and IdentityUlong returns it unchanged.
		return IdentityUlong(ihi(_Pnode));
	}

	internal static unsafe ulong* IdentityUlong(ulong* _Val)
	{
		return _Val;
	}

	internal static unsafe CppStd.NativeBlockTwo* IdentityQm(CppStd.NativeBlockTwo* a)
	{
		return a;
	}

	internal static unsafe CppStd.qj._Node** NodeLinkPointerQj(CppStd.qj._Node* _Pnode)
	{
		return (CppStd.qj._Node**)_Pnode;
	}

	internal static unsafe CppStd.qj._Node* FindLeftmostQj(CppStd.qj._Node* _Pnode)
	{
		// Same walk as FindLeftmostNode for qj nodes: it follows the link behind jcm and stops
		// when jcj's byte for the reached node is nonzero.
		while (*jcj((CppStd.qj._Node*)*(long*)jcm(_Pnode)) == 0)
		{
			_Pnode = (CppStd.qj._Node*)*(long*)jcm(_Pnode);
		}
		return _Pnode;
	}

	internal static unsafe CppStd.qj._Node* FindRightmostQj(CppStd.qj._Node* _Pnode)
	{
		// Follows the offset-zero link from NodeLinkPointerQj until jcj reports a nonzero byte on
		// the next node.
		while (*jcj(*NodeLinkPointerQj(_Pnode)) == 0)
		{
			_Pnode = *NodeLinkPointerQj(_Pnode);
		}
		return _Pnode;
	}

	internal static unsafe CppStd.NativeBlockThree* IdentityQv(CppStd.NativeBlockThree* a)
	{
		return a;
	}

	internal static unsafe void DeallocateQiNode(CppStd.re* a, CppStd.qj._Node* _Ptr, ulong __unnamed001)
	{
		@delete(_Ptr);
	}

	internal static unsafe void ReleaseReNode(CppStd.re* a, CppStd.qj._Node* _Ptr)
	{
		// Destroys the node's contents through DestroyNode. Freeing the memory is left to
		// DeallocateQiNode.
		DestroyNode(_Ptr);
	}

	internal static unsafe CppStd.os.const_iterator* IncrementOsConstPtr(CppStd.os.const_iterator* a)
	{
		jfi(a);
		return a;
	}

	internal static unsafe CppStd.ou.iterator* MakeOuIteratorFromList(CppStd.ou.iterator* a, CppStd.qi._Node* _Pnode, CppStd.ou* _Plist)
	{
		izn((CppStd.ou.const_iterator*)a, _Pnode, _Plist);
		return a;
	}

	internal static unsafe CppStd.pi* AssignPiFromIterator(CppStd.pi* a, CppStd.os.iterator _Right)
	{
		// _Right is passed by value, so the caller's iterator is untouched. jfl writes into a
		// through its pk view.
		jfl((CppStd.pk*)a, _Right);
		return a;
	}

	internal static unsafe CppStd.os.iterator* MakeOsIteratorFromList(CppStd.os.iterator* a, CppStd.qj._Node* _Pnode, CppStd.os* _Plist)
	{
		izz((CppStd.os.const_iterator*)a, _Pnode, _Plist);
		return a;
	}

	internal static unsafe CppStd.hw.iterator* IncrementHwIterator(CppStd.hw.iterator* a)
	{
		// Forwards to IncrementHwConst on the const view, then returns the same address.
		IncrementHwConst((CppStd.hw.const_iterator*)a);
		return a;
	}

	internal static unsafe CppStd.CppValueSlotK* IdentityPx(CppStd.CppValueSlotK* a)
	{
		return a;
	}

	[SpecialName]
	internal static unsafe CppStd.CppValueSlotK* AssignPx(CppStd.CppValueSlotK* a, CppStd.CppValueSlotK* b)
	{
		return a;
	}

	internal static ulong ComputeBitWords(ulong _Count)
	{
		// Rounds up to whole 32-bit words. 0 gives 0, 1 and 32 give 1, and 33 gives 2. A _Count
		// within 31 of ulong.MaxValue wraps in the addition; for example ulong.MaxValue gives 30 /
		// 32 = 0.
		return (_Count + 32 - 1) / 32;
	}

	internal static unsafe CppStd.NativeBlockOne* IdentityQb(CppStd.NativeBlockOne* a)
	{
		return a;
	}

	[SpecialName]
	internal static unsafe CppStd.NativeBlockOne* AssignQb(CppStd.NativeBlockOne* a, CppStd.NativeBlockOne* b)
	{
		return a;
	}

	internal static unsafe CppStd.pr* AssignPrFromRg(CppStd.rg* a, CppStd.pr* b)
	{
		// The destination here is the second argument. jgd fills b from a seen as rs, and b is
		// returned.
		jgd(b, (CppStd.rs*)a);
		return b;
	}

	internal static unsafe void ClearRmBase(CppStd.rm* a)
	{
		jgc((CppStd.rr*)a);
	}

	internal static unsafe CppStd.NativeBlockFour* IdentityRj(CppStd.NativeBlockFour* a)
	{
		return a;
	}

	[SpecialName]
	internal static unsafe CppStd.NativeBlockFour* AssignRj(CppStd.NativeBlockFour* a, CppStd.NativeBlockFour* b)
	{
		return a;
	}

	internal static unsafe double* GetDoubleFromQiNode(CppStd.qi._Node* _Pnode)
	{
		// jep gives the node's value as a pg pointer, which is reinterpreted as double* without
		// conversion.
		return DoublePointerFromPg(jep(_Pnode));
	}

	internal static unsafe CppStd.qi._Node** NodeLinkPointerQi(CppStd.qi._Node* _Pnode)
	{
		return (CppStd.qi._Node**)_Pnode;
	}

	internal static unsafe CppStd.qi._Node* FindLeftmostQi(CppStd.qi._Node* _Pnode)
	{
		// Walks the offset-zero link until jek reports a nonzero byte on the node that link
		// reaches.
		while (*jek(*NodeLinkPointerQi(_Pnode)) == 0)
		{
			_Pnode = *NodeLinkPointerQi(_Pnode);
		}
		return _Pnode;
	}

	internal static unsafe double* DoublePointerFromPg(CppStd.pg* _Val)
	{
		// A pointer cast only. The pg storage must actually begin with a double.
		return (double*)_Val;
	}

	[SpecialName]
	internal static unsafe CppStd.NativeBlockTwo* AssignQm(CppStd.NativeBlockTwo* a, CppStd.NativeBlockTwo* b)
	{
		return a;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsDoubleLess(CppStd.ox* a, double* _Left, double* _Right)
	{
		uint less;
		// Strict less-than. If either side is NaN the comparison is false, so NaN never sorts
		// before another value.
		if (*_Left < *_Right)
		{
			less = 1u;
		}
		else
		{
			less = 0u;
		}
		return (byte)less != 0;
	}

	internal static unsafe void DeallocateQiDouble(CppStd.rn* a, CppStd.qi._Node* _Ptr, ulong __unnamed001)
	{
		@delete(_Ptr);
	}

	internal static unsafe void ReleaseRoQi(CppStd.ro* a, CppStd.qi._Node** _Ptr)
	{
		// The ro allocator argument is not read, and the work is done by ReleaseNodeRef.
		ReleaseNodeRef(_Ptr);
	}

	internal static unsafe double* GetDoubleFromQjNode(CppStd.qj._Node* _Pnode)
	{
		return DoublePointerFromPh(jfc(_Pnode));
	}

	internal static unsafe double* DoublePointerFromPh(CppStd.ph* _Val)
	{
		return (double*)_Val;
	}

	[SpecialName]
	internal static unsafe CppStd.NativeBlockThree* AssignQv(CppStd.NativeBlockThree* a, CppStd.NativeBlockThree* b)
	{
		return a;
	}

	internal static unsafe void ReleaseRpQj(CppStd.rp* a, CppStd.qj._Node** _Ptr)
	{
		ReleaseNodePtr(_Ptr);
	}

	internal static unsafe CppStd.ou.iterator* IncrementOuIterator(CppStd.ou.iterator* a)
	{
		IncrementOuConstPtr((CppStd.ou.const_iterator*)a);
		return a;
	}

	internal static unsafe CppStd.ph* DereferenceOsIterator(CppStd.os.iterator* a)
	{
		// Dereferences through the const view with jdc, the same call DereferenceOsConst makes.
		return jdc((CppStd.os.const_iterator*)a);
	}

	internal static unsafe CppStd.hw.const_iterator* IncrementHwConst(CppStd.hw.const_iterator* a)
	{
		jgz(a);
		return a;
	}

	internal static unsafe void DeallocateBlockInfo(CppStd.CppValueSlotK* a, BlockInfo* _Ptr, ulong __unnamed001)
	{
		@delete(_Ptr);
	}

	internal static unsafe CppStd.rg* AssignRgFromUint(CppStd.rg* a, uint* _Ptr, _Container_base_aux* _Mypvbool)
	{
		// Forwards to AssignRtFromUint, which binds the position at offset 0 within the word at
		// _Ptr.
		AssignRtFromUint((CppStd.rt*)a, _Ptr, _Mypvbool);
		return a;
	}

	internal static unsafe CppStd.rg* OffsetRg(CppStd.rg* a, long _Off)
	{
		// Moves the bit position by _Off through jhm on the rt view.
		jhm((CppStd.rt*)a, _Off);
		return a;
	}

	internal static unsafe void DeallocateRjUint(CppStd.NativeBlockFour* a, uint* _Ptr, ulong __unnamed001)
	{
		@delete(_Ptr);
	}

	internal static unsafe CppStd.ou.const_iterator* IncrementOuConstPtr(CppStd.ou.const_iterator* a)
	{
		jic(a);
		return a;
	}

	internal static unsafe BlockInfo* AllocateBlockInfo(CppStd.CppValueSlotK* a, ulong _Count)
	{
		return jjj(_Count, 0L);
	}

	internal static unsafe CppStd.rt* AssignRtFromUint(CppStd.rt* a, uint* _Ptr, _Container_base_aux* _Mypvbool)
	{
		// Always starts at offset 0 inside the word _Ptr points to, whatever its previous offset
		// was.
		jhj((CppStd.rs*)a, _Ptr, 0uL, _Mypvbool);
		return a;
	}

	internal static unsafe CppStd.rq* AssignRqFromUint(CppStd.rq* a, uint* _Ptr, _Container_base_aux* _Pvector)
	{
		// Binds the iterator to _Ptr within the container _Pvector through jil on its ov view.
		jil((CppStd.ov*)a, _Ptr, _Pvector);
		return a;
	}

	internal static unsafe CppStd.rq* OffsetRq(CppStd.rq* a, long _Off)
	{
		jim((CppStd.ov*)a, _Off);
		return a;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsOvNotEqual(CppStd.ov* a, CppStd.ov* _Right)
	{
		uint notEqual;
		// Inverts jin's equality result, so true means the iterators differ.
		if (!jin(a, _Right))
		{
			notEqual = 1u;
		}
		else
		{
			notEqual = 0u;
		}
		return (byte)notEqual != 0;
	}

	internal static unsafe CppStd.ru* ClearRu(CppStd.ru* a)
	{
		ClearRv((CppStd.rv*)a);
		return a;
	}

	internal static unsafe CppStd.rv* ClearRv(CppStd.rv* a)
	{
		// Clears the iterator base. ClearRu reaches this through a cast and returns its own
		// pointer.
		ClearIteratorBase((_Iterator_base_aux*)a);
		return a;
	}

	internal static unsafe uint* AllocateUint(CppStd.NativeBlockFour* a, ulong _Count)
	{
		// Allocates _Count uint words through jjn with a fixed 0 second argument.
		return jjn(_Count, 0L);
	}

	internal static unsafe ulong MaxSizeRj(CppStd.NativeBlockFour* a)
	{
		// Positive literal, so the ternary always returns 4611686018427387903 (2^62 - 1) and never
		// 1.
		return ((4611686018427387903L <= 0) ? 1uL : 4611686018427387903uL);
	}

	internal static unsafe CppStd.qi._Node* FindLeftmostQiNode(CppStd.qi._Node* _Pnode)
	{
		// Leftmost walk for qi nodes through the jeo link, stopping when jek's byte on the reached
		// node is nonzero.
		while (*jek((CppStd.qi._Node*)*(long*)jeo(_Pnode)) == 0)
		{
			_Pnode = (CppStd.qi._Node*)*(long*)jeo(_Pnode);
		}
		return _Pnode;
	}

	internal static unsafe ulong MaxSizeQm(CppStd.NativeBlockTwo* a)
	{
		return ((1152921504606846975L <= 0) ? 1uL : 1152921504606846975uL);
	}

	internal static unsafe CppStd.qi._Node* AllocateQiNode(CppStd.rn* a, ulong _Count)
	{
		// Allocates _Count qi nodes through jjp. The rn argument is not read.
		return jjp(_Count, 0L);
	}

	internal static unsafe void ReleaseRnQi(CppStd.rn* a, CppStd.qi._Node* _Ptr)
	{
		// Destroys only the node's value. The node memory is freed separately by
		// DeallocateQiDouble.
		DestroyNodeValue(_Ptr);
	}

	internal static unsafe void ConstructRoQi(CppStd.ro* a, CppStd.qi._Node** _Ptr, CppStd.qi._Node** _Val)
	{
		// Constructs the node pointer at _Ptr from _Val through AllocateNodePointer. The ro
		// argument is not read.
		AllocateNodePointer(_Ptr, _Val);
	}
}
