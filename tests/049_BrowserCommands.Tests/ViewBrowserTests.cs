using Autodesk.Catalyst.Components.Display.Scene;
using Autodesk.Catalyst.Freeway.Components.Browser.PlugIn;
using Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects.Settings;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.UI.BrowserCommands;
using Xunit;
using Names = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names;

// The modeller's start behind its check (../ModellerStart.cs) with the display (005), controls (081), body (126),
// browser (016) and browser-command plug-ins; View Browser runs by name on the start's new document.
public class ViewBrowserTests
{
    [Fact]
    public void ViewBrowser_FromTheStart_HidesThenShowsTheBrowser_TheSettingFollows()
    {
        var app = ModellerStart.Run(typeof(Scene).Assembly.Location, typeof(Autodesk.Catalyst.Components.Controls.PlugIn.PlugIn).Assembly.Location,
            typeof(Autodesk.Catalyst.Components.Body.Objects.Body).Assembly.Location, typeof(FreewayBrowserPlugIn).Assembly.Location, typeof(Autodesk.Catalyst.Freeway.PlugIns.PlugIn.FreewayObjectsPlugIn).Assembly.Location, typeof(BrowserCommandsPlugIn).Assembly.Location);
        var doc = (FreewayDocument)app.Documents.Add(Autodesk.Catalyst.Freeway.PlugIns.PlugIn.Globals.RegisteredTypes.FreewayDocument);
        var browser = FreewayBrowserPlugIn.BrowserManager.GetBrowserControlFor(doc).BrowserEventHandler;
        var settings = (ViewSettings)app.FreewayViewSettings;
        bool shown = browser.IsVisible();

        // the document's activation brought the button's state up to date (the browser's visibility); each run flips it
        var command = app.CommandManager.Commands[Names.Commands.ViewBrowserCommand];
        Assert.Equal(shown, command.Pressed);
        command.Execute();
        Assert.Equal(!shown, browser.IsVisible());
        Assert.Equal(!shown, settings.ShowBrowser);
        Assert.Equal(!shown, command.Pressed);
        command.Execute();
        Assert.Equal(shown, browser.IsVisible());
        Assert.Equal(shown, settings.ShowBrowser);
    }
}
