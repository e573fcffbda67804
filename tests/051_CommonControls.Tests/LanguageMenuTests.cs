using System;
using System.IO;
using System.Linq;
using Autodesk.Catalyst.Components.Controls.Objects;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Freeway.UI.Controls.Common.Plugin;
using Xunit;
using ModellerApplication = Autodesk.Catalyst.Freeway.Components.Application.Objects.Application;

// The language menu is rebuilt in the modeller's application context, which its application menu makes
// (100); the modeller's start stops at its time-out date, so the test begins behind it (../ModellerStart.cs):
// the framework runs the application with the application commands (048) and this part's plug-in.
public class LanguageMenuTests
{
    [Fact]
    public void ResetLocale_RebuildsTheLanguageMenuWithTheSetLocaleEntries()
    {
        ModellerApplication application = ModellerStart.Run();

        // the reset entry of the language menu, as 100's help menu makes it: its Tag is the language menu
        ControlDefinitions definitions = application.ApplicationContext.ControlDefinitions;
        RibbonControlMenuItem languages = definitions.CreateRibbonControlMenuItem("ID_LanguageSelection");
        RibbonControlMenuItem reset = definitions.CreateRibbonControlMenuItem("ID_LanguageSelection_Reset");
        reset.Tag = languages;
        languages.Items.Add(reset);
        application.CommandManager.Commands["CommandResetLocale"].Execute(reset);

        // one entry per shipped language (here en-US), run by the set-locale command, then a separator and the reset entry
        RibbonControlMenuItem english = Assert.IsType<RibbonControlMenuItem>(languages.Items[0]);
        Assert.Equal("en-US", english.Tag);
        Assert.Same(application.CommandManager.Commands["CommandSetLocale"], english.Handler);
        Assert.IsType<RibbonControlSeperator>(languages.Items[1]);
        Assert.Same(reset, languages.Items[2]);
        Assert.Equal(3, languages.Items.Count);
    }
}
