/*
 * Provides thin unmanaged helpers over native GIS structures: field-description lists, object
 * types, semantic arrays, attribute-description lists, styles, brushes and pens, plus the
 * allocator, iterator, archive, file and GDI plumbing they rely on. Many getters read a value from
 * offset 0 of the structure pointer, so each depends on that member being first in the native
 * layout. Release helpers share one pattern: a type-specific teardown call runs first, and the
 * memory is freed only when bit 0 of the flags argument is set. Iterator helpers keep their state
 * in one 64-bit word that is cleared, copied from a container, or compared.
 */
using System;
using System.Runtime.InteropServices;
using PriveRo.Syvotro.Core.GISCore;

internal partial class Module1
{
    /// <summary>
    /// Tears down the storage object that the list holds in its first pointer-sized slot, passing
    /// flag 1 so the storage memory is freed too. A null slot means nothing was allocated, so the
    /// call does nothing. The list header itself is neither freed nor cleared.
    /// </summary>
    internal static unsafe void DisposeFieldList(ACFieldDescriptionList* list)
    {
        NativeTypes.dn* storage;
        void* result;
        // The storage pointer sits at offset 0 of the list, so the list pointer is reinterpreted
        // as a pointer to that slot.
        storage = *((NativeTypes.dn**)(list));
        if (storage != null)
        {
            result = DestroyStorage(storage, 1u);
        }
        else
        {
            result = ((void*)(0L));
        }
    }
    
    /// <summary>
    /// Runs aafe on the storage, and then frees it only when bit 0 of flags is set. With flags 0
    /// the object is torn down in place and its memory stays with the caller. The same pointer is
    /// returned in both cases, even after it has been freed.
    /// </summary>
    internal static unsafe void* DestroyStorage(NativeTypes.dn* storage, uint flags)
    {
        aafe(storage);
        if ((flags & 1u) != 0u)
        {
            delete(storage);
        }
        return storage;
    }
    
    /// <summary>
    /// Returns the element count that aafg reports for the storage at offset 0, narrowed to 16
    /// bits. A count above 65535 wraps; for example 65537 becomes 1.
    /// </summary>
    internal static unsafe ushort GetFieldCount(ACFieldDescriptionList* list)
    {
        ushort count;
        count = ((ushort)(aafg(*((long*)(list)))));
        return count;
    }
    
    /// <summary>
    /// Bounds-checked lookup. Any negative index, or any index at or above the current count, gives
    /// null rather than calling aafh. With 3 elements, index 2 goes to aafh and index 3 returns
    /// null.
    /// </summary>
    internal static unsafe FieldDescription* GetFieldDescriptionAt(ACFieldDescriptionList* list, int index)
    {
        FieldDescription* found;
        // The count is narrowed to int before the comparison so that a negative index fails the
        // first test and never reaches the ulong conversion.
        if (((0 <= index) 
                    && (index < ((int)(aafg(*((long*)(list)))))))) {
            found = aafh(*((long*)(list)), ((ulong)(index)));
        }
        else
        {
            found = ((FieldDescription*)(0L));
        }
        return found;
    }
    
    /// <summary>
    /// Follows the same bounds rule as GetFieldDescriptionAt and makes the same calls, so the two
    /// return the same pointer for any index.
    /// </summary>
    internal static unsafe FieldDescription* FindFieldDescription(ACFieldDescriptionList* list, int index)
    {
        FieldDescription* found;
        if (((0 <= index) 
                    && (index < ((int)(aafg(*((long*)(list)))))))) {
            found = aafh(*((long*)(list)), ((ulong)(index)));
        }
        else
        {
            found = ((FieldDescription*)(0L));
        }
        return found;
    }
    
    /// <summary>
    /// Reinterprets the table pointer as its caption string, which makes the caption the table's
    /// first member, and hands it to aran with the new value.
    /// </summary>
    internal static unsafe void SetTableCaption(ACTableStructure* table, ATL.Handle* caption)
    {
        aran(((ATL.Handle*)(table)), caption);
    }
    
    /// <summary>
    /// Returns the table address reinterpreted as its caption handle. Writes through the result
    /// change the table's caption in place.
    /// </summary>
    internal static unsafe ATL.Handle* AsTableCaption(ACTableStructure* table)
    {
        return ((ATL.Handle*)(table));
    }
    
    /// <summary>
    /// Runs aaed on the object-type structure, then frees it only when bit 0 of flags is set. This
    /// is the same flags pattern DestroyStorage uses.
    /// </summary>
    internal static unsafe void* ReleaseObjectType(ObjectTypeBaseStructure* structure, uint flags)
    {
        aaed(structure);
        if ((flags & 1u) != 0u)
        {
            delete(structure);
        }
        return structure;
    }
    
    /// <summary>
    /// The type id is the first int of the structure.
    /// </summary>
    internal static unsafe int GetObjectTypeId(ObjectTypeBaseStructure* structure)
    {
        int id;
        id = *((int*)(structure));
        return id;
    }
    
    /// <summary>
    /// A null structure is skipped. Otherwise the structure is released and freed in one step
    /// through flag 1.
    /// </summary>
    internal static unsafe void DeleteObjectType(ObjectTypeBaseStructure* structure)
    {
        ObjectTypeBaseStructure* target;
        void* result;
        target = structure;
        if (target != null) {
            result = ReleaseObjectType(target, 1u);
        }
        else
        {
            result = ((void*)(0L));
        }
    }
    
