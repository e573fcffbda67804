// Stand-in for the modelling framework's model layer: the label of a dimension: a prefix and the
// dimension's value, placed at a point of the dimension.
using System.Globalization;
using Autodesk.Catalyst.Components.Core.Math;

namespace Autodesk.Catalyst.Components.Model.Objects
{
    public class DimensionText
    {
        private readonly Dimension mDimension;

        public DimensionText(Dimension dimension)
        {
            mDimension = dimension;
            Prefix = string.Empty;
        }

        public string Prefix { get; set; }

        public Point3d Position { get; set; }

        /// <summary>The prefix and the value with up to two decimals, e.g. "R 2.5".</summary>
        public string DisplayText
        {
            get { return Prefix + mDimension.Value.ToString("0.##", CultureInfo.CurrentCulture); }
        }
    }
}
