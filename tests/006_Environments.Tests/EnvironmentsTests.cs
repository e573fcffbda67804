using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Display.Common;
using Autodesk.Catalyst.Components.Display.Scene;
using Autodesk.Catalyst.Components.Environments;
using Autodesk.Catalyst.Components.Framework.Objects;
using Xunit;
using Environment = Autodesk.Catalyst.Components.Environments.Environment;

// One class: the library is read once, when the host activates the plug-in.
public class EnvironmentsTests
{
    static readonly string Library;

    // A library of two environments in the global settings folder (the setting CATALYST_GLOBAL_SETTINGS).
    static EnvironmentsTests()
    {
        string root = Path.Combine(Path.GetTempPath(), "environments-" + Guid.NewGuid().ToString("N"));
        Library = Path.Combine(root, "Environments");
        Directory.CreateDirectory(Path.Combine(Library, "Studio"));
        Directory.CreateDirectory(Path.Combine(Library, "Plain"));
        File.WriteAllText(Path.Combine(Library, "Environments.xml"),
            "<Environments><Environment Id=\"Studio\"/><Environment Id=\"Plain\"/></Environments>");
        File.WriteAllText(Path.Combine(Library, "Studio", "Studio.xml"),
            "<Studio version=\"2.0\">" +
            "<OriginOffset X=\"1\" Y=\"2\" Z=\"3\"/>" +
            "<Features><Feature Shape=\"ground.obj\" Texture=\"ground.png\" IsSurrounding=\"1\"/><Feature Shape=\"missing.obj\" Texture=\"x.png\" IsSurrounding=\"0\"/></Features>" +
            "<Lighting AmbientGain=\"0.9\" AmbientLightColor=\"0.5 0.5 0.5\" AmbientLightGain=\"4\">" +
            "<Light Color=\"1 0 0\" Gain=\"0.8\" Direction=\"0 0 -1\" Space=\"View\"/><Light/></Lighting>" +
            "<Scaling AutoScale=\"1\" AutoScaleFactor=\"5\"/>" +
            "<Grid ARGB=\"1 0 0.5 1\"/>" +
            "<Background RGB=\"0 0 1\"/>" +
            "<DisplayName><Name Language=\"1036\">Atelier</Name><Name Language=\"1033\">Studio light</Name></DisplayName>" +
            "<SketchEntityColor ARGB=\"1 1 0 0\"/><SketchConstraintColor ARGB=\"1 0 1 0\"/>" +
            "</Studio>");
        File.WriteAllText(Path.Combine(Library, "Studio", "ground.obj"), "# ground\nv -10 -10 0\nv 10 -10 0\nv 10 10 -1\nf 1 2 3\n");
        File.WriteAllText(Path.Combine(Library, "Plain", "Plain.xml"),
            "<Plain version=\"1.0\"><OriginOffset X=\"0\" Y=\"0\" Z=\"0\"/><Features/><Lighting/><Scaling/></Plain>");

        System.Environment.SetEnvironmentVariable("CATALYST_GLOBAL_SETTINGS", root);
        Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US");
        var output = new StringWriter();
        TextWriter console = Console.Out;
        Console.SetOut(output);
        try
        {
            Assert.Equal(0, PlugInHost.Program.Main(new[] { typeof(Scene).Assembly.Location, typeof(Environments).Assembly.Location }));
        }
        finally { Console.SetOut(console); }
        Assert.Contains("activated Environments", output.ToString());
    }

    [Fact]
    public void Library_ReadOnActivation_GivesEachEnvironmentWithItsSections()
    {
        Environments library = Environments.Instance;
        Assert.Equal(2, library.Count);
        var studio = (Environment)library.GetById("Studio");
        Assert.Same(studio, library.GetByIndex(0));
        Assert.Null(library.GetById("studio"));

        Assert.Equal("Studio light", studio.DisplayName);
        Assert.Equal(new[] { 1f, 2f, 3f }, new[] { studio.Offset.x, studio.Offset.y, studio.Offset.z });
        Assert.Equal(0.9f, studio.AmbientGain);
        Assert.True(studio.AutoScale);
        Assert.Equal(new object[] { 5f, 2 }, new object[] { studio.AutoScaleFactor, studio.FitType });
        Assert.Equal(Color.FromArgb(255, 0, 128, 255), studio.GridColor);
        Assert.Equal(Color.FromArgb(255, 0, 0, 255).ToArgb(), ((Bitmap)studio.BackgroundImage).GetPixel(0, 0).ToArgb());
        Assert.Equal(Color.FromArgb(255, 255, 0, 0), studio.SketchEntityColor);
        Assert.Equal(Path.Combine(Library, "Studio", "Thumbnail.png"), studio.ThumbnailLink);

        // features: two, one of which has its shape; the world box is that shape's
        Assert.Equal(2, studio.FeatureCount);
        Point3f min = new Point3f(), max = new Point3f();
        studio.GetWorldBBox(ref min, ref max);
        Assert.Equal(new[] { -10f, -10f, -1f, 10f, 10f, 0f }, new[] { min.x, min.y, min.z, max.x, max.y, max.z });

        // lighting: the ambient colour times the gain (saturated), one red view-space light and one default
        var lighting = (Lighting)studio.AuxLighting;
        Assert.Equal(Color.FromArgb(255, 255, 255, 255), lighting.AmbientLight);
        LightInstance[] lights = lighting.GlobalLights.ToArray();
        Assert.Equal(new object[] { 2, Color.FromArgb(255, 255, 0, 0), 0.8f, true, -1.0 },
            new object[] { lights.Length, lights[0].Light.Color, lights[0].Light.Intensity, lights[0].ViewSpace, lights[0].Direction.z });
        Assert.Equal(new object[] { Color.White, 0.5f, false, -1.0 },
            new object[] { lights[1].Light.Color, lights[1].Light.Intensity, lights[1].ViewSpace, lights[1].Direction.x });

        // an old (1.0) file without the later sections keeps the defaults
        var plain = (Environment)library.GetById("Plain");
        Assert.Equal("Plain", plain.DisplayName);
        Assert.Equal(Color.FromArgb(128, 220, 220, 220), plain.GridColor);
    }

    [Fact]
    public void UserInfo_ChangedAmbientGain_IsAppliedAgain()
    {
        var studio = (Environment)Environments.Instance.GetById("Studio");
        Application.ApplicationInstance.EnvironmentSettings.GetInfo("Studio").mAmbientLightGain = 0.5f;
        studio.UpdateUsingUserInfo();
        Assert.Equal(Color.FromArgb(255, 64, 64, 64), ((Lighting)studio.AuxLighting).AmbientLight);
    }
}
