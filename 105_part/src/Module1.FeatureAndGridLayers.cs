/*
 * Thin unsafe helpers for native layer objects and the container, iterator and owning-pointer
 * plumbing around them, working on raw pointers and mostly on the first 8-byte field of each
 * object. Feature-layer and grid-layer calls cast the layer to its ACLayer base and obtain an
 * interface pointer from hlz, or from mri for the grid size, spacing, scope and no-data reads,
 * then forward their arguments to a matching k-prefixed function. Grid cell reads and writes
 * instead pass the grid layer itself to hhj, hhl and hhn. Container construction allocates an
 * 8-byte block holding a back pointer to its owner and stores that block in the owner's first
 * field, which DeleteOwnedPointer later frees. ClearPointer, SetContainer, IteratorEquals,
 * IteratorHasContainer and NextNode all treat offset 0 as the slot they read or write.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

internal partial class Module1
{
	/// <summary>
	/// Empty body: any argument, null included, returns without touching memory; the other Destroy
	/// and AllocatorDestroy overloads below behave the same way.
	/// </summary>
	internal unsafe static void Destroy(std.ea._Node** _Ptr)
	{
	}

	internal unsafe static void AllocatorDestroy(std.gj* self, std.ea._Node** _Ptr)
	{
	}

	internal unsafe static void Destroy(std.ea._Node* _Ptr)
	{
	}

	internal unsafe static void AllocatorDestroy(std.gi* self, std.ea._Node* _Ptr)
	{
	}

	/// <summary>
	/// count is ignored; only the single block at _Ptr is passed to delete, whatever count says.
	/// </summary>
	internal unsafe static void AllocatorDeallocate(std.gi* self, std.ea._Node* _Ptr, ulong count)
	{
		delete((void*)_Ptr);
	}

	/// <summary>
	/// The node's link is taken to sit at offset 0: the node address itself is returned retyped as
	/// a pointer to that link, so writing through the result changes the node's first field.
	/// </summary>
	internal unsafe static std.ea._Node** NextNode(std.ea._Node* _Pnode)
	{
		return (std.ea._Node**)(void*)_Pnode;
	}

	/// <summary>
	/// Reinterprets self as ATL.cf and hands it to kbf; the std.da and std.iu overloads share this
	/// body, so each relies on self being usable as ATL.cf at the same address.
	/// </summary>
	internal unsafe static void ReleaseString(PriveRo.Syvotro.Core.SpatialAPI.CompositeSpatialAPI.RelationshipObjects* self)
	{
		kbf((ATL.cf*)self);
	}

	internal unsafe static void ContainerBaseDestroy(std._Container_base_aux* self)
	{
	}

	/// <summary>
	/// As with the node overloads, count is ignored and only the one block at _Ptr is freed.
	/// </summary>
	internal unsafe static void AllocatorDeallocate(std.gl* self, std._Aux_cont* _Ptr, ulong count)
	{
		delete((void*)_Ptr);
	}

	/// <summary>
	/// Frees the pointer stored in self's first field. The field still holds the old address
	/// afterward, so a second call on the same self would pass that address to delete again; the
	/// gz, ha, fr, el, jq, jf, iw, jr and js overloads work identically.
	/// </summary>
	internal unsafe static void DeleteOwnedPointer(std.gy* self)
	{
		delete(*(void**)self);
	}

	internal unsafe static void DeleteOwnedPointer(std.fr* self)
	{
		delete(*(void**)self);
	}

	internal unsafe static void DeleteOwnedPointer(std.el* self)
	{
		delete(*(void**)self);
	}

	internal unsafe static void DeleteOwnedPointer(std.gz* self)
	{
		delete(*(void**)self);
	}

	internal unsafe static void DeleteOwnedPointer(std.ha* self)
	{
		delete(*(void**)self);
	}

	/// <summary>
	/// Compares only the first 8 bytes of each iterator, so two iterators whose first fields hold
	/// the same value compare equal whatever else they contain.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IteratorEquals(std._Iterator_base_aux* self, std._Iterator_base_aux* _Other)
	{
		return *(long*)self == *(long*)_Other;
	}

	/// <summary>
	/// When both pointers name the same byte the exchange is skipped; otherwise the left value is
	/// held in a local while the two locations trade contents.
	/// </summary>
	internal unsafe static void Swap(sbyte* _Left, sbyte* _Right)
	{
		if (_Left != _Right)
		{
			sbyte value = *_Left;
			*_Left = *_Right;
			*_Right = value;
		}
	}

	internal unsafe static void ReleaseString(std.da* self)
	{
		kbf((ATL.cf*)self);
	}

	/// <summary>
	/// True exactly when the first 8 bytes are nonzero, so an iterator just passed through
	/// ClearPointer reports false.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IteratorHasContainer(std._Iterator_base_aux* self)
	{
		return *(long*)self != 0L;
	}

	/// <summary>
	/// Zeroes the first 8 bytes and returns self so the call can be chained; the ic, ie, jv and jw
	/// overloads do the same for their types.
	/// </summary>
	internal unsafe static std._Iterator_base_aux* ClearPointer(std._Iterator_base_aux* self)
	{
		*(long*)self = 0L;
		return self;
	}

	internal unsafe static std.ic* ClearPointer(std.ic* self)
	{
		*(long*)self = 0L;
		return self;
	}

	internal unsafe static std.ie* ClearPointer(std.ie* self)
	{
		*(long*)self = 0L;
		return self;
	}

	/// <summary>
	/// Copies the container's first field into the iterator's, so two iterators set from the same
	/// container then satisfy IteratorEquals, and IteratorHasContainer is false if that container's
	/// first field is zero.
	/// </summary>
	internal unsafe static void SetContainer(std._Iterator_base_aux* self, std._Container_base_aux* _Pcont)
	{
		*(long*)self = *(long*)_Pcont;
	}

	internal unsafe static std.el._Node** NextNode(std.el._Node* _Pnode)
	{
		return (std.el._Node**)(void*)_Pnode;
	}

	internal unsafe static void Destroy(std.el._Node** _Ptr)
	{
	}

	internal unsafe static void AllocatorDestroy(std.gx* self, std.el._Node** _Ptr)
	{
	}

	internal unsafe static void AllocatorDeallocate(std.gw* self, std.el._Node* _Ptr, ulong count)
	{
		delete((void*)_Ptr);
	}

	/// <summary>
	/// Retypes the result of hlx on the ACLayer base; the Const variant below has the identical
	/// body, so both return the same pointer for the same layer.
	/// </summary>
	internal unsafe static PriveRo.Syvotro.Core.SpatialAPI.CompositeSpatialAPI* CompositeLayer_GetCompositeSpatialAPI(PriveRo.Syvotro.Core.Sde.CompositeLayer* self)
	{
		return (PriveRo.Syvotro.Core.SpatialAPI.CompositeSpatialAPI*)hlx((PriveRo.Syvotro.Core.Sde.ACLayer*)self);
	}

	internal unsafe static PriveRo.Syvotro.Core.SpatialAPI.CompositeSpatialAPI* CompositeLayer_GetConstCompositeSpatialAPI(PriveRo.Syvotro.Core.Sde.CompositeLayer* self)
	{
		return (PriveRo.Syvotro.Core.SpatialAPI.CompositeSpatialAPI*)hlx((PriveRo.Syvotro.Core.Sde.ACLayer*)self);
	}

	/// <summary>
	/// Passes kbt the same pointer that CompositeLayer_GetCompositeSpatialAPI would return for this
	/// layer.
	/// </summary>
	internal unsafe static void CompositeLayer_ReleaseSpatialAPI(PriveRo.Syvotro.Core.Sde.CompositeLayer* self)
	{
		kbt((PriveRo.Syvotro.Core.SpatialAPI.CompositeSpatialAPI*)hlx((PriveRo.Syvotro.Core.Sde.ACLayer*)self));
	}

	/// <summary>
	/// Runs hec on the iterator viewed as a const_iterator and returns self, so the call can be
	/// chained like a prefix decrement.
	/// </summary>
	internal unsafe static std.ab.iterator* Decrement(std.ab.iterator* self)
	{
		hec((std.ab.const_iterator*)self);
		return self;
	}

	/// <summary>
	/// Stores layer unchanged in the first field, null included; AutoPtrGet reads that same field
	/// back.
	/// </summary>
	internal unsafe static PriveRo.Syvotro.Core.GISCore.iv* AutoPtrConstruct(PriveRo.Syvotro.Core.GISCore.iv* self, PriveRo.Syvotro.Core.Sde.ACLayer* layer)
	{
		*(PriveRo.Syvotro.Core.Sde.ACLayer**)self = layer;
		return self;
	}

	internal unsafe static PriveRo.Syvotro.Core.Sde.ACLayer* AutoPtrGet(PriveRo.Syvotro.Core.GISCore.iv* self)
	{
		return *(PriveRo.Syvotro.Core.Sde.ACLayer**)self;
	}

	/// <summary>
	/// No state is set; the call only returns self.
	/// </summary>
	internal unsafe static std.ix* AllocatorConstruct(std.ix* self)
	{
		return self;
	}

	/// <summary>
	/// Returns the same address retyped; no copy is made.
	/// </summary>
	internal unsafe static ATL.cf* AddressOf(std.iu* _Val)
	{
		return (ATL.cf*)(void*)_Val;
	}

	internal unsafe static std.ab.const_iterator* Increment(std.ab.const_iterator* self)
	{
		hbv(self);
		return self;
	}

	/// <summary>
	/// Returns a fixed constant that does not depend on self's contents; the std.ix overload
	/// returns the same value.
	/// </summary>
	internal unsafe static ulong MaxSize(std.ab* self)
	{
		return 1152921504606846975ul;
	}

	/// <summary>
	/// Same as the const_iterator Increment: hbv advances the iterator in place, and self is
	/// returned for chaining.
	/// </summary>
	internal unsafe static std.ab.iterator* Increment(std.ab.iterator* self)
	{
		hbv((std.ab.const_iterator*)self);
		return self;
	}

	internal unsafe static ulong MaxSize(std.ix* self)
	{
		return 1152921504606846975ul;
	}

	/// <summary>
	/// Same guard as the byte Swap: an exchange of a slot with itself is skipped.
	/// </summary>
	internal unsafe static void Swap(PriveRo.Syvotro.Core.Sde.ACLayer** _Left, PriveRo.Syvotro.Core.Sde.ACLayer** _Right)
	{
		if (_Left != _Right)
		{
			PriveRo.Syvotro.Core.Sde.ACLayer* result = *_Left;
			*_Left = *_Right;
			*_Right = result;
		}
	}

	/// <summary>
	/// kaw runs on every call; memory is freed only when bit 0 of flags is set. For example flags 1
	/// or 3 free self, while 0 or 2 leave it allocated. self is returned in both cases, so after a
	/// freeing call the result must not be dereferenced.
	/// </summary>
	internal unsafe static void* DeletingDestructor(ATL.cx* self, uint flags)
	{
		kaw(self);
		if ((flags & 1u) != 0u)
		{
			delete((void*)self);
		}
		return (void*)self;
	}

	/// <summary>
	/// The CObject dump, validity check and destroy hooks have empty bodies and return without
	/// reading their arguments.
	/// </summary>
	internal unsafe static void ObjectDump(CObject* self, CDumpContext* dc)
	{
	}

	internal unsafe static void ObjectAssertValid(CObject* self)
	{
	}

	internal unsafe static void ObjectDestroy(CObject* self)
	{
	}

	/// <summary>
	/// No fields are written; self is returned unchanged.
	/// </summary>
	internal unsafe static CObject* ObjectConstruct(CObject* self)
	{
		return self;
	}

	/// <summary>
	/// Copies the node pointer held at _Val into *_Ptr. A null _Ptr skips the write, and _Val is
	/// dereferenced only when _Ptr is non-null.
	/// </summary>
	internal unsafe static void ConstructNodePointer(std.iw._Node** _Ptr, std.iw._Node** _Val)
	{
		if (_Ptr != null)
		{
			*_Ptr = *_Val;
		}
	}

	internal unsafe static void AllocatorConstruct(std.jp* self, std.iw._Node** _Ptr, std.iw._Node** _Val)
	{
		if (_Ptr != null)
		{
			*_Ptr = *_Val;
		}
	}

	/// <summary>
	/// The allocator argument is ignored and self is returned unchanged; the jo and jp overloads
	/// behave the same way.
	/// </summary>
	internal unsafe static std.gl* AllocatorRebind(std.gl* self, std.ix* allocator)
	{
		return self;
	}

	internal unsafe static std.jq* ConstructContainer(std.jq* self, std.ix* _Al)
	{
		void* memory = @new(8ul);
		std._Aux_cont* result;
		std._Aux_cont* allocated = (std._Aux_cont*)memory;
		// constructed becomes true only after the try body finishes, so the finally frees the
		// block only when that body is left by an exception.
		bool constructed = false;
		try
		{
			if (memory != null)
			{
				*(std.jq**)memory = self;
				result = allocated;
			}
			else
			{
				result = null;
			}
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				delete((void*)allocated, memory);
			}
		}
		*(std._Aux_cont**)self = result;
		return self;
	}

	internal unsafe static std.jf* ConstructContainer(std.jf* self, std.al _Parg, std.ix* _Al)
	{
		void* memory = @new(8ul);
		std._Aux_cont* result;
		std._Aux_cont* allocated = (std._Aux_cont*)memory;
		bool constructed = false;
		try
		{
			if (memory != null)
			{
				*(std.jf**)memory = self;
				result = allocated;
			}
			else
			{
				result = null;
			}
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				delete((void*)allocated, memory);
			}
		}
		*(std._Aux_cont**)self = result;
		return self;
	}

	internal unsafe static std.jo* AllocatorRebind(std.jo* self, std.ix* allocator)
	{
		return self;
	}

	/// <summary>
	/// Follows the same steps as the jq overload, but *_Parg is read before allocating, so _Parg
	/// must be non-null.
	/// </summary>
	internal unsafe static std.iw* ConstructContainer(std.iw* self, std.al* _Parg, std.ix* _Al)
	{
		std.al allocator = *_Parg;
		void* memory = @new(8ul);
		std._Aux_cont* result;
		std._Aux_cont* allocated = (std._Aux_cont*)memory;
		bool constructed = false;
		try
		{
			if (memory != null)
			{
				*(std.iw**)memory = self;
				result = allocated;
			}
			else
			{
				result = null;
			}
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				delete((void*)allocated, memory);
			}
		}
		*(std._Aux_cont**)self = result;
		return self;
	}

	internal unsafe static std.jp* AllocatorRebind(std.jp* self, std.ix* allocator)
	{
		return self;
	}

	/// <summary>
	/// other is not read; self is returned as it is.
	/// </summary>
	[SpecialName]
	internal unsafe static std.ix* AllocatorConstruct(std.ix* self, std.ix* other)
	{
		return self;
	}

	/// <summary>
	/// Calls memcpy_s with destination capacity _S1max and count _N, then maps its result. 0 and 80
	/// return quietly, 12 raises a memory exception, and 22, 34 or any other value, for example 1,
	/// raises an invalid-argument exception.
	/// </summary>
	internal unsafe static void CheckedMemcpy(void* _S1, ulong _S1max, void* _S2, ulong _N)
	{
		int error = memcpy_s(_S1, _S1max, _S2, _N);
		switch (error)
		{
		case 0:
		case 80:
			return;
		case 12:
			AfxThrowMemoryException();
			return;
		case 22:
		case 34:
			AfxThrowInvalidArgException();
			return;
		}
		AfxThrowInvalidArgException();
	}

	/// <summary>
	/// Uses the same mapping as CheckedMemcpy but hands back the code. For example 80 returns 80,
	/// and 12 reaches the memory-exception call, with the return after it running only if that call
	/// comes back.
	/// </summary>
	internal static int AfxCrtErrorCheck(int error)
	{
		switch (error)
		{
		case 0:
		case 80:
			return error;
		case 12:
			Module1.AfxThrowMemoryException();
			return error;
		case 22:
		case 34:
			Module1.AfxThrowInvalidArgException();
			return error;
		}
		Module1.AfxThrowInvalidArgException();
		return error;
	}

	internal unsafe static void DeleteOwnedPointer(std.jq* self)
	{
		delete(*(void**)self);
	}

	internal unsafe static void DeleteOwnedPointer(std.jf* self)
	{
		delete(*(void**)self);
	}

	internal unsafe static void DeleteOwnedPointer(std.iw* self)
	{
		delete(*(void**)self);
	}

	internal unsafe static void DeleteOwnedPointer(std.jr* self)
	{
		delete(*(void**)self);
	}

	internal unsafe static void DeleteOwnedPointer(std.js* self)
	{
		delete(*(void**)self);
	}

	internal unsafe static void ReleaseString(std.iu* self)
	{
		kbf((ATL.cf*)self);
	}

	/// <summary>
	/// Runs hec on self in place and returns self for chaining.
	/// </summary>
	internal unsafe static std.ab.const_iterator* Decrement(std.ab.const_iterator* self)
	{
		hec(self);
		return self;
	}

	internal unsafe static std.jv* ClearPointer(std.jv* self)
	{
		*(long*)self = 0L;
		return self;
	}

	internal unsafe static std.jw* ClearPointer(std.jw* self)
	{
		*(long*)self = 0L;
		return self;
	}

	/// <summary>
	/// Same offset-0 link layout as the other NextNode overloads.
	/// </summary>
	internal unsafe static std.iw._Node** NextNode(std.iw._Node* _Pnode)
	{
		return (std.iw._Node**)(void*)_Pnode;
	}

	internal unsafe static void Destroy(std.iw._Node** _Ptr)
	{
	}

	internal unsafe static void AllocatorDestroy(std.jp* self, std.iw._Node** _Ptr)
	{
	}

	internal unsafe static void AllocatorDeallocate(std.jo* self, std.iw._Node* _Ptr, ulong count)
	{
		delete((void*)_Ptr);
	}

	/// <summary>
	/// self is not used; the result depends only on type, through kdg.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ACFeatureLayer_IsFeatureLevel(PriveRo.Syvotro.Core.Sde.ACFeatureLayer* self, int type)
	{
		return kdg(type);
	}

	/// <summary>
	/// Passes kcw the hlz pointer and fixed extra arguments, and hands the caller's progress,
	/// terminate and taskDescription pointers on unchanged.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ACFeatureLayer_RefreshSpatialIndex(PriveRo.Syvotro.Core.Sde.ACFeatureLayer* self, bool* terminate, double* progress, ATL.cf* taskDescription)
	{
		return kcw(hlz((PriveRo.Syvotro.Core.Sde.ACLayer*)self), 0d, 0d, progress, terminate, taskDescription, 0L, -1d, 2, 0L);
	}

	/// <summary>
	/// Chooses the kcw overload that takes updateExtent, with two fixed 0 arguments ahead of the
	/// caller's pointers.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ACFeatureLayer_RefreshSpatialIndex(PriveRo.Syvotro.Core.Sde.ACFeatureLayer* self, PriveRo.Syvotro.Core.GISCore.Box2D* updateExtent, bool* terminate, double* progress, ATL.cf* taskDescription)
	{
		return kcw(hlz((PriveRo.Syvotro.Core.Sde.ACLayer*)self), updateExtent, 0d, 0d, progress, terminate, taskDescription);
	}

	/// <summary>
	/// map and idObject are forwarded unchanged to kcv, and its int result is returned as is; the
	/// FindNextPossibleID and sub-ID variants forward to kcu and kct the same way.
	/// </summary>
	internal unsafe static int ACFeatureLayer_FindInexistentPossibleID(PriveRo.Syvotro.Core.Sde.ACFeatureLayer* self, int map, ulong idObject)
	{
		return kcv(hlz((PriveRo.Syvotro.Core.Sde.ACLayer*)self), map, idObject);
	}

	internal unsafe static int ACFeatureLayer_FindNextPossibleID(PriveRo.Syvotro.Core.Sde.ACFeatureLayer* self, int map, ulong idObject)
	{
		return kcu(hlz((PriveRo.Syvotro.Core.Sde.ACLayer*)self), map, idObject);
	}

	internal unsafe static int ACFeatureLayer_FindInexistentPossibleSubID(PriveRo.Syvotro.Core.Sde.ACFeatureLayer* self, int map, ulong idObject, int subTable, uint idSubObject)
	{
		return kct(hlz((PriveRo.Syvotro.Core.Sde.ACLayer*)self), map, idObject, subTable, idSubObject);
	}

	/// <summary>
	/// The caller's recordIndexes container is passed through to kcs along with the progress and
	/// terminate pointers.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ACFeatureLayer_Sort(PriveRo.Syvotro.Core.Sde.ACFeatureLayer* self, PriveRo.Syvotro.Core.GISCore.ATTSID* id, PriveRo.Syvotro.Core.GISCore.ParserExpression* parser, ushort sortField, int sortDirection, std.cv* recordIndexes, double* progress, bool* terminate)
	{
		return kcs(hlz((PriveRo.Syvotro.Core.Sde.ACLayer*)self), id, parser, sortField, sortDirection, recordIndexes, progress, terminate);
	}

	/// <summary>
	/// Returns kcr's CStringArray pointer directly; this method neither copies nor frees it.
	/// </summary>
	internal unsafe static CStringArray* ACFeatureLayer_GetFieldNames(PriveRo.Syvotro.Core.Sde.ACFeatureLayer* self, int map, [MarshalAs(UnmanagedType.U1)] bool labels)
	{
		return kcr(hlz((PriveRo.Syvotro.Core.Sde.ACLayer*)self), map, labels);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ACFeatureLayer_SortGeographical(PriveRo.Syvotro.Core.Sde.ACFeatureLayer* self, int map, ushort field, double* progress, bool* terminate)
	{
		return kco(hlz((PriveRo.Syvotro.Core.Sde.ACLayer*)self), map, field, progress, terminate);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ACFeatureLayer_Pack(PriveRo.Syvotro.Core.Sde.ACFeatureLayer* self, int map, ushort field, double* progress, bool* terminate)
	{
		return kcn(hlz((PriveRo.Syvotro.Core.Sde.ACLayer*)self), map, field, progress, terminate);
	}

	/// <summary>
	/// Ignores every argument and returns -1 on each call.
	/// </summary>
	internal unsafe static int ACFeatureLayer_GetValueAtLocation(PriveRo.Syvotro.Core.Sde.ACFeatureLayer* self, PriveRo.Syvotro.Core.GISCore.LocatorZ* locator, double distance, double* attribute)
	{
		return -1;
	}

	internal unsafe static PriveRo.Syvotro.Core.GISCore.ACObjectCollection* ACFeatureLayer_SearchExtentIDRecords(PriveRo.Syvotro.Core.Sde.ACFeatureLayer* self, PriveRo.Syvotro.Core.GISCore.ATBox* extent)
	{
		return kch(hlz((PriveRo.Syvotro.Core.Sde.ACLayer*)self), extent);
	}

	/// <summary>
	/// The map overload calls a different kch with fixed trailing arguments 0u, 0L, 100d and 0L.
	/// </summary>
	internal unsafe static PriveRo.Syvotro.Core.GISCore.ACObjectCollection* ACFeatureLayer_SearchExtentIDRecords(PriveRo.Syvotro.Core.Sde.ACFeatureLayer* self, int map, PriveRo.Syvotro.Core.GISCore.ATBox* extent)
	{
		return kch(hlz((PriveRo.Syvotro.Core.Sde.ACLayer*)self), map, extent, 0u, 0L, 100d, 0L);
	}

	/// <summary>
	/// Stores _Ptr in the first field; AutoPtrGet and AutoPtrArrow both read that field back
	/// unchanged.
	/// </summary>
	internal unsafe static std.ka* AutoPtrConstruct(std.ka* self, PriveRo.Syvotro.Core.SpatialAPI.SpatialAPI* _Ptr)
	{
		*(PriveRo.Syvotro.Core.SpatialAPI.SpatialAPI**)self = _Ptr;
		return self;
	}

	internal unsafe static PriveRo.Syvotro.Core.SpatialAPI.SpatialAPI* AutoPtrGet(std.ka* self)
	{
		return *(PriveRo.Syvotro.Core.SpatialAPI.SpatialAPI**)self;
	}

	/// <summary>
	/// Returns the held pointer and nulls the field, so later AutoPtrGet and AutoPtrArrow calls on
	/// this object return null.
	/// </summary>
	internal unsafe static PriveRo.Syvotro.Core.SpatialAPI.SpatialAPI* AutoPtrRelease(std.ka* self)
	{
		PriveRo.Syvotro.Core.SpatialAPI.SpatialAPI* pointer = *(PriveRo.Syvotro.Core.SpatialAPI.SpatialAPI**)self;
		*(PriveRo.Syvotro.Core.SpatialAPI.SpatialAPI**)self = null;
		return pointer;
	}

	internal unsafe static PriveRo.Syvotro.Core.SpatialAPI.SpatialAPI* AutoPtrArrow(std.ka* self)
	{
		return *(PriveRo.Syvotro.Core.SpatialAPI.SpatialAPI**)self;
	}

	/// <summary>
	/// The check reads through mri, while SetGridFeatureLayer below writes through hlz; grid scope
	/// follows the same mri-read and hlz-write split.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ACGridLayer_IsGridFeatureLayer(PriveRo.Syvotro.Core.Sde.ACGridLayer* self)
	{
		return kix(mri((PriveRo.Syvotro.Core.Sde.ACLayer*)self));
	}

	internal unsafe static void ACGridLayer_SetGridFeatureLayer(PriveRo.Syvotro.Core.Sde.ACGridLayer* self, [MarshalAs(UnmanagedType.U1)] bool value)
	{
		kiw(hlz((PriveRo.Syvotro.Core.Sde.ACLayer*)self), value);
	}

	/// <summary>
	/// self is not used; only type decides the result, through kiv.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ACGridLayer_IsGridLevel(PriveRo.Syvotro.Core.Sde.ACGridLayer* self, int type)
	{
		return kiv(type);
	}

	/// <summary>
	/// view is cau when khe reports false for hme's result and cav otherwise. The chosen value is
	/// passed to kcw as an int together with the caller's pointers.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ACGridLayer_RefreshSpatialIndex(PriveRo.Syvotro.Core.Sde.ACGridLayer* self, bool* terminate, double* progress, ATL.cf* taskDescription)
	{
		uint view;
		if (!khe(hme((PriveRo.Syvotro.Core.Sde.ACLayer*)self)))
		{
			view = cau;
		}
		else
		{
			view = cav;
		}
		return kcw(hlz((PriveRo.Syvotro.Core.Sde.ACLayer*)self), (int)view, progress, terminate, taskDescription);
	}

	/// <summary>
	/// GetStyle and the one-argument Style share this body and return the same pointer for the same
	/// index.
	/// </summary>
	internal unsafe static PriveRo.Syvotro.Core.GISCore.ACStyle* ACGridLayer_GetStyle(PriveRo.Syvotro.Core.Sde.ACGridLayer* self, int index)
	{
		return khb(hlz((PriveRo.Syvotro.Core.Sde.ACLayer*)self), index);
	}

	internal unsafe static PriveRo.Syvotro.Core.GISCore.ACStyle* ACGridLayer_Style(PriveRo.Syvotro.Core.Sde.ACGridLayer* self, int index)
	{
		return khb(hlz((PriveRo.Syvotro.Core.Sde.ACLayer*)self), index);
	}

	/// <summary>
	/// This overload also passes lStyle and a fixed 0L to a different khb.
	/// </summary>
	internal unsafe static PriveRo.Syvotro.Core.GISCore.ACStyle* ACGridLayer_Style(PriveRo.Syvotro.Core.Sde.ACGridLayer* self, int index, PriveRo.Syvotro.Core.GISCore.ACStyle* lStyle)
	{
		return khb(hlz((PriveRo.Syvotro.Core.Sde.ACLayer*)self), index, lStyle, 0L);
	}

	/// <summary>
	/// The hlz pointer is retyped to SYVOTROSpatialAPI before calling kha, and true is returned on
	/// every call without reading anything back from kha.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ACGridLayer_AddStyle(PriveRo.Syvotro.Core.Sde.ACGridLayer* self, PriveRo.Syvotro.Core.GISCore.ACStyle* style)
	{
		kha((PriveRo.Syvotro.Core.SpatialAPI.SYVOTROSpatialAPI*)hlz((PriveRo.Syvotro.Core.Sde.ACLayer*)self), style);
		return true;
	}

	internal unsafe static int ACGridLayer_GetGridScope(PriveRo.Syvotro.Core.Sde.ACGridLayer* self, int map)
	{
		return kgz(mri((PriveRo.Syvotro.Core.Sde.ACLayer*)self), map);
	}

	internal unsafe static void ACGridLayer_SetGridScope(PriveRo.Syvotro.Core.Sde.ACGridLayer* self, int map, int index)
	{
		kgy(hlz((PriveRo.Syvotro.Core.Sde.ACLayer*)self), map, index);
	}

	/// <summary>
	/// Each dimension and spacing getter passes a fixed 0u third argument after map. The X, Y and Z
	/// spacings return double, while row, column and plane spacings return uint.
	/// </summary>
	internal unsafe static uint ACGridLayer_GetColumns(PriveRo.Syvotro.Core.Sde.ACGridLayer* self, int map)
	{
		return kgx(mri((PriveRo.Syvotro.Core.Sde.ACLayer*)self), map, 0u);
	}

	internal unsafe static uint ACGridLayer_GetRows(PriveRo.Syvotro.Core.Sde.ACGridLayer* self, int map)
	{
		return kgw(mri((PriveRo.Syvotro.Core.Sde.ACLayer*)self), map, 0u);
	}

	internal unsafe static uint ACGridLayer_GetPlanes(PriveRo.Syvotro.Core.Sde.ACGridLayer* self, int map)
	{
		return kgv(mri((PriveRo.Syvotro.Core.Sde.ACLayer*)self), map, 0u);
	}

	internal unsafe static double ACGridLayer_GetXSpacing(PriveRo.Syvotro.Core.Sde.ACGridLayer* self, int map)
	{
		return kgu(mri((PriveRo.Syvotro.Core.Sde.ACLayer*)self), map, 0u);
	}

	internal unsafe static double ACGridLayer_GetYSpacing(PriveRo.Syvotro.Core.Sde.ACGridLayer* self, int map)
	{
		return kgt(mri((PriveRo.Syvotro.Core.Sde.ACLayer*)self), map, 0u);
	}

	internal unsafe static double ACGridLayer_GetZSpacing(PriveRo.Syvotro.Core.Sde.ACGridLayer* self, int map)
	{
		return kgs(mri((PriveRo.Syvotro.Core.Sde.ACLayer*)self), map, 0u);
	}

	internal unsafe static uint ACGridLayer_GetRowSpacing(PriveRo.Syvotro.Core.Sde.ACGridLayer* self, int map)
	{
		return kgr(mri((PriveRo.Syvotro.Core.Sde.ACLayer*)self), map, 0u);
	}

	internal unsafe static uint ACGridLayer_GetColumnSpacing(PriveRo.Syvotro.Core.Sde.ACGridLayer* self, int map)
	{
		return kgq(mri((PriveRo.Syvotro.Core.Sde.ACLayer*)self), map, 0u);
	}

	internal unsafe static uint ACGridLayer_GetPlaneSpacing(PriveRo.Syvotro.Core.Sde.ACGridLayer* self, int map)
	{
		return kgp(mri((PriveRo.Syvotro.Core.Sde.ACLayer*)self), map, 0u);
	}

	/// <summary>
	/// The six GetNoData overloads differ only in the output pointer type, which selects the kgo
	/// overload; kgo's bool is returned unchanged.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ACGridLayer_GetNoData(PriveRo.Syvotro.Core.Sde.ACGridLayer* self, int map, double* value)
	{
		return kgo(mri((PriveRo.Syvotro.Core.Sde.ACLayer*)self), map, value);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ACGridLayer_GetNoData(PriveRo.Syvotro.Core.Sde.ACGridLayer* self, int map, float* value)
	{
		return kgo(mri((PriveRo.Syvotro.Core.Sde.ACLayer*)self), map, value);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ACGridLayer_GetNoData(PriveRo.Syvotro.Core.Sde.ACGridLayer* self, int map, byte* value)
	{
		return kgo(mri((PriveRo.Syvotro.Core.Sde.ACLayer*)self), map, value);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ACGridLayer_GetNoData(PriveRo.Syvotro.Core.Sde.ACGridLayer* self, int map, ushort* value)
	{
		return kgo(mri((PriveRo.Syvotro.Core.Sde.ACLayer*)self), map, value);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ACGridLayer_GetNoData(PriveRo.Syvotro.Core.Sde.ACGridLayer* self, int map, sbyte* value)
	{
		return kgo(mri((PriveRo.Syvotro.Core.Sde.ACLayer*)self), map, value);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ACGridLayer_GetNoData(PriveRo.Syvotro.Core.Sde.ACGridLayer* self, int map, short* value)
	{
		return kgo(mri((PriveRo.Syvotro.Core.Sde.ACLayer*)self), map, value);
	}

	/// <summary>
	/// self itself, not an hlz pointer, goes to hhj, and attr is passed as void*. The index types
	/// choose the hhj overload: uint row and col select cell indexing, double x and y select
	/// coordinates. For example (map, 3u, 4u, p) reads row 3 and column 4, while (map, 3.0, 4.0, p)
	/// uses a location.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ACGridLayer_GetGridValue(PriveRo.Syvotro.Core.Sde.ACGridLayer* self, int map, uint row, uint col, float* attr)
	{
		return hhj(self, map, row, col, (void*)attr);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ACGridLayer_GetGridValue(PriveRo.Syvotro.Core.Sde.ACGridLayer* self, int map, uint plane, uint row, uint col, float* attr)
	{
		return hhj(self, map, plane, row, col, (void*)attr);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ACGridLayer_GetGridValue(PriveRo.Syvotro.Core.Sde.ACGridLayer* self, int map, double x, double y, byte* attr)
	{
		return hhj(self, map, x, y, (void*)attr);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ACGridLayer_GetGridValue(PriveRo.Syvotro.Core.Sde.ACGridLayer* self, int map, double x, double y, float* attr)
	{
		return hhj(self, map, x, y, (void*)attr);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ACGridLayer_GetGridValue(PriveRo.Syvotro.Core.Sde.ACGridLayer* self, int map, double x, double y, double z, byte* attr)
	{
		return hhj(self, map, x, y, z, (void*)attr);
	}

	/// <summary>
	/// hhl's int result is returned unchanged; argument shapes follow the GetGridValue overloads.
	/// </summary>
	internal unsafe static int ACGridLayer_ReadGridValue(PriveRo.Syvotro.Core.Sde.ACGridLayer* self, int map, uint row, uint col, byte* attr)
	{
		return hhl(self, map, row, col, (void*)attr);
	}

	internal unsafe static int ACGridLayer_ReadGridValue(PriveRo.Syvotro.Core.Sde.ACGridLayer* self, int map, uint row, uint col, float* attr)
	{
		return hhl(self, map, row, col, (void*)attr);
	}

	internal unsafe static int ACGridLayer_ReadGridValue(PriveRo.Syvotro.Core.Sde.ACGridLayer* self, int map, uint row, uint col, PriveRo.Syvotro.Core.GISCore.ATRGBA* attr)
	{
		return hhl(self, map, row, col, (void*)attr);
	}

	internal unsafe static int ACGridLayer_ReadGridValue(PriveRo.Syvotro.Core.Sde.ACGridLayer* self, int map, uint plane, uint row, uint col, float* attr)
	{
		return hhl(self, map, plane, row, col, (void*)attr);
	}

	internal unsafe static int ACGridLayer_ReadGridValue(PriveRo.Syvotro.Core.Sde.ACGridLayer* self, int map, double x, double y, byte* attr)
	{
		return hhl(self, map, x, y, (void*)attr);
	}

	internal unsafe static int ACGridLayer_ReadGridValue(PriveRo.Syvotro.Core.Sde.ACGridLayer* self, int map, double x, double y, PriveRo.Syvotro.Core.GISCore.ATRGBA* attr)
	{
		return hhl(self, map, x, y, (void*)attr);
	}

	/// <summary>
	/// The write mirrors ReadGridValue: attr is passed to hhn as void*, and the int result is
	/// returned as is.
	/// </summary>
	internal unsafe static int ACGridLayer_WriteGridValue(PriveRo.Syvotro.Core.Sde.ACGridLayer* self, int map, uint row, uint col, byte* attr)
	{
		return hhn(self, map, row, col, (void*)attr);
	}

	internal unsafe static int ACGridLayer_WriteGridValue(PriveRo.Syvotro.Core.Sde.ACGridLayer* self, int map, uint row, uint col, float* attr)
	{
		return hhn(self, map, row, col, (void*)attr);
	}

	internal unsafe static int ACGridLayer_WriteGridValue(PriveRo.Syvotro.Core.Sde.ACGridLayer* self, int map, uint row, uint col, uint* attr)
	{
		return hhn(self, map, row, col, (void*)attr);
	}

	internal unsafe static int ACGridLayer_WriteGridValue(PriveRo.Syvotro.Core.Sde.ACGridLayer* self, int map, uint row, uint col, PriveRo.Syvotro.Core.GISCore.ATRGBA* attr)
	{
		return hhn(self, map, row, col, (void*)attr);
	}

	internal unsafe static int ACGridLayer_WriteGridValue(PriveRo.Syvotro.Core.Sde.ACGridLayer* self, int map, uint plane, uint row, uint col, float* attr)
	{
		return hhn(self, map, plane, row, col, (void*)attr);
	}

	internal unsafe static int ACGridLayer_WriteGridValue(PriveRo.Syvotro.Core.Sde.ACGridLayer* self, int map, double x, double y, byte* attr)
	{
		return hhn(self, map, x, y, (void*)attr);
	}

	internal unsafe static int ACGridLayer_WriteGridValue(PriveRo.Syvotro.Core.Sde.ACGridLayer* self, int map, double x, double y, uint* attr)
	{
		return hhn(self, map, x, y, (void*)attr);
	}

	internal unsafe static int ACGridLayer_WriteGridValue(PriveRo.Syvotro.Core.Sde.ACGridLayer* self, int map, double x, double y, PriveRo.Syvotro.Core.GISCore.ATRGBA* attr)
	{
		return hhn(self, map, x, y, (void*)attr);
	}

	/// <summary>
	/// Unlike WriteGridValue, the value is passed directly rather than through a pointer and goes
	/// through hlz. The value's type picks the kge overload: (byte)5 uses the byte version, 5f the
	/// float one.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ACGridLayer_SetGridValue(PriveRo.Syvotro.Core.Sde.ACGridLayer* self, int map, uint row, uint col, byte value)
	{
		return kge(hlz((PriveRo.Syvotro.Core.Sde.ACLayer*)self), map, row, col, value);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ACGridLayer_SetGridValue(PriveRo.Syvotro.Core.Sde.ACGridLayer* self, int map, uint row, uint col, ushort value)
	{
		return kge(hlz((PriveRo.Syvotro.Core.Sde.ACLayer*)self), map, row, col, value);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ACGridLayer_SetGridValue(PriveRo.Syvotro.Core.Sde.ACGridLayer* self, int map, uint row, uint col, float value)
	{
		return kge(hlz((PriveRo.Syvotro.Core.Sde.ACLayer*)self), map, row, col, value);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ACGridLayer_SetGridValue(PriveRo.Syvotro.Core.Sde.ACGridLayer* self, int map, uint row, uint col, double value)
	{
		return kge(hlz((PriveRo.Syvotro.Core.Sde.ACLayer*)self), map, row, col, value);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ACGridLayer_SetGridValue(PriveRo.Syvotro.Core.Sde.ACGridLayer* self, int map, uint row, uint col, sbyte value)
	{
		return kge(hlz((PriveRo.Syvotro.Core.Sde.ACLayer*)self), map, row, col, value);
	}
}
