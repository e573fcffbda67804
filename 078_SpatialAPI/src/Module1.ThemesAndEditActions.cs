/*
 * Helpers for native theme buffers, theme and scale inflection vectors, style lists and
 * edit-feature layers, all working on raw pointers. Most methods cast a record pointer to its base
 * layout and forward it to one core routine, returning the same pointer so calls can be chained.
 * The tag makers return default tag values that the move and fill wrappers accept, ignore and then
 * forward to unchecked routines. Theme classes report fixed type codes and flag words. The
 * edit-layer methods filter objects by map, block, type and interval before acting, and Win32
 * errors are turned into HRESULTs and thrown.
 */
using System.Runtime.InteropServices;
using ATL;
using App.NativeLayouts;
using PriveRo.Syvotro.Core.GISCore;
using PriveRo.Syvotro.Core.SpatialAPI;

internal partial class Module1
{
    /// <summary>
    /// Reuses the const-iterator check by casting, so both iterator kinds share one validation
    /// path; the pointer comes back unchanged, so callers can validate inline.
    /// </summary>
    internal static unsafe CheckedList.iterator* ValidateIterator(CheckedList.iterator* a)
    {
        ValidateConstIterator((CheckedList.const_iterator*)a);
        return a;
    }

    /// <summary>
    /// CheckConstIterator does the work; this wrapper only returns its argument so it can sit
    /// inside an expression.
    /// </summary>
    internal static unsafe CheckedList.const_iterator* ValidateConstIterator(CheckedList.const_iterator* a)
    {
        CheckConstIterator(a);
        return a;
    }

    /// <summary>
    /// Ignores the container and returns a fixed constant. The zero test keeps the result at least
    /// 1, but with a positive constant the first branch is always taken.
    /// </summary>
    internal static unsafe ulong GetMaxCapacity(SizedContainer* a)
    {
        ulong b = 209622091746699450UL;
        ulong e;
        if (0UL < b)
        {
            e = b;
        }
        else
        {
            e = 1UL;
        }
        return e;
    }

    /// <summary>
    /// Builds a default tag value so the checked overload can be called; the result is the raw
    /// element pointer from UnwrapThemeInflectionIterator.
    /// </summary>
    internal static unsafe ThemeInflection* ToThemeInflectionPointer(SixteenByteRecord36* _It)
    {
        ThemeInflection* a;
        _Different_checked_iterator_base_type_tag b = default(_Different_checked_iterator_base_type_tag);
        a = ToThemeInflectionPointerChecked(_It, b);
        return a;
    }

    /// <summary>
    /// Returns an empty tag whose only use is as the move-tag argument of MoveThemeInflectionRange;
    /// the pointer argument is not read.
    /// </summary>
    internal static unsafe _Undefined_move_tag MakeThemeInflectionMoveTag(ThemeInflection** a)
    {
        return default(_Undefined_move_tag);
    }

    /// <summary>
    /// Both tag parameters are ignored. The move of [_First, _Last) into _Dest goes straight to
    /// UncheckedMoveThemeInflections with the allocator, and the end pointer it returns is passed
    /// back.
    /// </summary>
    internal static unsafe ThemeInflection* MoveThemeInflectionRange(ThemeInflection* _First, ThemeInflection* _Last, ThemeInflection* _Dest, ThemeInflectionAllocator* _Al, _Undefined_move_tag __unnamed004, _Range_checked_iterator_tag __unnamed005)
    {
        return UncheckedMoveThemeInflections(_First, _Last, _Dest, _Al);
    }

    /// <summary>
    /// The tag parameter only takes part in overload choice; the unwrap routine does the work.
    /// </summary>
    internal static unsafe ThemeInflection* ToThemeInflectionPointerChecked(SixteenByteRecord36* _It, _Different_checked_iterator_base_type_tag __unnamed001)
    {
        return UnwrapThemeInflectionIterator(_It);
    }

    /// <summary>
    /// Destructor helper: the vector is always destroyed, and its memory is released only when bit
    /// 0 of b is set. For example, b = 1 destroys and frees, while b = 0 only destroys, as for a
    /// vector embedded in another object. The address passed in is returned in both cases.
    /// </summary>
    internal static unsafe void* ReleaseAndFreeBuffer(ThemeVector* a, uint b)
    {
        DestroyThemeVector(a);
        if ((b & 1U) != 0U)
        {
            delete((void*)a);
        }
        return (void*)a;
    }

    /// <summary>
    /// Forwards to the three-argument overload with 0 as the third argument.
    /// </summary>
    internal static unsafe void ResizeBuffer(ThemeVector* a, ulong _Newsize)
    {
        ResizeBuffer(a, _Newsize, 0L);
    }

    /// <summary>
    /// SixteenByteRecord35 is handled as a ThemeBufferBase here and in the next few helpers, so
    /// that layout must begin with the buffer base.
    /// </summary>
    internal static unsafe SixteenByteRecord35* ClearBuffer(SixteenByteRecord35* a)
    {
        ClearThemeBuffer((ThemeBufferBase*)a);
        return a;
    }

