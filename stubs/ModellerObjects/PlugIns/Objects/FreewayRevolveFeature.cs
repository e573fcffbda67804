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
    }
}
