using System.IO;
using System.Linq;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.UI.ImageCommands;
using Xunit;
using Application = Autodesk.Catalyst.Components.Framework.Objects.Application;

// The modeller's start, behind its time-out check (../ModellerStart.cs), runs the plug-in, which registers its
// eight image commands; on the start's new document "new canvas" places an empty (white) image, hidden until it is placed, in the active
// component, then opens the Image option page, whose OK button is switched off through 081's Enabled setter:
// WPF's CommandManager, which Mono lacks. The image is a canvas of the component, and Edit Canvas with it selected
// opens the same page.
public class ImageCommandsTests
{
    [Fact]
    public void NewCanvas_PlacesHiddenEmptyImage_StopsAtOptionPageWpf()
    {
        Application app = ModellerStart.Run(typeof(ImageCommandsPlugIn).Assembly.Location);
        var doc = (FreewayDocument)app.Documents.Add(Autodesk.Catalyst.Freeway.PlugIns.PlugIn.Globals.RegisteredTypes.FreewayDocument);
        Assert.Equal(8, app.CommandManager.Commands.Values.Count(c => c.GetType().Assembly == typeof(ImageCommandsPlugIn).Assembly));

        var stop = Assert.Throws<FileNotFoundException>(() => app.CommandManager.Commands["CommandNewCanvas"].Execute());
        Assert.Contains("PresentationCore", stop.Message);

        var image = Assert.IsType<FreewayCanvas>(doc.Sheet3D.Model.ComponentDefinition.Images.Single());
        Assert.False(image.Visible);
        Assert.Equal(System.Drawing.Color.White.ToArgb(), image.Resource.Image.GetPixel(0, 0).ToArgb());
        // a canvas of the component
        Assert.Same(image, ((FreewayComponent)doc.RootComponent).Images.ImageList.Single());
    }

    [Fact]
    public void EditCanvas_TheSelectedCanvas_StopsAtOptionPageWpf()
    {
        Application app = ModellerStart.Run(typeof(ImageCommandsPlugIn).Assembly.Location);
        var doc = (FreewayDocument)app.Documents.Add(Autodesk.Catalyst.Freeway.PlugIns.PlugIn.Globals.RegisteredTypes.FreewayDocument);
        Assert.Throws<FileNotFoundException>(() => app.CommandManager.Commands["CommandNewCanvas"].Execute());
        var canvas = ((FreewayComponent)doc.RootComponent).Images.ImageList.Single();
        doc.SelectionSet.Add(new Autodesk.Catalyst.Components.Core.Utility.PathedObject(canvas));

        var stop = Assert.Throws<FileNotFoundException>(() => app.CommandManager.Commands["CommandEditCanvas"].Execute());
        Assert.Contains("PresentationCore", stop.Message);
    }

    // New Canvas placing in D; C made active, 106's Add Constraint running there: one Esc in C's view ends C's command,
    // D's canvas is still being placed
    [Fact]
    public void Escape_InAnotherDocument_LeavesTheCanvasBeingPlaced()
    {
        Application app = ModellerStart.Run(typeof(ImageCommandsPlugIn).Assembly.Location);
        var c = app.Documents.Add(Autodesk.Catalyst.Freeway.PlugIns.PlugIn.Globals.RegisteredTypes.FreewayDocument);
        app.Documents.Add(Autodesk.Catalyst.Freeway.PlugIns.PlugIn.Globals.RegisteredTypes.FreewayDocument);
        var newCanvas = app.CommandManager.Commands["CommandNewCanvas"];
        Assert.Throws<FileNotFoundException>(() => newCanvas.Execute());
        var placing = (FreewayNewCanvasCommandInteractor)typeof(Autodesk.Catalyst.UI.Common.Commands.Image.CommandNewCanvas)
            .GetField("mInteractor", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(newCanvas);
        c.Activate();
        app.CommandManager.Commands["AssyAddConstraintCommand"].Execute();
        Assert.Equal(1, c.Interactors.Count);

        foreach (string handler in new[] { "OnKeyDown", "OnKeyUp" })
            typeof(System.Windows.Forms.Control).GetMethod(handler, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(c.DefaultWindow.ClientWindow, new object[] { new System.Windows.Forms.KeyEventArgs(System.Windows.Forms.Keys.Escape) });
        Assert.Equal(0, c.Interactors.Count);
        Assert.Equal(Autodesk.Catalyst.UI.Common.Commands.Image.CommandPlaceCanvasInteractor.CommandState.Place, placing.State);
    }
}
