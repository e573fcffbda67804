// Stand-in for the modelling framework: the part of a translator that updates a document from a
// changed file (the translators hand out none).
namespace Autodesk.Catalyst.Components.Interfaces.Framework
{
    public interface ITranslatorUpdate
    {
    }
}
