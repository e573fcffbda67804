// Stand-in for the modeller's object model: FreewaySectionPlane.
namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class FreewaySectionPlane
    {
    }
}
