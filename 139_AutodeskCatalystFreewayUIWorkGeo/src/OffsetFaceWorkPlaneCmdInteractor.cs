/*
 * Drives an offset work plane interaction. The user selects entities and drags or types a signed
 * distance, and the result is sent as one offset request. CommandStateEventSink handles the
 * events: selection events refill three lists through FillFeatureData and configure the linear
 * distance state's modifier, while distance events store the offset. CreateGraphicalRepresentation
 * rebuilds mCurrentPlanes from those lists and the offset on each call. ExecuteRequest submits the
 * lists and offset only on a non-preview run, and ValidateInputsForRequest reports readiness once
 * at least one face, work plane or sketch geometry is held.
 */
using System;
using System.Collections.Generic;

using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Display.Common;
using Autodesk.Catalyst.Components.Display.Scene;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Model.Objects;

using Autodesk.Catalyst.Freeway.CommandFramework;
using Autodesk.Catalyst.Freeway.CommandFramework.Modifiers;
using Autodesk.Catalyst.Freeway.Components.FIModeling;
using Autodesk.Catalyst.Freeway.Components.FIRequests;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.PlugIns.Utils;
using Autodesk.Catalyst.Freeway.UI.WorkGeometryCommands.Properties;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names;
using Autodesk.Catalyst.Components.Inferencing;
using Autodesk.Catalyst.Freeway.Components.FIBodyUtil;
using Autodesk.Catalyst.Freeway.Properties;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Interfaces.Core;
using Autodesk.Catalyst.Components.Framework.Selections;


namespace Autodesk.Catalyst.Freeway.UI.WorkGeometryCommands
{
    /// <summary>
    /// CreateGraphicalRepresentation, from IDisplaysTemporaryGraphics, supplies the preview planes
    /// drawn while the command runs.
    /// </summary>
    internal class OffsetFaceWorkPlaneCmdInteractor : WorkPlaneCmdInteractor, IDisplaysTemporaryGraphics
    {
        /// <summary>
        /// This is the signed offset applied to every preview plane and sent with the request.
        /// Distance Preview and Modified events set it only while something is selected, and it
        /// returns to 0 on each new or changed selection.
        /// </summary>
        double mOffsetValue = 0;

        //***********************************
        //******** Selection Info ***********
        List<PathedObject> mFaces = new List<PathedObject>();
        /// <summary>
        /// The selected entities are split by kind. Each entry keeps its whole selection path
        /// rather than just the object, so GeneratePreviewPlane can recover the occurrence
        /// transform from it.
        /// </summary>
        List<PathedObject> mWorkPlanes = new List<PathedObject>();
        List<PathedObject> mSketchGeometries = new List<PathedObject>();
        //***********************************

        public OffsetFaceWorkPlaneCmdInteractor(Application app, FreewayDocument doc, Command cmd)
            : base(app, doc, cmd)
        {
            this.mbSupportsEntityInferencing = true;
        }

        /// <summary>
        /// Builds the context-invocation criteria: one selection state that accepts faces, work
        /// planes, sketches and sketch geometry, with the default body type filter.
        /// </summary>
        internal static List<SelectionStateInfo> GetSelectionCriteriaForContextInvocation()
        {
            List<SelectionStateInfo> list = new List<SelectionStateInfo>();

            SelectionCommandState.SelectionCmdStateFilter faceAndPlanes = SelectionCommandState.SelectionCmdStateFilter.Face |
                                                                          SelectionCommandState.SelectionCmdStateFilter.WorkPlane |
                                                                          SelectionCommandState.SelectionCmdStateFilter.Sketch |
                                                                          SelectionCommandState.SelectionCmdStateFilter.SketchGeometry;

            SelectionCommandState.SelectionCmdStateBodyTypeFilter bodyType = default(SelectionCommandState.SelectionCmdStateBodyTypeFilter);

            list.Add(new SelectionStateInfo(faceAndPlanes, bodyType, true));
            return list;
        }

