// Stand-in for the modeller's object model: a surface patch feature.
namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class FreewaySurfacePatchFeature : FreewayFeature
    {
        public FreewaySurfacePatchFeature(FreewayComponent component)
        {
            Component = component;
        }
    }
}
