// Stand-in for the modelling framework: a trait (a stored property such as a material or visibility) of an object.
namespace Autodesk.Catalyst.Components.Interfaces.Traits
{
    public interface ITrait
    {
        /// <summary>What the trait is (shared by every trait of its kind).</summary>
        ITraitType Type { get; }
    }
}
