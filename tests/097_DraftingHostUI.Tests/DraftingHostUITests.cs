using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Autodesk.AutoCAD.Internal;
using Autodesk.AutoCAD.Windows.Sync;
using Autodesk.Private.InfoCenter;
using Autodesk.Windows;
using Microsoft.Win32;
using Xunit;
using Host = Autodesk.AutoCAD.ApplicationServices.Core.Application;

// One class: the host's state (sync manager, documents, system variables) is shared by the whole process.
public class DraftingHostUITests : IDisposable
{
    private readonly string mRoot = Path.Combine(Path.GetTempPath(), "097-" + Guid.NewGuid().ToString("N"));
    private readonly DataSyncManager mManager = DataSyncManager.GetManager();

    public DraftingHostUITests()
    {
        mManager.SyncFolder = Directory.CreateDirectory(Path.Combine(mRoot, "sync")).FullName;
        mManager.CloudFolder = Directory.CreateDirectory(Path.Combine(mRoot, "cloud")).FullName;
        ComponentManager.InfoCenterPaletteManager.Balloons.Clear();
    }

    public void Dispose()
    {
        Host.SetSystemVariable(SyncService.SYSVAR_ONLINESETTINGSSYNC, (short)0);
        Directory.Delete(mRoot, true);
    }

    private string[] BalloonIds()
    {
        return ComponentManager.InfoCenterPaletteManager.Balloons.Select(b => b.Id).ToArray();
    }

    [Fact]
    public void SyncMySettings_EnableChoiceTurnsSyncOn_AndSyncNowUploads()
    {
        File.WriteAllText(Path.Combine(mManager.SyncFolder, "profile.cuix"), "x");
        var answer = new Timer { Interval = 100 };
        answer.Tick += (s, e) =>
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                Control[] enable = form.Controls.Find(((int)SyncService.CustomizationSyncChoice.EnableSync).ToString(), true);
                if (enable.Length > 0)
                {
                    answer.Stop();
                    ((Button)enable[0]).PerformClick();
                }
            }
        };
        answer.Start();
        SyncService.SyncMySettings();
        answer.Dispose();

        Assert.Equal(1, SyncService.OnlineSettingsSync);
        SyncService.SyncNow();
        Assert.True(File.Exists(Path.Combine(mManager.CloudFolder, "profile.cuix")));

        SyncService.InitializeAboutAutodeskCloud();
        Assert.Contains(ComponentManager.InfoCenterToolBar.WebServicesLoginButton.Items, i => i.Id == "AcAboutCloud");
    }

    [Fact]
    public void DownloadedSettings_ShowReadyBalloon_WhoseActionLoadsThem()
    {
        SyncService.Initialize();
        WSUtils.Login();
        mManager.EnableSync();
        File.WriteAllText(Path.Combine(mManager.CloudFolder, "profile.cuix"), "x");
        var drawing = Host.DocumentManager.Add("drawing1.dwg");
        try
        {
            SyncService.SyncNow();

            Assert.Equal(new[] { "CustSyncDownloadingBalloon", "CustSyncSettingsReadyBalloon" }, BalloonIds());
            Assert.True(SyncService.IsSettingsReady);
            Balloon ready = ComponentManager.InfoCenterPaletteManager.Balloons[1];
            Assert.Equal(2, ready.Actions.Length);
            ready.Click(0);
            Assert.False(SyncService.IsSettingsReady);
        }
        finally
        {
            drawing.CloseAndDiscard();
        }
    }

    [Fact]
    public void SettingsReadyWhileTheHostIsBusy_ShowTheirBalloonOnceItIsIdle()
    {
        SyncService.Initialize();
        WSUtils.Login();
        mManager.EnableSync();
        File.WriteAllText(Path.Combine(mManager.CloudFolder, "profile.cuix"), "x");
        var drawing = Host.DocumentManager.Add("drawing1.dwg");
        try
        {
            Host.SetSystemVariable("CMDACTIVE", (short)1);
            SyncService.SyncNow();
            Assert.DoesNotContain("CustSyncSettingsReadyBalloon", BalloonIds());

            Host.SetSystemVariable("CMDACTIVE", (short)0);
            var wait = System.Diagnostics.Stopwatch.StartNew();
            while (!BalloonIds().Contains("CustSyncSettingsReadyBalloon") && wait.ElapsedMilliseconds < 15000)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(50);
            }
            Assert.Contains("CustSyncSettingsReadyBalloon", BalloonIds());
            ComponentManager.InfoCenterPaletteManager.Balloons.Last().Click(0);
            Assert.False(SyncService.IsSettingsReady);
        }
        finally
        {
            Host.SetSystemVariable("CMDACTIVE", (short)0);
            drawing.CloseAndDiscard();
        }
    }

    [Fact]
    public void SecondSyncError_ShowsOutOfSyncBalloon_AndTryAgainClearsIt()
    {
        SyncService.Initialize();
        WSUtils.Login();
        mManager.EnableSync();
        Directory.Delete(mManager.CloudFolder);
        var drawing = Host.DocumentManager.Add("drawing1.dwg");
        try
        {
            SyncService.SyncNow();
            Assert.False(SyncService.IsOutOfSync);
            Assert.Empty(BalloonIds());

            SyncService.SyncNow();
            Assert.True(SyncService.IsOutOfSync);
            Assert.Equal(new[] { "CustSyncOutOfSyncErrorBalloon" }, BalloonIds());

            Directory.CreateDirectory(mManager.CloudFolder);
            ComponentManager.InfoCenterPaletteManager.Balloons[0].Click(0);
            Assert.False(SyncService.IsOutOfSync);
        }
        finally
        {
            drawing.CloseAndDiscard();
        }
    }

    [Fact]
    public void HelpButton_FollowsZeroDocState_WithTrialEntryAndThirdPartyItems()
    {
        string profileKey = @"Software\DraftingHost\StandIn\Profiles\<<Unnamed Profile>>\Help Button";
        using (RegistryKey key = Registry.CurrentUser.CreateSubKey(profileKey))
        {
            key.SetValue("Plug-in Help", "_PLUGINHELP ");
        }
        try
        {
            typeof(SyncService).Assembly.GetType("Autodesk.AutoCAD.Internal.Windows.HelpButtonServices").GetMethod("Initialize").Invoke(null, null);
            Func<string[]> ids = () => ComponentManager.HelpButton.Items.Select(i => i.Id).ToArray();
            Assert.Equal(new[] { "AcHelpHelp", "AcHelpSendFeedback", "AcHelpAbout" }, ids());

            ComponentManager.HelpButton.OpenDropDown();
            Assert.Equal(new[] { "AcHelpHelp", "AcHelpSendFeedback", "AcHelpPurchaseOrActivateTrial", "AcHelpAbout" }, ids());

            var drawing = Host.DocumentManager.Add("drawing1.dwg");
            Assert.Equal(new[] { "AcHelpHelp", "AcHelpNewFeatures", "AcHelpSendFeedback", "AcHelpAbout", "Plug-in Help" }, ids());
            drawing.CloseAndDiscard();
            Assert.Equal(new[] { "AcHelpHelp", "AcHelpSendFeedback", "AcHelpAbout" }, ids());
        }
        finally
        {
            Registry.CurrentUser.DeleteSubKeyTree(@"Software\DraftingHost");
        }
    }
}
