// Stand-in for the framework's overlay controls: where a menu item sits in its menu (which border it draws).
namespace Autodesk.Catalyst.Components.OverlayControls.Controls
{
    public enum MenuItemLocation
    {
        MultiLine,
        MultiLineTopBorder,
        MultiLineBottomBorder,
        SingleLineSingleBorder,
        SingleLineSingleSeparator,
        SubMenu,
        Top,
        Middle,
        Bottom,
        Single
    }
}
