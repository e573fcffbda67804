using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Catalyst.Components.Body.Objects;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Display.Common;
using Autodesk.Catalyst.Components.Display.Scene;
using Autodesk.Catalyst.Components.Framework.Events;
using Autodesk.Catalyst.Components.Framework.Selections;
using Autodesk.Catalyst.Components.Inferencing;
using Autodesk.Catalyst.Components.Inferencing.Events;
using Autodesk.Catalyst.Components.Inferencing.Inferences;
using Autodesk.Catalyst.Components.Inferencing.Operands;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Model.Objects;
using Xunit;
using Application = Autodesk.Catalyst.Components.Framework.Objects.Application;
using Body = Autodesk.Catalyst.Components.Body.Objects.Body;
using InferencingPlugIn = Autodesk.Catalyst.Components.Inferencing.PlugIn.PlugIn;
using View = Autodesk.Catalyst.Components.Display.Common.View;

// One class, so the tests share the activated plug-ins one after another.
public class InferencingTests
{
    // The host starts the display, body and inferencing plug-ins (its own renderer plug-in adds the camera events).
    static Application Start()
    {
        if (InferencingPlugIn.gInferenceEvaluatorEvents == null)
        {
            TextWriter console = Console.Out;
            Console.SetOut(TextWriter.Null);
            try
            {
                Assert.Equal(0, PlugInHost.Program.Main(new[] { typeof(Scene).Assembly.Location, typeof(Body).Assembly.Location, typeof(InferenceEvaluator).Assembly.Location }));
            }
            finally { Console.SetOut(console); }
        }
        return Application.ApplicationInstance;
    }

    // A model document seen from above in a 200 x 200 pixel window 20 units wide (0.1 a pixel), and its
    // evaluator begun.
    static InferenceEvaluator Begin(out ComponentDefinition definition)
    {
        Start();
        var scene = new Scene((IStorageProvider)null);
        scene.View.Position = new Point3d(0, 0, 10);
        scene.View.Target = new Point3d(0, 0, 0);
        scene.View.Up = new Vector3d(0, 1, 0);
        scene.View.Width = scene.View.Height = 20;
        scene.View.Dimensions = new System.Drawing.Size(200, 200);
        scene.View.Projection = View.ProjectionMode.Orthographic;
        var document = new ModelDocument { ActiveModelSheet = new ModelSheet3D { Scene = scene } };
        var window = new ModelWindow { ModelDocument = document };
        document.DefaultWindow = window;
        document.ActiveModelSheet.ActiveCamera = new Camera { Window = window };
        definition = new ComponentDefinition(document);
        var evaluator = new InferenceEvaluator(document);
        evaluator.Begin();
        return evaluator;
    }

    // An edge of a new body of the definition, as the path the host hands out.
    static PathedObject Edge(ComponentDefinition definition, Curve3d curve, params object[] owners)
    {
        var body = new Body(definition.Bodies);
        definition.Bodies.Add(body);
        var payload = new Payload(body, new float[] { 0, 0, 0, 1, 0, 0 });
        var path = new List<object>(owners) { body, new Edge(payload, new[] { 0, 1 }, curve) };
        return new PathedObject(path);
    }

    // The pointer passes over the object: the host asks whether it may be pre-selected.
    static void Hover(InferenceEvaluator evaluator, PathedObject path)
    {
        Application app = Application.ApplicationInstance;
        app.EventManager.SelectionEvents.FirePreSelectPermitted(new SelectionEventQueryContext(app, evaluator.Document, new Selection(path)));
    }

    static bool Move(InferenceEvaluator evaluator, double x, double y)
    {
        Point2d pixel = evaluator.Document.DefaultModelWindow.WorldToDevice(new Point3d(x, y, 0));
        var args = new MouseEventArgs(MouseButtons.None, 0, (int)pixel.x, (int)pixel.y, 0);
        return evaluator.EvaluateInferences(new MouseEventContext(Application.ApplicationInstance, evaluator.Document, args));
    }

