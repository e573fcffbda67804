/*
 * Module1 gathers static native-interop helpers that map C++ runtime, MFC and GDI+ operations onto
 * raw pointers. Many types are handled only through their first eight bytes: pointer holders store
 * one address there, iterator helpers clear, copy and compare that word, and the raster convertor
 * keeps its heap buffer pointer there. Release helpers share one pattern: run a type-specific
 * cleanup call, then free the storage only when bit 0 of flags is set, and return the same
 * pointer. CRT failures are turned into MFC exceptions through AfxCrtErrorCheck. The static bdb is
 * the only module state written here, by InitializeDatabaseHandle.
 */
using System.Runtime.InteropServices;
using ATL;

internal partial class Module1
{
	/// <summary>
	/// Forwards to _mbsnbcpy_s with both pointers reinterpreted as bytes, so _Count counts bytes,
	/// not characters; the CRT error code is returned as is, zero on success.
	/// </summary>
	internal static unsafe int _tcsncpy_s(sbyte* _Destination, ulong _Destination_size_chars, sbyte* _Source, ulong _Count)
	{
		return _mbsnbcpy_s((byte*)_Destination, _Destination_size_chars, (byte*)_Source, _Count);
	}

	/// <summary>
	/// The destination capacity is fixed at 16 * 2 = 32 characters, so _Dest must have at least
	/// that much room; the copy itself and its error code come from _tcsncpy_s.
	/// </summary>
	internal static unsafe int CopyStringSafe(f.cc* _Dest, sbyte* _Source, ulong _Count)
	{
		return _tcsncpy_s((sbyte*)_Dest, 16uL * 2uL, (sbyte*)_Source, _Count);
	}

	/// <summary>
	/// GetStringManagerHandle below returns the same AfxGetStringManager result, so either can be
	/// used.
	/// </summary>
	internal static unsafe ATL.IAtlStringMgr* GetStringManager()
	{
		return AfxGetStringManager();
	}

	/// <summary>
	/// Runs lpe on the array first, then deletes its storage only when bit 0 of flags is set: flags
	/// 0 cleans up in place, flags 1 also frees. The same address is returned either way, so after
	/// flags 1 it must not be dereferenced.
	/// </summary>
	internal static unsafe void* ReleaseLocatorZArray(PriveRo.Syvotro.Core.GISCore.LocatorZArray* array, uint flags)
	{
		lpe(array);
		if ((flags & 1u) != 0u)
		{
			delete(array);
		}
		return array;
	}

	internal static unsafe void DestroyVectorBase(CppStd.cv* vector)
	{
		hlp((CppStd.cw*)vector);
	}

	/// <summary>
	/// Ignores other and returns allocator unchanged, so assigning one allocator to another copies
	/// nothing.
	/// </summary>
	internal static unsafe NativeAssignable* AssignAllocator(NativeAssignable* allocator, NativeAssignable* other)
	{
		return allocator;
	}

	internal static unsafe void DeallocateLocators(NativeAssignable* allocator, PriveRo.Syvotro.Core.GISCore.Locator* _Ptr, ulong _Count)
	{
		delete(_Ptr);
	}

	/// <summary>
	/// Passes the element count to hme with a null second argument and returns the block it yields.
	/// </summary>
	internal static unsafe PriveRo.Syvotro.Core.GISCore.Locator* AllocateLocators(NativeAssignable* allocator, ulong _Count)
	{
		return hme(_Count, null);
	}

	/// <summary>
	/// The cast chain cx to cy to _Iterator_base_aux ends in ClearIteratorBase, so the net effect
	/// is zeroing the first eight bytes; the same pointer is returned so calls can chain.
	/// </summary>
	internal static unsafe CppStd.cx* ResetIterator(CppStd.cx* iterator)
	{
		ResetIteratorBase((CppStd.cy*)iterator);
		return iterator;
	}

	internal static unsafe CppStd.cy* ResetIteratorBase(CppStd.cy* iterator)
	{
		ClearIteratorBase((CppStd._Iterator_base_aux*)iterator);
		return iterator;
	}

	/// <summary>
	/// The test 0 &lt; 1152921504606846975 is always true, so this always returns
	/// 1152921504606846975 and the branch yielding 1 is never taken; the allocator is not read.
	/// </summary>
	internal static unsafe ulong GetMaxLocatorCount(NativeAssignable* allocator)
	{
		return (0uL < 1152921504606846975uL) ? 1152921504606846975uL : 1uL;
	}

	internal static unsafe AllocatorRef* CopyAllocatorFrom(AllocatorRef* allocator, NativeAssignable* other)
	{
		return allocator;
	}

	/// <summary>
	/// Returns an empty default tag; it carries no data, and only its type matters to callers
	/// choosing an overload.
	/// </summary>
	internal static unsafe CppStd._Nonscalar_ptr_iterator_tag GetLocatorIteratorTag(PriveRo.Syvotro.Core.GISCore.Locator** first, PriveRo.Syvotro.Core.GISCore.Locator** last)
	{
		return default(CppStd._Nonscalar_ptr_iterator_tag);
	}

	internal static unsafe void DestroyLocator(NativeAssignable* allocator, PriveRo.Syvotro.Core.GISCore.Locator* _Ptr)
	{
		DestroyLocatorValue(_Ptr);
	}

	/// <summary>
	/// Supplies a default _Different_checked_iterator_base_type_tag and forwards to
	/// UnwrapCheckedLocatorIterator, whose result comes from hmp.
	/// </summary>
	internal static unsafe PriveRo.Syvotro.Core.GISCore.Locator* UnwrapLocatorIterator(CppStd.cq* _It)
	{
		return UnwrapCheckedLocatorIterator(_It, default(CppStd._Different_checked_iterator_base_type_tag));
	}

