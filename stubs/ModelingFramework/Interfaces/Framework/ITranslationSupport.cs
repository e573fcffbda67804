// Stand-in for the modelling framework: a document that can be in the middle of a translation
// (import) or an update.
namespace Autodesk.Catalyst.Components.Interfaces.Framework
{
    public interface ITranslationSupport
    {
        bool Translating { get; }

        bool Updating { get; }

        /// <summary>The document is being filled from a file (the options of the open or import).</summary>
        void BeginTranslation(object options);

        void EndTranslation();
    }
}
