using System.Linq;
using Autodesk.Catalyst.Components.Controls.Objects;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Freeway.CommandFramework;
using Autodesk.Catalyst.Freeway.Components.Browser.PlugIn;
using Autodesk.Catalyst.Freeway.Components.FITag;
using Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects.Properties;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.PlugIns.Utils;
using Autodesk.Catalyst.Freeway.UI.CommandFramework;
using Autodesk.Catalyst.Freeway.UI.Controls.Common.Controls;
using Autodesk.Catalyst.Freeway.UI.Controls.Common.Properties;
using Autodesk.Catalyst.Freeway.UI.MiscCommands;
using Xunit;
using ModellerApplication = Autodesk.Catalyst.Freeway.Components.Application.Objects.Application;
using Names = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names;

// The modeller's start behind its check (../ModellerStart.cs) with the objects, body, display, controls,
// browser (016) and misc-command plug-ins; each command then runs by name on the start's new document.
public class MiscCommandsTests
{
    static ModellerApplication Start(out FreewayDocument doc, out FreewayBody body)
    {
        var app = ModellerStart.Run(typeof(Autodesk.Catalyst.Freeway.PlugIns.PlugIn.FreewayObjectsPlugIn).Assembly.Location, typeof(Autodesk.Catalyst.Components.Body.Objects.Body).Assembly.Location,
            typeof(Autodesk.Catalyst.Components.Display.Scene.Scene).Assembly.Location, typeof(Autodesk.Catalyst.Components.Controls.PlugIn.PlugIn).Assembly.Location, typeof(FreewayBrowserPlugIn).Assembly.Location, typeof(MiscCommandsPlugIn).Assembly.Location);
        doc = (FreewayDocument)app.Documents.Add(Autodesk.Catalyst.Freeway.PlugIns.PlugIn.Globals.RegisteredTypes.FreewayDocument);
        var root = (FreewayComponent)doc.RootComponent;
        body = new FreewayBody(root.Bodies) { ProviderInformation = new FreewayProviderInformationForBody(new TagIdType()) };
        root.Bodies.Add(body);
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
        // (the kernel is not here), so the error glyph reports the entity (its words in the main frame's status bar) and the
        // selection is cleared
        ((FrameBannerDialogBar)dialogState.Dialog.Banner).OKButton.OnClick(null);
        Assert.Equal(FreewayStatusCodes.FWY_ERROR_TAG_NON_SUPP_ENTITY, app.MDIParent.ControlSupport.SupportForStatusBar.Text);
        Assert.Empty(doc.SelectionSet);
    }

    [Fact]
    public void AddUserTag_SelectionEmptiedWhileRunning_TagsNothing()
    {
        FreewayDocument doc;
        FreewayBody body;
        ModellerApplication app = Start(out doc, out body);

        app.CommandManager.Commands[Names.Commands.AddTagsCommand].Execute();
        var interactor = Assert.IsAssignableFrom<FreewayCmdInteractor>(doc.Interactors.ActiveInteractor);
        var dialogState = interactor.CommandStates.OfType<AddTagDialogCmdState>().Single();
        var selectionState = interactor.CommandStates.OfType<SelectionCommandState>().Single();

        // the user picks the body, then clears the selection again, types "color,red" and OK: nothing is left to tag
        doc.SelectionSet.Add(new PathedObject(body));
        selectionState.ModelSelectionChanged();
        doc.SelectionSet.Clear();
        selectionState.ModelSelectionChanged();
        var field = (FwEditControl)typeof(BaseUserTagDialog).GetField("mTagNameValueEditControl", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(dialogState.Dialog);
        field.BeginEdit();
        field.EndEdit("color,red");
        ((FrameBannerDialogBar)dialogState.Dialog.Banner).OKButton.OnClick(null);

        Assert.NotEqual(FreewayStatusCodes.FWY_ERROR_TAG_NON_SUPP_ENTITY, app.MDIParent.ControlSupport.SupportForStatusBar.Text);
        Assert.False(dialogState.Dialog.IsShowing());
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

        // the assembly mode after it shows both groups again, as the page is built
        app.CommandManager.Commands[Names.Commands.AssemblyModeSelectionCommand].Execute();
        Assert.Contains(solid, home.Groups);
        Assert.Contains(surface, home.Groups);
    }

    [Fact]
    public void AddSearchEntToFavorites_LengthTagAfterTheRevolveAngle_IsReadAsALength()
    {
        FreewayDocument doc;
        FreewayBody body;
        ModellerApplication app = Start(out doc, out body);

        app.CommandManager.Commands[Names.Commands.AddSearchEntToFavoritesCommand].Execute(new PathedObject(doc.Favorites));
        var interactor = Assert.IsAssignableFrom<FreewayCmdInteractor>(doc.Interactors.ActiveInteractor);
        var dialog = (SearchTagDialog)interactor.CommandStates.OfType<SearchTagDialogCmdState>().Single().Dialog;
        var flags = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
        var tag1 = (FwComboBox)typeof(SearchTagDialog).GetField("mTagComboBox1", flags).GetValue(dialog);
        var tag2 = (FwComboBox)typeof(SearchTagDialog).GetField("mTagComboBox2", flags).GetValue(dialog);

        // both rows first search the revolve angle, then the hole diameter, a length
        tag1.Text = CommonRes.IDS_Tag_Revolve_Angle;
        tag2.Text = CommonRes.IDS_Tag_Revolve_Angle;
        var criteria = new FreewayTagSearchCriteria();
        dialog.GetSearchCriteria(ref criteria);
        Assert.Equal(UnitType.Angle, criteria.TagValueUnitType1);
        Assert.Equal(UnitType.Angle, criteria.TagValueUnitType2);

        tag1.Text = CommonRes.IDS_Tag_Hole_Dia;
        tag2.Text = CommonRes.IDS_Tag_Hole_Dia;
        criteria = new FreewayTagSearchCriteria();
        dialog.GetSearchCriteria(ref criteria);
        Assert.Equal(UnitType.Length, criteria.TagValueUnitType1);
        Assert.Equal(UnitType.Length, criteria.TagValueUnitType2);
    }
}
