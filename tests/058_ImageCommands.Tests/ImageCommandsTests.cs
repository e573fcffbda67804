using System.IO;
using System.Linq;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Interfaces.Framework;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.UI.ImageCommands;
using Xunit;
using Application = Autodesk.Catalyst.Components.Framework.Objects.Application;

// The plug-in registers its eight image commands; "new canvas" places an empty (white) image, hidden
// until it is placed, in the active component, then opens the Image option page, whose OK button is
// switched off through 081's Enabled setter: WPF's CommandManager, which Mono lacks.
public class ImageCommandsTests
{
    [Fact]
    public void NewCanvas_PlacesHiddenEmptyImage_StopsAtOptionPageWpf()
    {
        var app = new Application();
        var window = new ModelWindow();
        var doc = new FreewayDocument { DefaultWindow = window };
        window.ModelDocument = doc;
        var definition = new ComponentDefinition(doc);
        doc.ActiveModelSheet = new ModelSheet3D { Model = new Model { ComponentDefinition = definition } };
        app.ActiveDocument = doc;

        IPlugIn plugIn = new ImageCommandsPlugIn();
        plugIn.OnActivate(app);
        plugIn.OnCreateCommands();
        plugIn.OnCreateUI();
        Assert.Equal(8, app.CommandManager.Commands.Count);

        var stop = Assert.Throws<FileNotFoundException>(() => app.CommandManager.Commands["CommandNewCanvas"].Execute());
        Assert.Contains("PresentationCore", stop.Message);

        var image = definition.Images.Single();
        Assert.False(image.Visible);
        Assert.Equal(System.Drawing.Color.White.ToArgb(), image.Resource.Image.GetPixel(0, 0).ToArgb());
    }
}
