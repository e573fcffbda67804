// Stand-in for the modelling framework: what a translator can do with files of its format.
// The numbers are laid out as 048 asks by them: 273 (0x111) for the translators that open, 1092 (0x444) for those
// that import (or update). Each nibble holds the same four operations (1 opens, 2 saves, 4 imports, 8 exports) for
// a kind of data: the file's model data, its scene data, and an update of what was imported.
namespace Autodesk.Catalyst.Components.Interfaces.Framework
{
    [System.Flags]
    public enum TranslatorCapabilities
    {
        Open = 0x1,
        Save = 0x2,
        Import = 0x4,
        Export = 0x8,
        ImportSceneData = 0x40,
        /// <summary>Imports only a document it opened itself (the drawing's, which 106's insert opens first and hands
        /// in its own options): not one of the imports 048's insert from the recent list asks for.</summary>
        ImportOpenedDocument = 0x1000,
        /// <summary>Spellings 046 uses (the order of the spellings is the one whose names the listing shows: 076's READ, IMPORT).</summary>
        CanOpen = Open,
        CanSave = Save,
        CanImportToDocument = Import,
        CanExport = Export,
        /// <summary>A translator of a file format that opens, saves and exports its files, and imports what it opened.</summary>
        FileToFile_Default = Open | Save | ImportOpenedDocument | Export,
        /// <summary>Spellings other translators use for the same capabilities (076, 108).</summary>
        READ = Open,
        IMPORT = Import,
        OpenSaveImportExport = Open | Save | Import | Export,
        /// <summary>Spellings 060 uses: writes files of its format; exports documents.</summary>
        dwgWriteCapability = Save,
        exportCapability = Export,
        /// <summary>Spelling 100 uses: imports the file's model data.</summary>
        ImportModelData = Import,
        /// <summary>Spellings 048 uses: imports into a document (also a document it opened, as its insert dialog offers);
        /// updates what it imported.</summary>
        CanImport = Import | ImportOpenedDocument,
        CanUpdate = 0x400,
    }
}
