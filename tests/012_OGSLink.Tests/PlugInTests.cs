using System;
using System.IO;
using System.Linq;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Interfaces.Core;
using Autodesk.Catalyst.Components.Interfaces.Display;
using Autodesk.Catalyst.Components.Interfaces.Framework;
using Autodesk.Catalyst.Components.OGSLink.PlugIn;
using Xunit;

public class PlugInTests
{
    class Window : IWindow { }

    [Fact]
    public void PlugIn_ActivatedByHost_HandsOverTheRendererFactoryTheDisplayUses()
    {
        var output = new StringWriter();
        TextWriter console = Console.Out;
        Console.SetOut(output);
        try
        {
            Assert.Equal(0, PlugInHost.Program.Main(new[] {
                typeof(Autodesk.Catalyst.Components.Display.PlugIn.Factory).Assembly.Location,
                typeof(TypeFactory).Assembly.Location }));
        }
        finally { Console.SetOut(console); }

        Assert.Contains("activated Autodesk.Catalyst.Components.OGSLink (Autodesk.Catalyst.Components.OGSLink.PlugIn.PlugIn", output.ToString());
        IPlugIn ogsLink = Singletons.Application.PlugIns.Single(p => p.UniqueIdentifier == "Autodesk.Catalyst.Components.OGSLink");
        Assert.Same(TypeFactory.Instance, ogsLink.RegisteredTypeFactories.Cast<object>().Single());

        // The display plug-in forwards renderer creation to the last renderer factory it finds: this one.
        var window = new Window();
        var renderer = Assert.IsType<HostRenderer>(Singletons.RendererFactory.CreateRenderer(1, window));
        Assert.Same(window, renderer.Window);
    }
}