    /// <summary>
    /// Returns the theme pointer array that the buffer base exposes, found by the same cast as
    /// ClearBuffer.
    /// </summary>
    internal static unsafe Theme** GetThemePointers(SixteenByteRecord35* a)
    {
        return GetThemeBufferPointers((ThemeBufferBase*)a);
    }

    /// <summary>
    /// Returns the same record after the refresh, so the call can be chained.
    /// </summary>
    internal static unsafe SixteenByteRecord35* RefreshBuffer(SixteenByteRecord35* a)
    {
        RefreshThemeBuffer((ThemeBufferBase*)a);
        return a;
    }

    /// <summary>
    /// Reads the first pointer-sized field of the holder as the character buffer; the holder's
    /// layout must start with that pointer.
    /// </summary>
    internal static unsafe char* GetCharBuffer(CharHolder* a)
    {
        return *(char**)a;
    }

    /// <summary>
    /// Container emptiness is decided only by GetContainerSize returning zero. The int temporary
    /// turns the test into the U1 boolean that callers receive.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsEmptyContainer(GenericContainer* a)
    {
        int c;
        if (GetContainerSize(a) == 0UL)
        {
            c = 1;
        }
        else
        {
            c = 0;
        }
        return c != 0;
    }

    /// <summary>
    /// Same cast-and-forward pattern as the theme buffer helpers, here for an array of untyped
    /// pointers.
    /// </summary>
    internal static unsafe void** GetVoidPointers(SixteenByteRecord51* a)
    {
        return GetVoidPointerArray((VoidPointerContainer*)a);
    }

    /// <summary>
    /// Identity function: the allocator pointer is returned unchanged.
    /// </summary>
    internal static unsafe ThemeAllocator* PassThroughAwb(ThemeAllocator* a)
    {
        return a;
    }

    /// <summary>
    /// Moves the buffer position by _Off elements, where negative values move backwards, and
    /// returns the same record for chaining.
    /// </summary>
    internal static unsafe SixteenByteRecord35* OffsetBufferPosition(SixteenByteRecord35* a, long _Off)
    {
        OffsetThemeBuffer((ThemeBufferBase*)a, _Off);
        return a;
    }

    /// <summary>
    /// Same offset pattern for theme inflection iterators; SixteenByteRecord36 must match
    /// ThemeInflectionIteratorBase.
    /// </summary>
    internal static unsafe SixteenByteRecord36* OffsetIterator(SixteenByteRecord36* a, long _Off)
    {
        OffsetInflectionIterator((ThemeInflectionIteratorBase*)a, _Off);
        return a;
    }

    /// <summary>
    /// The Int64 variant of the inflection iterator offset, using SixteenByteRecord37.
    /// </summary>
    internal static unsafe SixteenByteRecord37* OffsetConstIterator(SixteenByteRecord37* a, long _Off)
    {
        OffsetInflectionInt64Iterator((ThemeInflectionInt64IteratorBase*)a, _Off);
        return a;
    }

    /// <summary>
    /// Frees pBuff only when it is heap storage, meaning its address differs from the fixed buffer.
    /// When the fixed buffer was used, nothing is freed, because that storage is not owned by the
    /// heap.
    /// </summary>
    internal static unsafe void FreeNonFixedBuffer(char* pBuff, char* pszFixedBuffer, int nFixedBufferLength)
    {
        if (pBuff != pszFixedBuffer)
        {
            free((void*)pBuff);
        }
    }

    /// <summary>
    /// Tag maker for moving theme pointers; it yields a default _Undefined_move_tag for
    /// MoveThemeRange.
    /// </summary>
    internal static unsafe _Undefined_move_tag MakeThemeMoveTag(Theme*** a)
    {
        return default(_Undefined_move_tag);
    }

    /// <summary>
    /// Writes _Count copies of *_Val starting at _First by way of FillThemePointers. The allocator
    /// and both tags do not affect the result.
    /// </summary>
    internal static unsafe void FillThemes(Theme** _First, ulong _Count, Theme** _Val, ThemeAllocator* __unnamed003, _Scalar_ptr_iterator_tag __unnamed004, _Range_checked_iterator_tag __unnamed005)
    {
        FillThemePointers(_First, _Count, _Val);
    }

    internal static unsafe _Undefined_move_tag MakeInt64InflectionMoveTag(ThemeInflectionInt64** a)
    {
        return default(_Undefined_move_tag);
    }

    /// <summary>
    /// Like the inflection move, the tags only select this overload, and UncheckedMoveThemes
    /// performs the copy with the given allocator.
    /// </summary>
    internal static unsafe Theme** MoveThemeRange(Theme** _First, Theme** _Last, Theme** _Dest, ThemeAllocator* _Al, _Undefined_move_tag __unnamed004, _Range_checked_iterator_tag __unnamed005)
    {
        return UncheckedMoveThemes(_First, _Last, _Dest, _Al);
    }

