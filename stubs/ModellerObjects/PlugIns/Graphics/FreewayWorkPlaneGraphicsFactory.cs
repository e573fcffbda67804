// Stand-in for the modeller's graphics helpers: how work planes are drawn. An origin (fixed) work
// plane is drawn at a fixed size on screen, given here in pixels.
namespace Autodesk.Catalyst.Freeway.PlugIns.Graphics
{
    public static class FreewayWorkPlaneGraphicsFactory
    {
        /// <summary>The side of a fixed work plane on screen, in pixels.</summary>
        public const double FIXED_WORKPLANE_SIDE_LENGTH = 100.0;

        /// <summary>
        /// Builds the drawing of a work plane (or of the bare plane when no work plane is given) under
        /// the node. The stand-in has no renderer, so it adds no geometry.
        /// </summary>
        public static void CreateGraphicalRepresentation(Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayWorkPlane workPlane,
            Autodesk.Catalyst.Components.Core.Math.BoundedPlane plane, Autodesk.Catalyst.Components.Display.Scene.Group node,
            bool isFixed, bool isPreview)
        {
        }
    }
}
