using System.Collections.Generic;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Freeway.Components.FIRequests;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects.Properties;
using Xunit;

public class FISketchRequestsTests
{
    readonly FreewayDocument doc;
    readonly FreewayComponent root;
    readonly Sketch sketch;

    public FISketchRequestsTests()
    {
        if (Application.ApplicationInstance == null)
            new Application();
        doc = new FreewayDocument();
        root = new FreewayComponent(doc);
        doc.RootComponent = root;
        sketch = new Sketch(new Sketches(), 0);
    }

    static Transaction LastRecord()
    {
        return Application.ApplicationInstance.TransactionManager.UndoItems.PeekClosest();
    }

    [Fact]
    public void MoveSketch_AppliesTheMoveToTheSketch_UndoPutsItBack()
    {
        var move = new Matrix3d(new Point3d(0, 0, 5));
        var status = new FreewayStatus();

        doc.ProcessChangeRequest(new FIMoveSketchRequest(doc, root, new List<Sketch> { sketch }, move, false), ref status);

        Assert.Equal(5, sketch.Transform.getTranslation().z);
        LastRecord().Undo();
        Assert.True(sketch.Transform.isIdentity());
    }

    [Fact]
    public void DeleteGeomConstraint_TakesItFromTheSketch_UndoBringsItBack()
    {
        var a = new SketchPoint(new Point3d(0, 0, 0), sketch);
        var b = new SketchPoint(new Point3d(1, 0, 0), sketch);
        var constraint = new SketchGeomConstraint(sketch, SketchGeomConstraintType.Coincident, new List<SketchGeometry> { a, b });
        sketch.GeomConstraints.Add(constraint);
        var status = new FreewayStatus();

        doc.ProcessChangeRequest(new FIDeleteGeomConstraintSketchRequest(doc, root, constraint), ref status);

        Assert.DoesNotContain(constraint, sketch.GeomConstraints);
        LastRecord().Undo();
        Assert.Contains(constraint, sketch.GeomConstraints);
    }

    [Fact]
    public void AddGeomConstraint_SolvesWith021sSolver_AFailedSolveTakesItOutAgain()
    {
        // 021's DCM2 solver takes the constraint; its engine is not here, so the solve fails and the
        // constraint is taken out of the sketch again.
        var a = new SketchPoint(new Point3d(0, 0, 0), sketch);
        var b = new SketchPoint(new Point3d(1, 0, 0), sketch);
        var request = new FIAddGeomConstraintSketchRequest(doc, root, sketch, SketchGeomConstraintType.Coincident);
        request.SetGeometries(new List<SketchGeometry> { a, b });
        var status = new FreewayStatus();

        doc.ProcessChangeRequest(request, ref status);

        Assert.Equal(FreewayStatusCodes.FWY_ERROR_SKETCH_SOLVE_FAILED_GENERIC, System.Linq.Enumerable.Single(status.StatusCodes).Message);
        Assert.Empty(sketch.GeomConstraints);
    }

    [Fact]
    public void DragUndo_OfAPointNoLongerInASketch_LeavesTheSketchAlone()
    {
        var gone = new SketchPoint(new Point3d(0, 0, 0), null);
        var kept = new SketchPoint(new Point3d(1, 0, 0), sketch);

        Assert.Null(Record.Exception(() => new ReplaceGeomConstraintItem(gone, kept).Undo()));
        Assert.Null(Record.Exception(() => new ReplaceDimConstraintItem(gone, kept, new List<SketchDimConstraint>()).Undo()));
    }
}
