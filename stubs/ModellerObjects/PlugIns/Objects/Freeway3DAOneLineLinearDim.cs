// Stand-in for the modeller's object model: a 3-D annotation length of one line.
namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class Freeway3DAOneLineLinearDim : Freeway3DADimension
    {
    }
}
