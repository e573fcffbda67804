/*
 * Static entry points for the customization-sync commands, plus process-wide sync flags shared
 * with the balloon notifications. Each command first checks that customization sync is available,
 * gets the DataSyncManager and logs the user in if needed, and returns quietly when any of these
 * steps fails. OnlineSettingsSync reads the ONLINESETTINGSSYNC system variable but changes it only
 * through the manager's EnableSync/DisableSync. SyncMySettings picks which enable, disable or
 * new-computer dialog to show from that value and from where customization data exists, and
 * ShowEnableDisableSyncTaskDialog acts on the user's choice.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Autodesk.AutoCAD.Internal;
using Autodesk.AutoCAD.Configuration;
using Autodesk.Windows;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.Runtime;


namespace Autodesk.AutoCAD.Windows.Sync
{
    /// <summary>
    /// Executes Synchronization commands
    /// </summary>
    public class SyncService
    {
        public const string SYSVAR_ONLINESETTINGSSYNC = "ONLINESETTINGSSYNC";

        private const int ONLINE_TAB = 10;
        /// <summary>
        /// The next four flags are static and set by SyncBalloonNotification, so their values are
        /// shared across all code in the process.
        /// </summary>
        public static bool IsSettingsReady { get; set; }
        public static bool IsDownloading { get; set; }
        public static bool IsUploading { get; set; }
        /// <summary>
        /// A single public delegate field. Assigning it with = instead of += replaces any earlier
        /// subscriber.
        /// </summary>
        public static SyncErrorStatusChangedHandler OnSyncErrorStatusChanged;
        private static bool mbOutOfSync = false;
        public static bool IsOutOfSync
        {
            get
            {
                return mbOutOfSync;
            }
            set
            {
                // The value is stored first and then the handler is raised on every set, even when
                // the value did not change.
                mbOutOfSync = value;
                if (OnSyncErrorStatusChanged != null)
                {
                    OnSyncErrorStatusChanged(value);
                }
            }
        }

        public delegate void SyncErrorStatusChangedHandler(bool bOutOfSync);

        public enum CustomizationSyncChoice
        {
            /// <summary>
            /// These values are the button ids that the task dialogs return, and
            /// ShowEnableDisableSyncTaskDialog compares against them.
            /// </summary>
            EnableSync          = 1001,
            DisableSync         = 1002
        }

        private static SyncManager Manager { get; set; }

        [DllImport("user32.dll")]
        public static extern bool SetForegroundWindow(IntPtr hWnd);

        /// <summary>
        /// Initializes the WS command services
        /// </summary>
        public static void Initialize()
        {
            // Creates the SyncManager only once. Later calls keep the existing instance.
            if (Manager == null)
            {
                Manager = new SyncManager();
            }
        }

        /// <summary>
        /// This launches the MVC of sync as per the state
        /// PromptSyncNow/TaskDialogChooseSetting as per the<para></para>
        /// state.<para></para>
        /// </summary>
        public static void SyncMySettings()
        {
            if( !Utils.IsCustSyncEnabled() )
            {
                return;
            }

            var manager = DataSyncManager.GetManager();

            if (manager == null)
                return;

            if (!manager.IsLoggedIn())
            {
                if (!WSUtils.Login())
                    return;
            }
            // Only 0 counts as disabled. Any other value takes the disable-dialog branch.
            if (OnlineSettingsSync == 0)
            {
                // sync is currently disabled

                if (!manager.IsCustomizationDataAvailableInSyncFolder() && manager.IsCustomizationDataAvailableInCloud())
                {
                    // local doesn't have settings, but cloud does
                    bool bEnabled = Utils.ShowNewComputerTaskDialog();
                    if (bEnabled)
                    {
                        OnlineSettingsSync = 1;
                        manager.SyncSettingsFirstTime();
                    }
                }
                else
                {
                    // default dialog, also shows when local has files, but the cloud doesn't
                    var taskDlg = (TaskDialog)TaskDialog.CreateFromFile(AcadTaskDialogs.Source(), AcadTaskDialogs.AutoCADEnableCustomizationSync);
                    if (taskDlg == null)
                        return;

                    // Show Customization Settings
                    taskDlg.Callback = ChooseSettingsLinkClicked;
                    taskDlg.CustomMainIcon = Utils.GetAcadResourceIcon("RCDATA_32_ENABLE_SYNC_SETTINGS");

                    ShowEnableDisableSyncTaskDialog(taskDlg);
                }
            }
            else
            {
                // sync is currently enabled

                var taskDlg = (TaskDialog)TaskDialog.CreateFromFile(AcadTaskDialogs.Source(), AcadTaskDialogs.AutoCADDisableCustomizationSync);
                if (taskDlg == null)
                    return;

                // Show Customization Settings
                taskDlg.Callback = ChooseSettingsLinkClicked;
                taskDlg.CustomMainIcon = Utils.GetAcadResourceIcon("RCDATA_32_DISABLE_SYNC_SETTINGS");

                ShowEnableDisableSyncTaskDialog(taskDlg);
            }
        }

        private static void ShowEnableDisableSyncTaskDialog(TaskDialog taskDlg)
        {
                // The dialog result is cast straight to CustomizationSyncChoice. Any other button
                // id falls through to the assert.
                var result = (CustomizationSyncChoice)taskDlg.Show(Autodesk.AutoCAD.ApplicationServices.Core.Application.MainWindow.Handle);
                if (result == CustomizationSyncChoice.DisableSync)
                {
                    OnlineSettingsSync = 0;
                }
                else if (result == CustomizationSyncChoice.EnableSync)
                {
                    DataSyncManager manager = Autodesk.AutoCAD.Internal.DataSyncManager.GetManager();
                    // If local sync data exists, sync is enabled and a conflict dialog warns when
                    // the local data is newer than the cloud copy.
                    if (manager.IsCustomizationDataAvailableInSyncFolder())
                    {
                        OnlineSettingsSync = 1;
                        if (manager.IsCustomizationDataUpdated())
                        {
                            // Local settings are more recent than Cloud Settings!!
                            Utils.ShowConflictingSettingsTaskDialog();
                        }
                    }
                    else                    // Settings stored only in Cloud. 
                    {
                        // The cloud check is taken before sync is enabled. If the cloud is empty,
                        // TriggerUpdate(null) uploads the local customizations.
                        bool bContainsDataInCloud = manager.IsCustomizationDataAvailableInCloud();
                        OnlineSettingsSync = 1;
                        if (!bContainsDataInCloud)
                        {
                            manager.TriggerUpdate(null);       // Store Local customization options in the Cloud.
                        }
                    }
                }
                else
                {
                    DebugUtil.Assert(false, "Invalid choice.");
                }
        }

        public static void SyncNow()
        {
            if (DataSyncManager.GetManager() != null)
            {
                DataSyncManager.GetManager().SyncNow();
            }
        }


        /// <summary>
        /// Callback from the dialog which starts up the UI for viewing settings.
        /// </summary>
        /// <param name="taskDialogArg">The task dialog</param>
        /// <param name="args">Arguments to the dialog.</param>
        /// <param name="mpCallbackData">Associated data.</param>
        /// <returns>Whether command execution has to be aborted or not</returns>
        private static bool ChooseSettingsLinkClicked(ActiveTaskDialog taskDialog, TaskDialogCallbackArgs args, object mpCallbackData)
        {
            // Only hyperlink notifications are handled. After the settings dialog, the task dialog
            // is brought back to the foreground, and the callback always returns false.
            if (args.Notification == TaskDialogNotification.HyperlinkClicked)
            {
                Utils.DisplaySettingsDialog();
                SetForegroundWindow(taskDialog.Handle);
            }
            return false;
        }

        /// <summary>
        /// This launches the MVC of OnlineAccount 
        /// </summary>
        public static void ViewOnlineAccount()
        {
            if (!Utils.IsCustSyncEnabled())
            {
                return;
            }
            var manager = DataSyncManager.GetManager();

            if (manager == null)
                return;

            if (!manager.IsLoggedIn())
            {
                if (!WSUtils.Login())
                    return;
            }

            //Show the my online account task dialog
            manager.ViewOnlineAccount();
        }

        /// <summary>
        /// This launches the MVC for viewing the Settings or conflict seaction if online settings are newer than local settings
        /// </summary>
        public static void SyncSettings()
        {
            if (!Utils.IsCustSyncEnabled())
            {
                return;
            }
            var manager = DataSyncManager.GetManager();

            if (manager == null)
                return;

            if (!manager.IsLoggedIn())
            {
                if (!WSUtils.Login())
                    return;
            }

            Utils.DisplaySettingsDialog();
        }

       /// <summary>
       /// Show sync pane of options dialog
       /// </summary>
        public static void SyncOptions()
        {
            if (!Utils.IsCustSyncEnabled())
            {
                return;
            }
            var manager = DataSyncManager.GetManager();

            if (manager == null)
                return;

            if (!manager.IsLoggedIn())
            {
                if (!WSUtils.Login())
                    return;
            }
            // The tab index is mapped through GetActualIndex before being passed to the options
            // dialog as a string.
            Utils.InvokeOptionsDialog(Utils.GetActualIndex(ONLINE_TAB).ToString(), false, 7344u, true);
        }

        //Properties to set the Enable/Disable state of Customization settings.
        public static short OnlineSettingsSync
        {
            get
            {
                // The system variable value is unboxed as a short.
                return (short)Autodesk.AutoCAD.ApplicationServices.Core.Application.GetSystemVariable(SYSVAR_ONLINESETTINGSSYNC);
            }

            set
            {
                // Only 0 and 1 are accepted. The system variable is not written here but changed
                // through the manager, and nothing happens if the manager is null.
                if (DebugUtil.Verify((value == 0) || (value == 1)))
                {
                    DataSyncManager manager = DataSyncManager.GetManager();
                    if (manager == null)
                        return;
                    if (value == 1)
                    {
                        manager.EnableSync();
                    }
                    else
                    {
                        manager.DisableSync();
                    }
                }
            }
        }

        public static void InitializeAboutAutodeskCloud()
        {
            // Created only once, and only when the InfoCenter toolbar exists, so a later call can
            // still create it.
            if(mAboutAutodeskCloud == null && ComponentManager.InfoCenterToolBar != null)
            {
                mAboutAutodeskCloud = new AboutAutodeskCloudMenuItem();
            }
        }

        private static AboutAutodeskCloudMenuItem mAboutAutodeskCloud = null;
    }
}
