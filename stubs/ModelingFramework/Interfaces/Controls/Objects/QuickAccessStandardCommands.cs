// Stand-in for the modelling framework: controls enumeration.
using System;

namespace Autodesk.Catalyst.Components.Interfaces.Controls.Objects
{
    [Flags]
    public enum QuickAccessStandardCommands
    {
        Undo = 1 << 0,
        Redo = 1 << 1,
        Dropdown = 1 << 2,
        New = 1 << 3,
        Open = 1 << 4,
        Save = 1 << 5,
    }
}