    /// <summary>
    /// The element count is stored as a 16-bit value at the start of the header and widened here,
    /// so it never exceeds 65535.
    /// </summary>
    internal static unsafe uint GetSemanticArrayCount(SemanticArrayHeader* header)
    {
        uint count;
        count = *((ushort*)(header));
        return count;
    }
    
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsSemanticArrayEmpty(SemanticArrayHeader* header)
    {
        int flag;
        if ((GetSemanticArrayCount(header) == 0u)) {
            flag = 1;
        }
        else
        {
            flag = 0;
        }
        return (flag != 0);
    }
    
    /// <summary>
    /// Passes the buffer to aafy viewed as the eb type.
    /// </summary>
    internal static unsafe void ReleaseIteratorBuffer(NativeTypes.Block24Slot58* buffer)
    {
        aafy(((NativeTypes.eb*)(buffer)));
    }
    
    internal static unsafe NativeTypes.dw* PassThroughAllocator(NativeTypes.dw* allocator)
    {
        return allocator;
    }
    
    internal static unsafe NativeTypes.dr* PassThroughPointer(NativeTypes.dr* pointer)
    {
        return pointer;
    }
    
    [System.Runtime.CompilerServices.SpecialNameAttribute()]
    internal static unsafe NativeTypes.dr* AssignPointer(NativeTypes.dr* target, NativeTypes.dr* source)
    {
        return target;
    }
    
    /// <summary>
    /// Hands the pointer and its owning container to aagl on the iterator, then returns the same
    /// iterator so calls can be chained.
    /// </summary>
    internal static unsafe NativeTypes.NativeBlock60* InsertFieldDescription(NativeTypes.NativeBlock60* iterator, FieldDescription* _Ptr, NativeTypes._Container_base_aux* _Pvector)
    {
        aagl(((NativeTypes.dl*)(iterator)), _Ptr, _Pvector);
        return iterator;
    }
    
    /// <summary>
    /// Moves the iterator by _Off through aagm, then returns it for chaining.
    /// </summary>
    internal static unsafe NativeTypes.NativeBlock60* AdvanceFieldIterator(NativeTypes.NativeBlock60* iterator, long _Off)
    {
        aagm(((NativeTypes.dl*)(iterator)), _Off);
        return iterator;
    }
    
    /// <summary>
    /// Releases the block with delete. The allocator is not used here.
    /// </summary>
    internal static unsafe void DeallocateFieldDescription(NativeTypes.dr* allocator, FieldDescription* _Ptr, ulong count)
    {
        delete(_Ptr);
    }
    
    /// <summary>
    /// Asks aahk for room for _Count field descriptions, with 0 as the second argument. The
    /// elements are not constructed; ConstructFieldDescription does that one slot at a time.
    /// </summary>
    internal static unsafe FieldDescription* AllocateFieldDescriptions(NativeTypes.dr* allocator, ulong _Count)
    {
        return aahk(_Count, 0L);
    }
    
    /// <summary>
    /// Resets the iterator by walking the cast chain ec, LongValue45, iterator base, which ends in
    /// ClearIteratorBase zeroing the first word.
    /// </summary>
    internal static unsafe NativeTypes.ec* ResetEcIterator(NativeTypes.ec* iterator)
    {
        ResetEdIterator(((NativeTypes.LongValue45*)(iterator)));
        return iterator;
    }
    
    internal static unsafe NativeTypes.LongValue45* ResetEdIterator(NativeTypes.LongValue45* iterator)
    {
        ClearIteratorBase(((NativeTypes._Iterator_base_aux*)(iterator)));
        return iterator;
    }
    
    internal static unsafe NativeTypes.NativeBlock35* AdvanceAttsidIterator(NativeTypes.NativeBlock35* iterator, long _Off)
    {
        aags(((NativeTypes.ap*)(iterator)), _Off);
        return iterator;
    }
    
    /// <summary>
    /// Reports the largest field-description count the allocator will accept. The constant is
    /// positive, so the first branch is always taken. The clamp to 1 only matters for a zero limit.
    /// </summary>
    internal static unsafe ulong GetFieldDescriptionMaxSize(NativeTypes.dr* allocator)
    {
        ulong maxSize;
        ulong clamped;
        maxSize = 164703072086692425L;
        if ((0uL < maxSize)) {
            clamped = maxSize;
        }
        else
        {
            clamped = 1uL;
        }
        return clamped;
    }
    
    /// <summary>
    /// Returns the address of the slot at nIndex, as given by aahn, rather than its contents, so
    /// callers can read or replace the stored object-type pointer.
    /// </summary>
    internal static unsafe ObjectTypeBaseStructure** GetObjectTypeSlot(ObjectTypeTable* table, long nIndex)
    {
        return aahn(table, nIndex);
    }
    
    internal static unsafe NativeTypes.AllocatorRef* BindAllocator(NativeTypes.AllocatorRef* target, NativeTypes.dr* source)
    {
        return target;
    }
    
    /// <summary>
    /// Unwraps a field-description iterator into the raw element pointer it holds, by way of the
    /// checked variant.
    /// </summary>
    internal static unsafe FieldDescription* DereferenceFieldIterator(FieldDescription** _It)
    {
        NativeTypes._Unchanged_checked_iterator_base_type_tag tag;
        return DereferenceFieldIteratorChecked(_It, tag);
    }
    
