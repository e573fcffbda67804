using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.Catalyst.Components.Body.Objects;
using Autodesk.Catalyst.Components.Interfaces.Core;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Freeway.Components.Application.Objects;
using Autodesk.Catalyst.Freeway.Components.FITag;
using Autodesk.Catalyst.Freeway.Components.FITransaction;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Xunit;

public class FIFreewayTransactionTests
{
    static FreewayFeature Feature(FreewayComponent component, int id, FreewayFeatureType type = FreewayFeatureType.kRotationalUpdateFeature)
    {
        var feature = new FreewayFeature { FeatureId = id, FeatureType = type };
        component.Features.Add(feature);
        return feature;
    }

    [Fact]
    public void FeatureRecord_UndoAndRedo_ReplayAddsRemovesAndEdits()
    {
        var doc = new FreewayDocument();
        var component = new FreewayComponent(doc) { FeatureCount = 2 };
        FreewayFeature kept = Feature(component, 1), removed = Feature(component, 2);
        var record = new FIFreewayFeatureTransaction(doc, component, false);
        record.SetFeatureCountBefore(2);
        record.SetFeatureModifiedBefore(kept);
        kept.FeatureType = FreewayFeatureType.kHorizontalUpdateFeature;
        record.SetFeatureModifiedAfter(kept);
        record.SetFeatureRemoved(removed);
        component.Features.Remove(removed);
        FreewayFeature added = Feature(component, 3);
        record.SetFeatureAdded(added);
        record.SetFeatureCountAfter(3);

        record.Undo();
        Assert.Equal(new object[] { kept, removed }, component.Features.Cast<object>());
        Assert.Equal(FreewayFeatureType.kRotationalUpdateFeature, kept.FeatureType);
        Assert.Equal(2, component.FeatureCount);

        record.Redo();
        Assert.Equal(new object[] { kept, added }, component.Features.Cast<object>());
        Assert.Equal(FreewayFeatureType.kHorizontalUpdateFeature, kept.FeatureType);
        Assert.Equal(3, component.FeatureCount);
    }

    [Fact]
    public void MaterialRecord_Undo_RestoresAnEmptyOldState()
    {
        var doc = new FreewayDocument();
        var before = new Dictionary<TagIdType, PhysicalProperty>();
        doc.EntityPhysicalProDic = new Dictionary<TagIdType, PhysicalProperty> { { new TagIdType(1, 0), new PhysicalProperty() } };
        var record = new FIFreewayMaterialTransaction(doc, false);
        record.SetOldEntityPhysicalProDic(before);
        record.Undo();
        Assert.Same(before, doc.EntityPhysicalProDic);
    }

    [Fact]
    public void DrawingViewRecord_Undo_RestoresTheLayoutAndSwitchesToTheRecordedSheetAndEnvironment()
    {
        // The environment switch is the modeller's (part 100): its start, behind the time-out check (../ModellerStart.cs).
        var environments = ModellerStart.Run().EnvironmentManager;
        environments.ActiveEnvironment = FreewayEnvironment.ENVIRONMENT_2D;
        var doc = new FreewayDocument();
        var sheet3D = new FreewaySheet3D();
        doc.Sheet3D = sheet3D;
        var layout = new FreewayDrawingLayout();
        FreewayDrawingView moved = new FreewayDrawingView { ID = 1 }, gone = new FreewayDrawingView { ID = 2 };
        layout.AddView(moved);
        layout.AddView(gone);
        var record = new FIFreewayDrawingViewTransaction(doc, layout, false);
        record.SetDrawingViewRemoved(gone);
        layout.RemoveView(gone);
        var added = new FreewayDrawingView { ID = 3 };
        record.SetDrawingViewAdded(added);
        layout.AddView(added);
        record.SetDrawingViewRemoved(added); // added and removed again: nothing to replay
        layout.RemoveView(added);

        record.Undo();
        Assert.Equal(new[] { moved, gone }, layout.Views);
        Assert.Same(sheet3D, doc.ActiveSheet);
        Assert.Equal(FreewayEnvironment.ENVIRONMENT_3D, environments.ActiveEnvironment);
    }

    [Fact]
    public void FaceCreationRecord_Undo_RemovesTheModellersFacesTheKernelNoLongerHolds()
    {
        // The framework host activates the display and body plug-ins the faces need.
        TextWriter console = Console.Out;
        Console.SetOut(new StringWriter());
        try
        {
            Assert.Equal(0, PlugInHost.Program.Main(new[] { typeof(Autodesk.Catalyst.Components.Display.Scene.Scene).Assembly.Location, typeof(Body).Assembly.Location }));
        }
        finally { Console.SetOut(console); }
        var doc = new FreewayDocument();
        doc.Activate();
        var component = new FreewayComponent(doc);
        var body = new FreewayBody(component.Bodies);
        var payload = new Payload(body, new float[] { 0, 0, 0, 1, 0, 0, 1, 1, 0 });
        Face modellerFace = new Face(payload, new List<int> { 0, 1, 2 }, null), otherFace = new Face(payload, new List<int> { 0, 2, 1 }, null);
        modellerFace.ProviderInformation = new FreewayProviderInformationForFace(new TagIdType(7, 0));
        body.Faces.Add(modellerFace);
        body.Faces.Add(otherFace);
        new FIFaceCreationTransaction(doc, body, new List<Face> { modellerFace, otherFace }, false).Undo();
        Assert.Equal(new[] { otherFace }, body.Faces);
    }
}
