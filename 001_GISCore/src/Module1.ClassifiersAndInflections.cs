/*
 * Static unsafe helpers that work on native memory through raw pointers. They cover iterator and
 * foreach plumbing over attribute vectors; construction, moving and freeing of attribute,
 * classifier-pointer and inflection arrays; a copy-only codec; point-sized boxes; classifier-entry
 * overloads; GDI object wrappers; small math wrappers; and a random key generator. Many methods
 * are thin forwarders: they call another helper, add fixed tag or default arguments, and return
 * the pointer they were given so calls can be chained. The methods keep no state of their own.
 * Every value lives in memory the caller owns, so keeping pointers valid and alive is the caller's
 * duty.
 */
using System.Security.Cryptography;
using PriveRo.Syvotro.Core.GISCore;

internal partial class Module1
{
    /// <summary>
    /// The allocator argument is not read. The block comes from AllocateAttributeArray with a null
    /// second argument, so every allocator yields the same kind of array.
    /// </summary>
    internal static unsafe AttributeDescription* AllocateAttributes(NativeTypes.AttributeAllocator* allocator, ulong count)
    {
        return AllocateAttributeArray(count, null);
    }

    /// <summary>
    /// Defined as the negation of IsIteratorEqual, so the two tests can never disagree.
    /// </summary>
    internal static unsafe bool IsIteratorNotEqual(NativeTypes.AttributeConstIterator* iterator, NativeTypes.AttributeConstIterator* right)
    {
        return !IsIteratorEqual(iterator, right);
    }

    /// <summary>
    /// Nothing is added to the vector. The cursor block is reinterpreted as a const iterator, set
    /// to point at pointer within vector, and returned for chaining.
    /// </summary>
    internal static unsafe NativeTypes.NativeBlock38* InsertAttribute(NativeTypes.NativeBlock38* cursor, AttributeDescription* pointer, NativeTypes._Container_base_aux* vector)
    {
        ConstructAttributeIterator((NativeTypes.AttributeConstIterator*)cursor, pointer, vector);
        return cursor;
    }

    /// <summary>
    /// Clears the iterator state by passing the same memory down through ResetCursorBase to
    /// ClearIteratorBase, viewing it as each base type in turn.
    /// </summary>
    internal static unsafe NativeTypes.AttributeIteratorHolder* ResetCursor(NativeTypes.AttributeIteratorHolder* cursor)
    {
        ResetCursorBase((NativeTypes.LongValue23*)cursor);
        return cursor;
    }

    internal static unsafe NativeTypes.LongValue23* ResetCursorBase(NativeTypes.LongValue23* cursor)
    {
        ClearIteratorBase((NativeTypes._Iterator_base_aux*)cursor);
        return cursor;
    }

    /// <summary>
    /// The allocator is not read. The constant is positive, so the comparison always selects it and
    /// the fallback of 1 is not reached.
    /// </summary>
    internal static unsafe ulong GetMaxAllocationCount(NativeTypes.AttributeAllocator* allocator)
    {
        ulong maxCount = 768614336404564650ul;
        return 0ul < maxCount ? maxCount : 1ul;
    }

    /// <summary>
    /// offset is signed, so a negative value moves the cursor backwards. The cursor memory is
    /// treated as an attribute const iterator.
    /// </summary>
    internal static unsafe NativeTypes.NativeBlock38* AdvanceCursor(NativeTypes.NativeBlock38* cursor, long offset)
    {
        AdvanceIteratorBy((NativeTypes.AttributeConstIterator*)cursor, offset);
        return cursor;
    }

    /// <summary>
    /// The address check skips the exchange when both pointers name the same slot; every Swap
    /// helper in this class follows the same pattern.
    /// </summary>
    internal static unsafe void SwapInt32(int* left, int* right)
    {
        if (left != right)
        {
            int value = *left;
            *left = *right;
            *right = value;
        }
    }

    internal static unsafe void SwapUInt16(ushort* left, ushort* right)
    {
        if (left != right)
        {
            ushort value = *left;
            *left = *right;
            *right = value;
        }
    }

    internal static unsafe void SwapPointerValues(void** left, void** right)
    {
        if (left != right)
        {
            void* value = *left;
            *left = *right;
            *right = value;
        }
    }

    /// <summary>
    /// Returns null without reading its argument. Each GetNull helper here does the same and only
    /// supplies a typed null pointer.
    /// </summary>
    internal static unsafe boost.SequenceTag* GetNullIteratorBase(NativeTypes.AttributeVector* vector)
    {
        return null;
    }

    internal static unsafe boost.mpl.SequenceType* GetNullSequence(boost.SequenceTag* tag)
    {
        return null;
    }

    internal static unsafe boost.mpl.ForeachStateType* GetNullForeachState(NativeTypes.AttributeVector* vector, int index)
    {
        return null;
    }

    internal static unsafe boost.mpl.FoldType* GetNullFold(boost.mpl.SequenceType* sequence, boost.mpl.ForeachStateType* state)
    {
        return null;
    }

