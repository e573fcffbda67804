/*
 * Turns customization-sync events into InfoCenter balloon messages and into the upload/download
 * animation on the web services login button. The constructor subscribes to DataSyncManager sync
 * events, to the host's modal enter/leave events and to changes of the ONLINESETTINGSSYNC system
 * variable, and it wires a WinForms timer that keeps repeating the settings-ready balloon.
 * Transfer and out-of-sync state lives in SyncService's static flags, which this class and
 * SyncService both read and write. Setting SyncService.IsOutOfSync calls back into
 * OnSyncErrorStatusChanged here, so the order of flag changes decides whether the animation stops
 * or restarts.
 */
using System;
using System.Windows.Forms;
using Autodesk.Windows;
using Autodesk.Private.InfoCenter;
using Autodesk.AutoCAD.Runtime;
using acad = Autodesk.AutoCAD.ApplicationServices.Application;
using CoreApp = Autodesk.AutoCAD.ApplicationServices.Core.Application;
using Bid = Autodesk.Internal.InfoCenter;
using Autodesk.Internal.InfoCenter;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.Windows.ToolBars;
using Autodesk.AutoCAD.Internal;

namespace Autodesk.AutoCAD.Windows.Sync
{
    /// <summary>
    /// Keeps the per-instance balloon state: whether the next upload or upload-complete balloon
    /// should show, whether a settings-ready balloon is waiting, whether a modal dialog is open,
    /// and how many sync errors have come in a row.
    /// </summary>
    public class SyncBalloonNotification
    {
        /// <summary>
        /// Interval in milliseconds for repeating the settings-ready balloon: 5000 * 60 * 2 =
        /// 600000 ms, which is ten minutes.
        /// </summary>
        private const int LOADSETTING_TIMER_INTERVAL                = 5000 * 60 * 2;
        /// <summary>
        /// Shorter retry interval, 5000 * 2 = 10000 ms (ten seconds), used while the host is not
        /// yet quiescent.
        /// </summary>
        private const int LOADSETTING_MODEL_OPEN_TIMER_INTERVAL     = 5000 * 2;
        private const string msUploadingMsgId               = "CustSyncUploadingBalloon";
        private const string msUploadFinishMsgId            = "CustSyncUploadFinishBalloon";
        private const string msDownloadingMsgId             = "CustSyncDownloadingBalloon";
        private const string msSettingsReadyMsgId           = "CustSyncSettingsReadyBalloon";
        private const string msErrorMsgId                   = "CustSyncErrorBalloon";
        private const string msOutOfSyncMsgId               = "CustSyncOutOfSyncErrorBalloon";
        private const string msBalloonAppName               = "CustSyncBalloon";

        /// <summary>
        /// The InfoCenter palette manager that displays the balloons. When it is null,
        /// ShowCustSyncBalloon does nothing.
        /// </summary>
        private PaletteMgr mInfoCenter = ComponentManager.InfoCenterPaletteManager;
        private DataSyncManager mManager = DataSyncManager.GetManager();
        /// <summary>
        /// Starts true and is reset to true on login or logout. UploadBegin sets it to false as
        /// soon as the cloud already holds customization data, so the uploading balloon is only
        /// shown while the cloud is still empty.
        /// </summary>
        private bool mbShowUploadBeginBalloon = true;
        /// <summary>
        /// Set when a settings-ready balloon could not be shown. Only AcadApplication_LeaveModal
        /// consumes it.
        /// </summary>
        private bool mbBalloonDisplayPending = false;
        private bool mbIsModalDialogOpen = false;
        private WebServicesLoginButton mWebServicesLoginButton;
        /// <summary>
        /// Set only when the uploading balloon was shown, so that a completion balloon follows only
        /// an announced upload.
        /// </summary>
        private bool mbShowUploadCompleteBalloon;
        /// <summary>
        /// Counts sync errors in a row. The value 2 is the point at which the out-of-sync state and
        /// balloon are triggered.
        /// </summary>
        private int miSyncErrorCounter = 0;
        /// <summary>
        /// Set on every sync error. OnSyncErrorStatusChanged uses it to restart the animation once
        /// the out-of-sync flag is cleared again.
        /// </summary>
        private bool mbRestoreAnimation = false;