    internal static unsafe ThemeInflectionInt64* MoveInflectionInt64Range(ThemeInflectionInt64* _First, ThemeInflectionInt64* _Last, ThemeInflectionInt64* _Dest, ThemeInflectionInt64Allocator* _Al, _Undefined_move_tag __unnamed004, _Range_checked_iterator_tag __unnamed005)
    {
        return UncheckedMoveInflectionsInt64(_First, _Last, _Dest, _Al);
    }

    /// <summary>
    /// Returns the caller-supplied tag storage unchanged; the theme pointer argument only types the
    /// call.
    /// </summary>
    internal static unsafe random_access_iterator_tag* GetThemeRandomTag(random_access_iterator_tag* a, Theme*** b)
    {
        return a;
    }

    /// <summary>
    /// Turns a Win32 error code into an HRESULT. Values that are zero or negative when read as int
    /// pass through as they are. Otherwise the low 16 bits are kept, the Win32 facility bits
    /// (0x70000) are set and the severity bit (0x80000000) is set. For example, 5 becomes
    /// 0x80070005.
    /// </summary>
    internal static int HRESULT_FROM_WIN32(uint x)
    {
        uint b;
        if ((int)x <= 0)
        {
            b = x;
        }
        else
        {
            b = (x & 65535U) | 458752U | 2147483648U;
        }
        return (int)b;
    }

    /// <summary>
    /// Reads the thread's last error and throws through ThrowIfFailed. An error of 0 maps to
    /// HRESULT 0, which is not a failure code.
    /// </summary>
    internal static void ReportLastWin32Error()
    {
        uint a = GetLastError();
        ThrowIfFailed(HRESULT_FROM_WIN32(a));
    }

    /// <summary>
    /// Fixed mode code 3, returned without reading any state.
    /// </summary>
    internal static uint GetDefaultModeCode()
    {
        return 3U;
    }

    internal static unsafe void ResetScaleInflection(ScaleInflection* a)
    {
    }

    /// <summary>
    /// Maps a one-based data type to a flag bit by switching on dataType - 1. Types 1 give 1; 2 and
    /// 6 give 4; 3 and 8 give 2; 4, 7 and 9 give 8; 5 gives 128. Anything else, including 0 and
    /// negatives, gives 0. For example, dataType 3 makes b 2 and returns 2.
    /// </summary>
    internal static int MapDataTypeToFlag(int dataType)
    {
        int a;
        int b = dataType;
        b = b - 1;
        switch (b)
        {
            case 0:
                a = 1;
                break;
            case 1:
            case 5:
                a = 4;
                break;
            case 2:
            case 7:
                a = 2;
                break;
            case 3:
            case 6:
            case 8:
                a = 8;
                break;
            case 4:
                a = 128;
                break;
            default:
                a = 0;
                break;
        }
        return a;
    }

    /// <summary>
    /// Every base theme reports a single layer.
    /// </summary>
    internal static unsafe int GetThemeLayerCount(Theme* a)
    {
        return 1;
    }

    /// <summary>
    /// Base flag word; GetColorCycleFlags builds on this value.
    /// </summary>
    internal static unsafe uint GetThemeFlagBits(Theme* a)
    {
        return 32U;
    }

    internal static unsafe void SetThemeRange(Theme* a, double minValue, double maxValue)
    {
    }

    /// <summary>
    /// Point themes reset through the base theme reset, with no extra point-specific state cleared
    /// here.
    /// </summary>
    internal static unsafe void ResetPointTheme(BasePointTheme* a)
    {
        ResetTheme((Theme*)a);
    }

    /// <summary>
    /// Each theme class below returns its own fixed type code, and none of the shown codes repeat,
    /// so a code identifies the class.
    /// </summary>
    internal static unsafe int GetPointThemeType(BasePointTheme* a)
    {
        return 12;
    }

    /// <summary>
    /// Accepts the value without doing anything with it and reports 0.
    /// </summary>
    internal static unsafe int ApplyPointValue(BasePointTheme* a, double value)
    {
        return 0;
    }

    /// <summary>
    /// Like ApplyPointValue, the buffer and its size are not read and 0 is returned.
    /// </summary>
    internal static unsafe int ApplyPointBuffer(BasePointTheme* a, void* value, int dataSize)
    {
        return 0;
    }

    /// <summary>
    /// Line themes reset through the point-theme reset, which then reaches ResetTheme, so the chain
    /// is line, point, base.
    /// </summary>
    internal static unsafe void ResetLineTheme(BaseLineTheme* a)
    {
        ResetPointTheme((BasePointTheme*)a);
    }

    internal static unsafe int GetLineThemeType(BaseLineTheme* a)
    {
        return 13;
    }

    internal static unsafe int GetPerforationNetType(PerforationNet3DTheme* a)
    {
        return 17;
    }