    internal static unsafe boost.@foreach.ForeachCursorType* GetNullForeachCursor(NativeTypes.AttributeVector** vector, int index)
    {
        return null;
    }

    internal static unsafe boost.mpl.BeginMarkerType* GetNullBeginMarker(boost.@foreach.ForeachCursorType* cursor)
    {
        return null;
    }

    internal static unsafe boost.@foreach.ForeachEndType* GetNullForeachEnd(NativeTypes.AttributeVector** vector, int index)
    {
        return null;
    }

    internal static unsafe boost.mpl.TransformType* GetNullTransform(boost.mpl.BeginMarkerType* marker, boost.@foreach.ForeachEndType* end)
    {
        return null;
    }

    internal static unsafe boost.mpl.CombineType* GetNullCombine(boost.mpl.FoldType* fold, boost.mpl.TransformType* transform)
    {
        return null;
    }

    internal static unsafe boost.mpl.IndexType* GetNullIndex(NativeTypes.AttributeVector* vector)
    {
        return null;
    }

    internal static unsafe boost.foreach_detail_.LookupType* GetNullLookup(NativeTypes.AttributeVector* vector, boost.mpl.IndexType* index)
    {
        return null;
    }

    /// <summary>
    /// The foreach slots hold attribute const iterators, so both are cast back and compared;
    /// equality means the loop has finished. The tag is not read.
    /// </summary>
    internal static unsafe bool IsForeachAtEnd(boost.foreach_detail_.auto_any_base* current, boost.foreach_detail_.auto_any_base* end, boost.foreach_detail_.LookupType* tag)
    {
        return IsIteratorEqual(CastToIterator(current), CastToIterator(end));
    }

    /// <summary>
    /// Moves the iterator held in the foreach slot forward by one element, in place.
    /// </summary>
    internal static unsafe void AdvanceForeach(boost.foreach_detail_.auto_any_base* current, boost.foreach_detail_.LookupType* tag)
    {
        IncrementIterator(CastToIterator(current));
    }

    /// <summary>
    /// Dereferences the held iterator; the result is meaningful only while IsForeachAtEnd reports
    /// false.
    /// </summary>
    internal static unsafe AttributeDescription* GetForeachCurrent(boost.foreach_detail_.auto_any_base* current, boost.foreach_detail_.LookupType* tag)
    {
        return DereferenceIterator(CastToIterator(current));
    }

    internal static unsafe void SwapForeachBases(NativeTypes.AttributeVector* left, NativeTypes.AttributeVector* right)
    {
        SwapAttributeVectors(left, right);
    }

    internal static unsafe void SwapUInt32(uint* left, uint* right)
    {
        if (left != right)
        {
            uint value = *left;
            *left = *right;
            *right = value;
        }
    }

    internal static unsafe boost.TypeBase* GetNullTypeBase(NativeTypes.AttributeVector* vector)
    {
        return null;
    }

    internal static unsafe boost.foreach_detail_.IndexedLookupType* GetNullLookupByIndex(NativeTypes.AttributeVector* vector, boost.mpl.ForeachStateType* state)
    {
        return null;
    }

    /// <summary>
    /// Same end test as IsForeachAtEnd, but each slot is first read as a NativeBlock38 cursor and
    /// then viewed as a const iterator.
    /// </summary>
    internal static unsafe bool IsForeachAtEndIb(boost.foreach_detail_.auto_any_base* current, boost.foreach_detail_.auto_any_base* end, boost.foreach_detail_.IndexedLookupType* tag)
    {
        return IsIteratorEqual((NativeTypes.AttributeConstIterator*)CastToAttributeCursor(current), (NativeTypes.AttributeConstIterator*)CastToAttributeCursor(end));
    }

    /// <summary>
    /// ResetAttributeCursor increments the cursor, so this steps to the next attribute rather than
    /// rewinding.
    /// </summary>
    internal static unsafe void AdvanceForeachIb(boost.foreach_detail_.auto_any_base* current, boost.foreach_detail_.IndexedLookupType* tag)
    {
        ResetAttributeCursor(CastToAttributeCursor(current));
    }

    internal static unsafe AttributeDescription* GetForeachCurrentIb(boost.foreach_detail_.auto_any_base* current, boost.foreach_detail_.IndexedLookupType* tag)
    {
        return GetCurrentAttribute(CastToAttributeCursor(current));
    }

    internal static unsafe NativeTypes.AllocatorRef* PassThroughEg(NativeTypes.AllocatorRef* target, NativeTypes.AttributeAllocator* source)
    {
        return target;
    }

    /// <summary>
    /// Stores the vector pointer in the holder's first pointer-sized slot and returns the holder.
    /// CopyForeachPointerAlt does the same for its own holder type.
    /// </summary>
    internal static unsafe boost.foreach_detail_.ForeachPointerHolder* CopyForeachPointer(boost.foreach_detail_.ForeachPointerHolder* holder, NativeTypes.AttributeVector** value)
    {
        *(NativeTypes.AttributeVector**)holder = *value;
        return holder;
    }

