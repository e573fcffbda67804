/*
 * Provides pointer-level helpers for container handles kept as raw memory, stream-record handlers
 * that pass each decoded record to an importer context, and GCHandle slots that let native memory
 * reach managed objects. Most container helpers treat the first 8 bytes of a handle as a node or
 * entry address. They set it, clear it to 0, compare it, advance it by 8, or add 24 to reach a
 * stored value. Most record handlers call qjf on the toolkit first, then pass the record to the
 * context from nlw, and return the read status unchanged. Handle slots are created by an Alloc
 * helper, read or retargeted through Get/Set, and released by Free.
 */
using Autodesk.Catalyst.Components.Core.Math;
using System;
using System.Diagnostics;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Security;

internal partial class Module1
{
  /// <summary>
  /// Two handles are equal when their first 8 bytes, read as one 64-bit value, match; nothing else
  /// is compared. SetNodePointer stores only the node, so handles from different lists that hold
  /// the same node address compare as equal.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool IsNotEqual(std.IteratorHandle* self, std.IteratorHandle* right)
  {
    return *(long*) self != *(long*) right;
  }

  /// <summary>
  /// Uses the same 64-bit comparison; IsEqual on std.bcf returns the exact negation.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool IsNotEqual(std.bcf* self, std.bcf* right)
  {
    return *(long*) self != *(long*) right;
  }

  /// <summary>
  /// The value is handed to nqe as std.bdc, and its memory is not freed here; DeleteValue adds the
  /// optional free.
  /// </summary>
  internal static unsafe void DestroyValue(std.bdb* self)
  {
    nqe((std.bdc*) self);
  }

  /// <summary>
  /// Only str2's stored pointer is checked: when it is null, kvu is called with a fixed code before
  /// any comparison. A null pointer inside str1 goes straight to nkq. The strings count as equal
  /// only when nkq returns 0.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool CompareStrings(ATL.om* str1, ATL.om* str2)
  {
    char* value = *(char**) str2;
    if (value == null)
      kvu(-2147467259);
    return nkq(*(char**) str1, value) == 0;
  }

  /// <summary>
  /// The 64-bit value that nro returns for _Keyval is written into the first 8 bytes of result, and
  /// the same result pointer is returned so the call can be chained.
  /// </summary>
  internal static unsafe std.bcl* AssignFromKey(
    std.bck* self,
    std.bcl* result,
    ATL.om* _Keyval)
  {
    *(long*) result = (long) nro(self, _Keyval);
    return result;
  }

  /// <summary>
  /// Identity helpers like this return their argument untouched and change no memory.
  /// </summary>
  internal static unsafe std.QueueEntry* Self(std.QueueEntry* self)
  {
    return self;
  }

  /// <summary>
  /// Follows the same pattern as AssignFromKey, but nsa supplies the value.
  /// </summary>
  internal static unsafe std.ContainerHandle* AssignFromKeyIter(
    std.bcy* self,
    std.ContainerHandle* result,
    ATL.om* _Keyval)
  {
    *(long*) result = (long) nsa(self, _Keyval);
    return result;
  }

  internal static unsafe std.FieldDesc* SelfAlloc(std.FieldDesc* self)
  {
    return self;
  }

  /// <summary>
  /// Only _Pnode is stored, in the first 8 bytes. _Plist is never read, so the handle keeps no link
  /// back to its list.
  /// </summary>
  internal static unsafe std.ContainerHandle* SetNodePointer(
    std.ContainerHandle* self,
    std.bdn._Node* _Pnode,
    std.bdo* _Plist)
  {
    *(std.bdn._Node**) self = _Pnode;
    return self;
  }

  /// <summary>
  /// Reads the node address from the first 8 bytes and adds 24 to reach the stored value. For
  /// example, a handle that holds node 0x1000 yields 0x1018. A cleared handle (0) yields 0x18,
  /// which must not be dereferenced.
  /// </summary>
  internal static unsafe std.ContainerIterator* GetHeadPointer(std.ContainerHandle* self)
  {
    return (std.ContainerIterator*) (*(long*) self + 24L);
  }

  /// <summary>
  /// ntm receives the same address reinterpreted as std.bdp, and the handle pointer is returned
  /// unchanged. ResetHead2 on this type calls nvy instead.
  /// </summary>
  internal static unsafe std.ContainerHandle* ResetHead(std.ContainerHandle* self)
  {
    ntm((std.bdp*) self);
    return self;
  }

  /// <summary>
  /// Returns the node address kept in the first 8 bytes, or null after ClearNodePointer.
  /// </summary>
  internal static unsafe std.bdn._Node* GetNode(std.bdp* self)
  {
    return *(std.bdn._Node**) self;
  }

  internal static unsafe std.bcl* SetNodePointer(
    std.bcl* self,
    std.bdi._Node* _Pnode,
    std.bdh* _Plist)
  {
    *(std.bdi._Node**) self = _Pnode;
    return self;
  }

