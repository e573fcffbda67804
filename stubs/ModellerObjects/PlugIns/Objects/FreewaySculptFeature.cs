// Stand-in for the modeller's object model: a sculpt feature.
namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class FreewaySculptFeature : FreewayFeature
    {
        public FreewaySculptFeature(FreewayComponent component)
        {
            Component = component;
        }
    }
}
