/*
 * Defines highlight styles stored in a byte. Each non-zero value is a distinct single bit (1, 2,
 * 4), so styles can be OR-ed together: Selection | BlackOnWhite gives 0x05, while None is 0x00
 * with no bit set.
 */
namespace Autodesk.Catalyst.Components.Adorners.Adorners
{
    using Autodesk.Catalyst.Components.Adorners.Services;
    using Autodesk.Catalyst.Components.Core.Math;
    using Autodesk.Catalyst.Components.Core.Utility;
    using Autodesk.Catalyst.Components.Display.Attributes;
    using Autodesk.Catalyst.Components.Display.Common;
    using Autodesk.Catalyst.Components.Display.Geometry;
    using Autodesk.Catalyst.Components.Display.Scene;
    using Autodesk.Catalyst.Components.Framework.Objects;
    using Autodesk.Catalyst.Components.Interfaces.Display;
    using Autodesk.Catalyst.Components.Interfaces.Storage;

    public enum HighlightAdornerStyles : byte
    {
        None = 0x00,
        Selection = 0x01,
        SelectionPreview = 0x02,
        BlackOnWhite = 0x04
    }
}