    [Fact]
    public void Perpendicular_FoundBetweenTheLineDrawnAndAHoveredEdge()
    {
        ComponentDefinition definition;
        InferenceEvaluator evaluator = Begin(out definition);
        PathedObject target = Edge(definition, new LineSeg3d(new Point3d(0, 0, 0), new Point3d(4, 0, 0)));
        PathedObject source = Edge(definition, new LineSeg3d(new Point3d(6, -3, 0), new Point3d(6, -1, 0)));
        Hover(evaluator, target);
        evaluator.AddSource(source);

        Assert.True(evaluator.EvaluateInferences(new Point3d(3, -2, 0)));

        var perpendicular = Assert.IsType<InferencePerpendicular>(Assert.Single(evaluator.LastResults.Inferences));
        Assert.Same(target, perpendicular.Target.Source);
        Assert.Same(source, perpendicular.Source.Source);
        // The target edge's point nearest the source line.
        Assert.True(perpendicular.Intersection.isEqualTo(new Point3d(4, 0, 0)));
        Assert.True(evaluator.LastResults.WorldPosition.isEqualTo(new Point3d(3, -2, 0)));

        // Without the source line there is nothing to be perpendicular to.
        evaluator.RemoveSource(source);
        evaluator.EvaluateInferences(new Point3d(3, -2, 0));
        Assert.Empty(evaluator.LastResults.Inferences);
        evaluator.End();
    }

    [Fact]
    public void Pointer_SnapsToAnEndPoint_AndAlignsWithItAlongX()
    {
        ComponentDefinition definition;
        InferenceEvaluator evaluator = Begin(out definition);
        Hover(evaluator, Edge(definition, new LineSeg3d(new Point3d(0, 0, 0), new Point3d(0, 4, 0))));

        // Within the snap distance (8 pixels) of the end: the position is the end itself, nothing else holds.
        Assert.True(Move(evaluator, 0.3, 4.2));
        Assert.IsType<InferenceCoincident>(Assert.Single(evaluator.LastResults.Inferences));
        Assert.True(evaluator.ResultingWorldPosition.isEqualTo(new Point3d(0, 4, 0)));

        // Farther along x: the position moves onto the x line through the end.
        Assert.True(Move(evaluator, 5, 4.2));
        var align = Assert.IsType<InferenceAlignX>(Assert.Single(evaluator.LastResults.Inferences));
        Assert.Equal(4, evaluator.ResultingWorldPosition.y, 9);
        Assert.Equal(5, evaluator.ResultingWorldPosition.x, 0);
        Assert.True(align.InferredWorldLine.isOn(evaluator.ResultingWorldPosition));

        // Out of reach of every line and point: the position stays where the pointer is.
        Assert.True(Move(evaluator, 5, 6));
        Assert.Empty(evaluator.LastResults.Inferences);
        evaluator.End();
    }

    [Fact]
    public void AngleSnap_KeepsThePointersDistanceFromTheReference()
    {
        ComponentDefinition definition;
        InferenceEvaluator evaluator = Begin(out definition);
        evaluator.ActiveInferenceTypes = InferenceType.AngleSnap;
        evaluator.SnappingEnabled = true;
        evaluator.SnappingReference = new Point3d(0, 0, 0);
        try
        {
            // 2.3 degrees below the x direction, 5 units out: snapped onto x at the same distance.
            Assert.True(Move(evaluator, 5, -0.2));
            Assert.IsType<InferenceAngleSnap>(Assert.Single(evaluator.LastResults.Inferences));
            Assert.Equal(0, evaluator.ResultingWorldPosition.y, 9);
            Assert.Equal(5, evaluator.ResultingWorldPosition.x, 0);
        }
        finally
        {
            evaluator.SnappingEnabled = false;
            evaluator.End();
        }
    }

    [Fact]
    public void ArcEdges_OfferTheirCentre_AndTheirEndsWhenOpen()
    {
        ComponentDefinition definition;
        InferenceEvaluator evaluator = Begin(out definition);
        var quarter = new CircArc3d(new Point3d(0, 0, 0), new Vector3d(0, 0, 1), new Vector3d(1, 0, 0), 5, 0, Math.PI / 2);
        var circle = new CircArc3d(new Point3d(-6, -6, 0), new Vector3d(0, 0, 1), new Vector3d(1, 0, 0), 3, 0, 2 * Math.PI);
        Hover(evaluator, Edge(definition, quarter));
        Hover(evaluator, Edge(definition, circle));

        Move(evaluator, 5.3, 0.3);
        Assert.True(evaluator.ResultingWorldPosition.isEqualTo(new Point3d(5, 0, 0)));
        Move(evaluator, -5.8, -6.2);
        Assert.True(evaluator.ResultingWorldPosition.isEqualTo(new Point3d(-6, -6, 0)));
        // A closed circle has no start point to snap to.
        Move(evaluator, -2.7, -6.5);
        Assert.DoesNotContain(evaluator.LastResults.Inferences, i => i is InferenceCoincident);
        evaluator.End();
    }

