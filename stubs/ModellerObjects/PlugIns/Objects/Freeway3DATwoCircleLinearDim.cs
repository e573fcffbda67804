// Stand-in for the modeller's object model: a 3-D annotation distance between two circle centres.
namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class Freeway3DATwoCircleLinearDim : Freeway3DADimension
    {
    }
}
