/*
 * Names the application menu's two document lists: recent and open.
 */
namespace Autodesk.Catalyst.Components.Controls.Objects
{
    public enum ApplicationMenuDocumentList
    {
        RecentDocuments,
        OpenDocuments
    }
}
