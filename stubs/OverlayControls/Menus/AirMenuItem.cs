// Stand-in for the framework's overlay controls: an item of a marking ("air") menu, which may be
// checkable; reported to the marking-menu events when chosen.
namespace Autodesk.Catalyst.Components.OverlayControls.Menus
{
    public class AirMenuItem
    {
        public bool IsCheckable { get; set; }

        public bool IsChecked { get; set; }

        /// <summary>The item's identifier (a command's or a marking-menu item's name).</summary>
        public string Id { get; set; }


        /// <summary>A number the menu's owner keeps with the item (a precision, an index).</summary>
        public int Tag { get; set; }
    }
}
