// Stand-in for the modeller's object model: a 3-D annotation distance between two concentric circles.
namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class Freeway3DATwoConcentricCircleLinearDim : Freeway3DADimension
    {
    }
}
