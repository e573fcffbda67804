// Stand-in for the modelling framework: geometry that accepts a geometry visitor.
namespace Autodesk.Catalyst.Components.Interfaces.Display
{
    public interface IVisitableGeometry
    {
    }
}