    internal static unsafe boost.foreach_detail_.ForeachPointerHolderAlt* CopyForeachPointerAlt(boost.foreach_detail_.ForeachPointerHolderAlt* holder, NativeTypes.AttributeVector** value)
    {
        *(NativeTypes.AttributeVector**)holder = *value;
        return holder;
    }

    internal static unsafe AttributeDescription* GetCurrentAttribute(NativeTypes.NativeBlock38* cursor)
    {
        return DereferenceIterator((NativeTypes.AttributeConstIterator*)cursor);
    }

    internal static unsafe NativeTypes.NativeBlock38* ResetAttributeCursor(NativeTypes.NativeBlock38* cursor)
    {
        IncrementIterator((NativeTypes.AttributeConstIterator*)cursor);
        return cursor;
    }

    /// <summary>
    /// GetForeachBaseAtIndex returns the vector unchanged, so this is an identity call with index
    /// 0.
    /// </summary>
    internal static unsafe NativeTypes.AttributeVector* GetForeachBase(NativeTypes.AttributeVector* vector)
    {
        return GetForeachBaseAtIndex(vector, 0);
    }

    /// <summary>
    /// Reads the foreach slot as a pointer to a vector pointer, which is the layout
    /// CopyForeachPointer writes.
    /// </summary>
    internal static unsafe NativeTypes.AttributeVector** CastForeachToPointer(boost.foreach_detail_.auto_any_base* any)
    {
        return (NativeTypes.AttributeVector**)any;
    }

    internal static unsafe NativeTypes.AttributeVector* IdentityBase(NativeTypes.AttributeVector* vector)
    {
        return vector;
    }

    /// <summary>
    /// Through AssignIteratorValue and GetVectorBegin, the iterator is set to the vector's begin
    /// position. AssignIteratorBackward sets it to the end position instead.
    /// </summary>
    internal static unsafe NativeTypes.AttributeConstIterator* AssignIteratorForward(NativeTypes.AttributeConstIterator* iterator, NativeTypes.AttributeVector* vector)
    {
        AssignIteratorValue(iterator, vector);
        return iterator;
    }

    internal static unsafe NativeTypes.AttributeConstIterator* AssignIteratorBackward(NativeTypes.AttributeConstIterator* iterator, NativeTypes.AttributeVector* vector)
    {
        AssignIteratorValueReverse(iterator, vector);
        return iterator;
    }

    internal static unsafe NativeTypes.AttributeConstIterator* CastToIterator(boost.foreach_detail_.auto_any_base* any)
    {
        return (NativeTypes.AttributeConstIterator*)any;
    }

    internal static unsafe NativeTypes.AttributeVector* GetForeachBaseAlt(NativeTypes.AttributeVector* vector)
    {
        return GetForeachBaseAtIndexAlt(vector, 0);
    }

    internal static unsafe NativeTypes.AttributeVector** CastForeachToPointerAlt(boost.foreach_detail_.auto_any_base* any)
    {
        return (NativeTypes.AttributeVector**)any;
    }

    internal static unsafe NativeTypes.AttributeVector* IdentityBaseAlt(NativeTypes.AttributeVector* vector)
    {
        return vector;
    }

    /// <summary>
    /// The same begin and end pair as the iterator versions above, written into a NativeBlock38
    /// cursor.
    /// </summary>
    internal static unsafe NativeTypes.NativeBlock38* AssignAttributeForward(NativeTypes.NativeBlock38* cursor, NativeTypes.AttributeVector* vector)
    {
        AssignAttributeValue(cursor, vector);
        return cursor;
    }

    internal static unsafe NativeTypes.NativeBlock38* AssignAttributeBackward(NativeTypes.NativeBlock38* cursor, NativeTypes.AttributeVector* vector)
    {
        AssignAttributeValueReverse(cursor, vector);
        return cursor;
    }

    internal static unsafe NativeTypes.NativeBlock38* CastToAttributeCursor(boost.foreach_detail_.auto_any_base* any)
    {
        return (NativeTypes.NativeBlock38*)any;
    }

    /// <summary>
    /// Unwraps the iterator by reading the attribute pointer it holds; the tag argument only
    /// selects the unchanged-iterator overload.
    /// </summary>
    internal static unsafe AttributeDescription* GetFirstAttribute(AttributeDescription** iterator)
    {
        return GetFirstAttributeChecked(iterator, default(NativeTypes._Unchanged_checked_iterator_base_type_tag));
    }

    internal static unsafe NativeTypes.random_access_iterator_tag* GetRandomAccessTagAttribute(NativeTypes.random_access_iterator_tag* tag, AttributeDescription** first, AttributeDescription** second)
    {
        return tag;
    }

    /// <summary>
    /// Tag getters such as this one return a default value or echo the tag pointer, and never read
    /// the iterators passed in.
    /// </summary>
    internal static unsafe NativeTypes._Nonscalar_ptr_iterator_tag GetNonscalarAttributeTag(AttributeDescription** first, AttributeDescription** second)
    {
        return default(NativeTypes._Nonscalar_ptr_iterator_tag);
    }

