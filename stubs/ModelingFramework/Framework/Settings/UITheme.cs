// Stand-in for the modelling framework: the user interface theme kept in the general settings
// (callers spell the names both ways).
namespace Autodesk.Catalyst.Components.Framework.Settings
{
    public enum UITheme
    {
        Dark,
        Light,
        Black,
        DARK = Dark,
        LIGHT = Light,
        BLACK = Black,
    }
}
