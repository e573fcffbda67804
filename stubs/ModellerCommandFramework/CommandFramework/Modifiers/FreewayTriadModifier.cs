// Stand-in for the modeller's command layer: the triad modifier; only its part names are used.
using System;

namespace Autodesk.Catalyst.Freeway.CommandFramework.Modifiers
{
    public class FreewayTriadModifier
    {
        [Flags]
        public enum ModifierComponentType
        {
            None = 0,
            AxisX = 1,
            // the triad's handles the command shows (the move along its x axis)
            MoveX = 2,
            TranslateAll = 0x10,
            TranslateConstruction = 0x20,
            AnyComponent = 0xFFFF,
            ALL = 0xFFFF,
        }
    }
}