        public enum CustomizationSyncBalloonType
        {
            kUploading,
            kUploadComplete,
            kDownloading,
            kSettingsReady,
            kError,
            kOutOfSyncError
        }
        public SyncBalloonNotification() 
        {
            mManager.DownloadBegin   += new SyncStateChangedEventHandler(DownloadBegin);
            mManager.SettingsReady   += new SyncStateChangedEventHandler(SettingsReady);
            mManager.SettingsLoaded  += new SyncStateChangedEventHandler(SettingsLoaded);
            mManager.UploadBegin     += new SyncStateChangedEventHandler(UploadBegin);
            mManager.UploadEnd       += new SyncStateChangedEventHandler(UploadEnd);
            mManager.ErrorsOccured   += new SyncStateChangedEventHandler(ErrorsOccured);
            mManager.SyncStatusUpdated += new SyncStatusChangedEventHandler(SyncStatusUpdated);
            mManager.LoggedIn        += new SyncStateChangedEventHandler(mManager_LoggedIn);
            mManager.LoggedOut       += new SyncStateChangedEventHandler(mManager_LoggedOut);

            // Tracking modal state lets settings-ready balloons wait until the dialog closes.
            CoreApp.EnterModal += new EventHandler(AcadApplication_EnterModal);
            CoreApp.LeaveModal += new EventHandler(AcadApplication_LeaveModal);

            // The system variable binding may be missing. In that case enable/disable changes are
            // only seen through SyncStatusUpdated.
            var systemVariable = acad.UIBindings.SystemVariables[SyncService.SYSVAR_ONLINESETTINGSSYNC];
            if (systemVariable != null)
            {
                systemVariable.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(CustomizationSyncEnableStateChanged);
            }

            LoadSettingBalloonTimer = new Timer();
            // The interval is set before the timer is started. ShowCustSyncBalloon later switches
            // it between the two constants.
            LoadSettingBalloonTimer.Interval = LOADSETTING_TIMER_INTERVAL;
            LoadSettingBalloonTimer.Tick += LoadSettingBalloonTimer_Tick;
            mWebServicesLoginButton = ComponentManager.InfoCenterToolBar.WebServicesLoginButton;
            SyncService.OnSyncErrorStatusChanged += OnSyncErrorStatusChanged;
        }

        void mManager_LoggedIn()
        {
            mbShowUploadBeginBalloon = true;
            // A new or ended session drops any leftover out-of-sync, transfer and timer state.
            StopAllNotifications();
        }

        void mManager_LoggedOut()
        {
            mbShowUploadBeginBalloon = true;
            StopAllNotifications();
        }

        private void DownloadBegin()
        {
            // While out of sync, the animation stays off, because OnSyncErrorStatusChanged stopped
            // it.
            if (!SyncService.IsOutOfSync)
            {
                StartAnimation();
            }
            // The downloading balloon is shown only on the transition into downloading, not on
            // repeated DownloadBegin events.
            if (!SyncService.IsDownloading)
            {
                ShowCustSyncBalloon(CustomizationSyncBalloonType.kDownloading);
            }
            SyncService.IsDownloading = true;
        }

        private void SettingsReady()
        {
            // Ends the download animation only if a download was in progress.
            if (SyncService.IsDownloading)
            {
                SyncService.IsDownloading = false;
                StopAnimation();
            }
            SyncService.IsSettingsReady = true;
            // Balloons are held back during a modal dialog; this one is shown on LeaveModal. A busy
            // host is handled by ShowCustSyncBalloon with a shorter retry timer.
            if (mbIsModalDialogOpen)
            {
                mbBalloonDisplayPending = true;
                return;
            }
            ShowSettingsReadyBalloon();
        }

        private void ShowSettingsReadyBalloon()
        {
            ShowCustSyncBalloon(CustomizationSyncBalloonType.kSettingsReady);
            // Restarting a running WinForms timer resets its countdown, so another ready event
            // pushes the next repeat a full interval later.
            if (!LoadSettingBalloonTimer.Enabled)
            {
                LoadSettingBalloonTimer.Start();
            }
            else
            {
                // If the previous balloon is still active, we extend the time...
                LoadSettingBalloonTimer.Stop();         // Stop the timer...
                LoadSettingBalloonTimer.Start();        // ...and restart it...
            }
        }

