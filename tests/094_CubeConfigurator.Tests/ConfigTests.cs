using System;
using System.IO;
using Cube.Configurator;
using Xunit;

// One class: HarnessConfig, Config and ResourceFetcher keep process-wide state.
public class ConfigTests : IDisposable
{
    readonly string tmp = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

    public ConfigTests()
    {
        // cube.config in the current directory, the harness XML file under a temp %APPDATA% (XDG_CONFIG_HOME on Mono)
        Directory.CreateDirectory(Path.Combine("Resource", "en", "US"));
        File.WriteAllText("cube.config", "<configuration><appSettings><add key='ResourceFetcher' value='XML'/>" +
            "<add key='ProductLanguage' value='en'/><add key='ProductCountry' value='US'/></appSettings></configuration>");
        File.WriteAllText(Path.Combine("Resource", "en", "US", "res.xml"), "<Resources><resource key='Ok' value='Okay'/></Resources>");
        Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", tmp);
    }

    public void Dispose()
    {
        File.Delete("cube.config");
        Directory.Delete("Resource", true);
        if (Directory.Exists(tmp)) Directory.Delete(tmp, true);
    }

    [Fact]
    public void SettingsAreSavedAndReadBack()
    {
        Config.Setting("Run", "Count", 1).Value = 5;
        Config.Setting("Run", "Name", "x").Value = "";
        Config.SaveConfig();
        Assert.True(File.Exists(Path.Combine(tmp, "Autodesk", "EPT", "harness.config")));

        IConfig read = Config.Load();
        Assert.Equal(5, read.GetSetting("Run", "Count", 1).Value);
        // an empty saved value falls back to the default
        Assert.Equal("x", read.GetSetting("Run", "Name", "x").Value);
    }

    [Fact]
    public void Reset_KeepsASettingFirstAskedForAfterInitEdits()
    {
        Config.InitEdits();
        ConfigValue<int> late = Config.Setting("Edit", "Late", 3);
        late.Value = 4;
        Config.Reset();
        Assert.Equal(4, late.Value);
    }

    [Fact]
    public void AppConfigAndXmlResourcesAreRead()
    {
        Assert.Equal("en", HarnessConfig.GetAppConfig("ProductLanguage"));
        Assert.Equal("d", HarnessConfig.GetAppConfig("Missing", "d"));
        Assert.IsType<XmlResourceFetcher>(ResourceFetcher.MyResourceFetcher);
        Assert.Equal("Okay", ResourceFetcher.GetResource("Ok", "-"));
        Assert.Equal("-", ResourceFetcher.GetResource("None", "-"));
    }

    [Fact]
    public void LookupsWithoutAConfiguredFetcherAnswerTheirDefaults()
    {
        // a fresh domain reads the ResourceFetcher setting anew, here with no cube.config
        File.Delete("cube.config");
        AppDomain domain = AppDomain.CreateDomain("no-config", null, AppDomain.CurrentDomain.SetupInformation);
        try
        {
            domain.DoCallBack(LookUpDefaults);
            Assert.Equal("-|d|||a,b", domain.GetData("found"));
        }
        finally { AppDomain.Unload(domain); }
    }

    static void LookUpDefaults()
    {
        AppDomain.CurrentDomain.SetData("found", ResourceFetcher.GetResource("Ok", "-") + "|" + ResourceFetcher.GetResource("c", "Ok", "d") + "|" +
            ResourceFetcher.GetDescription("c", "s") + "|" + ResourceFetcher.GetCategoryDescription("c") + "|" + string.Join(",", ResourceFetcher.GetListItems("c", "k", "a", "b")));
    }
}
