// Stand-in for the modeller's object model: a sketch holds its points and curves; the browser shows it (a browser object).
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Body.Objects;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;

namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class Sketch : Autodesk.Catalyst.Components.Interfaces.Cloning.IPasteContainer, Autodesk.Catalyst.Components.Interfaces.Display.IDisplayNode, IFreewayBrowserObject
    {
        /// <summary>Whether the sketch only serves a command for a while (not edited as a sketch).</summary>
        public bool WorkAsTransient { get; set; }

        private readonly SketchPoints mPoints = new SketchPoints();
        private readonly SketchCurves mCurves = new SketchCurves();

        public Sketch(Sketches sketches, int index)
        {
            Sketches = sketches;
            Index = index;
        }

        // Application setting: sketch constraints are kept by the sketch itself rather than inferred
        // by the solver.
        public static bool UseNewSketchConstraint { get; set; }

        // Application setting: sketch dimensions are kept by the sketch itself.
        public static bool UseNewSketchDimension { get; set; }

        /// <summary>The sketch last made active in a sheet (Freeway3DCreationContext.ActiveSketch), or null.</summary>
        public static Sketch GetActiveSketch()
        {
            return sActiveSketch;
        }

        internal static Sketch sActiveSketch;

        public Sketches Sketches { get; private set; }

        /// <summary>The axis-aligned block round the sketch's points, in the sketch's coordinates.</summary>
        public Autodesk.Catalyst.Components.Core.Math.BoundBlock3d GetOrthoBoundingBlock()
        {
            Autodesk.Catalyst.Components.Core.Math.BoundBlock3d block = new Autodesk.Catalyst.Components.Core.Math.BoundBlock3d();
            foreach (SketchPoint point in Points)
                block.orthoExtend(point.Point);
            return block;
        }

        public int Index { get; private set; }

        public SketchPoints Points
        {
            get { return mPoints; }
        }

        public SketchCurves Curves
        {
            get { return mCurves; }
        }

        /// <summary>The profile bodies the sketch's closed curves make.</summary>
        public Bodies Bodies
        {
            get { return mBodies ?? (mBodies = new Bodies(new SketchBodiesOwner())); }
        }

        public bool FreewayObjectVisible { get; set; } = true;

        private Bodies mBodies;

        // The sketch is in no storage here; its bodies are owned by this placeholder.
        private class SketchBodiesOwner : StorageObject
        {
            public SketchBodiesOwner() : base((IStorageProvider)null) { }
        }
    
        /// <summary>The sketch's frame in its component: x and y axes in the sketch plane, z its normal.</summary>
        /// <summary>The part the sketch was made in.</summary>
        public Autodesk.Catalyst.Components.Model.Objects.Part ComponentDefinition { get; set; }

        public Autodesk.Catalyst.Components.Core.Math.Matrix3d Transform { get; set; } = Autodesk.Catalyst.Components.Core.Math.Matrix3d.Identity;

        /// <summary>How the view is set when sketching starts or ends.</summary>
        public enum CameraSetting
        {
            SaveStartupCamera,
            RestoreStartupCamera,
        }

        private readonly List<SketchGeomConstraint> mGeomConstraints = new List<SketchGeomConstraint>();
        private readonly List<SketchDimConstraint> mDimConstraints = new List<SketchDimConstraint>();

        /// <summary>Raised when the sketch's geometry changed.</summary>
        public event System.EventHandler Updated;

        public List<SketchGeomConstraint> GeomConstraints
        {
            get { return mGeomConstraints; }
        }

        public List<SketchDimConstraint> DimConstraints
        {
            get { return mDimConstraints; }
        }

        /// <summary>The geometric constraints whose geometries are all still in the sketch.</summary>
        public List<SketchGeomConstraint> ValidGeomConstraints
        {
            get { return mGeomConstraints.FindAll(c => c.SketchGeoms == null || c.SketchGeoms.TrueForAll(Holds)); }
        }

        /// <summary>The dimensions (the stand-in keeps no dimension geometry to check).</summary>
        public List<SketchDimConstraint> ValidDimConstraints
        {
            get { return new List<SketchDimConstraint>(mDimConstraints); }
        }

        /// <summary>The sketch's points, then its curves.</summary>
        public List<SketchGeometry> Geometries
        {
            get
            {
                List<SketchGeometry> geometries = new List<SketchGeometry>(mPoints);
                geometries.AddRange(mCurves);
                return geometries;
            }
        }

        /// <summary>The sketch point at the position, or null.</summary>
        public SketchPoint GetSketchPointForPosition(Autodesk.Catalyst.Components.Core.Math.Point3d position)
        {
            return mPoints.Find(p => p.Point.isEqualTo(position, Autodesk.Catalyst.Components.Core.Math.Tol.defaultTol));
        }

        /// <summary>Scales every point of the sketch by the factor about the centre.</summary>
        public void ScaleGeometries(double factor, Autodesk.Catalyst.Components.Core.Math.Point3d center)
        {
            foreach (SketchPoint point in mPoints)
                point.Point = center + (point.Point - center) * factor;
            foreach (SketchCurve curve in mCurves)
            {
                SketchCircArc arc = curve as SketchCircArc;
                if (arc != null)
                    arc.Radius *= factor;
                SketchEllipArc ellipse = curve as SketchEllipArc;
                if (ellipse != null)
                {
                    ellipse.MajorAxis = ellipse.MajorAxis * factor;
                    ellipse.MinorAxis = ellipse.MinorAxis * factor;
                }
            }
        }

        public void FireUpdatedEvent(object sender)
        {
            if (Updated != null)
                Updated(sender, System.EventArgs.Empty);
        }

        /// <summary>Re-solves the constraints (the solver is outside the stand-in).</summary>
        public void UpdateGeomConstraint()
        {
        }

        /// <summary>Redraws the sketch; there is no display here.</summary>
        public void UpdateGraphics()
        {
        }

        /// <summary>Re-places pinned dimensions; there is no display here.</summary>
        public void UpdatePinnedDim()
        {
        }

        public object BrowserParent()
        {
            return Sketches;
        }

        /// <summary>True while the sketch is open for editing.</summary>
        public bool IsEditing { get; private set; }

        public void EditSketch()
        {
            IsEditing = true;
        }

        /// <summary>Opens the sketch for editing.</summary>
        public void Edit()
        {
            IsEditing = true;
        }

        /// <summary>Re-places the sketch's cameras after its transform changed; there is no display here.</summary>
        public void RecomputeCameraInfo()
        {
        }

        public void Close()
        {
            IsEditing = false;
        }

        /// <summary>Makes sure the sketch is ready for editing.</summary>
        public void EnsureSketch()
        {
            IsEditing = true;
        }

        public void ToggleVisibility()
        {
            FreewayObjectVisible = !FreewayObjectVisible;
        }

        #region browser
        // a sketch node: its name, its visibility (above), nothing under it
        public string FreewayDisplayName { get; set; }
        string IFreewayBrowserObject.FreewayEditableName { get { return FreewayDisplayName; } set { FreewayDisplayName = value; } }
        List<IFreewayBrowserObject> IFreewayBrowserObject.BrowseableObjects() { return new List<IFreewayBrowserObject>(); }
        PathedObject IFreewayBrowserObject.GetPathForBrowserNode(PathedObject browserOccurencePath) { return new PathedObject(new List<object>(browserOccurencePath) { this }); }
        Dictionary<string, string> IFreewayBrowserObject.Info() { return new Dictionary<string, string>(); }
        BrowserNodeType IFreewayBrowserObject.BrowserNodeType() { return BrowserNodeType.Sketch; }
        bool IFreewayBrowserObject.IsGroupNodeEmpty() { return false; }
        #endregion

        /// <summary>Whether the view turned to face the sketch when it started.</summary>
        public bool ChangeView { get; set; }

        /// <summary>A sketch made only to show a preview.</summary>
        public bool Previewed { get; set; }

        public List<Autodesk.Catalyst.Components.Core.Math.Point3d> GlyphPositions { get; set; }

        public SketchGrid Grid
        {
            get { return mGrid ?? (mGrid = new SketchGrid(this)); }
        }

        private SketchGrid mGrid;

        /// <summary>The document the sketch is in.</summary>
        public Autodesk.Catalyst.Components.Model.Objects.ModelDocument ModelDocument { get; set; }

        /// <summary>The face the sketch was placed on and the point picked on it.</summary>
        public Autodesk.Catalyst.Freeway.Components.FITag.TagIdType PlacementFace { get; private set; }

        public Autodesk.Catalyst.Components.Core.Math.Point3d PlacementPoint { get; private set; }

        public void SetPlacementFace(Autodesk.Catalyst.Freeway.Components.FITag.TagIdType faceId, Autodesk.Catalyst.Components.Core.Math.Point3d pickPoint)
        {
            PlacementFace = faceId;
            PlacementPoint = pickPoint;
        }

        /// <summary>The camera's place when sketching started, restored when it ends.</summary>
        public Autodesk.Catalyst.Components.Core.Math.Point3d StartupCameraPosition { get; private set; }

        public Autodesk.Catalyst.Components.Core.Math.Point3d StartupCameraTarget { get; private set; }

        public void SaveCameraInformation(Autodesk.Catalyst.Components.Model.Objects.Camera camera, Autodesk.Catalyst.Components.Core.Math.Point3d pickPoint)
        {
            StartupCameraPosition = camera.Position;
            StartupCameraTarget = camera.Target;
            PlacementPoint = pickPoint;
        }

        /// <summary>Sets the view for sketching; the stand-in's views draw nothing, so the camera stays.</summary>
        public void SetCamera(Autodesk.Catalyst.Components.Model.Objects.Camera camera, CameraSetting setting)
        {
        }

        private bool Holds(SketchGeometry geometry)
        {
            SketchPoint point = geometry as SketchPoint;
            return point != null ? mPoints.Contains(point) : mCurves.Contains(geometry as SketchCurve);
        }
    
        /// <summary>Takes in the pasted sketch geometry, the cloning service's latest copies: each point, and each
        /// curve with the points it is built on; a point of the original that was not copied with it is copied
        /// here (once), so the copy shares no point with its original.</summary>
        public void Paste(Autodesk.Catalyst.Components.Interfaces.Cloning.PasteContainerContext context)
        {
            List<IStorageObject> pasted = Autodesk.Catalyst.Components.Framework.Utilities.CloneManager.Instance.ClonedObjects;
            Dictionary<SketchPoint, SketchPoint> copies = new Dictionary<SketchPoint, SketchPoint>();
            System.Func<SketchPoint, SketchPoint> own = point =>
            {
                SketchPoint copy;
                if (point == null || pasted.Contains(point))
                    return point;
                if (!copies.TryGetValue(point, out copy))
                    copies[point] = copy = new SketchPoint(point.Point, this, point.IsProjected);
                return copy;
            };
            foreach (IStorageObject pastedObject in pasted)
            {
                SketchGeometry geometry = pastedObject as SketchGeometry;
                if (geometry == null)
                    continue;
                geometry.Sketch = this;
                SketchPoint point = geometry as SketchPoint;
                if (point != null)
                {
                    point.CurveUses.RemoveAll(curve => !pasted.Contains(curve));
                    mPoints.Add(point);
                }
                SketchCurve pastedCurve = geometry as SketchCurve;
                if (pastedCurve == null)
                    continue;
                pastedCurve.StartPoint = own(pastedCurve.StartPoint);
                pastedCurve.EndPoint = own(pastedCurve.EndPoint);
                if (pastedCurve is SketchCircArc)
                    ((SketchCircArc)pastedCurve).CenterPoint = own(((SketchCircArc)pastedCurve).CenterPoint);
                if (pastedCurve is SketchEllipArc)
                    ((SketchEllipArc)pastedCurve).CenterPoint = own(((SketchEllipArc)pastedCurve).CenterPoint);
                List<SketchPoint> fitPoints = pastedCurve is SketchSpline ? ((SketchSpline)pastedCurve).FitPoints : new List<SketchPoint>();
                for (int i = 0; i < fitPoints.Count; i++)
                    fitPoints[i] = own(fitPoints[i]);
                foreach (SketchPoint used in pastedCurve.DeleteNominees)
                {
                    if (!used.CurveUses.Contains(pastedCurve))
                        used.CurveUses.Add(pastedCurve);
                }
                mCurves.Add(pastedCurve);
            }
        }

        public Autodesk.Catalyst.Components.Interfaces.Storage.IStorageObject GraphicsCache { get; set; }

        private readonly SketchGraphicsFactory mGraphicsFactory = new SketchGraphicsFactory();

        /// <summary>Builds the sketch's display nodes (no display here: it builds none).</summary>
        public Autodesk.Catalyst.Components.Interfaces.Display.IDisplayNodeGraphicsFactory GraphicsFactory
        {
            get { return mGraphicsFactory; }
        }

        private class SketchGraphicsFactory : Autodesk.Catalyst.Components.Interfaces.Display.IDisplayNodeGraphicsFactory
        {
            public void Create(Autodesk.Catalyst.Components.Interfaces.Display.DisplayNodeGraphicsFactoryCreateRequest request) { }
            public void Attach(Autodesk.Catalyst.Components.Interfaces.Display.DisplayNodeGraphicsFactoryAttachRequest request) { }
            public void Update(Autodesk.Catalyst.Components.Interfaces.Display.DisplayNodeGraphicsFactoryUpdateRequest request) { }
            public void Detach(Autodesk.Catalyst.Components.Interfaces.Display.DisplayNodeGraphicsFactoryDetachRequest request) { }
        }
    }
}