	internal static unsafe CppStd._Nonscalar_ptr_iterator_tag GetCheckedIteratorTag(CppStd.cq* iterator, PriveRo.Syvotro.Core.GISCore.Locator** pointer)
	{
		return default(CppStd._Nonscalar_ptr_iterator_tag);
	}

	/// <summary>
	/// Empty body, so destroying a Locator through DestroyLocator runs no cleanup at all.
	/// </summary>
	internal static unsafe void DestroyLocatorValue(PriveRo.Syvotro.Core.GISCore.Locator* _Ptr)
	{
	}

	/// <summary>
	/// Hands the target slot and the source value to hmo; the allocator is not consulted.
	/// </summary>
	internal static unsafe void ConstructLocator(NativeAssignable* allocator, PriveRo.Syvotro.Core.GISCore.Locator* _Ptr, PriveRo.Syvotro.Core.GISCore.Locator* _Val)
	{
		hmo(_Ptr, _Val);
	}

	internal static unsafe PriveRo.Syvotro.Core.GISCore.Locator* UnwrapCheckedLocatorIterator(CppStd.cq* _It, CppStd._Different_checked_iterator_base_type_tag tag)
	{
		return hmp(_It);
	}

	/// <summary>
	/// Writes zero into the first eight bytes; IsIteratorValid treats exactly that zero as invalid,
	/// so a freshly cleared iterator reports false.
	/// </summary>
	internal static unsafe CppStd._Iterator_base_aux* ClearIteratorBase(CppStd._Iterator_base_aux* iterator)
	{
		*(long*)iterator = 0L;
		return iterator;
	}

	/// <summary>
	/// Copies the container's first eight-byte word into the iterator; IsSameIterator later
	/// compares such words.
	/// </summary>
	internal static unsafe void CopyIteratorBase(CppStd._Iterator_base_aux* iterator, CppStd._Container_base_aux* _Pcont)
	{
		*(long*)iterator = *(long*)_Pcont;
	}

	/// <summary>
	/// Stores the container's own address in the first eight bytes; GetContainerFromAux reads it
	/// back, so the round trip returns _Pcont.
	/// </summary>
	internal static unsafe CppStd._Aux_cont* SetContainerAux(CppStd._Aux_cont* auxiliary, CppStd._Container_base_aux* _Pcont)
	{
		*(long*)auxiliary = (long)_Pcont;
		return auxiliary;
	}

	/// <summary>
	/// Placement form of delete: it does nothing, because storage handed to PlacementAllocate is
	/// owned by whoever supplied it.
	/// </summary>
	internal static unsafe void delete(void* pointer, void* place)
	{
	}

	internal static unsafe CppStd._Aux_cont* AllocateAuxCont(AllocatorRef* allocator, ulong _Count)
	{
		return hnf(_Count, null);
	}

	/// <summary>
	/// Ignores size and returns _Where, so construction happens in storage the caller already owns
	/// and must have sized correctly.
	/// </summary>
	internal static unsafe void* PlacementAllocate(ulong size, void* _Where)
	{
		return _Where;
	}

	internal static unsafe CppStd._Container_base_aux* GetContainerBase(CppStd._Container_base_aux* container)
	{
		return container;
	}

	internal static unsafe void DeallocateAuxCont(AllocatorRef* allocator, CppStd._Aux_cont* _Ptr, ulong _Count)
	{
		delete(_Ptr);
	}

	internal static unsafe void DestroyContainerBase(CppStd._Container_base_aux* container)
	{
	}

	/// <summary>
	/// Holders em, en, eo, ik, iv, iw and ip all keep a single pointer in their first eight bytes;
	/// these setters overwrite it without freeing the previous value, and the getters read it back
	/// with no null check.
	/// </summary>
	internal static unsafe CppStd.em* SetCoordinatesParameters(CppStd.em* holder, PriveRo.Syvotro.Core.SpatialAPI.CoordinatesStorageParameters* _Ptr)
	{
		*(long*)holder = (long)_Ptr;
		return holder;
	}

	internal static unsafe PriveRo.Syvotro.Core.SpatialAPI.CoordinatesStorageParameters* GetCoordinatesParameters(CppStd.em* holder)
	{
		return (PriveRo.Syvotro.Core.SpatialAPI.CoordinatesStorageParameters*)(*(long*)holder);
	}

	internal static unsafe CppStd.en* SetAttributeParameters(CppStd.en* holder, PriveRo.Syvotro.Core.SpatialAPI.AttributeStorageParameters* _Ptr)
	{
		*(long*)holder = (long)_Ptr;
		return holder;
	}

	internal static unsafe PriveRo.Syvotro.Core.SpatialAPI.AttributeStorageParameters* GetAttributeParameters(CppStd.en* holder)
	{
		return (PriveRo.Syvotro.Core.SpatialAPI.AttributeStorageParameters*)(*(long*)holder);
	}

	internal static unsafe CppStd.eo* SetDataPacker(CppStd.eo* holder, PriveRo.Syvotro.Core.SpatialAPI.BaseDataPacker* _Ptr)
	{
		*(long*)holder = (long)_Ptr;
		return holder;
	}

	internal static unsafe PriveRo.Syvotro.Core.SpatialAPI.BaseDataPacker* GetDataPacker(CppStd.eo* holder)
	{
		return (PriveRo.Syvotro.Core.SpatialAPI.BaseDataPacker*)(*(long*)holder);
	}

