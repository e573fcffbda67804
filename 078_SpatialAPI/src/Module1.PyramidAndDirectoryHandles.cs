/*
 * Static pointer helpers for a spatial mapping layer. They work only on memory that callers pass
 * in and hold no state of their own. One group stores, reads or takes a raw pointer in the first
 * slot of a handle or holder, so a Set call must come before the matching Peek or Get, and Take
 * leaves the slot null. Another group runs a type's cleanup routine and then frees the object when
 * bit 0 of the flags is set. Iterator, allocator and tag shims for TagMap, IMDF content entry and
 * pyramid entry arrays forward to the routines that do the work. The rest wrap timestamps, bounded
 * text copies and SpatialAPI calls.
 */
using PriveRo.Syvotro.Core.GISCore;
using PriveRo.Syvotro.Core.SpatialAPI;
using App.NativeLayouts;

internal unsafe partial class Module1
{
	/// <summary>
	/// Overwrites the first pointer-sized slot of the handle with data and returns the same handle
	/// so calls can be chained. The previous pointer is neither read nor released, so whatever it
	/// referred to stays the caller's concern.
	/// </summary>
	internal static StyleIndexHandle* SetStyleIndex(StyleIndexHandle* handle, StyleIndex* data)
	{
		*(StyleIndex**)handle = data;
		return handle;
	}

	internal static void ClearStyleIndex(StyleIndexHandle* handle)
	{
		// Clearing goes through axnm with a null second argument rather than writing the slot
		// directly, unlike SetStyleIndex.
		axnm(handle, null);
	}

	internal static MapDirectoryIndexHandle* SetMapDirectoryIndex(MapDirectoryIndexHandle* handle, MapDirectoryIndex* data)
	{
		*(MapDirectoryIndex**)handle = data;
		return handle;
	}

	internal static void ClearMapDirectoryIndex(MapDirectoryIndexHandle* handle)
	{
		axnn(handle, null);
	}

	/// <summary>
	/// Uses the same slot-writing pattern as SetStyleIndex, for the holder that ReleasePyramidFile
	/// and PeekPyramidFile read.
	/// </summary>
	internal static aja* SetPyramidFile(aja* holder, PyramidFile* file)
	{
		*(PyramidFile**)holder = file;
		return holder;
	}

	internal static void ReleasePyramidFile(aja* holder)
	{
		// Reads the stored pointer. When it is non-null, it is disposed with flags 1, so the
		// cleanup routine runs and the memory is freed. A null slot makes the call do nothing.
		PyramidFile* file = *(PyramidFile**)holder;
		if (file != null)
		{
			DisposePyramidFile(file, 1u);
		}
	}

	internal static PyramidFile* GetPyramidFile(aja* holder)
	{
		// Gives the same result as PeekPyramidFile: the pointer currently in the holder, left in
		// place.
		return PeekPyramidFile(holder);
	}

	internal static TagMapHandle* SetTagMap(TagMapHandle* handle, TagMap* data)
	{
		*(TagMap**)handle = data;
		return handle;
	}

	internal static void ClearTagMap(TagMapHandle* handle)
	{
		axnp(handle, null);
	}

	internal static PackerParamsHandle* SetPackerParams(PackerParamsHandle* handle, BaseDataPackerParams* parameters)
	{
		*(BaseDataPackerParams**)handle = parameters;
		return handle;
	}

	internal static void ClearPackerParams(PackerParamsHandle* handle)
	{
		axnq(handle, null);
	}

	internal static BaseDataPackerParams* GetPackerParams(PackerParamsHandle* handle)
	{
		// Reads the slot written by SetPackerParams directly, with no null check.
		return *(BaseDataPackerParams**)handle;
	}

	internal static sbyte* AllocateRawBuffer(RawBuffer* buffer, ulong size)
	{
		// Forwards to axna with 1 as the middle argument and size as the last, and returns axna's
		// pointer unchanged.
		return axna(buffer, 1ul, size);
	}

	internal static ajd* SetMapDirectory(ajd* holder, MapDirectory* directory)
	{
		*(MapDirectory**)holder = directory;
		return holder;
	}

	internal static MapDirectory* GetMapDirectory(ajd* holder)
	{
		// Delegates to PeekMapDirectory, so the holder keeps its pointer, unlike TakeMapDirectory.
		return PeekMapDirectory(holder);
	}

	internal static MapDirectory* PeekMapDirectory(ajd* holder)
	{
		return *(MapDirectory**)holder;
	}

