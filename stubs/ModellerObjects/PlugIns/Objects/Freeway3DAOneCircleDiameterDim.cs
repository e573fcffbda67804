// Stand-in for the modeller's object model: a 3-D annotation diameter of a circle.
namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class Freeway3DAOneCircleDiameterDim : Freeway3DADimension
    {
    }
}
