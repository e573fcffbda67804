using System.Globalization;
using System.Threading;
using PriveRo.Syvotro.Common.Localization;
using Xunit;

public class LocalizationManagerTests
{
    [Fact]
    public void StringsComeFromTheCallersLocStringsInTheChosenCulture()
    {
        // test data: LocStrings.resx (neutral) and LocStrings.de.resx (satellite de/*.resources.dll)
        LocalizationManager loc = LocalizationManager.Instance;
        CultureInfo old = Thread.CurrentThread.CurrentCulture, oldUi = Thread.CurrentThread.CurrentUICulture;
        try
        {
            Assert.Equal("Directory is empty", loc.GetResourceString("DirectoryEmpty"));
            loc.Culture = new CultureInfo("de-DE");
            Assert.Equal("de-DE", Thread.CurrentThread.CurrentUICulture.Name);
            Assert.Equal("Verzeichnis ist leer", loc.GetResourceString("DirectoryEmpty"));
            Assert.Equal("Verzeichnis ist leer", loc.GetResourceString(typeof(LocalizationManagerTests), "DirectoryEmpty"));
        }
        finally
        {
            loc.Culture = new CultureInfo("en-US");
            Thread.CurrentThread.CurrentCulture = old;
            Thread.CurrentThread.CurrentUICulture = oldUi;
        }
    }

    [Fact]
    public void UnknownKeyGivesTheMissMessage()
    {
        LocalizationManager loc = LocalizationManager.Instance;
        Assert.Null(loc.TryToGetResourceString("NoSuchKey"));
        Assert.Equal("Resource NoSuchKey not found", loc.GetResourceString("NoSuchKey"));
        Assert.Equal("Resource NoSuchKey not found", loc.GetResourceString(typeof(LocalizationManager), "NoSuchKey"));
    }
}
