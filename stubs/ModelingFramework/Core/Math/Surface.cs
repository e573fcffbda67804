// Stand-in for the modelling framework's math library: base of the surfaces.
namespace Autodesk.Catalyst.Components.Core.Math
{
    public abstract class Surface : Entity3d
    {
        public abstract SurfaceType SurfaceType { get; }

        /// <summary>Whether the surface is a plane; the plane when it is.</summary>
        public bool isPlanar(out Plane plane)
        {
            plane = this as Plane;
            return plane != null;
        }
    }
}
