// Stand-in for the drafting host's settings sync status.
namespace Autodesk.AutoCAD.Internal
{
    public enum SyncStatus
    {
        eNotConnected,
        eConnected,
        eSyncError
    }
}
