using System.Runtime.InteropServices;
using ATL;
using App.NativeLayouts;
using PriveRo.Syvotro.Core.GISCore;
using PriveRo.Syvotro.Core.SpatialAPI;

internal partial class Module1
{
    /// <summary>
    /// Validation goes through the const view of the same iterator. The pointer comes back
    /// unchanged, so calls can be chained.
    /// </summary>
    internal static unsafe CheckedList.iterator* ValidateIterator(CheckedList.iterator* a)
    {
        ValidateConstIterator((CheckedList.const_iterator*)a);
        CheckedList.iterator* b = a;
        return b;
    }

    internal static unsafe CheckedList.const_iterator* ValidateConstIterator(CheckedList.const_iterator* a)
    {
        CheckConstIterator(a);
        CheckedList.const_iterator* b = a;
        return b;
    }

    /// <summary>
    /// Returns the same constant whatever the container holds. The max-with-1 form keeps the result
    /// at least 1.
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
        ulong c = e;
        return c;
    }

    /// <summary>
    /// A default tag is created to pick the unwrapping overload for a differently typed checked
    /// iterator.
    /// </summary>
    internal static unsafe ThemeInflection* ToThemeInflectionPointer(SixteenByteRecord36* _It)
    {
        ThemeInflection* a;
        _Different_checked_iterator_base_type_tag b = default(_Different_checked_iterator_base_type_tag);
        a = ToThemeInflectionPointerChecked(_It, b);
        return a;
    }

    /// <summary>
    /// The tag carries no data. It only steers overload selection toward the unchecked move, and
    /// the argument is not read.
    /// </summary>
    internal static unsafe _Undefined_move_tag MakeThemeInflectionMoveTag(ThemeInflection** a)
    {
        _Undefined_move_tag b = default(_Undefined_move_tag);
        return b;
    }

    /// <summary>
    /// The allocator is forwarded, while both tag parameters only serve overload selection. The
    /// return value is what UncheckedMoveThemeInflections returns for the destination range.
    /// </summary>
    internal static unsafe ThemeInflection* MoveThemeInflectionRange(ThemeInflection* _First, ThemeInflection* _Last, ThemeInflection* _Dest, ThemeInflectionAllocator* _Al, _Undefined_move_tag __unnamed004, _Range_checked_iterator_tag __unnamed005)
    {
        ThemeInflection* a = UncheckedMoveThemeInflections(_First, _Last, _Dest, _Al);
        return a;
    }

    internal static unsafe ThemeInflection* ToThemeInflectionPointerChecked(SixteenByteRecord36* _It, _Different_checked_iterator_base_type_tag __unnamed001)
    {
        ThemeInflection* a = UnwrapThemeInflectionIterator(_It);
        return a;
    }

    /// <summary>
    /// Destroys the vector in place every time, and frees its memory only when bit 0 of b is set.
    /// The address is returned even after it has been freed, so callers that pass bit 0 must not
    /// dereference the result.
    /// </summary>
    internal static unsafe void* ReleaseAndFreeBuffer(ThemeVector* a, uint b)
    {
        DestroyThemeVector(a);
        if ((b & 1U) != 0U)
        {
            delete((void*)a);
        }
        void* c = (void*)a;
        return c;
    }

    internal static unsafe void ResizeBuffer(ThemeVector* a, ulong _Newsize)
    {
        ResizeBuffer(a, _Newsize, 0L);
    }

    internal static unsafe SixteenByteRecord35* ClearBuffer(SixteenByteRecord35* a)
    {
        ClearThemeBuffer((ThemeBufferBase*)a);
        return a;
    }

    internal static unsafe Theme** GetThemePointers(SixteenByteRecord35* a)
    {
        Theme** b = GetThemeBufferPointers((ThemeBufferBase*)a);
        return b;
    }

    internal static unsafe SixteenByteRecord35* RefreshBuffer(SixteenByteRecord35* a)
    {
        RefreshThemeBuffer((ThemeBufferBase*)a);
        SixteenByteRecord35* b = a;
        return b;
    }

    /// <summary>
    /// The holder's first field is taken as the character buffer pointer. A null stored there is
    /// returned as null.
    /// </summary>
    internal static unsafe char* GetCharBuffer(CharHolder* a)
    {
        char* b = *(char**)a;
        return b;
    }

    /// <summary>
    /// True only when the reported size is exactly zero.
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
        bool b = c != 0;
        return b;
    }

    internal static unsafe void** GetVoidPointers(SixteenByteRecord51* a)
    {
        void** b = GetVoidPointerArray((VoidPointerContainer*)a);
        return b;
    }

    internal static unsafe ThemeAllocator* PassThroughAwb(ThemeAllocator* a)
    {
        return a;
    }

    /// <summary>
    /// Moves the buffer position by _Off in place and returns the same pointer, so calls can be
    /// chained.
    /// </summary>
    internal static unsafe SixteenByteRecord35* OffsetBufferPosition(SixteenByteRecord35* a, long _Off)
    {
        OffsetThemeBuffer((ThemeBufferBase*)a, _Off);
        SixteenByteRecord35* b = a;
        return b;
    }

    /// <summary>
    /// Advances the iterator in place by _Off; a negative _Off moves it backwards.
    /// </summary>
    internal static unsafe SixteenByteRecord36* OffsetIterator(SixteenByteRecord36* a, long _Off)
    {
        OffsetInflectionIterator((ThemeInflectionIteratorBase*)a, _Off);
        SixteenByteRecord36* b = a;
        return b;
    }

    internal static unsafe SixteenByteRecord37* OffsetConstIterator(SixteenByteRecord37* a, long _Off)
    {
        OffsetInflectionInt64Iterator((ThemeInflectionInt64IteratorBase*)a, _Off);
        SixteenByteRecord37* b = a;
        return b;
    }

    /// <summary>
    /// pBuff is freed only when it is not the fixed buffer itself. Any other pBuff must therefore
    /// come from the C heap, because free is applied to it.
    /// </summary>
    internal static unsafe void FreeNonFixedBuffer(char* pBuff, char* pszFixedBuffer, int nFixedBufferLength)
    {
        if (pBuff != pszFixedBuffer)
        {
            free((void*)pBuff);
        }
    }

    internal static unsafe _Undefined_move_tag MakeThemeMoveTag(Theme*** a)
    {
        _Undefined_move_tag b = default(_Undefined_move_tag);
        return b;
    }

    /// <summary>
    /// Only the first three arguments reach the fill. The allocator and the tags select this
    /// overload and are otherwise unused.
    /// </summary>
    internal static unsafe void FillThemes(Theme** _First, ulong _Count, Theme** _Val, ThemeAllocator* __unnamed003, _Scalar_ptr_iterator_tag __unnamed004, _Range_checked_iterator_tag __unnamed005)
    {
        FillThemePointers(_First, _Count, _Val);
    }

    internal static unsafe _Undefined_move_tag MakeInt64InflectionMoveTag(ThemeInflectionInt64** a)
    {
        _Undefined_move_tag b = default(_Undefined_move_tag);
        return b;
    }

    internal static unsafe Theme** MoveThemeRange(Theme** _First, Theme** _Last, Theme** _Dest, ThemeAllocator* _Al, _Undefined_move_tag __unnamed004, _Range_checked_iterator_tag __unnamed005)
    {
        Theme** a = UncheckedMoveThemes(_First, _Last, _Dest, _Al);
        return a;
    }

    internal static unsafe ThemeInflectionInt64* MoveInflectionInt64Range(ThemeInflectionInt64* _First, ThemeInflectionInt64* _Last, ThemeInflectionInt64* _Dest, ThemeInflectionInt64Allocator* _Al, _Undefined_move_tag __unnamed004, _Range_checked_iterator_tag __unnamed005)
    {
        ThemeInflectionInt64* a = UncheckedMoveInflectionsInt64(_First, _Last, _Dest, _Al);
        return a;
    }

    internal static unsafe random_access_iterator_tag* GetThemeRandomTag(random_access_iterator_tag* a, Theme*** b)
    {
        random_access_iterator_tag* c = a;
        return c;
    }

    /// <summary>
    /// Converts a Win32 error code to an HRESULT. Values that are zero or already negative as int
    /// (success, or already an HRESULT) pass through unchanged. Positive codes keep their low 16
    /// bits, gain facility 7 (458752 = 7 &lt;&lt; 16) and the severity bit. For example, 5 becomes
    /// 0x80070005.
    /// </summary>
    internal static int HRESULT_FROM_WIN32(uint x)
    {
        uint b;
        // The signed view is what decides here. A code with the top bit set is treated as an
        // HRESULT already, not as a Win32 code.
        if ((int)x <= 0)
        {
            b = x;
        }
        else
        {
            b = (x & 65535U) | 458752U | 2147483648U;
        }
        int a = (int)b;
        return a;
    }

    /// <summary>
    /// A last-error value of 0 reaches ThrowIfFailed as 0, because HRESULT_FROM_WIN32 passes zero
    /// through unchanged.
    /// </summary>
    internal static void ReportLastWin32Error()
    {
        uint a = GetLastError();
        ThrowIfFailed(HRESULT_FROM_WIN32(a));
    }

    /// <summary>
    /// Always returns 3.
    /// </summary>
    internal static uint GetDefaultModeCode()
    {
        uint a = 3U;
        return a;
    }

    internal static unsafe void ResetScaleInflection(ScaleInflection* a)
    {
    }

    /// <summary>
    /// Maps a data type code to one flag bit. dataType is shifted down by one before the switch, so
    /// 1 gives 1; 2 and 6 give 4; 3 and 8 give 2; 4, 7 and 9 give 8; 5 gives 128. Zero, negatives
    /// and anything above 9 give 0.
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
    /// Returns 1 for every theme.
    /// </summary>
    internal static unsafe int GetThemeLayerCount(Theme* a)
    {
        int b = 1;
        return b;
    }

    /// <summary>
    /// Base flag value used by GetColorCycleFlags. Changing it shifts that result as well.
    /// </summary>
    internal static unsafe uint GetThemeFlagBits(Theme* a)
    {
        uint b = 32U;
        return b;
    }

    internal static unsafe void SetThemeRange(Theme* a, double minValue, double maxValue)
    {
    }

    internal static unsafe void ResetPointTheme(BasePointTheme* a)
    {
        ResetTheme((Theme*)a);
    }

    /// <summary>
    /// Theme type codes are fixed per class and do not depend on the instance passed in.
    /// </summary>
    internal static unsafe int GetPointThemeType(BasePointTheme* a)
    {
        int b = 12;
        return b;
    }

    internal static unsafe int ApplyPointValue(BasePointTheme* a, double value)
    {
        int b = 0;
        return b;
    }

    internal static unsafe int ApplyPointBuffer(BasePointTheme* a, void* value, int dataSize)
    {
        int b = 0;
        return b;
    }

    /// <summary>
    /// Resetting a line theme runs the point-theme reset, which in turn resets the base theme.
    /// </summary>
    internal static unsafe void ResetLineTheme(BaseLineTheme* a)
    {
        ResetPointTheme((BasePointTheme*)a);
    }

    internal static unsafe int GetLineThemeType(BaseLineTheme* a)
    {
        int b = 13;
        return b;
    }

    internal static unsafe int GetPerforationNetType(PerforationNet3DTheme* a)
    {
        int b = 17;
        return b;
    }

    internal static unsafe void ResetGradientTheme(GradientTheme* a)
    {
        ResetTheme((Theme*)a);
    }

    internal static unsafe int GetGradientThemeType(GradientTheme* a)
    {
        int b = 4;
        return b;
    }

    internal static unsafe int GetAttributeGridType(AttributeGridTheme* a)
    {
        int b = 2;
        return b;
    }

    internal static unsafe void ResetAttributeGrid(AttributeGridTheme* a)
    {
    }

    internal static unsafe int GetColorCycleType(ColorCycleGradientTheme* a)
    {
        int b = 26;
        return b;
    }

    /// <summary>
    /// Builds on the base theme flags: 32 + 4 = 36. The sum is widened to ulong and then narrowed
    /// back to uint.
    /// </summary>
    internal static unsafe uint GetColorCycleFlags(ColorCycleGradientTheme* a)
    {
        uint b = (uint)(GetThemeFlagBits((Theme*)a) + 4UL);
        return b;
    }

    internal static unsafe int ApplyColorCycleValue(ColorCycleGradientTheme* a, double value)
    {
        int b = 0;
        return b;
    }

    internal static unsafe void ResetColorCycle(ColorCycleGradientTheme* a)
    {
    }

    internal static unsafe int GetCutoffGridType(CutoffGridTheme* a)
    {
        int b = 18;
        return b;
    }

    internal static unsafe int GetTransparentGridType(TransparentGridTheme* a)
    {
        int b = 19;
        return b;
    }

    internal static unsafe int GetSemanticGridType(SemanticGridTheme* a)
    {
        int b = 3;
        return b;
    }

    internal static unsafe int GetTransparentSemanticGridType(TransparentSemanticGridTheme* a)
    {
        int b = 20;
        return b;
    }

    internal static unsafe int GetComposite3DGridType(Composite3DGridTheme* a)
    {
        int b = 5;
        return b;
    }

    internal static unsafe int GetTransparentComposite3DGridType(TransparentComposite3DGridTheme* a)
    {
        int b = 21;
        return b;
    }

    internal static unsafe int GetAttributeMultiGridType(AttributeMultiGridTheme* a)
    {
        int b = 8;
        return b;
    }

    internal static unsafe int GetGraph3DGradientType(Graph3DGradientTheme* a)
    {
        int b = 16;
        return b;
    }

    internal static unsafe uint GetGraph3DGradientFlags(Graph3DGradientTheme* a)
    {
        uint b = 53U;
        return b;
    }

    internal static unsafe int GetGraph3DQualitativeType(Graph3DQualitativeTheme* a)
    {
        int b = 7;
        return b;
    }

    internal static unsafe uint GetGraph3DQualitativeFlags(Graph3DQualitativeTheme* a)
    {
        uint b = 81U;
        return b;
    }

    internal static unsafe int GetGraph3DQualitativeDLType(Graph3DQualitativeDLTheme* a)
    {
        int b = 10;
        return b;
    }

    /// <summary>
    /// Both bounds are truncated toward zero before the int overload is called. For example, 2.9
    /// becomes 2 and -1.5 becomes -1, so any fractional part of the range is lost.
    /// </summary>
    internal static unsafe ACStyle* GetStyleForRange(Graph3DQualitativeDLTheme* a, double value1, double value2, bool* draw)
    {
        ACStyle* b = GetStyleForRange(a, (int)value1, (int)value2, draw);
        return b;
    }

    internal static unsafe int GetGraph3DQualitativeTFType(Graph3DQualitativeTFTheme* a)
    {
        int b = 11;
        return b;
    }

    internal static unsafe uint GetGraph3DQualitativeTFFlags(Graph3DQualitativeTFTheme* a)
    {
        uint b = 53U;
        return b;
    }

    /// <summary>
    /// The value is truncated toward zero to a long, and the long overload does the work. For
    /// example, 7.8 is applied as 7.
    /// </summary>
    internal static unsafe int ApplyTFValue(Graph3DQualitativeTFTheme* a, double value)
    {
        int b = ApplyTFValue(a, (long)value);
        return b;
    }

    /// <summary>
    /// The lookup uses the truncated long value, so 3.2 and 3.9 both select the style for 3.
    /// </summary>
    internal static unsafe ACStyle* GetStyleForTFValue(Graph3DQualitativeTFTheme* a, double value)
    {
        ACStyle* b = GetStyleForTFValue(a, (long)value);
        return b;
    }

    internal static unsafe int GetGraph3DMultiType(Graph3DMultiTheme* a)
    {
        int b = 15;
        return b;
    }

    internal static unsafe void ResetGraph3DMulti(Graph3DMultiTheme* a)
    {
    }

    /// <summary>
    /// The first field of the clone holder is read as the vector pointer.
    /// </summary>
    internal static unsafe ThemeVector* GetClonedThemesPointer(ThemesClonesPtr* a)
    {
        ThemeVector* b = *(ThemeVector**)a;
        return b;
    }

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
        bool b = c != 0;
        return b;
    }

    internal static unsafe ACStyle** GetStylePointers(CheckedStyleIterator* a)
    {
        ACStyle** b = GetStyleIteratorPointers((StyleIterator*)a);
        return b;
    }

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

    internal static unsafe CheckedStyleIterator* ResetStyleContainer(CheckedStyleIterator* a)
    {
        ResetStyleIterator((StyleIterator*)a);
        CheckedStyleIterator* b = a;
        return b;
    }

    /// <summary>
    /// The scale iterator is moved in place by _Off and returned, so offsets can be chained.
    /// </summary>
    internal static unsafe SixteenByteRecord29* OffsetStyleIterator(SixteenByteRecord29* a, long _Off)
    {
        OffsetScaleIterator((ScaleInflectionIteratorBase*)a, _Off);
        SixteenByteRecord29* b = a;
        return b;
    }

    /// <summary>
    /// The distance is measured from a to _Right, with a viewed through the iterator base.
    /// </summary>
    internal static unsafe long ComputeIteratorDistance(SixteenByteRecord36* a, ThemeInflectionIteratorBase* _Right)
    {
        long b = InflectionIteratorDistance((ThemeInflectionIteratorBase*)a, _Right);
        return b;
    }

    internal static unsafe random_access_iterator_tag* GetStyleRandomTag(random_access_iterator_tag* a, CheckedStyleIterator* b)
    {
        random_access_iterator_tag* c = a;
        return c;
    }

    internal static unsafe random_access_iterator_tag* GetStyleConstRandomTag(random_access_iterator_tag* a, SixteenByteRecord29* b)
    {
        random_access_iterator_tag* c = a;
        return c;
    }

    internal static unsafe _Undefined_move_tag MakeScaleMoveTag(ScaleInflection** a)
    {
        _Undefined_move_tag b = default(_Undefined_move_tag);
        return b;
    }

    internal static unsafe ThemeInflectionInt64* ToInflectionInt64Pointer(SixteenByteRecord37* _It)
    {
        ThemeInflectionInt64* a;
        _Different_checked_iterator_base_type_tag b = default(_Different_checked_iterator_base_type_tag);
        a = ToInflectionInt64PointerChecked(_It, b);
        return a;
    }

    internal static unsafe ScaleInflection* MoveScaleInflectionRange(ScaleInflection* _First, ScaleInflection* _Last, ScaleInflection* _Dest, ScaleInflectionAllocator* _Al, _Undefined_move_tag __unnamed004, _Range_checked_iterator_tag __unnamed005)
    {
        ScaleInflection* a = UncheckedMoveScaleInflections(_First, _Last, _Dest, _Al);
        return a;
    }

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

    /// <summary>
    /// Always returns null, regardless of the argument.
    /// </summary>
    internal static unsafe long* GetNullInflectionPointer(ThemeInflection* a)
    {
        long* b = null;
        return b;
    }

    /// <summary>
    /// Always returns null, regardless of the argument.
    /// </summary>
    internal static unsafe ThemeInflection* GetNullThemeInflection(ThemeInflection* a)
    {
        ThemeInflection* b = null;
        return b;
    }

    internal static unsafe ThemeInflectionInt64* ToInflectionInt64PointerChecked(SixteenByteRecord37* _It, _Different_checked_iterator_base_type_tag __unnamed001)
    {
        ThemeInflectionInt64* a = UnwrapInflectionInt64Iterator(_It);
        return a;
    }

    /// <summary>
    /// The self-swap check skips the exchange when both arguments point to the same slot.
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
    /// The distance is measured from a to _Right, with a viewed as a plain style iterator.
    /// </summary>
    internal static unsafe long ComputeStyleDistance(CheckedStyleIterator* a, StyleIterator* _Right)
    {
        long b = StyleIteratorDistance((StyleIterator*)a, _Right);
        return b;
    }

    /// <summary>
    /// The distance is measured from a to _Right, with a viewed through the scale iterator base.
    /// </summary>
    internal static unsafe long ComputeStyleConstDistance(SixteenByteRecord29* a, ScaleInflectionIteratorBase* _Right)
    {
        long b = ScaleIteratorDistance((ScaleInflectionIteratorBase*)a, _Right);
        return b;
    }

    internal static unsafe _Scalar_ptr_iterator_tag MakeStyleScalarTag(CheckedStyleIterator* a, ACStyle*** b)
    {
        _Scalar_ptr_iterator_tag c = default(_Scalar_ptr_iterator_tag);
        return c;
    }

    internal static unsafe ScaleInflection* ToScaleInflectionPointer(SixteenByteRecord29* _It)
    {
        ScaleInflection* a;
        _Different_checked_iterator_base_type_tag b = default(_Different_checked_iterator_base_type_tag);
        a = ToScaleInflectionPointerChecked(_It, b);
        return a;
    }

    internal static unsafe _Nonscalar_ptr_iterator_tag MakeScaleNonscalarTag(SixteenByteRecord29* a, ScaleInflection** b)
    {
        _Nonscalar_ptr_iterator_tag c = default(_Nonscalar_ptr_iterator_tag);
        return c;
    }

    internal static unsafe ScaleInflection* ToScaleInflectionPointerChecked(SixteenByteRecord29* _It, _Different_checked_iterator_base_type_tag __unnamed001)
    {
        ScaleInflection* a = UnwrapScaleInflectionIterator(_It);
        return a;
    }

    internal static unsafe int GetUniversalQualitativeType(UniversalQualitativeTheme* a)
    {
        int b = 14;
        return b;
    }

    internal static unsafe uint GetUniversalQualitativeFlags(UniversalQualitativeTheme* a)
    {
        uint b = 45U;
        return b;
    }

    internal static unsafe int GetUniversalQualitativeCode(UniversalQualitativeTheme* a)
    {
        int b = GetUniversalQualitativeCodeCore(a);
        return b;
    }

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
        bool b = c != 0;
        return b;
    }

    internal static unsafe QualitativeInflection** GetQualitativeInflectionPointers(SixteenByteRecord28* a)
    {
        QualitativeInflection** b = GetQualitativeIteratorPointers((QualitativeInflectionIteratorBase*)a);
        return b;
    }

    internal static unsafe QualitativeInflectionAllocator* PassThroughQualitativeInflectionAllocator(QualitativeInflectionAllocator* a)
    {
        return a;
    }

    internal static unsafe SixteenByteRecord28* OffsetQualitativeIterator(SixteenByteRecord28* a, long _Off)
    {
        OffsetQualitativeIteratorBase((QualitativeInflectionIteratorBase*)a, _Off);
        SixteenByteRecord28* b = a;
        return b;
    }

    /// <summary>
    /// Same shape as FillThemes: _Count copies of *_Val are written from _First, and the remaining
    /// parameters only select the overload.
    /// </summary>
    internal static unsafe void FillQualitativeInflections(QualitativeInflection** _First, ulong _Count, QualitativeInflection** _Val, QualitativeInflectionAllocator* __unnamed003, _Scalar_ptr_iterator_tag __unnamed004, _Range_checked_iterator_tag __unnamed005)
    {
        FillQualitativePointers(_First, _Count, _Val);
    }

    internal static unsafe _Undefined_move_tag MakeQualitativeMoveTag(QualitativeInflection*** a)
    {
        _Undefined_move_tag b = default(_Undefined_move_tag);
        return b;
    }

    internal static unsafe QualitativeInflection** ToQualitativeInflectionPointer(SixteenByteRecord28* _It)
    {
        QualitativeInflection** a;
        _Different_checked_iterator_base_type_tag b = default(_Different_checked_iterator_base_type_tag);
        a = ToQualitativeInflectionPointerChecked(_It, b);
        return a;
    }

    internal static unsafe QualitativeInflection** MoveQualitativeInflections(QualitativeInflection** _First, QualitativeInflection** _Last, QualitativeInflection** _Dest, QualitativeInflectionAllocator* _Al, _Undefined_move_tag __unnamed004, _Range_checked_iterator_tag __unnamed005)
    {
        QualitativeInflection** a = UncheckedMoveQualitativeInflections(_First, _Last, _Dest, _Al);
        return a;
    }

    internal static unsafe QualitativeInflection** ToQualitativeInflectionPointerChecked(SixteenByteRecord28* _It, _Different_checked_iterator_base_type_tag __unnamed001)
    {
        QualitativeInflection** a = UnwrapQualitativeInflectionIterator(_It);
        return a;
    }

    internal static unsafe random_access_iterator_tag* GetQualitativeRandomTag(random_access_iterator_tag* a, QualitativeInflection*** b)
    {
        random_access_iterator_tag* c = a;
        return c;
    }

    /// <summary>
    /// Same contract as ReleaseAndFreeBuffer. The action is always destroyed, its storage is freed
    /// only for bit 0 of b, and the pointer that comes back may already be released.
    /// </summary>
    internal static unsafe void* DeleteEditAction(EditFeatureLayer.Action* a, uint b)
    {
        DestroyEditAction(a);
        if ((b & 1U) != 0U)
        {
            delete((void*)a);
        }
        void* c = (void*)a;
        return c;
    }

    /// <summary>
    /// Pending actions are cleared before the remaining edit state.
    /// </summary>
    internal static unsafe void ResetEditLayer(EditFeatureLayer* a)
    {
        ClearEditActions(a);
        ClearEditState(a);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsEditableType(EditFeatureLayer* a, int type)
    {
        bool b = IsEditableObjectType(type);
        return b;
    }

    /// <summary>
    /// True only when three things hold: the layer's map, read from its first eight bytes, is in
    /// vector map mode 1; block is not uint.MaxValue; and the object's block id equals block.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsObjectInBlock(EditFeatureLayer* a, uint block, ulong idObject)
    {
        int b;
        // Short-circuit order matters here. The object's block id is fetched only after the mode
        // check and the sentinel check have both passed.
        if (GetVectorMapMode(*(long*)a) == 1 && block != uint.MaxValue && block == GetObjectBlockId(idObject))
        {
            b = 1;
        }
        else
        {
            b = 0;
        }
        bool c = b != 0;
        return c;
    }

    /// <summary>
    /// Checks that the map's object type accepts typeSubObject. It looks up the sub-object type and
    /// confirms that its parent resolves back to typeSubObject. When exactly is true,
    /// IsExactSubObjectType must also hold. When it is false, the round trip alone decides.
    /// </summary>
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
        bool c = b != 0;
        return c;
    }

    /// <summary>
    /// Two-level version of HasSubObjectOfType. typeSubObject must round-trip under the map's
    /// object type, and typeSubSubObject must round-trip under typeSubObject. Unlike the
    /// single-level check, the exact match on the first level is always required.
    /// </summary>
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
        bool c = b != 0;
        return c;
    }

    internal static unsafe int GetSubObjectCount(EditFeatureLayer* a, uint map)
    {
        int b = GetSubObjectTypeCount(GetMapObjectType(a, map));
        return b;
    }

    /// <summary>
    /// Does nothing unless all four hold: the object is non-null, its map index is not -1, its id
    /// is not ulong.MaxValue, and its type is editable.
    /// </summary>
    internal static unsafe void ApplyEditMask(EditFeatureLayer* a, BaseObject* @object, byte maskData)
    {
        if (@object != null && GetObjectMapIndex(@object) != -1 && GetObjectId(@object) != ulong.MaxValue && IsEditableType(a, GetObjectType(@object)))
        {
            // Only bits 2 to 5 of maskData (values 4, 8, 16, 32) have an effect. Bits 0, 1, 6 and
            // 7 are ignored. When several bits are set, they are applied in ascending order within
            // one call.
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
    /// Positions b at the lower-bound node for the key and returns b. Within this method the map is
    /// only searched, never changed.
    /// </summary>
    internal static unsafe BlockMap.iterator* EmplaceMapKey(BlockMap* a, BlockMap.iterator* b, ulong* _Keyval)
    {
        InitializeMpIterator(b, FindLowerBoundNode(a, _Keyval), a);
        BlockMap.iterator* c = b;
        return c;
    }

    /// <summary>
    /// The edit action iterator is moved in place by _Off and returned, so offsets can be chained.
    /// </summary>
    internal static unsafe SixteenByteRecord19* OffsetActionIterator(SixteenByteRecord19* a, long _Off)
    {
        OffsetEditActionIterator((EditActionIterator*)a, _Off);
        SixteenByteRecord19* b = a;
        return b;
    }

    /// <summary>
    /// FindInterval64 signals "not found" with uint.MaxValue. Any other index counts as a hit. The
    /// final argument is passed as false.
    /// </summary>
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
        bool b = c != 0;
        return b;
    }

    /// <summary>
    /// 32-bit counterpart of HasIntervals64, with the same uint.MaxValue convention for "not
    /// found".
    /// </summary>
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
        bool b = c != 0;
        return b;
    }

    /// <summary>
    /// Same shape as FillThemes, applied to edit action pointers.
    /// </summary>
    internal static unsafe void FillEditActions(EditFeatureLayer.Action** _First, ulong _Count, EditFeatureLayer.Action** _Val, EditActionAllocator* __unnamed003, _Scalar_ptr_iterator_tag __unnamed004, _Range_checked_iterator_tag __unnamed005)
    {
        FillEditActionPointers(_First, _Count, _Val);
    }

    internal static unsafe _Undefined_move_tag MakeEditActionMoveTag(EditFeatureLayer.Action*** a)
    {
        _Undefined_move_tag b = default(_Undefined_move_tag);
        return b;
    }

    internal static unsafe EditFeatureLayer.Action** ToEditActionPointer(SixteenByteRecord19* _It)
    {
        EditFeatureLayer.Action** a;
        _Different_checked_iterator_base_type_tag b = default(_Different_checked_iterator_base_type_tag);
        a = ToEditActionPointerChecked(_It, b);
        return a;
    }

    internal static unsafe EditFeatureLayer.Action** MoveEditActions(EditFeatureLayer.Action** _First, EditFeatureLayer.Action** _Last, EditFeatureLayer.Action** _Dest, EditActionAllocator* _Al, _Undefined_move_tag __unnamed004, _Range_checked_iterator_tag __unnamed005)
    {
        EditFeatureLayer.Action** a = UncheckedMoveEditActions(_First, _Last, _Dest, _Al);
        return a;
    }

    internal static unsafe EditFeatureLayer.Action** ToEditActionPointerChecked(SixteenByteRecord19* _It, _Different_checked_iterator_base_type_tag __unnamed001)
    {
        EditFeatureLayer.Action** a = UnwrapEditActionIterator(_It);
        return a;
    }

    internal static unsafe random_access_iterator_tag* GetEditActionRandomTag(random_access_iterator_tag* a, EditFeatureLayer.Action*** b)
    {
        random_access_iterator_tag* c = a;
        return c;
    }

    /// <summary>
    /// Same contract as ReleaseAndFreeBuffer. The cell info is always destroyed, its storage is
    /// freed only for bit 0 of b, and the returned pointer may already be released.
    /// </summary>
    internal static unsafe void* DeleteCellInfo(CellInfoAPI* a, uint b)
    {
        DestroyCellInfo(a);
        if ((b & 1U) != 0U)
        {
            delete((void*)a);
        }
        void* c = (void*)a;
        return c;
    }

    internal static unsafe void ClearBxhContainer(NodeSet* a)
    {
        ClearNodeTree((NodeTree*)a);
    }

    /// <summary>
    /// Points b at the node read through the tree's header and returns b. The tree itself is left
    /// untouched.
    /// </summary>
    internal static unsafe NodeTree.iterator* AssignBxeIterator(NodeTree* a, NodeTree.iterator* b)
    {
        SeekIterator(b, *(NodeTree._Node**)GetHeaderNode(a), a);
        NodeTree.iterator* c = b;
        return c;
    }
}
