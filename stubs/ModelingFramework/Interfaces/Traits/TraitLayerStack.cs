// Stand-in for the modelling framework: the layered trait overrides an object shows.
namespace Autodesk.Catalyst.Components.Interfaces.Traits
{
    public class TraitLayerStack
    {
    }
}
