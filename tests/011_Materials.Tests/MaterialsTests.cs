using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using Autodesk.Catalyst.Components.Display.Scene;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Interfaces.Core;
using Autodesk.Catalyst.Components.Materials.Objects;
using Xunit;

// One class: the library is read once, when the host activates the plug-in. The library builds its
// paths with backslashes (MONO_IOMAP=all, as CI sets it).
public class MaterialsTests
{
    static readonly string DesignData;

    // "Design Data" in the global settings folder (the setting CATALYST_GLOBAL_SETTINGS): the colour
    // library, one material in a file of its own, the companion tool's materials and the protein mapping.
    static MaterialsTests()
    {
        string root = Path.Combine(Path.GetTempPath(), "materials-" + Guid.NewGuid().ToString("N"));
        DesignData = Path.Combine(root, "Design Data");
        Directory.CreateDirectory(DesignData);
        File.WriteAllText(Path.Combine(DesignData, "C4AColors.xml"),
            "<Colors Version=\"14\">" +
            "<Style InternalName=\"1:Steel\" EditFlag=\"0\" Ambient=\"0.2 0.2 0.2 1\" Diffuse=\"0.5 0.5 0.5 1\" Specular=\"1 1 1 1\" Emissive=\"0 0 0 1\" Shininess=\"0.6\" TexturePath=\"1\" TextureFile=\"steel.png\">" +
            "<Name Language=\"1036\">Acier</Name><Name Language=\"1033\" Description=\"Plain steel\" Category=\"Metal\">Steel</Name></Style>" +
            "<Style InternalName=\"1:Copper\" Diffuse=\"1 0.5 0 1\" TexturePath=\"0\" TextureFile=\"old.png\"><Name Language=\"1033\" Category=\"Metal\">Copper (old)</Name></Style>" +
            "<Style InternalName=\"1:Glass\" Diffuse=\"0.8 0.9 1 0.5\" TexturePath=\"0\" TextureFile=\"\"><Name Language=\"1033\" Category=\"Glass\">Glass</Name></Style>" +
            "</Colors>");
        File.WriteAllText(Path.Combine(DesignData, "Copper.xml"),
            "<Colors><Style InternalName=\"1:Copper\" EditFlag=\"0\" Diffuse=\"1 0.5 0.25 1\" TexturePath=\"0\" TextureFile=\"copper.png\"><Name Language=\"1033\" Category=\"Metal\">Copper</Name></Style></Colors>");
        File.WriteAllText(Path.Combine(DesignData, "ProteinMapping.xml"),
            "<Colors Version=\"14\"><Style ColorStyleId=\"1:Steel\" ProteinMaterialId=\"Prot_Steel \"/><Style ColorStyleId=\"1:Glass\"/></Colors>");
        string physical = "Density=\"7.85\" YoungsModulus=\"220\" PoissonsRatio=\"0.275\" YieldStrength=\"207\" UltimateTensileStrength=\"345\" " +
            "ThermalConductivity=\"56\" LinearExpansion=\"1.2e-5\" SpecificHeat=\"460\" WeldmentMaterial=\"0\"";
        File.WriteAllText(Path.Combine(DesignData, "InventorMaterials.xml"),
            "<Materials Version=\"5\">" +
            "<Style InternalName=\"Steel, Mild\" EditFlag=\"1\" " + physical + "><SubStyle>Steel</SubStyle><Name Language=\"1033\">Steel, Mild</Name></Style>" +
            "<Style InternalName=\"Steel, Mild 2\" EditFlag=\"1\" " + physical + "><Name Language=\"1033\">Steel, Mild 2</Name><SubStyle>Steel</SubStyle></Style>" +
            "<Style InternalName=\"Default\" EditFlag=\"0\" " + physical + "><SubStyle>Unassigned</SubStyle><Name Language=\"1033\">Default</Name></Style>" +
            "<FusionRevision><Duplication Source=\"Steel, Mild\"><Duplicate>Steel, Mild 2</Duplicate><Duplicate/></Duplication>" +
            "<Rename Source=\"Steel, Mild\"><Name Language=\"1033\" NewName=\"Mild steel\"/></Rename></FusionRevision>" +
            "</Materials>");

        Environment.SetEnvironmentVariable("CATALYST_GLOBAL_SETTINGS", root);
        Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US");
        var output = new StringWriter();
        TextWriter console = Console.Out;
        Console.SetOut(output);
        try
        {
            Assert.Equal(0, PlugInHost.Program.Main(new[] { typeof(Scene).Assembly.Location, typeof(MaterialLibrary).Assembly.Location }));
        }
        finally { Console.SetOut(console); }
        Assert.Contains("activated Autodesk.Catalyst.Components.Materials", output.ToString());
    }

