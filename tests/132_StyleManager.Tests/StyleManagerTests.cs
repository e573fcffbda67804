using System;
using System.IO;
using System.Linq;
using Autodesk.JalbeMex.StyleManager;
using Xunit;

public class StyleManagerTests : IDisposable
{
    // A host install: template styles, the default design data (styles of the one project) and a project.
    private readonly string _host = Path.Combine(Path.GetTempPath(), "slm132-" + Guid.NewGuid().ToString("N"));

    private static string Dimension(params string[] styles)
    {
        return "<Dimension Version=\"3\">\n" + string.Concat(styles.Select(s => "<Style><Name Language=\"1033\">" + s + "</Name></Style>")) + "\n</Dimension>\n";
    }

    public StyleManagerTests()
    {
        Directory.CreateDirectory(Path.Combine(_host, "Projects"));
        File.WriteAllText(Path.Combine(_host, "Projects", "Shop.ipj"), "");
        foreach (string folder in new[] { "Style Templates", "Design Data" })
        {
            Directory.CreateDirectory(Path.Combine(_host, folder));
            File.WriteAllText(Path.Combine(_host, folder, "Dimension.xml"), Dimension("Default"));
        }
        Environment.SetEnvironmentVariable("HOST_MODELLER_INSTALL_PATH", _host);
    }

    public void Dispose()
    {
        Directory.Delete(_host, true);
    }

    [Fact]
    public void UserLibraryIsListedBesideTheProjectLibraryWithItsStyles()
    {
        string userLibrary = Path.Combine(_host, "user");
        Directory.CreateDirectory(userLibrary);
        File.WriteAllText(Path.Combine(userLibrary, "Dimension.xml"), Dimension("Default", "Custom"));

        StyleLibraryNameMapItem item = StyleManager.AddNamedUserStyleLibrary(ref userLibrary);

        Assert.Equal(new[] { "Shop", "User Library" }, StyleManager.StyleLibraryNameMap.Cast<StyleLibraryNameMapItem>().Select(i => i.Name));
        string path = item.StyleLibraryPath;
        StyleLibrary library = StyleManager.GetStyleLibrary(ref path);
        Assert.Equal(StyleLibrary.VersionStatusEnum.StyleLibraryFileVersionCurrent, library.VersionStatus);
        string dimension = "Dimension";
        Assert.Equal(new[] { "Default", "Custom" }, library.GetStyleCollection(ref dimension).Styles.Cast<Style>().Select(s => s.ToString()));
    }

    [Fact]
    public void TheTemplateFolderAddedAsUserLibrary_LeavesOpenPickersAlone()
    {
        string template = Path.Combine(_host, "Style Templates");
        using (StyleLibraryComboBox picker = new StyleLibraryComboBox())
        {
            int count = picker.Items.Count;
            Assert.Null(StyleManager.AddNamedUserStyleLibrary(ref template));
            Assert.Equal(count, picker.Items.Count);
        }
    }

    [Fact]
    public void CopyDirectory_ReportsASubfolderItCouldNotCopy()
    {
        string source = Path.Combine(_host, "Design Data"), target = Path.Combine(_host, "copy");
        Directory.CreateDirectory(Path.Combine(source, "sub"));
        File.WriteAllText(Path.Combine(source, "sub", "a.xml"), "");
        Directory.CreateDirectory(target);
        File.WriteAllText(Path.Combine(target, "sub"), ""); // a file where the subfolder goes
        bool recursive = true;
        Assert.False(Utilities.CopyDirectory(ref source, ref target, ref recursive));
    }
}