	internal static MapDirectory* TakeMapDirectory(ajd* holder)
	{
		// Moves ownership out of the holder: it reads the pointer, writes null into the slot, and
		// returns the old value. For example, a holder holding D returns D and then holds null, so
		// a later Peek or a second Take yields null rather than D again.
		MapDirectory* directory = *(MapDirectory**)holder;
		*(MapDirectory**)holder = null;
		return directory;
	}

	internal static void* DisposePyramidFile(PyramidFile* file, uint flags)
	{
		// The cleanup step runs first, and bit 0 of flags then decides freeing. Flags 1 cleans up
		// and frees, while flags 0 cleans up and leaves the memory with the caller. Higher bits
		// are ignored, and the same address that was passed in is returned.
		axxx(file);
		if ((flags & 1u) != 0u)
		{
			delete(file);
		}
		return file;
	}

	internal static ajh* AllocatorRef(ajh* allocator)
	{
		return allocator;
	}

	internal static SixteenByteRecord34* OffsetIterator(SixteenByteRecord34* iterator, long offset)
	{
		// The record is reinterpreted as a TagMapIterator for axns, and the original pointer is
		// returned so calls can be chained.
		axns((TagMapIterator*)iterator, offset);
		return iterator;
	}

	internal static PyramidFile* PeekPyramidFile(aja* holder)
	{
		return *(PyramidFile**)holder;
	}

	internal static TagMap* UnwrapTagMap(SixteenByteRecord34* iterator)
	{
		// Supplies a default tag value to select UnwrapCheckedTagMap. The tag carries no data,
		// only its type.
		return UnwrapCheckedTagMap(iterator, default(_Different_checked_iterator_base_type_tag));
	}

	internal static random_access_iterator_tag* ForwardRandomAccessTag(random_access_iterator_tag* tag, SixteenByteRecord34* iterator, TagMap** target)
	{
		// Returns the tag pointer as given; the iterator and target arguments are not read.
		return tag;
	}

	internal static _Nonscalar_ptr_iterator_tag NonscalarIteratorTag(SixteenByteRecord34* iterator, TagMap** target)
	{
		return default(_Nonscalar_ptr_iterator_tag);
	}

	internal static _Undefined_move_tag UndefinedMoveTag(TagMap** target)
	{
		return default(_Undefined_move_tag);
	}

	internal static TagMap* UnwrapCheckedTagMap(SixteenByteRecord34* iterator, _Different_checked_iterator_base_type_tag tag)
	{
		// The tag only selects this overload; axoo receives the iterator alone.
		return axoo(iterator);
	}

	internal static TagMap* MoveTagMapRange(TagMap* first, TagMap* last, TagMap* destination, ajh* allocator, _Undefined_move_tag moveTag, _Range_checked_iterator_tag rangeTag)
	{
		// Both tag arguments go unread. Only the range ends, the destination and the allocator
		// reach axor, whose result is returned.
		return axor(first, last, destination, allocator);
	}

	internal static void ConstructTagMap(ajh* allocator, TagMap* target, TagMap* value)
	{
		// The allocator is not used; only the target and value reach axos.
		axos(target, value);
	}

	internal static void* DisposeMapDirectory(MapDirectory* directory, uint flags)
	{
		axul(directory);
		if ((flags & 1u) != 0u)
		{
			delete(directory);
		}
		return directory;
	}

	internal static ulong MaxTagMapCount(ajh* allocator)
	{
		ulong maximum = 1152921504606846975ul;
		// The comparison always picks maximum because the constant is nonzero. The result is
		// therefore that constant, whatever the allocator, which is not read.
		return 0ul < maximum ? maximum : 1ul;
	}

	internal static TagMap* AllocateTagMaps(ajh* allocator, ulong count)
	{
		// Only count is passed on, with null as axoz's second argument; the allocator is not used.
		return axoz(count, null);
	}

	internal static AllocatorRebinder* ReturnAllocatorRef(AllocatorRebinder* rebinder, ajh* allocator)
	{
		return rebinder;
	}

	internal static ajh* AssignAllocator(ajh* target, ajh* source)
	{
		// Returns target unchanged; source is not read, so nothing is copied between the two.
		return target;
	}

	internal static StyleAllocator* AssignIteratorRef(StyleAllocator* target, StyleAllocator* source)
	{
		return target;
	}

