/*
 * Declares the overall storage format version numbers, the segment kinds and segment flags, and
 * the bit flags that describe a stored file's contents.
 */
using System;
using System.IO;
using Autodesk.Catalyst.Components.Framework;
using Autodesk.Catalyst.Components.Core;
using Autodesk.Catalyst.Components.Core.Metrics;
using Autodesk.Catalyst.Components.Interfaces.Framework;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.IO;
using Autodesk.Catalyst.Components.Storage.Metrics;

namespace Autodesk.Catalyst.Components.Storage.Binary
{
    /// <summary>
    /// Each format change takes the next number. Current must name the newest member and is
    /// PropertyAllowPublish, which is 11.
    /// </summary>
    public enum StorageFormatVersions
    {
        Initial                         = 0,
        Flags                           = 1,
        OnlyStreams                     = 2,
        NullableStrings                 = 3,
        DateUserAndComputerName         = 4,
        ObservationTableRemoved         = 5,
        PropertyOverrideAdded           = 6,
        PropertyDisplayName             = 7,
        CreatedDateUserAndVersion       = 8,
        MoveThumbnailToHeader           = 9,
        SaveBackupVersion               = 10,
        PropertyAllowPublish            = 11,

        Current                         = PropertyAllowPublish,
    }

    /// <summary>
    /// A segment exposes only its type, which is Unknown (0) or Stream (1).
    /// </summary>
    internal interface IStorageSegment
    {
        StorageProviderSegmentType Type { get; }
    }

    [Flags]
    internal enum StorageProviderSegmentFlags
    {
        None        = 0,                // No flags set
        Internal    = 1                 // Segment is internal, hide from external view
    }

    internal enum StorageProviderSegmentType
    {
        Unknown     = 0,                // Unknown segment type
        Stream      = 1                 // Segment is a stream
    }

    /// <summary>
    /// Each member is a separate bit, so members combine with OR. Example: FieldIdentifiersExist |
    /// Compression is 9. All is 0xFFFF, which covers only the low 16 bits of the ulong.
    /// </summary>
    [Flags]
    internal enum StorageFlags : ulong
    {
        None                       = 0,
        FieldIdentifiersExist      = 1,
        IgnoreFieldIdentifiers     = 2,
        DocumentExists             = 4,
        Compression                = 8,
        All                        = 0xFFFF,
    };
}
