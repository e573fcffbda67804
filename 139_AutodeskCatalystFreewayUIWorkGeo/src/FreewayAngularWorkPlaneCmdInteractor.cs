/*
 * Drives an interactive command that builds a work plane through a selected edge, work axis or
 * sketch line, tilted about that line by a draft angle. Selection events sort the picked items
 * into three lists and start a triad modifier whose X axis runs along the line. Rotation events
 * from that modifier update mDraftAngValue and redraw. Each redraw rebuilds one preview plane from
 * the lists and the angle, and applying sends all three lists with the angle to the document as a
 * change request. CreateCommandStates must have run first, because the modifier and selection
 * lookups return null until their states exist.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Catalyst.Freeway.CommandFramework;
using Autodesk.Catalyst.Freeway.PlugIns.Commands;
using Autodesk.Catalyst.Freeway.Components.FreewayFramework;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.FreewaySupport;
using Autodesk.Catalyst.Components;
using Autodesk.Catalyst.Components.Interfaces.Core;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Display.Support;
using Autodesk.Catalyst.Components.Body.Objects;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Display.Scene;
using Autodesk.Catalyst.Freeway.PlugIns.Graphics;
using Autodesk.Catalyst.Freeway.Components.FIModeling;
using Autodesk.Catalyst.Freeway.Components.FITag;
using Autodesk.Catalyst.Freeway.PlugIns.ObjectBase;
using Autodesk.Catalyst.Freeway.CommandFramework.Modifiers;
using Autodesk.Catalyst.Freeway.Components.FIRequests;
using Autodesk.Catalyst.Freeway.FreewayResources;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names;
using Autodesk.Catalyst.Components.Framework.Selections;
using Point3d = Autodesk.Catalyst.Components.Core.Math.Point3d;
using Vector3d = Autodesk.Catalyst.Components.Core.Math.Vector3d;
using Matrix3d = Autodesk.Catalyst.Components.Core.Math.Matrix3d;

namespace Autodesk.Catalyst.Freeway.UI.WorkGeometryCommands
{
    internal class FreewayAngularWorkPlaneCmdInteractor : WorkPlaneCmdInteractor, IDisplaysTemporaryGraphics, IContextPageDisplayer
    {
        #region Interactor implementation

        /// <summary>
        /// Creates the interactor for the given application, document and command, and turns on
        /// entity inferencing in the base interactor.
        /// </summary>
        public FreewayAngularWorkPlaneCmdInteractor( Application app, FreewayDocument doc, Command cmd )
            : base( app, doc, cmd )
        {
            mbSupportsEntityInferencing = true;
        }

        /// <summary>
        /// Rebuilds the edge, axis and sketch-line lists from the selection by testing each item's
        /// Object against the three types, and also empties mCurrentPlanes. Items of any other type
        /// are dropped. An empty set leaves all four lists empty. The count is read from selSet,
        /// but items are read through its FreewaySelectionSet cast.
        /// </summary>
        public override void FillFeatureData( SelectionSet selSet )
        {
            mEdges.Clear();
            mAxes.Clear();
            mSketchLines.Clear();
            mCurrentPlanes.Clear();

            FreewaySelectionSet freewaySelSet = selSet as FreewaySelectionSet;

            if ( selSet.Count > 0 )
            {
                var pathedObjectUtility = Singletons.PathedObjectUtility;
                for ( int i = 0; i < selSet.Count; i++ )
                {
                    Edge edge = freewaySelSet[i].Object as Edge;
                    if ( edge != null )
                    {
                        mEdges.Add( freewaySelSet[i] );
                    }
                    WorkAxis axis = freewaySelSet[i].Object as WorkAxis;
                    if ( axis != null )
                    {
                        mAxes.Add( freewaySelSet[i] );
                    }
                    SketchLine sketchLine = freewaySelSet[i].Object as SketchLine;
                    if ( sketchLine != null )
                    {
                        mSketchLines.Add( freewaySelSet[i] );
                    }
                }
            }
        }

        /// <summary>
        /// Sets up the rotation triad on the first item of the live selection, with its X axis
        /// along the chosen line so that turning about X tilts the plane. The else-if chain prefers
        /// edges, then axes, then sketch lines. The origin always comes from the first selected
        /// item, so with a mixed selection the origin and direction can come from different
        /// entities.
        /// </summary>
        private void StartModifier()
        {
            SelectionCommandState selectionCommandState = GetSelectionCommandState();
            FreewaySelectionSet freewaySelSet = selectionCommandState.GetSelectionSet() as FreewaySelectionSet;
            var os = freewaySelSet[0];

            var modelSelection = new ModelSelection( new DefaultSelectionContext(),
                freewaySelSet[0], freewaySelSet.GetPickItem( os ) );

            FreewayOccurrencePath freewayOccPath = new FreewayOccurrencePath( os );

            // When the selection has no pick item, a generated point on the entity stands in for
            // the picked position.
            Point3d pickPoint = ( modelSelection.PickItem != null
                ? modelSelection.PickItem.PointWorld
                : FreewaySelectionSet.GenerateRandomPickItemOnEntity( os ).PointWorld );

            // Only the X-axis part of the triad is offered, so the draft angle is the single
            // degree of freedom.
            var triadModifierData = new DataForTriadModifier( modelSelection )
            {
                m_SelectableComponents =
                   FreewayTriadModifier.ModifierComponentType.AxisX
            };

            // kAxisX is kept when none of the three lists holds an item.
            Vector3d normal = Vector3d.kAxisX;

            if ( mEdges.Count > 0 )
            {
                Edge enWCS = mEdges[0].Object as Edge;
                var edgeInfo = enWCS.ProviderInformation as FreewayProviderInformationForEdge;
                Point3d start = Autodesk.Catalyst.Freeway.Components.FIBodyUtil.FIBodyUtility.GetEdgeStartPos( edgeInfo.mEdgeID );
                Point3d end = Autodesk.Catalyst.Freeway.Components.FIBodyUtil.FIBodyUtility.GetEdgeEndPos( edgeInfo.mEdgeID );
                // The edge direction runs from end to start and is not unit length; the normalize
                // call after the chain scales it.
                normal = start - end;
            }
            else if ( mAxes.Count > 0 )
            {
                Vector3d offset = ( mAxes[0].Object as WorkAxis ).Location.direction;
                normal = offset.normal();

            }
            else if ( mSketchLines.Count > 0 )
            {
                Vector3d offset = ( mSketchLines[0].Object as SketchLine ).Line3d.direction;
                normal = offset.normal();
            }
            normal.normalize();
            // The pick point is in world coordinates; the inverse of the occurrence's net
            // transformation maps it into the occurrence's own space before it becomes the triad
            // origin.
            Point3d updatedPickingPoint = Transformation.getInverseOf( freewayOccPath.NetTransformation ) * pickPoint;
            triadModifierData.m_Origin = updatedPickingPoint;
            triadModifierData.m_xVect = normal;
            // Y is any unit vector perpendicular to X, and Z = X × Y completes a right-handed
            // frame, so the triad axes are mutually perpendicular whatever the line direction.
            triadModifierData.m_yVect = normal.perpVector().normal();
            triadModifierData.m_zVect = triadModifierData.m_xVect.crossProduct( triadModifierData.m_yVect );
            // The stored angle is in radians and the triad takes degrees. For example, 0.5236 ×
            // 180 / π gives about 30.
            triadModifierData.m_xRotation = mDraftAngValue * 180.0 / Math.PI;
            triadModifierData.mEnableInferencing = true;
            triadModifierData.mEnableDimensions = true;
            // Rotation about X may snap to one-dimensional entities and axes.
            triadModifierData.mModifierComponentInferenceType[ModifierIdentification.FreewayTriadRotationXId] =
                Autodesk.Catalyst.Components.Inferencing.InferenceType.kEntity1D | Autodesk.Catalyst.Components.Inferencing.InferenceType.kAxis;
            // Hands the frame to the transformation state, which must already exist.
            GetTransformationCommandState().SetDataForModifier( triadModifierData );
        }

        /// <summary>
        /// Generates a preview bounded plane through the middle of the selected edge, axis or
        /// sketch line, rotated around it by the current draft angle.
        /// </summary>
        private void GeneratePreviewPlane()
        {
            Matrix3d matrix = Matrix3d.Identity;
            var doc = Document as FreewayDocument;
            Point3d start = new Point3d();
            Point3d end = new Point3d();
            Point3d mid = new Point3d();
            // With nothing selected no plane is added, so the preview stays empty.
            if ( mEdges.Count == 0 && mAxes.Count == 0 && mSketchLines.Count == 0 )
            {
                return;
            }
            // These are separate ifs, not an else-if chain, so a later list overwrites the points:
            // sketch line beats axis beats edge, the reverse of the priority in StartModifier.
            if ( mEdges.Count > 0 )
            {
                FreewayOccurrencePath freewayOccPath = new FreewayOccurrencePath( mEdges[0] );
                matrix = freewayOccPath.NetTransformation;
                FreewayBody body = ( FreewayBody )( mEdges[0].Object as Edge ).Payload.Body;
                Curve3d curveBiggestEdge = ( mEdges[0].Object as Edge ).Curve;
                // The curve is moved into world space by the occurrence transformation, then
                // sampled at parameters 0, 1 and 0.5.
                curveBiggestEdge = curveBiggestEdge.transformBy( matrix ) as Curve3d;
                start = curveBiggestEdge.evalPoint( 0 );
                end = curveBiggestEdge.evalPoint( 1 );
                mid = curveBiggestEdge.evalPoint( 0.5 );
            }
            if ( mAxes.Count > 0 )
            {
                FreewayOccurrencePath freewayOccPath = new FreewayOccurrencePath( mAxes[0] );
                matrix = freewayOccPath.NetTransformation;
                Line3d biggestAxis = ( mAxes[0].Object as WorkAxis ).Location;
                biggestAxis = biggestAxis.transformBy( matrix ) as Line3d;
                start = biggestAxis.evalPoint( 0 );
                end = biggestAxis.evalPoint( 1 );
                mid = biggestAxis.evalPoint( 0.5 );
                // For a fixed axis, start and end are scaled about mid by
                // FIXED_WORKPLANE_SIDE_LENGTH times the view's pixel size at the origin, so the
                // preview size follows the screen scale rather than the axis line's parameter
                // span.
                if ( ( mAxes[0].Object as WorkAxis ).Fixed )
                {
                    var identityMatrix = Matrix3d.Identity;
                    double heightPixels = ( Document as FreewayDocument ).ActiveModelSheet.Scene.View.GetPixelSize( identityMatrix.getTranslation() );
                    var heightWorld = FreewayWorkPlaneGraphicsFactory.FIXED_WORKPLANE_SIDE_LENGTH * heightPixels;
                    start = start.scaleBy( heightWorld, mid );
                    end = end.scaleBy( heightWorld, mid );
                }

            }
            if ( mSketchLines.Count > 0 )
            {
                FreewayOccurrencePath freewayOccPath = new FreewayOccurrencePath( mSketchLines[0] );
                matrix = freewayOccPath.NetTransformation;
                var transformMatrix = ( mSketchLines[0].Object as SketchLine ).Sketch.Transform;
                var biggestLine = ( mSketchLines[0].Object as SketchLine ).LineSeg3d;
                biggestLine = biggestLine.transformBy( transformMatrix ) as LineSeg3d;
                // Sketch line points go through the sketch's own transform first, then the
                // occurrence transformation.
                start = matrix * biggestLine.start;
                end = matrix * biggestLine.end;
                mid = matrix * biggestLine.midPoint;

            }

            // direction is the unit vector from end to start, the axis the plane is tilted about.
            Vector3d direction = ( start - end );
            direction.normalize();

            Vector3d normal;
            // Crossing the direction with a unit perpendicular gives a baseline normal at right
            // angles to the line; a draft angle of zero leaves this baseline plane.
            normal = direction.crossProduct(
                ( direction.perpVector().normal() ) );

            //Rotate the normal around the direction by the draft angle
            normal = normal.rotateBy( mDraftAngValue, direction );
            normal.normalize();

            //Set the length of the vector used for plane creation to the
            //distance between the start and end points of the selected line
            normal *= ( start.distanceTo( end ) );

            //Creating bounded plane
            double scale = 1.2;

            normal *= scale;
            BoundedPlane plane = new BoundedPlane( mid, normal );
            if ( plane != null )
            {
                Matrix3d originMatrix = Matrix3d.Identity;
                originMatrix.invert();
                BoundedPlane transformedPlane = ( BoundedPlane )plane.transformBy( originMatrix );
                mCurrentPlanes.Add( transformedPlane );
            }
        }

        /// <summary>
        /// Temporary-graphics callback: regenerates the preview from the current lists and angle
        /// and passes it to CreateCurrentPlaneGraphics under topNode; status is not touched here.
        /// </summary>
        public void CreateGraphicalRepresentation( Group topNode, ref FreewayStatus status )
        {
            // The preview is rebuilt on every draw, so mCurrentPlanes is cleared before the new
            // plane is added.
            mCurrentPlanes.Clear();
            GeneratePreviewPlane();
            CreateCurrentPlaneGraphics( topNode );
        }
        /// <summary>
        /// Gives one selection entry for context invocation, accepting one-dimensional edges, work
        /// axes and straight lines on any body type.
        /// </summary>
        internal static List<SelectionStateInfo> GetSelectionCriteriaForContextInvocation()
        {
            var data = new List<SelectionStateInfo>();

            SelectionCommandState.SelectionCmdStateFilter filters =
                SelectionCommandState.SelectionCmdStateFilter.Edge1D |
                SelectionCommandState.SelectionCmdStateFilter.WorkAxis |
                SelectionCommandState.SelectionCmdStateFilter.StraightLine;
            SelectionCommandState.SelectionCmdStateBodyTypeFilter bodyFilters =
                SelectionCommandState.SelectionCmdStateBodyTypeFilter.Any;

            data.Add( new SelectionStateInfo( filters, bodyFilters, true ) );

            return data;
        }

        #endregion

        #region Response to command state events

        /// <summary>
        /// Routes selection events, which refill the lists and restart the triad, and
        /// transformation events, which update the draft angle. Any other kind of event is ignored.
        /// </summary>
        override public void CommandStateEventSink( object sender,
            CommandStateEventArgs cmdEventArgs )
        {
            SelectionCommandStateEventArgs selStateEventArgs = cmdEventArgs as SelectionCommandStateEventArgs;
            if ( selStateEventArgs != null )
            {
                SelectionSet selSet = selStateEventArgs.mSelectionSet;
                if ( selSet != null )
                {
                    switch ( selStateEventArgs.mSelectionStateContext )
                    {
                    case SelectionCommandStateEventArgs.SelectionStateContext.Entering:
                    case SelectionCommandStateEventArgs.SelectionStateContext.SelectionChanging:
                        // The lists are emptied here as well as in FillFeatureData because
                        // FillFeatureData is skipped for an empty selection. That keeps the lists
                        // empty, so ValidateInputsForRequest reports not ready.
                        mEdges.Clear();
                        mAxes.Clear();
                        mSketchLines.Clear();
                        // A new or changed selection restarts at zero tilt; ContinueReentering
                        // below keeps the current angle.
                        mDraftAngValue = 0.0;
                        if ( mPrevSelCount > 0 && selSet.Count == 0 )
                        {
                            // When a selection that had items becomes empty, the triad is switched
                            // off.
                            GetTransformationCommandState().DeactivateCommandState( true );
                        }
                        else
                        {
                            if ( selSet.Count > 0 )
                            {
                                FillFeatureData( selSet );
                                // The triad starts only if at least one item was an edge, axis or
                                // sketch line.
                                if ( mEdges.Count > 0 ||
                                    mAxes.Count > 0 || mSketchLines.Count > 0 )
                                {
                                    StartModifier();
                                }
                            }
                        }
                        UpdateContextPageControls();
                        break;
                    case SelectionCommandStateEventArgs.SelectionStateContext.ContinueReentering:
                        if ( selSet.Count < 1 )
                        {
                            mCurrentPlanes.Clear();
                        }
                        else
                        {
                            // Re-entering with items refills the lists and restarts the triad
                            // without resetting mDraftAngValue, so the previous tilt carries over.
                            FillFeatureData( selSet );
                            StartModifier();
                        }
                        break;
                    case SelectionCommandStateEventArgs.SelectionStateContext.Aborted:
                        // An aborted selection drops the preview plane.
                        mCurrentPlanes.Clear();
                        break;
                    default:
                        break;
                    }
                }
                // The redraw runs after every selection event, whatever its context and even when
                // selSet is null.
                Document.Draw();
            }
            else
            {
                TransformationCommandStateEventArgs transformEventArgs = cmdEventArgs as TransformationCommandStateEventArgs;
                if ( transformEventArgs != null )
                {
                    switch ( transformEventArgs.mModificationState )
                    {
                    case TransformationCommandStateEventArgs.TransformationState.Modifying:
                    case TransformationCommandStateEventArgs.TransformationState.ValueEnteredByUser:
                        {
                            var transfState = GetTransformationCommandState();
                            // An unchanged rotation returns before Document.Draw; any other angle,
                            // zero included, replaces the current one.
                            if ( ( transfState as TransformationCommandState ).Rotation_X == mDraftAngValue )
                            {
                                return;
                            }
                            // The new angle becomes the value used by the preview, by the triad's
                            // next setup and by the request.
                            mDraftAngValue =
                                ( transfState as TransformationCommandState ).Rotation_X;
                            // The stale preview is cleared before redrawing with the new angle.
                            mCurrentPlanes.Clear();
                            Document.Draw();
                        }
                        break;
                    }
                }
            }
        }
        #endregion
        #region Command state related private methods

        /// <summary>
        /// Returns the first TransformationCommandState in mCommandStates, or null if none was
        /// added.
        /// </summary>
        private TransformationCommandState GetTransformationCommandState()
        {
            foreach ( var cmdState in mCommandStates )
            {
                if ( cmdState is TransformationCommandState )
                {
                    return cmdState as TransformationCommandState;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the first SelectionCommandState in mCommandStates, or null if none was added.
        /// StartModifier indexes its selection set at 0 without a count check.
        /// </summary>
        private SelectionCommandState GetSelectionCommandState()
        {
            foreach ( var cmdState in mCommandStates )
            {
                if ( cmdState is SelectionCommandState )
                {
                    return cmdState as SelectionCommandState;
                }
            }
            return null;
        }

        #endregion

        #region FreewayCmdInteractor implementation

        /// <summary>
        /// Adds the angle modifier state and then the edge/line selection state. Both getters
        /// search by type, so their order does not matter to them.
        /// </summary>
        override protected void CreateCommandStates()
        {
            TransformationCommandState modifierState =
                    new TransformationCommandState( Application, this );

            modifierState.ControlText = UI.WorkGeometryCommands.Properties.WorkGeometryCommandsRes.
                   IDS_ANG_PLANE_ANGLE_VALUE_CONTROL_TEXT;
            modifierState.ControlRibbonGroupName = UI.WorkGeometryCommands.Properties.WorkGeometryCommandsRes.
                     IDS_ANG_PLANE_ANGLE_VALUE_CONTROL_TEXT;
            AddCommandState( modifierState );

            SelectionCommandState selectionState =
                new SelectionCommandState( Application, this, "EdgeSelSet", true );
            selectionState.Prompt = UI.WorkGeometryCommands.Properties.WorkGeometryCommandsRes.ANGFACE_WP_PROMPT_IDS;
            selectionState.SetSelectionCmdStateFilter( SelectionCommandState.sCmdStateFilterForEdges_Line );
            // Only certain body types are allowed but this filter is not working. We will deal with
            // it using special code.
            selectionState.SetSelectionCmdStateBodyTypeFilter( SelectionCommandState.SelectionCmdStateBodyTypeFilter.Any );
            AddCommandState( selectionState );
        }

        /// <summary>
        /// Always reports readiness through ReadyForApply once any edge, axis or sketch line is
        /// held. It returns false for every preview call whatever the selection, and otherwise
        /// returns that readiness.
        /// </summary>
        protected override bool ValidateInputsForRequest( bool preview )
        {
            bool bReadyToApply =
                mEdges.Count > 0 ||
                mAxes.Count > 0 ||
                mSketchLines.Count > 0;

            ReadyForApply( bReadyToApply );

            if ( preview )
            {
                return false;
            }

            return bReadyToApply;
        }

        /// <summary>
        /// Sends every collected edge, axis and sketch line, not just the first, together with the
        /// draft angle in radians, to the active component. Nothing is sent and status is unchanged
        /// when the active component is not a FreewayComponent.
        /// </summary>
        protected override void ExecuteRequest( bool preview, ref FreewayStatus status )
        {
            var doc = Document as FreewayDocument;

            var currentComponent = doc.ActiveComponent as FreewayComponent;

            if ( currentComponent != null )
            {
                doc.ProcessChangeRequest(
                    new FIAnglePlaneWorkPlaneRequest( doc, currentComponent,
                    mEdges, mAxes, mSketchLines, mDraftAngValue ), ref status );
            }
        }
        #endregion


        #region Private members

        /// <summary>
        /// Draft angle in radians: reset to zero on a new or changed selection, replaced by the
        /// triad's Rotation_X on rotation events, and read by the preview, the triad setup and the
        /// request.
        /// </summary>
        private System.Double mDraftAngValue;
        /// <summary>
        /// Selected items sorted by type in FillFeatureData. Only the first of a list shapes the
        /// preview and the triad, while all items go into the request.
        /// </summary>
        private List<PathedObject> mEdges = new List<PathedObject>();
        private List<PathedObject> mAxes = new List<PathedObject>();
        private List<PathedObject> mSketchLines = new List<PathedObject>();

        #endregion
    }
}
