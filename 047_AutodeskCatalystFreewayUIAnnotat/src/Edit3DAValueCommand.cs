using System;
using System.Collections.Generic;
using System.Drawing;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Framework.Events;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Components.OverlayControls.Glyph;
using Autodesk.Catalyst.Freeway.CommandFramework;
using Autodesk.Catalyst.Freeway.CommandFramework.HUDControls;
using Autodesk.Catalyst.Freeway.Components.FITag;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Autodesk.Catalyst.Freeway.Properties;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Names = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names;
using Autodesk.Catalyst.Freeway.UI.Controls.ContextMenu.Manager;
using Autodesk.Catalyst.Freeway.UI.Controls.Glyph.Controls;
using WinForms = System.Windows.Forms;
namespace Autodesk.Catalyst.Freeway.UI.AnnotationCommands
{
	/// <summary>
	/// Called to edit a Freeway3DADimension, including ones created on a Annotation Plane
    /// that was placed in a surface body.
    /// 
    /// The basic flow through this command is that a "Pushpin" glyph is shown on one
    /// of the two endpoints of the main dimension line from a Freeway3DADimension.
    /// This glyph (see AnchorSideOfDimension), is the draggable itself -- the glyph
    /// has HUD interaction associated with it such that clicking on it and typing/dragging
    /// changes the offset distance to the references.
    /// 
    /// There is another interactor: Freeway3DAEditValueInteractor, which is always created along
    /// with Edit3DAValueCommand -- that interactor is basically responsible for the glyph
    /// interation and making a request to move the dimension line from one reference to
    /// another.
    /// 
    /// On the HUD end, when the pushpin glyph is dragged by the user, it moves as usual along
    /// the nearest body or surface face where a mouse action is registered, using the 
    /// Application.EventManager.MouseEvents.OnMouseEventMove callback (see mouseEvents_OnMouseEventMove
    /// in this code).  But at the same time the HUD writes new values into the Dimension's and updates
    /// it's display node.
	/// </summary>
	public class Edit3DAValueCommand : FreewayCommand
	{
        /// <summary>
        /// Interactor that controls the specific cursor/mouse operations for the Edit3DAValueCommand
        /// </summary>
        private Freeway3DAEditValueInteractor mInteractor;

        /// <summary>
        /// Dimension being edited
        /// </summary>
        private Freeway3DADimension mDimForEdit;

        /// <summary>
        /// Pushpin Glyph that shows the anchor side to edit.
        /// </summary>
        private static FreewayGlyph mPushpinGlyph = null;

        /// <summary>
        /// When the dialog (HistoryGlyphSelector) is shown, the whole command needs to be suspended
        /// to avoid funny behaviors -- track this flag and avoid running the mouse callback
        /// when its set to true.
        /// </summary>
        private bool mbSuspend = false;

		#region Constructor
		/// <summary>
		/// Initializes a new instance of the <see cref="Edit3DAValueCommand"/> class.
		/// </summary>
		/// <param name="application">The application this command is registered with.</param>
		public Edit3DAValueCommand(Application application)
			: base(application)
		{
            // Handlers are attached once per command instance and are never detached in this
            // class, so they fire for every double-click and mouse move for the command's
            // lifetime.
            MouseEvents mouseEvents = Application.EventManager.MouseEvents;

            mouseEvents.OnMouseEventDoubleClick += new MouseEventContextHandler(mouseEvents_OnMouseEventDoubleClick);
            mouseEvents.OnMouseEventMove += new MouseEventContextHandler(mouseEvents_OnMouseEventMove);

			// The command's work is done by the interactor made in CreateCommandInteractor, which
			// is what sets mInteractor.
			IsInteractorBased = true;
			FocusReset = false;
		}
		#endregion

		#region Properties
        public Freeway3DAEditValueInteractor Interactor
        {
            get { return mInteractor; }
            set { mInteractor = value; }
        }
        public override string UniqueIdentifier
        {
            get { return Names.Commands.Edit3DAValueCommand; }
        }
        public override bool Enabled
        {
            get 
            {
                if (Application.ActiveDocument is FreewayDocument)
                {
                    return true;
                }
                return false;
            }
        }
        /// <summary>
        /// The pushpin glyph is held in a static field, so all instances of this command share one
        /// glyph; the setter replaces it for every instance.
        /// </summary>
        public FreewayGlyph PushpinGlyph
        {
            get { return Edit3DAValueCommand.mPushpinGlyph; }
            set { Edit3DAValueCommand.mPushpinGlyph = value; }
        }
        public Freeway3DADimension Dimension
        {
            get { return mDimForEdit; }
            set { mDimForEdit = value; }
        }
        public bool Suspend
        {
            get { return mbSuspend; }
            set { mbSuspend = value; }
        }
		#endregion

