// Stand-in for the modelling framework's model layer: the traits an instance can override along a path.
namespace Autodesk.Catalyst.Components.Model.Objects
{
    public enum ComponentInstanceTraitName
    {
        MaterialOverride,
        ComponentInstanceMaterial,
    }
}
