// Stand-in for the modelling framework: a camera view.
namespace Autodesk.Catalyst.Components.Interfaces.Display
{
    public interface IView
    {
        ProjectionMode Projection { get; set; }
    }
}
