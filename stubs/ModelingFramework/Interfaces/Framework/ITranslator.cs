// Stand-in for the modelling framework: a translator a plug-in provides (reads or writes files of
// another format), with the parts for each thing it can do.
namespace Autodesk.Catalyst.Components.Interfaces.Framework
{
    public interface ITranslator
    {
        void OnActivate(IApplication application);

        void OnDeactivate();

        string UniqueIdentifier { get; }

        /// <summary>The extensions it handles, as a file dialog's filter ("*.sat;*.fsat").</summary>
        string FileFilterExtensions { get; }

        /// <summary>The file dialog's text for the format.</summary>
        string FileFilterDescription { get; }

        TranslatorCapabilities Capabilities { get; }

        ITranslatorOpen TranslatorForOpen { get; }

        ITranslatorExport TranslatorForExport { get; }

        ITranslatorSave TranslatorForSave { get; }

        ITranslatorImport TranslatorForImport { get; }

        ITranslatorUpdate TranslatorForUpdate { get; }
    }
}
