// Stand-in for the modeller's object model: a 3-D annotation radius of a circle.
namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class Freeway3DAOneCircleRadialDim : Freeway3DADimension
    {
    }
}
