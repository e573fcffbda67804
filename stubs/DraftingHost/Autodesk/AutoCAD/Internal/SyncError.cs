// Stand-in for a setting the drafting host's sync engine failed to transfer.
namespace Autodesk.AutoCAD.Internal
{
    public class SyncError
    {
        private readonly string mSettingId;

        internal SyncError(string settingId)
        {
            mSettingId = settingId;
        }

        public string GetSettingId()
        {
            return mSettingId;
        }
    }
}
