// Stand-in for the modeller's object model: FreewaySurfaceGroup.
namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class FreewaySurfaceGroup
    {
    }
}
