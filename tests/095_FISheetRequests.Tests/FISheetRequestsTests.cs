using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Freeway.Components.FIRequests;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.Components.Application.Objects;
using Xunit;
using Application = Autodesk.Catalyst.Components.Framework.Objects.Application;
using ModellerApplication = Autodesk.Catalyst.Freeway.Components.Application.Objects.Application;

public class FISheetRequestsTests
{
    // A modeller document on its 3-D sheet, in the modeller's application (started behind its time-out
    // check, ../ModellerStart.cs), whose undo record the requests' transactions join.
    static FreewayDocument Doc()
    {
        ModellerStart.Run();
        var doc = new FreewayDocument();
        doc.RootComponent = new FreewayComponent(doc);
        doc.Sheet3D = new FreewaySheet3D();
        doc.ActiveModelSheet = doc.Sheet3D;
        return doc;
    }

    static Transaction Run(FreewayDocument doc, FIRequest request)
    {
        var status = new FreewayStatus();
        doc.ProcessChangeRequest(request, ref status);
        Assert.True(status.IsOK());
        return Application.ApplicationInstance.TransactionManager.UndoItems.PeekClosest();
    }

    [Fact]
    public void NamedView_IsAdded_UndoRemovesIt_RedoBringsItBack()
    {
        FreewayDocument doc = Doc();
        Transaction record = Run(doc, new FINamedViewRequest(doc, doc.RootComponent, "Front", false));
        FreewayNamedView view = doc.NamedViews.GetNamedViewByName("Front");
        Assert.NotNull(view);
        record.Undo();
        Assert.Empty(doc.NamedViews);
        record.Redo();
        Assert.Same(view, Assert.Single(doc.NamedViews));
    }

    [Fact]
    public void AddSheet2D_AddsTheActiveSheet_UndoTakesItOutAndSwitchesTo3D_RedoBringsItBack()
    {
        FreewayDocument doc = Doc();
        Transaction record = Run(doc, new AddSheet2DRequest(doc));
        FreewaySheet2D sheet = Assert.Single(doc.Sheet2Ds);
        Assert.Same(sheet, doc.ActiveModelSheet);

        var environments = ((ModellerApplication)Application.ApplicationInstance).EnvironmentManager;
        record.Undo();
        Assert.Empty(doc.Sheet2Ds);
        Assert.Same(doc.Sheet3D, doc.ActiveModelSheet);
        Assert.Equal(FreewayEnvironment.ENVIRONMENT_3D, environments.ActiveEnvironment);
        record.Redo();
        Assert.Same(sheet, Assert.Single(doc.Sheet2Ds));
        Assert.Equal(FreewayEnvironment.ENVIRONMENT_2D, environments.ActiveEnvironment);
    }

    [Fact]
    public void ModifyDrawingView_EachPreviewWritesOnlyWhatChangedSinceTheLast()
    {
        FreewayDocument doc = Doc();
        var layout = new FreewayDrawingLayout();
        var view = new FreewayDrawingView { ID = 1, XOffset = 2 };
        layout.AddView(view);
        var request = new ModifyDrawingViewRequest(doc);
        request.SetLayout(layout);
        request.SetView(view);
        request.BackupViews();
        request.SetScale(1.0); // the view's own scale: no change
        request.ExecuteForPreview();
        Assert.False(request.IsReallyChanged());

        request.SetXOffset(5);
        request.ExecuteForPreview();
        Assert.Equal(5, view.XOffset);
        view.XOffset = 3;
        request.SetScale(2.0);
        request.ExecuteForPreview();
        Assert.Equal(3, view.XOffset);
        Assert.Equal(2.0, view.Scale);
        Assert.True(request.IsReallyChanged());
    }

    [Fact]
    public void ModifyDrawingView_OfAViewWhoseNamedViewIsGone_TakesTheOneChosen()
    {
        FreewayDocument doc = Doc();
        var request = new ModifyDrawingViewRequest(doc);
        request.SetView(new FreewayDrawingView { ID = 1, RefViewName = "Gone" });
        var front = new FreewayNamedView { NamedViewName = "Front" };
        request.SetNamedView(front);
        Assert.Same(front, request.GetNamedView());
    }
}