    internal static unsafe NativeTypes._Undefined_move_tag GetUndefinedMoveTagAttribute(AttributeDescription** iterator)
    {
        return default(NativeTypes._Undefined_move_tag);
    }

    /// <summary>
    /// Returns true for any pair, so every attribute allocator compares equal to every other.
    /// </summary>
    internal static unsafe bool IsAllocatorEqual(NativeTypes.AttributeAllocator* first, NativeTypes.AttributeAllocator* second)
    {
        return true;
    }

    internal static unsafe void SwapAttributePointers(AttributeDescription** left, AttributeDescription** right)
    {
        if (left != right)
        {
            AttributeDescription* value = *left;
            *left = *right;
            *right = value;
        }
    }

    /// <summary>
    /// The allocator is not read. ConstructAttributeValue builds the element at pointer from value.
    /// </summary>
    internal static unsafe void ConstructAttribute(NativeTypes.AttributeAllocator* allocator, AttributeDescription* pointer, AttributeDescription* value)
    {
        ConstructAttributeValue(pointer, value);
    }

    /// <summary>
    /// Runs the destructor only. DestroyAttributeRaw calls FreeAttribute with flags 0, so the
    /// memory stays allocated.
    /// </summary>
    internal static unsafe void DestroyAttribute(NativeTypes.AttributeAllocator* allocator, AttributeDescription* pointer)
    {
        DestroyAttributeRaw(pointer);
    }

    internal static unsafe NativeTypes.AttributeVector* GetForeachBaseAtIndex(NativeTypes.AttributeVector* vector, int index)
    {
        return vector;
    }

    internal static unsafe NativeTypes.AttributeVector* GetForeachBaseAtIndexAlt(NativeTypes.AttributeVector* vector, int index)
    {
        return vector;
    }

    internal static unsafe NativeTypes.AttributeConstIterator* AssignIteratorValue(NativeTypes.AttributeConstIterator* iterator, NativeTypes.AttributeVector* vector)
    {
        GetVectorBegin(vector, iterator);
        return iterator;
    }

    internal static unsafe NativeTypes.AttributeConstIterator* AssignIteratorValueReverse(NativeTypes.AttributeConstIterator* iterator, NativeTypes.AttributeVector* vector)
    {
        GetVectorEnd(vector, iterator);
        return iterator;
    }

    internal static unsafe NativeTypes.NativeBlock38* AssignAttributeValue(NativeTypes.NativeBlock38* cursor, NativeTypes.AttributeVector* vector)
    {
        GetVectorBegin(vector, cursor);
        return cursor;
    }

    internal static unsafe NativeTypes.NativeBlock38* AssignAttributeValueReverse(NativeTypes.NativeBlock38* cursor, NativeTypes.AttributeVector* vector)
    {
        GetVectorEnd(vector, cursor);
        return cursor;
    }

    internal static unsafe AttributeDescription* GetIteratorFirst(NativeTypes.AttributeConstIterator* iterator)
    {
        return GetIteratorChecked(iterator, default(NativeTypes._Different_checked_iterator_base_type_tag));
    }

    internal static unsafe NativeTypes._Nonscalar_ptr_iterator_tag GetDifferentIteratorTag(NativeTypes.AttributeConstIterator* iterator, AttributeDescription** pointer)
    {
        return default(NativeTypes._Nonscalar_ptr_iterator_tag);
    }

    internal static unsafe AttributeDescription* GetFirstAttributeChecked(AttributeDescription** iterator, NativeTypes._Unchanged_checked_iterator_base_type_tag tag)
    {
        return *iterator;
    }

    /// <summary>
    /// The allocator, move tag and range tag only pick this overload. The move itself is done by
    /// UncheckedMoveAttributes, whose result is returned.
    /// </summary>
    internal static unsafe AttributeDescription* MoveAttributeRange(AttributeDescription* first, AttributeDescription* last, AttributeDescription* destination, NativeTypes.AttributeAllocator* allocator, NativeTypes._Undefined_move_tag moveTag, NativeTypes._Range_checked_iterator_tag rangeTag)
    {
        return UncheckedMoveAttributes(first, last, destination, allocator);
    }

    internal static unsafe void DestroyAttributeRaw(AttributeDescription* pointer)
    {
        FreeAttribute(pointer, 0u);
    }

    /// <summary>
    /// Bit 0 of flags decides whether memory is released after destruction: flags 1 destructs and
    /// deletes, while flags 0 only destructs. The input pointer is returned in both cases, and
    /// after a delete it must not be used.
    /// </summary>
    internal static unsafe void* FreeAttribute(AttributeDescription* attribute, uint flags)
    {
        DestructAttributeDescription(attribute);
        if ((flags & 1u) != 0u)
        {
            delete(attribute);
        }
        return attribute;
    }

    internal static unsafe AttributeDescription* GetIteratorChecked(NativeTypes.AttributeConstIterator* iterator, NativeTypes._Different_checked_iterator_base_type_tag tag)
    {
        return GetIteratorPointer(iterator);
    }

