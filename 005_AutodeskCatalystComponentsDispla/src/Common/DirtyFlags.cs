/*
 * Byte-sized bit flags recording what about an item has changed; everything after StructureChange
 * is an alias that reuses one of the eight basic values rather than adding a bit.
 */
using System;

namespace Autodesk.Catalyst.Components.Display.Common
{
    [Flags]
    public enum DirtyFlags : byte
    {
        None                  = 0x00,

        ViewOrientedDirty     = ( 1 << 0 ),
        BoundsDirty           = ( 1 << 1 ),
        AttributesDirty       = ( 1 << 2 ),
        /// <summary>
        /// Includes the AttributesDirty bit, so its value is 0x0C; setting it also marks attributes
        /// dirty, and a bitwise test for AttributesDirty matches it.
        /// </summary>
        BoundsAttributeDirty  = ( 1 << 3 ) | AttributesDirty,
        NonPropagateAttributeDirty = ( 1<<4 ),
        DynamicCompositeDirty = ( 1 << 5 ),
        ContentsDirty         = ( 1 << 6 ),
        StructureChange       = ( 1 << 7 ),

        /// <summary>
        /// Refers to All, declared further down, which C# allows; both equal 0xff, every bit set.
        /// </summary>
        Dirty                 = All,
        DirtyOrientation      = ViewOrientedDirty,
        HintDirty             = ViewOrientedDirty,
        KeepUpFlag            = ViewOrientedDirty,
        NodeDirtyBounds       = BoundsDirty,
        VolumeDirty           = BoundsDirty,
        ComponentBounds       = BoundsDirty,
        BoundsSubscribe       = BoundsAttributeDirty,
        Attribute_PixelScaling = BoundsAttributeDirty,
        NodeDirtyAttributes   = AttributesDirty,
        Attribute             = AttributesDirty,
        AttributesLocallyDirty = AttributesDirty,
        AttributesPushedInto  = AttributesDirty,
        TraverseDown          = NonPropagateAttributeDirty,
        DynamicComposite      = DynamicCompositeDirty,
        ContentChange         = ContentsDirty,
        ReconstructDisplayList = ContentsDirty,
        MaterialDirtyForDisplay = ContentsDirty,
        All                   = 0xff,
    }
}