    /// <summary>
    /// Gradient themes skip the point layer and reset the base theme directly.
    /// </summary>
    internal static unsafe void ResetGradientTheme(GradientTheme* a)
    {
        ResetTheme((Theme*)a);
    }

    internal static unsafe int GetGradientThemeType(GradientTheme* a)
    {
        return 4;
    }

    internal static unsafe int GetAttributeGridType(AttributeGridTheme* a)
    {
        return 2;
    }

    internal static unsafe void ResetAttributeGrid(AttributeGridTheme* a)
    {
    }

    internal static unsafe int GetColorCycleType(ColorCycleGradientTheme* a)
    {
        return 26;
    }

    /// <summary>
    /// Adds 4 to the base flag word. With the base at 32 the result is 36. The sum is done in ulong
    /// and truncated back to uint.
    /// </summary>
    internal static unsafe uint GetColorCycleFlags(ColorCycleGradientTheme* a)
    {
        return (uint)(GetThemeFlagBits((Theme*)a) + 4UL);
    }

    /// <summary>
    /// Returns 0 without applying the value.
    /// </summary>
    internal static unsafe int ApplyColorCycleValue(ColorCycleGradientTheme* a, double value)
    {
        return 0;
    }

    internal static unsafe void ResetColorCycle(ColorCycleGradientTheme* a)
    {
    }

    internal static unsafe int GetCutoffGridType(CutoffGridTheme* a)
    {
        return 18;
    }

    internal static unsafe int GetTransparentGridType(TransparentGridTheme* a)
    {
        return 19;
    }

    internal static unsafe int GetSemanticGridType(SemanticGridTheme* a)
    {
        return 3;
    }

    internal static unsafe int GetTransparentSemanticGridType(TransparentSemanticGridTheme* a)
    {
        return 20;
    }

    internal static unsafe int GetComposite3DGridType(Composite3DGridTheme* a)
    {
        return 5;
    }

    internal static unsafe int GetTransparentComposite3DGridType(TransparentComposite3DGridTheme* a)
    {
        return 21;
    }

    internal static unsafe int GetAttributeMultiGridType(AttributeMultiGridTheme* a)
    {
        return 8;
    }

    internal static unsafe int GetGraph3DGradientType(Graph3DGradientTheme* a)
    {
        return 16;
    }

    /// <summary>
    /// Fixed flag word; the TF variant returns the same value.
    /// </summary>
    internal static unsafe uint GetGraph3DGradientFlags(Graph3DGradientTheme* a)
    {
        return 53U;
    }

    internal static unsafe int GetGraph3DQualitativeType(Graph3DQualitativeTheme* a)
    {
        return 7;
    }

    internal static unsafe uint GetGraph3DQualitativeFlags(Graph3DQualitativeTheme* a)
    {
        return 81U;
    }

    internal static unsafe int GetGraph3DQualitativeDLType(Graph3DQualitativeDLTheme* a)
    {
        return 10;
    }

    /// <summary>
    /// Truncates both doubles toward zero before calling the integer overload. For example, 2.9
    /// becomes 2 and -1.5 becomes -1. *draw is passed through for the overload to set.
    /// </summary>
    internal static unsafe ACStyle* GetStyleForRange(Graph3DQualitativeDLTheme* a, double value1, double value2, bool* draw)
    {
        return GetStyleForRange(a, (int)value1, (int)value2, draw);
    }

    internal static unsafe int GetGraph3DQualitativeTFType(Graph3DQualitativeTFTheme* a)
    {
        return 11;
    }

    internal static unsafe uint GetGraph3DQualitativeTFFlags(Graph3DQualitativeTFTheme* a)
    {
        return 53U;
    }

    /// <summary>
    /// Truncates the value to long toward zero and calls the long overload. Values beyond the long
    /// range give an unspecified result in C#.
    /// </summary>
    internal static unsafe int ApplyTFValue(Graph3DQualitativeTFTheme* a, double value)
    {
        return ApplyTFValue(a, (long)value);
    }

    /// <summary>
    /// Same truncation to long as ApplyTFValue before the style lookup.
    /// </summary>
    internal static unsafe ACStyle* GetStyleForTFValue(Graph3DQualitativeTFTheme* a, double value)
    {
        return GetStyleForTFValue(a, (long)value);
    }

    internal static unsafe int GetGraph3DMultiType(Graph3DMultiTheme* a)
    {
        return 15;
    }

    internal static unsafe void ResetGraph3DMulti(Graph3DMultiTheme* a)
    {
    }

    /// <summary>
    /// Dereferences the first field of the holder as the cloned-theme vector pointer; the holder
    /// must begin with that pointer.
    /// </summary>
    internal static unsafe ThemeVector* GetClonedThemesPointer(ThemesClonesPtr* a)
    {
        return *(ThemeVector**)a;
    }