    internal static unsafe void SwapAuxContainers(NativeTypes._Aux_cont** left, NativeTypes._Aux_cont** right)
    {
        if (left != right)
        {
            NativeTypes._Aux_cont* value = *left;
            *left = *right;
            *right = value;
        }
    }

    /// <summary>
    /// First swaps the aux container pointers stored at the start of each base, then calls
    /// SwapAuxOwners on the values now in place. Reversing the two steps would pass SwapAuxOwners
    /// the pre-swap pointers.
    /// </summary>
    internal static unsafe void SwapContainerBase(NativeTypes._Container_base_aux* container, NativeTypes._Container_base_aux* right)
    {
        SwapAuxContainers((NativeTypes._Aux_cont**)container, (NativeTypes._Aux_cont**)right);
        SwapAuxOwners(*(NativeTypes._Aux_cont**)container, *(NativeTypes._Aux_cont**)right);
    }

    /// <summary>
    /// No compression takes place: packedSize is set to size and size bytes are copied, so
    /// packedBuffer needs room for at least size bytes. codec and dim are not read, and the result
    /// is always 0.
    /// </summary>
    internal static unsafe int PackBuffer(BaseCodec* codec, void* buffer, int size, Dimension2D* dim, void* packedBuffer, int* packedSize)
    {
        *packedSize = size;
        memcpy(packedBuffer, buffer, (ulong)*packedSize);
        return 0;
    }

    /// <summary>
    /// The inverse of PackBuffer: copies packedSize bytes back into buffer, which must be at least
    /// that large.
    /// </summary>
    internal static unsafe int UnpackBuffer(BaseCodec* codec, void* packedBuffer, int packedSize, Dimension2D* dim, void* buffer)
    {
        memcpy(buffer, packedBuffer, (ulong)packedSize);
        return 0;
    }

    /// <summary>
    /// Returns 0 without reading the buffer or writing to value. The parameter and status helpers
    /// below likewise return 0 or do nothing.
    /// </summary>
    internal static unsafe int ReadPackedValue(BaseCodec* codec, void* packedBuffer, int packedSize, Dimension2D* dim, Dimension2D* pos, void* value)
    {
        return 0;
    }

    internal static unsafe int ProcessParams(BaseCodec* codec, void* parameters, int size)
    {
        return 0;
    }

    internal static unsafe void ApplyParams(BaseCodec* codec, void* parameters)
    {
    }

    internal static unsafe int GetCodecStatus(BaseCodec* codec)
    {
        return 0;
    }

    internal static unsafe int ValidateParams(BaseCodec* codec, void* parameters)
    {
        return 0;
    }

    /// <summary>
    /// Passes x and y twice and z twice, so both bounds on every axis equal the point and the box
    /// has zero extent. The three siblings below do the same for their box types, two of them in
    /// float.
    /// </summary>
    internal static unsafe void SetBox2DPoint(Box2D* box, double x, double y, double z)
    {
        SetBox2DBounds(box, x, y, x, y, z, z);
    }

    internal static unsafe void SetATBoxPoint(ATBox* box, double x, double y, double z)
    {
        SetATBoxBounds(box, x, y, x, y, z, z);
    }

    internal static unsafe void SetATBox2d4Point(ATBox2d4* box, float x, float y, float z)
    {
        SetATBox2d4Bounds(box, x, y, x, y, z, z);
    }

    internal static unsafe void SetATBox4Point(ATBox4* box, float x, float y, float z)
    {
        SetATBox4Bounds(box, x, y, x, y, z, z);
    }

    /// <summary>
    /// Forwards to the full overload with 0 in the slot where AddOpaqueClassifierEntry passes 255,
    /// and with true for the following flag.
    /// </summary>
    internal static unsafe void AddClassifierEntry(ACClassifier* classifier, double value, byte red, byte green, byte blue, sbyte* text)
    {
        AddClassifierEntry(classifier, value, red, green, blue, 0, true, text);
    }

    internal static unsafe void AddOpaqueClassifierEntry(ACClassifier* classifier, double value, byte red, byte green, byte blue, sbyte* text)
    {
        AddOpaqueClassifierEntry(classifier, value, red, green, blue, 255, true, text);
    }

    /// <summary>
    /// Inserts at index, passing 255 in that same slot and true for the flag.
    /// </summary>
    internal static unsafe void InsertClassifierEntry(ACClassifier* classifier, int index, double value, byte red, byte green, byte blue, sbyte* text)
    {
        InsertClassifierEntry(classifier, index, value, red, green, blue, 255, true, text);
    }

    /// <summary>
    /// The three-channel overload fills only red, green and blue, so alpha is set to 255 first and
    /// comes back as 255 on every call. The return value is that overload's result.
    /// </summary>
    internal static unsafe bool TryGetClassifierColor(ACClassifier* classifier, int index, byte* red, byte* green, byte* blue, byte* alpha)
    {
        *alpha = 255;
        return TryGetClassifierColor(classifier, index, red, green, blue);
    }

