using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.Catalyst.Components.Body.Adorners;
using Autodesk.Catalyst.Components.Body.Events;
using Autodesk.Catalyst.Components.Body.Metrics;
using Autodesk.Catalyst.Components.Body.Objects;
using Autodesk.Catalyst.Components.Body.Selections;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Display.Attributes;
using Autodesk.Catalyst.Components.Display.Graph;
using Autodesk.Catalyst.Components.Display.Scene;
using Autodesk.Catalyst.Components.Framework.Events;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Framework.Selections;
using Autodesk.Catalyst.Components.Interfaces.Cloning;
using Autodesk.Catalyst.Components.Interfaces.Display;
using Autodesk.Catalyst.Components.Interfaces.Framework;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Components.Storage.Binary;
using Autodesk.Catalyst.Components.Storage.Cloning;
using Xunit;

// One class, so the tests share the activated plug-ins one after another.
public class BodyTests
{
    static string Activate()
    {
        var output = new StringWriter();
        TextWriter console = Console.Out;
        Console.SetOut(output);
        try
        {
            Assert.Equal(0, PlugInHost.Program.Main(new[] { typeof(Scene).Assembly.Location, typeof(Body).Assembly.Location }));
        }
        finally { Console.SetOut(console); }
        return output.ToString();
    }

    // A body of a component definition of a new model document kept in a storage that writes to the stream:
    // a unit square face (two triangles) on one payload, with the edge along x.
    static Body UnitSquare(MemoryStream stream, out Face face, out Edge edge)
    {
        Bodies bodies;
        return UnitSquare(stream, out bodies, out face, out edge);
    }

    static Body UnitSquare(MemoryStream stream, out Bodies bodies, out Face face, out Edge edge)
    {
        if (Application.ApplicationInstance == null || Application.ApplicationInstance.EventManager["Catalyst-Events-Body"] == null)
            Activate();
        var provider = new StorageProvider(new StorageContext(new StorageProviderDescriptorMemory()), new BinaryWriter(stream));
        var document = new ModelDocument { StorageProvider = provider };
        Application.ApplicationInstance.ActiveDocument = document;
        bodies = new ComponentDefinition(document).Bodies;
        var body = new Body(bodies);
        bodies.Add(body);
        var payload = new Payload(body, new float[] { 0, 0, 0, 1, 0, 0, 1, 1, 0, 0, 1, 0 });
        body.Payloads.Add(payload);
        face = new Face(payload, new List<int> { 0, 1, 2, 0, 2, 3 }, new Plane(new Point3d(0, 0, 0), new Vector3d(0, 0, 1)));
        body.Faces.Add(face);
        edge = new Edge(payload, new[] { 0, 1 }, new LineSeg3d(new Point3d(0, 0, 0), new Point3d(1, 0, 0)));
        body.Edges.Add(edge);
        face.Add(edge);
        return body;
    }

    static Scene SceneOf(Bodies bodies)
    {
        var scene = new Scene((IStorageProvider)null);
        ((DisplayNodeGraphicsFactory)bodies.GraphicsFactory).AttachChild(scene.TopNode, bodies);
        return scene;
    }

    [Fact]
    public void PlugIn_ActivatedByHost_RegistersTypesEventsAndAnswersAdornerQueries()
    {
        string output = Activate();
        Assert.Contains("registered factory c4872e25-809e-40b6-9035-37e8fbc80f98: Bodies, Body, Payloads", output);
        Application app = Application.ApplicationInstance;
        Assert.IsType<BodyEvents>(app.EventManager["Catalyst-Events-Body"]);
        Assert.IsType<BodiesEvents>(app.EventManager["Catalyst-Events-Bodies"]);

        Face face;
        Edge edge;
        Body body = UnitSquare(new MemoryStream(), out face, out edge);
        var select = new SelectionEventQueryAdornerContext(app, app, new PathedObject(new object[] { body, body.Faces, face }));
        app.EventManager.SelectionEvents.FireQuerySelectionAdorner(select);
        Assert.Equal("AggregateMeshAdorner", Assert.IsAssignableFrom<AggregateAdorner>(select.Adorner).GetType().Name);

        var hover = new SelectionEventQueryAdornerContext(app, app, new PathedObject(new object[] { body, body.Edges, edge }));
        app.EventManager.SelectionEvents.FireQueryHighlightAdorner(hover);
        Assert.Equal(LineAdornerStyles.SelectionPreview, Assert.IsType<LineAdorner>(hover.Adorner).LineStyle);
    }