		#region Public methods
        /// <summary>
        /// Checks to see if the dimension's line, which is in the reference plane, would
        /// be parallel to the dimension cursors which are in the annotation plane.
        /// </summary>
        /// <returns>True if the planes are parallel</returns>
        public static bool IsAnnotationPlaneParallelWithLinePlane(Freeway3DADimension dimension)
        {
            // Starts true, so a dimension that is neither a one-line linear, two-line angular nor
            // two-line linear dimension, or whose end points cannot be read or have an unexpected
            // count, is treated as parallel and passes this check.
            bool parallel = true;

            List<Point3d> pts = new List<Point3d>();
            Freeway3DAOneLineLinearDim oneLineLinearDim = dimension as Freeway3DAOneLineLinearDim;
            if (oneLineLinearDim != null)
            {
                if (dimension.GetEdgeEndPoints(ref pts))
                {
                    // There should be two points which are the dimension line end points.
                    if (pts.Count == 2)
                    {
                        Line3d line = new Line3d(pts[0], pts[1]);
                        if (!line.isParallelTo(dimension.AnnotationPlane.Location, Tol.defaultTol))
                        {
                            parallel = false;
                        }
                    }
                }
            }

            Freeway3DATwoLineAngularDim angularDim = dimension as Freeway3DATwoLineAngularDim;
            Freeway3DATwoLineLinearDim twoLineLinearDim = dimension as Freeway3DATwoLineLinearDim;
            // Both pts lists reuse the same list; a one-line linear dimension that is also one of
            // these types would see points appended, not replaced, unless GetEdgeEndPoints clears
            // the list.
            if (angularDim != null || twoLineLinearDim != null)
            {
                //there should be four points
                if (dimension.GetEdgeEndPoints(ref pts))
                {
                    if (pts.Count == 4)
                    {
                        //since we know 4 points, will check the dimension line which made by pts[0], pts[1], pts[2] and pts[0], pts[1], pts[3]
                        BoundedPlane dimLinePlane = new BoundedPlane(pts[0], pts[1], pts[2]);
                        BoundedPlane dimLinePlane1 = new BoundedPlane(pts[0], pts[1], pts[3]);
                        // Only false when neither candidate plane (pts 0,1,2 or pts 0,1,3) is
                        // parallel; one parallel plane is enough.
                        if (!dimLinePlane.isParallelTo(dimension.AnnotationPlane.Location, Tol.defaultTol) &&
                            !dimLinePlane1.isParallelTo(dimension.AnnotationPlane.Location, Tol.defaultTol))
                        {
                            parallel = false;
                        }
                    }
                }
            }

            return parallel;
        }

