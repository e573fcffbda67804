// Stand-in for the modelling framework: the part of a translator that opens a file as a document.
namespace Autodesk.Catalyst.Components.Interfaces.Framework
{
    public interface ITranslatorOpen
    {
        TranslatorOpenOptions CreateOpenOptions();

        TranslatorOpenResults Open(TranslatorOpenOptions options);

        void ReadOpenOptions(TranslatorOpenOptions options);

        void WriteOpenOptions(TranslatorOpenOptions options);

        void DisplayOpenOptions(TranslatorOpenOptions options);
    }
}