        /// <summary>
        /// Sorts the selection into the three lists by runtime type. An item of any other type,
        /// such as a whole sketch, lands in none of them.
        /// </summary>
        public override void FillFeatureData(SelectionSet selSet)
        {
            mFaces.Clear();
            mWorkPlanes.Clear();
            mSketchGeometries.Clear();

            // Clearing the previews here means the selection handler rebuilds them when it needs
            // an anchor point.
            mCurrentPlanes.Clear();

            FreewaySelectionSet fwSelSet = selSet as FreewaySelectionSet;
            if (selSet.Count > 0)
            {
                for (int i = 0; i < selSet.Count; i++)
                {
                    FreewayFace fwFace = ((fwSelSet)[i].Object) as FreewayFace;
                    if (null != fwFace)
                        mFaces.Add(fwSelSet[i]);

                    FreewayWorkPlane fwPlane =
                        ((fwSelSet)[i].Object) as FreewayWorkPlane;
                    if (null != fwPlane)
                        mWorkPlanes.Add(fwSelSet[i]);

                    SketchGeometry skGeom = ((fwSelSet)[i].Object) as SketchGeometry;
                    if (null != skGeom)
                        mSketchGeometries.Add(fwSelSet[i]);

                }
            }
        }

        /// <summary>
        /// Rebuilds mCurrentPlanes with one bounded plane per selected face, then per work plane,
        /// then per sketch geometry, each shifted by mOffsetValue. A plane that cannot be produced
        /// is skipped, so list indices need not line up with mCurrentPlanes.
        /// </summary>
        private void GeneratePreviewPlane()
        {
            Matrix3d worldTransform = Matrix3d.Identity;

            mCurrentPlanes.Clear();

            // For example, a preview plane 10 units across becomes 12 across, scaled about its
            // centre.
            double scale = 1.2;  // Initial value used to try and fit the entire body


            for (int i = 0; i < mFaces.Count; i++)
            {
                FreewayFace fwFace = mFaces[i].Object as FreewayFace;

                FreewayOccurrencePath occPath = new FreewayOccurrencePath(mFaces[i]);
                // The face's geometry sits in its occurrence's space, and the net path transform
                // places it in the assembly.
                worldTransform = occPath.NetTransformation;

                FreewayBody fw_face_body = (fwFace.Payload.Body as FreewayBody);
                BoundedPlane orgPlane = null;
                // Sketch profile faces take their plane from the sketch transform; other faces ask
                // the modeler for plane and box data by face ID.
                if (fw_face_body.BodyType == FreewayBodyType.Sketch)
                {
                    Sketch fw_Sketch = fwFace.Payload.Body.Owner as Sketch;
                    Matrix3d sketch_transform = fw_Sketch.Transform;

                    BoundBlock3d sketch_box = fwFace.Payload.Body.GetOrthoBoundingBlock(Matrix3d.Identity);

                    Point3d minpoint = default(Point3d), maxpoint = default(Point3d);
                    sketch_box.getMinMaxPoints(ref minpoint, ref maxpoint);
                    // The bounding box diagonal sizes the plane so it covers the sketch. For
                    // example, a box from (0,0,0) to (3,4,0) gives 5.
                    double scalefactor = minpoint.distanceTo(maxpoint);

                    // Grow the plane for body 
                    Plane sketch_plane = new Plane();
                    sketch_plane = sketch_plane.scaleBy(scalefactor, Point3d.kOrigin) as Plane;
                    sketch_plane = sketch_plane.transformBy(sketch_transform) as Plane;

                    // The box minimum, mapped through the sketch transform, becomes the plane's
                    // origin point.
                    Point3d startPlanePoint = sketch_transform * minpoint;

                    orgPlane = new BoundedPlane(startPlanePoint,
                                                sketch_plane.directionU,
                                                sketch_plane.directionV);

                }
                else
                {
                    FreewayProviderInformationForFace providerInfo = fwFace.ProviderInformation as FreewayProviderInformationForFace;
                    // Get the plane information
                    BoundedPlane orgPlaneInf = FIBodyUtility.GetPlaneInfo(providerInfo.mFaceID);
                    // Get the bounding box information
                    BoundBlock3d bbox = FIBodyUtility.GetBoundingBox(providerInfo.mFaceID);
                    Point3d minpoint = default(Point3d), maxpoint = default(Point3d);
                    bbox.getMinMaxPoints(ref minpoint, ref maxpoint);

                    // Make a new boundedPlane 
                    Point3d meanPoint = new Point3d((minpoint.x + maxpoint.x) * 0.5, (minpoint.y + maxpoint.y) * 0.5, (minpoint.z + maxpoint.z) * 0.5);
                    Point3d closestpoint = Point3d.kOrigin;
                    // The box centre is projected onto the face's plane, and the plane is moved
                    // from its own centre to that projection, so the preview sits over the face's
                    // actual extent.
                    ProjectionUtil.ProjectPoint3d(meanPoint, new Plane(orgPlaneInf.pointOnPlane, orgPlaneInf.normal), out closestpoint);
                    Vector3d moveVelLocal = new Vector3d(orgPlaneInf.Center, closestpoint);
                    orgPlane = orgPlaneInf.translateBy(moveVelLocal) as BoundedPlane;
                }
                // Transform the plane to local space           
                // Apply transformations
                // Apply offset
                // Translate back to local space

                if (null != orgPlane)
                {
                    // Faces are placed by the occurrence transform first, then offset, then
                    // enlarged by scale about the offset plane's centre.
                    orgPlane = orgPlane.transformBy(worldTransform) as BoundedPlane;
                    BoundedPlane moveOrgPlane = orgPlane.translateBy(mOffsetValue) as BoundedPlane;

                    Matrix3d iworldTransform = Matrix3d.Identity;
                    iworldTransform.invert();
                    Point3d center = moveOrgPlane.Center;
                    BoundedPlane scaledPlane = (moveOrgPlane.scaleBy(scale, center)) as BoundedPlane;
                    BoundedPlane moveFACEToLocalSpacePlane = scaledPlane.transformBy(iworldTransform) as BoundedPlane;
                    mCurrentPlanes.Add(moveFACEToLocalSpacePlane);
                }
            }

            // Work planes use the document's resized bounded plane; if none is returned, that work
            // plane gets no preview.
            for (int j = 0; j < mWorkPlanes.Count; j++)
            {
                FreewayWorkPlane wp = mWorkPlanes[j].Object as FreewayWorkPlane;
                FreewayOccurrencePath occPath = new FreewayOccurrencePath(mWorkPlanes[j]);
                worldTransform = occPath.NetTransformation;
                BoundedPlane previewWorkPlane = FIModelingUtil.GetResizedBoundedPlane(Document as FreewayDocument, wp);
                if (null != previewWorkPlane)
                {
                    // Unlike faces, work planes are offset before the occurrence transform is
                    // applied, and they are not enlarged.
                    BoundedPlane orgPlane1 = previewWorkPlane.translateBy(mOffsetValue) as BoundedPlane;
                    Matrix3d iworldTransform = Matrix3d.Identity;
                    iworldTransform.invert();
                    BoundedPlane wpToLocalSpacePlane = orgPlane1.transformBy(worldTransform * iworldTransform) as BoundedPlane;
                    mCurrentPlanes.Add(wpToLocalSpacePlane);
                }
            }

            // Sketch geometry is sized like a sketch face: its bounding box diagonal sets the
            // scale and its box minimum, mapped through the sketch transform, sets the origin. It
            // is then offset and given the occurrence transform, with no 1.2 enlargement.
            for (int k = 0; k < mSketchGeometries.Count; k++)
            {
                SketchGeometry skGeom = (mSketchGeometries[k].Object) as SketchGeometry;
                Matrix3d sketch_transform = skGeom.Sketch.Transform;
                BoundBlock3d boundingBox = skGeom.GetOrthoBoundingBlock(Matrix3d.Identity);
                FreewayOccurrencePath occPath = new FreewayOccurrencePath(mSketchGeometries[k]);
                worldTransform = occPath.NetTransformation;
                Point3d minpoint = default(Point3d), maxpoint = default(Point3d);
                boundingBox.getMinMaxPoints(ref minpoint, ref maxpoint);
                double scalefactor = minpoint.distanceTo(maxpoint);
                // Grow the plane for body 
                Plane sketch_plane = new Plane();
                sketch_plane = sketch_plane.scaleBy(scalefactor, Point3d.kOrigin) as Plane;
                sketch_plane = sketch_plane.transformBy(sketch_transform) as Plane;
                Point3d startPlanePoint = sketch_transform * minpoint;
                BoundedPlane orgPlane = new BoundedPlane(startPlanePoint,
                                            sketch_plane.directionU,
                                            sketch_plane.directionV);

                if (null != orgPlane)
                {
                    BoundedPlane orgPlane1 = orgPlane.translateBy(mOffsetValue) as BoundedPlane;
                    Matrix3d iworldTransform = Matrix3d.Identity;
                    iworldTransform.invert();
                    BoundedPlane previewPlaneToLS = orgPlane1.transformBy(worldTransform * iworldTransform) as BoundedPlane;
                    mCurrentPlanes.Add(previewPlaneToLS);
                }
            }
        }