    internal static unsafe NativeTypes.ClassifierAllocator* IdentityAllocator(NativeTypes.ClassifierAllocator* allocator)
    {
        return allocator;
    }

    /// <summary>
    /// Moves a classifier iterator by a signed offset, treating the block as a classifier const
    /// iterator.
    /// </summary>
    internal static unsafe NativeTypes.NativeBlock31* AdvanceIteratorRef(NativeTypes.NativeBlock31* iterator, long offset)
    {
        AdvanceClassifierIterator((NativeTypes.ClassifierConstIterator*)iterator, offset);
        return iterator;
    }

    internal static unsafe NativeTypes._Undefined_move_tag GetUndefinedMoveTagClassifier(ATClassifierDesc*** iterator)
    {
        return default(NativeTypes._Undefined_move_tag);
    }

    /// <summary>
    /// Forwards first, count and value to FillClassifierPointers; the allocator and both tags are
    /// not read.
    /// </summary>
    internal static unsafe void FillClassifierRange(ATClassifierDesc** first, ulong count, ATClassifierDesc** value, NativeTypes.ClassifierAllocator* allocator, NativeTypes._Scalar_ptr_iterator_tag scalarTag, NativeTypes._Range_checked_iterator_tag rangeTag)
    {
        FillClassifierPointers(first, count, value);
    }

    internal static unsafe ATClassifierDesc** MoveClassifierRange(ATClassifierDesc** first, ATClassifierDesc** last, ATClassifierDesc** destination, NativeTypes.ClassifierAllocator* allocator, NativeTypes._Undefined_move_tag moveTag, NativeTypes._Range_checked_iterator_tag rangeTag)
    {
        return UncheckedMoveClassifiers(first, last, destination, allocator);
    }

    internal static unsafe NativeTypes.random_access_iterator_tag* GetRandomAccessTagClassifier(NativeTypes.random_access_iterator_tag* tag, ATClassifierDesc*** iterator)
    {
        return tag;
    }

    /// <summary>
    /// As in GetMaxAllocationCount, the allocator is ignored and the positive constant is always
    /// returned.
    /// </summary>
    internal static unsafe ulong GetMaxClassifierCount(NativeTypes.ClassifierAllocator* allocator)
    {
        ulong maxCount = 2305843009213693951ul;
        return 0ul < maxCount ? maxCount : 1ul;
    }

    internal static unsafe ATClassifierDesc** AllocateClassifiers(NativeTypes.ClassifierAllocator* allocator, ulong count)
    {
        return AllocateClassifierArray(count, null);
    }

    internal static unsafe NativeTypes.AllocatorRef* PassThroughAllocator(NativeTypes.AllocatorRef* target, NativeTypes.ClassifierAllocator* source)
    {
        return target;
    }

    internal static unsafe NativeTypes.ClassifierAllocator* ForwardAllocator(NativeTypes.ClassifierAllocator* target, NativeTypes.ClassifierAllocator* source)
    {
        return target;
    }

    /// <summary>
    /// GdiObjectFromHandle finds the wrapper object for the brush handle, and the result is
    /// reinterpreted as a brush. WrapPen does the same for pens.
    /// </summary>
    internal static unsafe CBrush* WrapBrush(HBRUSH__* brush)
    {
        return (CBrush*)GdiObjectFromHandle(brush);
    }

    /// <summary>
    /// The Win32 CreateFontA call builds a font from the fourteen arguments, and its handle goes to
    /// GdiObjectSelect with this font as the object; that call's int result is returned. If
    /// CreateFontA fails, its null handle is passed on unchanged.
    /// </summary>
    internal static unsafe int CreateFontHandle(CFont* font, int height, int width, int escapement, int orientation, int weight, byte italic, byte underline, byte strikeOut, byte charSet, byte outPrecision, byte clipPrecision, byte quality, byte pitchAndFamily, sbyte* faceName)
    {
        return GdiObjectSelect((CGdiObject*)font, CreateFontA(height, width, escapement, orientation, weight, italic, underline, strikeOut, charSet, outPrecision, clipPrecision, quality, pitchAndFamily, faceName));
    }

    internal static unsafe CPen* WrapPen(HPEN__* pen)
    {
        return (CPen*)GdiObjectFromHandle(pen);
    }

    internal static unsafe bool IsIteratorNotEqualAn(NativeTypes.ClassifierConstIterator* iterator, NativeTypes.ClassifierConstIterator* right)
    {
        return !IsIteratorEqualAn(iterator, right);
    }

    internal static unsafe NativeTypes.random_access_iterator_tag* GetRandomAccessTagClassifierPair(NativeTypes.random_access_iterator_tag* tag, ATClassifierDesc*** first, ATClassifierDesc*** second)
    {
        return tag;
    }

    internal static unsafe ATClassifierDesc** GetFirstClassifierChecked(ATClassifierDesc*** iterator, NativeTypes._Unchanged_checked_iterator_base_type_tag tag)
    {
        return *iterator;
    }

