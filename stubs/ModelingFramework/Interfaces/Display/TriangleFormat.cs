// Stand-in for the modelling framework: how a triangle mesh's vertices form triangles.
namespace Autodesk.Catalyst.Components.Interfaces.Display
{
    public enum TriangleFormat
    {
        Triangles = 0,
        t_Triangles = Triangles,
        V3N3F2 = Triangles,
        kTriangleList = Triangles,
        Strips = 1,
        V3N3F2T3 = Strips,
        Fans = 2,
        Fan = Fans,
        Indexed = 3,
        /// <summary>One square given as four points in strip order (a slice's capping face).</summary>
        Uniform = Strips,
        /// <summary>Triangles whose points change from draw to draw.</summary>
        Dynamic3 = Triangles,
    }
}