	internal static bool NotEqualIterators(TagMapIterator* left, TagMapIterator* right)
	{
		// Inverts axph, so the result is true exactly when axph reports the two iterators as not
		// matching.
		return !axph(left, right);
	}

	internal static random_access_iterator_tag* ForwardRandomAccessTagPair(random_access_iterator_tag* tag, TagMap** first, TagMap** second)
	{
		return tag;
	}

	internal static TagMap* GetIteratorTarget(TagMap** iterator, _Unchanged_checked_iterator_base_type_tag tag)
	{
		// Dereferences the iterator once, yielding the TagMap pointer it currently holds; the tag
		// only selects this overload.
		return *iterator;
	}

	internal static TagMap* GetCheckedIteratorTarget(TagMap** iterator)
	{
		// Supplies the default unchanged-base tag so the call resolves to GetIteratorTarget.
		return GetIteratorTarget(iterator, default(_Unchanged_checked_iterator_base_type_tag));
	}

	internal static WordBlock78* ResetIteratorAux(WordBlock78* iterator)
	{
		// The memory is reinterpreted as _Iterator_base_aux and reset through arpf.
		// ResetContentIteratorBase and ResetPyramidIteratorBase make the same call for their own
		// wrappers.
		arpf((_Iterator_base_aux*)iterator);
		return iterator;
	}

	internal static ajp* ResetIteratorWrapper(ajp* iterator)
	{
		ResetIteratorAux((WordBlock78*)iterator);
		return iterator;
	}

	internal static SixteenByteRecord34* ConstructIteratorAtTagMap(SixteenByteRecord34* iterator, TagMap* target, _Container_base_aux* vector)
	{
		// Builds the iterator in place through axpt, pointing at target and tied to the given
		// container base.
		axpt((TagMapIterator*)iterator, target, vector);
		return iterator;
	}

	internal static ATL.CTime* SetTimestamp(ATL.CTime* timestamp, long time)
	{
		*(long*)timestamp = time;
		return timestamp;
	}

	internal static ATL.CTime* SetCurrentTimestamp(ATL.CTime* timestamp)
	{
		// _time64 with a null argument returns the current calendar time as seconds since the Unix
		// epoch, which SetTimestamp then stores.
		SetTimestamp(timestamp, _time64(null));
		return timestamp;
	}

	internal static long GetTimestamp(ATL.CTime* timestamp)
	{
		return *(long*)timestamp;
	}

	internal static void* DisposePyramidInfo(BasePyramideInfo* info, uint flags)
	{
		awnb(info);
		if ((flags & 1u) != 0u)
		{
			delete(info);
		}
		return info;
	}

	internal static void* DisposeDataPacker(BaseDataPacker* packer, uint flags)
	{
		bjap(packer);
		if ((flags & 1u) != 0u)
		{
			delete(packer);
		}
		return packer;
	}

	internal static void ResetVectorBase(TwentyFourByteRecord33* vector)
	{
		axqd((ajk*)vector);
	}

	internal static void NoOpTagMapDestroy(TagMap* target)
	{
	}

	internal static void DestroyTagMap(ajh* allocator, TagMap* target)
	{
		// Destroying a TagMap through the allocator path forwards to NoOpTagMapDestroy, and the
		// allocator is not used.
		NoOpTagMapDestroy(target);
	}

	internal static _Nonscalar_ptr_iterator_tag NonscalarTagMapIteratorTag(TagMap** first, TagMap** second)
	{
		return default(_Nonscalar_ptr_iterator_tag);
	}

	internal static void DeallocateTagMaps(ajh* allocator, TagMap* target, ulong count)
	{
		// Frees the whole block with one delete of target; count is not read.
		delete(target);
	}

	internal static int CopyTextBounded(sbyte* destination, ulong destinationSize, sbyte* source, ulong count)
	{
		// _mbsnbcpy_s copies at most count bytes of the multibyte source into destination, checked
		// against destinationSize. It returns zero on success and an error code otherwise.
		return _mbsnbcpy_s((byte*)destination, destinationSize, (byte*)source, count);
	}

	internal static int CopyIntoFixedText(d.FixedTextBuffer* destination, sbyte* source, ulong count)
	{
		// The destination is treated as a 32-byte buffer. A 40-byte source copied with count 40 is
		// therefore rejected by the runtime's size check rather than written past those 32 bytes.
		return CopyTextBounded((sbyte*)destination, 32ul, source, count);
	}

