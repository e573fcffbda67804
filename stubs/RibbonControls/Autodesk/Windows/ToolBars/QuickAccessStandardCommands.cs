// Stand-in for the ribbon library: the commands the quick access toolbar brings with it, as flags.
using System;

namespace Autodesk.Windows.ToolBars
{
    [Flags]
    public enum QuickAccessStandardCommands
    {
        AppFile = 1,
        DocumentSave = 2,
        Undo = 4,
        Redo = 8,
        Help = 16
    }
}
