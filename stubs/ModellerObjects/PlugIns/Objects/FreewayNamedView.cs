// Stand-in for the modeller's object model: FreewayNamedView.
namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class FreewayNamedView
    {
    }
}
