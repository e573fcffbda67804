// Stand-in for the modeller's object model: a group of a component's unstitched surfaces.
namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class FreewayUnstitchedSurfaceGroup : FreewaySurfaceGroup
    {
        public FreewayUnstitchedSurfaceGroup(FreewayComponent component)
            : base(component)
        {
            SurfaceGroupType = SurfaceGroupType.Unstitched;
        }
    }
}
