// Stand-in for the modelling framework's model layer: a component of a model document (the image
// commands name it in a using alias only).
namespace Autodesk.Catalyst.Components.Model.Objects
{
    public class Component
    {
    }
}
