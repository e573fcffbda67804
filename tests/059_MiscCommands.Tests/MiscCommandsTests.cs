using System.Linq;
using Autodesk.Catalyst.Components.Controls.Objects;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Display.Scene;
using Autodesk.Catalyst.Components.Framework.Events;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Interfaces.Framework;
using Autodesk.Catalyst.Components.Interfaces.Framework.Events;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Components.Model.Settings;
using Autodesk.Catalyst.Freeway.CommandFramework;
using Autodesk.Catalyst.Freeway.Components.Browser.PlugIn;
using Autodesk.Catalyst.Freeway.Components.FITag;
using Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects.Properties;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.UI.CommandFramework;
using Autodesk.Catalyst.Freeway.UI.Controls.Common.Controls;
using Autodesk.Catalyst.Freeway.UI.MiscCommands;
using Xunit;
using ModellerApplication = Autodesk.Catalyst.Freeway.Components.Application.Objects.Application;
using Names = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names;

// The modeller's start stops at its time-out date (100), so the test begins behind it: the modeller's
// application with the objects, body, display, controls and browser plug-ins and the misc-command plug-in, which registers
// its commands; each command then runs by name on a small open document.
public class MiscCommandsTests
{
    static ModellerApplication Start(out FreewayDocument doc, out FreewayBody body)
    {
        Settings.SerializeUserSettings(Autodesk.Catalyst.Components.Interfaces.Names.Settings.ModelSettings.UniqueIdentifier, new ModelSettings());
        var app = new ModellerApplication();
        System.GC.SuppressFinalize(app);
        app.Initialize();
        typeof(ModellerApplication).GetMethod("PostInitialize", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(app, null);
        foreach (IPlugIn plugIn in new IPlugIn[] { new Autodesk.Catalyst.Freeway.PlugIns.PlugIn.FreewayObjectsPlugIn(), new Autodesk.Catalyst.Components.Body.PlugInImplementation.PlugIn(), new Autodesk.Catalyst.Components.Display.PlugIn.PlugIn(), new Autodesk.Catalyst.Components.Controls.PlugIn.PlugIn(), new FreewayBrowserPlugIn(), new MiscCommandsPlugIn() })
        {
            app.PlugIns.Add(plugIn);
            plugIn.OnActivate(app);
            plugIn.OnCreateCommands();
            plugIn.OnCreateUI();
        }

        doc = new FreewayDocument { DocDisplayName = "Part1" };
        doc.DefaultWindow = new ModelWindow { ModelDocument = doc, Renderer = new MeasuringRenderer() };
        doc.ActiveModelSheet = new ModelSheet { Scene = new Scene((IStorageProvider)null) };
        var root = new FreewayComponent(doc);
        doc.RootComponent = root;
        doc.Sheet3D = new ModelSheet3D { Model = new Model { ComponentDefinition = root, ComponentInstance = new FreewayComponentInstance { Child = root } } };
        body = new FreewayBody(root.Bodies) { ProviderInformation = new FreewayProviderInformationForBody(new TagIdType()) };
        root.Bodies.Add(body);
        app.ActiveDocument = doc;
        app.EventManager.DocumentEvents.FireDocumentOpened(new DocumentOpenEventContext(doc, EventContextTiming.After));
        return app;
    }

    [Fact]
    public void AddUserTag_RunByName_ShowsItsDialog_OKRunsTheTagRequestForThePickedBody()
    {
        FreewayDocument doc;
        FreewayBody body;
        ModellerApplication app = Start(out doc, out body);

        app.CommandManager.Commands[Names.Commands.AddTagsCommand].Execute();

        var interactor = Assert.IsAssignableFrom<FreewayCmdInteractor>(doc.Interactors.ActiveInteractor);
        var dialogState = interactor.CommandStates.OfType<AddTagDialogCmdState>().Single();
        Assert.True(dialogState.Dialog.IsShowing());
        Assert.Contains(dialogState.Dialog, doc.DefaultWindow.HeadsUpDisplays.Cast<object>());

        // the user picks the body in the model and types "color,red" in the keyword field, then OK
        doc.SelectionSet.Add(new PathedObject(body));
        interactor.CommandStates.OfType<SelectionCommandState>().Single().ModelSelectionChanged();
        var field = (FwEditControl)typeof(BaseUserTagDialog).GetField("mTagNameValueEditControl", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(dialogState.Dialog);
        field.BeginEdit();
        field.EndEdit("color,red");

        // OK: the tag request runs for the body's tag; 036's name manager finds no kernel entity carrying it
        // (the kernel is not here), so the error glyph reports the entity and the selection is cleared
        ((FrameBannerDialogBar)dialogState.Dialog.Banner).OKButton.OnClick(null);
        Assert.Equal(FreewayStatusCodes.FWY_ERROR_TAG_NON_SUPP_ENTITY, doc.ErrorGlyphStatus.StatusCodes.Single().Message);
        Assert.Empty(doc.SelectionSet);
    }

    [Fact]
    public void AddSearchEntToFavorites_RunByName_ShowsTheSearchDialog_OKWithoutCriteriaReportsThem()
    {
        FreewayDocument doc;
        FreewayBody body;
        ModellerApplication app = Start(out doc, out body);

        app.CommandManager.Commands[Names.Commands.AddSearchEntToFavoritesCommand].Execute(new PathedObject(doc.Favorites));

        var interactor = Assert.IsAssignableFrom<FreewayCmdInteractor>(doc.Interactors.ActiveInteractor);
        var dialogState = interactor.CommandStates.OfType<SearchTagDialogCmdState>().Single();
        Assert.True(dialogState.Dialog.IsShowing());
        ((FrameBannerDialogBar)dialogState.Dialog.Banner).OKButton.OnClick(null);

        Assert.Equal(FreewayStatusCodes.FWY_ERROR_TAG_INVALID_SEARCH_CRITERIA, doc.ErrorGlyphStatus.StatusCodes.Single().Message);
        Assert.Empty(doc.Favorites.BrowseableObjects());
        Assert.False(dialogState.Dialog.IsShowing());
    }

    [Fact]
    public void ModeCommands_RunByName_SwapTheSolidAndSurfaceGroupsOfTheHomePage()
    {
        FreewayDocument doc;
        FreewayBody body;
        ModellerApplication app = Start(out doc, out body);
        // the home page the modeller's command plug-in builds: the mode split button, the solid and surface groups
        ControlDefinitions definitions = app.ControlManager.ControlContexts.Create("Autodesk.Catalyst.Freeway.UI.Commands").ControlDefinitions;
        RibbonPage home = definitions.CreateRibbonPage("Catalyst-Page-Model-Home");
        RibbonPageGroup mode = definitions.CreateRibbonPageGroup("Group-Mode");
        RibbonPageGroup solid = definitions.CreateRibbonPageGroup("Group-Solid");
        RibbonPageGroup surface = definitions.CreateRibbonPageGroup("Fusion Surfaces");
        RibbonControlSplitButton split = definitions.CreateRibbonControlSplitButton("ModeSplit");
        split.Items.Add(definitions.CreateRibbonControlButton(Names.Commands.SolidModeSelectionCommand));
        split.Items.Add(definitions.CreateRibbonControlButton(Names.Commands.SurfaceModeSelectionCommand));
        mode.Controls.Add(split);
        home.Groups.Add(mode);
        home.Groups.Add(solid);
        home.Groups.Add(surface);
        app.ControlManager.Ribbon.Pages.Add(home);

        app.CommandManager.Commands[Names.Commands.SurfaceModeSelectionCommand].Execute();
        Assert.DoesNotContain(solid, home.Groups);
        Assert.Contains(surface, home.Groups);
        Assert.Equal(Names.Commands.SurfaceModeSelectionCommand, split.Items[0].UniqueIdentifier);

        app.CommandManager.Commands[Names.Commands.SolidModeSelectionCommand].Execute();
        Assert.Contains(solid, home.Groups);
        Assert.DoesNotContain(surface, home.Groups);
        Assert.Equal(Names.Commands.SolidModeSelectionCommand, split.Items[0].UniqueIdentifier);
        Assert.Contains(home, app.ControlManager.Ribbon.Pages);

        // the assembly mode is neither: the groups stay
        app.CommandManager.Commands[Names.Commands.AssemblyModeSelectionCommand].Execute();
        Assert.Contains(solid, home.Groups);
        Assert.DoesNotContain(surface, home.Groups);
    }
}

// Stands for the window's native renderer, which is lost: it measures nothing and draws nothing.
class MeasuringRenderer : Autodesk.Catalyst.Components.Display.Renderer.Renderer
{
    public MeasuringRenderer() : base(null) { }
    public override bool Interactive { get { return false; } }
    public override void Render(Autodesk.Catalyst.Components.Display.Renderer.DisplayList list) { }
    public override void ImmediateRender(Autodesk.Catalyst.Components.Display.Renderer.DisplayList list) { }
    public override void Render(System.Drawing.Rectangle rect, System.Drawing.Color color) { }
    public override void Render(Autodesk.Catalyst.Components.Display.Renderer.PassThroughFilter filter, Autodesk.Catalyst.Components.Display.Renderer.RenderImage output) { }
    public override void Render(Autodesk.Catalyst.Components.Display.Renderer.MonochromeFilter filter, Autodesk.Catalyst.Components.Display.Renderer.RenderImage output) { }
    public override void Render(Autodesk.Catalyst.Components.Display.Renderer.CompositeMaskFilter filter, Autodesk.Catalyst.Components.Display.Renderer.RenderImage output) { }
    public override Autodesk.Catalyst.Components.Display.Renderer.RenderImage CreateRenderImage(int w, int h) { return null; }
    public override Autodesk.Catalyst.Components.Display.Renderer.RenderImage CreateRenderImage(int w, int h, int dpi) { return null; }
    public override Autodesk.Catalyst.Components.Display.Renderer.RenderImage CreateRenderImage(System.Drawing.Bitmap bitmap) { return null; }
    public override void AntiAlias(bool antiAlias) { }
    public override Autodesk.Catalyst.Components.Display.Renderer.Scalable2DGenerator Scalable2DGenerator { get { return null; } }
}
