// Stand-in for the modelling framework: what a component instance's adornment shows.
namespace Autodesk.Catalyst.Components.Model.Adorners
{
    public enum ComponentInstanceAdornerStyles
    {
        COORDINATE_SYSTEM,
    }
}