    [Fact]
    public void Library_ReadOnActivation_LooksUpMaterials()
    {
        MaterialLibrary library = MaterialLibrary.Instance;
        Assert.Equal(3, library.MaterialDefinitions.Count());

        MaterialDefinition steel = library.GetItem("1:Steel", false);
        Assert.Equal("Steel", steel.DisplayName);
        Assert.Equal(new object[] { "Plain steel", "Metal" }, new object[] { steel.Description, steel.Category });
        Assert.Equal(Color.FromArgb(255, 127, 127, 127), steel.DiffuseColor);
        Assert.Equal(0.6f, steel.Shinness);
        Assert.Equal(StyleLocation.kGlobalStyle, steel.Location);   // the file's EditFlag 0 is not kept for the main file
        Assert.EndsWith("\\Design Data\\surfaces\\steel.png", steel.TextureImage);   // not under Texture Image
        // the opacity is the diffuse alpha
        Assert.Equal(127f / 255f, library.MaterialDefinitions.FindByDisplayName("Glass").Opacity);

        // a material in a file of its own replaces the main file's one of the same name, and keeps its location
        MaterialDefinition copper = library.GetItem("1:Copper", true);
        Assert.Equal("Copper", copper.DisplayName);
        Assert.Equal(StyleLocation.kLocalStyle, copper.Location);
        Assert.NotSame(copper, library.GetItem("1:Copper", false));
        Assert.Null(library.GetItem("1:Brass", false));

        var metals = new System.Collections.Generic.List<MaterialDefinition>();
        Assert.Equal(2, library.GetMaterials("Metal", ref metals, false));
    }

    [Fact]
    public void CompanionToolMaterials_GiveTheirPhysicalPropertiesAndProteinIds()
    {
        MaterialLibrary library = MaterialLibrary.Instance;
        MaterialDictionary dictionary = library.InventorMaterialDictionary;
        Assert.Equal("Steel", library.FindInInvMatDictionary("Steel, Mild"));

        PhysicalProperty mild = dictionary.PhysicalPropDictionary["Steel, Mild"];
        Assert.Equal("1:Steel", mild.DefaultMaterialInternalName);
        Assert.Equal(new[] { 7.85, 220, 0.275, 1.2e-5 }, new[] { mild.Density, mild.YoungsModulus, mild.PoissonRatio, mild.LinearExpansion });
        Assert.Equal("Prot_Steel", mild.ProteinName);
        Assert.Equal("Mild steel", dictionary.GetPhysicalPropertyUIName(mild));
        // the unassigned substyle keeps the default internal name (resource text)
        Assert.Equal("<Unassigned Material>", dictionary.PhysicalPropDictionary["Default"].DefaultMaterialInternalName);

        // the duplicate is left out of the unique properties and maps back to its source
        Assert.Equal(new[] { "Default", "Steel, Mild" }, dictionary.GetUniquePhysicalProperties().Keys.OrderBy(k => k));
        Assert.Equal("Steel, Mild", dictionary.GetPhysicalPropertyInternalName(dictionary.PhysicalPropDictionary["Steel, Mild 2"]));

        // names from the companion tool are retried with the "1:" prefix; a mapping without its protein id is skipped
        Assert.Equal("Prot_Steel", library.FindProteinIdFromInventorName("Steel"));
        Assert.Equal(string.Empty, library.FindProteinIdFromInventorName("Glass"));
    }

