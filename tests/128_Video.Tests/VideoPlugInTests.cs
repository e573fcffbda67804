using System;
using System.IO;
using Xunit;

public class VideoPlugInTests
{
    [Fact]
    public void PlugIn_ActivatedByHost()
    {
        string dll = typeof(Autodesk.Catalyst.Components.Video.Objects.Encoder).Assembly.Location;
        var output = new StringWriter();
        TextWriter console = Console.Out;
        Console.SetOut(output);
        try { Assert.Equal(0, PlugInHost.Program.Main(new[] { dll })); }
        finally { Console.SetOut(console); }
        Assert.Contains("activated Autodesk.Catalyst.Components.Video (Autodesk.Catalyst.Components.Video.PlugIn.PlugIn, flags None)", output.ToString());
    }
}
