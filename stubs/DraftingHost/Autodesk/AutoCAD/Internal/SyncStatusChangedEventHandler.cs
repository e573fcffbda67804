// Stand-in for the drafting host's settings sync status event handler.
namespace Autodesk.AutoCAD.Internal
{
    public delegate void SyncStatusChangedEventHandler(SyncStatus status);
}