    [Fact]
    public void Vertex_SnapsWhereItsInstancePlacesIt()
    {
        ComponentDefinition definition;
        InferenceEvaluator evaluator = Begin(out definition);
        var instance = new ComponentInstance { ChildToParentTransform = new Matrix3d(new Point3d(2, 3, 0)) };
        var body = new Body(definition.Bodies);
        definition.Bodies.Add(body);
        Hover(evaluator, new PathedObject(new object[] { instance, body, new Vertex(new Payload(body)) }));

        Move(evaluator, 2.2, 3.3);
        Assert.IsType<InferenceCoincident>(Assert.Single(evaluator.LastResults.Inferences));
        Assert.True(evaluator.ResultingWorldPosition.isEqualTo(new Point3d(2, 3, 0)));
        evaluator.End();
    }

    [Fact]
    public void Listener_KeepsTargetOperandsOut()
    {
        ComponentDefinition definition;
        InferenceEvaluator evaluator = Begin(out definition);
        InferenceEvaluatorOperandQueryEventContextHandler refuse = context => context.IsPermitted = !(context.Operand is OperandPoint);
        InferencingPlugIn.gInferenceEvaluatorEvents.OnInferenceEvaluatorEventTargetOperandPermitted += refuse;
        try
        {
            Hover(evaluator, Edge(definition, new LineSeg3d(new Point3d(0, 0, 0), new Point3d(4, 0, 0))));
            // No end point to snap to; the segment itself still holds the pointer on it.
            Move(evaluator, 4.3, 0.3);
            Assert.DoesNotContain(evaluator.LastResults.Inferences, i => i.Target is OperandPoint);
            Move(evaluator, 2, 0.3);
            Assert.IsType<InferenceCoincident>(Assert.Single(evaluator.LastResults.Inferences));
            Assert.Equal(0, evaluator.ResultingWorldPosition.y, 9);
        }
        finally
        {
            InferencingPlugIn.gInferenceEvaluatorEvents.OnInferenceEvaluatorEventTargetOperandPermitted -= refuse;
            evaluator.End();
        }
    }

    // A 2 x 2 face at the part's origin, in a body of the part.
    static Face Square(ComponentDefinition part)
    {
        var body = new Body(part.Bodies);
        part.Bodies.Add(body);
        var payload = new Payload(body, new float[] { 0, 0, 0, 2, 0, 0, 2, 2, 0, 0, 2, 0 });
        body.Payloads.Add(payload);
        var face = new Face(payload, new List<int> { 0, 1, 2, 0, 2, 3 }, new Plane(new Point3d(0, 0, 0), new Vector3d(0, 0, 1)));
        body.Faces.Add(face);
        return face;
    }

    // The window draws the document's model, the definition placed by its top instance: the model is put in the scene.
    static ComponentInstance Draw(InferenceEvaluator evaluator, ComponentDefinition definition)
    {
        var top = new ComponentInstance { Child = definition };
        ((ModelSheet3D)evaluator.Document.ActiveModelSheet).Model = new Model { ComponentDefinition = definition, ComponentInstance = top };
        evaluator.Document.DefaultModelWindow.Draw();
        return top;
    }

    // The nearest of what the scene shows along the pointer's ray through the point, or null.
    static PickItem PickAt(InferenceEvaluator evaluator, double x, double y)
    {
        var picks = evaluator.Document.ActiveModelSheet.Scene.Pick(evaluator.Document.DefaultModelWindow.GetRayFromWorld(new Point3d(x, y, 0), 1));
        return picks == null ? null : picks.First.Value;
    }