        /// <summary>
        /// Ok to edit routine, responsible for answering whether it is okay to create requests
        /// based on the condition of a dimension.
        /// </summary>
        /// <param name="dim">The dimension</param>
        /// <param name="pathToDim">Path to the dimension.</param>
        /// <returns>True if dimension conditions are ok to show for edit.</returns>
        public static bool dimOkToEdit(Freeway3DADimension dim, FreewayOccurrencePath pathToDim)
        {
            // Checks run cheapest and most decisive first; any single failure rejects the edit,
            // and true needs every check to pass.
            if (dim.AreRefEdgesOnSurface())
            {
                return false;
            }

            if (!IsAnnotationPlaneParallelWithLinePlane(dim))
            {
                return false;
            }

            // This next block of code checks to see if the 3DA can be edited.
            // If a dimension resides in the reference plane via the annotation
            // plane, but references reside in a child body
            // or in child components, not all affected bodies will get moved
            // when the dimension is edited.  This is because the move routine
            // start at the body containing the annotation plane and only checks
            // children.  If the annotaion plane is in a child body, the operation
            // cannot be performed.
            // In the next block, if the references are not on the same component,
            // answer false.
            if (!dim.RefsOnSameComponent() || pathToDim.Length != 1)
            {
                return false;
            }

            // Check the current status on the dimension
            // Since this is only called by manual editing we'll ignore the editAllowed flag
            //	its only important for the association update
            if (!dim.AreReferencesValid())
            {
                return false;
            }

            // is the relationship okay?
            List<TagIdType> referencedDims = new List<TagIdType>();
            List<TagIdType> circularDims = new List<TagIdType>();
            if (!dim.GetReferencesForRelationship(referencedDims, circularDims))
                return false;

            // A null relationship is accepted; only a present relationship with invalid entities
            // rejects.
            if (dim.Relationship != null && dim.Relationship.AllEntitiesValid == false)
                return false;

            return true;
        }
        /// <summary>
        /// Glyph that shows the falsy intersection of dim's line from a reference when
        /// the cursor is near the end point.  "Falsy" refers to regular geometry intersection
        /// being done manually, so it can love outside the body or surface being measured.
        /// </summary>
        /// <param name="pointGlyph">Point to which the glyph is positioned</param>
        private void CreatePushpinGlyph(Point3d pointGlyph)
        {
            // if mPushpingGlyph is null, then create a new one.
            if (null == mPushpinGlyph)
            {
                FreewayGlyphStruct glyphStruct = new FreewayGlyphStruct(FreewayResource.PushpinGlyphSelectionDefault,
                                                                        FreewayResource.PushpinGlyphSelectionHighlight,
                                                                        pointGlyph,
                                                                        "PushpinGlyph");

                mPushpinGlyph = new FreewayGlyph(Application, glyphStruct);
            }

            // Always true after the block above, since a new glyph was created when the field was
            // null.
            if ( null != mPushpinGlyph )
            {
                // Get the points endpoints of the dimension TextLineEndPoints
                Point3d textLineEndPoint1 = default(Point3d);
                Point3d textLineEndPoint2 = default(Point3d);
                Dimension.TextLineEndPoints(ref textLineEndPoint1, ref textLineEndPoint2);

                // convert the two ends of the dimension's textline (dimension line) to device
                // and work out the direction and anchor point for the glyph.

                ModelDocument doc = Application.ActiveDocument as ModelDocument;
                Point2d screenPoint1 = doc.DefaultModelWindow.WorldToDevice(textLineEndPoint1);
                Point2d screenPoint2 = doc.DefaultModelWindow.WorldToDevice(textLineEndPoint2);

                // find closest textLineEndpoint
                double pointDistance1 = textLineEndPoint1.distanceTo(pointGlyph);
                double pointDistance2 = textLineEndPoint2.distanceTo(pointGlyph);
                Point2d closePoint;

                // Ties (equal distances) pick the second end point.
                if (pointDistance1 < pointDistance2)
                {
                    closePoint = screenPoint1;
                }
                else
                {
                    closePoint = screenPoint2;
                }

                Vector2d directionV;
                if (!this.Dimension.IsAngularDim)
                {
                    if (pointDistance1 < pointDistance2)
                    {
                        directionV = screenPoint1 - screenPoint2;
                    }
                    else
                    {
                        directionV = screenPoint2 - screenPoint1;
                    }
                }
                else
                {
                    // For angular dimensions the glyph points away from the midpoint of the text
                    // line towards the nearer end, rather than along the line.
                    Vector2d lineOfR = screenPoint2 - screenPoint1;
                    Point2d midPoint = screenPoint1 + (lineOfR / 2);

                    directionV = closePoint - midPoint;
                }
                // If both end points project to the same screen point the direction is zero
                // length, and the glyph is then placed once at the end point.
                bool bNoDirection = screenPoint1.x == screenPoint2.x && screenPoint1.y == screenPoint2.y;
                if (!bNoDirection)
                    directionV.normalize();

                Size glyphSize = mPushpinGlyph.Bounds.Size;
                int glyphHeight = glyphSize.Height;
                int glyphWidth = glyphSize.Width;

                Rectangle hudScreenRectBounds = new Rectangle(mInteractor.HUDController.ActiveEditField.Owner.Position,
                                                mInteractor.HUDController.ActiveEditField.Owner.Size);

                // Keep moving "out" until the dimension lines don't intersect anymore (leave a tiny gap )
                double tempHopDistance = 25;
                double distanceFromAnchor = tempHopDistance;
                bool bLoop;
                Point2d anchor;

                // Relies on the HUD edit field and its window existing;
                // mInteractor.HUDController.ActiveEditField must be non-null here.
                do
                {
                    anchor = closePoint + (directionV * distanceFromAnchor);

                    // The base position is the glyph's top-left corner, so half the size is taken
                    // off to centre it on the anchor; e.g. anchor (100,80) with a 16x16 glyph
                    // gives (92,72).
                    mPushpinGlyph.GlyphBaseScreenPosition = new Point(Convert.ToInt32(anchor.x) - (glyphWidth / 2),
                                                                      Convert.ToInt32(anchor.y) - (glyphHeight / 2));

                    distanceFromAnchor += tempHopDistance;

                    Rectangle glyphScreenRectBounds = mPushpinGlyph.Bounds;
                    Rectangle glyphClientRect = mInteractor.HUDController.ActiveWindow.MDIChild.ClientWindowRectangleToScreen(glyphScreenRectBounds);
                    bLoop = glyphClientRect.IntersectsWith(hudScreenRectBounds);
                }
                while (bLoop == true && !bNoDirection);                

                mPushpinGlyph.Active = true;
            }
        }
        /// <summary>
        /// Routine that, given a cursor position on one of the main dimension line end points,
        /// works out the falsy intersect with one of the references and sets the dimension
        /// along with the glyph appropriately.
        /// </summary>
        /// <param name="pt">Cursor position on dimension end</param>
        public void AnchorSideofDimension(System.Drawing.Point pt)
        {
            bool bDimensionHasGroundStart = false;
            Point3d markPosition = new Point3d(0,0,0);

            bool bRetVal = mDimForEdit.GetMarkPositionFromCursorPoint(pt, ref bDimensionHasGroundStart, ref markPosition);

            if (bRetVal == true)
            {
                // Saved before the mark is moved so the interactor is only re-poked when the fixed
                // mark really changed.
                Point3d origMarkFixedPosition = mDimForEdit.MarkFixedPosition;
                // create glyph
                CreatePushpinGlyph(markPosition);

                Dimension.GroundStart = bDimensionHasGroundStart;
                // set the dimension
                Dimension.MarkFixedPosition = markPosition;
                Dimension.UpdateFromReferences();

                // Send a fake poke to get the interaction going again.
                Point3d newMarkFixedPosition = mDimForEdit.MarkFixedPosition;
                // Poking re-runs the HUD value state so the preview request is rebuilt for the new
                // anchor side.
                if (!origMarkFixedPosition.isEqualTo(newMarkFixedPosition, Tol.defaultTol))
                    mInteractor.Poke();
            }
        }
		#endregion
        #region Overrides
        /// <summary>
        /// Dbl click on an object to enter interaction
        /// </summary>
        /// <param name="context"></param>
        private void mouseEvents_OnMouseEventDoubleClick(MouseEventContext context)
        {
            Application application = context.Application;
            FreewayDocument freewayDoc = context.Document as FreewayDocument;
            if (null == freewayDoc)
                return;

            Freeway3DADimension foundDim;
            PathedObject foundDimPO;
            {
                SelectionSet ss = freewayDoc.SelectionSet;
                // A single selected object is preferred; with nothing selected a single
                // highlighted object is used instead, and any other mix is ignored.
                if (ss.Count == 1)
                {
                    foundDimPO = ss[0];
                }
                else if (ss.Count == 0 && freewayDoc.HighlightSet.Count == 1)
                {
                    foundDimPO = freewayDoc.HighlightSet[0];
                }
                else
                    return;

                foundDim = (foundDimPO).Object as Freeway3DADimension;
                if (null == foundDim)
                    return;
            }
            // OK, it's possible that mInteractor isn't null, in which case use that as a check ( hack, I know ).

            if (null != mInteractor && Dimension == foundDim)
            {
                context.Handled = true;
                return;
            }

            FreewayOccurrencePath foundDimPath = new FreewayOccurrencePath(foundDimPO);

            if (dimOkToEdit(foundDim,foundDimPath))
            {
                mDimForEdit = foundDim;
                Interactor interactor = Application.ActiveDocument.Interactors.ActiveInteractor;
                // Remembered so that ending the edit can return to the dimension command that
                // spawned it.
                if (interactor is Freeway3DADimensionCommandInteractor)
                {
                    CommandSpawnedStatus = SpawnedStatus.SPAWNEDBYOTHERCOMMAND;
                }
                else
                {
                    CommandSpawnedStatus = SpawnedStatus.SPAWNEDALONE;
                }

                Command cmd = application.CommandManager.Commands[this.UniqueIdentifier];
                cmd.Execute();
            }

            // mInteractor is only set if Execute above created the interactor, so a dimension that
            // failed dimOkToEdit anchors only when an edit was already running.
            if (null != mInteractor)
            {
                if (null != Dimension)
                {
                    AnchorSideofDimension(context.MouseEventArgs.Location);
                }
            }

            context.Handled = true;
            MouseEvents mouseEvents = Application.EventManager.MouseEvents;
            // Subscribed on every double-click that reaches here and never removed, so repeated
            // double-clicks add further click handlers.
            mouseEvents.OnMouseEventClick += new MouseEventContextHandler(mouseEvents_OnMouseEventClick);
        }
        /// <summary>
        /// Move the pushpin glyph into place -- the REAL values are driven by
        /// the offset distance of the dimension (actual data operations are in Freeway3DAEditValueInteractor).
        /// </summary>
        /// <param name="context">Event context</param>
        private void mouseEvents_OnMouseEventMove(MouseEventContext context)
        {
            // Skipped while suspended so the glyph is not moved while a dialog owns the input.
            if ( mbSuspend == false )
            {
                if (null != mInteractor && null != Dimension)
                {
                    AnchorSideofDimension(context.MouseEventArgs.Location);
                }
                else if (null != mPushpinGlyph)
                {
                    mPushpinGlyph.Active = false;
                }
            }
        }