        private void SettingsLoaded()
        {
            // Once settings are loaded, clearing the flag makes the next timer tick stop the timer
            // instead of repeating the balloon.
            SyncService.IsSettingsReady = false;
        }

        private void StartAnimation()
        {
            mWebServicesLoginButton.StartAnimation(WebServicesAnimationType.UploadDownload);
        }

        private void StopAnimation()
        {
            mWebServicesLoginButton.StopAnimation(WebServicesAnimationType.UploadDownload);
        }

        private void RestoreAnimation()
        {
            if (SyncService.IsUploading || SyncService.IsDownloading)
            {
                StartAnimation();
            }
        }

        private void StopUploadDownloadNotification()
        {
            // Clears both transfer flags and the repeat timer, then stops the animation regardless
            // of what was running.
            SyncService.IsUploading = false;
            SyncService.IsDownloading = false;
            LoadSettingBalloonTimer.Stop();
            StopAnimation();
        }

        private void StopOutOfSyncNotification()
        {
            // Clearing the restore flag before ResetSyncErrorCounter matters: that reset sets
            // IsOutOfSync to false, and with the flag still true the callback would restart the
            // animation.
            mbRestoreAnimation = false;
            ResetSyncErrorCounter();
            SyncService.IsOutOfSync = false;
        }

        private void StopAllNotifications()
        {
            StopOutOfSyncNotification();
            StopUploadDownloadNotification();
        }

        private void UploadBegin()
        {
            if (!SyncService.IsOutOfSync)
            {
                StartAnimation();
            }
            // The cloud check runs only while the balloon is still wanted. Once data is found
            // there, the flag stays false until the next login or logout.
            if (mbShowUploadBeginBalloon)
            {
                if (DataSyncManager.GetManager().IsCustomizationDataAvailableInCloud())
                {
                    mbShowUploadBeginBalloon = false;
                }
            }
            if (!SyncService.IsUploading)
            {
                if (mbShowUploadBeginBalloon)
                {
                    ShowCustSyncBalloon(CustomizationSyncBalloonType.kUploading);
                    mbShowUploadCompleteBalloon = true;
                }
            }
            SyncService.IsUploading = true;
        }

        private void UploadEnd()
        {
            // If a download is still running, the animation is left on for it.
            if (SyncService.IsUploading && !SyncService.IsDownloading)
            {
                StopAnimation();
            }
            SyncService.IsUploading = false;
            if (mbShowUploadCompleteBalloon)
            {
                ShowCustSyncBalloon(CustomizationSyncBalloonType.kUploadComplete);
                mbShowUploadCompleteBalloon = false;
            }
        }

        private void ErrorsOccured()
        {
            // Stops the transfer state first so the animation and repeat timer do not outlive the
            // error balloon.
            StopUploadDownloadNotification();
            ShowCustSyncBalloon(CustomizationSyncBalloonType.kError);
            var errors = mManager.GetErrors();
            if (errors == null)
            {
                return;
            }
            // Each failed setting id is passed to TriggerUpdate.
            for (int count = 0; count < errors.Count; count++)
            {
                mManager.TriggerUpdate(errors[count].GetSettingId());
            }
        }

        void CustomizationSyncEnableStateChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Any change of the variable is received. Only a value other than 1 (sync disabled)
            // clears the notifications.
            if (SyncService.OnlineSettingsSync != 1)
                StopAllNotifications();
        }

        void SyncStatusUpdated(SyncStatus status)
        {
            if (SyncService.OnlineSettingsSync != 1)
            {
                StopAllNotifications();
                return;
            }

            switch (status)
            {
                case SyncStatus.eSyncError:
                    IncreaseSyncErrorCount();
                    // For example, the first error sets the counter to 1 and nothing shows. The
                    // second sets it to 2, which marks out-of-sync and shows the balloon if a
                    // drawing is open. Later errors go past 2 and show no balloon again until a
                    // reset.
                    if (miSyncErrorCounter == 2)
                    {
                        if (CoreApp.DocumentManager.Count > 0)
                        {
                            ShowCustSyncBalloon(CustomizationSyncBalloonType.kOutOfSyncError);
                        }
                        else
                        {
                            // Reset counter as we don't show the out of sync message but still we are out of sync,
                            // next check if DWG is open shows update message
                            miSyncErrorCounter = 1;
                        }
                    }
                    break;
                case SyncStatus.eConnected:
                    {
                        // A successful connection clears the count. Setting IsOutOfSync to false
                        // here may restart the animation through OnSyncErrorStatusChanged.
                        ResetSyncErrorCounter();
                    }
                    break;
                case SyncStatus.eNotConnected:
                    {
                        break;
                    }
                default:
                    {
                        DebugUtil.Assert(false, "Invalid Sync Status.");
                        break;
                    }
            }
        }

