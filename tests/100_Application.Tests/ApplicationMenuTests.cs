using System;
using System.IO;
using System.Linq;
using Autodesk.Catalyst.Components.Controls.Objects;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Interfaces.Controls.Support;
using Autodesk.Catalyst.Freeway.UI.ApplicationCommands;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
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
        var document = application.Documents.Add(Autodesk.Catalyst.Freeway.PlugIns.PlugIn.Globals.RegisteredTypes.FreewayDocument);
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

    [Fact]
    public void DroppedFile_OnTheEmptyMainWindowOpens_OnADocumentsViewAsksInsertOrOpen()
    {
        ModellerApplication application = ModellerStart.Run(typeof(Autodesk.Catalyst.Freeway.UI.ComponentsCommands.ComponentsCommandsPlugIn).Assembly.Location);
        // a granite file (046, in the start's folder) with one body, written by its translator
        var source = (FreewayDocument)application.Documents.Add(Autodesk.Catalyst.Freeway.PlugIns.PlugIn.Globals.RegisteredTypes.FreewayDocument);
        source.RootComponent.AddBody(new FreewayBody(source.RootComponent.Bodies) { FreewayName = "Body1" });
        string file = Path.Combine(Path.GetTempPath(), "drop100-" + Guid.NewGuid().ToString("N") + ".g");
        var export = application.Translators.GetTranslatorForFilename(file).CreateExportOptions();
        export.Document = source;
        export.FileName = file;
        application.Translators.GetTranslatorForFilename(file).Export(export);
        source.Close();

        // the user drops it on the main window with no document open: it opens
        Drop(application.MDIParent.Window, file);
        var opened = (FreewayDocument)Assert.Single(application.Documents);
        Assert.Equal("Body1", ((FreewayBody)Assert.Single(opened.RootComponent.Bodies)).FreewayName);

        // on the document's view: Yes inserts it (106's command places a component holding the body), No opens it
        string asked = Answer(System.Windows.Forms.DialogResult.Yes, () => Drop(opened.DefaultWindow.ClientWindow, file));
        Assert.Equal(application.ApplicationInformation.Name, asked);
        var inserted = (FreewayComponentInstance)Assert.Single(opened.RootComponent.ReferencedComponentInstances);
        Assert.Equal("Body1", ((FreewayBody)Assert.Single(inserted.Child.Bodies)).FreewayName);
        Answer(System.Windows.Forms.DialogResult.No, () => Drop(opened.DefaultWindow.ClientWindow, file));
        Assert.Equal(2, application.Documents.Count);

        // a file no translator reads: nothing is asked, nothing changes
        Assert.Null(Answer(System.Windows.Forms.DialogResult.Yes, () => Drop(opened.DefaultWindow.ClientWindow, Path.ChangeExtension(file, ".txt"))));
        Assert.Equal(2, application.Documents.Count);
        Assert.Single(opened.RootComponent.ReferencedComponentInstances);
        File.Delete(file);
    }

    // A file dropped on the control (the framework's drop, as Mono's drag and drop hands it on).
    static void Drop(System.Windows.Forms.Control on, string file)
    {
        typeof(System.Windows.Forms.Control).GetMethod("OnDragDrop", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(on, new object[] {
            new System.Windows.Forms.DragEventArgs(new System.Windows.Forms.DataObject(System.Windows.Forms.DataFormats.FileDrop, new[] { file }), 0, 0, 0, System.Windows.Forms.DragDropEffects.Copy, System.Windows.Forms.DragDropEffects.Copy) });
    }

    // Runs the action, answering the message box it shows (if any) as the user would; returns the box's caption.
    static string Answer(System.Windows.Forms.DialogResult answer, Action action)
    {
        string text = null;
        EventHandler idle = (s, e) =>
        {
            var box = System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().FirstOrDefault(f => f.Modal);
            if (box == null || text != null) return;
            text = box.Text;
            box.DialogResult = answer;
        };
        System.Windows.Forms.Application.Idle += idle;
        action();
        System.Windows.Forms.Application.Idle -= idle;
        return text;
    }
}