	/// <summary>
	/// Reinterprets the et list as ev and hands it to hop.
	/// </summary>
	internal static unsafe void ClearStorageList(CppStd.et* list)
	{
		hop((CppStd.ev*)list);
	}

	internal static unsafe NativeSwappable* AttributeAllocatorIdentity(NativeSwappable* allocator)
	{
		return allocator;
	}

	internal static unsafe NativeSwappable* AssignAttributeAllocator(NativeSwappable* allocator, NativeSwappable* other)
	{
		return allocator;
	}

	internal static unsafe void DeallocateAttributeParameters(NativeSwappable* allocator, PriveRo.Syvotro.Core.SpatialAPI.AttributeStorageParameters** _Ptr, ulong _Count)
	{
		delete(_Ptr);
	}

	/// <summary>
	/// Passes the count to hpq with a null second argument; the block holds
	/// AttributeStorageParameters pointers, not the objects themselves.
	/// </summary>
	internal static unsafe PriveRo.Syvotro.Core.SpatialAPI.AttributeStorageParameters** AllocateAttributeParameters(NativeSwappable* allocator, ulong _Count)
	{
		return hpq(_Count, null);
	}

	internal static unsafe CppStd.eu* ConstructAttributeVector(CppStd.eu* iterator, PriveRo.Syvotro.Core.SpatialAPI.AttributeStorageParameters** _Ptr, CppStd._Container_base_aux* _Pvector)
	{
		hpe((CppStd.el*)iterator, _Ptr, _Pvector);
		return iterator;
	}

	/// <summary>
	/// Same always-true comparison as GetMaxLocatorCount, so the result is always
	/// 2305843009213693951.
	/// </summary>
	internal static unsafe ulong GetAttributeMaxSize(NativeSwappable* allocator)
	{
		return (0uL < 2305843009213693951uL) ? 2305843009213693951uL : 1uL;
	}

	/// <summary>
	/// Passes the signed offset _Off to hph and returns the same iterator so calls can chain.
	/// </summary>
	internal static unsafe CppStd.eu* AdvanceAttributeIterator(CppStd.eu* iterator, long _Off)
	{
		hph((CppStd.el*)iterator, _Off);
		return iterator;
	}

	internal static unsafe CppStd.ew* ResetAttributeIterator(CppStd.ew* iterator)
	{
		ResetIteratorAux((CppStd.ex*)iterator);
		return iterator;
	}

	internal static unsafe CppStd.ex* ResetIteratorAux(CppStd.ex* iterator)
	{
		ClearIteratorBase((CppStd._Iterator_base_aux*)iterator);
		return iterator;
	}

	internal static unsafe AllocatorRef* AssignAllocatorFromAttribute(AllocatorRef* allocator, NativeSwappable* other)
	{
		return allocator;
	}

	internal static unsafe CppStd._Scalar_ptr_iterator_tag GetScalarIteratorTag(PriveRo.Syvotro.Core.SpatialAPI.AttributeStorageParameters*** first, PriveRo.Syvotro.Core.SpatialAPI.AttributeStorageParameters*** last)
	{
		return default(CppStd._Scalar_ptr_iterator_tag);
	}

	/// <summary>
	/// The allocator and both tags only select this overload; the work is hpz(_First, _Count,
	/// _Val).
	/// </summary>
	internal static unsafe void FillAttributeRange(PriveRo.Syvotro.Core.SpatialAPI.AttributeStorageParameters** _First, ulong _Count, PriveRo.Syvotro.Core.SpatialAPI.AttributeStorageParameters** _Val, NativeSwappable* allocator, CppStd._Scalar_ptr_iterator_tag iteratorTag, CppStd._Range_checked_iterator_tag rangeTag)
	{
		hpz(_First, _Count, _Val);
	}

	/// <summary>
	/// Empty body: the elements are plain pointers, so destroying the range releases none of the
	/// objects they point to.
	/// </summary>
	internal static unsafe void DestroyAttributeRange(PriveRo.Syvotro.Core.SpatialAPI.AttributeStorageParameters** _First, PriveRo.Syvotro.Core.SpatialAPI.AttributeStorageParameters** _Last, NativeSwappable* _Al, CppStd._Scalar_ptr_iterator_tag iteratorTag)
	{
	}

	internal static unsafe PriveRo.Syvotro.Core.SpatialAPI.AttributeStorageParameters** UnwrapAttributeIterator(PriveRo.Syvotro.Core.SpatialAPI.AttributeStorageParameters*** _It)
	{
		return UnwrapUncheckedAttributeIterator(_It, default(CppStd._Unchanged_checked_iterator_base_type_tag));
	}

	internal static unsafe CppStd.random_access_iterator_tag* ReturnRandomAccessTag(CppStd.random_access_iterator_tag* tag, PriveRo.Syvotro.Core.SpatialAPI.AttributeStorageParameters*** first, PriveRo.Syvotro.Core.SpatialAPI.AttributeStorageParameters*** last)
	{
		return tag;
	}

	internal static unsafe CppStd._Undefined_move_tag GetUndefinedMoveTag(PriveRo.Syvotro.Core.SpatialAPI.AttributeStorageParameters*** iterator)
	{
		return default(CppStd._Undefined_move_tag);
	}

	/// <summary>
	/// Tags and allocator select the overload; hqe does the move and its returned pointer is passed
	/// back.
	/// </summary>
	internal static unsafe PriveRo.Syvotro.Core.SpatialAPI.AttributeStorageParameters** MoveAttributeRange(PriveRo.Syvotro.Core.SpatialAPI.AttributeStorageParameters** _First, PriveRo.Syvotro.Core.SpatialAPI.AttributeStorageParameters** _Last, PriveRo.Syvotro.Core.SpatialAPI.AttributeStorageParameters** _Dest, NativeSwappable* _Al, CppStd._Undefined_move_tag moveTag, CppStd._Range_checked_iterator_tag rangeTag)
	{
		return hqe(_First, _Last, _Dest, _Al);
	}

