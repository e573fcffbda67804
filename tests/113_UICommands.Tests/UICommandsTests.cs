using System;
using System.Linq;
using System.Reflection;
using Autodesk.Catalyst.Components.Controls.Objects;
using Autodesk.Catalyst.Components.Framework.Events;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Interfaces.Framework;
using Autodesk.Catalyst.Components.Interfaces.Framework.Events;
using Xunit;
using ModellerApplication = Autodesk.Catalyst.Freeway.Components.Application.Objects.Application;
using ModellerInformation = Autodesk.Catalyst.Freeway.Components.Application.Objects.ApplicationInformation;

// The modeller's start stops at its time-out date (100), so the test begins behind it: the modeller's
// application is made as its program makes it, the other plug-ins' commands are in place (one under each
// name of the framework's and the modeller's command tables), then the commands plug-in is activated and
// builds its user interface, and the application reports ready.
public class UICommandsTests
{
    class NamedCommand : Command
    {
        private readonly string mName;
        public NamedCommand(Application application, string name) : base(application) { mName = name; }
        public override string UniqueIdentifier { get { return mName; } }
        protected override void OnExecute() { }
    }

    static ModellerApplication Start(out IPlugIn plugIn)
    {
        ApplicationInformation.Instance = new ModellerInformation();
        var application = new ModellerApplication();
        GC.SuppressFinalize(application);
        // The application commands' selection-filter command, whose proxies the selection filters become.
        application.CommandManager.Commands.Add(new Autodesk.Catalyst.Freeway.UI.ApplicationCommands.CommandEmptyForSelectionFilter(application));
        foreach (Type names in new[] { typeof(Autodesk.Catalyst.Components.Interfaces.Names.Commands), typeof(Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names.Commands), typeof(Autodesk.Catalyst.UI.Common.PlugIn.Globals) })
            foreach (FieldInfo field in names.GetFields(BindingFlags.Public | BindingFlags.Static).Where(f => f.IsLiteral))
                if (!application.CommandManager.Commands.ContainsKey((string)field.GetValue(null)))
                    application.CommandManager.Commands.Add(new NamedCommand(application, (string)field.GetValue(null)));

        Type type = typeof(Autodesk.Catalyst.Freeway.UI.Commands.PlugIn.Globals).Assembly.GetTypes().Single(t => typeof(IPlugIn).IsAssignableFrom(t));
        plugIn = (IPlugIn)Activator.CreateInstance(type);
        application.PlugIns.Add(plugIn);
        plugIn.OnActivate(application);
        plugIn.OnCreateCommands();
        plugIn.OnCreateUI();
        return application;
    }

    [Fact]
    public void Ready_AddsTheHomeAndViewPagesOnce_WithTheirGroupsBoundToTheCommands()
    {
        IPlugIn plugIn;
        ModellerApplication application = Start(out plugIn);
        Assert.DoesNotContain(application.ControlManager.Ribbon.Pages.Cast<RibbonPage>(), p => p.UniqueIdentifier == "Catalyst-Page-Model-Home");

        application.ApplicationEvents.FireReady(new ApplicationEventContext(application, application, EventContextTiming.After));
        application.ApplicationEvents.FireReady(new ApplicationEventContext(application, application, EventContextTiming.After));

        RibbonPage home = application.ControlManager.Ribbon.Pages.Cast<RibbonPage>().Single(p => p.UniqueIdentifier == "Catalyst-Page-Model-Home");
        Assert.Equal(new[] { "Group-Mode", "Group-Draw", "Group-Solid", "Fusion Surfaces", "Group-FormEdit", "Group-Construction" },
            home.Groups.Cast<RibbonPageGroup>().Take(6).Select(g => g.UniqueIdentifier).ToArray());
        RibbonPageGroup surfaces = home.Groups.Cast<RibbonPageGroup>().Single(g => g.UniqueIdentifier == "Fusion Surfaces");
        RibbonControlButton thicken = surfaces.Controls.Cast<RibbonControl>().OfType<RibbonControlButton>().Single(b => b.UniqueIdentifier == "ThickenCommand");
        Assert.Same(application.CommandManager.Commands["ThickenCommand"], thicken.Handler);
        Assert.Equal(2, application.ControlManager.Ribbon.Pages.Count);
        plugIn.OnDeactivate();
    }

    [Fact]
    public void SelectingAComponentInstance_OffersTheComponentSelectionCategory()
    {
        IPlugIn plugIn;
        ModellerApplication application = Start(out plugIn);
        var selection = new SelectionSet();
        selection.Add(new PathedObject(new Autodesk.Catalyst.Components.Model.Objects.ComponentInstance()));
        var query = new SelectionEventQueryRibbonCategoriesContext(application, selection);

        application.EventManager.SelectionEvents.FireQueryRibbonCategories(query);

        Assert.Equal("Catalyst-Selection-Component", Assert.IsType<RibbonPageCategory>(query.PageCategories.Single()).UniqueIdentifier);
        plugIn.OnDeactivate();
    }
}
