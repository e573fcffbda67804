namespace Autodesk.AutoCAD.Windows.Sync
{
    /// <summary>
    /// Created once by SyncService.Initialize; keeps the sync notifications alive for the session.
    /// </summary>
    internal class SyncManager
    {
        private SyncBalloonNotification mNotification;

        public SyncManager()
        {
            mNotification = new SyncBalloonNotification();
        }
    }
}
