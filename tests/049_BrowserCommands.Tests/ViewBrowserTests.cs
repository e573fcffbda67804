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

    [Fact]
    public void ShiftB_ShiftF_PressedInTheDocumentsView_ToggleTheBrowserAndTheFavourites()
    {
        var app = ModellerStart.Run(typeof(Scene).Assembly.Location, typeof(Autodesk.Catalyst.Components.Controls.PlugIn.PlugIn).Assembly.Location,
            typeof(Autodesk.Catalyst.Components.Body.Objects.Body).Assembly.Location, typeof(FreewayBrowserPlugIn).Assembly.Location, typeof(Autodesk.Catalyst.Freeway.PlugIns.PlugIn.FreewayObjectsPlugIn).Assembly.Location, typeof(BrowserCommandsPlugIn).Assembly.Location);
        var doc = (FreewayDocument)app.Documents.Add(Autodesk.Catalyst.Freeway.PlugIns.PlugIn.Globals.RegisteredTypes.FreewayDocument);
        var browser = FreewayBrowserPlugIn.BrowserManager.GetBrowserControlFor(doc);
        bool shown = browser.BrowserEventHandler.IsVisible(), favourites = browser.FavoriteFolders.IsShowing();
        // the user holds Shift (Mono's keyboard state) and types in the document's view
        var keyboard = System.Type.GetType("System.Windows.Forms.XplatUIX11, System.Windows.Forms").GetField("Keyboard", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null);
        var keys = (byte[])keyboard.GetType().GetField("key_state_table", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(keyboard);
        keys[(int)System.Windows.Forms.Keys.ShiftKey] |= 0x80;
        System.Action<char> press = c => typeof(System.Windows.Forms.Control).GetMethod("OnKeyPress", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
            .Invoke(doc.DefaultWindow.ClientWindow, new object[] { new System.Windows.Forms.KeyPressEventArgs(c) });
        try
        {
            press('B');
            Assert.Equal(!shown, browser.BrowserEventHandler.IsVisible());
            press('B');
            Assert.Equal(shown, browser.BrowserEventHandler.IsVisible());
            press('F');
            Assert.Equal(!favourites, browser.FavoriteFolders.IsShowing());
            press('F');
            Assert.Equal(favourites, browser.FavoriteFolders.IsShowing());
            // a key nothing takes passes by
            press('Q');
            Assert.Equal(shown, browser.BrowserEventHandler.IsVisible());
        }
        finally
        {
            keys[(int)System.Windows.Forms.Keys.ShiftKey] &= 0x7f;
        }
    }
}
