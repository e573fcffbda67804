// Stand-in for the modeller's object model: a revolve feature.
namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class FreewayRevolveFeature : FreewayFeature
    {
        /// <summary>Whether the feature can be turned into a extrude feature (the modeller decides from its profile).</summary>
        public bool CanChangeToExtrude()
        {
            return CanChangeToExtrudeFeature;
        }

        public bool CanChangeToExtrudeFeature { get; set; }

        /// <summary>Whether the feature can be turned into a hole feature (the modeller decides from its profile).</summary>
        public bool CanChangeToHole()
        {
            return CanChangeToHoleFeature;
        }

        public bool CanChangeToHoleFeature { get; set; }

        public FreewayRevolveFeature()
        {
        }

        public FreewayRevolveFeature(FreewayComponent component)
        {
            Component = component;
        }

        /// <summary>1 new body, 2 join, 3 cut (as FIRevolveRequest sets it).</summary>
        public int OperationType { get; set; }

        public bool IsAngleRevolve { get; set; }

        public double RevolveAngle { get; set; }

        public Autodesk.Catalyst.Components.Core.Math.Vector3d Axis { get; set; }

        public Autodesk.Catalyst.Components.Core.Math.Point3d AxisRootPoint { get; set; }
    }
}
