using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Freeway.Components.FIRequests;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Xunit;

public class FIRequestsTests
{
    // A modeller document on its 3-D sheet, in the running application (whose undo record the
    // requests' transactions join).
    static FreewayDocument Doc(out FreewayComponent root)
    {
        if (Application.ApplicationInstance == null)
            new Application();
        var doc = new FreewayDocument();
        root = new FreewayComponent(doc);
        doc.RootComponent = root;
        doc.Sheet3D = new ModelSheet3D { Model = new Model { ComponentDefinition = root } };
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
    public void DeleteGroup_TopLevelDefaultGroup_UndoPutsItBackAsTheDefault()
    {
        FreewayComponent root;
        FreewayDocument doc = Doc(out root);
        var group = new FreewaySurfaceGroup(root);
        root.FreewaySurfaceGroups.Add(group); // the default group
        var nested = new FreewaySurfaceGroup(root);
        group.Add(nested);

        Transaction record = Run(doc, new FIDeleteGroupRequest(doc, root, group));
        Assert.Empty(root.FreewaySurfaceGroups);
        record.Undo();
        Assert.Equal(new[] { group }, root.FreewaySurfaceGroups);
        Assert.True(group.IsDefaultGroup());

        record = Run(doc, new FIDeleteGroupRequest(doc, root, nested));
        record.Undo();
        Assert.Same(group, nested.Parent);
    }

    [Fact]
    public void UpdateDimensionAP_MovesTheDimension_OnlyOnThe3DSheet_UndoMovesItBack()
    {
        FreewayComponent root;
        FreewayDocument doc = Doc(out root);
        FreewayAnnotationPlane oldPlane = new FreewayAnnotationPlane(), newPlane = new FreewayAnnotationPlane();
        var dim = new Freeway3DADimension { AnnotationPlane = oldPlane, ComponentDefinition = root };
        oldPlane.AddFreeway3DADimension(dim);

        doc.ActiveModelSheet = new ModelSheet();
        var status = new FreewayStatus();
        doc.ProcessChangeRequest(new FIUpdateDimensionAPRequest(doc, root, dim, newPlane, false), ref status);
        Assert.Same(oldPlane, dim.AnnotationPlane);

        doc.ActiveModelSheet = doc.Sheet3D;
        Transaction record = Run(doc, new FIUpdateDimensionAPRequest(doc, root, dim, newPlane, false));
        Assert.Same(newPlane, dim.AnnotationPlane);
        Assert.Empty(oldPlane.Freeway3DADimensions);
        Assert.Single(newPlane.Freeway3DADimensions);

        record.Undo();
        Assert.Same(oldPlane, dim.AnnotationPlane);
        Assert.Empty(newPlane.Freeway3DADimensions);
        Assert.Single(oldPlane.Freeway3DADimensions);
    }

    [Fact]
    public void Delete3DARelationship_DetachesIt_QueuesItsDelete_UndoRestoresIt()
    {
        FreewayComponent root;
        FreewayDocument doc = Doc(out root);
        var relationship = new FreewayRelationship();
        root.Relationships.Add(relationship);
        var dim = new Freeway3DADimension { Relationship = relationship };
        var request = new FIDelete3DARelationshipRequest(doc, root, dim);

        TransactionManager manager = Application.ApplicationInstance.TransactionManager;
        manager.StartMultiTransaction(doc, "detach");
        var status = new FreewayStatus();
        request.Execute(ref status);
        manager.EndMultiTransaction();

        Assert.Null(dim.Relationship);
        Assert.IsType<FIDeleteRelationshipRequest>(Assert.Single(request.QueuedRequests));
        manager.UndoItems.PeekClosest().Undo();
        Assert.Same(relationship, dim.Relationship);
    }

    [Fact]
    public void DeleteComponentInstance_TheDocumentRefuses_ItsOccurrencePathsStay()
    {
        FreewayComponent root;
        FreewayDocument doc = Doc(out root);
        var top = new FreewayComponentInstance { Child = root };
        doc.Sheet3D.Model.ComponentInstance = top;
        // placed in the root but naming a parent that does not hold it, so the document refuses its delete
        var instance = new FreewayComponentInstance { Child = new FreewayComponent(doc) };
        root.ReferencedComponentInstances.Add(instance);
        instance.Parent = new FreewayComponent(doc);
        var path = new FreewayOccurrencePath();
        path.Push(top);
        path.Push(instance);
        doc.AddOccurrencePath(path, 7);

        var status = new FreewayStatus();
        doc.ProcessChangeRequest(new FIDeleteComponentInstanceRequest(doc, root, new Autodesk.Catalyst.Components.Core.Utility.PathedObject(instance)), ref status);

        Assert.False(status.IsOK());
        Assert.Same(instance, Assert.Single(root.ReferencedComponentInstances));
        Assert.Equal(7UL, Assert.Single(doc.OccurrenceHandles).Value);
    }
}
