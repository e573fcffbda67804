// Stand-in for the modeller's graphics helpers: how work planes are drawn. An origin (fixed) work
// plane is drawn at a fixed size on screen, given here in pixels.
namespace Autodesk.Catalyst.Freeway.PlugIns.Graphics
{
    public static class FreewayWorkPlaneGraphicsFactory
    {
        /// <summary>The side of a fixed work plane on screen, in pixels.</summary>
        public const double FIXED_WORKPLANE_SIDE_LENGTH = 100.0;
    }
}
