using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.UI.VaultCommands;
using Autodesk.Connectivity.WebServices;
using Xunit;
using Application = Autodesk.Catalyst.Components.Framework.Objects.Application;
using File = System.IO.File;

// The modeller's start stops at its time-out date (100), so the test begins behind it: the framework (../ModellerStart.cs)
// loads the vault plug-in (activate, commands, UI with its automatic log-in); each command then runs by
// name. The file server is the in-memory stand-in on this machine; the modal dialogs the commands open
// are answered as a user would, by the steps given to Drive.
public class VaultCommandsTests : IDisposable
{
    private readonly string mHost = "localhost:" + new Random().Next(1000, 60000);
    private readonly string mRoot = Path.Combine(Path.GetTempPath(), "vault060-" + Guid.NewGuid().ToString("N"));
    private readonly InMemoryDataServer mServer;

    public VaultCommandsTests()
    {
        // the user's settings (the last log in) go to a folder of the test
        Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(mRoot, "config"));
        mServer = InMemoryDataServer.Start(mHost);
        mServer.AddUser("alice", "pw");
        mServer.AddUser("bob", "pw2");
        mServer.AddVault("Vault");
    }

    public void Dispose()
    {
        InMemoryDataServer.Stop(mHost);
        Directory.Delete(mRoot, true);
    }

    private static Application Start()
    {
        ModellerStart.Run(typeof(VaultCommandsPlugIn).Assembly.Location);
        // the modeller's main window fills the screen; the vault dialogs centre on it
        Application.ApplicationInstance.MDIParent.Window.SetBounds(0, 0, 1280, 1024);
        return Application.ApplicationInstance;
    }

    private VaultLoginInfo Info(string user, string password)
    {
        return new VaultLoginInfo { ServerString = mHost, Vault = "Vault", Username = user, Password = password, Workspace = Path.Combine(mRoot, user) };
    }

    /// <summary>Runs the steps while the command's modal windows are up: each waits for its window and
    /// acts on it (true when it did). The next step is already waiting while a step's action opens a
    /// modal window (a timer does not tick again inside its own handler). After 20 s every modal window
    /// is closed.</summary>
    private static void Drive(params Func<bool>[] steps)
    {
        Step(steps, 0, DateTime.Now.AddSeconds(20));
    }

    private static Timer Step(Func<bool>[] steps, int index, DateTime end)
    {
        Timer timer = new Timer { Interval = 100 };
        timer.Tick += delegate
        {
            timer.Stop();
            if (DateTime.Now > end)
            {
                foreach (Form form in System.Windows.Forms.Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                    form.Close();
                return;
            }
            Timer next = index + 1 < steps.Length ? Step(steps, index + 1, end) : null;
            if (!steps[index]())
            {
                if (next != null)
                    next.Stop();
                timer.Start();
            }
        };
        timer.Start();
        return timer;
    }

    private static T Shown<T>() where T : Form
    {
        return System.Windows.Forms.Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
    }

    private static bool CloseMessageBox()
    {
        Form box = System.Windows.Forms.Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType().Name == "MessageBoxForm");
        if (box != null)
            box.Close();
        return box != null;
    }

    /// <summary>Reading a hand-made drawing again goes through the start's drawing translator (044): the user is told it
    /// opens as a new document, then warned that it could not be loaded (its native stand-in loads no drawing); both are closed.</summary>
    private static Func<bool> CloseDrawingMessages()
    {
        HashSet<Form> closed = new HashSet<Form>();
        return () =>
        {
            Form box = System.Windows.Forms.Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType().Name == "MessageBoxForm" && !closed.Contains(f));
            if (box != null && closed.Add(box))
                box.Close();
            return closed.Count == 2;
        };
    }

    private static T Get<T>(Form form, string name) where T : Control
    {
        return (T)form.Controls.Find(name, true).Single();
    }

    private static Func<bool> LogInWith(string password)
    {
        return () =>
        {
            VaultLoginDialog dialog = Shown<VaultLoginDialog>();
            if (dialog == null)
                return false;
            Get<TextBox>(dialog, "mPasswordBox").Text = password;
            Get<Button>(dialog, "mLogInButton").PerformClick();
            return true;
        };
    }

    private static Func<bool> CheckInWith(string comment, bool keepCheckedOut)
    {
        return () =>
        {
            VaultCheckInDialog dialog = Shown<VaultCheckInDialog>();
            if (dialog == null)
                return false;
            Get<TextBox>(dialog, "mComments").Text = comment;
            Get<CheckBox>(dialog, "mKeepCheckedOutBox").Checked = keepCheckedOut;
            Get<Button>(dialog, "mOKButton").PerformClick();
            return true;
        };
    }

    private FreewayDocument OpenModel(Application app, string path, string contents)
    {
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        File.WriteAllText(path, contents);
        // made by the start's document type, as a translator opens it
        FreewayDocument doc = (FreewayDocument)app.Documents.Add(Autodesk.Catalyst.Freeway.PlugIns.PlugIn.Globals.RegisteredTypes.FreewayDocument);
        doc.Storage.Filename = path;
        return doc;
    }

    private DocumentService SignedInAs(string user, string password)
    {
        SecurityService security = new SecurityService { Url = "http://" + mHost + "/AutodeskDM/Services/SecurityService.asmx" };
        security.SignIn(user, password, "Vault");
        return new DocumentService { Url = "http://" + mHost + "/AutodeskDM/Services/DocumentService.asmx", SecurityHeaderValue = security.SecurityHeaderValue };
    }

    [Fact]
    public void LogIn_WrongPasswordIsRefused_ThenTheUserIsLoggedInWithTheVaultPane_AndAgainAutomaticallyAtTheNextStart()
    {
        Application app = Start();
        VaultService service = VaultUtility.VaultService(app);
        Assert.False(service.AnyUserLoggedIn);

        // the dialog is filled once; the first password is wrong, the server refuses it and the dialog stays
        Drive(() =>
        {
            VaultLoginDialog dialog = Shown<VaultLoginDialog>();
            if (dialog == null)
                return false;
            Get<TextBox>(dialog, "mServerBox").Text = mHost;
            Get<TextBox>(dialog, "mVaultBox").Text = "Vault";
            Get<TextBox>(dialog, "mUserBox").Text = "alice";
            Get<TextBox>(dialog, "mWorkspaceBox").Text = Path.Combine(mRoot, "alice");
            Get<TextBox>(dialog, "mPasswordBox").Text = "wrong";
            Get<CheckBox>(dialog, "mAutoLogInBox").Checked = true;
            Get<Button>(dialog, "mLogInButton").PerformClick();
            return true;
        }, CloseMessageBox, () => { Assert.False(service.AnyUserLoggedIn); return true; }, LogInWith("pw"), CloseMessageBox);
        app.CommandManager.Commands["CommandVaultLogIn"].Execute();

        Assert.True(service.AnyUserLoggedIn);
        Assert.True(service.ServerPingSuccessful);
        Assert.Equal("alice", service.LoginInfo.Username);
        Assert.True(Directory.Exists(service.Workspacepath));
        Assert.Single(app.MDIParent.Window.Controls.OfType<VaultBrowser>());
        Assert.False(app.CommandManager.Commands["CommandVaultLogIn"].Enabled);

        // the next start logs in by itself with what the dialog kept
        Assert.Equal("alice", VaultUtility.VaultService(Start()).LoginInfo.Username);
    }

    [Fact]
    public void CheckIn_NewWorkspaceFile_IsAddedKeptCheckedOut_ThenItsNextVersionIsCheckedIn()
    {
        Application app = Start();
        VaultUtility.VaultService(app).LogIn(Info("alice", "pw"));
        string path = Path.Combine(Path.Combine(mRoot, "alice"), "Parts", "a.dwg");
        FreewayDocument doc = OpenModel(app, path, "v1");

        Drive(CheckInWith("first", true));
        app.CommandManager.Commands["CommandVaultCheckIn"].Execute();

        DocumentService bob = SignedInAs("bob", "pw2");
        Autodesk.Connectivity.WebServices.File file = bob.FindLatestFilesByPaths(new[] { "$/Parts/a.dwg" })[0];
        Assert.Equal("first", file.Comm);
        Assert.True(file.CheckedOut);
        Assert.True(VaultUtility.CheckedOutToMe(app, path));
        Assert.Equal(0, (int)(File.GetAttributes(path) & FileAttributes.ReadOnly));

        File.WriteAllText(path, "v2");
        Drive(CheckInWith("second", false));
        app.CommandManager.Commands["CommandVaultCheckIn"].Execute();

        file = bob.FindLatestFilesByPaths(new[] { "$/Parts/a.dwg" })[0];
        Assert.Equal(2, file.VerNum);
        Assert.False(file.CheckedOut);
        Assert.Equal("v2", Encoding.UTF8.GetString(bob.DownloadFile(file.Id)));
        Assert.True((File.GetAttributes(path) & FileAttributes.ReadOnly) != 0);
        Assert.Same(doc, app.ActiveDocument);
    }

    // A changed document is saved before it is checked in: the drawing writer (044's stand-in) writes no .dwg, so the save
    // fails and the document stays changed; a granite file's (046) succeeds and marks it saved
    [Fact]
    public void CheckIn_AChangedDocument_IsMarkedSavedOnlyWhenItsSaveSucceeds()
    {
        Application app = Start();
        VaultUtility.VaultService(app).LogIn(Info("alice", "pw"));
        foreach (string name in new[] { "left.dwg", "right.g" })
        {
            FreewayDocument doc = OpenModel(app, Path.Combine(mRoot, "alice", name), "v1");
            doc.Dirty = true;
            Drive(CheckInWith(name, false));
            app.CommandManager.Commands["CommandVaultCheckIn"].Execute();
            Assert.Equal(name, SignedInAs("bob", "pw2").FindLatestFilesByPaths(new[] { "$/" + name })[0].Comm);
            Assert.Equal(name == "left.dwg", doc.IsDirty());
        }
    }

    [Fact]
    public void CheckIn_WithNoDocumentOpen_AFilePickedInTheVaultBrowser_IsCheckedInFromItsWorkspaceFolder()
    {
        DocumentService bob = SignedInAs("bob", "pw2");
        Folder designs = bob.AddFolder("Designs", bob.GetFolderRoot().Id, false);
        bob.AddFile(designs.Id, "e.dwg", "by bob", false, Encoding.UTF8.GetBytes("e1"));
        Application app = Start();
        VaultUtility.VaultService(app).LogIn(Info("alice", "pw"));
        string path = Path.Combine(Path.Combine(mRoot, "alice"), "Designs", "e.dwg");
        Assert.True(VaultUtility.CheckOutFile(app, path, true, null));
        File.WriteAllText(path, "e2");

        Drive(() =>
        {
            VaultFileBrowser browser = Shown<VaultFileBrowser>();
            if (browser == null)
                return false;
            TreeView tree = Get<TreeView>(browser, "m_vaultFolderTree");
            tree.SelectedNode = tree.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == "Designs");
            Get<ListBox>(browser, "m_vaultFileListBox").SelectedIndex = 0;
            Get<Button>(browser, "OKButton").PerformClick();
            return true;
        }, CheckInWith("edited", false), CloseDrawingMessages());
        app.CommandManager.Commands["CommandVaultCheckIn"].Execute();

        Autodesk.Connectivity.WebServices.File file = bob.FindLatestFilesByPaths(new[] { "$/Designs/e.dwg" })[0];
        Assert.Equal(2, file.VerNum);
        Assert.Equal("edited", file.Comm);
        Assert.Equal("e2", Encoding.UTF8.GetString(bob.DownloadFile(file.Id)));
    }

    [Fact]
    public void VaultBrowser_ListsDrawingsWhateverTheCaseOfTheirExtension()
    {
        DocumentService bob = SignedInAs("bob", "pw2");
        Folder designs = bob.AddFolder("Designs", bob.GetFolderRoot().Id, false);
        foreach (string name in new[] { "f.dwg", "G.DWG", "h.txt" })
            bob.AddFile(designs.Id, name, "by bob", false, Encoding.UTF8.GetBytes(name));
        Application app = Start();
        VaultUtility.VaultService(app).LogIn(Info("alice", "pw"));

        int listed = -1;
        Drive(() =>
        {
            VaultFileBrowser browser = Shown<VaultFileBrowser>();
            if (browser == null)
                return false;
            TreeView tree = Get<TreeView>(browser, "m_vaultFolderTree");
            tree.SelectedNode = tree.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == "Designs");
            listed = Get<ListBox>(browser, "m_vaultFileListBox").Items.Count;
            browser.Close();
            return true;
        });
        app.CommandManager.Commands["CommandVaultOpen"].Execute();
        Assert.Equal(2, listed);
    }

    [Fact]
    public void Open_FilePickedInTheVaultBrowser_IsDownloadedReadOnlyToTheWorkspace()
    {
        DocumentService bob = SignedInAs("bob", "pw2");
        Folder designs = bob.AddFolder("Designs", bob.GetFolderRoot().Id, false);
        bob.AddFile(designs.Id, "b.dwg", "by bob", false, Encoding.UTF8.GetBytes("drawing b"));
        Application app = Start();
        VaultUtility.VaultService(app).LogIn(Info("alice", "pw"));

        Drive(() =>
        {
            VaultFileBrowser browser = Shown<VaultFileBrowser>();
            if (browser == null)
                return false;
            TreeView tree = Get<TreeView>(browser, "m_vaultFolderTree");
            tree.SelectedNode = tree.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == "Designs");
            Get<ListBox>(browser, "m_vaultFileListBox").SelectedIndex = 0;
            Get<Button>(browser, "OKButton").PerformClick();
            return true;
        }, CloseDrawingMessages());
        app.CommandManager.Commands["CommandVaultOpen"].Execute();

        string path = Path.Combine(Path.Combine(mRoot, "alice"), "Designs", "b.dwg");
        Assert.Equal("drawing b", File.ReadAllText(path));
        Assert.True((File.GetAttributes(path) & FileAttributes.ReadOnly) != 0);
        Assert.Equal(VaultDocumentStatus.Latest_EmptyCircle, VaultUtility.GetVaultFileStatus(app, path));
    }

    [Fact]
    public void CheckOut_ThenUndoCheckOut_PutsTheVaultVersionBackAndReleasesTheFile()
    {
        DocumentService bob = SignedInAs("bob", "pw2");
        bob.AddFile(bob.GetFolderRoot().Id, "c.dwg", "by bob", false, Encoding.UTF8.GetBytes("drawing c"));
        Application app = Start();
        VaultUtility.VaultService(app).LogIn(Info("alice", "pw"));
        string path = Path.Combine(Path.Combine(mRoot, "alice"), "c.dwg");
        OpenModel(app, path, "drawing c");
        File.SetAttributes(path, FileAttributes.ReadOnly);

        app.CommandManager.Commands["CommandVaultCheckOut"].Execute();
        Assert.True(VaultUtility.CheckedOutToMe(app, path));
        Assert.Equal(0, (int)(File.GetAttributes(path) & FileAttributes.ReadOnly));
        // bob cannot check out what alice has
        Assert.Throws<System.Web.Services.Protocols.SoapException>(() => bob.CheckoutFile(bob.FindLatestFilesByPaths(new[] { "$/c.dwg" })[0].Id, null));

        File.WriteAllText(path, "edited");
        Drive(CloseDrawingMessages());
        app.CommandManager.Commands["CommandVaultUndoCheckOut"].Execute();

        Assert.False(bob.FindLatestFilesByPaths(new[] { "$/c.dwg" })[0].CheckedOut);
        Assert.Equal("drawing c", File.ReadAllText(path));
        Assert.True((File.GetAttributes(path) & FileAttributes.ReadOnly) != 0);
    }

    [Fact]
    public void GoToRefreshGoToWorkspaceLogOut_RunByName()
    {
        DocumentService bob = SignedInAs("bob", "pw2");
        Autodesk.Connectivity.WebServices.File d = bob.AddFile(bob.GetFolderRoot().Id, "d.dwg", "version 1", false, Encoding.UTF8.GetBytes("d1"));
        Application app = Start();
        VaultUtility.VaultService(app).LogIn(Info("alice", "pw"));
        string path = Path.Combine(Path.Combine(mRoot, "alice"), "d.dwg");
        OpenModel(app, path, "d1");
        File.SetLastWriteTime(path, DateTime.Now.AddHours(-1));
        bob.CheckoutFile(d.Id, null);
        bob.CheckinFile(d.Id, "version 2", Encoding.UTF8.GetBytes("d2"));

        // go to: the vault browser opens at the file, showing its last comment
        string comment = null;
        Drive(() =>
        {
            VaultFileBrowser browser = Shown<VaultFileBrowser>();
            if (browser == null || Get<ListBox>(browser, "m_vaultFileListBox").SelectedIndex < 0)
                return false;
            comment = Get<TextBox>(browser, "m_Comments").Text;
            browser.Close();
            return true;
        });
        app.CommandManager.Commands["CommandVaultGoTo"].Execute();
        Assert.Equal("version 2", comment);

        // refresh: the workspace copy is out of date and comes again from the vault
        Assert.Equal(VaultDocumentStatus.OutOfDate_RedCircle, VaultUtility.GetVaultFileStatus(app, path));
        Drive(CloseDrawingMessages());
        app.CommandManager.Commands["CommandVaultRefresh"].Execute();
        Assert.Equal("d2", File.ReadAllText(path));

        // go to workspace hands the folder to the Windows shell (explorer.exe), which this machine lacks
        Assert.Throws<System.ComponentModel.Win32Exception>(() => app.CommandManager.Commands["CommandVaultGoToWorkspace"].Execute());

        app.CommandManager.Commands["CommandVaultLogOut"].Execute();
        Assert.False(VaultUtility.VaultService(app).AnyUserLoggedIn);
        Assert.Null(VaultUtility.GetVaultFileFromWorkspacePath(app, path));
    }
}
