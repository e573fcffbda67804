using System;
using System.IO;
using System.Linq;
using Autodesk.Catalyst.Components.Controls.Objects;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Interfaces.Controls.Support;
using Autodesk.Catalyst.Freeway.UI.ApplicationCommands;
using Xunit;
using ModellerApplication = Autodesk.Catalyst.Freeway.Components.Application.Objects.Application;
using ModellerInformation = Autodesk.Catalyst.Freeway.Components.Application.Objects.ApplicationInformation;

// The modeller's start stops at its time-out date, so the test begins behind it (../ModellerStart.cs): the
// application is made and initialized as the program does, then the framework runs it with the plug-ins the
// application menu names commands of: the application commands (048), the common controls (051) and, here,
// publish (120); the framework makes its own (close, print, undo, about...).
public class ApplicationMenuTests
{
    [Fact]
    public void Run_BuildsTheApplicationMenuWithThePlugInsCommands()
    {
        ModellerApplication application = ModellerStart.Run(typeof(Autodesk.Catalyst.Freeway.UI.PublishCommands.Resource.ImageOptionPanel).Assembly.Location);

        ApplicationMenu menu = application.ApplicationMenu;
        Assert.IsType<FileNewCommand>(((ApplicationMenuItem)menu.GetStandardMenuItem(ApplicationMenuStandardItems.New)).Handler);
        Assert.IsType<FileSaveAsCommand>(((ApplicationMenuItem)menu.GetStandardMenuItem(ApplicationMenuStandardItems.SaveAs)).Handler);
        Assert.IsType<FileRecoverCommand>(((ApplicationMenuItem)menu.GetApplicationMenuItemById("ApplicationMenu-Recover")).Handler);
        Assert.IsType<FileOpenCommand>(((ApplicationMenuItem)menu.GetStandardMenuItem(ApplicationMenuStandardItems.Open)).Handler);
        Assert.IsType<FileSaveCommand>(((ApplicationMenuItem)menu.GetStandardMenuItem(ApplicationMenuStandardItems.Save)).Handler);
        Assert.IsType<FileCloseCommand>(((ApplicationMenuItem)menu.GetStandardMenuItem(ApplicationMenuStandardItems.Close)).Handler);
        Assert.IsType<FileCloseAllCommand>(((ApplicationMenuItem)menu.GetApplicationMenuItemById("ApplicationMenu-CloseAll")).Handler);
        Assert.IsType<WelcomeScreenCommand>(((ApplicationMenuItem)menu.GetApplicationMenuItemById("ApplicationMenu-WelcomeScreen")).Handler);
        // 120 puts its Image item under the Publish entry the menu made
        var publish = (ApplicationMenuItem)menu.GetApplicationMenuItemById("ApplicationMenu-Publish");
        Assert.Same(application.CommandManager.Commands["Autodesk.Catalyst.Freeway.UI.PublishCommands.PublishImageCommand"], ((ApplicationMenuItem)publish.Items.Single()).Handler);
        // the application's control context, which the help entries (and 051's language menu) are made in
        Assert.Equal("Autodesk.Catalyst.Freeway.Components.Application", application.ApplicationContext.UniqueIdentifier);
        Assert.Equal("ID_About", application.ControlManager.HelpButtons.Cast<RibbonControl>().Last().UniqueIdentifier);
    }

    [Fact]
    public void Run_ShowsTheMenusInTheMainWindow_WhoseItemsRunTheirCommands()
    {
        ModellerApplication application = ModellerStart.Run();
        var document = new Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayDocument();
        application.Documents.Add(document);
        application.ActiveDocument = document;

        // the application menu, the quick access toolbar's standard buttons and the help menu
        System.Windows.Forms.MenuStrip strip = application.MDIParent.Window.MainMenuStrip;
        Assert.Equal(new[] { ApplicationInformation.Instance.ShortName, "New", "Open", "Save", "Undo", "Redo", "Help" }, strip.Items.Cast<System.Windows.Forms.ToolStripItem>().Select(i => i.Text));
        var menu = (System.Windows.Forms.ToolStripMenuItem)strip.Items[0];
        Assert.Contains("Recover...", menu.DropDownItems.Cast<System.Windows.Forms.ToolStripItem>().Select(i => i.Text));
        Assert.Equal("Help - Show About Info", ((System.Windows.Forms.ToolStripMenuItem)strip.Items[6]).DropDownItems.Cast<System.Windows.Forms.ToolStripItem>().Last().Text);

        // Close (the framework's command) closes the active document
        menu.DropDownItems.Cast<System.Windows.Forms.ToolStripItem>().Single(i => i.Text == "Close").PerformClick();
        Assert.Empty(application.Documents);
        application.MDIParent.Window.Dispose();
    }
}
