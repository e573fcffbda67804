// Stand-in for the modeller's object model: the kind of a surface group.
namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public enum SurfaceGroupType
    {
        kGeomGroup,
        kUnstichedGroup,
        kOutlinePlaneX,
        kOutlinePlaneY,
        kOutlinePlaneZ,
        Root,
        Unstitched = kUnstichedGroup,
        /// <summary>The kinds of problem group a surface check makes.</summary>
        Gap,
        NearMiss,
        Overlap,
        ShortEdge,
        /// <summary>The component's default group.</summary>
        Default,
        UnstitchedSurfaceGroup = kUnstichedGroup,
        /// <summary>Groups whose bodies are quilted or unstitched surfaces.</summary>
        CompoundQuilt,
        SurfaceQuilt,
        UnstitchedSurfaces,
        /// <summary>The special groups the surface check moves bad bodies into.</summary>
        Invalid,
        Intersecting,
        Unstitchable,
        /// <summary>An ordinary group (not one of the special kinds).</summary>
        Normal = kGeomGroup,
        None = kGeomGroup,
    }
}
