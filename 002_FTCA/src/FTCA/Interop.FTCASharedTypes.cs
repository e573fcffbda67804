/*
 * Gives managed code value types with the byte size and alignment of native C++ classes, so those
 * objects can be held by value without exposing any member. Each type pairs NativeCppClass with a
 * fixed StructLayout Size. Its one private field only sets alignment: a long gives 8 bytes, and
 * the int in FaceInfo gives 4. Nothing reads these fields, so the byte count is the whole contract
 * with the native side, and each Size must track its class. FreewayTag alone has readable public
 * fields and no fixed Size.
 */
namespace FTCA
{
    using System.Runtime.InteropServices;
    using Microsoft.VisualC;
    using System.Runtime.CompilerServices;
    using System.Security;
    using System.Security.Permissions;

    #pragma warning disable 0806


    /// <summary>
    /// Size 152 must equal the native class size. A smaller value would let a copy or a stack slot
    /// drop the tail of the object. A larger one would shift any field laid out after it.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 152), MiscellaneousBits(64), DebugInfoInPDB, NativeCppClass]
    internal struct ChamferChange
    {
        /// <summary>
        /// This field is never read. Being a long, it forces 8-byte alignment, and 152 is 19 times
        /// 8, so the declared size is already a whole number of 8-byte units.
        /// </summary>
        private long alignment;
    }


    [StructLayout(LayoutKind.Sequential, Size = 48), MiscellaneousBits(65), DebugInfoInPDB, NativeCppClass]
    internal struct ChamferChangeData
    {
        private long alignment;
    }


    /// <summary>
    /// Public, as is DiffEngine, so it may appear in public members of this assembly; the other
    /// FTCA native types are internal and could not. Its 8 bytes are exactly the one long field.
    /// </summary>
    [MiscellaneousBits(64), DebugInfoInPDB, NativeCppClass, StructLayout(LayoutKind.Sequential, Size=8)]
    public struct Change
    {
        private long alignment;
    }


    [NativeCppClass, DebugInfoInPDB, MiscellaneousBits(64), StructLayout(LayoutKind.Sequential, Size=0x50)]
    internal struct ChangeMap
    {
        private long alignment;
    }


    [DebugInfoInPDB, MiscellaneousBits(64), StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass]
    internal struct Changes
    {
        private long alignment;
    }


    [NativeCppClass, DebugInfoInPDB, StructLayout(LayoutKind.Sequential, Size=8), MiscellaneousBits(64)]
    internal struct ChangesImpl
    {
        private long alignment;
    }


