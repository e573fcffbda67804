// Stand-in for the modeller's object model: a 3-D annotation dimension. Its value and graphics
// come from the modelling kernel, which is not here, so refreshing it changes nothing.
namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class Freeway3DADimension
    {
        public void UpdateFromReferences()
        {
        }
    }
}