        private void IncreaseSyncErrorCount()
        {
            mbRestoreAnimation = true;
            ++miSyncErrorCounter;
            // Show icon showing that we are out of sync
            if (miSyncErrorCounter >= 2)
            {
                SyncService.IsOutOfSync = true;
            }
            // Reset counter to avoid it increasing and overflowing.
            if (miSyncErrorCounter > 1000000)
            {
                // Dropping to 100 keeps the counter above 2, so the out-of-sync state holds and
                // the ==2 balloon does not fire again.
                miSyncErrorCounter = 100;
            }
        }

        private void ResetSyncErrorCounter()
        {
            miSyncErrorCounter = 0;
            SyncService.IsOutOfSync = false;
        }

        private void OnSyncErrorStatusChanged(bool bOutOfSync)
        {
            // Runs on every IsOutOfSync assignment, even when the value does not change.
            if (bOutOfSync)
            {
                StopAnimation();
            }
            else if(mbRestoreAnimation)
            {
                StartAnimation();
                mbRestoreAnimation = false;
            }
        }

        void LoadSettingBalloonTimer_Tick(object sender, EventArgs e)
        {
            // The balloon repeats every interval while settings wait to be loaded and sync stays
            // enabled. Otherwise the ready state is dropped and the timer stops.
            if (SyncService.IsSettingsReady && SyncService.OnlineSettingsSync == 1)
            {
                ShowCustSyncBalloon(CustomizationSyncBalloonType.kSettingsReady);
                return;
            }                 
            SyncService.IsSettingsReady = false;
            LoadSettingBalloonTimer.Stop();
        }

        private void AcadApplication_LeaveModal(object sender, EventArgs e)
        {
            mbIsModalDialogOpen = false;
            // Shows a settings-ready balloon that was held back by the modal dialog and restarts
            // the repeat timer.
            if(mbBalloonDisplayPending)
            {
                ShowSettingsReadyBalloon();
                mbBalloonDisplayPending = false;
            }
        }

        private void AcadApplication_EnterModal(object sender, EventArgs e)
        {
            mbIsModalDialogOpen = true;
        }