    internal static unsafe NativeTypes.random_access_iterator_tag* FieldIteratorCategory(NativeTypes.random_access_iterator_tag* category, FieldDescription** first, FieldDescription** last)
    {
        return category;
    }
    
    internal static unsafe NativeTypes._Nonscalar_ptr_iterator_tag NonscalarPointerTag(FieldDescription** first, FieldDescription** last)
    {
        NativeTypes._Nonscalar_ptr_iterator_tag tag;
        return tag;
    }
    
    internal static unsafe NativeTypes._Undefined_move_tag UndefinedMoveTagAttsid(ATTSID** iterator)
    {
        NativeTypes._Undefined_move_tag tag;
        return tag;
    }
    
    internal static unsafe NativeTypes._Undefined_move_tag UndefinedMoveTagField(FieldDescription** iterator)
    {
        NativeTypes._Undefined_move_tag tag;
        return tag;
    }
    
    /// <summary>
    /// Copy-constructs *_Val into the raw slot _Ptr through aail. The allocator is not used.
    /// </summary>
    internal static unsafe void ConstructFieldDescription(NativeTypes.dr* allocator, FieldDescription* _Ptr, FieldDescription* _Val)
    {
        aail(_Ptr, _Val);
    }
    
    /// <summary>
    /// Destroys the element in place. This path never frees memory, because the storage belongs to
    /// the surrounding buffer and is freed as a whole by DeallocateFieldDescription.
    /// </summary>
    internal static unsafe void DestroyFieldDescription(NativeTypes.dr* allocator, FieldDescription* _Ptr)
    {
        DestroyFieldDescriptionElement(_Ptr);
    }
    
    internal static unsafe FieldDescription* DereferenceFieldIteratorChecked(FieldDescription** _It, NativeTypes._Unchanged_checked_iterator_base_type_tag tag)
    {
        return *_It;
    }
    
    /// <summary>
    /// Copies [_First, _Last) to _Dest through aaiv. Only the pointers and the allocator are passed
    /// on; the move tag and checked tag play no part.
    /// </summary>
    internal static unsafe ATTSID* CopyAttsidRange(ATTSID* _First, ATTSID* _Last, ATTSID* _Dest, NativeTypes.dw* _Al, NativeTypes._Undefined_move_tag moveTag, NativeTypes._Range_checked_iterator_tag checkedTag)
    {
        return aaiv(_First, _Last, _Dest, _Al);
    }
    
    /// <summary>
    /// Copies [_First, _Last) to _Dest through aaip. As with the ATTSID copy, the tags are not
    /// forwarded.
    /// </summary>
    internal static unsafe FieldDescription* CopyFieldDescriptionRange(FieldDescription* _First, FieldDescription* _Last, FieldDescription* _Dest, NativeTypes.dr* _Al, NativeTypes._Undefined_move_tag moveTag, NativeTypes._Range_checked_iterator_tag checkedTag)
    {
        return aaip(_First, _Last, _Dest, _Al);
    }
    
    /// <summary>
    /// Uses flag 0 so that aach runs but the element's memory is not freed. Freeing one slot inside
    /// a contiguous array would corrupt the array.
    /// </summary>
    internal static unsafe void DestroyFieldDescriptionElement(FieldDescription* _Ptr)
    {
        ReleaseFieldDescription(_Ptr, 0u);
    }
    
    /// <summary>
    /// Runs aach on the description, then frees it with delete only when bit 0 of flags is set. The
    /// same pointer is returned either way.
    /// </summary>
    internal static unsafe void* ReleaseFieldDescription(FieldDescription* description, uint flags)
    {
        aach(description);
        if ((flags & 1u) != 0u)
        {
            delete(description);
        }
        return description;
    }
    
    internal static unsafe void DumpObjectContents(CObject* obj, CDumpContext* dc)
    {
    }
    
    internal static unsafe void ResetObjectState(CObject* obj)
    {
    }
    
    internal static unsafe void ConstructAttsid(NativeTypes.dw* allocator, ATTSID* _Ptr, ATTSID* _Val)
    {
        aaiw(_Ptr, _Val);
    }
    
    /// <summary>
    /// Reads exactly nCount bytes into lpBuf. A short read, including end of archive, throws an
    /// archive exception instead of returning a partial count. Callers can therefore assume the
    /// whole buffer is filled whenever the method returns.
    /// </summary>
    internal static unsafe void ReadArchiveBytes(CArchive* archive, void* lpBuf, uint nCount)
    {
        uint bytesRead;
        bytesRead = ArchiveRead(archive, lpBuf, nCount);
        if ((bytesRead != nCount)) {
            AfxThrowArchiveException(3, ((sbyte*)(0L)));
        }
    }
    
    /// <summary>
    /// Maps a CRT error code to MFC exceptions. 0 and 80 return normally. 12 throws a memory
    /// exception. Any other value, including 22 and 34, throws an invalid-argument exception. The
    /// code is returned only when no exception was thrown.
    /// </summary>
    internal static int AfxCrtErrorCheck(int error)
    {
        switch (error)
        {
            case 0:
            case 80:
                break;
            case 12:
                AfxThrowMemoryException();
                break;
            case 22:
            case 34:
            default:
                AfxThrowInvalidArgException();
                break;
        }
        return error;
    }
    
