// Stand-in for the modelling framework: the part of a translator that writes a document to a file.
namespace Autodesk.Catalyst.Components.Interfaces.Framework
{
    public interface ITranslatorExport
    {
        TranslatorExportOptions CreateExportOptions();

        /// <summary>Writes the document; the results say whether it was written.</summary>
        TranslatorExportResults Export(TranslatorExportOptions options);

        void ReadExportOptions(TranslatorExportOptions options);

        void WriteExportOptions(TranslatorExportOptions options);

        void DisplayExportOptions(TranslatorExportOptions options);
    }
}
