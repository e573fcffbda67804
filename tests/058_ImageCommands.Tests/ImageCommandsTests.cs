using System.IO;
using System.Linq;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.UI.ImageCommands;
using Xunit;
using Application = Autodesk.Catalyst.Components.Framework.Objects.Application;

// The modeller's start, behind its time-out check (../ModellerStart.cs), runs the plug-in, which registers its
// eight image commands; "new canvas" places an empty (white) image, hidden until it is placed, in the active
// component, then opens the Image option page, whose OK button is switched off through 081's Enabled setter:
// WPF's CommandManager, which Mono lacks.
public class ImageCommandsTests
{
    [Fact]
    public void NewCanvas_PlacesHiddenEmptyImage_StopsAtOptionPageWpf()
    {
        Application app = ModellerStart.Run(typeof(ImageCommandsPlugIn).Assembly.Location);
        var window = new ModelWindow();
        var doc = new FreewayDocument { DefaultWindow = window };
        window.ModelDocument = doc;
        var definition = new ComponentDefinition(doc);
        doc.ActiveModelSheet = new ModelSheet3D { Model = new Model { ComponentDefinition = definition } };
        app.ActiveDocument = doc;
        Assert.Equal(8, app.CommandManager.Commands.Values.Count(c => c.GetType().Assembly == typeof(ImageCommandsPlugIn).Assembly));

        var stop = Assert.Throws<FileNotFoundException>(() => app.CommandManager.Commands["CommandNewCanvas"].Execute());
        Assert.Contains("PresentationCore", stop.Message);

        var image = definition.Images.Single();
        Assert.False(image.Visible);
        Assert.Equal(System.Drawing.Color.White.ToArgb(), image.Resource.Image.GetPixel(0, 0).ToArgb());
    }
}