    internal static unsafe void CopyMemorySafe(void* _S1, ulong _S1max, void* _S2, ulong _N)
    {
        // memcpy_s reports failure, for example when _N exceeds _S1max, through its return code,
        // and AfxCrtErrorCheck turns that code into an exception.
        AfxCrtErrorCheck(memcpy_s(_S1, _S1max, _S2, _N));
    }
    
    internal static unsafe void StoreObjectToArchive(CObject* obj, CArchive* ar)
    {
    }
    
    internal static unsafe void FinalizeObject(CObject* obj)
    {
    }
    
    internal static unsafe CObject* AsObjectBase(CObject* obj)
    {
        return obj;
    }
    
    internal static unsafe NativeTypes._Container_base_aux* GetContainerBase(NativeTypes._Aux_cont* container)
    {
        // The container's first word holds the pointer to its container-base proxy.
        return *((NativeTypes._Container_base_aux**)(container));
    }
    
    internal static unsafe ulong GetAttsidMaxSize(NativeTypes.dw* allocator)
    {
        ulong maxSize;
        ulong clamped;
        // Largest ATTSID count the allocator will accept. The constant is positive, so it is
        // returned unchanged.
        maxSize = 1152921504606846975L;
        if ((0uL < maxSize)) {
            clamped = maxSize;
        }
        else
        {
            clamped = 1uL;
        }
        return clamped;
    }
    
    internal static unsafe ATTSID* AllocateAttsids(NativeTypes.dw* allocator, ulong _Count)
    {
        // Requests uninitialized room for _Count ATTSID values from aajr. ConstructAttsid fills
        // the slots one at a time.
        return aajr(_Count, 0L);
    }
    
    internal static unsafe NativeTypes._Container_base_aux* PassThroughContainerBase(NativeTypes._Container_base_aux* container)
    {
        return container;
    }
    
    internal static unsafe NativeTypes.AllocatorRef* BindAttsidAllocator(NativeTypes.AllocatorRef* target, NativeTypes.dw* source)
    {
        return target;
    }
    
    /// <summary>
    /// Placement allocation: no memory is obtained, and the caller's address is returned as the
    /// location for the object.
    /// </summary>
    internal static unsafe void* AllocatePlaced(ulong size, void* _Where)
    {
        return _Where;
    }
    
    internal static unsafe NativeTypes._Aux_cont* AllocateAuxContainer(NativeTypes.AllocatorRef* allocator, ulong _Count)
    {
        // Requests room for _Count auxiliary containers from aajz.
        return aajz(_Count, 0L);
    }
    
    internal static unsafe void delete(void* pointer, void* place)
    {
    }
    
    /// <summary>
    /// Stores the proxy pointer in the container's first word, the same slot GetContainerBase
    /// reads.
    /// </summary>
    internal static unsafe NativeTypes._Aux_cont* SetContainerBase(NativeTypes._Aux_cont* container, NativeTypes._Container_base_aux* _Pcont)
    {
        *((NativeTypes._Container_base_aux**)(container)) = _Pcont;
        return container;
    }
    
    [System.Runtime.CompilerServices.SpecialNameAttribute()]
    internal static unsafe NativeTypes.dw* AssignAllocator(NativeTypes.dw* target, NativeTypes.dw* source)
    {
        return target;
    }
    
    /// <summary>
    /// Frees memory obtained from AllocateMemory. The two must be used as a pair.
    /// </summary>
    internal static unsafe void FreeMemory(void* p)
    {
        delete(p);
    }
    
    /// <summary>
    /// Allocates nSize raw bytes through the native new operator.
    /// </summary>
    internal static unsafe void* AllocateMemory(ulong nSize)
    {
        return @new(nSize);
    }
    
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsIteratorValid(NativeTypes._Iterator_base_aux* iterator)
    {
        int flag;
        if ((*((long*)(iterator)) != 0L)) {
            flag = 1;
        }
        else
        {
            flag = 0;
        }
        return (flag != 0);
    }
    
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsIteratorEqual(NativeTypes._Iterator_base_aux* iterator, NativeTypes._Iterator_base_aux* _Other)
    {
        int flag;
        if ((*((long*)(iterator)) == *((long*)(_Other)))) {
            flag = 1;
        }
        else
        {
            flag = 0;
        }
        return (flag != 0);
    }
    
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsIteratorNotEqual(NativeTypes.ap* iterator, NativeTypes.ap* _Right)
    {
        int flag;
        if ((!aakk(iterator, _Right))) {
            flag = 1;
        }
        else
        {
            flag = 0;
        }
        return (flag != 0);
    }
    
    internal static unsafe NativeTypes.random_access_iterator_tag* AttsidIteratorCategory(NativeTypes.random_access_iterator_tag* category, ATTSID** first, ATTSID** last)
    {
        return category;
    }
    
    internal static unsafe ATTSID* DereferenceAttsidIteratorChecked(ATTSID** _It, NativeTypes._Unchanged_checked_iterator_base_type_tag tag)
    {
        return *_It;
    }
    
    internal static unsafe ATTSID* DereferenceAttsidIterator(ATTSID** _It)
    {
        NativeTypes._Unchanged_checked_iterator_base_type_tag tag;
        return DereferenceAttsidIteratorChecked(_It, tag);
    }
    
