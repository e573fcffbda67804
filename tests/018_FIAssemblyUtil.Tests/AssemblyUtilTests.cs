using System;
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Freeway.Components.FIAssemblyUtil;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Xunit;

public class AssemblyUtilTests
{
    // An assembly: the model's instance Top places Root, which places PartA (A:1) and PartB (B:1).
    readonly FreewayDocument doc = new FreewayDocument();
    readonly FreewayComponent root, partA, partB;
    readonly FreewayComponentInstance top, a1, b1;

    public AssemblyUtilTests()
    {
        root = new FreewayComponent(doc);
        partA = new FreewayComponent(doc);
        partB = new FreewayComponent(doc);
        top = new FreewayComponentInstance { Child = root };
        a1 = Place(root, partA);
        b1 = Place(root, partB);
        doc.ActiveModelSheet = new ModelSheet3D { Model = new Model { ComponentDefinition = root, ComponentInstance = top } };
    }

    static FreewayComponentInstance Place(FreewayComponent parent, FreewayComponent child)
    {
        var instance = new FreewayComponentInstance { Child = child };
        parent.ReferencedComponentInstances.Add(instance);
        return instance;
    }

    static FreewayOccurrencePath Path(params object[] entries)
    {
        return new FreewayOccurrencePath(new PathedObject(entries));
    }

    FreewayTrackWorkGeometry WorkPlane(FreewayComponent component, FreewayOccurrencePath path, bool kept = true)
    {
        var plane = new FreewayWorkPlane(component, null);
        if (kept)
            component.WorkFeatures.Add(plane);
        return new FreewayTrackWorkGeometry(plane, path);
    }

    FreewayAssyConstraint Constrain(FreewayTrackWorkGeometry g1, FreewayTrackWorkGeometry g2)
    {
        var constraint = new FreewayAssyConstraint(g1, g2, new FreewayAssyData(), root);
        root.AssyConstraints.AddAssyConstraint(constraint, false);
        return constraint;
    }

    [Fact]
    public void Validation_KeepsAttachedWorkPlanes_DropsRemovedPlanesAndBrokenChains()
    {
        FreewayAssyConstraint kept = Constrain(WorkPlane(partA, Path(top, a1)), WorkPlane(partB, Path(top, b1)));
        FreewayAssyConstraint removedPlane = Constrain(WorkPlane(partA, Path(top, a1)), WorkPlane(partB, Path(top, b1), kept: false));
        var stray = new FreewayComponentInstance { Child = partB, Parent = root }; // taken out of root
        FreewayAssyConstraint brokenChain = Constrain(WorkPlane(partA, Path(top, a1)), WorkPlane(partB, Path(top, stray)));
        var origin = new FreewayWorkPlane(partB, null);
        partB.Origin.Add(origin);
        FreewayAssyConstraint originPlane = Constrain(WorkPlane(partA, Path(top, a1)), new FreewayTrackWorkGeometry(origin, Path(top, b1)));

        FIAssemblyUtil.ValidateAssyConstraints(new List<FreewayComponent> { root }, false);

        Assert.True(kept.GetValidity());
        Assert.False(removedPlane.GetValidity());
        Assert.False(brokenChain.GetValidity());
        Assert.True(originPlane.GetValidity());
    }

    [Fact]
    public void Validation_OfAComponentNotPlacedInTheModel_AndOfAConstraintWithoutAPath_GoesOnToTheOthers()
    {
        var unplaced = new FreewayComponent(doc);
        var inUnplaced = new FreewayAssyConstraint(WorkPlane(partA, Path(top, a1)), WorkPlane(partB, Path(top, b1)), new FreewayAssyData(), unplaced);
        unplaced.AssyConstraints.AddAssyConstraint(inUnplaced, false);
        FreewayAssyConstraint noPath = Constrain(WorkPlane(partA, null), WorkPlane(partB, Path(top, b1)));
        FreewayAssyConstraint kept = Constrain(WorkPlane(partA, Path(top, a1)), WorkPlane(partB, Path(top, b1)));
        kept.SetValidity(false, false, true);

        FIAssemblyUtil.ValidateAssyConstraints(new List<FreewayComponent> { unplaced, root }, false);

        Assert.True(inUnplaced.GetValidity());
        Assert.False(noPath.GetValidity());
        Assert.True(kept.GetValidity());
    }

    [Fact]
    public void ConstraintQueries_CommonParentOrderAndDuplicates()
    {
        var sub = new FreewayComponent(doc);
        FreewayComponentInstance x1 = Place(sub, partA), y1 = Place(sub, partB), s1 = Place(root, sub);

        PathedObject below1 = new PathedObject(), below2 = new PathedObject();
        Assert.Same(sub, FIAssemblyUtil.GetClosetCommonParentComponent(Path(top, s1, x1), Path(top, s1, y1), ref below1, ref below2));
        Assert.Equal(new object[] { x1 }, below1.ToArray());
        Assert.Equal(new object[] { y1 }, below2.ToArray());
        Assert.Null(FIAssemblyUtil.GetClosetCommonParentComponent(Path(top, a1), Path(a1, top), ref below1, ref below2));

        FreewayTrackWorkGeometry g1 = WorkPlane(partA, Path(top, a1)), g2 = WorkPlane(partB, Path(top, b1));
        FreewayAssyConstraint level = Constrain(g1, g2);
        FreewayAssyConstraint deeper = Constrain(WorkPlane(partA, Path(top, s1, x1)), g2);
        Assert.Equal(new[] { deeper, level }, FIAssemblyUtil.GetOrderedConstraints(root));

        // the same two planes the other way round duplicate the first constraint
        var again = new FreewayAssyConstraint(g2, g1, new FreewayAssyData(), root);
        Assert.True(FIAssemblyUtil.SameConstraintExists(new List<FreewayComponent> { root }, again));
        level.SetValidity(false, false, true);
        Assert.False(FIAssemblyUtil.SameConstraintExists(new List<FreewayComponent> { root }, again));
    }

    [Fact]
    public void Solve_WithoutValidConstraints_MovesNothing_OtherwiseWritesTheSolvedPlacesBack()
    {
        FreewayAssyConstraint removed = Constrain(WorkPlane(partA, Path(top, a1)), WorkPlane(partB, Path(top, b1), kept: false));
        Assert.Null(doc.SolveAllConstraints(new FIAssySolver(doc)));
        Assert.False(removed.GetValidity());
        Assert.True(a1.ChildToParentTransform.isIdentity());

        // the rigid-body solver's engine is not here: the solve converges with every body where it was placed
        b1.ChildToParentTransform = new Autodesk.Catalyst.Components.Core.Math.Matrix3d(new Autodesk.Catalyst.Components.Core.Math.Point3d(0, 0, 5));
        Constrain(WorkPlane(partA, Path(top, a1)), WorkPlane(partB, Path(top, b1)));
        Assert.Null(doc.SolveAllConstraints(new FIAssySolver(doc)));
        Assert.Equal(5, b1.ChildToParentTransform.getTranslation().z);
        Assert.True(a1.ChildToParentTransform.isIdentity());
    }
}