	/// <summary>
	/// Reads the pointer stored in the iterator's first eight bytes; the unchanged tag means no
	/// further conversion is applied.
	/// </summary>
	internal static unsafe PriveRo.Syvotro.Core.SpatialAPI.AttributeStorageParameters** UnwrapUncheckedAttributeIterator(PriveRo.Syvotro.Core.SpatialAPI.AttributeStorageParameters*** _It, CppStd._Unchanged_checked_iterator_base_type_tag tag)
	{
		return (PriveRo.Syvotro.Core.SpatialAPI.AttributeStorageParameters**)(*(long*)_It);
	}

	internal static unsafe CppStd.random_access_iterator_tag* GetRandomAccessTag(CppStd.random_access_iterator_tag* tag, PriveRo.Syvotro.Core.SpatialAPI.AttributeStorageParameters*** iterator)
	{
		return tag;
	}

	internal static unsafe CppStd._Container_base_aux* GetContainerFromAux(CppStd._Aux_cont* auxiliary)
	{
		return (CppStd._Container_base_aux*)(*(long*)auxiliary);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsSameIterator(CppStd._Iterator_base_aux* iterator, CppStd._Iterator_base_aux* _Other)
	{
		// Compares the first eight-byte words, so two cleared iterators compare equal.
		return *(long*)iterator == *(long*)_Other;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsIteratorValid(CppStd._Iterator_base_aux* iterator)
	{
		// True for any nonzero word, false only after ClearIteratorBase or an equal zero write.
		return *(long*)iterator != 0L;
	}

	internal static void InitializeDatabaseHandle()
	{
		// Stores the result of lqr in the shared static bdb; every call overwrites the previous
		// value.
		bdb = lqr();
	}

	/// <summary>
	/// Runs lsq, then deletes the query only when bit 0 of flags is set, returning the same
	/// address.
	/// </summary>
	internal static unsafe void* ReleaseQuery(PriveRo.Syvotro.Core.GISCore.Query* query, uint flags)
	{
		lsq(query);
		if ((flags & 1u) != 0u)
		{
			delete(query);
		}
		return query;
	}

	internal static unsafe void ReleaseFqBase(CppStd.fq* iterator)
	{
		hqs((CppStd.fr*)iterator);
	}

	internal static unsafe NativeCopyable* GetFnSelf(NativeCopyable* allocator)
	{
		return allocator;
	}

	internal static unsafe NativeCopyable* AssignFn(NativeCopyable* allocator, NativeCopyable* other)
	{
		return allocator;
	}

	internal static unsafe void DeallocateAe(NativeCopyable* allocator, NativeDescription* _Ptr, ulong _Count)
	{
		delete(_Ptr);
	}

	/// <summary>
	/// Passes the count to hsi with a null second argument and returns its block of
	/// NativeDescription values.
	/// </summary>
	internal static unsafe NativeDescription* AllocateAe(NativeCopyable* allocator, ulong _Count)
	{
		return hsi(_Count, null);
	}

	/// <summary>
	/// Same always-true comparison, so the result is always 2305843009213693951.
	/// </summary>
	internal static unsafe ulong GetAeMaxSize(NativeCopyable* allocator)
	{
		return (0uL < 2305843009213693951uL) ? 2305843009213693951uL : 1uL;
	}

	internal static unsafe AllocatorRef* AssignAllocatorFromFn(AllocatorRef* allocator, NativeCopyable* other)
	{
		return allocator;
	}

	internal static unsafe CppStd._Nonscalar_ptr_iterator_tag GetAeIteratorTag(NativeDescription** first, NativeDescription** last)
	{
		return default(CppStd._Nonscalar_ptr_iterator_tag);
	}

	internal static unsafe void DestroyAeValue(NativeCopyable* allocator, NativeDescription* _Ptr)
	{
		DestroyAe(_Ptr);
	}

	/// <summary>
	/// Calls ReleaseAe with flags 0, so lmq runs but the storage is not deleted; DestroyAeValue
	/// reaches lmq through this path.
	/// </summary>
	internal static unsafe void DestroyAe(NativeDescription* _Ptr)
	{
		ReleaseAe(_Ptr, 0u);
	}

	internal static unsafe void* ReleaseAe(NativeDescription* description, uint flags)
	{
		// lmq runs before any delete so the object is cleaned up while its memory is still valid.
		lmq(description);
		if ((flags & 1u) != 0u)
		{
			delete(description);
		}
		return description;
	}

	internal static unsafe void DumpObject(CObject* obj, CDumpContext* dc)
	{
	}

	internal static unsafe void ReleaseCObject(CObject* obj)
	{
	}

	internal static unsafe void ReadArchiveBytes(CArchive* archive, void* lpBuf, uint nCount)
	{
		// A short read throws: asking for 16 bytes and getting 10 calls AfxThrowArchiveException
		// with cause 3 and a null second argument; a full read returns normally.
		if (lqt(archive, lpBuf, nCount) != nCount)
		{
			AfxThrowArchiveException(3, null);
		}
	}

	/// <summary>
	/// The memcpy_s error code goes through AfxCrtErrorCheck, so a failed copy surfaces as an MFC
	/// exception instead of a returned code.
	/// </summary>
	internal static unsafe void CopyMemorySafe(void* _S1, ulong _S1max, void* _S2, ulong _N)
	{
		AfxCrtErrorCheck(memcpy_s(_S1, _S1max, _S2, _N));
	}

	internal static unsafe void SerializeObject(CObject* obj, CArchive* ar)
	{
	}

	internal static unsafe void FinalizeCObject(CObject* obj)
	{
	}

	internal static unsafe CObject* GetCObjectSelf(CObject* obj)
	{
		return obj;
	}

	internal static unsafe ATL.IAtlStringMgr* GetStringManagerHandle()
	{
		return AfxGetStringManager();
	}

	internal static int AfxCrtErrorCheck(int error)
	{
		int num = error;
		// Codes 0 and 80 pass through and are returned; 22 and 34 throw an invalid-argument
		// exception, 12 throws a memory exception, and any other nonzero code throws an
		// invalid-argument exception, so only 0 and 80 reach the return.
		if (num != 0 && num != 80)
		{
			switch (num)
			{
			case 22:
			case 34:
				AfxThrowInvalidArgException();
				break;
			default:
				if (num != 12)
				{
					AfxThrowInvalidArgException();
				}
				else
				{
					AfxThrowMemoryException();
				}
				break;
			}
		}
		return error;
	}

	internal static unsafe void DeleteBuffer(void* p)
	{
		delete(p);
	}

	internal static unsafe void* AllocateBuffer(ulong nSize)
	{
		return @new(nSize);
	}

	internal static unsafe void FreeConvertorBuffer(PriveRo.Syvotro.Core.SdeBridge.RasterAttributeConvertor* convertor)
	{
		// The convertor's first eight bytes are read as a heap pointer and handed to free,
		// matching the realloc calls in ResizeConvertorBuffer.
		free((void*)(*(long*)convertor));
	}

	internal static unsafe void ResizeConvertorBuffer(PriveRo.Syvotro.Core.SdeBridge.RasterAttributeConvertor* convertor, uint size)
	{
		*(long*)convertor = (long)realloc((void*)(*(long*)convertor), (size >= 8u) ? size : 8u);
	}

	internal static unsafe void ResetConvertorBuffer(PriveRo.Syvotro.Core.SdeBridge.RasterAttributeConvertor* convertor)
	{
		// Passing 0 is clamped to 8, so a reset shrinks the buffer to 8 bytes instead of freeing
		// it.
		ResizeConvertorBuffer(convertor, 0u);
	}

	internal static unsafe void* ConvertValues(PriveRo.Syvotro.Core.SdeBridge.RasterAttributeConvertor* convertor, object[] values)
	{
		// A null array yields null without calling hub; otherwise the whole array is converted
		// from index 0, e.g. five elements become hub(convertor, values, 0, 5), and an empty array
		// still calls hub with length 0.
		if (values == null)
		{
			return null;
		}
		return hub(convertor, values, 0u, (uint)values.Length);
	}

	internal static unsafe void* ConvertValueGrid(PriveRo.Syvotro.Core.SdeBridge.RasterAttributeConvertor* convertor, object[,] values)
	{
		// A null grid yields null; otherwise both dimensions are passed from origin 0,0, e.g. a 3
		// by 4 grid becomes huc(convertor, values, 0, 0, 3, 4).
		if (values == null)
		{
			return null;
		}
		return huc(convertor, values, 0u, 0u, (uint)values.GetLength(0), (uint)values.GetLength(1));
	}

	internal static unsafe void* ReleaseLocatorArray(PriveRo.Syvotro.Core.GISCore.LocatorArray* array, uint flags)
	{
		// Runs lny, then deletes only when bit 0 of flags is set, returning the same address.
		lny(array);
		if ((flags & 1u) != 0u)
		{
			delete(array);
		}
		return array;
	}

	internal static unsafe void* ReleaseGiObject(CppStd.TagIdList* list, uint flags)
	{
		// Runs huh on the list, then deletes only when bit 0 of flags is set.
		huh(list);
		if ((flags & 1u) != 0u)
		{
			delete(list);
		}
		return list;
	}

	internal static unsafe void ReleaseGmBase(CppStd.gm* vector)
	{
		huo((CppStd.gn*)vector);
	}

	internal static unsafe CppValueSlotA* GetGjSelf(CppValueSlotA* allocator)
	{
		return allocator;
	}

	internal static unsafe CppValueSlotA* AssignGj(CppValueSlotA* allocator, CppValueSlotA* other)
	{
		return allocator;
	}

	internal static unsafe void DeallocateGuids(CppValueSlotA* allocator, _GUID* _Ptr, ulong _Count)
	{
		delete(_Ptr);
	}

	internal static unsafe _GUID* AllocateGuids(CppValueSlotA* allocator, ulong _Count)
	{
		// Passes the count to hvd with a null second argument.
		return hvd(_Count, null);
	}

	internal static unsafe ulong GetGuidMaxSize(CppValueSlotA* allocator)
	{
		return (0uL < 1152921504606846975uL) ? 1152921504606846975uL : 1uL;
	}

	internal static unsafe void SwapDoubles(double* _Left, double* _Right)
	{
		// When both pointers name the same double nothing is written; otherwise the temporary
		// holds the left value, so 1.5 and 2.0 become 2.0 and 1.5.
		if (_Left != _Right)
		{
			double left = *_Left;
			*_Left = *_Right;
			*_Right = left;
		}
	}

	internal static unsafe AllocatorRef* AssignAllocatorFromGj(AllocatorRef* allocator, CppValueSlotA* other)
	{
		return allocator;
	}

	internal static unsafe CppStd._Nonscalar_ptr_iterator_tag GetGuidIteratorTag(_GUID** first, _GUID** last)
	{
		return default(CppStd._Nonscalar_ptr_iterator_tag);
	}

	internal static unsafe void ConstructGuid(CppValueSlotA* allocator, _GUID* _Ptr, _GUID* _Val)
	{
		hvi(_Ptr, _Val);
	}

	internal static unsafe void DestroyGuid(CppValueSlotA* allocator, _GUID* _Ptr)
	{
		DestroyGuidValue(_Ptr);
	}

	/// <summary>
	/// Empty body, so DestroyGuid performs no cleanup for a _GUID slot.
	/// </summary>
	internal static unsafe void DestroyGuidValue(_GUID* _Ptr)
	{
	}

	internal static unsafe CppStd.gs* ConstructAeVector(CppStd.gs* iterator, NativeDescription* _Ptr, CppStd._Container_base_aux* _Pvector)
	{
		hvy((CppStd.gr*)iterator, _Ptr, _Pvector);
		return iterator;
	}

	internal static unsafe CppStd.gs* AdvanceAeIterator(CppStd.gs* iterator, long _Off)
	{
		hvz((CppStd.gr*)iterator, _Off);
		return iterator;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool AeVectorNotEqual(CppStd.gr* iterator, CppStd.gr* _Right)
	{
		// Negates hwa, so the result is true exactly when hwa reports the two iterators equal as
		// false.
		return !hwa(iterator, _Right);
	}

	internal static unsafe CppStd.gt* ResetGtIterator(CppStd.gt* iterator)
	{
		ResetGuIterator((CppStd.gu*)iterator);
		return iterator;
	}

	internal static unsafe CppStd.gu* ResetGuIterator(CppStd.gu* iterator)
	{
		ClearIteratorBase((CppStd._Iterator_base_aux*)iterator);
		return iterator;
	}

	internal static unsafe NativeDescription* UnwrapAeIterator(NativeDescription** _It)
	{
		// Supplies a default _Unchanged_checked_iterator_base_type_tag and reads the stored
		// pointer through UnwrapUncheckedAeIterator.
		return UnwrapUncheckedAeIterator(_It, default(CppStd._Unchanged_checked_iterator_base_type_tag));
	}

	internal static unsafe CppStd.random_access_iterator_tag* ReturnAeRandomAccessTag(CppStd.random_access_iterator_tag* tag, NativeDescription** first, NativeDescription** last)
	{
		return tag;
	}

	internal static unsafe CppStd._Undefined_move_tag GetAeUndefinedMoveTag(NativeDescription** iterator)
	{
		return default(CppStd._Undefined_move_tag);
	}

	internal static unsafe void ConstructAe(NativeCopyable* allocator, NativeDescription* _Ptr, NativeDescription* _Val)
	{
		hwu(_Ptr, _Val);
	}

	internal static unsafe NativeDescription* UnwrapUncheckedAeIterator(NativeDescription** _It, CppStd._Unchanged_checked_iterator_base_type_tag tag)
	{
		return (NativeDescription*)(*(long*)_It);
	}

	internal static unsafe NativeDescription* MoveAeRange(NativeDescription* _First, NativeDescription* _Last, NativeDescription* _Dest, NativeCopyable* _Al, CppStd._Undefined_move_tag moveTag, CppStd._Range_checked_iterator_tag rangeTag)
	{
		// Tags select the overload; hwv does the move with the allocator and its result is
		// returned.
		return hwv(_First, _Last, _Dest, _Al);
	}

	internal static float fabsf(float _X)
	{
		// Widening to double, taking fabs and narrowing back is exact for every float, since only
		// the sign bit changes: -2.5f gives 2.5f.
		return (float)fabs(_X);
	}

	internal static float abs(float _X)
	{
		return fabsf(_X);
	}

	internal static unsafe void DisposeBitmap(Gdiplus.Bitmap* bitmap)
	{
		hxe((Gdiplus.Image*)bitmap);
	}

	internal static unsafe void* AllocateGdipMemory(ulong in_size)
	{
		// Memory from GdipAlloc must be released with GdipFree, which both ReleaseGdipBuffer and
		// ReleaseGdipPointer call.
		return GdipAlloc(in_size);
	}

	internal static unsafe void ReleaseGdipBuffer(void* in_pVoid)
	{
		GdipFree(in_pVoid);
	}

	internal static unsafe void ReleaseGdipPointer(void* in_pVoid)
	{
		GdipFree(in_pVoid);
	}

	internal static unsafe Gdiplus.Color* SetColorArgb(Gdiplus.Color* color, uint argb)
	{
		*(int*)color = (int)argb;
		return color;
	}

	internal static unsafe uint GetColorArgb(Gdiplus.Color* color)
	{
		return (uint)(*(int*)color);
	}

	internal static unsafe sbyte* _tcsncpy(sbyte* _Dst, sbyte* _Source, ulong _Count)
	{
		// Unchecked form of _tcsncpy_s: there is no capacity argument, so _Dst must already hold
		// _Count bytes.
		return (sbyte*)_mbsnbcpy((byte*)_Dst, (byte*)_Source, _Count);
	}

	internal static unsafe void DisposeAcLayer(PriveRo.Syvotro.Core.Sde.ACLayer* layer)
	{
		mou(layer);
	}

	internal static unsafe void* ReleaseAcSde(PriveRo.Syvotro.Core.Sde.ACSde* sde, uint flags)
	{
		// Runs mot, then deletes the object only when bit 0 of flags is set.
		mot(sde);
		if ((flags & 1u) != 0u)
		{
			delete(sde);
		}
		return sde;
	}

	internal static unsafe void ReleaseIaHandle(CppStd.ia* vector)
	{
		hyy((CppStd.hv*)vector);
	}

	internal static unsafe void* ReleaseAcTableStructure(PriveRo.Syvotro.Core.GISCore.ACTableStructure* structure, uint flags)
	{
		// Runs mlr, then deletes the structure only when bit 0 of flags is set.
		mlr(structure);
		if ((flags & 1u) != 0u)
		{
			delete(structure);
		}
		return structure;
	}

	internal static unsafe void ReleaseIcBase(CppStd.ic* vector)
	{
		hzr((CppStd.hw*)vector);
	}

	internal static unsafe void ReleaseIeBase(CppStd.ie* vector)
	{
		hzz((CppStd.hx*)vector);
	}

	internal static unsafe void* ReleaseThemeParameters(PriveRo.Syvotro.Core.SdeBridge.ThemeDrawingParameters* parameters, uint flags)
	{
		// Runs itn, then deletes the parameters only when bit 0 of flags is set.
		itn(parameters);
		if ((flags & 1u) != 0u)
		{
			delete(parameters);
		}
		return parameters;
	}

	internal static unsafe void ReleaseIgBase(CppStd.ig* vector)
	{
		iaq((CppStd.hy*)vector);
	}

	internal static unsafe void ResizeDoubleVector(CppStd.ij* vector, ulong _Newsize)
	{
		// Passes 0.0 as the third argument to hyg along with the requested size.
		hyg(vector, _Newsize, 0d);
	}

	internal static unsafe CppStd.ik* SetReprojectionPoints(CppStd.ik* holder, PriveRo.Syvotro.Core.GISCore.ReprojectionPoints* _Ptr)
	{
		*(long*)holder = (long)_Ptr;
		return holder;
	}

	internal static unsafe void ReleaseReprojectionPoints(CppStd.ik* holder)
	{
		// A null stored pointer is skipped; otherwise ReleaseReprojectionBuffer runs with flags 1,
		// which calls mlk and then deletes the points.
		PriveRo.Syvotro.Core.GISCore.ReprojectionPoints* points = (PriveRo.Syvotro.Core.GISCore.ReprojectionPoints*)(*(long*)holder);
		if (points != null)
		{
			ReleaseReprojectionBuffer(points, 1u);
		}
	}

	internal static unsafe PriveRo.Syvotro.Core.GISCore.ReprojectionPoints* GetReprojectionPoints(CppStd.ik* holder)
	{
		return GetReprojectionPointsRaw(holder);
	}

	internal static unsafe PriveRo.Syvotro.Core.GISCore.ReprojectionPoints* GetReprojectionPointsRaw(CppStd.ik* holder)
	{
		return (PriveRo.Syvotro.Core.GISCore.ReprojectionPoints*)(*(long*)holder);
	}

	internal static unsafe CppStd.il* ConvertConstIterator(CppStd.at.const_iterator* iterator)
	{
		return idd(iterator);
	}

	internal static unsafe CppStd.hv.iterator* ConstructHvIterator(CppStd.hv* vector, CppStd.hv.iterator* result)
	{
		// Reads the eight-byte value at the address idl returns for the vector and passes it, with
		// the vector, to idq to fill result, which is then returned.
		idq(result, *(long*)idl(vector), vector);
		return result;
	}

	internal static unsafe CppStd.hv.const_iterator* AdvanceHvConstIterator(CppStd.hv.const_iterator* iterator)
	{
		idu(iterator);
		return iterator;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool HvConstIteratorNotEqual(CppStd.hv.const_iterator* iterator, CppStd.hv.const_iterator* _Right)
	{
		return !idt(iterator, _Right);
	}

	internal static unsafe PriveRo.Syvotro.Core.GISCore.ip* SetIpObject(PriveRo.Syvotro.Core.GISCore.ip* holder, PriveRo.Syvotro.Core.GISCore.BaseObject* p)
	{
		*(long*)holder = (long)p;
		return holder;
	}

	internal static unsafe void ClearIpObject(PriveRo.Syvotro.Core.GISCore.ip* holder)
	{
		// Passes null to ieb for this holder.
		ieb(holder, null);
	}

	internal static unsafe NativeDescription* GetAeFromGs(CppStd.gs* iterator)
	{
		return hzo((CppStd.gr*)iterator);
	}

	internal static unsafe CppStd.hw.iterator* ConstructHwIterator(CppStd.hw* vector, CppStd.hw.iterator* result)
	{
		// Same construction pattern as ConstructHvIterator: iee supplies the address whose first
		// word, plus the vector, goes to hzv.
		hzv(result, *(long*)iee(vector), vector);
		return result;
	}

	internal static unsafe CppStd.hw.iterator* AdvanceHwIterator(CppStd.hw.iterator* iterator)
	{
		iei((CppStd.hw.const_iterator*)iterator);
		return iterator;
	}

	internal static unsafe ulong* GetHwIteratorValue(CppStd.hw.iterator* iterator)
	{
		return iej((CppStd.hw.const_iterator*)iterator);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool HwConstIteratorNotEqual(CppStd.hw.const_iterator* iterator, CppStd.hw.const_iterator* _Right)
	{
		return !iek(iterator, _Right);
	}

	internal static unsafe CppStd.hx.iterator* ConstructHxIterator(CppStd.hx* vector, CppStd.hx.iterator* result)
	{
		// Same pattern again: iel supplies the address whose first word, plus the vector, goes to
		// ieo.
		ieo(result, *(long*)iel(vector), vector);
		return result;
	}

	internal static unsafe CppStd.iq* GetHxIteratorTarget(CppStd.hx.iterator* iterator)
	{
		return iep(iterator);
	}

	internal static unsafe CppStd.hx.iterator* AdvanceHxIterator(CppStd.hx.iterator* iterator)
	{
		ieq((CppStd.hx.const_iterator*)iterator);
		return iterator;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool HxConstIteratorNotEqual(CppStd.hx.const_iterator* iterator, CppStd.hx.const_iterator* _Right)
	{
		return !ier(iterator, _Right);
	}

	internal static unsafe PriveRo.Syvotro.Core.Sde.BoreholeLayer.RelationshipInfo* GetRelationshipInfo(CppStd.it* iterator)
	{
		return iev((CppStd.iu*)iterator);
	}

	internal static unsafe CppStd.it* AdvanceItIterator(CppStd.it* iterator)
	{
		iew((CppStd.iu*)iterator);
		return iterator;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ItIteratorNotEqual(CppStd.iu* iterator, CppStd.iu* _Right)
	{
		return !iex(iterator, _Right);
	}

	internal static unsafe CppStd.iv* SetSpatialApi(CppStd.iv* holder, PriveRo.Syvotro.Core.SpatialAPI.SpatialAPI* _Ptr)
	{
		*(long*)holder = (long)_Ptr;
		return holder;
	}

	internal static unsafe CppStd.hy.iterator* ConstructHyIterator(CppStd.hy* vector, CppStd.hy.iterator* result)
	{
		// Same pattern: iez supplies the address whose first word, plus the vector, goes to ifc.
		ifc(result, *(long*)iez(vector), vector);
		return result;
	}

	internal static unsafe uint* GetHyIteratorValue(CppStd.hy.iterator* iterator)
	{
		return ifd((CppStd.hy.const_iterator*)iterator);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool HyConstIteratorNotEqual(CppStd.hy.const_iterator* iterator, CppStd.hy.const_iterator* _Right)
	{
		return !ife(iterator, _Right);
	}

	internal static unsafe CppStd.iw* SetAtBox(CppStd.iw* holder, PriveRo.Syvotro.Core.GISCore.ATBox* _Ptr)
	{
		*(long*)holder = (long)_Ptr;
		return holder;
	}

	internal static unsafe void ReleaseAtBox(CppStd.iw* holder)
	{
		// Deletes the stored ATBox directly, with no separate cleanup call before it, unlike
		// ReleaseReprojectionPoints.
		delete((void*)(*(long*)holder));
	}

	internal static unsafe PriveRo.Syvotro.Core.GISCore.ATBox* GetAtBox(CppStd.iw* holder)
	{
		return GetAtBoxRaw(holder);
	}

	/// <summary>
	/// Returns the same raw pointer as GetAtBox; both read the holder's first eight bytes.
	/// </summary>
	internal static unsafe PriveRo.Syvotro.Core.GISCore.ATBox* GetAtBoxAlternate(CppStd.iw* holder)
	{
		return GetAtBoxRaw(holder);
	}

	internal static unsafe PriveRo.Syvotro.Core.GISCore.ATBox* GetAtBoxRaw(CppStd.iw* holder)
	{
		return (PriveRo.Syvotro.Core.GISCore.ATBox*)(*(long*)holder);
	}

	internal static unsafe void ReleaseJaBase(CppStd.ja* vector)
	{
		icd((CppStd.kb*)vector);
	}

	internal static unsafe void ReleaseJeBase(CppStd.je* vector)
	{
		ida((CppStd.kt*)vector);
	}

	internal static unsafe void* ReleaseReprojectionBuffer(PriveRo.Syvotro.Core.GISCore.ReprojectionPoints* points, uint flags)
	{
		// Runs mlk, then deletes the points only when bit 0 of flags is set, which
		// ReleaseReprojectionPoints always requests.
		mlk(points);
		if ((flags & 1u) != 0u)
		{
			delete(points);
		}
		return points;
	}

	internal static unsafe void ReleaseJfBase(CppStd.jf* vector)
	{
		// Release chains end in one call each: jf through jo and js reaches ibu, jk through jp
		// reaches ibr, jl through jq reaches ibs, and jn through jr reaches ibt.
		ReleaseJoBase((CppStd.jo*)vector);
	}

	internal static unsafe void ReleaseJjBase(CppStd.jj* vector)
	{
		idz((CppStd.ku*)vector);
	}

	internal static unsafe void ReleaseJkBase(CppStd.jk* vector)
	{
		ReleaseJpBase((CppStd.jp*)vector);
	}

	internal static unsafe void ReleaseJlBase(CppStd.jl* vector)
	{
		ReleaseJqBase((CppStd.jq*)vector);
	}

	internal static unsafe void ReleaseJmBase(CppStd.jm* vector)
	{
		iet((CppStd.lc*)vector);
	}

	internal static unsafe void ReleaseJnBase(CppStd.jn* vector)
	{
		ReleaseJrBase((CppStd.jr*)vector);
	}

	internal static unsafe void ReleaseJoBase(CppStd.jo* vector)
	{
		ReleaseJsBase((CppStd.js*)vector);
	}

	internal static unsafe void ReleaseJpBase(CppStd.jp* vector)
	{
		ibr((CppStd.jt*)vector);
	}

	internal static unsafe void ReleaseJqBase(CppStd.jq* vector)
	{
		ibs((CppStd.ju*)vector);
	}

	internal static unsafe void ReleaseJrBase(CppStd.jr* vector)
	{
		ibt((CppStd.jv*)vector);
	}

	internal static unsafe void ReleaseJsBase(CppStd.js* vector)
	{
		ibu((CppStd.jw*)vector);
	}
}
