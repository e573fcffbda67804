// Stand-in for the modeller's object model: a fillet feature.
namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class FreewayFilletFeature : FreewayFeature
    {
    }
}
