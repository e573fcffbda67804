// Stand-in for the modelling framework: what a translator can do with files of its format.
namespace Autodesk.Catalyst.Components.Interfaces.Framework
{
    [System.Flags]
    public enum TranslatorCapabilities
    {
        ImportModelData = 1,
        ImportSceneData = 2,
        Open = 4,
        Save = 8,
        Import = 16,
        Export = 32,
        /// <summary>Spellings 046 uses (declared before the others' spellings, which the listing shows).</summary>
        CanOpen = Open,
        CanSave = Save,
        CanImportToDocument = Import,
        CanExport = Export,
        /// <summary>A translator of a file format that does each of the four.</summary>
        FileToFile_Default = Open | Save | Import | Export,
        /// <summary>Spellings other translators use for the same capabilities (076, 108).</summary>
        READ = Open,
        IMPORT = Import,
        OpenSaveImportExport = Open | Save | Import | Export,
        /// <summary>Spellings 060 uses: writes files of its format; exports documents.</summary>
        dwgWriteCapability = Save,
        exportCapability = Export,
        /// <summary>Spellings 048 uses: imports into a document; updates what it imported.</summary>
        CanImport = Import,
        CanUpdate = 64,
    }
}
