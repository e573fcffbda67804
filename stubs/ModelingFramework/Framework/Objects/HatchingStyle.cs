// Stand-in for the modelling framework: the look of a hatching (pattern, line colour and weight, scale, angle).
using System.Drawing;

namespace Autodesk.Catalyst.Components.Framework.Objects
{
    public class HatchingStyle
    {
        public string PatternId { get; set; }
        public Color LineColor { get; set; }
        public double LineWeight { get; set; }
        public double Scale { get; set; }
        public double Angle { get; set; }
    }
}
