/*
 * Helpers that treat each struct as raw memory whose first eight bytes hold a pointer, read and
 * written through long casts. Borehole-layer queries and string comparisons pass their arguments
 * to other routines and either return the result or turn it into a bool. A holder for a heap field
 * description list supports taking, moving, releasing and destroying the list, and each move or
 * release zeroes the source holder so only the receiver keeps the pointer. Containers get an
 * eight-byte side block from ConstructContainer that stores a back-pointer to the owner;
 * ContainerOf follows that link, and FreeProxy frees the block. Most remaining allocator,
 * iterator, tag and in-place members return their argument, cast a pointer, or do nothing.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using PriveRo.Syvotro.Core.GISCore;
using PriveRo.Syvotro.Core.Sde;
using PriveRo.Syvotro.Core.SpatialAPI;

internal partial class Module1
{
	/// <summary>
	/// Only int.MinValue satisfies type &lt;= int.MinValue, so this is true for exactly that value,
	/// and pThis is never read. Example: -2147483648 gives true, while -2147483647 gives false.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool BoreholeLayerIsUnsetType(BoreholeLayer* pThis, int type)
	{
		return type <= int.MinValue;
	}

	/// <summary>
	/// Views the layer at the same address as a CompositeLayer, passes that to mrf, and returns
	/// what kar yields from mrf's result.
	/// </summary>
	internal unsafe static int BoreholeLayerGeometryType(BoreholeLayer* pThis)
	{
		return kar(mrf((CompositeLayer*)pThis));
	}

	/// <summary>
	/// Passes the layer and caption unchanged to gey and returns its pointer as is.
	/// </summary>
	internal unsafe static MapDirectory* BoreholeLayerGetMapDirectory(BoreholeLayer* pThis, ATL.cf* caption)
	{
		return gey(pThis, caption);
	}

	/// <summary>
	/// Returns gfa's result for this layer without further checks.
	/// </summary>
	internal unsafe static ACFeatureLayer* BoreholeLayerIntersectFilter(BoreholeLayer* pThis)
	{
		return gfa(pThis);
	}

	/// <summary>
	/// Short form of the gfb check. It passes the kind, caption and field list, and passes null for
	/// the node and arc field lists and for both coordinate systems.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool BoreholeLayerIsType(BoreholeLayer* pThis, int kind, ATL.cf* caption, ACFieldDescriptionList* fdl)
	{
		return gfb(pThis, kind, caption, fdl, null, null, null, null);
	}

	/// <summary>
	/// Full form of the same gfb call, with kind fixed at 0 and every other argument passed
	/// through. Calling the short form with kind 0 is the same call with the four extra arguments
	/// set to null.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool BoreholeLayerIsType(BoreholeLayer* pThis, ATL.cf* caption, ACFieldDescriptionList* fdl, ACFieldDescriptionList* fdlNodes, ACFieldDescriptionList* fdlArcs, GeoCoorSys* coorSys, PrjCoorSys* projection)
	{
		return gfb(pThis, 0, caption, fdl, fdlNodes, fdlArcs, coorSys, projection);
	}

	/// <summary>
	/// jyw gives a three-way result, and only zero counts as equal, so negative and positive
	/// results both give false. StringLess uses the same routine but tests for a result below zero.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool StringEquals(ATL.cf* str1, sbyte* psz2)
	{
		return jyw(str1, psz2) == 0;
	}

	/// <summary>
	/// Same equality rule for the ATL.cx and char string types, using jyx.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool StringEquals(ATL.cx* str1, char* psz2)
	{
		return jyx(str1, psz2) == 0;
	}

	/// <summary>
	/// Takes ownership of the list by storing its address in the holder's first eight bytes. A null
	/// list gives an empty holder, which FieldListPtrDestroy skips.
	/// </summary>
	internal unsafe static std.cw* FieldListPtrConstruct(std.cw* pThis, ACFieldDescriptionList* _Ptr)
	{
		*(long*)pThis = (long)_Ptr;
		return pThis;
	}

	/// <summary>
	/// Moves ownership from _Right to _Left. The pointer is read before _Right is zeroed and is
	/// written to _Left last. When both arguments are the same holder, the list survives: read P,
	/// zero the slot, write P back.
	/// </summary>
	[SpecialName]
	internal unsafe static std.cw* FieldListPtrConstruct(std.cw* _Left, std.cw* _Right)
	{
		ACFieldDescriptionList* _Ptr_0 = (ACFieldDescriptionList*)(*(long*)_Right);
		*(long*)_Right = 0L;
		*(long*)_Left = (long)_Ptr_0;
		return _Left;
	}

	/// <summary>
	/// Runs jyy on the list and then frees it, but only for a non-null holder. The slot is not
	/// cleared, so each holder is destroyed once; a holder emptied by a move or by
	/// FieldListPtrRelease is skipped.
	/// </summary>
	internal unsafe static void FieldListPtrDestroy(std.cw* pThis)
	{
		ACFieldDescriptionList* fieldList = (ACFieldDescriptionList*)(*(long*)pThis);
		if (fieldList != null)
		{
			jyy(fieldList);
			delete((void*)fieldList);
		}
	}

	/// <summary>
	/// Returns the held list without giving up ownership, so the holder still frees it on destroy.
	/// </summary>
	internal unsafe static ACFieldDescriptionList* FieldListPtrGet(std.cw* pThis)
	{
		return (ACFieldDescriptionList*)(*(long*)pThis);
	}

	/// <summary>
	/// Returns the same value as FieldListPtrGet, with no null check. The list stays owned by the
	/// holder.
	/// </summary>
	internal unsafe static ACFieldDescriptionList* FieldListPtrDereference(std.cw* pThis)
	{
		return (ACFieldDescriptionList*)(*(long*)pThis);
	}

	/// <summary>
	/// Stores only the data pointer in the first eight bytes; the bytes it points to are not
	/// copied.
	/// </summary>
	internal unsafe static db* DataConstruct(db* pThis, sbyte* data)
	{
		*(long*)pThis = (long)data;
		return pThis;
	}

	/// <summary>
	/// Frees the side block whose address ConstructContainer stored in the first eight bytes. The
	/// owner's slot is not cleared afterwards.
	/// </summary>
	internal unsafe static void FreeProxy(std.dh* pThis)
	{
		delete((void*)(*(long*)pThis));
	}

	internal unsafe static void FreeProxy(std.dl* pThis)
	{
		delete((void*)(*(long*)pThis));
	}

	/// <summary>
	/// The low bit of n decides whether the storage is freed after jyy runs: n = 1 cleans up and
	/// frees, n = 0 only cleans up. The same address is returned in both cases.
	/// </summary>
	internal unsafe static void* FieldListDeletingDestructor(ACFieldDescriptionList* pACFieldDescriptionList, uint n)
	{
		jyy(pACFieldDescriptionList);
		if ((n & 1) != 0)
		{
			delete((void*)pACFieldDescriptionList);
		}
		return (void*)pACFieldDescriptionList;
	}

	internal unsafe static void FreeProxy(std.dm* pThis)
	{
		delete((void*)(*(long*)pThis));
	}

	/// <summary>
	/// Treats the holder's own storage as the string and runs kbf on it. ToPointer for std.dn casts
	/// the same way, so both see the string at offset zero.
	/// </summary>
	internal unsafe static void StringHolderDestroy(std.dn* pThis)
	{
		kbf((ATL.cf*)pThis);
	}

	internal unsafe static void FreeProxy(std.dp* pThis)
	{
		delete((void*)(*(long*)pThis));
	}

	internal unsafe static void FreeProxy(std.dq* pThis)
	{
		delete((void*)(*(long*)pThis));
	}

	internal unsafe static void FreeProxy(std.dr* pThis)
	{
		delete((void*)(*(long*)pThis));
	}

	internal unsafe static void FreeProxy(std.ds* pThis)
	{
		delete((void*)(*(long*)pThis));
	}

	internal unsafe static void FreeProxy(std.dt* pThis)
	{
		delete((void*)(*(long*)pThis));
	}

	internal unsafe static void FreeProxy(std.du* pThis)
	{
		delete((void*)(*(long*)pThis));
	}

	internal unsafe static void FreeProxy(std.dv* pThis)
	{
		delete((void*)(*(long*)pThis));
	}

	/// <summary>
	/// Strict less-than on the pointed-to values, so equal values give false and equal keys count
	/// as equivalent. The first parameter is not used.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool Less(std.cn* e, ulong* _Left, ulong* _Right)
	{
		return *_Left < *_Right;
	}

	/// <summary>
	/// Same strict ordering for int values; the first parameter is not used.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool Less(std.co* e, int* _Left, int* _Right)
	{
		return *_Left < *_Right;
	}

	/// <summary>
	/// Allocates an eight-byte block, writes the owner's address into it, then stores the block's
	/// address in the owner's first eight bytes. This links the two both ways, so ContainerOf on
	/// the block returns the owner. FreeProxy is the matching release.
	/// </summary>
	internal unsafe static std.dh* ConstructContainer(std.dh* pThis, std.de* _Al)
	{
		void* ptr = @new(8ul);
		std._Aux_cont* auxContainer;
		try
		{
			// If the allocation yields null, the owner's slot is set to null instead of a block
			// address.
			if (ptr != null)
			{
				*(long*)ptr = (long)pThis;
				auxContainer = (std._Aux_cont*)ptr;
			}
			else
			{
				auxContainer = null;
			}
		}
		catch
		{
			// On an exception, the two-argument delete declared further down runs; its body is
			// empty, and the exception then propagates.
			delete(ptr, ptr);
			throw;
		}
		*(long*)pThis = (long)auxContainer;
		return pThis;
	}

	internal unsafe static void FreeProxy(std.dz* pThis)
	{
		delete((void*)(*(long*)pThis));
	}

	/// <summary>
	/// The allocator carries no state, so construction changes nothing and returns the same
	/// address.
	/// </summary>
	internal unsafe static std.de* Allocator(std.de* pThis)
	{
		return pThis;
	}

	[SpecialName]
	internal unsafe static std.de* Allocator(std.de* pThis, std.de* _Al)
	{
		return pThis;
	}

	/// <summary>
	/// Compares the first string with the second after kaf converts the second through ATL.dw. It
	/// is true only when jyw reports a result below zero, so equal strings give false.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool StringLess(std.al* pThis, ATL.cf* _Left, ATL.cf* _Right)
	{
		return jyw(_Left, kaf((ATL.dw*)_Right)) < 0;
	}

	internal unsafe static std.eb* Allocator(std.eb* pThis)
	{
		return pThis;
	}

	internal unsafe static std.em* Allocator(std.em* pThis)
	{
		return pThis;
	}

	/// <summary>
	/// Same side-block setup for a std.dl owner; the allocator argument is not read.
	/// </summary>
	internal unsafe static std.dl* ConstructContainer(std.dl* pThis, std.di* _Al)
	{
		void* ptr = @new(8ul);
		std._Aux_cont* auxContainer;
		try
		{
			if (ptr != null)
			{
				*(long*)ptr = (long)pThis;
				auxContainer = (std._Aux_cont*)ptr;
			}
			else
			{
				auxContainer = null;
			}
		}
		catch
		{
			delete(ptr, ptr);
			throw;
		}
		*(long*)pThis = (long)auxContainer;
		return pThis;
	}

	internal unsafe static void FreeProxy(std.eu* pThis)
	{
		delete((void*)(*(long*)pThis));
	}

	internal unsafe static std.di* Allocator(std.di* pThis)
	{
		return pThis;
	}

	[SpecialName]
	internal unsafe static std.di* Allocator(std.di* pThis, std.di* _Al)
	{
		return pThis;
	}

	/// <summary>
	/// Hands ownership to the caller by reading the pointer first and zeroing the slot second. A
	/// later FieldListPtrDestroy on this holder then does nothing, and the returned list becomes
	/// the caller's responsibility.
	/// </summary>
	internal unsafe static ACFieldDescriptionList* FieldListPtrRelease(std.cw* pThis)
	{
		ACFieldDescriptionList* fieldList = (ACFieldDescriptionList*)(*(long*)pThis);
		*(long*)pThis = 0L;
		return fieldList;
	}

	internal unsafe static void FreeProxy(std.fd* pThis)
	{
		delete((void*)(*(long*)pThis));
	}

	internal unsafe static std.ev* Allocator(std.ev* pThis)
	{
		return pThis;
	}

	internal unsafe static void FreeProxy(std.fl* pThis)
	{
		delete((void*)(*(long*)pThis));
	}

	internal unsafe static std.fe* Allocator(std.fe* pThis)
	{
		return pThis;
	}

	/// <summary>
	/// Same test as the three-argument StringLess, without the unused first parameter.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool StringLess(ATL.cf* str1, ATL.cf* str2)
	{
		return jyw(str1, kaf((ATL.dw*)str2)) < 0;
	}

	/// <summary>
	/// Equals ulong.MaxValue / 8, which is 2^61 - 1. Any count up to this value times eight bytes
	/// fits in 64 bits: (2^61 - 1) * 8 = 2^64 - 8.
	/// </summary>
	internal unsafe static ulong MaxSize(std.cq* pThis)
	{
		return 2305843009213693951UL;
	}

	internal unsafe static std.dz* ConstructContainer(std.dz* pThis, std.de* _Al)
	{
		void* ptr = @new(8ul);
		std._Aux_cont* auxContainer;
		try
		{
			if (ptr != null)
			{
				*(long*)ptr = (long)pThis;
				auxContainer = (std._Aux_cont*)ptr;
			}
			else
			{
				auxContainer = null;
			}
		}
		catch
		{
			delete(ptr, ptr);
			throw;
		}
		*(long*)pThis = (long)auxContainer;
		return pThis;
	}

	/// <summary>
	/// Frees the element block. The count argument is ignored, so the same call serves any count.
	/// </summary>
	internal unsafe static void Deallocate(std.de* pThis, ATL.cf* _Ptr, ulong __unnamed001)
	{
		delete((void*)_Ptr);
	}

	/// <summary>
	/// Reinterprets the address; no memory is read.
	/// </summary>
	internal unsafe static ulong* ToPointer(std.ek* _Val)
	{
		return (ulong*)_Val;
	}

	[SpecialName]
	internal unsafe static std.eb* Allocator(std.eb* pThis, std.eb* _Al)
	{
		return pThis;
	}

	internal unsafe static ATL.cf* ToPointer(std.da* _Val)
	{
		return (ATL.cf*)_Val;
	}

	/// <summary>
	/// Advances through goo and returns the same iterator, so calls can chain.
	/// </summary>
	internal unsafe static std.ac.const_iterator* Increment(std.ac.const_iterator* pThis)
	{
		goo(pThis);
		return pThis;
	}

	internal unsafe static std.ah.const_iterator* Increment(std.ah.const_iterator* pThis)
	{
		goq(pThis);
		return pThis;
	}

	/// <summary>
	/// Equals ulong.MaxValue / 16, which is 2^60 - 1. Any count up to this value times sixteen
	/// bytes fits in 64 bits: (2^60 - 1) * 16 = 2^64 - 16.
	/// </summary>
	internal unsafe static ulong MaxSize(std.cr* pThis)
	{
		return 1152921504606846975UL;
	}

	internal unsafe static std.eu* ConstructContainer(std.eu* pThis, std.di* _Al)
	{
		void* ptr = @new(8ul);
		std._Aux_cont* auxContainer;
		try
		{
			if (ptr != null)
			{
				*(long*)ptr = (long)pThis;
				auxContainer = (std._Aux_cont*)ptr;
			}
			else
			{
				auxContainer = null;
			}
		}
		catch
		{
			delete(ptr, ptr);
			throw;
		}
		*(long*)pThis = (long)auxContainer;
		return pThis;
	}

	/// <summary>
	/// Frees a RelationshipInfo block and ignores the count, like the other Deallocate overloads.
	/// </summary>
	internal unsafe static void Deallocate(std.di* pThis, BoreholeLayer.RelationshipInfo* _Ptr, ulong __unnamed001)
	{
		delete((void*)_Ptr);
	}

	/// <summary>
	/// Casts the node address to a pointer-to-pointer at the same location; nothing is read.
	/// </summary>
	internal unsafe static std.ds._Node** ToPointer(std.ds._Node* _Pnode)
	{
		return (std.ds._Node**)_Pnode;
	}

	internal unsafe static int* ToPointer(std.fc* _Val)
	{
		return (int*)_Val;
	}

	[SpecialName]
	internal unsafe static std.ev* Allocator(std.ev* pThis, std.ev* _Al)
	{
		return pThis;
	}

	internal unsafe static void Deallocate(std.ft* pThis, std.ds._Node* _Ptr, ulong __unnamed001)
	{
		delete((void*)_Ptr);
	}

	/// <summary>
	/// Empty, because a node pointer needs no cleanup. The node's storage is returned separately
	/// through the matching Deallocate.
	/// </summary>
	internal unsafe static void DestroyNode(std.fu* pThis, std.ds._Node** _Ptr)
	{
	}

	/// <summary>
	/// Steps backward through gpe; the matching Increment steps forward through gpd.
	/// </summary>
	internal unsafe static std.cl.const_iterator* Decrement(std.cl.const_iterator* pThis)
	{
		gpe(pThis);
		return pThis;
	}

	internal unsafe static std.cl.const_iterator* Increment(std.cl.const_iterator* pThis)
	{
		gpd(pThis);
		return pThis;
	}

	internal unsafe static std.dt._Node** ToPointer(std.dt._Node* _Pnode)
	{
		return (std.dt._Node**)_Pnode;
	}

	internal unsafe static ATL.cf* ToPointer(std.dn* _Val)
	{
		return (ATL.cf*)_Val;
	}

	[SpecialName]
	internal unsafe static std.fe* Allocator(std.fe* pThis, std.fe* _Al)
	{
		return pThis;
	}

	internal unsafe static void Deallocate(std.fw* pThis, std.dt._Node* _Ptr, ulong __unnamed001)
	{
		delete((void*)_Ptr);
	}

	internal unsafe static void DestroyNode(std.fx* pThis, std.dt._Node** _Ptr)
	{
	}

	/// <summary>
	/// Steps backward through gpr; the matching Increment steps forward through gpq.
	/// </summary>
	internal unsafe static std.cm.const_iterator* Decrement(std.cm.const_iterator* pThis)
	{
		gpr(pThis);
		return pThis;
	}

	internal unsafe static std.cm.const_iterator* Increment(std.cm.const_iterator* pThis)
	{
		gpq(pThis);
		return pThis;
	}

	internal unsafe static std.fm._Node** ToPointer(std.fm._Node* _Pnode)
	{
		return (std.fm._Node**)_Pnode;
	}

	internal unsafe static void Deallocate(std.fy* pThis, std.fm._Node* _Ptr, ulong __unnamed001)
	{
		delete((void*)_Ptr);
	}

	internal unsafe static void DestroyNode(std.fy* pThis, std.fm._Node* _Ptr)
	{
	}

	/// <summary>
	/// Writes a null pointer into the first eight bytes and returns the same address. The other
	/// InitializeNull overloads do the same for their types.
	/// </summary>
	internal unsafe static std.fz* InitializeNull(std.fz* pThis)
	{
		*(long*)pThis = 0L;
		return pThis;
	}

	internal unsafe static std.ga* InitializeNull(std.ga* pThis)
	{
		*(long*)pThis = 0L;
		return pThis;
	}

	internal unsafe static std.gb* InitializeNull(std.gb* pThis)
	{
		*(long*)pThis = 0L;
		return pThis;
	}

	internal unsafe static std.gc* InitializeNull(std.gc* pThis)
	{
		*(long*)pThis = 0L;
		return pThis;
	}

	internal unsafe static std.gd* InitializeNull(std.gd* pThis)
	{
		*(long*)pThis = 0L;
		return pThis;
	}

	internal unsafe static std.ge* InitializeNull(std.ge* pThis)
	{
		*(long*)pThis = 0L;
		return pThis;
	}

	internal unsafe static std.gf* InitializeNull(std.gf* pThis)
	{
		*(long*)pThis = 0L;
		return pThis;
	}

	internal unsafe static std.gg* InitializeNull(std.gg* pThis)
	{
		*(long*)pThis = 0L;
		return pThis;
	}

	/// <summary>
	/// Same limit as the std.cq overload: 2^61 - 1, so a count times eight bytes stays within 64
	/// bits.
	/// </summary>
	internal unsafe static ulong MaxSize(std.de* pThis)
	{
		return 2305843009213693951UL;
	}

	internal unsafe static ulong MaxSize(std.ah* pThis)
	{
		return 1152921504606846975UL;
	}

	internal unsafe static ulong MaxSize(std.ac* pThis)
	{
		return 1152921504606846975UL;
	}

	/// <summary>
	/// The mutable iterator reuses the const iterator's stepping through a cast, so both kinds move
	/// the same way.
	/// </summary>
	internal unsafe static std.ac.iterator* Increment(std.ac.iterator* pThis)
	{
		goo((std.ac.const_iterator*)pThis);
		return pThis;
	}

	internal unsafe static std.ah.iterator* Increment(std.ah.iterator* pThis)
	{
		goq((std.ah.const_iterator*)pThis);
		return pThis;
	}

	internal unsafe static ulong MaxSize(std.di* pThis)
	{
		return 1152921504606846975UL;
	}

	internal unsafe static ulong MaxSize(std.cl* pThis)
	{
		return 1152921504606846975UL;
	}

	internal unsafe static std.cl.iterator* Increment(std.cl.iterator* pThis)
	{
		gpd((std.cl.const_iterator*)pThis);
		return pThis;
	}

	internal unsafe static ulong MaxSize(std.cm* pThis)
	{
		return 1152921504606846975UL;
	}

	internal unsafe static std.cm.iterator* Increment(std.cm.iterator* pThis)
	{
		gpq((std.cm.const_iterator*)pThis);
		return pThis;
	}

	/// <summary>
	/// Moves the iterator by _Off positions through gqu, viewing the same memory as std.cj. The
	/// offset is passed on unchanged, including its sign.
	/// </summary>
	internal unsafe static std.dy* AdvanceBy(std.dy* pThis, long _Off)
	{
		gqu((std.cj*)pThis, _Off);
		return pThis;
	}

	/// <summary>
	/// Same as the other AdvanceBy, using gqv on the memory viewed as std.ck.
	/// </summary>
	internal unsafe static std.et* AdvanceBy(std.et* pThis, long _Off)
	{
		gqv((std.ck*)pThis, _Off);
		return pThis;
	}

	/// <summary>
	/// Same side-block setup; the _Parg and allocator arguments are not read.
	/// </summary>
	internal unsafe static std.ea* ConstructContainer(std.ea* pThis, std.cn* _Parg, std.eb* _Al)
	{
		void* ptr = @new(8ul);
		std._Aux_cont* auxContainer;
		try
		{
			if (ptr != null)
			{
				*(long*)ptr = (long)pThis;
				auxContainer = (std._Aux_cont*)ptr;
			}
			else
			{
				auxContainer = null;
			}
		}
		catch
		{
			delete(ptr, ptr);
			throw;
		}
		*(long*)pThis = (long)auxContainer;
		return pThis;
	}

	internal unsafe static ulong MaxSize(std.eb* pThis)
	{
		return 1152921504606846975UL;
	}

	/// <summary>
	/// Copies the node pointer only when the destination is non-null, and reads _Val only in that
	/// case.
	/// </summary>
	internal unsafe static void ConstructNodePointer(std.gj* pThis, std.ea._Node** _Ptr, std.ea._Node** _Val)
	{
		if (_Ptr != null)
		{
			*(long*)_Ptr = *(long*)_Val;
		}
	}

	internal unsafe static ulong MaxSize(std.em* pThis)
	{
		return 1152921504606846975UL;
	}

	/// <summary>
	/// Side-block setup for a std.ds owner; neither extra argument is read.
	/// </summary>
	internal unsafe static std.ds* ConstructContainer(std.ds* pThis, std.co* _Parg, std.ev* _Al)
	{
		void* ptr = @new(8ul);
		std._Aux_cont* auxContainer;
		try
		{
			if (ptr != null)
			{
				*(long*)ptr = (long)pThis;
				auxContainer = (std._Aux_cont*)ptr;
			}
			else
			{
				auxContainer = null;
			}
		}
		catch
		{
			delete(ptr, ptr);
			throw;
		}
		*(long*)pThis = (long)auxContainer;
		return pThis;
	}

	internal unsafe static ulong MaxSize(std.ev* pThis)
	{
		return 1152921504606846975UL;
	}

	/// <summary>
	/// Empty; the node's memory goes back through the std.ft Deallocate overload.
	/// </summary>
	internal unsafe static void DestroyNode(std.ft* pThis, std.ds._Node* _Ptr)
	{
	}

	internal unsafe static void ConstructNodePointer(std.fu* pThis, std.ds._Node** _Ptr, std.ds._Node** _Val)
	{
		if (_Ptr != null)
		{
			*(long*)_Ptr = *(long*)_Val;
		}
	}

	internal unsafe static std.dt* ConstructContainer(std.dt* pThis, std.al* _Parg, std.fe* _Al)
	{
		void* ptr = @new(8ul);
		std._Aux_cont* auxContainer;
		try
		{
			if (ptr != null)
			{
				*(long*)ptr = (long)pThis;
				auxContainer = (std._Aux_cont*)ptr;
			}
			else
			{
				auxContainer = null;
			}
		}
		catch
		{
			delete(ptr, ptr);
			throw;
		}
		*(long*)pThis = (long)auxContainer;
		return pThis;
	}

	internal unsafe static ulong MaxSize(std.fe* pThis)
	{
		return 1152921504606846975UL;
	}

	internal unsafe static void ConstructNodePointer(std.fx* pThis, std.dt._Node** _Ptr, std.dt._Node** _Val)
	{
		if (_Ptr != null)
		{
			*(long*)_Ptr = *(long*)_Val;
		}
	}

	/// <summary>
	/// Variant that takes _Parg by value; the copy is made at the call and is not used.
	/// </summary>
	internal unsafe static std.fp* ConstructContainer(std.fp* pThis, std.cn _Parg, std.eb* _Al)
	{
		void* ptr = @new(8ul);
		std._Aux_cont* auxContainer;
		try
		{
			if (ptr != null)
			{
				*(long*)ptr = (long)pThis;
				auxContainer = (std._Aux_cont*)ptr;
			}
			else
			{
				auxContainer = null;
			}
		}
		catch
		{
			delete(ptr, ptr);
			throw;
		}
		*(long*)pThis = (long)auxContainer;
		return pThis;
	}

	internal unsafe static std.du* ConstructContainer(std.du* pThis, std.co _Parg, std.ev* _Al)
	{
		void* ptr = @new(8ul);
		std._Aux_cont* auxContainer;
		try
		{
			if (ptr != null)
			{
				*(long*)ptr = (long)pThis;
				auxContainer = (std._Aux_cont*)ptr;
			}
			else
			{
				auxContainer = null;
			}
		}
		catch
		{
			delete(ptr, ptr);
			throw;
		}
		*(long*)pThis = (long)auxContainer;
		return pThis;
	}

	internal unsafe static std.dv* ConstructContainer(std.dv* pThis, std.al _Parg, std.fe* _Al)
	{
		void* ptr = @new(8ul);
		std._Aux_cont* auxContainer;
		try
		{
			if (ptr != null)
			{
				*(long*)ptr = (long)pThis;
				auxContainer = (std._Aux_cont*)ptr;
			}
			else
			{
				auxContainer = null;
			}
		}
		catch
		{
			delete(ptr, ptr);
			throw;
		}
		*(long*)pThis = (long)auxContainer;
		return pThis;
	}

	/// <summary>
	/// Side-block setup for a std.gk owner. The matching FreeProxy overload releases the block.
	/// </summary>
	internal unsafe static std.gk* ConstructContainer(std.gk* pThis, std.eb* _Al)
	{
		void* ptr = @new(8ul);
		std._Aux_cont* auxContainer;
		try
		{
			if (ptr != null)
			{
				*(long*)ptr = (long)pThis;
				auxContainer = (std._Aux_cont*)ptr;
			}
			else
			{
				auxContainer = null;
			}
		}
		catch
		{
			delete(ptr, ptr);
			throw;
		}
		*(long*)pThis = (long)auxContainer;
		return pThis;
	}

	internal unsafe static std.fd* ConstructContainer(std.fd* pThis, std.ev* _Al)
	{
		void* ptr = @new(8ul);
		std._Aux_cont* auxContainer;
		try
		{
			if (ptr != null)
			{
				*(long*)ptr = (long)pThis;
				auxContainer = (std._Aux_cont*)ptr;
			}
			else
			{
				auxContainer = null;
			}
		}
		catch
		{
			delete(ptr, ptr);
			throw;
		}
		*(long*)pThis = (long)auxContainer;
		return pThis;
	}

	internal unsafe static std.fl* ConstructContainer(std.fl* pThis, std.fe* _Al)
	{
		void* ptr = @new(8ul);
		std._Aux_cont* auxContainer;
		try
		{
			if (ptr != null)
			{
				*(long*)ptr = (long)pThis;
				auxContainer = (std._Aux_cont*)ptr;
			}
			else
			{
				auxContainer = null;
			}
		}
		catch
		{
			delete(ptr, ptr);
			throw;
		}
		*(long*)pThis = (long)auxContainer;
		return pThis;
	}

	/// <summary>
	/// Moves the held list into a std.bi holder: copy the pointer first, then zero the source, so
	/// only the target keeps it.
	/// </summary>
	internal unsafe static std.bi* FieldListPtrReleaseInto(std.cw* pThis, std.bi* _Ptr)
	{
		*(long*)_Ptr = *(long*)pThis;
		*(long*)pThis = 0L;
		return _Ptr;
	}

	/// <summary>
	/// Converting construction from another allocator type; no state is copied, and the same
	/// address is returned.
	/// </summary>
	internal unsafe static std.gl* Allocator(std.gl* pThis, std.de* n)
	{
		return pThis;
	}

	internal unsafe static std.gl* Allocator(std.gl* pThis, std.di* n)
	{
		return pThis;
	}

	/// <summary>
	/// Empty, because node pointers are plain values with nothing to release.
	/// </summary>
	internal unsafe static void DestroyInPlace(std.ds._Node** _Ptr)
	{
	}

	internal unsafe static void DestroyInPlace(std.dt._Node** _Ptr)
	{
	}

	internal unsafe static void DestroyInPlace(std.fm._Node* _Ptr)
	{
	}

	internal unsafe static std.gj* Allocator(std.gj* pThis, std.eb* n)
	{
		return pThis;
	}

	internal unsafe static std.fu* Allocator(std.fu* pThis, std.ev* n)
	{
		return pThis;
	}

	internal unsafe static std.fx* Allocator(std.fx* pThis, std.fe* n)
	{
		return pThis;
	}

	internal unsafe static std.gi* Allocator(std.gi* pThis, std.eb* n)
	{
		return pThis;
	}

	internal unsafe static void ConstructNodePointer(std.ea._Node** _Ptr, std.ea._Node** _Val)
	{
		if (_Ptr != null)
		{
			*(long*)_Ptr = *(long*)_Val;
		}
	}

	internal unsafe static std.ft* Allocator(std.ft* pThis, std.ev* n)
	{
		return pThis;
	}

	internal unsafe static void DestroyInPlace(std.ds._Node* _Ptr)
	{
	}

	internal unsafe static void ConstructNodePointer(std.ds._Node** _Ptr, std.ds._Node** _Val)
	{
		if (_Ptr != null)
		{
			*(long*)_Ptr = *(long*)_Val;
		}
	}

	internal unsafe static std.fw* Allocator(std.fw* pThis, std.fe* n)
	{
		return pThis;
	}

	internal unsafe static void ConstructNodePointer(std.dt._Node** _Ptr, std.dt._Node** _Val)
	{
		if (_Ptr != null)
		{
			*(long*)_Ptr = *(long*)_Val;
		}
	}

	internal unsafe static std.gl* Allocator(std.gl* pThis, std.eb* n)
	{
		return pThis;
	}

	internal unsafe static std.gl* Allocator(std.gl* pThis, std.ev* n)
	{
		return pThis;
	}

	internal unsafe static std.gl* Allocator(std.gl* pThis, std.fe* n)
	{
		return pThis;
	}

	/// <summary>
	/// Records the list's address without any ownership transfer. No holder is touched, so a
	/// FieldListPtr that owns the same list still frees it.
	/// </summary>
	internal unsafe static std.bi* FieldListRefConstruct(std.bi* pThis, ACFieldDescriptionList* _Right)
	{
		*(long*)pThis = (long)_Right;
		return pThis;
	}

	/// <summary>
	/// Returns an empty tag value whose type alone selects an overload. Neither pointer is read.
	/// </summary>
	internal unsafe static std._Nonscalar_ptr_iterator_tag PointerCategory(ATL.cf** _It, ATL.cf** n)
	{
		return default(std._Nonscalar_ptr_iterator_tag);
	}

	internal unsafe static std._Nonscalar_ptr_iterator_tag PointerCategory(BoreholeLayer.RelationshipInfo** _It, BoreholeLayer.RelationshipInfo** n)
	{
		return default(std._Nonscalar_ptr_iterator_tag);
	}

	/// <summary>
	/// Reads exactly one pointer through _It and returns it.
	/// </summary>
	internal unsafe static ATL.cf* UncheckedBase(ATL.cf** _It)
	{
		return *_It;
	}

	/// <summary>
	/// Returns the tag address unchanged; the two pointer arguments only select this overload.
	/// </summary>
	internal unsafe static std.random_access_iterator_tag* IteratorCategory(std.random_access_iterator_tag* pThis, ATL.cf** n, ATL.cf** p)
	{
		return pThis;
	}

	internal unsafe static std._Undefined_move_tag MoveCategory(ATL.cf** e)
	{
		return default(std._Undefined_move_tag);
	}

	internal unsafe static BoreholeLayer.RelationshipInfo* UncheckedBase(BoreholeLayer.RelationshipInfo** _It)
	{
		return *_It;
	}

	internal unsafe static std.random_access_iterator_tag* IteratorCategory(std.random_access_iterator_tag* pThis, BoreholeLayer.RelationshipInfo** n, BoreholeLayer.RelationshipInfo** p)
	{
		return pThis;
	}

	internal unsafe static std._Undefined_move_tag MoveCategory(BoreholeLayer.RelationshipInfo** e)
	{
		return default(std._Undefined_move_tag);
	}

	/// <summary>
	/// Copies _Val into the storage at _Ptr through jyu and skips null storage. On an exception,
	/// the empty two-argument delete runs before the rethrow, so the storage stays with the caller.
	/// </summary>
	internal unsafe static void Construct(std.de* pThis, ATL.cf* _Ptr, ATL.cf* _Val)
	{
		ATL.cf* ptr_0;
		void* ptr = (void*)_Ptr;
		ptr_0 = _Ptr;
		try
		{
			if (_Ptr != null)
			{
				jyu(_Ptr, _Val);
			}
		}
		catch
		{
			delete(ptr_0, ptr);
			throw;
		}
	}

	/// <summary>
	/// Runs kbf on the element in place; its memory is freed separately by Deallocate.
	/// </summary>
	internal unsafe static void Destroy(std.de* pThis, ATL.cf* _Ptr)
	{
		kbf(_Ptr);
	}

	internal unsafe static std._Nonscalar_ptr_iterator_tag PointerCategory(std.cj* pThis, ATL.cf** n)
	{
		return default(std._Nonscalar_ptr_iterator_tag);
	}

	internal unsafe static std._Nonscalar_ptr_iterator_tag PointerCategory(std.ck* pThis, BoreholeLayer.RelationshipInfo** n)
	{
		return default(std._Nonscalar_ptr_iterator_tag);
	}

	/// <summary>
	/// Same single read as the one-argument UncheckedBase; the tag only selects the overload.
	/// </summary>
	internal unsafe static ATL.cf* UncheckedBase(ATL.cf** _It, std._Unchanged_checked_iterator_base_type_tag __unnamed001)
	{
		return *_It;
	}

	internal unsafe static BoreholeLayer.RelationshipInfo* UncheckedBase(BoreholeLayer.RelationshipInfo** _It, std._Unchanged_checked_iterator_base_type_tag __unnamed001)
	{
		return *_It;
	}

	/// <summary>
	/// Same copy-into-storage steps as Construct, without an allocator argument.
	/// </summary>
	internal unsafe static void ConstructInPlace(ATL.cf* _Ptr, ATL.cf* _Val)
	{
		ATL.cf* ptr_0;
		void* ptr = (void*)_Ptr;
		ptr_0 = _Ptr;
		try
		{
			if (_Ptr != null)
			{
				jyu(_Ptr, _Val);
			}
		}
		catch
		{
			delete(ptr_0, ptr);
			throw;
		}
	}

	/// <summary>
	/// Runs kbf on the string in place and leaves its memory for the caller to free.
	/// </summary>
	internal unsafe static void DestroyInPlace(ATL.cf* _Ptr)
	{
		kbf(_Ptr);
	}

	/// <summary>
	/// Same low-bit rule as FieldListDeletingDestructor, with kbf as the cleanup step: n = 1 also
	/// frees, n = 0 does not.
	/// </summary>
	internal unsafe static void* StringDeletingDestructor(ATL.cf* pThis, uint n)
	{
		kbf(pThis);
		if ((n & 1) != 0)
		{
			delete((void*)pThis);
		}
		return (void*)pThis;
	}

	/// <summary>
	/// Follows the back-pointer that ConstructContainer wrote into the side block to reach the
	/// owning container.
	/// </summary>
	internal unsafe static std._Container_base_aux* ContainerOf(std._Aux_cont* _Mycont)
	{
		return (std._Container_base_aux*)(*(long*)_Mycont);
	}

	internal unsafe static void ConstructNodePointer(std.el._Node** _Ptr, std.el._Node** _Val)
	{
		if (_Ptr != null)
		{
			*(long*)_Ptr = *(long*)_Val;
		}
	}

	internal unsafe static void ConstructNodePointer(std.gx* pThis, std.el._Node** _Ptr, std.el._Node** _Val)
	{
		if (_Ptr != null)
		{
			*(long*)_Ptr = *(long*)_Val;
		}
	}

	/// <summary>
	/// Returns the same address, since the object is already the container base.
	/// </summary>
	internal unsafe static std._Container_base_aux* ContainerBase(std._Container_base_aux* pThis)
	{
		return pThis;
	}

	internal unsafe static std.gl* Allocator(std.gl* pThis, std.em* n)
	{
		return pThis;
	}

	/// <summary>
	/// Returns _Where unchanged and ignores the size, so nothing is allocated and construction uses
	/// storage the caller supplies.
	/// </summary>
	internal unsafe static void* @new(ulong __unnamed000, void* _Where)
	{
		return _Where;
	}

	/// <summary>
	/// Empty body; storage passed here stays with whoever owns it.
	/// </summary>
	internal unsafe static void delete(void* e, void* n)
	{
	}

	/// <summary>
	/// Writes the container's address into the side block. ConstructContainer writes the same link
	/// directly.
	/// </summary>
	internal unsafe static std._Aux_cont* AuxContainer(std._Aux_cont* pThis, std._Container_base_aux* _Pcont)
	{
		*(long*)pThis = (long)_Pcont;
		return pThis;
	}

	/// <summary>
	/// Side-block setup for a std.gy owner; the allocator argument is not read.
	/// </summary>
	internal unsafe static std.gy* ConstructContainer(std.gy* pThis, std.em* _Al)
	{
		void* ptr = @new(8ul);
		std._Aux_cont* auxContainer;
		try
		{
			if (ptr != null)
			{
				*(long*)ptr = (long)pThis;
				auxContainer = (std._Aux_cont*)ptr;
			}
			else
			{
				auxContainer = null;
			}
		}
		catch
		{
			delete(ptr, ptr);
			throw;
		}
		*(long*)pThis = (long)auxContainer;
		return pThis;
	}

	internal unsafe static std.fr* ConstructContainer(std.fr* pThis, std.al _Parg, std.em* _Al)
	{
		void* ptr = @new(8ul);
		std._Aux_cont* auxContainer;
		try
		{
			if (ptr != null)
			{
				*(long*)ptr = (long)pThis;
				auxContainer = (std._Aux_cont*)ptr;
			}
			else
			{
				auxContainer = null;
			}
		}
		catch
		{
			delete(ptr, ptr);
			throw;
		}
		*(long*)pThis = (long)auxContainer;
		return pThis;
	}

	internal unsafe static std.gw* Allocator(std.gw* pThis, std.em* n)
	{
		return pThis;
	}

	/// <summary>
	/// Side-block setup for a std.el owner; the _Parg and allocator arguments are not read.
	/// </summary>
	internal unsafe static std.el* ConstructContainer(std.el* pThis, std.al* _Parg, std.em* _Al)
	{
		void* ptr = @new(8ul);
		std._Aux_cont* auxContainer;
		try
		{
			if (ptr != null)
			{
				*(long*)ptr = (long)pThis;
				auxContainer = (std._Aux_cont*)ptr;
			}
			else
			{
				auxContainer = null;
			}
		}
		catch
		{
			delete(ptr, ptr);
			throw;
		}
		*(long*)pThis = (long)auxContainer;
		return pThis;
	}

	internal unsafe static std.gx* Allocator(std.gx* pThis, std.em* n)
	{
		return pThis;
	}

	[SpecialName]
	internal unsafe static std.em* Allocator(std.em* pThis, std.em* n)
	{
		return pThis;
	}

	/// <summary>
	/// Frees the std.gk side block whose address its ConstructContainer stored.
	/// </summary>
	internal unsafe static void FreeProxy(std.gk* pThis)
	{
		delete((void*)(*(long*)pThis));
	}

	internal unsafe static void FreeProxy(std.fp* pThis)
	{
		delete((void*)(*(long*)pThis));
	}

	internal unsafe static void FreeProxy(std.ea* pThis)
	{
		delete((void*)(*(long*)pThis));
	}

	internal unsafe static void FreeProxy(std.gh* pThis)
	{
		delete((void*)(*(long*)pThis));
	}

	internal unsafe static void FreeProxy(std.fo* pThis)
	{
		delete((void*)(*(long*)pThis));
	}

	/// <summary>
	/// Steps backward through gwe; forward steps for this iterator go through goq.
	/// </summary>
	internal unsafe static std.ah.const_iterator* Decrement(std.ah.const_iterator* pThis)
	{
		gwe(pThis);
		return pThis;
	}

	/// <summary>
	/// Sets the first eight bytes to null and returns the same address.
	/// </summary>
	internal unsafe static std.hf* InitializeNull(std.hf* pThis)
	{
		*(long*)pThis = 0L;
		return pThis;
	}

	internal unsafe static std.hg* InitializeNull(std.hg* pThis)
	{
		*(long*)pThis = 0L;
		return pThis;
	}
}
