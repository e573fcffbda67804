// Stand-in for the modelling framework: the part of a translator that saves a document in its format.
namespace Autodesk.Catalyst.Components.Interfaces.Framework
{
    public interface ITranslatorSave
    {
        TranslatorSaveOptions CreateSaveOptions();

        void ReadSaveOptions(TranslatorSaveOptions options);

        void WriteSaveOptions(TranslatorSaveOptions options);

        void DisplaySaveOptions(TranslatorSaveOptions options);

        TranslatorSaveResults Save(TranslatorSaveOptions options);
    }
}
