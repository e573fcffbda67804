// Stand-in for the modeller's object model: an extrude feature.
namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class FreewayExtrudeFeature : FreewayFeature
    {
        /// <summary>Whether the feature can be turned into a hole feature (the modeller decides from its profile).</summary>
        public bool CanChangeToHole()
        {
            return CanChangeToHoleFeature;
        }

        public bool CanChangeToHoleFeature { get; set; }

        /// <summary>Whether the feature can be turned into a revolve feature (the modeller decides from its profile).</summary>
        public bool CanChangeToRevolve()
        {
            return CanChangeToRevolveFeature;
        }

        public bool CanChangeToRevolveFeature { get; set; }
    }
}