  /// <summary>
  /// Adds the same 24-byte offset as the other GetHeadPointer overloads, but types the result as
  /// std.bdb.
  /// </summary>
  internal static unsafe std.bdb* GetHeadPointer(std.bcl* self)
  {
    return (std.bdb*) (*(long*) self + 24L);
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool IsEqual(std.bcf* self, std.bcf* right)
  {
    return *(long*) self == *(long*) right;
  }

  internal static unsafe std.bdi._Node* GetNode(std.bdq* self)
  {
    return *(std.bdi._Node**) self;
  }

  /// <summary>
  /// nsl builds the pair in place at self from both values, and self is returned for chaining.
  /// </summary>
  internal static unsafe std.bdb* ConstructPair(
    std.bdb* self,
    ATL.om* _Val1,
    ATL.om* _Val2)
  {
    nsl((std.bdc*) self, _Val1, _Val2);
    return self;
  }

  /// <summary>
  /// The body is empty, so the call leaves the memory at self as it is.
  /// </summary>
  internal static unsafe void NoOpDestroy(std.bdv* self)
  {
  }

  internal static unsafe void NoOpDestroy(std.bdw* self)
  {
  }

  /// <summary>
  /// Returns self without copying anything from other.
  /// </summary>
  internal static unsafe std.QueueEntry* Assign(std.QueueEntry* self, std.QueueEntry* other)
  {
    return self;
  }

  internal static unsafe void DeallocateNode(
    std.bdx* self,
    std.bdi._Node* _Ptr,
    ulong count)
  {
    @delete((void*) _Ptr);
  }

  internal static unsafe std.BitSet* SelfAlloc(std.BitSet* self)
  {
    return self;
  }

  internal static unsafe std.BitSet* Assign(std.BitSet* self, std.BitSet* other)
  {
    return self;
  }

  internal static unsafe void DeallocateEntries(
    std.BitSet* self,
    SegmentEntry** _Ptr,
    ulong count)
  {
    @delete((void*) _Ptr);
  }

  internal static unsafe void DeallocateEntryPointers(
    std.bdy* self,
    SegmentEntry*** _Ptr,
    ulong count)
  {
    @delete((void*) _Ptr);
  }

  /// <summary>
  /// Reinterprets the node address as a pointer to its first field; no memory is read.
  /// </summary>
  internal static unsafe std.bdn._Node** CastToNodePointer(std.bdn._Node* _Pnode)
  {
    return (std.bdn._Node**) _Pnode;
  }

  internal static unsafe std.FieldDesc* Assign(std.FieldDesc* self, std.FieldDesc* other)
  {
    return self;
  }

  internal static unsafe void DeallocateNode(
    std.bdz* self,
    std.bdn._Node* _Ptr,
    ulong count)
  {
    @delete((void*) _Ptr);
  }

  internal static unsafe std.IteratorHandle* SetNodePointer(
    std.IteratorHandle* self,
    std.bdn._Node* _Pnode,
    std.bdo* _Plist)
  {
    *(std.bdn._Node**) self = _Pnode;
    return self;
  }

  internal static unsafe std.ContainerIterator* GetHeadPointer(std.IteratorHandle* self)
  {
    return (std.ContainerIterator*) (*(long*) self + 24L);
  }

  internal static unsafe std.IteratorHandle* ResetHead(std.IteratorHandle* self)
  {
    ntm((std.bdp*) self);
    return self;
  }

  internal static unsafe std.bcf* SetNodePointer(
    std.bcf* self,
    std.bdi._Node* _Pnode,
    std.bdh* _Plist)
  {
    *(std.bdi._Node**) self = _Pnode;
    return self;
  }

  internal static unsafe std.bdb* GetHeadPointer(std.bcf* self)
  {
    return (std.bdb*) (*(long*) self + 24L);
  }

  internal static unsafe SegmentEntry** GetEntryPointer(std.bdv* self)
  {
    return ntq((std.bdw*) self);
  }

  /// <summary>
  /// Performs the same reinterpretation for std.bdi nodes.
  /// </summary>
  internal static unsafe std.bdi._Node** CastToNodePointer2(std.bdi._Node* _Pnode)
  {
    return (std.bdi._Node**) _Pnode;
  }

  /// <summary>
  /// Returns self without reading _Parg or _Al and without setting any field.
  /// </summary>
  internal static unsafe std.bdi* ConstructFromArg(
    std.bdi* self,
    std.avf* _Parg,
    std.QueueEntry* _Al)
  {
    return self;
  }

  /// <summary>
  /// Returns a fixed limit, 2305843009213693951 (2^61 − 1), that depends neither on self nor on the
  /// contents.
  /// </summary>
  internal static unsafe ulong MaxSize(std.ContainerBase* self)
  {
    return 2305843009213693951UL;
  }

  internal static unsafe std.bdn* ConstructFromArg(
    std.bdn* self,
    std.avf* _Parg,
    std.FieldDesc* _Al)
  {
    return self;
  }

  internal static unsafe std.bdp* SetNodePointer(
    std.bdp* self,
    std.bdn._Node* _Pnode,
    std.bdo* _Plist)
  {
    *(std.bdn._Node**) self = _Pnode;
    return self;
  }

  internal static unsafe std.bdq* SetNodePointer(
    std.bdq* self,
    std.bdi._Node* _Pnode,
    std.bdh* _Plist)
  {
    *(std.bdi._Node**) self = _Pnode;
    return self;
  }

  internal static unsafe std.bea* Self(std.bea* self, std.avf _Parg)
  {
    return self;
  }

  /// <summary>
  /// Returns the same fixed 2^61 − 1 limit, independent of self.
  /// </summary>
  internal static unsafe ulong MaxSize(std.BitSet* self)
  {
    return 2305843009213693951UL;
  }

  internal static unsafe std.beb* Self(std.beb* self, std.avf _Parg)
  {
    return self;
  }

  /// <summary>
  /// Calls nuh, whereas ResetHead2 for std.bcf calls nwa.
  /// </summary>
  internal static unsafe std.bcf* ResetHead(std.bcf* self)
  {
    nuh((std.bdq*) self);
    return self;
  }

  /// <summary>
  /// A null source leaves self unchanged; otherwise only the first 8 bytes of _Pdeque are copied
  /// into self.
  /// </summary>
  internal static unsafe void CopyFrom(std.bdw* self, std.ContainerBase* _Pdeque)
  {
    if (_Pdeque == null)
      return;
    *(long*) self = *(long*) _Pdeque;
  }

  /// <summary>
  /// nwi first produces a value from self, viewed as std.bdh, and _Val. nvi then inserts that value
  /// at _Where and writes the resulting iterator into result, which is returned.
  /// </summary>
  internal static unsafe std.bcl* InsertValue(
    std.bck* self,
    std.bcl* result,
    std.bcf _Where,
    std.bdb* _Val)
  {
    nvi(self, result, _Where, nwi((std.bdh*) self, _Val));
    return result;
  }

  /// <summary>
  /// Follows the same two-step order as InsertValue, with nwk producing the value and nvn inserting
  /// it.
  /// </summary>
  internal static unsafe std.ContainerHandle* InsertValueIter(
    std.bcy* self,
    std.ContainerHandle* result,
    std.IteratorHandle _Where,
    std.ContainerIterator* _Val)
  {
    nvn(self, result, _Where, nwk((std.bdo*) self, _Val));
    return result;
  }

  /// <summary>
  /// Reinterprets the value as an ATL.om pointer without copying, so both views refer to the same
  /// bytes.
  /// </summary>
  internal static unsafe ATL.om* AsAtlString(std.bdb* _Val)
  {
    return (ATL.om*) _Val;
  }

  internal static unsafe void CopyEntry(
    std.BitSet* _Alval,
    SegmentEntry** _Pdest,
    SegmentEntry** _Src)
  {
    bool constructed = false;
    try
    {
      if (_Pdest != null)
        *_Pdest = *_Src;
      constructed = true;
    }
    finally
    {
      if (!constructed)
        @delete((void*) _Pdest, (void*) _Pdest);
    }
  }

  internal static unsafe void NoOpDestroy(std.BitSet* _Alval, SegmentEntry** _Pdest)
  {
  }

  internal static unsafe void NoOpDestroy(
    std.bdy* _Alval,
    SegmentEntry*** _Pdest)
  {
  }

  internal static unsafe std.bab* Self(std.bab* self, std.BitSet* other)
  {
    return self;
  }

  internal static unsafe ATL.om* AsAtlString(std.ContainerIterator* _Val)
  {
    return (ATL.om*) _Val;
  }

  internal static unsafe SegmentEntry** Self(SegmentEntry** _Arg)
  {
    return _Arg;
  }

  internal static unsafe ATL.om* Self(ATL.om* _Arg)
  {
    return _Arg;
  }

  /// <summary>
  /// The range from _First to _Last is not visited, and its entries are left as they are.
  /// </summary>
  internal static unsafe void DestroyRange(
    SegmentEntry*** _First,
    SegmentEntry*** _Last,
    std.bdy* _Al)
  {
  }

  internal static unsafe std.bdy* Self(std.bdy* self, std.BitSet* other)
  {
    return self;
  }

  internal static unsafe std.bdb* Self(std.bdb* _Val)
  {
    return _Val;
  }

  internal static unsafe void DestroyValue(std.QueueEntry* _Alval, std.bdb* _Pdest)
  {
    nqe((std.bdc*) _Pdest);
  }

  internal static unsafe std.bdx* Self(std.bdx* self, std.QueueEntry* other)
  {
    return self;
  }

  internal static unsafe std.ContainerIterator* Self(std.ContainerIterator* _Val)
  {
    return _Val;
  }

  internal static unsafe void DestroyValue(std.FieldDesc* _Alval, std.ContainerIterator* _Pdest)
  {
    nqd(_Pdest);
  }

  internal static unsafe std.bdz* Self(std.bdz* self, std.FieldDesc* other)
  {
    return self;
  }

  internal static unsafe void DestroyValue2(std.QueueEntry* self, std.bdb* _Ptr)
  {
    nqe((std.bdc*) _Ptr);
  }

  internal static unsafe void CopyEntry2(
    std.BitSet* self,
    SegmentEntry** _Ptr,
    SegmentEntry** _Val)
  {
    bool constructed = false;
    try
    {
      if (_Ptr != null)
        *_Ptr = *_Val;
      constructed = true;
    }
    finally
    {
      if (!constructed)
        @delete((void*) _Ptr, (void*) _Ptr);
    }
  }

  internal static unsafe void NoOpDestroy2(std.BitSet* self, SegmentEntry** _Ptr)
  {
  }

  internal static unsafe void NoOpDestroy2(std.bdy* self, SegmentEntry*** _Ptr)
  {
  }

  internal static unsafe void DestroyValue2(std.FieldDesc* self, std.ContainerIterator* _Ptr)
  {
    nqd(_Ptr);
  }

  /// <summary>
  /// Writes 0 into the stored node address, so GetNode then returns null and GetHeadPointer yields
  /// 0x18.
  /// </summary>
  internal static unsafe std.IteratorHandle* ClearNodePointer(std.IteratorHandle* self)
  {
    *(long*) self = 0L;
    return self;
  }

  internal static unsafe std.IteratorHandle* ResetHead2(std.IteratorHandle* self)
  {
    nvy((std.bdp*) self);
    return self;
  }

  internal static unsafe std.bcf* ClearNodePointer(std.bcf* self)
  {
    *(long*) self = 0L;
    return self;
  }

  internal static unsafe std.bcf* ResetHead2(std.bcf* self)
  {
    nwa((std.bdq*) self);
    return self;
  }

  /// <summary>
  /// Returns a fixed limit of 1152921504606846975 (2^60 − 1), which is half of the
  /// std.ContainerBase limit rounded down.
  /// </summary>
  internal static unsafe ulong MaxSize(std.bck* self)
  {
    return 1152921504606846975UL;
  }

  internal static unsafe ulong MaxSize(std.bcy* self)
  {
    return 1152921504606846975UL;
  }

  internal static unsafe std.ContainerHandle* ResetHead2(std.ContainerHandle* self)
  {
    nvy((std.bdp*) self);
    return self;
  }

  internal static unsafe std.bdp* ClearNodePointer(std.bdp* self)
  {
    *(long*) self = 0L;
    return self;
  }

  internal static unsafe std.bcl* ResetHead(std.bcl* self)
  {
    nwa((std.bdq*) self);
    return self;
  }

  internal static unsafe std.bdq* ClearNodePointer(std.bdq* self)
  {
    *(long*) self = 0L;
    return self;
  }

  internal static unsafe ulong MaxSize(std.QueueEntry* self)
  {
    return 1152921504606846975UL;
  }

  internal static unsafe ulong MaxSize(std.FieldDesc* self)
  {
    return 1152921504606846975UL;
  }

  internal static unsafe std.bdb* Self2(std.bdb* _Arg)
  {
    return _Arg;
  }

  internal static unsafe std.ContainerIterator* Self2(std.ContainerIterator* _Arg)
  {
    return _Arg;
  }

  internal static unsafe SegmentEntry** Self2(SegmentEntry** _Arg)
  {
    return _Arg;
  }

  /// <summary>
  /// The tag carries no data and neither argument is read; the tag's type selects overloads such as
  /// the tagged DestroyRange.
  /// </summary>
  internal static unsafe std._Scalar_ptr_iterator_tag MakeScalarIteratorTag(
    SegmentEntry*** first,
    SegmentEntry*** last)
  {
    return default(std._Scalar_ptr_iterator_tag);
  }

  /// <summary>
  /// Returns null whatever self holds.
  /// </summary>
  internal static unsafe SegmentEntry*** NullEntryPointer(SegmentEntry*** self)
  {
    return (SegmentEntry***) null;
  }

  internal static unsafe void DestroyRange(
    SegmentEntry*** _First,
    SegmentEntry*** _Last,
    std.bdy* _Al,
    std._Scalar_ptr_iterator_tag tag)
  {
  }

  internal static unsafe void DestroyValue2(std.bdb* _Ptr)
  {
    nqe((std.bdc*) _Ptr);
  }

  internal static unsafe void CopyEntry(
    SegmentEntry** _Ptr,
    SegmentEntry** _Val)
  {
    bool constructed = false;
    try
    {
      if (_Ptr != null)
        *_Ptr = *_Val;
      constructed = true;
    }
    finally
    {
      if (!constructed)
        @delete((void*) _Ptr, (void*) _Ptr);
    }
  }

  internal static unsafe void NoOpDestroy(SegmentEntry** _Ptr)
  {
  }

  internal static unsafe void NoOpDestroy(SegmentEntry*** _Ptr)
  {
  }

  internal static unsafe void DestroyValue(std.ContainerIterator* _Ptr)
  {
    nqd(_Ptr);
  }

  internal static unsafe std.bcl* Self(std.bcl* _Arg)
  {
    return _Arg;
  }

  internal static unsafe std.ContainerHandle* Self(std.ContainerHandle* _Arg)
  {
    return _Arg;
  }

  /// <summary>
  /// nqe runs on the value first. The memory is then freed only when bit 0 of flags is set: flags 1
  /// or 3 free it, while 0 or 2 leave it allocated. The original address is returned either way and
  /// must not be dereferenced after a free.
  /// </summary>
  internal static unsafe void* DeleteValue(std.bdb* self, uint flags)
  {
    nqe((std.bdc*) self);
    if ((flags & 1U) != 0U)
      @delete((void*) self);
    return (void*) self;
  }

  /// <summary>
  /// Follows the same flags rule, with nqd doing the value cleanup.
  /// </summary>
  internal static unsafe void* DeleteValue(std.ContainerIterator* self, uint flags)
  {
    nqd(self);
    if ((flags & 1U) != 0U)
      @delete((void*) self);
    return (void*) self;
  }

  /// <summary>
  /// Forwards the allocator, destination and source unchanged to nxl.
  /// </summary>
  internal static unsafe void Assign(
    std.FieldDesc* _Alval,
    std.ContainerIterator* _Pdest,
    std.ContainerIterator* _Src)
  {
    nxl(_Alval, _Pdest, _Src);
  }

  internal static unsafe std.bcl* Self2(std.bcl* _Arg)
  {
    return _Arg;
  }

  internal static unsafe std.ContainerHandle* Self2(std.ContainerHandle* _Arg)
  {
    return _Arg;
  }

  internal static unsafe ATL.om* Self2(ATL.om* _Arg)
  {
    return _Arg;
  }

  internal static unsafe SegmentEntry** Self3(SegmentEntry** _Arg)
  {
    return _Arg;
  }

  /// <summary>
  /// wcsstr returns the first place in pszBlock where pszMatch occurs, or null when there is none.
  /// An empty pszMatch returns pszBlock itself. Both strings must be null-terminated.
  /// </summary>
  internal static unsafe char* FindSubstring(char* pszBlock, char* pszMatch)
  {
    return wcsstr(pszBlock, pszMatch);
  }

  /// <summary>
  /// qjf reads the record before the context sees it. nmx then gets the context and the record as
  /// TK_Camera whatever status qjf returned, and that status is passed back unchanged.
  /// </summary>
  internal static unsafe TK_Status ProcessCamera(
    CHoopsTKCameraHandler* self,
    BStreamFileToolkit* tk)
  {
    TK_Status tkStatus = qjf((BBaseOpcodeHandler*) self, tk);
    nmx(nlw(), (TK_Camera*) self);
    return tkStatus;
  }

  /// <summary>
  /// Keeps the same order, but nmc receives only the context and not the record.
  /// </summary>
  internal static unsafe TK_Status ProcessCloseSegment(
    CHoopsTKCloseSegmentHandler* self,
    BStreamFileToolkit* tk)
  {
    TK_Status tkStatus = qjf((BBaseOpcodeHandler*) self, tk);
    nmc(nlw());
    return tkStatus;
  }

  /// <summary>
  /// Passes the record to nmm as TK_Color. ProcessColorRgb calls the same nmm with a TK_Color_RGB
  /// view, so the overload chosen depends on that type.
  /// </summary>
  internal static unsafe TK_Status ProcessColor(
    CHoopsTKColorHandler* self,
    BStreamFileToolkit* tk)
  {
    TK_Status tkStatus = qjf((BBaseOpcodeHandler*) self, tk);
    nmm(nlw(), (TK_Color*) self);
    return tkStatus;
  }

  internal static unsafe TK_Status ProcessColorRgb(
    CHoopsTKColorRGBHandler* self,
    BStreamFileToolkit* tk)
  {
    TK_Status tkStatus = qjf((BBaseOpcodeHandler*) self, tk);
    nmm(nlw(), (TK_Color_RGB*) self);
    return tkStatus;
  }

  /// <summary>
  /// Reads through qjt on a TK_Compression view instead of qjf. nmq then receives only the context.
  /// </summary>
  internal static unsafe TK_Status ProcessCompression(
    CHoopsTKCompressionHandler* self,
    BStreamFileToolkit* tk)
  {
    TK_Status tkStatus = qjt((TK_Compression*) self, tk);
    nmq(nlw());
    return tkStatus;
  }

  /// <summary>
  /// After the qjf read, nms receives the context and the record as TK_Referenced_Segment.
  /// </summary>
  internal static unsafe TK_Status ProcessIncludeSegment(
    CHoopsTKIncludeSegmentHandler* self,
    BStreamFileToolkit* tk)
  {
    TK_Status tkStatus = qjf((BBaseOpcodeHandler*) self, tk);
    nms(nlw(), (TK_Referenced_Segment*) self);
    return tkStatus;
  }

  /// <summary>
  /// qji, called after the read, supplies the code that picks the target. Code 36 goes to nmf and
  /// code 37 to nmg, both with the matrix. Any other code is read but never passed to the context.
  /// </summary>
  internal static unsafe TK_Status ProcessMatrix(
    CHoopsTKMatrixHandler* self,
    BStreamFileToolkit* tk)
  {
    TK_Status tkStatus = qjf((BBaseOpcodeHandler*) self, tk);
    switch (qji((BBaseOpcodeHandler*) self))
    {
      case 36:
        nmf(nlw(), (TK_Matrix*) self);
        break;
      case 37:
        nmg(nlw(), (TK_Matrix*) self);
        break;
    }
    return tkStatus;
  }

  internal static unsafe TK_Status ProcessOpenSegment(
    CHoopsTKOpenSegmentHandler* self,
    BStreamFileToolkit* tk)
  {
    TK_Status tkStatus = qjf((BBaseOpcodeHandler*) self, tk);
    CHoopsImporterContext* importerContextPtr = nlw();
    // When qkv returns null, segmentName stays empty, and the empty string is still passed to nmb.
    sbyte* numPtr = qkv((TK_Open_Segment*) self);
    string segmentName = string.Empty;
    if (numPtr != null)
    {
      segmentName = new string(numPtr);
      if (nmo(importerContextPtr) && segmentName.Length > 0 && char.IsDigit(segmentName, 0) && int.TryParse(segmentName, out int id))
      {
        // When the context flag is set and the name starts with a digit, the name is treated as a
        // numeric id, passed to the toolkit, and replaced by the value the toolkit returns, in
        // invariant culture. For example, "12" can come back as a different number. Names like
        // "12a" or values beyond the int range are not numbers, so they keep their name.
        qku(tk, id);
        int num = qkt(tk);
        segmentName = num.ToString((IFormatProvider) CultureInfo.InvariantCulture);
      }
    }
    // nmb receives either the name as read or the number returned by qkt, so callers can't tell
    // from the string which path was taken.
    nmb(importerContextPtr, (TK_Open_Segment*) self, segmentName);
    return tkStatus;
  }

  /// <summary>
  /// Builds one vector from p1 and p2 and another from p2 and p3, then stores their cross product
  /// in *normal. Nothing here normalizes the result, and the method returns true for every input,
  /// including repeated points.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool ComputeNormal(
    CHoopsTKShellHandler* self,
    Point3f p1,
    Point3f p2,
    Point3f p3,
    Vector3f* normal)
  {
    *normal = new Vector3f(p1, p2).crossProduct(new Vector3f(p2, p3));
    return true;
  }

