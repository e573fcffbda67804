// Stand-in for the modelling framework: the kind of a trait (material, opacity, visibility, ...).
namespace Autodesk.Catalyst.Components.Interfaces.Traits
{
    public interface ITraitType
    {
        string Identifier { get; }

        string Name { get; }
    }
}