    internal static unsafe ATClassifierDesc** GetFirstClassifier(ATClassifierDesc*** iterator)
    {
        return GetFirstClassifierChecked(iterator, default(NativeTypes._Unchanged_checked_iterator_base_type_tag));
    }

    /// <summary>
    /// ResetIteratorIw and ResetIteratorIv both end in ClearIteratorBase on the same memory. The Jf
    /// and Jg pair for inflections works the same way.
    /// </summary>
    internal static unsafe NativeTypes.LongValue16* ResetIteratorIv(NativeTypes.LongValue16* iterator)
    {
        ClearIteratorBase((NativeTypes._Iterator_base_aux*)iterator);
        return iterator;
    }

    internal static unsafe NativeTypes.ClassifierIteratorHolder* ResetIteratorIw(NativeTypes.ClassifierIteratorHolder* iterator)
    {
        ResetIteratorIv((NativeTypes.LongValue16*)iterator);
        return iterator;
    }

    /// <summary>
    /// As with InsertAttribute, this only builds a classifier iterator at pointer within vector; no
    /// element is added.
    /// </summary>
    internal static unsafe NativeTypes.NativeBlock31* InsertClassifier(NativeTypes.NativeBlock31* iterator, ATClassifierDesc** pointer, NativeTypes._Container_base_aux* vector)
    {
        ConstructClassifierIterator((NativeTypes.ClassifierConstIterator*)iterator, pointer, vector);
        return iterator;
    }

    /// <summary>
    /// Hands the iterator memory to DisposeIteratorCore, viewed as a container slot base.
    /// </summary>
    internal static unsafe void DisposeIterator(NativeTypes.Block24Slot29* iterator)
    {
        DisposeIteratorCore((NativeTypes.ContainerSlotBase*)iterator);
    }

    /// <summary>
    /// The body is empty, so releasing a range of classifier pointers runs no per-element code.
    /// </summary>
    internal static unsafe void ReleaseClassifierRange(ATClassifierDesc** first, ATClassifierDesc** last, NativeTypes.ClassifierAllocator* allocator, NativeTypes._Scalar_ptr_iterator_tag tag)
    {
    }

    internal static unsafe NativeTypes._Scalar_ptr_iterator_tag GetScalarClassifierTag(ATClassifierDesc*** first, ATClassifierDesc*** second)
    {
        return default(NativeTypes._Scalar_ptr_iterator_tag);
    }

    /// <summary>
    /// count is not read; the whole block at pointer is passed to delete, as FreeInflection does
    /// for inflections.
    /// </summary>
    internal static unsafe void FreeClassifiers(NativeTypes.ClassifierAllocator* allocator, ATClassifierDesc** pointer, ulong count)
    {
        delete(pointer);
    }

    /// <summary>
    /// _mbscmp compares the two strings with multibyte awareness and returns a negative, zero or
    /// positive value for less, equal or greater.
    /// </summary>
    internal static unsafe int CompareStrings(sbyte* first, sbyte* second)
    {
        return _mbscmp((byte*)first, (byte*)second);
    }

    /// <summary>
    /// Returns the fixed value 20 for any stratum, while GetStratumMaxValue returns 36; the stratum
    /// argument is not read in either.
    /// </summary>
    internal static unsafe int GetStratumMinValue(ClassifierStratum* stratum)
    {
        return 20;
    }

    internal static unsafe int GetStratumMaxValue(ClassifierStratum* stratum)
    {
        return 36;
    }

    /// <summary>
    /// Moves an inflection iterator by a signed offset through AdvanceInflectionIterator.
    /// </summary>
    internal static unsafe NativeTypes.NativeBlock32* AdvanceIteratorJb(NativeTypes.NativeBlock32* iterator, long offset)
    {
        AdvanceInflectionIterator((NativeTypes.IteratorOperand*)iterator, offset);
        return iterator;
    }

    internal static unsafe NativeTypes._Undefined_move_tag GetUndefinedMoveTagInflection(ATInflectionDesc** iterator)
    {
        return default(NativeTypes._Undefined_move_tag);
    }

    internal static unsafe ATInflectionDesc* MoveInflectionRange(ATInflectionDesc* first, ATInflectionDesc* last, ATInflectionDesc* destination, NativeTypes.IteratorBase* allocator, NativeTypes._Undefined_move_tag moveTag, NativeTypes._Range_checked_iterator_tag rangeTag)
    {
        return UncheckedMoveInflections(first, last, destination, allocator);
    }

    /// <summary>
    /// The allocator is ignored; ConstructInflectionValue builds the inflection at pointer from
    /// value.
    /// </summary>
    internal static unsafe void ConstructInflection(NativeTypes.IteratorBase* allocator, ATInflectionDesc* pointer, ATInflectionDesc* value)
    {
        ConstructInflectionValue(pointer, value);
    }

    internal static unsafe NativeTypes.random_access_iterator_tag* GetRandomAccessTagInflection(NativeTypes.random_access_iterator_tag* tag, ATInflectionDesc** first, ATInflectionDesc** second)
    {
        return tag;
    }

