using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AutoCustomize;
using Xunit;

// The add-in keeps its files in the user's documents folder, Inventor\Macros (MONO_IOMAP=all, as CI
// sets it); the tests remove what they add there.
public class AutoCustomizeTests : IDisposable
{
    readonly string macros = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Inventor");
    readonly bool existed;

    public AutoCustomizeTests() { existed = Directory.Exists(macros); }

    public void Dispose() { if (!existed && Directory.Exists(macros)) Directory.Delete(macros, true); }

    static string Describe(string name, string text)
    {
        string file = Path.Combine(NamingConvention.GetSystemFolder(), name + ".ivb");
        File.WriteAllText(file, text);
        return file;
    }

    [Fact]
    public void HostActivatesAddIn_AndItsButtonOpensTheProjectsDialog()
    {
        var app = new Inventor.Application();
        app.VBAProjects.Open(Describe("Loaded", "Project Loaded\nModule Commands_Part\nSub Hello()\n"));
        Assert.IsType<AddInServer>(HostModeller.Host.LoadAddIn(app, typeof(AddInServer).Assembly.Location).Single());
        Assert.True(File.Exists(NamingConvention.GetConfigurationFileName()));

        string[][] lists = null;
        var timer = new Timer { Interval = 200 };
        timer.Tick += (s, e) =>
        {
            Form dialog = Application.OpenForms.OfType<ProjectsDlg>().FirstOrDefault();
            if (dialog == null) return;
            timer.Stop();
            lists = dialog.Controls.OfType<ListBox>().Select(l => l.Items.Cast<object>().Select(i => i.ToString()).ToArray()).ToArray();
            dialog.Close();
        };
        timer.Start();
        HostModeller.Host.RunCommand(app, "AutoCustomize...");

        Assert.Equal(new[] { "AutoCustomize" }, lists[0]);
        Assert.Equal(new[] { "Loaded" }, lists[1]);
    }

    [Fact]
    public void VbaProjectDescription_TurnsParameterlessMacrosIntoCommands()
    {
        var app = new Inventor.Application();
        var mgr = new AutoCustomizeMgr(app);
        Describe("Tools", "Project Tools\nModule Commands_Part\nSub Hello()\nSub Scale(f As Double)\nModule Commands_Drawing\nPublic Function Count()\nModule Helpers\nSub Other()\n");
        var project = new UserCommandsProject(mgr, "Tools", "Tools");
        Assert.True(project.Open(app));
        Assert.True(project.Parse(app));
        Assert.Equal(new[] { "PMxPartEnvironment:Hello", "DLxDrawingEnvironment:Count" },
            project.GetModules().Cast<UserCommands>().SelectMany(m => m.GetCommands().Cast<UserCommand>().Select(c => m.m_strEnvironment + ":" + c.m_strName)));

        // With no module named by the convention, each standard module becomes a floating toolbar.
        Describe("Legacy", "Project Legacy\nModule Helpers\nSub A()\nClass Thing\nSub B()\n");
        var legacy = new UserCommandsProject(mgr, "Legacy", "Legacy");
        legacy.Open(app);
        Assert.False(legacy.Parse(app));
        var module = Assert.IsType<LegacyCommands>(legacy.GetModules().Cast<UserCommands>().Single());
        Assert.Equal("Floating", module.m_strEnvironment);
        Assert.Equal("A", module.GetCommands().Cast<UserCommand>().Single().m_strName);

        // A project renamed since it was added is still opened from its file.
        Describe("Renamed", "Project Other\nModule Commands_Part\nSub Hello()\n");
        var renamed = new UserCommandsProject(mgr, "Renamed", "Renamed");
        Assert.True(renamed.Open(app));
        Assert.True(renamed.Parse(app));
    }

    [Fact]
    public void AddedProject_ReadsItsSettings_WhenItsMacroFileIsNotInTheMacrosFolder()
    {
        var app = new Inventor.Application();
        string file = Path.Combine(Path.GetTempPath(), "Elsewhere.ivb");
        string settings = Path.Combine(NamingConvention.GetSystemFolder(), "Elsewhere.xml");
        File.WriteAllText(file, "Project Elsewhere\n");
        var mgr = new AutoCustomizeMgr(app);
        mgr.LoadConfiguration();
        string projects = File.ReadAllText(NamingConvention.GetConfigurationFileName());
        try
        {
            File.WriteAllText(settings, "<Project><Name>Elsewhere</Name><Description>Kept</Description><CommandSets /></Project>");
            Assert.True(mgr.AddUserProject(app.VBAProjects.Open(file)));
            Assert.Equal("Kept", mgr.UserCommandsProjects().Cast<UserCommandsProject>().Single(p => p.m_strName == "Elsewhere").m_strProjectDescription);
        }
        finally
        {
            File.Delete(file);
            File.Delete(settings);
            File.WriteAllText(NamingConvention.GetConfigurationFileName(), projects);
        }
    }

    [Fact]
    public void LegacyModules_EachGetTheirOwnFloatingToolbar()
    {
        var app = new Inventor.Application();
        var project = new UserCommandsProject(new AutoCustomizeMgr(app), "TwoLegacy", "TwoLegacy");
        new LegacyCommands(project, "First").CreateToolbar(app);
        new LegacyCommands(project, "Second").CreateToolbar(app);
        Assert.Equal(2, app.UserInterfaceManager.CommandBars.Cast<Inventor.CommandBar>().Count());
    }
}
