/*
 * Converts between a single type code and a pair of codes, and supplies the low-level pieces
 * (string comparison, auxiliary allocator blocks, iterator resets, allocator limits) that the
 * object and relation containers use. Converts a distance from one coordinate system to another.
 * Forwards layer queries to a feature layer. Each layer method first swaps a mine or borehole
 * layer for the feature layer it holds, then checks that the result is a feature layer. If any
 * step fails it returns -1, -1.0, null or false, or does nothing.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using PriveRo.Syvotro.Core.GISCore;
using PriveRo.Syvotro.Core.Sde;

internal partial class Module1
{
	/// <summary>
	/// Splits a code in the range 0..20 into a pair written through both pointers, which must not
	/// be null; for example 9 gives (11, 6) and 20 gives (7, 8). CombineType maps each of these 21
	/// pairs back to its code.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool SplitType(int type, int* type1, int* type2)
	{
		switch (type)
		{
		case 0:
			*type1   = 3;
			*type2   = 0;
			break;
		case 1:
			*type1   = 3;
			*type2   = 1;
			break;
		case 2:
			*type1   = 3;
			*type2   = 2;
			break;
		case 3:
			*type1   = 3;
			*type2   = 6;
			break;
		case 4:
			*type1   = 3;
			*type2   = 7;
			break;
		case 5:
			*type1   = 3;
			*type2   = 9;
			break;
		case 6:
			*type1   = 3;
			*type2   = 10;
			break;
		case 7:
			*type1   = 3;
			*type2   = 4;
			break;
		case 8:
			*type1   = 3;
			*type2   = 5;
			break;
		case 9:
			*type1   = 11;
			*type2   = 6;
			break;
		case 10:
			*type1   = 11;
			*type2   = 7;
			break;
		case 11:
			*type1   = 11;
			*type2   = 8;
			break;
		case 12:
			*type1   = 11;
			*type2   = 9;
			break;
		case 13:
			*type1   = 11;
			*type2   = 10;
			break;
		case 14:
			*type1   = 11;
			*type2   = 4;
			break;
		case 15:
			*type1   = 12;
			*type2   = 6;
			break;
		case 16:
			*type1   = 12;
			*type2   = 7;
			break;
		case 17:
			*type1   = 12;
			*type2   = 9;
			break;
		case 18:
			*type1   = 12;
			*type2   = 10;
			break;
		case 19:
			*type1   = 12;
			*type2   = 4;
			break;
		case 20:
			*type1   = 7;
			*type2   = 8;
			break;
		// Any code outside 0..20 writes -1 to both outputs and returns false, so callers can test
		// either the result or the outputs.
		default:
			*type1   = -1;
			*type2   = -1;
			return false;
		}

		return true;
	}

	/// <summary>
	/// Inverse of SplitType: each pair that SplitType can produce returns its code, and any other
	/// pair, such as (3, 3) or (11, 5), returns -1.
	/// </summary>
	internal static int CombineType(int type1, int type2)
	{
		switch (type1)
		{
		case 3:
			switch (type2)
			{
			case 0:
				return 0;
			case 1:
				return 1;
			case 2:
				return 2;
			}

			switch (type2)
			{
			case 4:
				return 7;
			case 5:
				return 8;
			case 6:
				return 3;
			case 7:
				return 4;
			case 9:
				return 5;
			case 10:
				return 6;
			}

			break;
		case 7:
			if (type2 == 8)
			{
				return 20;
			}

			break;
		case 11:
			// The offset turns type2 into a small case value: type2 = 8 gives 4 and returns 11,
			// while type2 = 5 gives 1, which has no case, so control reaches the final -1.
			switch (type2 - 4)
			{
			case 0:
				return 14;
			case 2:
				return 9;
			case 3:
				return 10;
			case 4:
				return 11;
			case 5:
				return 12;
			case 6:
				return 13;
			}

			break;
		}

		// This branch runs only when type1 is 12, because the switch above has no case for 12.
		if (type1 == 12)
		{
			switch (type2)
			{
			case 4:
				return 19;
			case 6:
				return 15;
			case 7:
				return 16;
			case 9:
				return 17;
			case 10:
				return 18;
			}
		}

		// Reached for an unknown type1 or for a known type1 whose type2 matched no case.
		return -1;
	}

	/// <summary>
	/// True when CompareString returns zero for str1 against the raw character buffer of str2.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool StringEquals(ATL.CStringA* str1, ATL.CStringA* str2)
	{
		return CompareString(str1, GetStringBuffer((ATL.CSimpleStringA*)str2)) == 0;
	}

	/// <summary>
	/// True when CompareString reports any difference between str1 and the null-terminated string
	/// psz2.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool StringNotEquals(ATL.CStringA* str1, sbyte* psz2)
	{
		int num = (CompareString(str1, psz2) != 0) ? 1 : 0;
		return (byte)num != 0;
	}

	/// <summary>
	/// Reads the first pointer-sized field of the wrapper as the object it points to; it returns
	/// null if that field is null.
	/// </summary>
	internal static unsafe BaseObject* GetBaseObject(BaseObjectPtr* e)
	{
		return *(BaseObject**)e;
	}

	/// <summary>
	/// Frees the auxiliary block whose address the matching Construct method stored in the first
	/// field of e.
	/// </summary>
	internal static unsafe void DestroyObjectInfoAuxAlloc(std.ObjectInfoAuxAlloc* e)
	{
		delete(*(void**)e);
	}

	internal static unsafe void DestroyRelationInfoAuxAlloc(std.RelationInfoAuxAlloc* e)
	{
		delete(*(void**)e);
	}

	/// <summary>
	/// Allocates an 8-byte auxiliary block, writes the address of e into it as a back-link, then
	/// stores the block's address in the first field of e and returns e. If the allocation yields
	/// null, e receives null. The Relation and Secondary variants below follow the same steps.
	/// </summary>
	internal static unsafe std.ObjectInfoAuxAlloc* ConstructObjectInfoAuxAlloc(std.ObjectInfoAuxAlloc* e, std.ObjectInfoAllocator* _Al)
	{
		void* ptr = @new(8ul);
		std._Aux_cont* auxContainer
			= (std._Aux_cont*)ptr;
		// Set in both branches once the block's contents are in place, so the cleanup in finally
		// runs only if an exception leaves the try before that point.
		bool flag = false;
		try
		{
			if (ptr != null)
			{
				*(ulong*)ptr = (ulong)e;
				auxContainer = (std._Aux_cont*)ptr;
				flag         = true;
			}
			else
			{
				auxContainer = null;
				flag = true;
			}
		}
		finally
		{
			// Releases the block only on that exceptional path; on normal exit the block's
			// ownership passes to e.
			if (!flag)
			{
				delete((void*)auxContainer, ptr);
			}
		}
		*(long*)e = (long)auxContainer;
		return e;
	}

	internal static unsafe void DestroyObjectInfoSecondaryAuxAlloc(std.ObjectInfoSecondaryAuxAlloc* e)
	{
		delete(*(void**)e);
	}

	internal static unsafe std.ObjectInfoAllocator* ConstructObjectInfoAllocator(std.ObjectInfoAllocator* e)
	{
		return e;
	}

	[SpecialName]
	internal static unsafe std.ObjectInfoAllocator* ConstructObjectInfoAllocator(std.ObjectInfoAllocator* e, std.ObjectInfoAllocator* n)
	{
		return e;
	}

	internal static unsafe std.RelationInfoAuxAlloc* ConstructRelationInfoAuxAlloc(std.RelationInfoAuxAlloc* e, std.RelationInfoAllocator* _Al)
	{
		void* ptr = @new(8ul);
		std._Aux_cont* auxContainer
			= (std._Aux_cont*)ptr;
		bool flag = false;
		try
		{
			if (ptr != null)
			{
				*(ulong*)ptr = (ulong)e;
				auxContainer = (std._Aux_cont*)ptr;
				flag         = true;
			}
			else
			{
				auxContainer = null;
				flag = true;
			}
		}
		finally
		{
			if (!flag)
			{
				delete((void*)auxContainer, ptr);
			}
		}
		*(long*)e = (long)auxContainer;
		return e;
	}

	internal static unsafe void DestroyRelationInfoSecondaryAuxAlloc(std.RelationInfoSecondaryAuxAlloc* e)
	{
		delete(*(void**)e);
	}

	internal static unsafe std.RelationInfoAllocator* ConstructRelationInfoAllocator(std.RelationInfoAllocator* e)
	{
		return e;
	}

	[SpecialName]
	internal static unsafe std.RelationInfoAllocator* ConstructRelationInfoAllocator(std.RelationInfoAllocator* e, std.RelationInfoAllocator* n)
	{
		return e;
	}

	/// <summary>
	/// Fixed element limit; ObjectInfoAllocatorMaxSize returns the same value, so the vector and
	/// its allocator report one limit.
	/// </summary>
	internal static unsafe ulong ObjectInfoVectorMaxSize(std.ObjectInfoVector* e)
	{
		return 1537228672809129301L;
	}

	internal static unsafe void ObjectInfoVectorDestroy(std.ObjectInfoVector* e, MineLayer.ObjectInfo* _First, MineLayer.ObjectInfo* _Last)
	{
	}

	internal static unsafe std.ObjectInfoSecondaryAuxAlloc* ConstructObjectInfoSecondaryAuxAlloc(std.ObjectInfoSecondaryAuxAlloc* e, std.ObjectInfoAllocator* _Al)
	{
		void* ptr = @new(8ul);
		std._Aux_cont* auxContainer
			= (std._Aux_cont*)ptr;
		bool flag = false;
		try
		{
			if (ptr != null)
			{
				*(ulong*)ptr = (ulong)e;
				auxContainer = (std._Aux_cont*)ptr;
				flag         = true;
			}
			else
			{
				auxContainer = null;
				flag = true;
			}
		}
		finally
		{
			if (!flag)
			{
				delete((void*)auxContainer, ptr);
			}
		}
		*(long*)e = (long)auxContainer;
		return e;
	}

	internal static unsafe void ObjectInfoAllocatorDeallocate(std.ObjectInfoAllocator* e, MineLayer.ObjectInfo* _Ptr, ulong param1)
	{
		delete((void*)_Ptr);
	}

	/// <summary>
	/// Fixed element limit, shared with RelationInfoAllocatorMaxSize.
	/// </summary>
	internal static unsafe ulong RelationInfoVectorMaxSize(std.RelationInfoVector* e)
	{
		return 2305843009213693951L;
	}

	internal static unsafe void RelationInfoVectorDestroy(std.RelationInfoVector* e, MineLayer.RelationInfo* _First, MineLayer.RelationInfo* _Last)
	{
	}

	internal static unsafe std.RelationInfoSecondaryAuxAlloc* ConstructRelationInfoSecondaryAuxAlloc(std.RelationInfoSecondaryAuxAlloc* e, std.RelationInfoAllocator* _Al)
	{
		void* ptr = @new(8ul);
		std._Aux_cont* auxContainer
			= (std._Aux_cont*)ptr;
		bool flag = false;
		try
		{
			if (ptr != null)
			{
				*(ulong*)ptr = (ulong)e;
				auxContainer = (std._Aux_cont*)ptr;
				flag         = true;
			}
			else
			{
				auxContainer = null;
				flag = true;
			}
		}
		finally
		{
			if (!flag)
			{
				delete((void*)auxContainer, ptr);
			}
		}
		*(long*)e = (long)auxContainer;
		return e;
	}

	internal static unsafe void RelationInfoAllocatorDeallocate(std.RelationInfoAllocator* e, MineLayer.RelationInfo* _Ptr, ulong param1)
	{
		delete((void*)_Ptr);
	}

	/// <summary>
	/// Treats the node's first field as its next link, so reading through the returned pointer
	/// gives the following node.
	/// </summary>
	internal static unsafe std.NodeList._Node** NextNode(std.NodeList._Node* _Pnode)
	{
		return (std.NodeList._Node**)_Pnode;
	}

	internal static unsafe void NodeAllocatorDeallocate(std.NodeAllocator* e, std.NodeList._Node* _Ptr, ulong param1)
	{
		delete((void*)_Ptr);
	}

	internal static unsafe void NodeAllocatorDestroy(std.NodeAllocator* e, std.NodeList._Node* _Ptr)
	{
	}

	internal static unsafe ulong ObjectInfoAllocatorMaxSize(std.ObjectInfoAllocator* e)
	{
		return 1537228672809129301L;
	}

	internal static unsafe ulong RelationInfoAllocatorMaxSize(std.RelationInfoAllocator* e)
	{
		return 2305843009213693951L;
	}

	/// <summary>
	/// Moves the iterator by _Off through the const-iterator routine, which relies on both types
	/// having the same layout, and returns e so calls can be chained.
	/// </summary>
	internal static unsafe std.ObjectInfoIterator* ObjectInfoIteratorAdvance(std.ObjectInfoIterator* e, long _Off)
	{
		ObjectInfoConstIteratorAdvance((std.ObjectInfoConstIterator*)e, _Off);
		return e;
	}

	internal static unsafe std.RelationInfoIterator* RelationInfoIteratorAdvance(std.RelationInfoIterator* e, long _Off)
	{
		RelationInfoConstIteratorAdvance((std.RelationInfoConstIterator*)e, _Off);
		return e;
	}

	/// <summary>
	/// Zeroes the stored position so the iterator points at nothing; the three Reset methods below
	/// do the same for the other iterator types.
	/// </summary>
	internal static unsafe std.ObjectInfoRawIterator* ResetObjectInfoRawIterator(std.ObjectInfoRawIterator* e)
	{
		*(long*)e = 0L;
		return e;
	}

	internal static unsafe std.ObjectInfoRawConstIterator* ResetObjectInfoRawConstIterator(std.ObjectInfoRawConstIterator* e)
	{
		*(long*)e = 0L;
		return e;
	}

	internal static unsafe std.RelationInfoRawIterator* ResetRelationInfoRawIterator(std.RelationInfoRawIterator* e)
	{
		*(long*)e = 0L;
		return e;
	}

	internal static unsafe std.RelationInfoRawConstIterator* ResetRelationInfoRawConstIterator(std.RelationInfoRawConstIterator* e)
	{
		*(long*)e = 0L;
		return e;
	}

	internal static unsafe void DestroyObjectInfoRange(MineLayer.ObjectInfo* _First, MineLayer.ObjectInfo* _Last, std.ObjectInfoAllocator* _Al)
	{
	}

	internal static unsafe std.ProxyAllocator* ConvertObjectInfoAllocator(std.ProxyAllocator* e, std.ObjectInfoAllocator* n)
	{
		return e;
	}

	internal static unsafe void DestroyRelationInfoRange(MineLayer.RelationInfo* _First, MineLayer.RelationInfo* _Last, std.RelationInfoAllocator* _Al)
	{
	}

	internal static unsafe std.ProxyAllocator* ConvertRelationInfoAllocator(std.ProxyAllocator* e, std.RelationInfoAllocator* n)
	{
		return e;
	}

	internal static unsafe void DestroyNode(std.NodeList._Node* _Ptr)
	{
	}

	/// <summary>
	/// Returns the raw element pointer held in the iterator slot.
	/// </summary>
	internal static unsafe MineLayer.ObjectInfo* UncheckedObjectInfo(MineLayer.ObjectInfo** _It)
	{
		return *_It;
	}

	internal static unsafe std.random_access_iterator_tag* ObjectInfoIteratorCategory(std.random_access_iterator_tag* e, MineLayer.ObjectInfo** n, MineLayer.ObjectInfo** p)
	{
		return e;
	}

	internal static unsafe std._Nonscalar_ptr_iterator_tag ObjectInfoPointerCategory(MineLayer.ObjectInfo** e, MineLayer.ObjectInfo** n)
	{
		return default(std._Nonscalar_ptr_iterator_tag);
	}

	internal static unsafe MineLayer.RelationInfo* UncheckedRelationInfo(MineLayer.RelationInfo** _It)
	{
		return *_It;
	}

	internal static unsafe std.random_access_iterator_tag* RelationInfoIteratorCategory(std.random_access_iterator_tag* e, MineLayer.RelationInfo** n, MineLayer.RelationInfo** p)
	{
		return e;
	}

	internal static unsafe std._Nonscalar_ptr_iterator_tag RelationInfoPointerCategory(MineLayer.RelationInfo** e, MineLayer.RelationInfo** n)
	{
		return default(std._Nonscalar_ptr_iterator_tag);
	}

	internal static unsafe void DestroyObjectInfoRange(MineLayer.ObjectInfo* _First, MineLayer.ObjectInfo* _Last, std.ObjectInfoAllocator* _Al, std._Nonscalar_ptr_iterator_tag param3)
	{
	}

	internal static unsafe std._Undefined_move_tag ObjectInfoMoveCategory(MineLayer.ObjectInfo** e)
	{
		return default(std._Undefined_move_tag);
	}

	internal static unsafe void DestroyRelationInfoRange(MineLayer.RelationInfo* _First, MineLayer.RelationInfo* _Last, std.RelationInfoAllocator* _Al, std._Nonscalar_ptr_iterator_tag param3)
	{
	}

	internal static unsafe std._Undefined_move_tag RelationInfoMoveCategory(MineLayer.RelationInfo** e)
	{
		return default(std._Undefined_move_tag);
	}

	internal static unsafe void ObjectInfoAllocatorDestroy(std.ObjectInfoAllocator* e, MineLayer.ObjectInfo* _Ptr)
	{
	}

	internal static unsafe void RelationInfoAllocatorDestroy(std.RelationInfoAllocator* e, MineLayer.RelationInfo* _Ptr)
	{
	}

	internal static unsafe MineLayer.ObjectInfo* UncheckedObjectInfo(MineLayer.ObjectInfo** _It, std._Unchanged_checked_iterator_base_type_tag param1)
	{
		return *_It;
	}

	internal static unsafe MineLayer.RelationInfo* UncheckedRelationInfo(MineLayer.RelationInfo** _It, std._Unchanged_checked_iterator_base_type_tag param1)
	{
		return *_It;
	}

	internal static unsafe void DestroyObjectInfo(MineLayer.ObjectInfo* _Ptr)
	{
	}

	internal static unsafe void DestroyRelationInfo(MineLayer.RelationInfo* _Ptr)
	{
	}

	/// <summary>
	/// Empties the array by setting its size to zero; -1 is passed as the second size argument.
	/// </summary>
	internal static unsafe void ClearStringArray(CStringArray* e)
	{
		SetStringArraySize(e, 0L, -1L);
	}

	/// <summary>
	/// Rescales *distance in place from the source system to the target. A projection counts only
	/// when it is non-null and its code is not -1; otherwise the geographic system's factor is
	/// used. The value is first multiplied by the source factor, then divided by the target factor.
	/// When one side is projected and the other geographic, the value also passes through
	/// 6370997.0.
	/// </summary>
	internal static unsafe void Transform(double* distance, GeoCoorSys* coorSys, PrjCoorSys* projection, GeoCoorSys* targetCoorSys, PrjCoorSys* targetProjection)
	{
		// A positive comparison result leaves *distance untouched.
		if (CompareCoordinateSystems(coorSys, projection, targetCoorSys, targetProjection) > 0)
		{
			return;
		}

		// Source is projected: multiplying by its unit factor gives the base linear value.
		if (projection != null && GetProjectionCode(projection) != -1)
		{
			*distance = GetProjectionUnitFactor(projection) * *distance;
			if (targetProjection != null && GetProjectionCode(targetProjection) != -1)
			{
				*distance = *distance / GetProjectionUnitFactor(targetProjection);
			}
			else
			{
				// Projected to geographic: with source factor 1, a distance of 6370.997 becomes
				// 0.001 here; if the target geographic factor were 0.001, the result would be 1.0.
				double radians = *distance / 6370997.0;
				*distance = radians / GetGeographicUnitFactor(targetCoorSys);
			}
		}
		else
		{
			*distance = GetGeographicUnitFactor(coorSys) * *distance;
			if (targetProjection != null && GetProjectionCode(targetProjection) != -1)
			{
				// Geographic to projected reverses that step: multiplying 0.001 by 6370997.0 gives
				// 6370.997 before the division by the target projection factor.
				double metres = *distance * 6370997.0;
				*distance = metres / GetProjectionUnitFactor(targetProjection);
			}
			else
			{
				*distance = *distance / GetGeographicUnitFactor(targetCoorSys);
			}
		}
	}

	/// <summary>
	/// Converts both the locator and the distance, in that order, but only when both geographic
	/// systems are given; otherwise neither value is changed.
	/// </summary>
	internal static unsafe void Transform(LocatorZ* locator, double* distance, GeoCoorSys* coorSys, PrjCoorSys* projection, GeoCoorSys* targetCoorSys, PrjCoorSys* targetProjection)
	{
		if (coorSys != null && targetCoorSys != null)
		{
			Transform(locator, coorSys, projection, targetCoorSys, targetProjection);
			Transform(distance, coorSys, projection, targetCoorSys, targetProjection);
		}
	}

	/// <summary>
	/// Copies the layer files from sourceName to destName and opens the copy under id. A negative
	/// id or a failed copy returns -1 before anything is opened; otherwise OpenLayer's result is
	/// returned.
	/// </summary>
	internal static unsafe int AddLayer(ACSde* e, ATL.CString* sourceName, ATL.CString* destName, int id, uint* functionalityFlag)
	{
		if (id < 0)
		{
			return -1;
		}
		if (!CopyLayerFiles(sourceName, destName, 0L, 0L, 0L))
		{
			return -1;
		}
		return OpenLayer(e, destName, id, functionalityFlag);
	}

	/// <summary>
	/// A negative id is rejected before any layer is allocated. Otherwise a new feature layer is
	/// built from the file name and coordinate systems, and it is registered through the AddLayer
	/// overload that takes a layer pointer.
	/// </summary>
	internal static unsafe int CreateFeatureLayer(ACSde* e, int id, ATL.CString* fileName, GeoCoorSys* coorSys, PrjCoorSys* projection, uint* functionalityFlag)
	{
		if (id < 0)
		{
			return -1;
		}
		ACFeatureLayer* ptr = NewFeatureLayer();
		InitializeFeatureLayer(ptr, fileName, coorSys, projection, id);
		return AddLayer(e, (ACLayer*)ptr, id, functionalityFlag);
	}

	/// <summary>
	/// A layer whose kind is int.MinValue is swapped for its borehole feature layer, and kind
	/// 268435456 for its mine feature layer. Any other kind is returned unchanged, and null stays
	/// null. The methods below repeat this resolution inline before their own checks.
	/// </summary>
	internal static unsafe ACLayer* ResolveLayer(ACLayer* layer)
	{
		if (layer != null)
		{
			int layerKind = GetLayerKind(layer);
			if (layerKind != int.MinValue)
			{
				if (layerKind == 268435456)
				{
					layer = GetMineFeatureLayer((MineLayer*)layer);
				}
			}
			else
			{
				layer = GetBoreholeFeatureLayer((BoreholeLayer*)layer);
			}
		}
		return layer;
	}

	/// <summary>
	/// Resolves the layer and returns the feature object at index in map, fetched with the given
	/// sort and semantic options, or null if resolution does not end in a feature layer.
	/// </summary>
	internal static unsafe BaseObject* GetLayerObject(ACSde* e, ACLayer* layer, int map, ulong index, ushort sortField, int sortDirection, [MarshalAs(UnmanagedType.U1)] bool withSemantic, [MarshalAs(UnmanagedType.U1)] bool withSemanticArrays)
	{
		ACLayer* ptr = layer;
		if (layer == null)
		{
			return null;
		}
		int layerKind = GetLayerKind(layer);
		if (layerKind != int.MinValue)
		{
			if (layerKind == 268435456)
			{
				ptr = GetMineFeatureLayer((MineLayer*)layer);
			}
		}
		else
		{
			ptr = GetBoreholeFeatureLayer((BoreholeLayer*)layer);
		}
		// The resolved pointer can be null, or a kind that is not a feature layer, so both are
		// tested before the cast below.
		if (ptr == null || !IsFeatureLayerKind(GetLayerKind(ptr)))
		{
			return null;
		}
		return GetFeatureObject((ACFeatureLayer*)ptr, map, index, sortField, sortDirection, withSemantic, withSemanticArrays);
	}

	/// <summary>
	/// Returns the record index of idObject within map, or -1 when the layer is null or does not
	/// resolve to a feature layer.
	/// </summary>
	internal static unsafe int GetObjectIndex(ACSde* e, ACLayer* layer, int map, ulong idObject)
	{
		ACLayer* ptr = layer;
		if (layer == null)
		{
			return -1;
		}
		int layerKind = GetLayerKind(layer);
		if (layerKind != int.MinValue)
		{
			if (layerKind == 268435456)
			{
				ptr = GetMineFeatureLayer((MineLayer*)layer);
			}
		}
		else
		{
			ptr = GetBoreholeFeatureLayer((BoreholeLayer*)layer);
		}
		if (ptr == null || !IsFeatureLayerKind(GetLayerKind(ptr)))
		{
			return -1;
		}
		return FindFeatureIndex((ACFeatureLayer*)ptr, map, idObject);
	}

	/// <summary>
	/// Fills idList with the ids of the given records in the requested sort order; a null layer, a
	/// null idList or a non-feature layer leaves idList untouched.
	/// </summary>
	internal static unsafe void GetObjectIds(ACSde* e, std.IdList* idList, ACLayer* layer, int map, std.IndexVector* records, ushort sortField, int sortDirection)
	{
		ACLayer* ptr = layer;
		if (layer == null)
		{
			return;
		}
		int layerKind = GetLayerKind(layer);
		if (layerKind != int.MinValue)
		{
			if (layerKind == 268435456)
			{
				ptr = GetMineFeatureLayer((MineLayer*)layer);
			}
		}
		else
		{
			ptr = GetBoreholeFeatureLayer((BoreholeLayer*)layer);
		}
		if (ptr != null && idList != null && IsFeatureLayerKind(GetLayerKind(ptr)))
		{
			CollectFeatureIds((ACFeatureLayer*)ptr, idList, map, records, sortField, sortDirection);
		}
	}

	/// <summary>
	/// Fills idList with the ids of features inside extent; it does nothing unless the layer
	/// resolves to a feature layer and idList is non-null.
	/// </summary>
	internal static unsafe void GetObjectIdsInExtent(ACSde* e, std.IdList* idList, ACLayer* layer, ATBox* extent)
	{
		ACLayer* ptr = layer;
		if (layer == null)
		{
			return;
		}
		int layerKind = GetLayerKind(layer);
		if (layerKind != int.MinValue)
		{
			if (layerKind == 268435456)
			{
				ptr = GetMineFeatureLayer((MineLayer*)layer);
			}
		}
		else
		{
			ptr = GetBoreholeFeatureLayer((BoreholeLayer*)layer);
		}
		if (ptr != null && idList != null && IsFeatureLayerKind(GetLayerKind(ptr)))
		{
			CollectFeatureIdsInExtent((ACFeatureLayer*)ptr, idList, extent);
		}
	}

	/// <summary>
	/// Writes the id of a feature found near locator within distance and returns true; it returns
	/// false when any of layer, id or locator is null, when the layer is not a feature layer, or
	/// when the search fails.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool FindObjectAt(ACSde* e, ATID* id, ACLayer* layer, LocatorZ* locator, double distance)
	{
		ACLayer* ptr = layer;
		if (layer == null)
		{
			return false;
		}
		int layerKind = GetLayerKind(layer);
		if (layerKind != int.MinValue)
		{
			if (layerKind == 268435456)
			{
				ptr = GetMineFeatureLayer((MineLayer*)layer);
			}
		}
		else
		{
			ptr = GetBoreholeFeatureLayer((BoreholeLayer*)layer);
		}
		if (ptr != null && id != null && locator != null && IsFeatureLayerKind(GetLayerKind(ptr)) && FindFeatureAt((ACFeatureLayer*)ptr, id, locator, distance))
		{
			return (byte)1 != 0;
		}
		return (byte)0 != 0;
	}

	/// <summary>
	/// Collects into idList the ids of features within distance of locator; it does nothing if
	/// idList or locator is null.
	/// </summary>
	internal static unsafe void GetObjectIdsNear(ACSde* e, std.IdList* idList, ACLayer* layer, LocatorZ* locator, double distance)
	{
		ACLayer* ptr = layer;
		if (layer == null)
		{
			return;
		}
		int layerKind = GetLayerKind(layer);
		if (layerKind != int.MinValue)
		{
			if (layerKind == 268435456)
			{
				ptr = GetMineFeatureLayer((MineLayer*)layer);
			}
		}
		else
		{
			ptr = GetBoreholeFeatureLayer((BoreholeLayer*)layer);
		}
		if (ptr != null && idList != null && locator != null && IsFeatureLayerKind(GetLayerKind(ptr)))
		{
			CollectFeatureIdsNear((ACFeatureLayer*)ptr, idList, locator, distance);
		}
	}

	/// <summary>
	/// Writes the snapped position into result and returns true only if the feature layer reports a
	/// snap within distance; locator and result must both be non-null.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool SnapToObject(ACSde* e, LocatorZ* result, ACLayer* layer, LocatorZ* locator, double distance)
	{
		ACLayer* ptr = layer;
		if (layer == null)
		{
			return false;
		}
		int layerKind = GetLayerKind(layer);
		if (layerKind != int.MinValue)
		{
			if (layerKind == 268435456)
			{
				ptr = GetMineFeatureLayer((MineLayer*)layer);
			}
		}
		else
		{
			ptr = GetBoreholeFeatureLayer((BoreholeLayer*)layer);
		}
		if (ptr != null && locator != null && result != null && IsFeatureLayerKind(GetLayerKind(ptr)) && SnapToFeature((ACFeatureLayer*)ptr, locator, distance, result))
		{
			return (byte)1 != 0;
		}
		return (byte)0 != 0;
	}

	/// <summary>
	/// On success the feature layer fills vert1, vert2 and minVert for the nearest segment; all
	/// three outputs and locator must be non-null, or the method returns false without searching.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool FindNearestSegment(ACSde* e, ACLayer* layer, LocatorZ* locator, double distance, LocatorZ* vert1, LocatorZ* vert2, LocatorZ* minVert)
	{
		ACLayer* ptr = layer;
		if (layer == null)
		{
			return false;
		}
		int layerKind = GetLayerKind(layer);
		if (layerKind != int.MinValue)
		{
			if (layerKind == 268435456)
			{
				ptr = GetMineFeatureLayer((MineLayer*)layer);
			}
		}
		else
		{
			ptr = GetBoreholeFeatureLayer((BoreholeLayer*)layer);
		}
		if (ptr != null && locator != null && vert1 != null && vert2 != null && minVert != null && IsFeatureLayerKind(GetLayerKind(ptr)) && FindFeatureSegment((ACFeatureLayer*)ptr, locator, distance, vert1, vert2, minVert))
		{
			return (byte)1 != 0;
		}
		return (byte)0 != 0;
	}

	/// <summary>
	/// Returns -1.0 when the layer, id or locator is missing or the layer is not a feature layer,
	/// and otherwise whatever the feature layer computes for that object.
	/// </summary>
	internal static unsafe double GetDistanceToObject(ACSde* e, ACLayer* layer, ATID* id, Locator* locator)
	{
		ACLayer* ptr = layer;
		if (layer == null)
		{
			return -1.0;
		}
		int layerKind = GetLayerKind(layer);
		if (layerKind != int.MinValue)
		{
			if (layerKind == 268435456)
			{
				ptr = GetMineFeatureLayer((MineLayer*)layer);
			}
		}
		else
		{
			ptr = GetBoreholeFeatureLayer((BoreholeLayer*)layer);
		}
		if (ptr != null && id != null && locator != null && IsFeatureLayerKind(GetLayerKind(ptr)))
		{
			return GetFeatureDistance((ACFeatureLayer*)ptr, id, locator);
		}
		return -1.0;
	}

	/// <summary>
	/// Sorts idObjects of map by sortField and sortDirection into recordIndexes; false means
	/// resolution failed or the feature layer's sort returned false.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool SortObjects(ACSde* e, ACLayer* layer, int map, std.IndexVector* idObjects, ushort sortField, int sortDirection, std.IndexVector* recordIndexes)
	{
		ACLayer* ptr = layer;
		if (layer == null)
		{
			return false;
		}
		int layerKind = GetLayerKind(layer);
		if (layerKind != int.MinValue)
		{
			if (layerKind == 268435456)
			{
				ptr = GetMineFeatureLayer((MineLayer*)layer);
			}
		}
		else
		{
			ptr = GetBoreholeFeatureLayer((BoreholeLayer*)layer);
		}
		if (ptr != null && IsFeatureLayerKind(GetLayerKind(ptr)) && SortFeatures((ACFeatureLayer*)ptr, map, idObjects, sortField, sortDirection, recordIndexes))
		{
			return (byte)1 != 0;
		}
		return (byte)0 != 0;
	}

	/// <summary>
	/// Runs the parser selection over the feature layer, reporting through progress and stopping
	/// when terminate is set; tsID must be non-null, and the result is true only when the selection
	/// succeeds.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool SelectObjects(ACSde* e, ACLayer* layer, ATTSID* tsID, ParserExpression* parser, ushort sortField, int sortDirection, std.IndexVector* recordIndexes, double* progress, bool* terminate)
	{
		ACLayer* ptr = layer;
		if (layer == null)
		{
			return false;
		}
		int layerKind = GetLayerKind(layer);
		if (layerKind != int.MinValue)
		{
			if (layerKind == 268435456)
			{
				ptr = GetMineFeatureLayer((MineLayer*)layer);
			}
		}
		else
		{
			ptr = GetBoreholeFeatureLayer((BoreholeLayer*)layer);
		}
		if (ptr != null && tsID != null && IsFeatureLayerKind(GetLayerKind(ptr)) && SelectFeatures((ACFeatureLayer*)ptr, tsID, parser, sortField, sortDirection, recordIndexes, progress, terminate))
		{
			return (byte)1 != 0;
		}
		return (byte)0 != 0;
	}

	/// <summary>
	/// Returns the feature layer's field names for map, as labels when labels is true, or null when
	/// the layer does not resolve to a feature layer.
	/// </summary>
	internal static unsafe CStringArray* GetFieldNames(ACSde* e, ACLayer* layer, int map, [MarshalAs(UnmanagedType.U1)] bool labels)
	{
		ACLayer* ptr = layer;
		if (layer == null)
		{
			return null;
		}
		int layerKind = GetLayerKind(layer);
		if (layerKind != int.MinValue)
		{
			if (layerKind == 268435456)
			{
				ptr = GetMineFeatureLayer((MineLayer*)layer);
			}
		}
		else
		{
			ptr = GetBoreholeFeatureLayer((BoreholeLayer*)layer);
		}
		if (ptr == null || !IsFeatureLayerKind(GetLayerKind(ptr)))
		{
			return null;
		}
		return GetFeatureFieldNames((ACFeatureLayer*)ptr, map, labels);
	}
}
