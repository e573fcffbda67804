/*
 * Declares native entry points and pointer-level helpers for growable buffers that hold pointers
 * to ACLayer, CoorTransformation, ObjectIndexingParameters and six kinds of table records
 * (spheroid, datum, angle unit, prime meridian, projection type, linear unit). Buffers come from
 * the matching Allocate*Array function and go back through the native delete import. Iterator
 * setup and stepping reinterpret the wrapper pointer as its base iterator type and delegate to a
 * base routine. Small tag-returning methods carry no data; their return types decide which
 * overload runs next. The file also holds fixed-value setters for index parameters, greater-than
 * comparators over raw memory, and Release* routines that destroy an object and free its storage
 * only when bit 0 of a flags argument is set.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using PriveRo.Syvotro.Core.GISCore;
using PriveRo.Syvotro.Core.Sde;
using PriveRo.Syvotro.Core.SpatialAPI;
using static PriveRo.Syvotro.Core.SpatialAPI.DBObjectIndex;
using static PriveRo.Syvotro.Core.SpatialAPI.DBSpatialIndex;
using CppStd;

internal partial class Module1
{
   /// <summary>
   /// Binds to an entry point in NativeModule using the Cdecl convention, with SetLastError on.
   /// Every Free*Buffer routine ends here, and so does every Release* routine whose flags have bit
   /// 0 set.
   /// </summary>
   [DllImport(NativeModule, EntryPoint="?delete@@$$FYSXPEAX@Z", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   public static extern unsafe void delete(void* p0);
   
   /// <summary>
   /// Runs on a ScaleInflection in place and does not free its storage.
   /// ReleaseScaleInflectionBuffer calls this first and only then decides whether to call delete.
   /// </summary>
   [DllImport(NativeModule, EntryPoint="?$?1ScaleInflection@SpatialAPI@Core@@QEAA@XZ", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   public static extern unsafe void nbs(ScaleInflection* p0);
   
   /// <summary>
   /// Treats self as a PrjTypeTableIterator and initializes it from the element pointer and the
   /// owning container. This only works if PrjTypeTableList begins with that iterator layout.
   /// Returns self so the call can be chained.
   /// </summary>
   internal static unsafe PrjTypeTableList* InitPrjTypeTableVector(PrjTypeTableList* self, tagPrjTypeTable** _Ptr, _Container_base_aux* _Pvector) {
      InitPrjTypeTableIterator((PrjTypeTableIterator*)self, _Ptr, _Pvector);
      return self;
   }
   
   /// <summary>
   /// Reads nothing from other and returns self, so assigning one block to another leaves self
   /// exactly as it was.
   /// </summary>
   [SpecialName]
   internal static unsafe NativeBlockTwentyOne* AssignLinearUnitTable(NativeBlockTwentyOne* self, NativeBlockTwentyOne* other) {
      return self;
   }
   
   /// <summary>
   /// Follows the same pattern as InitPrjTypeTableVector: the cast means LinearUnitTableList must
   /// start with a LinearUnitTableIterator.
   /// </summary>
   internal static unsafe LinearUnitTableList* InitLinearUnitTableVector(LinearUnitTableList* self, tagLinearUnitTable** _Ptr, _Container_base_aux* _Pvector) {
      InitLinearUnitTableIterator((LinearUnitTableIterator*)self, _Ptr, _Pvector);
      return self;
   }
   
   /// <summary>
   /// Ignores the count and releases the whole buffer with one delete. _Ptr must therefore be the
   /// address returned by AllocACLayerBuffer, not a pointer into its middle. The ACLayer objects
   /// the slots point to are not released here.
   /// </summary>
   internal static unsafe void FreeACLayerBuffer(NativeBlockFourteen* self, ACLayer** _Ptr, ulong unusedCount) {
      delete((void*)_Ptr);
   }
   
   /// <summary>
   /// Does not read self. Passes the slot count to AllocateACLayerArray with a fixed second
   /// argument of 0L and returns the new buffer of pointer slots.
   /// </summary>
   internal static unsafe ACLayer** AllocACLayerBuffer(NativeBlockFourteen* self, ulong _Count) {
      return AllocateACLayerArray(_Count, 0L);
   }
   
   /// <summary>
   /// Mirrors FreeACLayerBuffer for CoorTransformation slots. Pair it only with buffers from
   /// AllocCoorTransformationBuffer.
   /// </summary>
   internal static unsafe void FreeCoorTransformationBuffer(NativeBlockFifteen* self, CoorTransformation** _Ptr, ulong unusedCount) {
      delete((void*)_Ptr);
   }
   
   internal static unsafe CoorTransformation** AllocCoorTransformationBuffer(NativeBlockFifteen* self, ulong _Count) {
      return AllocateCoorTransformationArray(_Count, 0L);
   }
   
   /// <summary>
   /// The spheroid, datum, angle-unit, prime-meridian, projection-type and linear-unit tables below
   /// repeat this Free/Alloc pairing. Each Free must receive a buffer from the Alloc of the same
   /// table kind, because each Alloc uses its own Allocate*Array.
   /// </summary>
   internal static unsafe void FreeSpheroidTableBuffer(NativeBlockSixteen* self, tagSpheroidTable** _Ptr, ulong unusedCount) {
      delete((void*)_Ptr);
   }
   
   internal static unsafe tagSpheroidTable** AllocSpheroidTableBuffer(NativeBlockSixteen* self, ulong _Count) {
      return AllocateSpheroidTableArray(_Count, 0L);
   }
   
   internal static unsafe void FreeDatumTableBuffer(NativeBlockSeventeen* self, tagDatumTable** _Ptr, ulong unusedCount) {
      delete((void*)_Ptr);
   }
   
   internal static unsafe tagDatumTable** AllocDatumTableBuffer(NativeBlockSeventeen* self, ulong _Count) {
      return AllocateDatumTableArray(_Count, 0L);
   }
   
   internal static unsafe void FreeAngleUnitTableBuffer(NativeBlockEighteen* self, tagAngleUnitTable** _Ptr, ulong unusedCount) {
      delete((void*)_Ptr);
   }
   
   internal static unsafe tagAngleUnitTable** AllocAngleUnitTableBuffer(NativeBlockEighteen* self, ulong _Count) {
      return AllocateAngleUnitTableArray(_Count, 0L);
   }
   
   internal static unsafe void FreePrimeMeridianTableBuffer(NativeBlockNineteen* self, tagPrimeMeridianTable** _Ptr, ulong unusedCount) {
      delete((void*)_Ptr);
   }
   
   internal static unsafe tagPrimeMeridianTable** AllocPrimeMeridianTableBuffer(NativeBlockNineteen* self, ulong _Count) {
      return AllocatePrimeMeridianTableArray(_Count, 0L);
   }
   
   internal static unsafe void FreePrjTypeTableBuffer(NativeBlockTwenty* self, tagPrjTypeTable** _Ptr, ulong unusedCount) {
      delete((void*)_Ptr);
   }
   
   internal static unsafe tagPrjTypeTable** AllocPrjTypeTableBuffer(NativeBlockTwenty* self, ulong _Count) {
      return AllocatePrjTypeTableArray(_Count, 0L);
   }
   
   internal static unsafe void FreeLinearUnitTableBuffer(NativeBlockTwentyOne* self, tagLinearUnitTable** _Ptr, ulong unusedCount) {
      delete((void*)_Ptr);
   }
   
   internal static unsafe tagLinearUnitTable** AllocLinearUnitTableBuffer(NativeBlockTwentyOne* self, ulong _Count) {
      return AllocateLinearUnitTableArray(_Count, 0L);
   }
   
   /// <summary>
   /// Casts self to ACLayerIteratorBase and initializes that base from the slot pointer and
   /// container, so ACLayerIterator must start with the base layout. Returns self for chaining.
   /// </summary>
   internal static unsafe ACLayerIterator* InitACLayerVector(ACLayerIterator* self, ACLayer** _Ptr, _Container_base_aux* _Pvector) {
      InitACLayerIteratorBase((ACLayerIteratorBase*)self, _Ptr, _Pvector);
      return self;
   }
   
   /// <summary>
   /// Returns the negation of IsACLayerIteratorEqual. Two iterators that compare equal give false,
   /// and any pair that does not compare equal gives true.
   /// </summary>
   [return: MarshalAs(UnmanagedType.U1)]
   internal static unsafe bool IsIteratorNotEqual(ACLayerIteratorBase* self, ACLayerIteratorBase* _Right) {
      int notEqual;
      if (!IsACLayerIteratorEqual(self, _Right)) {
         notEqual = 1;
      } else {
         notEqual = 0;
      }
      return notEqual != 0;
   }
   
   internal static unsafe CoorTransformationIterator* InitCoorTransformationVector(CoorTransformationIterator* self, CoorTransformation** _Ptr, _Container_base_aux* _Pvector) {
      InitCoorTransformationIteratorBase((CoorTransformationIteratorBase*)self, _Ptr, _Pvector);
      return self;
   }
   
   /// <summary>
   /// Returns the negation of IsCoorIteratorEqual, in the same way as IsIteratorNotEqual does for
   /// ACLayer.
   /// </summary>
   [return: MarshalAs(UnmanagedType.U1)]
   internal static unsafe bool IsCoorIteratorNotEqual(CoorTransformationIteratorBase* self, CoorTransformationIteratorBase* _Right) {
      int notEqual;
      if (!IsCoorIteratorEqual(self, _Right)) {
         notEqual = 1;
      } else {
         notEqual = 0;
      }
      return notEqual != 0;
   }
   
   /// <summary>
   /// maxCount is a positive constant, so the test always picks it, and the fallback to 1 can never
   /// run. self is not read. The seven sibling MaxSize methods and the ObjectIndexingParameters one
   /// return the same value.
   /// </summary>
   internal static unsafe ulong MaxSizeACLayerVector(NativeBlockFourteen* self) {
      ulong maxCount = 2305843009213693951ul;
      ulong chosen;
      if (0ul < maxCount) {
         chosen = maxCount;
      } else {
         chosen = 1ul;
      }
      return chosen;
   }
   
   internal static unsafe ulong MaxSizeCoorTransformationVector(NativeBlockFifteen* self) {
      ulong maxCount = 2305843009213693951ul;
      ulong chosen;
      if (0ul < maxCount) {
         chosen = maxCount;
      } else {
         chosen = 1ul;
      }
      return chosen;
   }
   
   internal static unsafe ulong MaxSizeSpheroidTableVector(NativeBlockSixteen* self) {
      ulong maxCount = 2305843009213693951ul;
      ulong chosen;
      if (0ul < maxCount) {
         chosen = maxCount;
      } else {
         chosen = 1ul;
      }
      return chosen;
   }
   
   internal static unsafe ulong MaxSizeDatumTableVector(NativeBlockSeventeen* self) {
      ulong maxCount = 2305843009213693951ul;
      ulong chosen;
      if (0ul < maxCount) {
         chosen = maxCount;
      } else {
         chosen = 1ul;
      }
      return chosen;
   }
   
   internal static unsafe ulong MaxSizeAngleUnitTableVector(NativeBlockEighteen* self) {
      ulong maxCount = 2305843009213693951ul;
      ulong chosen;
      if (0ul < maxCount) {
         chosen = maxCount;
      } else {
         chosen = 1ul;
      }
      return chosen;
   }
   
   internal static unsafe ulong MaxSizePrimeMeridianTableVector(NativeBlockNineteen* self) {
      ulong maxCount = 2305843009213693951ul;
      ulong chosen;
      if (0ul < maxCount) {
         chosen = maxCount;
      } else {
         chosen = 1ul;
      }
      return chosen;
   }
   
   internal static unsafe ulong MaxSizePrjTypeTableVector(NativeBlockTwenty* self) {
      ulong maxCount = 2305843009213693951ul;
      ulong chosen;
      if (0ul < maxCount) {
         chosen = maxCount;
      } else {
         chosen = 1ul;
      }
      return chosen;
   }
   
   internal static unsafe ulong MaxSizeLinearUnitTableVector(NativeBlockTwentyOne* self) {
      ulong maxCount = 2305843009213693951ul;
      ulong chosen;
      if (0ul < maxCount) {
         chosen = maxCount;
      } else {
         chosen = 1ul;
      }
      return chosen;
   }
   
   /// <summary>
   /// Passes the signed offset unchanged to AdvanceACLayerIteratorBase on the base part. Returns
   /// self so the caller can keep using the moved iterator in the same expression.
   /// </summary>
   internal static unsafe ACLayerIterator* AdvanceACLayerIterator(ACLayerIterator* self, long _Off) {
      AdvanceACLayerIteratorBase((ACLayerIteratorBase*)self, _Off);
      return self;
   }
   
   internal static unsafe CoorTransformationIterator* AdvanceCoorTransformationIterator(CoorTransformationIterator* self, long _Off) {
      AdvanceCoorTransformationIteratorBase((CoorTransformationIteratorBase*)self, _Off);
      return self;
   }
   
   /// <summary>
   /// Reinterprets the reverse iterator as ACLayerIteratorBase2 and hands it to
   /// IncrementACLayerIteratorBase. That method only calls ClearIteratorBase, so no element
   /// position is changed by this call.
   /// </summary>
   internal static unsafe ACLayerReverseIterator* IncrementACLayerReverseIterator(ACLayerReverseIterator* self) {
      IncrementACLayerIteratorBase((ACLayerIteratorBase2*)self);
      return self;
   }
   
   internal static unsafe CoorTransformationReverseIterator* IncrementCoorTransformationReverseIterator(CoorTransformationReverseIterator* self) {
      IncrementCoorTransformationIteratorBase((CoorTransformationIteratorBase2*)self);
      return self;
   }
   
   /// <summary>
   /// Calls ClearIteratorBase on the shared base part and returns self. It does not read or move
   /// any element pointer.
   /// </summary>
   internal static unsafe ACLayerIteratorBase2* IncrementACLayerIteratorBase(ACLayerIteratorBase2* self) {
      ClearIteratorBase((_Iterator_base_aux*)self);
      return self;
   }
   
   internal static unsafe CoorTransformationIteratorBase2* IncrementCoorTransformationIteratorBase(CoorTransformationIteratorBase2* self) {
      ClearIteratorBase((_Iterator_base_aux*)self);
      return self;
   }
   
   /// <summary>
   /// Reads nothing from allocator and returns self unchanged. The seven sibling
   /// AssignAllocatorFrom methods and the ObjectIndexingParameters one behave the same way.
   /// </summary>
   internal static unsafe AllocatorRef* AssignAllocatorFromACLayer(AllocatorRef* self, NativeBlockFourteen* allocator) {
      return self;
   }
   
   internal static unsafe AllocatorRef* AssignAllocatorFromCoorTransformation(AllocatorRef* self, NativeBlockFifteen* allocator) {
      return self;
   }
   
   internal static unsafe AllocatorRef* AssignAllocatorFromSpheroidTable(AllocatorRef* self, NativeBlockSixteen* allocator) {
      return self;
   }
   
   internal static unsafe AllocatorRef* AssignAllocatorFromDatumTable(AllocatorRef* self, NativeBlockSeventeen* allocator) {
      return self;
   }
   
   internal static unsafe AllocatorRef* AssignAllocatorFromAngleUnitTable(AllocatorRef* self, NativeBlockEighteen* allocator) {
      return self;
   }
   
   internal static unsafe AllocatorRef* AssignAllocatorFromPrimeMeridianTable(AllocatorRef* self, NativeBlockNineteen* allocator) {
      return self;
   }
   
   internal static unsafe AllocatorRef* AssignAllocatorFromPrjTypeTable(AllocatorRef* self, NativeBlockTwenty* allocator) {
      return self;
   }
   
   internal static unsafe AllocatorRef* AssignAllocatorFromLinearUnitTable(AllocatorRef* self, NativeBlockTwentyOne* allocator) {
      return self;
   }
   
   /// <summary>
   /// Creates an empty tag value only so that the two-argument overload is chosen. That overload
   /// returns *_It, the raw slot pointer held by the iterator.
   /// </summary>
   internal static unsafe ACLayer** ACLayerIteratorBegin(ACLayer*** _It) {
      ACLayer** result;
      _Unchanged_checked_iterator_base_type_tag tag;
      result = ACLayerIteratorBegin(_It, tag);
      return result;
   }
   
   /// <summary>
   /// Returns self without reading first or last. Only the returned tag pointer matters to the
   /// caller.
   /// </summary>
   internal static unsafe random_access_iterator_tag* UnwrapACLayerRangeTag(random_access_iterator_tag* self, ACLayer*** first, ACLayer*** last) {
      return self;
   }
   
   /// <summary>
   /// The returned tag holds no data. Its type steers callers toward the pointer-element overloads,
   /// such as FillACLayerRange and DestroyACLayerRange, that accept a _Scalar_ptr_iterator_tag.
   /// </summary>
   internal static unsafe _Scalar_ptr_iterator_tag ACLayerScalarPtrTag(ACLayer*** first, ACLayer*** second) {
      _Scalar_ptr_iterator_tag result, tag;
      result = tag;
      return result;
   }
   
   /// <summary>
   /// Passes the start, the count and the value pointer to FillACLayerPointers. The allocator and
   /// both tags are ignored.
   /// </summary>
   internal static unsafe void FillACLayerRange(ACLayer** _First, ulong _Count, ACLayer** _Val, NativeBlockFourteen* allocator, _Scalar_ptr_iterator_tag scalarTag, _Range_checked_iterator_tag rangeTag) {
      FillACLayerPointers(_First, _Count, _Val);
   }
   
   /// <summary>
   /// Works like the ACLayer version: the tag selects the overload that returns *_It.
   /// </summary>
   internal static unsafe CoorTransformation** CoorTransformationIteratorBegin(CoorTransformation*** _It) {
      CoorTransformation** result;
      _Unchanged_checked_iterator_base_type_tag tag;
      result = CoorTransformationIteratorBegin(_It, tag);
      return result;
   }
   
   internal static unsafe random_access_iterator_tag* UnwrapCoorTransformationRangeTag(random_access_iterator_tag* self, CoorTransformation*** first, CoorTransformation*** last) {
      return self;
   }
   
   internal static unsafe _Scalar_ptr_iterator_tag CoorTransformationScalarPtrTag(CoorTransformation*** first, CoorTransformation*** second) {
      _Scalar_ptr_iterator_tag result, tag;
      result = tag;
      return result;
   }
   
   /// <summary>
   /// Ignores the allocator and the tags, and forwards the start, count and value to
   /// FillCoorTransformationPointers.
   /// </summary>
   internal static unsafe void FillCoorTransformationRange(CoorTransformation** _First, ulong _Count, CoorTransformation** _Val, NativeBlockFifteen* allocator, _Scalar_ptr_iterator_tag scalarTag, _Range_checked_iterator_tag rangeTag) {
      FillCoorTransformationPointers(_First, _Count, _Val);
   }
   
   /// <summary>
   /// The body is empty. The range holds pointers, and no ACLayer they point to is destructed or
   /// freed here, so any release of those objects has to happen elsewhere.
   /// </summary>
   internal static unsafe void DestroyACLayerRange(ACLayer** _First, ACLayer** _Last, NativeBlockFourteen* _Al, _Scalar_ptr_iterator_tag scalarTag) {
   }
   
   /// <summary>
   /// Returns a data-free _Undefined_move_tag. MoveACLayerRange takes that tag type, which is how a
   /// move request reaches the copy path.
   /// </summary>
   internal static unsafe _Undefined_move_tag ACLayerMoveTag(ACLayer*** iterator) {
      _Undefined_move_tag result, tag;
      result = tag;
      return result;
   }
   
   /// <summary>
   /// Empty, like DestroyACLayerRange: the CoorTransformation objects behind the pointers in the
   /// range are left untouched.
   /// </summary>
   internal static unsafe void DestroyCoorTransformationRange(CoorTransformation** _First, CoorTransformation** _Last, NativeBlockFifteen* _Al, _Scalar_ptr_iterator_tag scalarTag) {
   }
   
   internal static unsafe _Undefined_move_tag CoorTransformationMoveTag(CoorTransformation*** iterator) {
      _Undefined_move_tag result, tag;
      result = tag;
      return result;
   }
   
   /// <summary>
   /// The table kinds below repeat this pairing: a data-free scalar-pointer tag and an empty
   /// Destroy*Range. Destroying a range of table pointers therefore never affects the tables
   /// themselves.
   /// </summary>
   internal static unsafe _Scalar_ptr_iterator_tag SpheroidTableScalarPtrTag(tagSpheroidTable*** first, tagSpheroidTable*** second) {
      _Scalar_ptr_iterator_tag result, tag;
      result = tag;
      return result;
   }
   
   internal static unsafe void DestroySpheroidTableRange(tagSpheroidTable** _First, tagSpheroidTable** _Last, NativeBlockSixteen* _Al, _Scalar_ptr_iterator_tag scalarTag) {
   }
   
   internal static unsafe _Scalar_ptr_iterator_tag DatumTableScalarPtrTag(tagDatumTable*** first, tagDatumTable*** second) {
      _Scalar_ptr_iterator_tag result, tag;
      result = tag;
      return result;
   }
   
   internal static unsafe void DestroyDatumTableRange(tagDatumTable** _First, tagDatumTable** _Last, NativeBlockSeventeen* _Al, _Scalar_ptr_iterator_tag scalarTag) {
   }
   
   internal static unsafe _Scalar_ptr_iterator_tag AngleUnitTableScalarPtrTag(tagAngleUnitTable*** first, tagAngleUnitTable*** second) {
      _Scalar_ptr_iterator_tag result, tag;
      result = tag;
      return result;
   }
   
   internal static unsafe void DestroyAngleUnitTableRange(tagAngleUnitTable** _First, tagAngleUnitTable** _Last, NativeBlockEighteen* _Al, _Scalar_ptr_iterator_tag scalarTag) {
   }
   
   internal static unsafe _Scalar_ptr_iterator_tag PrimeMeridianTableScalarPtrTag(tagPrimeMeridianTable*** first, tagPrimeMeridianTable*** second) {
      _Scalar_ptr_iterator_tag result, tag;
      result = tag;
      return result;
   }
   
   internal static unsafe void DestroyPrimeMeridianTableRange(tagPrimeMeridianTable** _First, tagPrimeMeridianTable** _Last, NativeBlockNineteen* _Al, _Scalar_ptr_iterator_tag scalarTag) {
   }
   
   internal static unsafe _Scalar_ptr_iterator_tag PrjTypeTableScalarPtrTag(tagPrjTypeTable*** first, tagPrjTypeTable*** second) {
      _Scalar_ptr_iterator_tag result, tag;
      result = tag;
      return result;
   }
   
   internal static unsafe void DestroyPrjTypeTableRange(tagPrjTypeTable** _First, tagPrjTypeTable** _Last, NativeBlockTwenty* _Al, _Scalar_ptr_iterator_tag scalarTag) {
   }
   
   internal static unsafe _Scalar_ptr_iterator_tag LinearUnitTableScalarPtrTag(tagLinearUnitTable*** first, tagLinearUnitTable*** second) {
      _Scalar_ptr_iterator_tag result, tag;
      result = tag;
      return result;
   }
   
   internal static unsafe void DestroyLinearUnitTableRange(tagLinearUnitTable** _First, tagLinearUnitTable** _Last, NativeBlockTwentyOne* _Al, _Scalar_ptr_iterator_tag scalarTag) {
   }
   
   /// <summary>
   /// Uses the "different" tag type, so the call is routed through SpheroidTableIteratorUnwrap to
   /// UnwrapSpheroidTableIterator. The ACLayer and CoorTransformation begin helpers, by contrast,
   /// just dereference the iterator.
   /// </summary>
   internal static unsafe tagSpheroidTable** SpheroidTableIteratorBegin(SpheroidTableIterator* _It) {
      tagSpheroidTable** result;
      _Different_checked_iterator_base_type_tag tag;
      result = SpheroidTableIteratorUnwrap(_It, tag);
      return result;
   }
   
   /// <summary>
   /// Neither argument is read. The result is an empty tag whose type selects the pointer-element
   /// overloads.
   /// </summary>
   internal static unsafe _Scalar_ptr_iterator_tag SpheroidTableIteratorTag(SpheroidTableIterator* iterator, tagSpheroidTable*** value) {
      _Scalar_ptr_iterator_tag result, tag;
      result = tag;
      return result;
   }
   
   /// <summary>
   /// Routes the call through DatumTableIteratorUnwrap to UnwrapDatumTableIterator, the same way
   /// the spheroid version does.
   /// </summary>
   internal static unsafe tagDatumTable** DatumTableIteratorBegin(DatumTableIterator* _It) {
      tagDatumTable** result;
      _Different_checked_iterator_base_type_tag tag;
      result = DatumTableIteratorUnwrap(_It, tag);
      return result;
   }
   
   internal static unsafe _Scalar_ptr_iterator_tag DatumTableIteratorTag(DatumTableIterator* iterator, tagDatumTable*** value) {
      _Scalar_ptr_iterator_tag result, tag;
      result = tag;
      return result;
   }
   
   /// <summary>
   /// Routes the call to UnwrapAngleUnitTableIterator through the overload selected by the
   /// "different" tag.
   /// </summary>
   internal static unsafe tagAngleUnitTable** AngleUnitTableIteratorBegin(AngleUnitTableIterator* _It) {
      tagAngleUnitTable** result;
      _Different_checked_iterator_base_type_tag tag;
      result = AngleUnitTableIteratorUnwrap(_It, tag);
      return result;
   }
   
   internal static unsafe _Scalar_ptr_iterator_tag AngleUnitTableIteratorTag(AngleUnitTableIterator* iterator, tagAngleUnitTable*** value) {
      _Scalar_ptr_iterator_tag result, tag;
      result = tag;
      return result;
   }
   
   /// <summary>
   /// Routes the call to UnwrapPrimeMeridianTableIterator, following the spheroid pattern.
   /// </summary>
   internal static unsafe tagPrimeMeridianTable** PrimeMeridianTableIteratorBegin(PrimeMeridianTableIterator* _It) {
      tagPrimeMeridianTable** result;
      _Different_checked_iterator_base_type_tag tag;
      result = PrimeMeridianTableIteratorUnwrap(_It, tag);
      return result;
   }
   
   internal static unsafe _Scalar_ptr_iterator_tag PrimeMeridianTableIteratorTag(PrimeMeridianTableIterator* iterator, tagPrimeMeridianTable*** value) {
      _Scalar_ptr_iterator_tag result, tag;
      result = tag;
      return result;
   }
   
   /// <summary>
   /// Routes the call to UnwrapPrjTypeTableIterator, following the spheroid pattern.
   /// </summary>
   internal static unsafe tagPrjTypeTable** PrjTypeTableIteratorBegin(PrjTypeTableIterator* _It) {
      tagPrjTypeTable** result;
      _Different_checked_iterator_base_type_tag tag;
      result = PrjTypeTableIteratorUnwrap(_It, tag);
      return result;
   }
   
   internal static unsafe _Scalar_ptr_iterator_tag PrjTypeTableIteratorTag(PrjTypeTableIterator* iterator, tagPrjTypeTable*** value) {
      _Scalar_ptr_iterator_tag result, tag;
      result = tag;
      return result;
   }
   
   /// <summary>
   /// Routes the call to UnwrapLinearUnitTableIterator, following the spheroid pattern.
   /// </summary>
   internal static unsafe tagLinearUnitTable** LinearUnitTableIteratorBegin(LinearUnitTableIterator* _It) {
      tagLinearUnitTable** result;
      _Different_checked_iterator_base_type_tag tag;
      result = LinearUnitTableIteratorUnwrap(_It, tag);
      return result;
   }
   
   internal static unsafe _Scalar_ptr_iterator_tag LinearUnitTableIteratorTag(LinearUnitTableIterator* iterator, tagLinearUnitTable*** value) {
      _Scalar_ptr_iterator_tag result, tag;
      result = tag;
      return result;
   }
   
   /// <summary>
   /// Dereferences _It and returns the slot pointer it holds, so _It must not be null. The tag
   /// parameter exists only to pick this overload.
   /// </summary>
   internal static unsafe ACLayer** ACLayerIteratorBegin(ACLayer*** _It, _Unchanged_checked_iterator_base_type_tag unusedTag) {
      return *_It;
   }
   
   /// <summary>
   /// Returns *_It for CoorTransformation slots. Like the ACLayer overload, the tag is unused and
   /// _It must not be null.
   /// </summary>
   internal static unsafe CoorTransformation** CoorTransformationIteratorBegin(CoorTransformation*** _It, _Unchanged_checked_iterator_base_type_tag unusedTag) {
      return *_It;
   }
   
   /// <summary>
   /// Ignores both tags and copies the range into _Dest through CopyACLayerRange, returning that
   /// call's result unchanged. The source slots are not cleared afterward.
   /// </summary>
   internal static unsafe ACLayer** MoveACLayerRange(ACLayer** _First, ACLayer** _Last, ACLayer** _Dest, NativeBlockFourteen* _Al, _Undefined_move_tag moveTag, _Range_checked_iterator_tag rangeTag) {
      return CopyACLayerRange(_First, _Last, _Dest, _Al);
   }
   
   /// <summary>
   /// Performs the same copy-backed move for CoorTransformation slots through
   /// CopyCoorTransformationRange.
   /// </summary>
   internal static unsafe CoorTransformation** MoveCoorTransformationRange(CoorTransformation** _First, CoorTransformation** _Last, CoorTransformation** _Dest, NativeBlockFifteen* _Al, _Undefined_move_tag moveTag, _Range_checked_iterator_tag rangeTag) {
      return CopyCoorTransformationRange(_First, _Last, _Dest, _Al);
   }
   
   /// <summary>
   /// Drops the tag and returns the raw slot pointer that UnwrapSpheroidTableIterator extracts from
   /// the iterator. The five Unwrap overloads that follow do the same for their own table kinds.
   /// </summary>
   internal static unsafe tagSpheroidTable** SpheroidTableIteratorUnwrap(SpheroidTableIterator* _It, _Different_checked_iterator_base_type_tag unusedTag) {
      return UnwrapSpheroidTableIterator(_It);
   }
   
   internal static unsafe tagDatumTable** DatumTableIteratorUnwrap(DatumTableIterator* _It, _Different_checked_iterator_base_type_tag unusedTag) {
      return UnwrapDatumTableIterator(_It);
   }
   
   internal static unsafe tagAngleUnitTable** AngleUnitTableIteratorUnwrap(AngleUnitTableIterator* _It, _Different_checked_iterator_base_type_tag unusedTag) {
      return UnwrapAngleUnitTableIterator(_It);
   }
   
   internal static unsafe tagPrimeMeridianTable** PrimeMeridianTableIteratorUnwrap(PrimeMeridianTableIterator* _It, _Different_checked_iterator_base_type_tag unusedTag) {
      return UnwrapPrimeMeridianTableIterator(_It);
   }
   
   internal static unsafe tagPrjTypeTable** PrjTypeTableIteratorUnwrap(PrjTypeTableIterator* _It, _Different_checked_iterator_base_type_tag unusedTag) {
      return UnwrapPrjTypeTableIterator(_It);
   }
   
   internal static unsafe tagLinearUnitTable** LinearUnitTableIteratorUnwrap(LinearUnitTableIterator* _It, _Different_checked_iterator_base_type_tag unusedTag) {
      return UnwrapLinearUnitTableIterator(_It);
   }
   
   /// <summary>
   /// Returns self without reading the iterator. The pointer is used only as a random-access tag.
   /// </summary>
   internal static unsafe random_access_iterator_tag* ACLayerRandomAccessTag(random_access_iterator_tag* self, ACLayer*** iterator) {
      return self;
   }
   
   internal static unsafe random_access_iterator_tag* CoorTransformationRandomAccessTag(random_access_iterator_tag* self, CoorTransformation*** iterator) {
      return self;
   }
   
   /// <summary>
   /// Always runs DestroyObjectIndexingBuffer, then frees the storage only when bit 0 of flags is
   /// set. For example, flags 0 or 2 destroys the object but keeps the memory, while 1 or 3 also
   /// deletes it. The same address comes back either way, and once the storage is deleted it must
   /// not be dereferenced.
   /// </summary>
   internal static unsafe void* ReleaseObjectIndexingBuffer(ObjectIndexingBuffer* self, uint flags) {
      DestroyObjectIndexingBuffer(self);
      if ((flags & 1u) != 0u) {
         delete((void*)self);
      }
      return (void*)self;
   }
   
   /// <summary>
   /// Casts the holder to ObjectIndexingBase and releases it through ReleaseObjectIndexingBase. The
   /// holder's storage itself is not deleted here.
   /// </summary>
   internal static unsafe void ReleaseObjectIndexingHolder(ObjectIndexingHolder* self) {
      ReleaseObjectIndexingBase((ObjectIndexingBase*)self);
   }
   
   /// <summary>
   /// Returns self unchanged, giving callers the block's own address.
   /// </summary>
   internal static unsafe NativeBlockTwentyTwo* ObjectIndexingParametersBegin(NativeBlockTwentyTwo* self) {
      return self;
   }
   
   /// <summary>
   /// Like AssignLinearUnitTable, it copies nothing from other and returns self.
   /// </summary>
   [SpecialName]
   internal static unsafe NativeBlockTwentyTwo* AssignObjectIndexingParameters(NativeBlockTwentyTwo* self, NativeBlockTwentyTwo* other) {
      return self;
   }
   
   /// <summary>
   /// Frees a buffer from AllocObjectIndexingParametersBuffer with one delete. The count is
   /// ignored, and the parameter objects the slots point to are not released.
   /// </summary>
   internal static unsafe void FreeObjectIndexingParametersBuffer(NativeBlockTwentyTwo* self, ObjectIndexingParameters** _Ptr, ulong unusedCount) {
      delete((void*)_Ptr);
   }
   
   internal static unsafe ObjectIndexingParameters** AllocObjectIndexingParametersBuffer(NativeBlockTwentyTwo* self, ulong _Count) {
      return AllocateObjectIndexingParametersArray(_Count, 0L);
   }
   
   /// <summary>
   /// Returns the same fixed maximum as the other MaxSize methods, because the positive constant
   /// always wins the test.
   /// </summary>
   internal static unsafe ulong MaxSizeObjectIndexingParametersVector(NativeBlockTwentyTwo* self) {
      ulong maxCount = 2305843009213693951ul;
      ulong chosen;
      if (0ul < maxCount) {
         chosen = maxCount;
      } else {
         chosen = 1ul;
      }
      return chosen;
   }
   
   internal static unsafe AllocatorRef* AssignAllocatorFromObjectIndexingParameters(AllocatorRef* self, NativeBlockTwentyTwo* allocator) {
      return self;
   }
   
   internal static unsafe _Scalar_ptr_iterator_tag ObjectIndexingParametersScalarPtrTag(ObjectIndexingParameters*** first, ObjectIndexingParameters*** second) {
      _Scalar_ptr_iterator_tag result, tag;
      result = tag;
      return result;
   }
   
   /// <summary>
   /// Empty: the ObjectIndexingParameters objects behind the range's pointers are neither destroyed
   /// nor freed.
   /// </summary>
   internal static unsafe void DestroyObjectIndexingParametersRange(ObjectIndexingParameters** _First, ObjectIndexingParameters** _Last, NativeBlockTwentyTwo* _Al, _Scalar_ptr_iterator_tag scalarTag) {
   }
   
   /// <summary>
   /// Forwards the start, count and value to FillObjectIndexingParametersPointers and ignores the
   /// allocator and the tags.
   /// </summary>
   internal static unsafe void FillObjectIndexingParametersRange(ObjectIndexingParameters** _First, ulong _Count, ObjectIndexingParameters** _Val, NativeBlockTwentyTwo* allocator, _Scalar_ptr_iterator_tag scalarTag, _Range_checked_iterator_tag rangeTag) {
      FillObjectIndexingParametersPointers(_First, _Count, _Val);
   }
   
   internal static unsafe random_access_iterator_tag* ObjectIndexingParametersRandomAccessTag(random_access_iterator_tag* self, ObjectIndexingParameters*** iterator) {
      return self;
   }
   
   /// <summary>
   /// Uses the "unchanged" tag to reach the overload that returns *_It directly.
   /// </summary>
   internal static unsafe ObjectIndexingParameters** ObjectIndexingParametersIteratorBegin(ObjectIndexingParameters*** _It) {
      ObjectIndexingParameters** result;
      _Unchanged_checked_iterator_base_type_tag tag;
      result = ObjectIndexingParametersIteratorBegin(_It, tag);
      return result;
   }
   
   internal static unsafe ObjectIndexingParameters** ObjectIndexingParametersIteratorBegin(ObjectIndexingParameters*** _It, _Unchanged_checked_iterator_base_type_tag unusedTag) {
      return *_It;
   }
   
   /// <summary>
   /// Reinterprets self as ObjectIndexingParameters and iParams as ObjectIndexParameters, then
   /// initializes through InitObjectIndexingParameters with the same table ID, subtable and flag.
   /// Both casts require each spatial type to begin with the layout of its object-indexing
   /// counterpart.
   /// </summary>
   internal static unsafe IndexingParameters* InitSpatialIndexingParameters(IndexingParameters* self, int tableID, int subTable, [MarshalAs(UnmanagedType.U1)] bool indexing, PriveRo.Syvotro.Core.SpatialAPI.DBSpatialIndex.IndexParameters* iParams) {
      InitObjectIndexingParameters((ObjectIndexingParameters*)self, tableID, subTable, indexing, (ObjectIndexParameters*)iParams);
      return self;
   }
   
   /// <summary>
   /// Writes four fixed values through SetSpatialIndexParameters. Their order has to match that
   /// function's parameter order.
   /// </summary>
   internal static unsafe void SetDefaultSpatialIndexParameters(PriveRo.Syvotro.Core.SpatialAPI.DBSpatialIndex.IndexParameters* self) {
      SetSpatialIndexParameters(self, 10, 10, 3, 100);
   }
   
   /// <summary>
   /// Writes two fixed values through SetSemanticIndexParameters, in that function's parameter
   /// order.
   /// </summary>
   internal static unsafe void SetDefaultSemanticIndexParameters(PriveRo.Syvotro.Core.SpatialAPI.DBSemanticIndex.IndexParameters* self) {
      SetSemanticIndexParameters(self, 200, 50);
   }
   
   /// <summary>
   /// Compares the two values as unsigned bytes and returns true only when the first is strictly
   /// greater. For example, 200 against 100 gives true, and equal values give false. Neither
   /// pointer is checked for null.
   /// </summary>
   [return: MarshalAs(UnmanagedType.U1)]
   internal static unsafe bool CompareByte(void* elem1, void* elem2) {
      int greater;
      if (*(byte*)elem1 > *(byte*)elem2) {
         greater = 1;
      } else {
         greater = 0;
      }
      return greater != 0;
   }
   
   /// <summary>
   /// Compares as signed 16-bit values, so -1 against 1 gives false, and equal values give false.
   /// </summary>
   [return: MarshalAs(UnmanagedType.U1)]
   internal static unsafe bool CompareShort(void* elem1, void* elem2) {
      int greater;
      if (*(short*)elem1 > *(short*)elem2) {
         greater = 1;
      } else {
         greater = 0;
      }
      return greater != 0;
   }
   
   /// <summary>
   /// Reads 4-byte int values, so both pointers must address at least four readable bytes. It
   /// returns true only when the first value is strictly greater.
   /// </summary>
   [return: MarshalAs(UnmanagedType.U1)]
   internal static unsafe bool CompareLong(void* elem1, void* elem2) {
      int greater;
      if (*(int*)elem1 > *(int*)elem2) {
         greater = 1;
      } else {
         greater = 0;
      }
      return greater != 0;
   }
   
   /// <summary>
   /// Reads signed 8-byte values and returns true only on a strict greater-than. Equal values give
   /// false.
   /// </summary>
   [return: MarshalAs(UnmanagedType.U1)]
   internal static unsafe bool CompareLongLong(void* elem1, void* elem2) {
      int greater;
      if (*(long*)elem1 > *(long*)elem2) {
         greater = 1;
      } else {
         greater = 0;
      }
      return greater != 0;
   }
   
   /// <summary>
   /// Returns true only when the first float is strictly greater. If either value is NaN, the
   /// comparison is false in both directions.
   /// </summary>
   [return: MarshalAs(UnmanagedType.U1)]
   internal static unsafe bool CompareFloat(void* elem1, void* elem2) {
      int greater;
      if (*(float*)elem1 > *(float*)elem2) {
         greater = 1;
      } else {
         greater = 0;
      }
      return greater != 0;
   }
   
   /// <summary>
   /// The double version follows the same rules as CompareFloat, including false whenever either
   /// side is NaN.
   /// </summary>
   [return: MarshalAs(UnmanagedType.U1)]
   internal static unsafe bool CompareDouble(void* elem1, void* elem2) {
      int greater;
      if (*(double*)elem1 > *(double*)elem2) {
         greater = 1;
      } else {
         greater = 0;
      }
      return greater != 0;
   }
   
   /// <summary>
   /// Calls nbs on the object first, then deletes the storage only when flags has bit 0 set. For
   /// example, flags 0 keeps the memory and flags 1 frees it. The returned address is the input in
   /// both cases.
   /// </summary>
   internal static unsafe void* ReleaseScaleInflectionBuffer(ScaleInflection* self, uint flags) {
      nbs(self);
      if ((flags & 1u) != 0u) {
         delete((void*)self);
      }
      return (void*)self;
   }
   
   /// <summary>
   /// Destroys the buffer's contents through DestroyScaleInflectionBuffer, then uses the same bit-0
   /// rule to decide whether to delete the buffer's own storage.
   /// </summary>
   internal static unsafe void* ReleaseScaleInflectionVector(ScaleInflectionBuffer* self, uint flags) {
      DestroyScaleInflectionBuffer(self);
      if ((flags & 1u) != 0u) {
         delete((void*)self);
      }
      return (void*)self;
   }
   
   /// <summary>
   /// Casts the holder to ScaleInflectionBase and releases it through ReleaseScaleInflectionBase,
   /// without deleting the holder itself.
   /// </summary>
   internal static unsafe void ReleaseScaleInflectionHolder(ScaleInflectionHolder* self) {
      ReleaseScaleInflectionBase((ScaleInflectionBase*)self);
   }
   
   /// <summary>
   /// Treats self as an IteratorRange and initializes it from the untyped slot pointer and
   /// container, so IteratorProxy must begin with that layout. Returns self.
   /// </summary>
   internal static unsafe IteratorProxy* InitVoidPointerVector(IteratorProxy* self, void** _Ptr, _Container_base_aux* _Pvector) {
      InitIteratorRange((IteratorRange*)self, _Ptr, _Pvector);
      return self;
   }
   
   /// <summary>
   /// Returns self unchanged. Callers receive the block's own address as the allocator reference.
   /// </summary>
   internal static unsafe NativeBlockTwentyThree* ObjectIndexingAllocatorRef(NativeBlockTwentyThree* self) {
      return self;
   }
}
