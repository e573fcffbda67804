// Stand-in for the modeller's object model: a chamfer feature.
namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class FreewayChamferFeature : FreewayFeature
    {
    }
}