	internal static BaseDataPackerParams* PickPackerParams(BaseDataPackerParams* first, BaseDataPackerParams* second)
	{
		// Returns first; second is not read.
		return first;
	}

	internal static void ResetIteratorAdapter(TwentyFourByteRecord22* iterator)
	{
		// The record is reinterpreted as ake for axsf.
		axsf((ake*)iterator);
	}

	internal static ajz* AllocatorIdentity(ajz* allocator)
	{
		return allocator;
	}

	internal static ajz* AssignVectorAllocator(ajz* target, ajz* source)
	{
		return target;
	}

	internal static void DeallocateContentEntries(ajz* allocator, IMDFile.IMDFContentEntry** entries, ulong count)
	{
		delete(entries);
	}

	internal static IMDFile.IMDFContentEntry** AllocateContentEntries(ajz* allocator, ulong count)
	{
		// Mirrors AllocateTagMaps: only count reaches axti, with null as the second argument.
		return axti(count, null);
	}

	internal static SixteenByteRecord23* ConstructContentEntryIterator(SixteenByteRecord23* iterator, IMDFile.IMDFContentEntry** target, _Container_base_aux* vector)
	{
		// Builds the content entry iterator in place through axsv, tied to the given container
		// base.
		axsv((ajx*)iterator, target, vector);
		return iterator;
	}

	internal static bool NotEqualContentIterators(ajx* left, ajx* right)
	{
		// Inverts axsw, so the result is true exactly when axsw reports a mismatch.
		return !axsw(left, right);
	}

	internal static ulong MaxContentEntryCount(ajz* allocator)
	{
		ulong maximum = 2305843009213693951ul;
		// As in MaxTagMapCount, the nonzero constant is always returned.
		return 0ul < maximum ? maximum : 1ul;
	}

	internal static SixteenByteRecord23* OffsetContentIterator(SixteenByteRecord23* iterator, long offset)
	{
		axsz((ajx*)iterator, offset);
		return iterator;
	}

	internal static akf* ResetContentIteratorAux(akf* iterator)
	{
		// Resets through the shared arpf path after reinterpreting the memory as WordBlock67.
		ResetContentIteratorBase((WordBlock67*)iterator);
		return iterator;
	}

	internal static WordBlock67* ResetContentIteratorBase(WordBlock67* iterator)
	{
		arpf((_Iterator_base_aux*)iterator);
		return iterator;
	}

	internal static AllocatorRebinder* ReturnContentAllocator(AllocatorRebinder* rebinder, ajz* allocator)
	{
		return rebinder;
	}

	internal static IMDFile.IMDFContentEntry** GetContentEntryTarget(IMDFile.IMDFContentEntry*** iterator)
	{
		// Dereferences the triple pointer once through GetCheckedContentEntryTarget, yielding the
		// entry array pointer the iterator holds.
		return GetCheckedContentEntryTarget(iterator, default(_Unchanged_checked_iterator_base_type_tag));
	}

	internal static random_access_iterator_tag* ForwardContentEntryIteratorTag(random_access_iterator_tag* tag, IMDFile.IMDFContentEntry*** first, IMDFile.IMDFContentEntry*** second)
	{
		return tag;
	}

	internal static _Scalar_ptr_iterator_tag ScalarContentEntryIteratorTag(IMDFile.IMDFContentEntry*** first, IMDFile.IMDFContentEntry*** second)
	{
		return default(_Scalar_ptr_iterator_tag);
	}

	internal static void FillContentEntries(IMDFile.IMDFContentEntry** first, ulong count, IMDFile.IMDFContentEntry** value, ajz* allocator, _Scalar_ptr_iterator_tag scalarTag, _Range_checked_iterator_tag rangeTag)
	{
		// Only first, count and value reach axts; the allocator and both tags are not read.
		axts(first, count, value);
	}

	internal static void ClearContentEntryRange(IMDFile.IMDFContentEntry** first, IMDFile.IMDFContentEntry** last, ajz* allocator, _Scalar_ptr_iterator_tag scalarTag)
	{
	}

	internal static _Undefined_move_tag UndefinedContentMoveTag(IMDFile.IMDFContentEntry*** target)
	{
		return default(_Undefined_move_tag);
	}

	internal static IMDFile.IMDFContentEntry** GetCheckedContentEntryTarget(IMDFile.IMDFContentEntry*** iterator, _Unchanged_checked_iterator_base_type_tag tag)
	{
		return *iterator;
	}

