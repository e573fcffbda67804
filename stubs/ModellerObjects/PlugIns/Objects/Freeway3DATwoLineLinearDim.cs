// Stand-in for the modeller's object model: a 3-D annotation distance between two parallel lines.
namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class Freeway3DATwoLineLinearDim : Freeway3DADimension
    {
    }
}
