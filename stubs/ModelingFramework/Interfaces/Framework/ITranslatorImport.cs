// Stand-in for the modelling framework: the part of a translator that imports a file into a document.
namespace Autodesk.Catalyst.Components.Interfaces.Framework
{
    public interface ITranslatorImport
    {
        TranslatorImportOptions CreateImportOptions();

        void ReadImportOptions(TranslatorImportOptions options);

        void WriteImportOptions(TranslatorImportOptions options);

        void DisplayImportOptions(TranslatorImportOptions options);

        TranslatorImportResults Import(TranslatorImportOptions options);
    }
}