    /// <summary>
    /// Zeroing the first word detaches the iterator from any container. IsIteratorValid then
    /// returns false.
    /// </summary>
    internal static unsafe NativeTypes._Iterator_base_aux* ClearIteratorBase(NativeTypes._Iterator_base_aux* iterator)
    {
        *((long*)(iterator)) = 0L;
        return iterator;
    }
    
    /// <summary>
    /// Reaches ClearIteratorBase through the LongValue20 view; ResetFfIterator adds one more level
    /// to this same chain.
    /// </summary>
    internal static unsafe NativeTypes.LongValue20* ResetFeIterator(NativeTypes.LongValue20* iterator)
    {
        ClearIteratorBase(((NativeTypes._Iterator_base_aux*)(iterator)));
        return iterator;
    }
    
    internal static unsafe NativeTypes.ff* ResetFfIterator(NativeTypes.ff* iterator)
    {
        ResetFeIterator(((NativeTypes.LongValue20*)(iterator)));
        return iterator;
    }
    
    /// <summary>
    /// Copies the container's first word into the iterator rather than storing the container's own
    /// address. Iterators on the same container therefore hold the same value, which is what
    /// IsIteratorEqual relies on.
    /// </summary>
    internal static unsafe void BindIteratorToContainer(NativeTypes._Iterator_base_aux* iterator, NativeTypes._Container_base_aux* _Pcont)
    {
        *((long*)(iterator)) = *((long*)(_Pcont));
    }
    
    /// <summary>
    /// Binds the iterator to _Ptr within the given vector through aakx, then returns it for
    /// chaining.
    /// </summary>
    internal static unsafe NativeTypes.NativeBlock35* EmplaceAttsid(NativeTypes.NativeBlock35* iterator, ATTSID* _Ptr, NativeTypes._Container_base_aux* _Pvector)
    {
        aakx(((NativeTypes.ap*)(iterator)), _Ptr, _Pvector);
        return iterator;
    }
    
    internal static unsafe void TidyContainerBase(NativeTypes._Container_base_aux* container)
    {
    }
    
    internal static unsafe void DeallocateAuxContainer(NativeTypes.AllocatorRef* allocator, NativeTypes._Aux_cont* _Ptr, ulong count)
    {
        delete(_Ptr);
    }
    
    internal static unsafe void DestroyFbContainer(NativeTypes.Block24Slot33* container)
    {
        aald(((NativeTypes.fa*)(container)));
    }
    
    internal static unsafe void DestroyAttsid(ATTSID* _Ptr)
    {
    }
    
    /// <summary>
    /// ATTSID teardown does nothing here, so destroying an element only needs the slot to be
    /// released later by DeallocateAttsid.
    /// </summary>
    internal static unsafe void DestroyAttsidElement(NativeTypes.dw* allocator, ATTSID* _Ptr)
    {
        DestroyAttsid(_Ptr);
    }
    
    internal static unsafe NativeTypes._Nonscalar_ptr_iterator_tag AttsidPointerTag(ATTSID** first, ATTSID** last)
    {
        NativeTypes._Nonscalar_ptr_iterator_tag tag;
        return tag;
    }
    
    internal static unsafe void DeallocateAttsid(NativeTypes.dw* allocator, ATTSID* _Ptr, ulong count)
    {
        delete(_Ptr);
    }
    
    internal static unsafe sbyte* _tcsncpy(sbyte* _Dst, sbyte* _Source, ulong _Count)
    {
        // Forwards to _mbsnbcpy, with _Count passed as the byte count.
        return ((sbyte*)(_mbsnbcpy(((byte*)(_Dst)), ((byte*)(_Source)), _Count)));
    }
    
    /// <summary>
    /// The scale factor is the first double of the presentation structure.
    /// </summary>
    internal static unsafe double GetPresentationScale(ACDCPresentation* presentation)
    {
        double scale;
        scale = *((double*)(presentation));
        return scale;
    }
    
    /// <summary>
    /// Clears the stored count pointer without releasing it. Calling this on a live count loses the
    /// reference, so ReleaseSharedCount has to come first.
    /// </summary>
    internal static unsafe boost.detail.shared_count* ResetSharedCount(boost.detail.shared_count* count)
    {
        *((long*)(count)) = 0L;
        return count;
    }
    
    internal static int RoundToInt(double x)
    {
        // Rounds to the nearest integer, with exact halves going downward. 2.6 gives ceil(2.1) =
        // 3, 2.5 gives ceil(2.0) = 2, and -2.5 gives ceil(-3.0) = -3.
        return ((int)(Math.Ceiling((x - 0.5))));
    }
    