        /// <summary>
        /// Regenerates the planes on every call, so the preview always reflects the current lists
        /// and mOffsetValue before the graphics are built.
        /// </summary>
        public void CreateGraphicalRepresentation(Group topNode, ref FreewayStatus status)
        {
            GeneratePreviewPlane();
            CreateCurrentPlaneGraphics(topNode);
        }

        /// <summary>
        /// Handles two kinds of event. Selection events rebuild the lists and set up the distance
        /// modifier; distance events update the offset. Both end by redrawing the document, and any
        /// other event args are ignored.
        /// </summary>
        public override void CommandStateEventSink(object sender, CommandStateEventArgs cmdEventArgs)
        {
            SelectionCommandStateEventArgs selArgs = cmdEventArgs as SelectionCommandStateEventArgs;
            if (null != selArgs)
            {
                SelectionSet selSetSoFar = selArgs.mSelectionSet;

                switch (selArgs.mSelectionStateContext)
                {
                    case SelectionCommandStateEventArgs.SelectionStateContext.Dropdown:                    // selection typed from dropdown
                    case SelectionCommandStateEventArgs.SelectionStateContext.ChangedSelection:            // selection changed from selection set
                        {
                            // A new or changed selection starts from empty lists and a zero
                            // offset, so an earlier drag does not carry over.
                            mFaces.Clear();
                            mWorkPlanes.Clear();
                            mSketchGeometries.Clear();
                            // Reset offset value
                            mOffsetValue = 0.0;

                            // When the selection has just been emptied, the distance input is
                            // deactivated.
                            if (mPrevSelCount > 0 && selSetSoFar.Count == 0)
                            {
                                GetDistanceCommandState().DeactivateCommandState(true);
                            }

                            if (0 < selSetSoFar.Count)
                            {
                                FillFeatureData(selSetSoFar);
                                FreewaySelectionSet freewaySelectionSet = selSetSoFar as FreewaySelectionSet;
                                // The distance modifier is anchored at the most recently selected
                                // item, using the pick data recorded for it.
                                PickItem pickItem = freewaySelectionSet.GetPickItem(freewaySelectionSet[freewaySelectionSet.Count - 1]);
                                // Without pick data a synthetic pick is made: the first preview
                                // plane's centre and normal, or the world origin and Z axis when
                                // no plane could be built.
                                if (null == pickItem)
                                {
                                    pickItem = new PickItem();

                                    // FillFeatureData has just cleared mCurrentPlanes, so the
                                    // previews are built here from the new lists.
                                    if (0 == mCurrentPlanes.Count)
                                    {
                                        GeneratePreviewPlane();
                                    }

                                    if (0 < mCurrentPlanes.Count)
                                    {
                                        // Because faces are processed first, this is the first
                                        // face's plane when a face produced one; otherwise it is
                                        // the first work plane or sketch geometry plane.
                                        pickItem.PointWorld = mCurrentPlanes[0].Center;
                                        pickItem.NormalWorld = mCurrentPlanes[0].normal;
                                    }
                                    else
                                    {
                                        pickItem.PointWorld = Point3d.kOrigin;
                                        pickItem.NormalWorld = Vector3d.kAxisZ;
                                    }
                                }

                                ModelSelection newModelSelection = new ModelSelection(new DefaultSelectionContext(), freewaySelectionSet[freewaySelectionSet.Count - 1], pickItem);

                                DataForModifier dataForModifier = new DataForModifier(newModelSelection);
                                dataForModifier.mEnableInferencing = true;
                                dataForModifier.mEnableDimensions = true;
                                // The prompt, context menu and inference types are keyed by
                                // modifier ID, so each applies only to that modifier.
                                dataForModifier.mModifierPromptMap[ModifierIdentification.LinearDistanceModifierId] = WorkGeometryCommandsRes.DRAGTO_OFFSETWP_IDS;
                                dataForModifier.mModifierContextMenuMap[ModifierIdentification.LinearDistanceModifierId] = GetHUDWorkplaneContextMenu();
                                // Need this for proper inference behavior when dimensions
                                dataForModifier.mModifierComponentInferenceType[ModifierIdentification.LinearGrabHandleId] = InferenceType.Entity | InferenceType.Direction;
                                // Tag the command with feature we are modifying
                                dataForModifier.mToolTipIdentifier = ModifierIdentification.OffsetFaceWorkPlaneToolTip;

                                // Only the first selected item is checked here. If it is sketch
                                // geometry, the anchor normal is replaced by the sketch's plane
                                // normal, taken from a default plane moved by the sketch
                                // transform, so the drag follows the sketch plane.
                                SketchGeometry fwSkGeom = (freewaySelectionSet[0].Object as SketchGeometry);
                                if (null != fwSkGeom)
                                {
                                    Matrix3d worldTransform = fwSkGeom.Sketch.Transform;
                                    Plane plane = new Plane();
                                    plane = plane.transformBy(worldTransform) as Plane;
                                    dataForModifier.mSelectionForModifier.PickItem.NormalWorld = plane.normal;
                                }

                                // The configured distance state's Preview and Modified events are
                                // then handled in the distance branch below.
                                GetDistanceCommandState().SetDataForModifier(dataForModifier);
                            }
                        }
                        break;
                    case SelectionCommandStateEventArgs.SelectionStateContext.SelectionComplete:                // selection complete
                        // Completion clears only the previews; the lists and offset are kept for
                        // the request.
                        mCurrentPlanes.Clear();
                        break;
                    case SelectionCommandStateEventArgs.SelectionStateContext.UpdatedSelection:                 // selection modified             
                        // An update with items refills the lists without resetting the offset,
                        // unlike a changed selection.
                        if (selSetSoFar.Count < 1)
                        {
                            mCurrentPlanes.Clear();
                        }
                        else
                        {
                            FillFeatureData(selSetSoFar);
                        }
                        break;
                }
                Document.Draw();
                return;
            }

            DistanceCommandStateEventArgs distArgs = cmdEventArgs as DistanceCommandStateEventArgs;

            // set value in the distance input box
            if (null != distArgs)
            {
                switch (distArgs.mModificationState)
                {
                    case DistanceCommandStateEventArgs.DistanceModificationState.Preview:                  // preview any preselected object
                    case DistanceCommandStateEventArgs.DistanceModificationState.Modified:
                        // A value that arrives while nothing is selected is ignored, so
                        // mOffsetValue stays 0 until a selection exists.
                        if ((0 < mFaces.Count) || (0 < mWorkPlanes.Count) || (0 < mSketchGeometries.Count))
                            mOffsetValue = distArgs.mValue;
                        break;
                    case DistanceCommandStateEventArgs.DistanceModificationState.Activate:                 // activate
                        break;
                    case DistanceCommandStateEventArgs.DistanceModificationState.Deactivate:               // deactivate
                        break;
                }
                Document.Draw();
                return;
            }
        }