  /// <summary>
  /// Only reads the record with qjf; unlike most handlers, no context call follows.
  /// </summary>
  internal static unsafe TK_Status ProcessText(
    CHoopsTKTextHandler* self,
    BStreamFileToolkit* tk)
  {
    return qjf((BBaseOpcodeHandler*) self, tk);
  }

  internal static unsafe std.wk* Self(std.wk* self, std.StreamState* _Al)
  {
    return self;
  }

  internal static unsafe std.StreamState* Self(std.StreamState* self)
  {
    return self;
  }

  internal static unsafe void NoOpDestroy(std.wk* self)
  {
  }

  /// <summary>
  /// memmove copies _Count bytes correctly even when the two ranges overlap, and it returns
  /// _First1.
  /// </summary>
  internal static unsafe sbyte* MoveMemory(
    sbyte* _First1,
    sbyte* _First2,
    ulong _Count)
  {
    return (sbyte*) memmove((void*) _First1, (void*) _First2, _Count);
  }

  /// <summary>
  /// Returns ulong.MaxValue as the limit; the std.mz overload returns one less,
  /// 18446744073709551614.
  /// </summary>
  internal static unsafe ulong MaxSize(std.StreamState* self)
  {
    return ulong.MaxValue;
  }

  internal static unsafe ulong MaxSize(std.mz* self)
  {
    return 18446744073709551614UL;
  }

