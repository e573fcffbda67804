// Stand-in for the modeller's plug-in contracts: the geometry of a constrainable entity, as the
// entity-tracking part (026) describes geometry. It sits here, above 026, because the contract
// itself (stubs/ModellerObjects) is below 026: a work plane gives its plane, a work axis its line;
// a tracked kernel entity has no geometry here (no kernel).
using Autodesk.Catalyst.Freeway.Components.FIEntityTracking;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

namespace Autodesk.Catalyst.Freeway.PlugIns.Interfaces
{
    public static class ConstrainableEntityGeometry
    {
        public static Geometry3d GetConstrainableGeometry(this IConstrainableEntity entity)
        {
            object geometry = entity == null ? null : entity.GetConstrainableEntity();
            FreewayWorkPlane plane = geometry as FreewayWorkPlane;
            if (plane != null)
                return new Geometry3d((Autodesk.Catalyst.Components.Core.Math.PlanarEnt)plane.Location);
            FreewayWorkAxis axis = geometry as FreewayWorkAxis;
            if (axis != null)
                return new Geometry3d(axis.Location);
            return null;
        }
    }
}
