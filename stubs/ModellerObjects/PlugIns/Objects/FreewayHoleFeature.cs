// Stand-in for the modeller's object model: a hole feature.
namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class FreewayHoleFeature : FreewayFeature
    {
        /// <summary>Whether the feature can be turned into a extrude feature (the modeller decides from its profile).</summary>
        public bool CanChangeToExtrude()
        {
            return CanChangeToExtrudeFeature;
        }

        public bool CanChangeToExtrudeFeature { get; set; }

        /// <summary>Whether the feature can be turned into a revolve feature (the modeller decides from its profile).</summary>
        public bool CanChangeToRevolve()
        {
            return CanChangeToRevolveFeature;
        }

        public bool CanChangeToRevolveFeature { get; set; }

        public FreewayHoleFeature()
        {
        }

        public FreewayHoleFeature(FreewayComponent component)
        {
            Component = component;
        }

        public Autodesk.Catalyst.Components.Core.Math.Point3d Origin { get; set; }

        public Autodesk.Catalyst.Components.Core.Math.Vector3d Zdir { get; set; }

        /// <summary>1 plain, 2 counterbore, 3 countersink (as FIHoleFeatureRequest sets it).</summary>
        public int HoleType { get; set; }

        public double HoleDiameter { get; set; }

        public double HoleDepth { get; set; }

        public double TipAngle { get; set; }

        public double CBDiameter { get; set; }

        public double CBDepth { get; set; }

        public double CSDiameter { get; set; }

        public double CSAngle { get; set; }
    }
}
