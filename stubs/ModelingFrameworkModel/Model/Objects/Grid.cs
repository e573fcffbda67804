// Stand-in for the modelling framework's model layer: the grid of a 3-D sheet. The host refines the
// spacing with the zoom; the stand-in's grid keeps the spacing it is given.
using Autodesk.Catalyst.Components.Core.Math;

namespace Autodesk.Catalyst.Components.Model.Objects
{
    public class Grid
    {
        public double GridSpacingX { get; set; } = 1.0;

        /// <summary>The spacing of the document's grid at the position; false when its active sheet has none.</summary>
        public static bool GetDynamicSpacing(ModelDocument document, Point3d worldPosition, out double spacing)
        {
            ModelSheet3D sheet = document.ActiveModelSheet as ModelSheet3D;
            spacing = sheet == null || sheet.ActiveGrid == null ? 0 : sheet.ActiveGrid.GridSpacingX;
            return sheet != null && sheet.ActiveGrid != null;
        }
    }
}