    [Fact]
    public void Body_BuiltFromPayloads_IsQueriedAndRaisesItsEvents()
    {
        Activate();
        var added = new List<Body>();
        var entityEvents = new List<Entity>();
        ((BodiesEvents)Application.ApplicationInstance.EventManager["Catalyst-Events-Bodies"]).OnBodyEventAdded += c => added.Add(c.Body);
        ((BodyEvents)Application.ApplicationInstance.EventManager["Catalyst-Events-Body"]).OnEntityAdded += c => entityEvents.Add(c.Entity);

        Face face;
        Edge edge;
        Body body = UnitSquare(new MemoryStream(), out face, out edge);

        Assert.Equal(new[] { body }, added);
        Assert.Equal(new Entity[] { face, face, edge, edge }, entityEvents); // before and after each add
        Assert.True(face.Has(edge) && body.HasFaceEdgeAssociation);
        Assert.Equal(new Entity[] { edge, face }, body.EntityEnumerator.ToArray());
        Assert.Same(body, face.Body);
        Point3d min = new Point3d(), max = new Point3d();
        body.GetOrthoBoundingBlock(new Matrix3d()).getMinMaxPoints(ref min, ref max);
        Assert.Equal(new[] { 0.0, 0.0, 0.0, 1.0, 1.0, 0.0 }, new[] { min.x, min.y, min.z, max.x, max.y, max.z });
    }

    [Fact]
    public void Body_InAScene_IsHighlightedWhileSelectedAndHiddenByItsVisibility()
    {
        Bodies bodies;
        Face face;
        Edge edge;
        Body body = UnitSquare(new MemoryStream(), out bodies, out face, out edge);
        Application app = Application.ApplicationInstance;
        SceneOf(bodies);
        var bodiesNode = (Node)bodies.GraphicsCache;
        Assert.IsType<Instance>(face.GraphicsCache);

        var select = new SelectionEventQueryAdornerContext(app, app, new PathedObject(new object[] { bodies, body, body.Faces, face }));
        app.EventManager.SelectionEvents.FireQuerySelectionAdorner(select);
        app.ActiveDocument.Adorners.Add(select.Adorner);
        // the face's highlight and its edge's line highlight, on paths from the bodies' node
        Assert.Equal(2, bodiesNode.Attributes.OfType<ShaderAttribute>().Count());
        app.ActiveDocument.Adorners.Remove(select.Adorner);
        Assert.Empty(bodiesNode.Attributes.OfType<ShaderAttribute>());

        // a thread on the face: its material is the thread texture, its node a copy of the face's geometry
        var thread = new Autodesk.Catalyst.Components.Body.Objects.Thread(face) { Radius = 1, Pitch = 0.5 };
        thread.GenerateThread((Document)app.ActiveDocument);
        Assert.NotNull(thread.Material.DiffuseTexture.Image);
        body.AddThread(thread);
        Assert.Same(((Instance)face.GraphicsCache).Geometry, Assert.IsType<Instance>(thread.GraphicsCache).Geometry);

        body.Visible = false;
        var hidden = ((Node)body.GraphicsCache).Attributes.OfType<VisibilityAttribute>().Single();
        Assert.Equal(new byte[] { 151, 21 }, new[] { hidden.ClientId, hidden.Priority });
        body.Visible = true;
        Assert.Empty(((Node)body.GraphicsCache).Attributes.OfType<VisibilityAttribute>());
    }

    [Fact]
    public void Body_SavedAndLoaded_KeepsItsEntitiesAssociationsAndTraits()
    {
        var stream = new MemoryStream();
        Face face;
        Edge edge;
        Body body = UnitSquare(stream, out face, out edge);
        body.Visible = false;
        face.Opacity = 0.5f;
        IStorageProvider writer = body.StorageProvider;
        writer.SaveObject("Body", body);
        ((StorageProvider)writer).Close();

        var reader = new StorageProvider(new StorageContext(new StorageProviderDescriptorMemory()), new BinaryReader(new MemoryStream(stream.ToArray())));
        var loaded = (Body)((IStorageProvider)reader).LoadObject("Body");
        Face loadedFace = loaded.Faces.Single();
        Assert.Equal(new[] { 0, 1, 2, 0, 2, 3 }, loadedFace.PayloadIndicesArray);
        Assert.Equal(12, loadedFace.Payload.CoordinatesArray.Length);
        Assert.True(loadedFace.Has(loaded.Edges.Single()));
        Assert.False(loaded.Visible);
        Assert.Equal(0.5f, loadedFace.Opacity);
        Assert.IsType<ComponentDefinition>(loaded.Owner);
    }