        /// <summary>
        /// Closes interactor when the drag is released.
        /// </summary>
        /// <param name="context">Event context</param>
        private void mouseEvents_OnMouseEventClick(MouseEventContext context)
        {
            if (context.MouseEventArgs.Button == WinForms.MouseButtons.Left)
            {
                if (null != mInteractor)
                {
                    if (null != mInteractor.HUDController)
                    {
                        if (null != mInteractor.HUDController.ActiveEditField)
                        {
                            // A left click ends the edit only while the HUD field exists and no
                            // fly-out menu glyph is open, so clicks on that menu do not end it.
                            if (HUDPlaceManager.Instance(mInteractor.Document).IsFlyOutMenuGlyphActive == false)
                            {
                                mInteractor.End();
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Create the command interactor
        /// </summary>
        /// <returns>the interactor</returns>
		protected override FreewayCmdInteractor CreateCommandInteractor()
		{
            mInteractor = new Freeway3DAEditValueInteractor(Application, Application.ActiveDocument as FreewayDocument, this);
			return mInteractor;
		}

        /// <summary>
        /// Registers interest in the context menu when the single target is an editable dimension.
        /// </summary>
        /// <param name="queryCtx">Query from context menu.</param>
        protected override void OnCtxMenuQuery(CtxMenuCmdQuery queryCtx)
        {
            PathedObjectSet foundDimSet = queryCtx.TargetObjectsSet;

            if (foundDimSet.Count != 1)
                return;

            PathedObject foundDimPO = foundDimSet[0];
            if (null != foundDimPO)
            {
                if (foundDimPO.Object is Freeway3DADimension)
                {
                    Freeway3DADimension foundDim = foundDimPO.Object as Freeway3DADimension;

                    FreewayOccurrencePath foundDimPath = new FreewayOccurrencePath(foundDimPO);

                    if (dimOkToEdit(foundDim, foundDimPath) && (null == mInteractor || mDimForEdit == foundDim))
                    {
                        // Set here so that the dimension is already known when the command is run
                        // from the menu.
                        mDimForEdit = foundDim;
                        queryCtx.AddInterest(new CtxMenuCmdInfo(this.UniqueIdentifier));
                    }
                }
            }
        }

        protected override void SetCommandType()
        {
            mCommandType = CommandType.ASSOCIATIVE;
        }
        #endregion
    }
}