  internal static unsafe void DeallocateBuffer(
    std.StreamState* self,
    sbyte* _Ptr,
    ulong count)
  {
    @delete((void*) _Ptr);
  }

  internal static unsafe void CopyByte(sbyte* _Left, sbyte* _Right)
  {
    *_Left = *_Right;
  }

  internal static unsafe TK_Status ProcessVisibility(
    CHoopsTKVisibilityHandler* self,
    BStreamFileToolkit* tk)
  {
    return qjf((BBaseOpcodeHandler*) self, tk);
  }

  /// <summary>
  /// memchr searches _Count bytes from _First for the byte at _Ch and returns its address, or null
  /// if it is absent. _Ch is dereferenced before the search, so it must be valid even when _Count
  /// is 0.
  /// </summary>
  internal static unsafe sbyte* FindByte(sbyte* _First, ulong _Count, sbyte* _Ch)
  {
    return (sbyte*) memchr((void*) _First, *_Ch, _Count);
  }

  /// <summary>
  /// Returns other, not self, unlike the Self helpers that return their own argument.
  /// </summary>
  internal static unsafe std.StreamState* Self(std.mz* self, std.StreamState* other)
  {
    return other;
  }

  /// <summary>
  /// Visibility lives in the first byte of CInstanceInfo, as 1 for true and 0 for false.
  /// </summary>
  internal static unsafe void SetVisibility(
    CInstanceInfo* self,
    [MarshalAs(UnmanagedType.U1)] bool visibility)
  {
    *(sbyte*) self = visibility ? (sbyte) 1 : (sbyte) 0;
  }

