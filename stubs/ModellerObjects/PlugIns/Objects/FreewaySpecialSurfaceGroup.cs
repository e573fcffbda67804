// Stand-in for the modeller's object model: a surface group of a special kind (geometry, outline planes).
namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class FreewaySpecialSurfaceGroup : FreewaySurfaceGroup
    {
        public FreewaySpecialSurfaceGroup(FreewayComponent component, SurfaceGroupType type)
            : base(component)
        {
            SurfaceGroupType = type;
        }
    }
}
