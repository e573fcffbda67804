// Stand-in for the modelling framework: a trait (a stored property such as a material or visibility) of an object.
namespace Autodesk.Catalyst.Components.Interfaces.Traits
{
    public interface ITrait
    {
    }
}