    /// <summary>
    /// A zero pointer means no count is attached, and no release call is made. Otherwise the stored
    /// value goes to aamp. The field itself is not cleared here.
    /// </summary>
    internal static unsafe void ReleaseSharedCount(boost.detail.shared_count* count)
    {
        if ((*((long*)(count)) != 0L)) {
            aamp(*((long*)(count)));
        }
    }
    
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool CopyFileByName(char* existingName, char* newName)
    {
        int flag;
        // The third argument, 0, lets CopyFileW overwrite an existing destination file.
        if ((CopyFileW(existingName, newName, 0) == 1)) {
            flag = 1;
        }
        else
        {
            flag = 0;
        }
        return (flag != 0);
    }
    
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool MoveFileByName(char* oldName, char* newName)
    {
        int flag;
        // Success is reported only when MoveFileExW returns exactly 1. The 11u argument is passed
        // to MoveFileExW unchanged.
        if ((MoveFileExW(oldName, newName, 11u) == 1)) {
            flag = 1;
        }
        else
        {
            flag = 0;
        }
        return (flag != 0);
    }
    
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool DeleteFileByName(char* fileName)
    {
        int flag;
        if ((DeleteFileW(fileName) == 1)) {
            flag = 1;
        }
        else
        {
            flag = 0;
        }
        return (flag != 0);
    }
    
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool FileExists(char* fileName)
    {
        int flag;
        // GetFileAttributesW returns all ones on any failure. An unreadable path, such as one
        // denied by permissions, is therefore reported as missing in the same way as an absent
        // one.
        if ((GetFileAttributesW(fileName) != uint.MaxValue)) {
            flag = 1;
        }
        else
        {
            flag = 0;
        }
        return (flag != 0);
    }
    
    /// <summary>
    /// Finishes the exception through the shared CObject teardown, FinalizeObject.
    /// </summary>
    internal static unsafe void DeleteException(CException* exception)
    {
        FinalizeObject(((CObject*)(exception)));
    }
    
    internal static unsafe void FreeBuffer(void* buffer)
    {
        free(buffer);
    }
    
    internal static unsafe void WriteStyleToFile(ACStyle* style, CFile* f)
    {
    }
    
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool GetStyleSize(ACStyle* style, int* width, int* height)
    {
        bool result;
        *width = 100;
        *height = 100;
        result = false;
        return result;
    }
    
    internal static unsafe void DrawStyle(ACStyle* style, CDC* dc)
    {
    }
    
    internal static unsafe NativeTypes.NativeBlock30* AdvanceStyleIterator(NativeTypes.NativeBlock30* iterator, long _Off)
    {
        aatm(((NativeTypes.al*)(iterator)), _Off);
        return iterator;
    }
    
    /// <summary>
    /// Fills _Count slots starting at _First with *_Val through aatx. The scalar tag and checked
    /// tag are not passed on.
    /// </summary>
    internal static unsafe void FillStyleRange(ACStyle** _First, ulong _Count, ACStyle** _Val, NativeTypes.gm* allocator, NativeTypes._Scalar_ptr_iterator_tag scalarTag, NativeTypes._Range_checked_iterator_tag checkedTag)
    {
        aatx(_First, _Count, _Val);
    }
    
    internal static unsafe NativeTypes._Undefined_move_tag UndefinedMoveTagStyle(ACStyle*** iterator)
    {
        NativeTypes._Undefined_move_tag tag;
        return tag;
    }
    
    /// <summary>
    /// Copies the style pointers in [_First, _Last) to _Dest through aaud. Only pointer values are
    /// copied; the styles they refer to are not.
    /// </summary>
    internal static unsafe ACStyle** CopyStyleRange(ACStyle** _First, ACStyle** _Last, ACStyle** _Dest, NativeTypes.gm* _Al, NativeTypes._Undefined_move_tag moveTag, NativeTypes._Range_checked_iterator_tag checkedTag)
    {
        return aaud(_First, _Last, _Dest, _Al);
    }
    
    internal static unsafe NativeTypes.random_access_iterator_tag* StyleIteratorCategory(NativeTypes.random_access_iterator_tag* category, ACStyle*** iterator)
    {
        return category;
    }
    
    internal static unsafe ACStyle** AllocateStyles(NativeTypes.gm* allocator, ulong _Count)
    {
        return aaue(_Count, 0L);
    }
    
    internal static unsafe ulong GetStyleMaxSize(NativeTypes.gm* allocator)
    {
        ulong maxSize;
        ulong clamped;
        // Largest style-pointer count the allocator will accept. The constant is positive, so it
        // is returned unchanged.
        maxSize = 2305843009213693951L;
        if ((0uL < maxSize)) {
            clamped = maxSize;
        }
        else
        {
            clamped = 1uL;
        }
        return clamped;
    }
    
    /// <summary>
    /// Trench profiles, tunnel profiles and symbols are released through their brush base. Every
    /// brush, like every pen, ends in aanx on the ACStyle view.
    /// </summary>
    internal static unsafe void ReleaseTrenchProfile(ACTrenchProfile* profile)
    {
        ReleaseBrush(((ACBrush*)(profile)));
    }
    
    /// <summary>
    /// Single-precision wrapper around sinf; cos below does the same with cosf.
    /// </summary>
    internal static float sin(float _X)
    {
        return sinf(_X);
    }
    
    internal static float cos(float _X)
    {
        return cosf(_X);
    }
    
    internal static unsafe void ReleaseTunnelProfile(ACTunnelProfile* profile)
    {
        ReleaseBrush(((ACBrush*)(profile)));
    }
    
    internal static unsafe void ReleaseSymbol(ACSymbolB* symbol)
    {
        ReleaseBrush(((ACBrush*)(symbol)));
    }
    