  internal static unsafe void NoOpDestroy(
    CInstanceInfo* self)
  {
  }

  /// <summary>
  /// Any non-zero byte counts as true, so a byte written elsewhere as 2 also reads as visible.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool GetVisibility(
    CInstanceInfo* self)
  {
    return *(sbyte*) self != (sbyte) 0;
  }

  /// <summary>
  /// Follows the same rule as DeleteValue: ocv runs first, then bit 0 of flags decides whether the
  /// memory is freed.
  /// </summary>
  internal static unsafe void* DeleteInstance(
    CInstanceInfo* self,
    uint flags)
  {
    ocv(self);
    if ((flags & 1U) != 0U)
      @delete((void*) self);
    return (void*) self;
  }

  /// <summary>
  /// qhp works on self viewed as a DWFString, the same address that AsDwfString returns.
  /// </summary>
  internal static unsafe void SetId(
    CViewData* self,
    DWFCore.DWFString* ID)
  {
    qhp((DWFCore.DWFString*) self, ID);
  }

  internal static unsafe DWFCore.DWFString* AsDwfString(
    CViewData* self)
  {
    return (DWFCore.DWFString*) self;
  }

  internal static unsafe void NoOpDestroy(CViewData* self)
  {
  }

  /// <summary>
  /// Returns the static hvp pointer as it is, with no allocation or copy.
  /// </summary>
  internal static unsafe W3DCamera* GetCamera()
  {
    return hvp;
  }

  /// <summary>
  /// GCHandle.Alloc with the default handle type keeps the boxed value alive but does not pin it.
  /// The handle's integer form goes into the first 8 bytes. Each handle made here needs a matching
  /// Free, or the object stays reachable.
  /// </summary>
  internal static unsafe ValueHandle* AllocHandle(ValueHandle* self, ValueType t)
  {
    IntPtr handle = GCHandle.ToIntPtr(GCHandle.Alloc((object) t));
    *(long*) self = (long) handle;
    return self;
  }

  /// <summary>
  /// Creates a second, independent handle to other's target, so each handle must be freed
  /// separately and freeing one leaves the other valid. other must hold a live handle, because
  /// GCHandle.FromIntPtr throws on a zero value.
  /// </summary>
  internal static unsafe ValueHandle* CopyHandle(ValueHandle* self, ValueHandle* other)
  {
    GCHandle source = GCHandle.FromIntPtr(new IntPtr(*(long*) other));
    IntPtr handle = GCHandle.ToIntPtr(GCHandle.Alloc(source.Target));
    *(long*) self = (long) handle;
    return self;
  }

  /// <summary>
  /// Uses the same allocation pattern as AllocHandle, storing a handle to the material.
  /// </summary>
  internal static unsafe MaterialHandle* AllocMaterialHandle(
    MaterialHandle* self,
    Autodesk.Catalyst.Components.Interfaces.Core.Material t)
  {
    IntPtr handle = GCHandle.ToIntPtr(GCHandle.Alloc((object) t));
    *(long*) self = (long) handle;
    return self;
  }

  internal static unsafe ComponentInstanceHandle* AllocInstanceHandle(
    ComponentInstanceHandle* self,
    Autodesk.Catalyst.Components.Model.Objects.ComponentInstance t)
  {
    IntPtr handle = GCHandle.ToIntPtr(GCHandle.Alloc((object) t));
    *(long*) self = (long) handle;
    return self;
  }

  /// <summary>
  /// Follows CopyHandle's rule: the new handle shares other's target but needs its own Free.
  /// </summary>
  internal static unsafe ComponentInstanceHandle* CopyInstanceHandle(ComponentInstanceHandle* self, ComponentInstanceHandle* other)
  {
    GCHandle source = GCHandle.FromIntPtr(new IntPtr(*(long*) other));
    IntPtr handle = GCHandle.ToIntPtr(GCHandle.Alloc(source.Target));
    *(long*) self = (long) handle;
    return self;
  }

  /// <summary>
  /// FreeHandle, SetHandleTarget and GetHandleTarget on bep expect a slot filled here.
  /// </summary>
  internal static unsafe bep* AllocArrayHandle(bep* self, ValueType[] t)
  {
    IntPtr handle = GCHandle.ToIntPtr(GCHandle.Alloc((object) t));
    *(long*) self = (long) handle;
    return self;
  }

  /// <summary>
  /// Frees the handle, then writes 0 so the slot no longer holds a live value. A second call on the
  /// same slot throws in FromIntPtr.
  /// </summary>
  [DebuggerStepThrough]
  [SecurityCritical]
  internal static unsafe void FreeHandle(bep* self)
  {
    GCHandle gcHandle = GCHandle.FromIntPtr(new IntPtr(*(long*) self));
    gcHandle.Free();
    *(long*) self = 0L;
  }

  /// <summary>
  /// Replaces the target but keeps the handle value, so every copy of this slot's 8 bytes sees the
  /// new array.
  /// </summary>
  [SecurityCritical]
  [DebuggerStepThrough]
  internal static unsafe bep* SetHandleTarget(bep* self, ValueType[] t)
  {
    GCHandle gcHandle = GCHandle.FromIntPtr(new IntPtr(*(long*) self));
    gcHandle.Target = (object) t;
    return self;
  }

  /// <summary>
  /// The cast throws InvalidCastException when the target isn't a ValueType[]; a null target
  /// returns null.
  /// </summary>
  [SecuritySafeCritical]
  internal static unsafe ValueType[] GetHandleTarget(bep* self)
  {
    GCHandle gcHandle = GCHandle.FromIntPtr(new IntPtr(*(long*) self));
    return (ValueType[]) gcHandle.Target;
  }

  /// <summary>
  /// Uses the same slot pattern for Quatd arrays, paired with FreeQuatHandle, SetQuatHandleTarget
  /// and GetQuatHandleTarget.
  /// </summary>
  internal static unsafe beq* AllocQuatHandle(
    beq* self,
    Autodesk.Catalyst.Components.Core.Math.Quatd[] t)
  {
    IntPtr handle = GCHandle.ToIntPtr(GCHandle.Alloc((object) t));
    *(long*) self = (long) handle;
    return self;
  }

  /// <summary>
  /// Follows FreeHandle's rule: the handle is freed, then the slot is zeroed, so a repeated call
  /// throws.
  /// </summary>
  [SecurityCritical]
  [DebuggerStepThrough]
  internal static unsafe void FreeQuatHandle(beq* self)
  {
    GCHandle gcHandle = GCHandle.FromIntPtr(new IntPtr(*(long*) self));
    gcHandle.Free();
    *(long*) self = 0L;
  }

  [SecurityCritical]
  [DebuggerStepThrough]
  internal static unsafe beq* SetQuatHandleTarget(
    beq* self,
    Autodesk.Catalyst.Components.Core.Math.Quatd[] t)
  {
    GCHandle gcHandle = GCHandle.FromIntPtr(new IntPtr(*(long*) self));
    gcHandle.Target = (object) t;
    return self;
  }

  [SecuritySafeCritical]
  internal static unsafe Autodesk.Catalyst.Components.Core.Math.Quatd[] GetQuatHandleTarget(
    beq* self)
  {
    GCHandle gcHandle = GCHandle.FromIntPtr(new IntPtr(*(long*) self));
    return (Autodesk.Catalyst.Components.Core.Math.Quatd[]) gcHandle.Target;
  }

  /// <summary>
  /// Copies the 8-byte entry pointer into result, after which both iterators refer to the same
  /// entry.
  /// </summary>
  internal static unsafe std.ber* CopyIterator(
    std.beo* self,
    std.ber* result)
  {
    *(long*) result = *(long*) self;
    return result;
  }

  internal static unsafe std.ben* CopyIterator(
    std.beo* self,
    std.ben* result)
  {
    *(long*) result = *(long*) self;
    return result;
  }

  /// <summary>
  /// Returns the CInstanceInfo pointer array address kept in the iterator's first 8 bytes.
  /// </summary>
  internal static unsafe CInstanceInfo** GetEntries(std.ber* self)
  {
    return *(CInstanceInfo***) self;
  }

  internal static unsafe CInstanceInfo** GetEntries(std.ben* self)
  {
    return *(CInstanceInfo***) self;
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool IsNotEqual(std.ben* self, std.ben* _Right)
  {
    return *(long*) self != *(long*) _Right;
  }

  internal static unsafe void NoOpDestroy(
    std.beo* self,
    CInstanceInfo** first,
    CInstanceInfo** last)
  {
  }

  internal static unsafe void NoOpDestroy(std.beu* self)
  {
  }

  internal static unsafe std.TimerSlot* Self(std.TimerSlot* self)
  {
    return self;
  }

  internal static unsafe std.TimerSlot* Assign(std.TimerSlot* self, std.TimerSlot* other)
  {
    return self;
  }

  /// <summary>
  /// _Pvector is never read; only the entry address is stored.
  /// </summary>
  internal static unsafe std.ber* SetEntryPointer(
    std.ber* self,
    CInstanceInfo** _Parg,
    std._Container_base0* _Pvector)
  {
    *(CInstanceInfo***) self = _Parg;
    return self;
  }

  /// <summary>
  /// Moves forward by 8 bytes, one stored pointer in the 64-bit layout the code assumes; for
  /// example, 0x2000 becomes 0x2008. The bound is not checked.
  /// </summary>
  internal static unsafe std.ber* Advance(std.ber* self)
  {
    *(long*) self = *(long*) self + 8L;
    return self;
  }

  internal static unsafe std.ben* SetEntryPointer(
    std.ben* self,
    CInstanceInfo** _Parg,
    std._Container_base0* _Pvector)
  {
    *(CInstanceInfo***) self = _Parg;
    return self;
  }

  internal static unsafe std.ben* Advance(std.ben* self)
  {
    *(long*) self = *(long*) self + 8L;
    return self;
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool IsEqual(std.ben* self, std.ben* _Right)
  {
    return *(long*) self == *(long*) _Right;
  }

  /// <summary>
  /// Returns the fixed 2^61 − 1 limit again, independent of self.
  /// </summary>
  internal static unsafe ulong MaxSize(std.beo* self)
  {
    return 2305843009213693951UL;
  }

  internal static unsafe void NoOpDestroy2(
    std.beo* self,
    CInstanceInfo** _First,
    CInstanceInfo** _Last)
  {
  }

  internal static unsafe void DeallocateEntries(
    std.TimerSlot* self,
    CInstanceInfo** _Ptr,
    ulong count)
  {
    @delete((void*) _Ptr);
  }

  internal static unsafe void NoOpDestroy(std.ben* self, std.ben* other)
  {
  }

  internal static unsafe ulong MaxSize(
    std.TimerSlot* self)
  {
    return 2305843009213693951UL;
  }

  internal static unsafe CInstanceInfo** Self(CInstanceInfo** _Val)
  {
    return _Val;
  }

  internal static unsafe void CopyEntry(
    std.TimerSlot* _Alval,
    CInstanceInfo** _Pdest,
    CInstanceInfo** _Src)
  {
    bool constructed = false;
    try
    {
      if (_Pdest != null)
        *_Pdest = *_Src;
      constructed = true;
    }
    finally
    {
      if (!constructed)
        @delete((void*) _Pdest, (void*) _Pdest);
    }
  }

  internal static unsafe void CopyEntry2(
    std.TimerSlot* _Alval,
    CInstanceInfo** _Pdest,
    CInstanceInfo** _Src)
  {
    bool constructed = false;
    try
    {
      if (_Pdest != null)
        *_Pdest = *_Src;
      constructed = true;
    }
    finally
    {
      if (!constructed)
        @delete((void*) _Pdest, (void*) _Pdest);
    }
  }

  internal static unsafe void NoOpDestroy(
    CInstanceInfo** _First,
    CInstanceInfo** _Last,
    std.TimerSlot* _Al)
  {
  }

  internal static unsafe void CopyEntry3(
    std.TimerSlot* self,
    CInstanceInfo** _Ptr,
    CInstanceInfo** _Val)
  {
    bool constructed = false;
    try
    {
      if (_Ptr != null)
        *_Ptr = *_Val;
      constructed = true;
    }
    finally
    {
      if (!constructed)
        @delete((void*) _Ptr, (void*) _Ptr);
    }
  }

  /// <summary>
  /// Builds a nonscalar tag and passes the range, destination and allocator to ogy, whose returned
  /// pointer is passed straight back.
  /// </summary>
  internal static unsafe CInstanceInfo** CopyRange(
    std.ben _First,
    std.ben _Last,
    CInstanceInfo** _Dest,
    std.TimerSlot* _Al)
  {
    std._Nonscalar_ptr_iterator_tag tag = default(std._Nonscalar_ptr_iterator_tag);
    return ogy(_First, _Last, _Dest, _Al, tag);
  }

  internal static unsafe CInstanceInfo** Self2(
    CInstanceInfo** _Arg)
  {
    return _Arg;
  }

  internal static unsafe void CopyEntry4(
    std.TimerSlot* self,
    CInstanceInfo** _Ptr,
    CInstanceInfo** _Val)
  {
    bool constructed = false;
    try
    {
      if (_Ptr != null)
        *_Ptr = *_Val;
      constructed = true;
    }
    finally
    {
      if (!constructed)
        @delete((void*) _Ptr, (void*) _Ptr);
    }
  }

  internal static unsafe CInstanceInfo** Self3(
    CInstanceInfo** _Arg)
  {
    return _Arg;
  }

  /// <summary>
  /// The tag carries no data, and neither argument is read.
  /// </summary>
  internal static unsafe std._Scalar_ptr_iterator_tag MakeScalarIteratorTag(
    CInstanceInfo** first,
    CInstanceInfo** last)
  {
    return default(std._Scalar_ptr_iterator_tag);
  }

  internal static unsafe void NoOpDestroy(
    CInstanceInfo** _First,
    CInstanceInfo** _Last,
    std.TimerSlot* _Al,
    std._Scalar_ptr_iterator_tag tag)
  {
  }

  internal static unsafe void CopyEntry(
    CInstanceInfo** _Ptr,
    CInstanceInfo** _Val)
  {
    bool constructed = false;
    try
    {
      if (_Ptr != null)
        *_Ptr = *_Val;
      constructed = true;
    }
    finally
    {
      if (!constructed)
        @delete((void*) _Ptr, (void*) _Ptr);
    }
  }

  /// <summary>
  /// Returns an empty nonscalar tag; neither argument is read.
  /// </summary>
  internal static unsafe std._Nonscalar_ptr_iterator_tag MakeNonscalarIteratorTag(
    std.ben* self,
    CInstanceInfo*** other)
  {
    return default(std._Nonscalar_ptr_iterator_tag);
  }

  /// <summary>
  /// Returns null whatever self holds.
  /// </summary>
  internal static unsafe CInstanceInfo** NullEntryPointer(CInstanceInfo** self)
  {
    return (CInstanceInfo**) null;
  }
}
