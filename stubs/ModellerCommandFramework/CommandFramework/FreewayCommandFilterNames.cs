// Stand-in for the modeller's command layer: named selection filters that commands cast to the
// selection state's filter and body-type filter flags.
namespace Autodesk.Catalyst.Freeway.CommandFramework
{
    public static class FreewayCommandFilterNames
    {
        public static class WorkGeometry
        {
            public const long kCylindericalFaceWorkPlaneFilter =
                (long)(SelectionCommandState.SelectionCmdStateFilter.kFilterFacesCylindricalConical | SelectionCommandState.SelectionCmdStateFilter.WorkPlane);
            public const long FreewayWorkGeometryPrefilter =
                (long)(SelectionCommandState.SelectionCmdStateFilter.WorkPlane | SelectionCommandState.SelectionCmdStateFilter.WorkAxis | SelectionCommandState.SelectionCmdStateFilter.scsWorkPoint);
        }

        public static class BodyType
        {
            public const long kAnyBRepBodyFilter = (long)SelectionCommandState.SelectionCmdStateBodyTypeFilter.eAnyBodyFilter;
        }
    }
}
