// Stand-in for the modelling framework's math library: a parametric 2-D curve.
namespace Autodesk.Catalyst.Components.Core.Math
{
    public abstract class Curve2d : Entity2d
    {
        public abstract Interval interval { get; }

        /// <summary>The point at the given parameter.</summary>
        public abstract Point2d evalPoint(double param);
    }
}