    /// <summary>
    /// Same size-equals-zero test as IsEmptyContainer, for the clone container.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsContainerEmptyAiw(ThemeCloneContainer* a)
    {
        int c;
        if (GetCloneContainerSize(a) == 0UL)
        {
            c = 1;
        }
        else
        {
            c = 0;
        }
        return c != 0;
    }

    /// <summary>
    /// Casts the checked iterator to its StyleIterator base and returns the style pointer array it
    /// exposes.
    /// </summary>
    internal static unsafe ACStyle** GetStylePointers(CheckedStyleIterator* a)
    {
        return GetStyleIteratorPointers((StyleIterator*)a);
    }

    /// <summary>
    /// These PassThrough helpers return their allocator argument unchanged.
    /// </summary>
    internal static unsafe StyleAllocator* PassThroughAje(StyleAllocator* a)
    {
        return a;
    }

    internal static unsafe ThemeInflectionAllocator* PassThroughAvt(ThemeInflectionAllocator* a)
    {
        return a;
    }

    internal static unsafe ThemeInflectionInt64Allocator* PassThroughAvx(ThemeInflectionInt64Allocator* a)
    {
        return a;
    }

    internal static unsafe ScaleInflectionAllocator* PassThroughAwf(ScaleInflectionAllocator* a)
    {
        return a;
    }

    /// <summary>
    /// Resets the underlying StyleIterator and returns the same checked iterator.
    /// </summary>
    internal static unsafe CheckedStyleIterator* ResetStyleContainer(CheckedStyleIterator* a)
    {
        ResetStyleIterator((StyleIterator*)a);
        return a;
    }

    /// <summary>
    /// SixteenByteRecord29 is treated as a scale inflection iterator here, even though the method
    /// name refers to styles.
    /// </summary>
    internal static unsafe SixteenByteRecord29* OffsetStyleIterator(SixteenByteRecord29* a, long _Off)
    {
        OffsetScaleIterator((ScaleInflectionIteratorBase*)a, _Off);
        return a;
    }

    /// <summary>
    /// Signed element distance between two inflection iterators, worked out by
    /// InflectionIteratorDistance after casting the left operand.
    /// </summary>
    internal static unsafe long ComputeIteratorDistance(SixteenByteRecord36* a, ThemeInflectionIteratorBase* _Right)
    {
        return InflectionIteratorDistance((ThemeInflectionIteratorBase*)a, _Right);
    }

    internal static unsafe random_access_iterator_tag* GetStyleRandomTag(random_access_iterator_tag* a, CheckedStyleIterator* b)
    {
        return a;
    }

    internal static unsafe random_access_iterator_tag* GetStyleConstRandomTag(random_access_iterator_tag* a, SixteenByteRecord29* b)
    {
        return a;
    }

    /// <summary>
    /// Tag for MoveScaleInflectionRange; the argument is not read.
    /// </summary>
    internal static unsafe _Undefined_move_tag MakeScaleMoveTag(ScaleInflection** a)
    {
        return default(_Undefined_move_tag);
    }

    /// <summary>
    /// Int64 counterpart of ToThemeInflectionPointer, going through the checked overload with a
    /// default tag.
    /// </summary>
    internal static unsafe ThemeInflectionInt64* ToInflectionInt64Pointer(SixteenByteRecord37* _It)
    {
        ThemeInflectionInt64* a;
        _Different_checked_iterator_base_type_tag b = default(_Different_checked_iterator_base_type_tag);
        a = ToInflectionInt64PointerChecked(_It, b);
        return a;
    }

    internal static unsafe ScaleInflection* MoveScaleInflectionRange(ScaleInflection* _First, ScaleInflection* _Last, ScaleInflection* _Dest, ScaleInflectionAllocator* _Al, _Undefined_move_tag __unnamed004, _Range_checked_iterator_tag __unnamed005)
    {
        return UncheckedMoveScaleInflections(_First, _Last, _Dest, _Al);
    }

    /// <summary>
    /// Forwards to SwapStylePointerValues, which handles the case where both arguments are the same
    /// slot.
    /// </summary>
    internal static unsafe void SwapStylePointers(ACStyle** _Left, ACStyle** _Right)
    {
        SwapStylePointerValues(_Left, _Right);
    }

    internal static unsafe void SwapScaleInflections(ScaleInflection* _Left, ScaleInflection* _Right)
    {
        SwapScaleInflectionValues(_Left, _Right);
    }

    internal static unsafe void SwapThemeInflections(ThemeInflection* _Left, ThemeInflection* _Right)
    {
        SwapThemeInflectionValues(_Left, _Right);
    }

    internal static unsafe long* GetNullInflectionPointer(ThemeInflection* a)
    {
        return null;
    }

    internal static unsafe ThemeInflection* GetNullThemeInflection(ThemeInflection* a)
    {
        return null;
    }

    internal static unsafe ThemeInflectionInt64* ToInflectionInt64PointerChecked(SixteenByteRecord37* _It, _Different_checked_iterator_base_type_tag __unnamed001)
    {
        return UnwrapInflectionInt64Iterator(_It);
    }

