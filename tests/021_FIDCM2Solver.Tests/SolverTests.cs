using System;
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Freeway.Components.FIDCM2Solver;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Xunit;

public class SolverTests
{
    static readonly Sketch sketch = new Sketch(null, 0);

    static SketchPoint Point(double x, double y)
    {
        return new SketchPoint(new Point3d(x, y, 0), sketch);
    }

    static SketchLine Line()
    {
        return new SketchLine(Point(0, 0), Point(1, 0));
    }

    static SolverDimension Geom(SketchGeomConstraintType type, params SketchGeometry[] geoms)
    {
        return DCM2Solver.CreateGeomConstraintSolverDim(new SketchGeomConstraint(sketch, type, new List<SketchGeometry>(geoms)));
    }

    static SolverDimension Dim(SketchDimConstraint.DimType type, SketchGeometry g1, SketchGeometry g2)
    {
        return DCM2Solver.CreateDimConstraintSolverDim(new SketchDimConstraint(sketch, type, g1, g2, 2.5));
    }

    [Fact]
    public void GeomConstraints_BecomeSolverDimensions_OnlyForTheirGeometry()
    {
        SketchLine l1 = Line(), l2 = Line();
        Assert.IsType<SolverParallelDimension>(Geom(SketchGeomConstraintType.Parallel, l1, l2));
        Assert.Null(Geom(SketchGeomConstraintType.Parallel, l1, Point(0, 0)));
        Assert.Null(Geom(SketchGeomConstraintType.Parallel, l1));
        Assert.Null(Geom(SketchGeomConstraintType.Coradial, l1, l2));

        // symmetry: the third geometry must be the line
        Assert.IsType<SolverSymmetricDimension>(Geom(SketchGeomConstraintType.Symmetric, Point(0, 1), Point(0, -1), l1));
        Assert.Null(Geom(SketchGeomConstraintType.Symmetric, l1, Point(0, 1), Point(0, -1)));

        // polygon: centre, then as many end points as lines
        var triangle = new List<SketchGeometry> { Point(0, 0), Point(1, 0), Line(), Point(0, 1), Line(), Point(1, 1), Line() };
        Assert.IsType<SolverPolygonDimension>(Geom(SketchGeomConstraintType.Polygon, triangle.ToArray()));
        triangle.Add(Point(2, 2));
        Assert.Null(Geom(SketchGeomConstraintType.Polygon, triangle.ToArray()));
    }

    [Fact]
    public void DimConstraints_FallThroughToTheFirstMatchingGeometry()
    {
        SketchLine l1 = Line(), l2 = Line();
        SketchPoint p1 = Point(0, 0), p2 = Point(3, 4);
        // two lines: a distance from any entry before Perpendicular, an angle from Perpendicular
        Assert.IsType<SolverLineLineDimension>(Dim(SketchDimConstraint.DimType.Angular, l1, l2));
        Assert.IsType<SolverAngularDimension>(Dim(SketchDimConstraint.DimType.Perpendicular, l1, l2));
        Assert.IsType<SolverPointPointDimension>(Dim(SketchDimConstraint.DimType.Radius, p1, p2));
        Assert.IsType<SolverPointLineDimension>(Dim(SketchDimConstraint.DimType.Distance8, p1, l1));
        Assert.Equal(2.5, Dim(SketchDimConstraint.DimType.Distance16, p1, l1).Value);
        Assert.Null(Dim(SketchDimConstraint.DimType.Perpendicular, p1, l1));
    }

    [Fact]
    public void Geometries_GetStableIdsFromOne_DimensionsKeepGivenIds()
    {
        var geometries = new SolverGeometries(2);
        SketchPoint p = Point(0, 0);
        SketchLine l = Line();
        Assert.Equal(1, geometries.Add(p));
        Assert.Equal(2, geometries.Add(l));
        Assert.Equal(1, geometries.Add(p));
        Assert.Equal(-1, geometries.Add(null));
        Assert.Equal(2, geometries.FindGeomId(l));
        Assert.Equal(-1, geometries.FindGeomId(Point(0, 0)));
        Assert.Equal(2, geometries.Count);

        var dimensions = new SolverDimensions();
        SolverDimension d = Dim(SketchDimConstraint.DimType.Distance, p, Point(1, 1));
        Assert.True(dimensions.Add(d, 7));
        Assert.False(dimensions.Add(d, 8));
        Assert.Equal(7, dimensions.FindDimensionId(d));
        dimensions.Remove(d);
        Assert.Equal(-1, dimensions.FindDimensionId(d));
    }

    [Fact]
    public void Solver_AddsADimensionOnce_ThenModifiesIt_TheSolveEngineIsNotHere()
    {
        sketch.Points.Add(Point(0, 0));
        SolverDimension d = Geom(SketchGeomConstraintType.Horizontal, Line());
        using (var solver = new DCM2Solver(sketch))
        {
            Assert.True(solver.CheckAddDimension(d));
            Assert.True(solver.ModifyDimension(d));  // added
            Assert.False(solver.ModifyDimension(d)); // known: modified, not added
            Assert.False(solver.Solve(new List<SketchGeometry>(), new List<SketchGeometry>()));
        }
    }
}