	internal static IMDFile.IMDFContentEntry** MoveContentEntryRange(IMDFile.IMDFContentEntry** first, IMDFile.IMDFContentEntry** last, IMDFile.IMDFContentEntry** destination, ajz* allocator, _Undefined_move_tag moveTag, _Range_checked_iterator_tag rangeTag)
	{
		// As in MoveTagMapRange, the tags are dropped and the range, destination and allocator go
		// to axtx.
		return axtx(first, last, destination, allocator);
	}

	internal static random_access_iterator_tag* ForwardContentIteratorTag(random_access_iterator_tag* tag, IMDFile.IMDFContentEntry*** target)
	{
		return tag;
	}

	internal static ATL.IAtlStringMgr* GetStringManager()
	{
		// AfxGetStringManager returns the string manager of the running MFC application.
		return AfxGetStringManager();
	}

	internal static void ReleaseJagge(Jagge* jagge)
	{
	}

	internal static void FinishJagge(Jagge* jagge)
	{
	}

	internal static SpatialAPI* GetSpatialApiOfDirectory(MapDirectory* directory)
	{
		// Returns axus's result for the directory unchanged.
		return axus(directory);
	}

	internal static bool IsDirectoryLoaded(MapDirectory* directory)
	{
		return false;
	}

	internal static void CloseDirectory(MapDirectory* directory)
	{
	}

	internal static void FlushDirectory(MapDirectory* directory)
	{
	}

	internal static void ExportCollectionByExtent(MapDirectory* directory, ACObjectCollection* collection, ATBox* extent, GeoCoorSys* coorSys, PrjCoorSys* projection, double scale, bool withSemantic)
	{
	}

	internal static void ExportCollectionByIndex(MapDirectory* directory, ACObjectCollection* collection, ulong index, uint count, GeoCoorSys* coorSys, PrjCoorSys* projection, bool withSemantic)
	{
	}

	internal static Jagge* GetJaggeAt(MapDirectory* directory, int jagge)
	{
		// Forwards the index to axwc and returns its Jagge pointer unchanged.
		return axwc(directory, jagge);
	}

	internal static JaggeAllocator* VmIdentity(JaggeAllocator* allocator)
	{
		return allocator;
	}

	internal static AllocatorRebinder* ReturnVm(AllocatorRebinder* rebinder, JaggeAllocator* allocator)
	{
		return rebinder;
	}

	internal static JaggeAllocator* AssignVm(JaggeAllocator* target, JaggeAllocator* source)
	{
		return target;
	}

	internal static void ResetPairIterator(TwentyFourByteRecord23* iterator)
	{
		// The record is reinterpreted as aki for axxl.
		axxl((aki*)iterator);
	}

	internal static void ResetPairAdapter(TwentyFourByteRecord26* iterator)
	{
		// The record is reinterpreted as akr for axza.
		axza((akr*)iterator);
	}

	internal static akm* PyramidAllocatorIdentity(akm* allocator)
	{
		return allocator;
	}

	internal static akm* AssignPyramidAllocator(akm* target, akm* source)
	{
		return target;
	}

	internal static void DeallocatePyramidEntries(akm* allocator, PyramidFile.PyramidFileContentEntry** entries, ulong count)
	{
		// Frees the entry block with one delete; count is not read.
		delete(entries);
	}

	internal static PyramidFile.PyramidFileContentEntry** AllocatePyramidEntries(akm* allocator, ulong count)
	{
		// Only count reaches ayac, with null as the second argument; the allocator is not used.
		return ayac(count, null);
	}

	internal static SixteenByteRecord27* ConstructPyramidEntryIterator(SixteenByteRecord27* iterator, PyramidFile.PyramidFileContentEntry** target, _Container_base_aux* vector)
	{
		// Builds the pyramid entry iterator in place through axzq, tied to the given container
		// base.
		axzq((akk*)iterator, target, vector);
		return iterator;
	}

	internal static bool NotEqualPyramidIterators(akk* left, akk* right)
	{
		// Inverts axzr, so the result is true exactly when axzr reports a mismatch.
		return !axzr(left, right);
	}

	internal static ulong MaxPyramidEntryCount(akm* allocator)
	{
		ulong maximum = 2305843009213693951ul;
		// As in MaxContentEntryCount, the nonzero constant is always returned.
		return 0ul < maximum ? maximum : 1ul;
	}