    /// <summary>
    /// When both arguments address the same slot, nothing is done. The swap is a three-step
    /// exchange through a temporary.
    /// </summary>
    internal static unsafe void SwapStylePointerValues(ACStyle** _Left, ACStyle** _Right)
    {
        if (_Left != _Right)
        {
            ACStyle* a = *_Left;
            *_Left = *_Right;
            *_Right = a;
        }
    }

    /// <summary>
    /// Distance between style iterators measured on the StyleIterator base.
    /// </summary>
    internal static unsafe long ComputeStyleDistance(CheckedStyleIterator* a, StyleIterator* _Right)
    {
        return StyleIteratorDistance((StyleIterator*)a, _Right);
    }

    /// <summary>
    /// Scale inflection iterator distance for SixteenByteRecord29.
    /// </summary>
    internal static unsafe long ComputeStyleConstDistance(SixteenByteRecord29* a, ScaleInflectionIteratorBase* _Right)
    {
        return ScaleIteratorDistance((ScaleInflectionIteratorBase*)a, _Right);
    }

    /// <summary>
    /// Scalar-pointer tag, as used by the Fill helpers that take _Scalar_ptr_iterator_tag.
    /// </summary>
    internal static unsafe _Scalar_ptr_iterator_tag MakeStyleScalarTag(CheckedStyleIterator* a, ACStyle*** b)
    {
        return default(_Scalar_ptr_iterator_tag);
    }

    internal static unsafe ScaleInflection* ToScaleInflectionPointer(SixteenByteRecord29* _It)
    {
        ScaleInflection* a;
        _Different_checked_iterator_base_type_tag b = default(_Different_checked_iterator_base_type_tag);
        a = ToScaleInflectionPointerChecked(_It, b);
        return a;
    }

    /// <summary>
    /// Nonscalar tag for scale inflection elements, which are structs rather than plain pointers.
    /// </summary>
    internal static unsafe _Nonscalar_ptr_iterator_tag MakeScaleNonscalarTag(SixteenByteRecord29* a, ScaleInflection** b)
    {
        return default(_Nonscalar_ptr_iterator_tag);
    }

    internal static unsafe ScaleInflection* ToScaleInflectionPointerChecked(SixteenByteRecord29* _It, _Different_checked_iterator_base_type_tag __unnamed001)
    {
        return UnwrapScaleInflectionIterator(_It);
    }

    internal static unsafe int GetUniversalQualitativeType(UniversalQualitativeTheme* a)
    {
        return 14;
    }

    /// <summary>
    /// Fixed flag word for universal qualitative themes.
    /// </summary>
    internal static unsafe uint GetUniversalQualitativeFlags(UniversalQualitativeTheme* a)
    {
        return 45U;
    }

    /// <summary>
    /// Returns whatever GetUniversalQualitativeCodeCore computes; there is no fixed code here.
    /// </summary>
    internal static unsafe int GetUniversalQualitativeCode(UniversalQualitativeTheme* a)
    {
        return GetUniversalQualitativeCodeCore(a);
    }

    /// <summary>
    /// Emptiness test for qualitative containers, based on the reported size being zero.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsContainerEmptyApl(QualitativeContainer* a)
    {
        int c;
        if (GetQualitativeContainerSize(a) == 0UL)
        {
            c = 1;
        }
        else
        {
            c = 0;
        }
        return c != 0;
    }

    /// <summary>
    /// SixteenByteRecord28 is treated as a qualitative inflection iterator base in this group of
    /// helpers.
    /// </summary>
    internal static unsafe QualitativeInflection** GetQualitativeInflectionPointers(SixteenByteRecord28* a)
    {
        return GetQualitativeIteratorPointers((QualitativeInflectionIteratorBase*)a);
    }

    internal static unsafe QualitativeInflectionAllocator* PassThroughQualitativeInflectionAllocator(QualitativeInflectionAllocator* a)
    {
        return a;
    }

    internal static unsafe SixteenByteRecord28* OffsetQualitativeIterator(SixteenByteRecord28* a, long _Off)
    {
        OffsetQualitativeIteratorBase((QualitativeInflectionIteratorBase*)a, _Off);
        return a;
    }

    /// <summary>
    /// Fills _Count slots from _First with *_Val; the allocator and tags do not take part.
    /// </summary>
    internal static unsafe void FillQualitativeInflections(QualitativeInflection** _First, ulong _Count, QualitativeInflection** _Val, QualitativeInflectionAllocator* __unnamed003, _Scalar_ptr_iterator_tag __unnamed004, _Range_checked_iterator_tag __unnamed005)
    {
        FillQualitativePointers(_First, _Count, _Val);
    }

    internal static unsafe _Undefined_move_tag MakeQualitativeMoveTag(QualitativeInflection*** a)
    {
        return default(_Undefined_move_tag);
    }