    internal static unsafe int AttachFont(CFont* font, tagLOGFONTA* lpLogFont)
    {
        int result;
        // The font is created from lpLogFont and its handle is passed to GdiObjectSelect on the
        // CGdiObject base. GdiObjectSelect's result is returned unchanged.
        result = GdiObjectSelect(((CGdiObject*)(font)), CreateFontIndirectA(lpLogFont));
        return result;
    }
    
    /// <summary>
    /// Creates a hatch brush with pattern nIndex and color crColor, then attaches it through
    /// GdiObjectSelect on the CGdiObject base.
    /// </summary>
    internal static unsafe int AttachHatchBrush(CBrush* brush, int nIndex, uint crColor)
    {
        return GdiObjectSelect(((CGdiObject*)(brush)), CreateHatchBrush(nIndex, crColor));
    }
    
    internal static unsafe int AttachSolidBrush(CBrush* brush, uint crColor)
    {
        return GdiObjectSelect(((CGdiObject*)(brush)), CreateSolidBrush(crColor));
    }
    
    /// <summary>
    /// Runs the shared style teardown without freeing memory. Only ReleaseStyle with bit 0 set also
    /// deletes the object.
    /// </summary>
    internal static unsafe void ReleaseBrush(ACBrush* brush)
    {
        aanx(((ACStyle*)(brush)));
    }
    
    /// <summary>
    /// Creates a pen from style, width and color, then attaches it through GdiObjectSelect.
    /// </summary>
    internal static unsafe int AttachPen(CPen* pen, int nPenStyle, int nWidth, uint crColor)
    {
        return GdiObjectSelect(((CGdiObject*)(pen)), CreatePen(nPenStyle, nWidth, crColor));
    }
    
    internal static unsafe void ReleasePen(ACPen* pen)
    {
        aanx(((ACStyle*)(pen)));
    }
    
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsAlIteratorNotEqual(NativeTypes.al* iterator, NativeTypes.al* _Right)
    {
        int flag;
        if ((!aavc(iterator, _Right))) {
            flag = 1;
        }
        else
        {
            flag = 0;
        }
        return (flag != 0);
    }
    
    internal static unsafe NativeTypes.random_access_iterator_tag* StyleIteratorCategoryRange(NativeTypes.random_access_iterator_tag* category, ACStyle*** first, ACStyle*** last)
    {
        return category;
    }
    
    internal static unsafe ACStyle** DereferenceStyleIteratorChecked(ACStyle*** _It, NativeTypes._Unchanged_checked_iterator_base_type_tag tag)
    {
        return *_It;
    }
    
    internal static unsafe ACStyle** DereferenceStyleIterator(ACStyle*** _It)
    {
        NativeTypes._Unchanged_checked_iterator_base_type_tag tag;
        return DereferenceStyleIteratorChecked(_It, tag);
    }
    
    internal static unsafe NativeTypes.LongValue15* ResetGtIterator(NativeTypes.LongValue15* iterator)
    {
        ClearIteratorBase(((NativeTypes._Iterator_base_aux*)(iterator)));
        return iterator;
    }
    
    internal static unsafe NativeTypes.gu* ResetGuIterator(NativeTypes.gu* iterator)
    {
        ResetGtIterator(((NativeTypes.LongValue15*)(iterator)));
        return iterator;
    }
    
    internal static unsafe NativeTypes.NativeBlock30* EmplaceStyle(NativeTypes.NativeBlock30* iterator, ACStyle** _Ptr, NativeTypes._Container_base_aux* _Pvector)
    {
        aavl(((NativeTypes.al*)(iterator)), _Ptr, _Pvector);
        return iterator;
    }
    
    /// <summary>
    /// Runs aanx on the style, then deletes it only when bit 0 of flags is set. ReleaseBrush and
    /// ReleasePen use the same call without deleting.
    /// </summary>
    internal static unsafe void* ReleaseStyle(ACStyle* style, uint flags)
    {
        aanx(style);
        if ((flags & 1u) != 0u)
        {
            delete(style);
        }
        return style;
    }
    
    internal static unsafe void DestroyGwContainer(NativeTypes.Block24Slot28* container)
    {
        aavr(((NativeTypes.gv*)(container)));
    }
    
    /// <summary>
    /// Style elements are plain pointers, so destroying a range does nothing. The styles pointed to
    /// are not released.
    /// </summary>
    internal static unsafe void DestroyStyleRange(ACStyle** _First, ACStyle** _Last, NativeTypes.gm* _Al, NativeTypes._Scalar_ptr_iterator_tag scalarTag)
    {
    }
    
    internal static unsafe NativeTypes._Scalar_ptr_iterator_tag StylePointerTag(ACStyle*** first, ACStyle*** last)
    {
        NativeTypes._Scalar_ptr_iterator_tag tag;
        return tag;
    }
    
    internal static unsafe void DeallocateStyles(NativeTypes.gm* allocator, ACStyle** _Ptr, ulong count)
    {
        delete(_Ptr);
    }
    
    internal static unsafe long GetCurrentTime(long* _Time)
    {
        // Forwards to _time64, which returns the current time and also stores it through _Time
        // when that pointer is non-null.
        return _time64(_Time);
    }
    
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsAutoAnyEmpty(boost.foreach_detail_.auto_any_base* value)
    {
        return false;
    }
    
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool ClearBoolFlag(bool* flag)
    {
        *((sbyte*)(flag)) = 0;
        return false;
    }
    