    [Fact]
    public void Clone_TakesTheWholeBodyAndRefusesALoneEntity()
    {
        Face face;
        Edge edge;
        Body body = UnitSquare(new MemoryStream(), out face, out edge);
        var copy = new ClonePreparationContext(new IStorageObject[0]);
        Assert.Throws<Exception>(() => copy.PrepareForCloning(face));

        copy = new ClonePreparationContext(new IStorageObject[0]);
        copy.PrepareForCloning(body);
        Assert.True(copy.IsObjectProcessedForClone(face) && copy.IsObjectProcessedForClone(edge.Payload));
        Assert.True(copy.IsCutOff(body.Owner)); // the owner stays behind

        var stream = new MemoryStream();
        var provider = new CloneStorageProvider((StorageProvider)body.StorageProvider, new StorageContext(new StorageProviderDescriptorMemory()), new BinaryWriter(stream), copy);
        ((IStorageProvider)provider).SaveObject("Body", body);
        provider.Close();
        var reader = new StorageProvider(new StorageContext(new StorageProviderDescriptorMemory()), new BinaryReader(new MemoryStream(stream.ToArray())));
        var clone = (Body)((IStorageProvider)reader).LoadObject("Body");
        Assert.NotSame(face, clone.Faces.Single());
        Assert.Equal(face.PayloadIndicesArray, clone.Faces.Single().PayloadIndicesArray);
        Assert.True(clone.Faces.Single().Has(clone.Edges.Single()));
    }

    [Fact]
    public void Coalesce_MergesPayloadsOfTheSameFeaturesAndCountsThem()
    {
        Face face;
        Edge edge;
        Body body = UnitSquare(new MemoryStream(), out face, out edge);
        var second = new Payload(body, new float[] { 2, 0, 0, 3, 0, 0, 3, 1, 0 });
        body.Payloads.Add(second);
        var triangle = new Face(second, new List<int> { 0, 1, 2 }, null);
        body.Faces.Add(triangle);

        Autodesk.Catalyst.Components.Core.Utility.ApplicationInformation.IsPerfMonActive = true;
        try
        {
            NumberOfPayloadsCoalesced.Instance.Reset();
            body.Coalesce();
            Assert.Equal(1, NumberOfPayloadsCoalesced.Instance.Value);
        }
        finally { Autodesk.Catalyst.Components.Core.Utility.ApplicationInformation.IsPerfMonActive = false; }

        Assert.Equal(1, body.Payloads.Count);
        Assert.Same(face.Payload, triangle.Payload);
        Assert.Equal(new[] { 4, 5, 6 }, triangle.PayloadIndicesArray); // after the square's 4 vertices
        Assert.Equal(new float[] { 3, 1, 0 }, triangle.Payload.CoordinatesArray.Skip(18).ToArray());
    }

    [Fact]
    public void Payloads_StrokeCurvesIntoLinePayloads()
    {
        Face face;
        Edge edge;
        Body body = UnitSquare(new MemoryStream(), out face, out edge);
        Payload payload;
        int[] indices;
        var quarter = new CircArc3d(new Point3d(0, 0, 0), new Vector3d(0, 0, 1), new Vector3d(1, 0, 0), 2, 0, Math.PI / 2);
        Assert.True(body.Payloads.CreatePayloadForCurve3d(quarter, out payload, out indices));
        Assert.Equal(Enumerable.Range(0, 10), indices); // 9 segments of 10 degrees
        List<Point3f> points = payload.Coordinates;
        Assert.All(points, p => Assert.Equal(2.0, Math.Sqrt(p.x * p.x + p.y * p.y), 4));
        Assert.Equal(2.0, points.Last().y, 4);

        Assert.True(body.Payloads.CreatePayloadForCurve3d(new LineSeg3d(new Point3d(0, 0, 0), new Point3d(0, 0, 5)), out payload, out indices));
        Assert.Equal(new[] { 0, 1 }, indices);
    }

