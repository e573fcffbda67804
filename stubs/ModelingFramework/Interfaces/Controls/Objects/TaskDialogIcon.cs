// Stand-in for the modelling framework: controls enumeration.
namespace Autodesk.Catalyst.Components.Interfaces.Controls.Objects
{
    public enum TaskDialogIcon
    {
        ICON_WARNING = 1,
    }
}
