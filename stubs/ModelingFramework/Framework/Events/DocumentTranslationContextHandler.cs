// Stand-in for the modelling framework: a file-translation listener.
namespace Autodesk.Catalyst.Components.Framework.Events
{
    public delegate void DocumentTranslationContextHandler(DocumentTranslationContext context);
}
