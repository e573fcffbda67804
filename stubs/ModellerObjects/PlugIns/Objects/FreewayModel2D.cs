// Stand-in for the modeller's object model: the drawing model of a 2-D sheet, numbered in its
// document (the 3-D sheet is 0).
using Autodesk.Catalyst.Components.Model.Objects;

namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class FreewayModel2D : Model2D
    {
        public int IncrementID { get; set; }

        /// <summary>The sheet's layout: its border, title block and the views placed on it.</summary>
        public FreewayDrawingLayout Layout { get; } = new FreewayDrawingLayout();
    }
}
