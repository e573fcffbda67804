// Native types of the lost native half (the drawing library, the modelling kernel's vectors, the C++
// runtime) that Module1 uses and no file declares. Each is an opaque value type of one 8-byte pointer
// slot: callers pass them by pointer (AcDbObjectId by value, as a handle). The enums list the members
// Module1 names.
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

#pragma warning disable 0169

[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct FACE { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct AcCmEntityColor { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct AcCmTransparency { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct AcDbDataCell { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct AcDbHandle { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct AcDbObject { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct AcDbObjectId { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct AcGePoint3d { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct AcGeVector3d { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct ControlPointList { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct DataCellList { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct ErrorCode { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct FitPointList { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct KnotList { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct NativeBuffer24 { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct NativeFileLock { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct NativeFormatPart { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct NativeListIterator { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct NativeMapNode { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct NativeQueueBuffer { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct NativeStreamState { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct NativeStringBuffer { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct NativeTreeNode { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct NativeValueHolder { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct NativeVectorBase { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct PropertyBag { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct ResultBuffer { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct SplineFlags { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct StreamBuffer { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct StringSink { private long alignment; }
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct WeightList { private long alignment; }

namespace std
{
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct exception { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct forward_iterator_tag { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct OutputHolderBase { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct InputHolderBase { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct BlockInfoConstIterator { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct BlockInfoIterator { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct BlockInfoListNodeAllocator { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct BlockInfoListNodes { private long alignment; [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct _Node { private long alignment; } }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct BlockInfoListStorage { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct BlockInfoRawIterator { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct BlockReferenceConstIterator { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct BlockReferenceIterator { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct BlockReferenceIteratorBase { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct BlockReferenceListNodes { private long alignment; [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct _Node { private long alignment; } }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct BlockReferenceListStorage { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct BlockReferenceRawIterator { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct EmptyFunctor { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct FirstMapEntry { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct FirstMapIterator { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct FirstMapIteratorBase { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct FirstMapNodeAllocator { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct FirstMapNodes { private long alignment; [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct _Node { private long alignment; } }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct FirstMapRawIterator { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct FirstMapStorage { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct FirstMapValueHolder { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct HandleListConstIterator { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct HandleListIterator { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct HandleListNodeAllocator { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct HandleListNodes { private long alignment; [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct _Node { private long alignment; } }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct HandleListRawIterator { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct HandleListStorage { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct InputHolder { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct NodeArgument { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct OutputHolder { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct PointVectorGuard { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct QueueListNodeAllocator { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct QueueListNodes { private long alignment; [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct _Node { private long alignment; } }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct QueueListStorage { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct SecondMapEntry { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct SecondMapIterator { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct SecondMapIteratorBase { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct SecondMapNodeAllocator { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct SecondMapNodes { private long alignment; [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct _Node { private long alignment; } }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct SecondMapRawIterator { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct SecondMapStorage { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct SecondMapValueHolder { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct StringProxyAllocator { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct TableTextVectorGuard { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct TreeListNodeAllocator { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct TreeListNodes { private long alignment; [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct _Node { private long alignment; } }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct TreeListStorage { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct WideStringValue { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct _Container_base12 { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct _Exception_ptr { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct _Iterator_base0 { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct _Iterator_base12 { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct ios_base { private long alignment; [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct failure { private long alignment; } }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct locale { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct runtime_error { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct system_error { private long alignment; }
}

namespace ASM
{
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct position { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct unit_vector { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct vector { private long alignment; }
}

namespace Acad
{
    internal enum ErrorStatus
    {
    }
}

namespace AcDb
{
    internal enum OpenMode
    {
    }

    internal enum TextHorzMode
    {
        kTextLeft,
        kTextCenter,
        kTextRight
    }

    internal enum TextVertMode
    {
        kTextBottom,
        kTextVertMid,
        kTextTop
    }

    internal enum UnitsValue
    {
        kUnitsUndefined,
        kUnitsInches,
        kUnitsFeet,
        kUnitsMiles,
        kUnitsMillimeters,
        kUnitsCentimeters,
        kUnitsMeters,
        kUnitsKilometers,
        kUnitsMicroinches,
        kUnitsMils,
        kUnitsYards,
        kUnitsAngstroms,
        kUnitsNanometers,
        kUnitsMicrons,
        kUnitsDecimeters,
        kUnitsDekameters,
        kUnitsHectometers,
        kUnitsGigameters,
        kUnitsAstronomical,
        kUnitsLightYears,
        kUnitsParsecs
    }
}

namespace UCRealDWGInterface
{
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct BlockInfo { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct BlockReferenceInfo { private long alignment; }
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(64)] internal struct TableTextInfo { private long alignment; }

    internal enum DrawingBorderLabelType
    {
        BorderLabelHorizontal,
        BorderLabelVertical,
        BorderLabelBoth
    }

    internal enum DrawingTitleBlockDock
    {
        TitleBlockDockBottomRight,
        TitleBlockDockBottomLeft,
        TitleBlockDockTopRight,
        TitleBlockDockTopLeft
    }
}
