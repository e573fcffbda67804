// Stand-in for the modelling framework: a component definition, the owner of bodies in a document.
namespace Autodesk.Catalyst.Components.Interfaces.Framework
{
    public interface IComponentDefinition
    {
        IDocument Document { get; }
    }
}
