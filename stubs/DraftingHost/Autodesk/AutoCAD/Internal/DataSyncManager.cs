// Stand-in for the drafting host's online settings sync engine: keeps the settings files of a local sync folder
// in step with a folder on this machine that stands in for the online storage (a missing folder cannot be reached).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.AutoCAD.ApplicationServices.Core;

namespace Autodesk.AutoCAD.Internal
{
    public class DataSyncManager
    {
        private static readonly DataSyncManager s_manager = new DataSyncManager();
        private readonly HashSet<string> mPending = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        private List<SyncError> mErrors = new List<SyncError>();
        private string mUser;

        private DataSyncManager()
        {
            string root = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "DraftingHost");
            SyncFolder = Path.Combine(root, "Sync");
            CloudFolder = Path.Combine(root, "Cloud");
        }

        public string SyncFolder { get; set; }
        public string CloudFolder { get; set; }

        public event SyncStateChangedEventHandler DownloadBegin;
        public event SyncStateChangedEventHandler SettingsReady;
        public event SyncStateChangedEventHandler SettingsLoaded;
        public event SyncStateChangedEventHandler UploadBegin;
        public event SyncStateChangedEventHandler UploadEnd;
        public event SyncStateChangedEventHandler ErrorsOccured;
        public event SyncStateChangedEventHandler LoggedIn;
        public event SyncStateChangedEventHandler LoggedOut;
        public event SyncStatusChangedEventHandler SyncStatusUpdated;

        public static DataSyncManager GetManager()
        {
            return s_manager;
        }

        public bool IsLoggedIn()
        {
            return mUser != null;
        }

        internal void LogIn(string user)
        {
            mUser = user;
            Raise(LoggedIn);
        }

        public bool IsCustomizationDataAvailableInSyncFolder()
        {
            return Files(SyncFolder).Any();
        }

        public bool IsCustomizationDataAvailableInCloud()
        {
            return Files(CloudFolder).Any();
        }

        // True when a local setting is newer than its copy in the cloud.
        public bool IsCustomizationDataUpdated()
        {
            return Files(SyncFolder).Any(f => File.Exists(Path.Combine(CloudFolder, f)) && IsNewer(f, SyncFolder, CloudFolder));
        }

        public void EnableSync()
        {
            Application.SetSystemVariable("ONLINESETTINGSSYNC", (short)1);
        }

        public void DisableSync()
        {
            Application.SetSystemVariable("ONLINESETTINGSSYNC", (short)0);
        }

        public void SyncSettingsFirstTime()
        {
            Transfer(Files(CloudFolder).ToList(), CloudFolder, SyncFolder, DownloadBegin, SettingsReady);
        }

        // Asks for an upload of one setting (all of them for null) on the next sync.
        public void TriggerUpdate(string settingId)
        {
            mPending.UnionWith(settingId == null ? Files(SyncFolder) : new[] { settingId });
        }

        public void SyncNow()
        {
            if (!IsLoggedIn() || (short)Application.GetSystemVariable("ONLINESETTINGSSYNC") != 1)
            {
                RaiseStatus(SyncStatus.eNotConnected);
                return;
            }
            if (!Directory.Exists(CloudFolder))
            {
                RaiseStatus(SyncStatus.eSyncError);
                return;
            }
            RaiseStatus(SyncStatus.eConnected);
            List<string> downloads = Files(CloudFolder).Where(f => IsNewer(f, CloudFolder, SyncFolder)).ToList();
            if (downloads.Count > 0)
                Transfer(downloads, CloudFolder, SyncFolder, DownloadBegin, SettingsReady);
            mPending.UnionWith(Files(SyncFolder).Where(f => IsNewer(f, SyncFolder, CloudFolder)));
            if (mPending.Count > 0)
            {
                List<string> uploads = mPending.ToList();
                mPending.Clear();
                Transfer(uploads, SyncFolder, CloudFolder, UploadBegin, UploadEnd);
            }
        }

        public void LoadCustomSettings()
        {
            Raise(SettingsLoaded);
        }

        public void ViewOnlineAccount()
        {
            Utils.ShowTaskDialog(mUser, CloudFolder);
        }

        public List<SyncError> GetErrors()
        {
            return mErrors;
        }

        private void Transfer(List<string> settings, string from, string to, SyncStateChangedEventHandler begin, SyncStateChangedEventHandler end)
        {
            Raise(begin);
            var errors = new List<SyncError>();
            foreach (string setting in settings)
            {
                try
                {
                    Directory.CreateDirectory(to);
                    File.Copy(Path.Combine(from, setting), Path.Combine(to, setting), true);
                    File.SetLastWriteTimeUtc(Path.Combine(to, setting), File.GetLastWriteTimeUtc(Path.Combine(from, setting)));
                }
                catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
                {
                    errors.Add(new SyncError(setting));
                }
            }
            mErrors = errors;
            Raise(errors.Count > 0 ? ErrorsOccured : end);
        }

        private static IEnumerable<string> Files(string folder)
        {
            return Directory.Exists(folder) ? Directory.GetFiles(folder).Select(Path.GetFileName) : Enumerable.Empty<string>();
        }

        private static bool IsNewer(string setting, string folder, string than)
        {
            string other = Path.Combine(than, setting);
            return !File.Exists(other) || File.GetLastWriteTimeUtc(Path.Combine(folder, setting)) > File.GetLastWriteTimeUtc(other);
        }

        private static void Raise(SyncStateChangedEventHandler handler)
        {
            if (handler != null)
                handler();
        }

        private void RaiseStatus(SyncStatus status)
        {
            if (SyncStatusUpdated != null)
                SyncStatusUpdated(status);
        }
    }
}