        /// <summary>
        /// Returns the first LinearDistanceValueState in mCommandStates, or null if there is none;
        /// CreateCommandStates adds one.
        /// </summary>
        private LinearDistanceValueState GetDistanceCommandState()
        {
            foreach (FreewayCommandState state in mCommandStates)
            {
                if (state is LinearDistanceValueState)
                    return (state as LinearDistanceValueState);
            }
            return null;
        }

        private SelectionCommandState GetSelectionCommandState()
        {
            foreach (FreewayCommandState state in mCommandStates)
            {
                if (state is SelectionCommandState)
                    return (state as SelectionCommandState);
            }
            return null;
        }

        /// <summary>
        /// Adds the distance state first and then the selection state.
        /// </summary>
        protected override void CreateCommandStates()
        {
            LinearDistanceValueState distState = new LinearDistanceValueState(Application, this);
            // since we have offset commands elsewhere at the Sketch Level.
            distState.UniqueIdentifier =  WorkGeometryCommandsRes.IDS_OFFSETFACE_OFFSET_CONTROL_TEXT;
            // Negative distances are accepted, so the plane can be offset in either direction
            // along its normal.
            distState.PositiveValuesOnly = false;
            distState.ControlText = WorkGeometryCommandsRes.IDS_OFFSETFACE_OFFSET_CONTROL_TEXT;
            distState.ControlRibbonGroupName = WorkGeometryCommandsRes.IDS_OFFSETFACE_OFFSET_RIBBON_NAME;
            AddCommandState(distState);

            // The accepted types here match GetSelectionCriteriaForContextInvocation, so keep the
            // two in step when changing what can be selected.
            SelectionCommandState selState = new SelectionCommandState(Application, this, "FaceSelSet", true);
            selState.Prompt = WorkGeometryCommandsRes.OFFSET_WP_PROMPT_IDS;
            selState.SetSelectionCmdStateFilter(SelectionCommandState.SelectionCmdStateFilter.Face |
                                                SelectionCommandState.SelectionCmdStateFilter.WorkPlane |
                                                SelectionCommandState.SelectionCmdStateFilter.Sketch |
                                                SelectionCommandState.SelectionCmdStateFilter.SketchGeometry);
            selState.SetSelectionCmdStateBodyTypeFilter(default(SelectionCommandState.SelectionCmdStateBodyTypeFilter));
            // Several entities may be selected; each one gets its own preview plane, and all of
            // them go into a single request.
            selState.MultiSelection = true;

            selState.IconSatisfied = Singletons.ImageCacheManager.GetImageFromIcon(FreewayResource.Select_Face_Selected, FreewayResource.Select_Face_Selected.Size);
            selState.IconUnSatisfied = Singletons.ImageCacheManager.GetImageFromIcon(FreewayResource.Select_Face_Unselected, FreewayResource.Select_Face_Unselected.Size);
            selState.IconDisabled = Singletons.ImageCacheManager.GetImageFromIcon(FreewayResource.Select_Face_Disabled, FreewayResource.Select_Face_Disabled.Size);

            AddCommandState(selState);
        }

        /// <summary>
        /// Apply readiness follows whether anything usable is selected, but a preview call always
        /// returns false whatever the selection.
        /// </summary>
        protected override bool ValidateInputsForRequest(bool preview)
        {
            bool valid = (mFaces.Count > 0) || (mWorkPlanes.Count > 0) || (mSketchGeometries.Count > 0);
            ReadyForApply(valid);

            if (preview)
                return false;

            return valid;
        }

        /// <summary>
        /// Submits one FIOffsetFaceWorkPlaneRequest holding all three lists and the offset against
        /// the active component. Nothing is submitted in preview, or when the active component is
        /// not a FreewayComponent.
        /// </summary>
        protected override void ExecuteRequest(bool preview, ref FreewayStatus status)
        {
            if (!preview)
            {
                FreewayDocument fwDoc = Document as FreewayDocument;
                FreewayComponent fwComp = fwDoc.ActiveComponent as FreewayComponent;
                if (null != fwComp)
                {
                    fwDoc.ProcessChangeRequest(new FIOffsetFaceWorkPlaneRequest(fwDoc, fwComp,
                                                                                mFaces, mWorkPlanes, mSketchGeometries, mOffsetValue), ref status);
                }
            }
        }
    }
}