    [Fact]
    public void SelectionModes_LetThroughOnlyTheirEntities()
    {
        Face face;
        Edge edge;
        UnitSquare(new MemoryStream(), out face, out edge);
        SelectionEvents events = Application.ApplicationInstance.EventManager.SelectionEvents;
        events.PushSelectionMode(EdgeSelectionMode.Instance);
        var mode = (FilterSelectionMode)events.SelectionMode;
        Assert.True(mode.IsAllowed(edge));
        Assert.False(mode.IsAllowed(face));
        events.PopSelectionMode();

        Assert.True(EntitySelectionMode.Instance.IsAllowed(face) && EntitySelectionMode.Instance.IsAllowed(edge));
        Assert.True(FaceSelectionMode.Instance.IsAllowed(face) && !FaceSelectionMode.Instance.IsAllowed(edge));
        Assert.True(LineSelectionMode.Instance.IsAllowed(edge)); // an edge is a line
        Assert.False(MeshSelectionMode.Instance.IsAllowed(edge));
        Assert.Equal(new[] { typeof(Face) }, FaceSelectionMode.Instance.GetSupportedTypes(null));
    }

    [Fact]
    public void Mesh_TriangleStripsAreExpandedIntoTriangleLists()
    {
        Face face;
        Edge edge;
        UnitSquare(new MemoryStream(), out face, out edge);
        face.ProcessJTIndices(new List<int> { 4, 3 });
        Assert.Equal(new[] { 0, 1, 2, 3, 2, 1, 4, 5, 6 }, face.PayloadIndicesArray);
        face.ProcessHoopsIndices(new List<int> { 4, 0, 1, 2, 3 });
        Assert.Equal(new[] { 0, 1, 2, 0, 2, 3 }, face.PayloadIndicesArray);
    }

    // While the body is coalesced its faces' node is disabled once; with no coalesced meshes left it is enabled again.
    [Fact]
    public void Coalesce_DroppedToNone_EnablesTheFacesAgain()
    {
        Bodies bodies;
        Face face;
        Edge edge;
        Body body = UnitSquare(new MemoryStream(), out bodies, out face, out edge);
        SceneOf(bodies);
        var faces = (Node)body.Faces.GraphicsCache;
        body.Coalesce();
        body.Coalesce();
        Assert.Single(faces.Attributes.OfType<DisabledAttribute>());
        body.Faces.Remove(face);
        Assert.Empty(faces.Attributes.OfType<DisabledAttribute>());
    }

    // A face with a texture map keeps one decal on its node however often its material is updated.
    [Fact]
    public void Mesh_MaterialUpdatedTwice_KeepsOneDecal()
    {
        Bodies bodies;
        Face face;
        Edge edge;
        UnitSquare(new MemoryStream(), out bodies, out face, out edge);
        var image = new Autodesk.Catalyst.Components.Interfaces.Core.ResourceImage(face._StorageProvider) { Image = new System.Drawing.Bitmap(1, 1) };
        face.TextureMaps.Add(new TextureMap(face.TextureMaps) { Texture = image, Coordinates = new float[8] });
        SceneOf(bodies);
        var update = new DisplayNodeGraphicsFactoryUpdateRequest(new TypedPathedObject<IDisplayNode, IDisplayNode>(face), UpdateFlags.Material);
        face.GraphicsFactory.Update(update);
        face.GraphicsFactory.Update(update);
        Assert.Single(((Node)face.GraphicsCache).Attributes.OfType<DecalAttribute>());
    }

    // With one library material for the whole body its node disables the children's appearances; a style update after
    // the resolution changed to the node's own material winning drops that with the old appearance.
    [Fact]
    public void Body_StyleUpdatedAfterItsMaterialResolutionChanged_NoLongerDisablesChildAppearances()
    {
        Bodies bodies;
        Face face;
        Edge edge;
        Body body = UnitSquare(new MemoryStream(), out bodies, out face, out edge);
        body.ProteinMaterial = new Autodesk.Catalyst.Components.Interfaces.Core.ProteinMaterial((IStorageProvider)null);
        SceneOf(bodies);
        var node = (Node)body.GraphicsCache;
        Assert.Single(node.Attributes.OfType<DisabledAttribute>());

        body.ProteinMaterialResolution = Autodesk.Catalyst.Components.Interfaces.Core.ProteinMaterialResolution.NodeMaterialWins;
        body.GraphicsFactory.Update(new DisplayNodeGraphicsFactoryUpdateRequest(new TypedPathedObject<IDisplayNode, IDisplayNode>(body), UpdateFlags.Style));
        Assert.Single(node.Attributes.OfType<AppearanceAttribute>());
        Assert.Empty(node.Attributes.OfType<DisabledAttribute>());
    }
}