    /// <summary>
    /// 160 bytes, twenty longs, while its data type below is 48 bytes; the Size attributes carry
    /// these lengths independently.
    /// </summary>
    [DebugInfoInPDB, StructLayout(LayoutKind.Sequential, Size=160), NativeCppClass, MiscellaneousBits(64)]
    internal struct CircularPatternChange
    {
        private long alignment;
    }
    
    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size=48), DebugInfoInPDB, MiscellaneousBits(65)]
    internal struct CircularPatternChangeData
    {
        private long alignment;
    }


    [MiscellaneousBits(64), DebugInfoInPDB, NativeCppClass, StructLayout(LayoutKind.Sequential, Size=0x38)]
    internal struct DeleteFaceChange
    {
        private long alignment;
    }


    /// <summary>
    /// 0xd8 is 216 bytes, 27 longs.
    /// </summary>
    [MiscellaneousBits(64), DebugInfoInPDB, NativeCppClass, StructLayout(LayoutKind.Sequential, Size=0xd8)]
    internal struct Diff
    {
        private long alignment;
    }


    /// <summary>
    /// At 0x378, 888 bytes, this is the largest type in the file. UnsafeValueType marks it as
    /// containing an unmanaged array that might overflow, which sets it apart from the plain value
    /// types here.
    /// </summary>
    [MiscellaneousBits(64), NativeCppClass, DebugInfoInPDB, StructLayout(LayoutKind.Sequential, Size=0x378), UnsafeValueType]
    public struct DiffEngine
    {
        private long alignment;
    }


    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size=0x18), DebugInfoInPDB, MiscellaneousBits(65)]
    internal struct DimensionData
    {
        private long alignment;
    }


    [DebugInfoInPDB, NativeCppClass, StructLayout(LayoutKind.Sequential, Size=240), MiscellaneousBits(64)]
    internal struct ExtrusionChange
    {
        private long alignment;
    }


    [StructLayout(LayoutKind.Sequential, Size=0x58), MiscellaneousBits(65), NativeCppClass, DebugInfoInPDB]
    internal struct ExtrusionChangeData
    {
        private long alignment;
    }


    [StructLayout(LayoutKind.Sequential, Size=0x90), DebugInfoInPDB, MiscellaneousBits(64), NativeCppClass]
    internal struct FTCA_HoleData
    {
        private long alignment;
    }


    [StructLayout(LayoutKind.Sequential, Size=80), MiscellaneousBits(64), DebugInfoInPDB, NativeCppClass]
    internal struct FaceData
    {
        private long alignment;
    }


    /// <summary>
    /// Size 0x20 is 32 bytes. The field is an int rather than a long, so this type aligns on 4
    /// bytes and can sit at offsets that the 8-byte-aligned types here cannot.
    /// </summary>
    [DebugInfoInPDB, NativeCppClass, StructLayout(LayoutKind.Sequential, Size=0x20), MiscellaneousBits(64)]
    internal struct FaceInfo
    {
        private int alignment;
    }

    
    [DebugInfoInPDB, StructLayout(LayoutKind.Sequential, Size=0x38), NativeCppClass, MiscellaneousBits(64)]
    internal struct FeatureChange
    {
        private long alignment;
    }

    
    [StructLayout(LayoutKind.Sequential, Size=0x10), DebugInfoInPDB, NativeCppClass, MiscellaneousBits(65)]
    internal struct FilletChangeData
    {
        private long alignment;
    }

    
    /// <summary>
    /// 0x150 is 336 bytes. Like DiffEngine, it is flagged UnsafeValueType.
    /// </summary>
    [DebugInfoInPDB, StructLayout(LayoutKind.Sequential, Size=0x150), MiscellaneousBits(64), UnsafeValueType, NativeCppClass]
    internal struct FreewayAttribCntl
    {
        private long alignment;
    }


    [StructLayout(LayoutKind.Sequential, Size=0x38), MiscellaneousBits(64), NativeCppClass, DebugInfoInPDB]
    internal struct FreewayFaceInfo
    {
        private long alignment;
    }


    /// <summary>
    /// A plain managed pair with no NativeCppClass or explicit Size. C# lays struct fields out
    /// sequentially by default, so Primary is at offset 0 and Secondary at offset 4, 8 bytes in
    /// all. Reordering the two fields would swap their offsets.
    /// </summary>
    public struct FreewayTag
    {
        public int Primary;
        public int Secondary;
    }


    /// <summary>
    /// 0x178 is 376 bytes, 47 longs.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size=0x178), MiscellaneousBits(64), NativeCppClass, DebugInfoInPDB]
    internal struct HoleChange
    {
        private long alignment;
    }


    [MiscellaneousBits(65), NativeCppClass, DebugInfoInPDB, StructLayout(LayoutKind.Sequential, Size=160)]
    internal struct HoleChangeData
    {
        private long alignment;
    }


    /// <summary>
    /// 0x10 is 16 bytes, two longs, though only one alignment field is declared; the second eight
    /// bytes come from Size alone.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size=0x10), NativeCppClass, MiscellaneousBits(65), DebugInfoInPDB]
    internal struct InvFaceData
    {
        private long alignment;
    }

    
    [StructLayout(LayoutKind.Sequential, Size=0x38), MiscellaneousBits(64), DebugInfoInPDB, NativeCppClass]
    internal struct InventorFaceInfo
    {
        private long alignment;
    }


    [StructLayout(LayoutKind.Sequential, Size=0x30), DebugInfoInPDB, MiscellaneousBits(64), NativeCppClass]
    internal struct Md5FacesMap
    {
        private long alignment;
    }


    [NativeCppClass, DebugInfoInPDB, MiscellaneousBits(64), StructLayout(LayoutKind.Sequential, Size=0x38)]
    internal struct MirrorPatternChange
    {
        private long alignment;
    }


    /// <summary>
    /// 0x38 is 56 bytes, the size ten types here share, FeatureChange, RevolveChange and
    /// SculptChange among them. Equal size does not make them interchangeable, since each is its
    /// own type.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size=0x38), MiscellaneousBits(64), NativeCppClass, DebugInfoInPDB]
    internal struct MoveFaceFeatureChange
    {
        private long alignment;
    }


    /// <summary>
    /// Size is written in decimal here: 40 bytes, five longs.
    /// </summary>
    [DebugInfoInPDB, MiscellaneousBits(64), NativeCppClass, StructLayout(LayoutKind.Sequential, Size=40)]
    internal struct NameFacesMap
    {
        private long alignment;
    }


    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size=0x38), MiscellaneousBits(64), DebugInfoInPDB]
    internal struct NonParametricBaseFeatureChange
    {
        private long alignment;
    }


    /// <summary>
    /// 0xb0 is 176 bytes, 22 longs.
    /// </summary>
    [NativeCppClass, MiscellaneousBits(64), StructLayout(LayoutKind.Sequential, Size=0xb0), DebugInfoInPDB]
    internal struct RectangularPatternChange
    {
        private long alignment;
    }


    [NativeCppClass, MiscellaneousBits(65), StructLayout(LayoutKind.Sequential, Size=0x38), DebugInfoInPDB]
    internal struct RectangularPatternChangeData
    {
        private long alignment;
    }


    [StructLayout(LayoutKind.Sequential, Size=0x38), DebugInfoInPDB, NativeCppClass, MiscellaneousBits(64)]
    internal struct RevolveChange
    {
        private long alignment;
    }


    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size=0x38), MiscellaneousBits(64), DebugInfoInPDB]
    internal struct SculptChange
    {
        private long alignment;
    }

    /// <summary>
    /// The comparer functor std.ComparerHolder is built from; an empty C++ class, one byte.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size=1), DebugInfoInPDB, NativeCppClass, MiscellaneousBits(64)]
    internal struct ASMVectorComparer
    {
    }
}
