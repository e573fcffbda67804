// Stand-in for the modelling framework: a view's projection.
namespace Autodesk.Catalyst.Components.Interfaces.Display
{
    public enum ProjectionMode
    {
        Perspective,
        Orthographic,
    }
}