    internal static unsafe int GetAttributeTypeId(AttributeDescription* attribute)
    {
        int id;
        id = *((int*)(attribute));
        return id;
    }
    
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsAttributeNotEqual(AttributeDescription* attribute, AttributeDescription* attr)
    {
        int flag;
        if ((!aawr(attribute, attr))) {
            flag = 1;
        }
        else
        {
            flag = 0;
        }
        return (flag != 0);
    }
    
    internal static unsafe void ClearAttributeList(AttributeDescriptionList* list)
    {
        aaxm(((NativeTypes.hb*)(list)));
    }
    
    /// <summary>
    /// aaxo reports the size as ulong, and the result here is narrowed to uint. Counts above
    /// uint.MaxValue wrap.
    /// </summary>
    internal static unsafe uint GetAttributeCount(AttributeDescriptionList* list)
    {
        ulong size;
        size = aaxo(((NativeTypes.hb*)(list)));
        return ((uint)(size));
    }
    
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsAttributeListEmpty(AttributeDescriptionList* list)
    {
        // Emptiness is tested on the full ulong size instead of the narrowed count, so it does not
        // depend on that truncation.
        return IsStdAttributeListEmpty(((NativeTypes.hb*)(list)));
    }
    
    /// <summary>
    /// Lists are equal when their counts match and every pair at the same position compares equal.
    /// Two empty lists are equal. With counts 3 and 3 and a difference at position 1, the loop
    /// stops after two comparisons and returns false. Differing counts return false without any
    /// element comparison.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool AreAttributeListsEqual(AttributeDescriptionList* list, AttributeDescriptionList* adl)
    {
        uint index;
        bool result;
        uint count;
        count = GetAttributeCount(list);
        if ((count != GetAttributeCount(adl))) {
            result = false;
        }
        else
        {
            result = true;
            for (index = 0u; index < count; index++)
            {
                // Elements are fetched through aaxq, the same accessor as PeekAttributeAt, not
                // through auwl as GetAttributeAt uses.
                if (IsAttributeNotEqual(aaxq(((NativeTypes.hb*)(list)), ((ulong)(index))), aaxq(((NativeTypes.hb*)(adl)), ((ulong)(index)))))
                {
                    result = false;
                    break;
                }
            }
        }
        return result;
    }
    
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool AreAttributeListsNotEqual(AttributeDescriptionList* list, AttributeDescriptionList* adl)
    {
        int flag;
        if ((!AreAttributeListsEqual(list, adl))) {
            flag = 1;
        }
        else
        {
            flag = 0;
        }
        return (flag != 0);
    }
    
    internal static unsafe void DisposeAttributeList(AttributeDescriptionList* list)
    {
        aaxs(((NativeTypes.hb*)(list)));
    }
    
    internal static unsafe void AddAttribute(AttributeDescriptionList* list, AttributeDescription* attr)
    {
        aaxr(((NativeTypes.hb*)(list)), attr);
    }
    
    /// <summary>
    /// Fetches element n through auwl. PeekAttributeAt reaches the same position through aaxq
    /// instead.
    /// </summary>
    internal static unsafe AttributeDescription* GetAttributeAt(AttributeDescriptionList* list, uint n)
    {
        return auwl(((NativeTypes.hb*)(list)), ((ulong)(n)));
    }
    
    internal static unsafe AttributeDescription* PeekAttributeAt(AttributeDescriptionList* list, uint n)
    {
        return aaxq(((NativeTypes.hb*)(list)), ((ulong)(n)));
    }
    
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool AreStringsEqual(ATL.Handle* str1, ATL.Handle* str2)
    {
        int flag;
        // str2 is turned into a value by arbj on its AtlStringCounter view and compared with str1
        // by arbi. Only a result of 0 counts as equal.
        if ((arbi(str1, arbj(((ATL.AtlStringCounter*)(str2)))) == 0)) {
            flag = 1;
        }
        else
        {
            flag = 0;
        }
        return (flag != 0);
    }
    
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsStdAttributeListEmpty(NativeTypes.hb* list)
    {
        int flag;
        if ((aaxo(list) == 0uL)) {
            flag = 1;
        }
        else
        {
            flag = 0;
        }
        return (flag != 0);
    }
    
    /// <summary>
    /// Reinterprets the foreach container as an attribute list.
    /// </summary>
    internal static unsafe NativeTypes.hb* AsAttributeList(boost.foreach_detail_.hc* container)
    {
        return ((NativeTypes.hb*)(container));
    }
    
    internal static unsafe void DestroyHgContainer(NativeTypes.Block24Slot36* container)
    {
        aaye(((NativeTypes.hi*)(container)));
    }
    
    internal static unsafe NativeTypes.hd* PassThroughAttributeAllocator(NativeTypes.hd* allocator)
    {
        return allocator;
    }
    
    [System.Runtime.CompilerServices.SpecialNameAttribute()]
    internal static unsafe NativeTypes.hd* AssignAttributeAllocator(NativeTypes.hd* target, NativeTypes.hd* source)
    {
        return target;
    }
    
    /// <summary>
    /// Releases the block with delete.
    /// </summary>
    internal static unsafe void DeallocateAttribute(NativeTypes.hd* allocator, AttributeDescription* _Ptr, ulong count)
    {
        delete(_Ptr);
    }
}