        /// <summary>
        /// Shows the different notification balloons in the CustomizationSync palette 
        /// </summary>
        /// <param name="type">Type of customization sync balloon</param>
        public void ShowCustSyncBalloon(CustomizationSyncBalloonType type)
        {
            // Without the InfoCenter palette no balloon is shown, and no pending or timer state is
            // changed.
            if (mInfoCenter == null)
                return;

            string titleResource;
            string message;
            string actionList;

            switch (type)
            {
                // upload has been triggered.
                case CustomizationSyncBalloonType.kUploading:
                    titleResource = ResxResource.GetString(ResxResource.CUSTOMIZATION_SYNC_UPLOADING_TITLE);
                    message = ResxResource.GetString(ResxResource.CUSTOMIZATION_SYNC_UPLOADING_MESSAGE);
                    mInfoCenter.ShowBalloon(msUploadingMsgId, msBalloonAppName, titleResource, message, null, null);
                    break;
                // upload completed
                case CustomizationSyncBalloonType.kUploadComplete:
                    titleResource = ResxResource.GetString(ResxResource.CUSTOMIZATION_SYNC_UPLOAD_FINISH_TITLE);
                    message = ResxResource.GetString(ResxResource.CUSTOMIZATION_SYNC_UPLOAD_FINISH_MESSAGE);
                    mInfoCenter.ShowBalloon(msUploadFinishMsgId, msBalloonAppName, titleResource, message, null, null);
                    break;
                // downloading started
                case CustomizationSyncBalloonType.kDownloading:
                    titleResource = ResxResource.GetString(ResxResource.CUSTOMIZATION_SYNC_DOWNLOADING_TITLE);
                    message = ResxResource.GetString(ResxResource.CUSTOMIZATION_SYNC_DOWNLOADING_MESSAGE);
                    mInfoCenter.ShowBalloon(msDownloadingMsgId, msBalloonAppName, titleResource, message, null, null);
                    break;
                // downloaded settings is ready to take 
                case CustomizationSyncBalloonType.kSettingsReady:
                    // While a modal dialog is open, nothing is shown. LeaveModal shows the balloon
                    // later.
                    if (mbIsModalDialogOpen)
                    {
                        mbBalloonDisplayPending = true;
                        break;
                    }
                    // When the host is busy, the balloon is marked pending and the timer interval
                    // is cut to ten seconds so the next tick retries soon.
                    if (!Utils.IsInQuiescentState())
                    {
                        mbBalloonDisplayPending = true;
                        // Extend time to wait till AutoCAD reaches quiescent state
                        LoadSettingBalloonTimer.Interval = LOADSETTING_MODEL_OPEN_TIMER_INTERVAL;
                        break;
                    }
                    // Once the host is idle, the ten-minute repeat interval is restored.
                    LoadSettingBalloonTimer.Interval = LOADSETTING_TIMER_INTERVAL;
                    // With no document open, no balloon is shown and nothing is marked pending.
                    // Only the running timer brings it back later.
                    if (acad.DocumentManager.Count > 0)
                    {
                        titleResource = ResxResource.GetString(ResxResource.CUSTOMIZATION_SYNC_SETTINGS_READY_TITLE);
                        actionList = ResxResource.GetString(ResxResource.CUSTOMIZATION_SYNC_SETTINGS_READY_ACTION1);
                        actionList += "\n";
                        actionList += ResxResource.GetString(ResxResource.CUSTOMIZATION_SYNC_SETTINGS_READY_ACTION2);
                        // The body text is empty. The two action lines are joined by a newline,
                        // and clicking an action calls LoadSettings.
                        mInfoCenter.ShowBalloon(msSettingsReadyMsgId, msBalloonAppName, titleResource, "", actionList, LoadSettings);
                    }
                    break;
                case CustomizationSyncBalloonType.kError:
                    titleResource = ResxResource.GetString(ResxResource.CUSTOMIZATION_SYNC_ERROR_TITLE);
                    message = ResxResource.GetString(ResxResource.CUSTOMIZATION_SYNC_ERROR_MESSAGE);
                    mInfoCenter.ShowBalloon(msErrorMsgId, msBalloonAppName, titleResource, message, null, null);
                    break;
                case CustomizationSyncBalloonType.kOutOfSyncError:
                    titleResource = ResxResource.GetString(ResxResource.CUSTOMIZATION_SYNC_OUTOFSYNC_ERROR_TITLE);
                    message = ResxResource.GetString(ResxResource.CUSTOMIZATION_SYNC_OUTOFSYNC_ERROR);
                    actionList = ResxResource.GetString(ResxResource.CUSTOMIZATION_SYNC_OUTOFSYNC_TRY_AGAIN);
                    // The try-again action calls SyncNow.
                    mInfoCenter.ShowBalloon(msOutOfSyncMsgId, msBalloonAppName, titleResource, message, actionList, SyncNow);
                    break;
            }
        }

        /// <summary>
        /// Used for detecting the clicks on the link from the balloon.
        /// </summary>
        /// <param name="sender">Notification function object</param>
        /// <param name="e">Event arguments for the notification.</param>
        public void LoadSettings(object sender, BalloonFunctionClickedEventArgs e)
        {
            // Adapts the balloon click signature to the parameterless LoadSettings.
            LoadSettings();
        }

        public void LoadSettings()
        {
            if (DataSyncManager.GetManager() != null)
            {
                DataSyncManager.GetManager().LoadCustomSettings();
            }
        }
        public void SyncNow(object sender, BalloonFunctionClickedEventArgs e)
        {
            SyncService.SyncNow();
            // Clearing the flag raises OnSyncErrorStatusChanged, which can restart the animation
            // if errors had set the restore flag.
            SyncService.IsOutOfSync = false;
        }

        private Timer LoadSettingBalloonTimer { get; set; }
    }
}
