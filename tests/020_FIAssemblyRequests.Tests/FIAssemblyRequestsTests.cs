using System.Collections.Generic;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Freeway.Components.FIRequests;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Xunit;

public class FIAssemblyRequestsTests
{
    [Fact]
    public void Ground_TogglesEachInstanceOnItsOwnState()
    {
        var app = Application.ApplicationInstance ?? new Application();
        var doc = new FreewayDocument();
        var root = new FreewayComponent(doc);
        FreewayComponentInstance grounded = new FreewayComponentInstance { Grounded = true, Parent = root }, free = new FreewayComponentInstance { Parent = root };
        var status = new FreewayStatus();
        doc.ProcessChangeRequest(new FIGroundComponentRequest(doc, root, new List<FreewayComponentInstance> { grounded, free }, false), ref status);
        Assert.False(grounded.IsGrounded());
        Assert.True(free.IsGrounded());
        Assert.True(status.IsOK());

        // the grounding is one undo item, which gives both instances their state back
        app.TransactionManager.UndoItems.PeekClosest().Undo();
        Assert.True(grounded.IsGrounded());
        Assert.False(free.IsGrounded());
    }

    [Fact]
    public void MoveInstance_MovesItInItsParent_AndKeepsItsOccurrencePaths()
    {
        if (Application.ApplicationInstance == null)
            new Application();
        var doc = new FreewayDocument();
        var root = new FreewayComponent(doc);
        doc.RootComponent = root;
        var instance = new FreewayComponentInstance { Child = new FreewayComponent(doc) };
        instance.ChildToParentTransform = new Matrix3d(new Point3d(5, 0, 0));
        root.ReferencedComponentInstances.Add(instance);
        doc.ActiveModelSheet = new ModelSheet3D { Model = new Model { ComponentDefinition = root, ComponentInstance = new FreewayComponentInstance { Child = root } } };
        var status = new FreewayStatus();
        // the drawing blocks follow through 025's and 024's native stand-ins (undo recording, block transforms)
        doc.ProcessChangeRequest(new FIMoveComponentInstanceRequest(doc, root, new List<ComponentInstance> { instance }, new Matrix3d(new Point3d(10, 0, 0)), false), ref status);
        Assert.Equal(new Point3d(15, 0, 0), instance.ChildToParentTransform.getTranslation());
        Assert.Single(instance.OccPathList);
        Assert.True(status.IsOK());
    }
}