	internal static SixteenByteRecord27* OffsetPyramidIterator(SixteenByteRecord27* iterator, long offset)
	{
		// The record is reinterpreted as akk for axzu, and the original pointer is returned.
		axzu((akk*)iterator, offset);
		return iterator;
	}

	internal static aks* ResetPyramidIteratorAux(aks* iterator)
	{
		// Resets through the shared arpf path after reinterpreting the memory as WordBlock71.
		ResetPyramidIteratorBase((WordBlock71*)iterator);
		return iterator;
	}

	internal static WordBlock71* ResetPyramidIteratorBase(WordBlock71* iterator)
	{
		arpf((_Iterator_base_aux*)iterator);
		return iterator;
	}

	internal static AllocatorRebinder* ReturnPyramidAllocator(AllocatorRebinder* rebinder, akm* allocator)
	{
		return rebinder;
	}

	internal static PyramidFile.PyramidFileContentEntry** GetPyramidEntryTarget(PyramidFile.PyramidFileContentEntry*** iterator)
	{
		// Dereferences the triple pointer once through GetCheckedPyramidEntryTarget.
		return GetCheckedPyramidEntryTarget(iterator, default(_Unchanged_checked_iterator_base_type_tag));
	}

	internal static random_access_iterator_tag* ForwardPyramidEntryIteratorTag(random_access_iterator_tag* tag, PyramidFile.PyramidFileContentEntry*** first, PyramidFile.PyramidFileContentEntry*** second)
	{
		return tag;
	}

	internal static _Scalar_ptr_iterator_tag ScalarPyramidEntryIteratorTag(PyramidFile.PyramidFileContentEntry*** first, PyramidFile.PyramidFileContentEntry*** second)
	{
		return default(_Scalar_ptr_iterator_tag);
	}

	internal static void FillPyramidEntries(PyramidFile.PyramidFileContentEntry** first, ulong count, PyramidFile.PyramidFileContentEntry** value, akm* allocator, _Scalar_ptr_iterator_tag scalarTag, _Range_checked_iterator_tag rangeTag)
	{
		// Only first, count and value reach ayam; the allocator and tags are not read.
		ayam(first, count, value);
	}

	internal static void ClearPyramidEntryRange(PyramidFile.PyramidFileContentEntry** first, PyramidFile.PyramidFileContentEntry** last, akm* allocator, _Scalar_ptr_iterator_tag scalarTag)
	{
	}

	internal static _Undefined_move_tag UndefinedPyramidMoveTag(PyramidFile.PyramidFileContentEntry*** target)
	{
		return default(_Undefined_move_tag);
	}

	internal static PyramidFile.PyramidFileContentEntry** GetCheckedPyramidEntryTarget(PyramidFile.PyramidFileContentEntry*** iterator, _Unchanged_checked_iterator_base_type_tag tag)
	{
		return *iterator;
	}

	internal static PyramidFile.PyramidFileContentEntry** MovePyramidEntryRange(PyramidFile.PyramidFileContentEntry** first, PyramidFile.PyramidFileContentEntry** last, PyramidFile.PyramidFileContentEntry** destination, akm* allocator, _Undefined_move_tag moveTag, _Range_checked_iterator_tag rangeTag)
	{
		// The tags are dropped, and the range, destination and allocator go to ayar.
		return ayar(first, last, destination, allocator);
	}

	internal static random_access_iterator_tag* ForwardPyramidIteratorTag(random_access_iterator_tag* tag, PyramidFile.PyramidFileContentEntry*** target)
	{
		return tag;
	}

	internal static void* DisposeDbIndices(DBIndices* indices, uint flags)
	{
		// Follows the same flag rule as DisposePyramidFile, with bdda as the cleanup step.
		bdda(indices);
		if ((flags & 1u) != 0u)
		{
			delete(indices);
		}
		return indices;
	}

	internal static void* DisposeThematicMapping(ThematicMapping* mapping, uint flags)
	{
		// Follows the same flag rule as DisposePyramidFile, with bfvw as the cleanup step.
		bfvw(mapping);
		if ((flags & 1u) != 0u)
		{
			delete(mapping);
		}
		return mapping;
	}

	internal static void* DisposeStatistics(Statistics* statistics, uint flags)
	{
		// Follows the same flag rule as DisposePyramidFile, with bhof as the cleanup step.
		bhof(statistics);
		if ((flags & 1u) != 0u)
		{
			delete(statistics);
		}
		return statistics;
	}

