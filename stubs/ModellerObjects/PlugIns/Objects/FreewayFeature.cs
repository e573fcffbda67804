// Stand-in for the modeller's object model: a feature on a component's timeline.
namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class FreewayFeature
    {
        public FreewayFeatureType FeatureType { get; set; }
    }
}
