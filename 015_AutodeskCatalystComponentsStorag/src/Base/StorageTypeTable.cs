/*
 * Lists the kinds of value a type table entry can classify, the flags a type table entry can
 * carry, and the type table's stored format versions.
 */
using System;
using System.IO;
using Autodesk.Catalyst.Components.Storage.Binary;
using Autodesk.Catalyst.Components.Interfaces.Storage;

namespace Autodesk.Catalyst.Components.Storage.Base
{
    /// <summary>
    /// Members up to Rectangle are numbered from 0 in declaration order, so Null is 0, Boolean is 1
    /// and Rectangle is 46.
    /// </summary>
    public enum TypeTableEntryClassification
    {
        Null,

        Boolean,
        Byte,
        Char,
        Int16,
        UInt16,
        Int32,
        UInt32,
        Int64,
        UInt64,
        Decimal,
        Float,
        Double,

        String,
        ByteArray,
        CharArray,

        Matrix2d,
        Matrix3d,

        Point2d,
        Point3d,

        Vector2d,
        Vector3d,

        Color,
        BoundBlock3d,

        Entity2d,
        Entity3d,
        Surface,

        Rectangle3d,

        Stream,
        Bitmap,

        AttributeSets,

        Guid,

        FloatArray,
        Int32Array,

        ColorArray,

        Size,

        Enum,

        PropertySets,

        Quaternion3d,
        Quaternion3f,

        DateTime,

        Rectangle,

        /// <summary>
        /// These three take the top of the 16-bit range (65533, 65534 and 65535), far above the
        /// members numbered in order.
        /// </summary>
        TransientObject = ushort.MaxValue - 2,
        UnregisteredType = ushort.MaxValue - 1,
        RegisteredType = ushort.MaxValue,

    }

    [Flags]
    public enum TypeTableEntryFlags : ushort
    {
        None                        = 0,
        /// <summary>
        /// Flags combine bitwise, so All (65535) sets every bit of the ushort.
        /// </summary>
        IsUsedForDerivedTypes       = 1,
        All                         = ushort.MaxValue
    }
}

namespace Autodesk.Catalyst.Components.Storage.Binary
{
    public enum StorageTypeTableStorageVersions
    {
        Initial                         = 0,
        /// <summary>
        /// A format at version 1 or later supports a total count of bytes occupied.
        /// </summary>
        SupportsTotalBytesOccupied      = 1,
        Current                         = SupportsTotalBytesOccupied
    }
}