    [Fact]
    public void PickedFace_AsTheActiveSelection_GivesItsTangentPlane_ASelectionWithNoPickTheDefaultPlane()
    {
        ComponentDefinition definition;
        InferenceEvaluator evaluator = Begin(out definition);
        Face face = Square(definition);
        Draw(evaluator, definition);
        // Seen from low in front: the default plane is then the one facing the camera, y = 0.
        View view = evaluator.Document.ActiveModelSheet.Scene.View;
        view.Position = new Point3d(1, -8.5, 3.1);
        view.Target = new Point3d(1, 1, 0);
        view.Up = new Vector3d(0, 0, 1);
        Application app = Application.ApplicationInstance;
        PickItem pick = PickAt(evaluator, 1, 1);
        app.EventManager.SelectionEvents.FireSelect(new SelectionEventContext(app, evaluator.Document, new ModelSelection(pick.PathedObjectFull, pick)));
        try
        {
            Assert.True(evaluator.EvaluateInferences(new Point3d(1, 1, 0)));
            Assert.Same(face, Assert.IsType<InferenceSurface>(Assert.Single(evaluator.LastResults.Inferences)).Target.Source.Object);
            Assert.True(evaluator.LastResults.WorldPosition.isEqualTo(new Point3d(1, 1, 0)));
            Assert.True(evaluator.LastResults.WorldPlane.normal.isEqualTo(new Vector3d(0, 0, 1)));

            // Beside the face nothing is picked, and the position stays where it is.
            Assert.Null(PickAt(evaluator, 5, 5));
            Assert.True(evaluator.EvaluateInferences(new Point3d(5, 5, 0)));
            Assert.Empty(evaluator.LastResults.Inferences);
            Assert.True(evaluator.LastResults.WorldPosition.isEqualTo(new Point3d(5, 5, 0)));

            // The face selected with no pick (as a hover or the browser selects it): the default plane.
            app.EventManager.SelectionEvents.FireSelect(new SelectionEventContext(app, evaluator.Document, new Selection(pick.PathedObjectFull)));
            Assert.True(evaluator.EvaluateInferences(new Point3d(5, 5, 0)));
            Assert.True(evaluator.LastResults.WorldPlane.normal.isEqualTo(new Vector3d(0, 1, 0)));
        }
        finally
        {
            app.EventManager.SelectionEvents.Clear();
            evaluator.End();
        }
    }

    [Fact]
    public void PlacedInstances_BoundTheDrawnScene_APickAtEachGivesItsModelPath()
    {
        ComponentDefinition root;
        InferenceEvaluator evaluator = Begin(out root);
        var part = new ComponentDefinition(evaluator.Document);
        Face face = Square(part);
        var a = new ComponentInstance { Child = part, ChildToParentTransform = new Matrix3d(new Point3d(10, 0, 0)) };
        var b = new ComponentInstance { Child = part, ChildToParentTransform = new Matrix3d(new Point3d(0, 20, 0)) };
        root.ReferencedComponentInstances.Add(a);
        root.ReferencedComponentInstances.Add(b);
        ComponentInstance top = Draw(evaluator, root);

        Point3d min, max;
        evaluator.Document.ActiveModelSheet.Scene.ComputeBounds(false).GetAxisAlignedBounds(out min, out max);
        Assert.Equal(new[] { 0.0, 0, 0, 12, 22, 0 }, new[] { min.x, min.y, min.z, max.x, max.y, max.z }.Select(v => Math.Round(v, 3)));
        // The model path of a pick, its containers (placed instances, bodies, faces) left out.
        Func<double, double, object[]> path = (x, y) => PickAt(evaluator, x, y).PathedObjectFull.Where(o => !(o is System.Collections.IEnumerable)).ToArray();
        Assert.Equal(new object[] { top, root, a, part, face.Body, face }, path(11, 1));
        Assert.Equal(new object[] { top, root, b, part, face.Body, face }, path(1, 21));
        Assert.Null(PickAt(evaluator, 1, 1));
        evaluator.End();
    }

    [Fact]
    public void PlacedInstance_PickedAgainAndAgain_HitsWhereItIsPlaced_AndStaysThere()
    {
        ComponentDefinition root;
        InferenceEvaluator evaluator = Begin(out root);
        var part = new ComponentDefinition(evaluator.Document);
        Face face = Square(part);
        root.ReferencedComponentInstances.Add(new ComponentInstance { Child = part, ChildToParentTransform = new Matrix3d(new Point3d(10, 0, 0)) });
        Draw(evaluator, root);

        // Each pick works in the instance's space through the inverse of its placement, the placement left as it is.
        for (int i = 0; i < 3; i++)
        {
            PickItem pick = PickAt(evaluator, 10.5, 0.5);
            Assert.Same(face, pick.PathedObjectFull.Last());
            Assert.True(pick.PointWorld.isEqualTo(new Point3d(10.5, 0.5, 0)));
        }
        Point3d min, max;
        evaluator.Document.ActiveModelSheet.Scene.ComputeBounds(false).GetAxisAlignedBounds(out min, out max);
        Assert.True(min.isEqualTo(new Point3d(10, 0, 0)));
        Assert.Null(PickAt(evaluator, -10, 0));
        evaluator.End();
    }
}
