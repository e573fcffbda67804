// Stand-in for the modeller's object model: a 3-D annotation distance between a line and a circle centre.
namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class Freeway3DALineCircleLinearDim : Freeway3DADimension
    {
    }
}
