// Stand-in for the modeller's object model: the border of a drawing sheet (zones, labels, margins).
namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class FreewayDrawingBorder
    {
        public int NumberOfHZone { get; set; }

        public int NumberOfVZone { get; set; }

        public DrawingBorderLabelType LabelTypeOfH { get; set; }

        public DrawingBorderLabelType LabelTypeOfV { get; set; }

        public float MarginLeft { get; set; }

        public float MarginRight { get; set; }

        public float MarginTop { get; set; }

        public float MarginBottom { get; set; }

        /// <summary>Redraws the border on its sheet (no display here).</summary>
        public void Refresh()
        {
        }
    }
}
