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
    }
}