	internal static void* DisposePreview(Preview* preview, uint flags)
	{
		// Follows the same flag rule as DisposePyramidFile, with biip as the cleanup step.
		biip(preview);
		if ((flags & 1u) != 0u)
		{
			delete(preview);
		}
		return preview;
	}

	internal static void* DisposeMasking(Masking* masking, uint flags)
	{
		// Follows the same flag rule as DisposePyramidFile, with biqx as the cleanup step.
		biqx(masking);
		if ((flags & 1u) != 0u)
		{
			delete(masking);
		}
		return masking;
	}

	internal static void* DisposeFenceSetApi(FenceSetAPI* fenceSet, uint flags)
	{
		// Follows the same flag rule as DisposePyramidFile, with bilh as the cleanup step.
		bilh(fenceSet);
		if ((flags & 1u) != 0u)
		{
			delete(fenceSet);
		}
		return fenceSet;
	}

	internal static AFileW* GetSpatialApiFileWriter(SpatialAPI* api)
	{
		// The cast to SYVOTROSpatialAPI happens only after aybn accepts api. When it does not, the
		// caller gets null and must check for it.
		if (!aybn(api))
		{
			return null;
		}
		SYVOTROSpatialAPI* spatial = (SYVOTROSpatialAPI*)api;
		// The result of axiu decides which writer comes back. When it is non-null, axiu is called
		// again and its result passed to axrg; otherwise axhx supplies the writer from the spatial
		// API directly.
		if (axiu(spatial) != null)
		{
			return axrg(axiu(spatial));
		}
		return axhx(spatial);
	}

	internal static void ProcessFeatureMap(SpatialAPI* api, FeatureMap* sourceMap, double* progress)
	{
		// Passes null for both the reprojection and the termination flag, with the same two -1
		// values used by ProcessFeatureMapReprojected.
		aycj(api, sourceMap, null, -1d, -1d, progress, null);
	}

	internal static void ProcessFeatureMapReprojected(SpatialAPI* api, FeatureMap* sourceMap, ReprojectionPoints* reprojectionForward, double* progress, bool* terminate)
	{
		// The progress pointer is passed through, and the two -1 values are the same as in the
		// plain call. The reprojection argument and the termination flag differ between the two.
		aycj(api, sourceMap, reprojectionForward, -1d, -1d, progress, terminate);
	}

	internal static ulong CountMapsTotal(SpatialAPI* api)
	{
		ulong total = 0ul;
		// The bound from bhkm is evaluated again on each pass, and every map index from 0 adds its
		// aycn value to the 64-bit total. Three maps returning 2, 0 and 5 give 7, and zero maps
		// give 0.
		for (int map = 0; map < bhkm((BaseSpatialAPI*)api); map++)
		{
			total += aycn(api, map);
		}
		return total;
	}

	internal static void SetNegatedMapValue(SpatialAPI* api, int map, float value)
	{
		// The sign is flipped before forwarding: 2.5 is stored as -2.5, and 0 becomes negative
		// zero.
		ayei(api, map, -value);
	}

	internal static void ReleaseFirstResource(mg* resource)
	{
		// A null resource is skipped. Otherwise it is closed and freed through flags 1.
		if (resource != null)
		{
			DestroyFirstResource(resource, 1u);
		}
	}

	internal static void* DestroyFirstResource(mg* resource, uint flags)
	{
		// Closing must happen before the delete, because the object's memory is gone once delete
		// runs.
		CloseFirstResource(resource);
		if ((flags & 1u) != 0u)
		{
			delete(resource);
		}
		return resource;
	}

	internal static void CloseFirstResource(mg* resource)
	{
		// The resource is reinterpreted as lq for asxv.
		asxv((lq*)resource);
	}

	internal static void ReleaseSecondResource(mh* resource)
	{
		// A null resource is skipped. Otherwise it is closed and freed through flags 1.
		if (resource != null)
		{
			DestroySecondResource(resource, 1u);
		}
	}

	internal static void* DestroySecondResource(mh* resource, uint flags)
	{
		// Closing must happen before the delete, because the object's memory is gone once delete
		// runs.
		CloseSecondResource(resource);
		if ((flags & 1u) != 0u)
		{
			delete(resource);
		}
		return resource;
	}

	internal static void CloseSecondResource(mh* resource)
	{
		// The resource is reinterpreted as lr for asyf.
		asyf((lr*)resource);
	}
}