    [Fact]
    public void Definition_GivesTheDocumentMaterial_OnceAndThenFindsIt()
    {
        var document = new Document(null);
        MaterialDefinition copper = MaterialLibrary.Instance.GetItem("1:Copper", false);

        Material material = copper.GetMaterialForDocument(document);
        Assert.Equal(new object[] { "1:Copper", "Copper", Color.FromArgb(255, 255, 127, 63) },
            new object[] { material.InternalName, material.DisplayName, material.DiffuseColor });
        Assert.Equal("copper.png", material.DiffuseTexture.Filename);
        Assert.Same(material, copper.GetMaterialForDocument(document));
        Assert.Same(material, copper.GetMaterialForDocumentByDispName(document));
        Assert.Equal(1, document.Materials.Count);
    }

    [Fact]
    public void Items_AreAddedOnce_UpdatedInPlaceWhenChanged_AndDeleted()
    {
        MaterialLibrary library = MaterialLibrary.Instance;
        var brass = new MaterialDefinition(library.GetItem("1:Steel", false), false);
        Assert.Throws<Exception>(() => library.AddItem("", brass));   // no internal name

        brass = new MaterialDefinition("1:Brass", StyleLocation.kLocalStyle) { DisplayName = "Brass" };
        Assert.True(library.AddItem("1:Brass", brass));
        Assert.False(library.AddItem("1:Brass", new MaterialDefinition("1:Brass", StyleLocation.kLocalStyle)));

        var change = new MaterialDefinition(brass, true);
        Assert.False(library.UpdateMaterialItem("1:Brass", change));   // nothing changed
        change.DiffuseColor = Color.Gold;
        Assert.True(library.UpdateMaterialItem("1:Brass", change));
        Assert.Equal(Color.Gold, brass.DiffuseColor);

        Assert.Same(brass, library.DeleteItem("1:Brass", false));
        Assert.Null(library.GetItem("1:Brass", false));
    }

    [Fact]
    public void Material_WithoutABumpMap_IsAssignedToAFace()
    {
        var document = new Document(null);
        string texture = Path.Combine(Path.GetDirectoryName(DesignData), "plain.png");
        using (var image = new Bitmap(4, 4)) image.Save(texture);
        var copper = new MaterialDefinition(MaterialLibrary.Instance.GetItem("1:Copper", false), true) { TextureImage = texture };
        var face = new Autodesk.Catalyst.Components.Body.Objects.Mesh(new Autodesk.Catalyst.Components.Body.Objects.Payload(
            new Autodesk.Catalyst.Components.Body.Objects.Body(new Autodesk.Catalyst.Components.Body.Objects.Bodies(document))));
        face.Material = copper.GetMaterialForDocument(document);
        Assert.True(copper.AssignToFace(face));
        Assert.Null(face.Material.BumpTexture);
    }

    [Fact]
    public void PhysicalValue_MissingFromTheStyle_ReadsAsZero()
    {
        var style = new System.Xml.XmlDocument();
        style.LoadXml("<Style Density=\"7.85\"/>");
        Type utility = typeof(MaterialLibrary).Assembly.GetType("Autodesk.Catalyst.Components.Materials.Utility.MaterialUtility", true);
        Func<string, double> lookUp = name => (double)utility.GetMethod(name).Invoke(null, new object[] { style.DocumentElement });
        Assert.Equal(7.85, lookUp("LookUpDensityValue"));
        Assert.Equal(0.0, lookUp("LookUpThermalConductivityValue"));
    }

    [Fact]
    public void File_OfAnotherVersion_IsRefused()
    {
        string file = Path.Combine(Path.GetDirectoryName(DesignData), "Old.xml");
        File.WriteAllText(file, "<Materials Version=\"4\"/>");
        var e = Assert.Throws<Exception>(() => MaterialLibrary.Instance.ReadInventorMaterials(file));
        Assert.Contains("Invalid Material file", e.Message);
    }

    [Fact]
    public void Thumbnail_RendersThePreviewBallWithTheHostsPlainRenderer()
    {
        // no thumbnail yet, so the preview ball is rendered by the host's renderer (a plain display
        // renderer: it draws nothing)
        MaterialDefinition steel = MaterialLibrary.Instance.GetItem("1:Steel", false);
        Assert.True(steel.ThumbnailNeedsUpdating());
        Assert.EndsWith("\\Design Data\\Steel.png", steel.ThumbnailFullPath());
        Assert.NotNull(steel.Thumbnail);
    }
}