    internal static unsafe ATInflectionDesc* GetFirstInflectionChecked(ATInflectionDesc** iterator, NativeTypes._Unchanged_checked_iterator_base_type_tag tag)
    {
        return *iterator;
    }

    internal static unsafe ATInflectionDesc* GetFirstInflection(ATInflectionDesc** iterator)
    {
        return GetFirstInflectionChecked(iterator, default(NativeTypes._Unchanged_checked_iterator_base_type_tag));
    }

    internal static unsafe void FreeInflection(NativeTypes.IteratorBase* allocator, ATInflectionDesc* pointer, ulong count)
    {
        delete(pointer);
    }

    /// <summary>
    /// The body is empty, so DestroyInflectionAlloc, which calls it, runs no cleanup either.
    /// </summary>
    internal static unsafe void DestroyInflection(ATInflectionDesc* pointer)
    {
    }

    internal static unsafe void DestroyInflectionAlloc(NativeTypes.IteratorBase* allocator, ATInflectionDesc* pointer)
    {
        DestroyInflection(pointer);
    }

    internal static unsafe NativeTypes._Nonscalar_ptr_iterator_tag GetNonscalarInflectionTag(ATInflectionDesc** first, ATInflectionDesc** second)
    {
        return default(NativeTypes._Nonscalar_ptr_iterator_tag);
    }

    internal static unsafe ATInflectionDesc* AllocateInflections(NativeTypes.IteratorBase* allocator, ulong count)
    {
        return AllocateInflectionArray(count, null);
    }

    /// <summary>
    /// The same pattern as the other maximum-count helpers: the constant is positive and is always
    /// returned.
    /// </summary>
    internal static unsafe ulong GetMaxInflectionCount(NativeTypes.IteratorBase* allocator)
    {
        ulong maxCount = 135637824071393761ul;
        return 0ul < maxCount ? maxCount : 1ul;
    }

    internal static unsafe NativeTypes.LongValue17* ResetIteratorJf(NativeTypes.LongValue17* iterator)
    {
        ClearIteratorBase((NativeTypes._Iterator_base_aux*)iterator);
        return iterator;
    }

    internal static unsafe NativeTypes.InflectionIteratorHolder* ResetIteratorJg(NativeTypes.InflectionIteratorHolder* iterator)
    {
        ResetIteratorJf((NativeTypes.LongValue17*)iterator);
        return iterator;
    }

    /// <summary>
    /// Builds an inflection iterator at pointer within vector without changing the vector.
    /// </summary>
    internal static unsafe NativeTypes.NativeBlock32* InsertInflection(NativeTypes.NativeBlock32* iterator, ATInflectionDesc* pointer, NativeTypes._Container_base_aux* vector)
    {
        ConstructInflectionIterator((NativeTypes.IteratorOperand*)iterator, pointer, vector);
        return iterator;
    }

    internal static float Log10Single(float value)
    {
        return log10f(value);
    }

    /// <summary>
    /// The float is widened to double for fabs and the result narrowed back; both conversions are
    /// exact for absolute values.
    /// </summary>
    internal static float fabsf(float value)
    {
        return (float)fabs(value);
    }

    internal static float AbsoluteValue(float value)
    {
        return fabsf(value);
    }

    /// <summary>
    /// Builds a 64-bit key from eight bytes, each drawn one at a time from the system cryptographic
    /// generator.
    /// </summary>
    internal static long GenerateRandomKey()
    {
        long key = 0L;
        using (RandomNumberGenerator generator = RandomNumberGenerator.Create())
        {
            byte[] buffer = new byte[1];
            for (int i = 0; i < 8; i++)
            {
                generator.GetBytes(buffer);
                // Any byte equal to 0 or 255 is redrawn, so every byte of the key lies in 1..254.
                // A redraw happens for only 2 of 256 values, so the loop usually runs zero times.
                while (buffer[0] == 255 || buffer[0] == 0)
                {
                    generator.GetBytes(buffer);
                }
                // Each accepted byte is shifted in from the right: bytes 1, 2, …, 8 give
                // 0x0102030405060708. A first byte of 128 or more ends up in the sign bit, making
                // the key negative.
                key = (key << 8) + buffer[0];
            }
        }
        return key;
    }

    /// <summary>
    /// Writes data into the handle's first pointer-sized slot and returns the handle. ClearJl
    /// instead goes through AssignArrayHandle with null.
    /// </summary>
    internal static unsafe ArrayHandle* SetJlData(ArrayHandle* handle, void* data)
    {
        *(void**)handle = data;
        return handle;
    }

    internal static unsafe void ClearJl(ArrayHandle* handle)
    {
        AssignArrayHandle(handle, null);
    }

    /// <summary>
    /// _time64 returns the current calendar time as 64-bit seconds and also stores it through time
    /// when time is not null.
    /// </summary>
    internal static unsafe long GetCurrentTime64(long* time)
    {
        return _time64(time);
    }
}
