/*
 * Lists the four display modes a ribbon gallery can take.
 */
namespace Autodesk.Catalyst.Components.Controls.Objects
{
    public enum GalleryMode
    {
        Window,
        ComboBox,
        LargeButton,
        StandardButton,
    }
}
