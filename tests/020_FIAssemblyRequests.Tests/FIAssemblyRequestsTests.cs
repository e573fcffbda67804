using System.Collections.Generic;
using Autodesk.Catalyst.Components.Framework.Objects;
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
}