    /// <summary>
    /// Unwraps the qualitative iterator to its raw slot pointer through the checked overload.
    /// </summary>
    internal static unsafe QualitativeInflection** ToQualitativeInflectionPointer(SixteenByteRecord28* _It)
    {
        QualitativeInflection** a;
        _Different_checked_iterator_base_type_tag b = default(_Different_checked_iterator_base_type_tag);
        a = ToQualitativeInflectionPointerChecked(_It, b);
        return a;
    }

    /// <summary>
    /// The tags are ignored; UncheckedMoveQualitativeInflections moves the pointer range and
    /// returns the end of the destination.
    /// </summary>
    internal static unsafe QualitativeInflection** MoveQualitativeInflections(QualitativeInflection** _First, QualitativeInflection** _Last, QualitativeInflection** _Dest, QualitativeInflectionAllocator* _Al, _Undefined_move_tag __unnamed004, _Range_checked_iterator_tag __unnamed005)
    {
        return UncheckedMoveQualitativeInflections(_First, _Last, _Dest, _Al);
    }

    internal static unsafe QualitativeInflection** ToQualitativeInflectionPointerChecked(SixteenByteRecord28* _It, _Different_checked_iterator_base_type_tag __unnamed001)
    {
        return UnwrapQualitativeInflectionIterator(_It);
    }

    internal static unsafe random_access_iterator_tag* GetQualitativeRandomTag(random_access_iterator_tag* a, QualitativeInflection*** b)
    {
        return a;
    }

    /// <summary>
    /// Same destroy-then-maybe-free pattern as ReleaseAndFreeBuffer: bit 0 of b decides whether the
    /// action's memory is released.
    /// </summary>
    internal static unsafe void* DeleteEditAction(EditFeatureLayer.Action* a, uint b)
    {
        DestroyEditAction(a);
        if ((b & 1U) != 0U)
        {
            delete((void*)a);
        }
        return (void*)a;
    }

