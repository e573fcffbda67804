using System;
using System.IO;
using Autodesk.Catalyst.Components.Body.Objects;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Display.Scene;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Freeway.Components.Slicer;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Xunit;

public class SceneSlicerTests
{
    [Fact]
    public void SliceScene_ByAPickedWorkPlane_ThenRestoreScene()
    {
        // The modeller's start (behind its time-out check) activates the display and body plug-ins and this plug-in, which keeps
        // the application the slicer is made with (as 061's view-layout plug-in makes one for each document opened); the slicer
        // cuts the scene of the start's new document.
        var app = ModellerStart.Run(typeof(Scene).Assembly.Location, typeof(Body).Assembly.Location, typeof(SceneSlicer).Assembly.Location);
        var sheet = ((FreewayDocument)app.Documents.Add(Autodesk.Catalyst.Freeway.PlugIns.PlugIn.Globals.RegisteredTypes.FreewayDocument)).Sheet3D;

        var slicer = new SceneSlicer(PlugIn.Application);
        slicer.SetEntityForSlicing(new PathedObject(new object[] { new WorkPlane { Location = new BoundedPlane(new Point3d(0, 0, 1), new Vector3d(1, 0, 0), new Vector3d(0, 1, 0)) } }));
        slicer.SliceScene();
        Assert.True(slicer.IsSliced);
        Assert.Equal(1, sheet.Scene.ClipPlaneList.Count);

        slicer.RestoreScene();
        Assert.False(slicer.IsSliced);
        Assert.Equal(0, sheet.Scene.ClipPlaneList.Count);
    }

    [Fact]
    public void SliceScene_WithNothingPicked_LeavesTheSceneAlone()
    {
        var slicer = new SceneSlicer(null);
        slicer.SetActiveSketchForSlicing(null);
        slicer.SliceScene();
        Assert.False(slicer.IsSliced);
    }

    [Fact]
    public void RestoreScene_WithNothingSliced_LeavesTheSceneAlone()
    {
        var app = ModellerStart.Run(typeof(Scene).Assembly.Location, typeof(Body).Assembly.Location, typeof(SceneSlicer).Assembly.Location);
        var sheet = ((FreewayDocument)app.Documents.Add(Autodesk.Catalyst.Freeway.PlugIns.PlugIn.Globals.RegisteredTypes.FreewayDocument)).Sheet3D;

        var slicer = new SceneSlicer(PlugIn.Application);
        slicer.SliceScene();
        slicer.RestoreScene();
        Assert.False(slicer.IsSliced);
        Assert.Equal(0, sheet.Scene.ClipPlaneList.Count);
    }
}
