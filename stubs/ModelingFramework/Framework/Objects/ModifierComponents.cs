// Stand-in for the modelling framework: the parts of the model a modifier changes while it is dragged.
namespace Autodesk.Catalyst.Components.Framework.Objects
{
    public class ModifierComponents
    {
    }
}