    /// <summary>
    /// Clears the action list first and then the edit state.
    /// </summary>
    internal static unsafe void ResetEditLayer(EditFeatureLayer* a)
    {
        ClearEditActions(a);
        ClearEditState(a);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsEditableType(EditFeatureLayer* a, int type)
    {
        return IsEditableObjectType(type);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsObjectInBlock(EditFeatureLayer* a, uint block, ulong idObject)
    {
        int b;
        if (GetVectorMapMode(*(long*)a) == 1 && block != uint.MaxValue && block == GetObjectBlockId(idObject))
        {
            b = 1;
        }
        else
        {
            b = 0;
        }
        return b != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HasSubObjectOfType(EditFeatureLayer* a, uint map, int typeSubObject, [MarshalAs(UnmanagedType.U1)] bool exactly)
    {
        int b;
        if (GetParentObjectType(GetMapObjectType(a, map), GetSubObjectType(GetMapObjectType(a, map), typeSubObject)) == typeSubObject && (!exactly || IsExactSubObjectType(GetMapObjectType(a, map), typeSubObject)))
        {
            b = 1;
        }
        else
        {
            b = 0;
        }
        return b != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HasNestedSubObjectType(EditFeatureLayer* a, uint map, int typeSubObject, int typeSubSubObject)
    {
        int b;
        if (GetParentObjectType(GetMapObjectType(a, map), GetSubObjectType(GetMapObjectType(a, map), typeSubObject)) == typeSubObject && GetParentObjectType(typeSubObject, GetSubObjectType(typeSubObject, typeSubSubObject)) == typeSubSubObject && IsExactSubObjectType(GetMapObjectType(a, map), typeSubObject))
        {
            b = 1;
        }
        else
        {
            b = 0;
        }
        return b != 0;
    }

    /// <summary>
    /// Number of sub-object types for the map's object type.
    /// </summary>
    internal static unsafe int GetSubObjectCount(EditFeatureLayer* a, uint map)
    {
        return GetSubObjectTypeCount(GetMapObjectType(a, map));
    }

    /// <summary>
    /// Skips the object if it is null, has map index -1, has id ulong.MaxValue or is of a type that
    /// cannot be edited. Otherwise mask bits 2 to 5 (values 4, 8, 16, 32) each run their handler,
    /// in that order. For example, maskData 36 runs bits 2 and 5. Bits 0, 1, 6 and 7 have no effect
    /// here.
    /// </summary>
    internal static unsafe void ApplyEditMask(EditFeatureLayer* a, BaseObject* @object, byte maskData)
    {
        if (@object != null && GetObjectMapIndex(@object) != -1 && GetObjectId(@object) != ulong.MaxValue && IsEditableType(a, GetObjectType(@object)))
        {
            if ((maskData & 4) != 0)
            {
                ApplyEditMaskBit2(a, @object);
            }
            if ((maskData & 8) != 0)
            {
                ApplyEditMaskBit3(a, @object);
            }
            if ((maskData & 16) != 0)
            {
                ApplyEditMaskBit4(a, @object);
            }
            if ((maskData & 32) != 0)
            {
                ApplyEditMaskBit5(a, @object);
            }
        }
    }

    internal static unsafe EditActionAllocator* PassThroughApy(EditActionAllocator* a)
    {
        return a;
    }

    /// <summary>
    /// Fills the caller's iterator b with the lower-bound node for *_Keyval in map a and returns b.
    /// This finds a position but inserts nothing.
    /// </summary>
    internal static unsafe BlockMap.iterator* EmplaceMapKey(BlockMap* a, BlockMap.iterator* b, ulong* _Keyval)
    {
        InitializeMpIterator(b, FindLowerBoundNode(a, _Keyval), a);
        return b;
    }

    /// <summary>
    /// Offsets an edit-action iterator by _Off elements and returns it for chaining.
    /// </summary>
    internal static unsafe SixteenByteRecord19* OffsetActionIterator(SixteenByteRecord19* a, long _Off)
    {
        OffsetEditActionIterator((EditActionIterator*)a, _Off);
        return a;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HasIntervals64(EditFeatureLayer* a, ulong id, uint countIntervals, uint countIDs, byte* mask, ulong* intervals)
    {
        int c;
        if (FindInterval64(a, id, countIntervals, countIDs, mask, intervals, false) != uint.MaxValue)
        {
            c = 1;
        }
        else
        {
            c = 0;
        }
        return c != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HasIntervals32(EditFeatureLayer* a, uint id, uint countIntervals, uint countIDs, byte* mask, uint* intervals)
    {
        int c;
        if (FindInterval32(a, id, countIntervals, countIDs, mask, intervals, false) != uint.MaxValue)
        {
            c = 1;
        }
        else
        {
            c = 0;
        }
        return c != 0;
    }

    /// <summary>
    /// Fills _Count action-pointer slots with *_Val; the allocator and tags are ignored.
    /// </summary>
    internal static unsafe void FillEditActions(EditFeatureLayer.Action** _First, ulong _Count, EditFeatureLayer.Action** _Val, EditActionAllocator* __unnamed003, _Scalar_ptr_iterator_tag __unnamed004, _Range_checked_iterator_tag __unnamed005)
    {
        FillEditActionPointers(_First, _Count, _Val);
    }

    internal static unsafe _Undefined_move_tag MakeEditActionMoveTag(EditFeatureLayer.Action*** a)
    {
        return default(_Undefined_move_tag);
    }

    /// <summary>
    /// Unwraps an edit-action iterator to its raw slot pointer through the checked overload.
    /// </summary>
    internal static unsafe EditFeatureLayer.Action** ToEditActionPointer(SixteenByteRecord19* _It)
    {
        EditFeatureLayer.Action** a;
        _Different_checked_iterator_base_type_tag b = default(_Different_checked_iterator_base_type_tag);
        a = ToEditActionPointerChecked(_It, b);
        return a;
    }

    /// <summary>
    /// Moves the action pointer range with UncheckedMoveEditActions; the tag arguments only choose
    /// this overload.
    /// </summary>
    internal static unsafe EditFeatureLayer.Action** MoveEditActions(EditFeatureLayer.Action** _First, EditFeatureLayer.Action** _Last, EditFeatureLayer.Action** _Dest, EditActionAllocator* _Al, _Undefined_move_tag __unnamed004, _Range_checked_iterator_tag __unnamed005)
    {
        return UncheckedMoveEditActions(_First, _Last, _Dest, _Al);
    }

    internal static unsafe EditFeatureLayer.Action** ToEditActionPointerChecked(SixteenByteRecord19* _It, _Different_checked_iterator_base_type_tag __unnamed001)
    {
        return UnwrapEditActionIterator(_It);
    }

    internal static unsafe random_access_iterator_tag* GetEditActionRandomTag(random_access_iterator_tag* a, EditFeatureLayer.Action*** b)
    {
        return a;
    }

    /// <summary>
    /// Destroys the cell info, frees its memory only when bit 0 of b is set, and returns the
    /// address passed in.
    /// </summary>
    internal static unsafe void* DeleteCellInfo(CellInfoAPI* a, uint b)
    {
        DestroyCellInfo(a);
        if ((b & 1U) != 0U)
        {
            delete((void*)a);
        }
        return (void*)a;
    }

    /// <summary>
    /// Clears the set by handling it as its underlying NodeTree.
    /// </summary>
    internal static unsafe void ClearBxhContainer(NodeSet* a)
    {
        ClearNodeTree((NodeTree*)a);
    }

    /// <summary>
    /// Sets iterator b to the node that the tree's header node points to, then returns b.
    /// </summary>
    internal static unsafe NodeTree.iterator* AssignBxeIterator(NodeTree* a, NodeTree.iterator* b)
    {
        SeekIterator(b, *GetHeaderNode(a), a);
        return b;
    }
}
