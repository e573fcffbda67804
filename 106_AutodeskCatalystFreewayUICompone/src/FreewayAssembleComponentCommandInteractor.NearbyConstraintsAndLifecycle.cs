/*
 * Finds planar faces on two chosen component instances that are parallel and close to each other,
 * and turns each such pair into temporary mate/flush snap data; it also runs the assemble
 * interactor's begin, cancel, apply and end steps. ComputeNearByConstraints reads the first two
 * entries of mFreewayTrackGeometries and moves every planar face into model space with its
 * occurrence's net transformation. It keeps a pair only if the faces are parallel, ComputeDistance
 * finds them closer than the limit, and SameConstraintExists finds no permanent constraint on
 * them; it then fills three parallel lists of tracked geometry, assembly data and occurrence
 * paths. StartModifier builds triad-modifier data at a pick point on a chosen entity. OnBegin
 * saves the prompt and subscribes hover and mouse-move handlers, which OnEnd unsubscribes. Cancel
 * always removes constraints still flagged temporary, End removes them only when the command is
 * not creating constraints, and Apply only clears the two selection sets.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Catalyst.Components.Framework.Selections;
using Body = Autodesk.Catalyst.Components.Body.Objects.Body;
using Autodesk.Catalyst.Freeway.CommandFramework;
using Autodesk.Catalyst.Freeway.CommandFramework.Modifiers;
using Autodesk.Catalyst.Freeway.Components.ComponentUtility;
using Autodesk.Catalyst.Components.Adorners.Objects;
using Autodesk.Catalyst.Components.Adorners.Utility;
using Autodesk.Catalyst.Components.Body.Objects;
using Autodesk.Catalyst.Components.Body.Utility;
using Autodesk.Catalyst.Components.Controls.Interfaces;
using Autodesk.Catalyst.Components.Controls.Objects;
using Autodesk.Catalyst.Components.Core;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Display.Common;
using Autodesk.Catalyst.Components.Display.DrawingObjects;
using Autodesk.Catalyst.Components.Framework.Events;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Interfaces;
using Autodesk.Catalyst.Components.Model.Enumerators;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Components.OverlayControls;
using Autodesk.Catalyst.Freeway.Components.Browser;
using Autodesk.Catalyst.Freeway.Components.FIAssemblyRequests;
using Autodesk.Catalyst.Freeway.Components.FIAssemblyUtil;
using Autodesk.Catalyst.Freeway.Components.FIBodyModificationRequests;
using Autodesk.Catalyst.Freeway.Components.FIBodyUtil;
using Autodesk.Catalyst.Freeway.Components.FIComponentRequests;
using Autodesk.Catalyst.Freeway.Components.FIDwgUtility;
using Autodesk.Catalyst.Freeway.Components.FIEntityTracking;
using Autodesk.Catalyst.Freeway.Components.FIEntityTrackingUtil;
using Autodesk.Catalyst.Freeway.Components.FIRequests;
using Autodesk.Catalyst.Freeway.Components.FITag;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Autodesk.Catalyst.Freeway.Components.Requests;
using Autodesk.Catalyst.Freeway.FreewayResources;
using Autodesk.Catalyst.Freeway.PlugIns;
using Autodesk.Catalyst.Freeway.PlugIns.Interfaces;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.UI.Controls.Common;
using Autodesk.Catalyst.Freeway.UI.Controls.CommonControls;
using Autodesk.Catalyst.Freeway.UI.Controls.CommonControls.Tabs;
using Autodesk.Catalyst.Freeway.UI.Controls.Glyph;
using Autodesk.Catalyst.Freeway.UI.ContextMenus;

namespace Autodesk.Catalyst.Freeway.UI.ComponentsCommands
{   
    /// <summary>
    /// This class is for commmand interactor for FreewayAssembleComponentCommand
    /// </summary>  
    public partial class FreewayAssembleComponentCommandInteractor : FreewayHUDCmdInteractor,
        IContextPageDisplayer, IGlyphHost
    {
        #region Private functions

        /// <summary>
        /// Compute Nearby Face constraints
        /// </summary>
        private bool ComputeNearByConstraints(bool preview, bool clearMaterial)
        {
            // When snapping is disabled, materials are cleared and false is returned before the
            // three auto lists are reset, so those lists keep whatever the previous call left in
            // them.
            if (!(base.Command as FreewayAssembleComponentCommand).mEnableSnapping)
            {
                ClearAllMaterials(true);
                return false;
            }

            if (clearMaterial)
            {
                ClearAllMaterials(true);
            }

            // These three lists are rebuilt from scratch on every call that passes the snapping
            // check. They are filled in lockstep, two entries per accepted face pair, so the same
            // index refers to the same pair in all three.
            mFreewayAutoTrackGeometries.Clear();
            mFreewayAutoAssyData.Clear();
            mFreewayAutoActivePaths.Clear();

            ModelSheet3D sheet = (ModelSheet3D)(((Document)Application.ActiveDocument as FreewayDocument).ActiveModelSheet);
            ComponentInstance modelCompInstance = sheet.Model.ComponentInstance;

            // Requires at least two tracked geometries: index 0 gives the instance being placed
            // and index 1 the target. Only their leaf component instances are used from here on.
            ComponentInstance instComponentInst = mFreewayTrackGeometries[0].OccurrencePath.LeafComponentInstance;
            ComponentInstance targetComponentInst = mFreewayTrackGeometries[1].OccurrencePath.LeafComponentInstance;

            // Faces of one instance are never paired with each other. The auto lists are already
            // empty here, so callers see false and no data.
            if (instComponentInst == targetComponentInst)
                return false;

            FreewayComponent instComponent = instComponentInst.Child as FreewayComponent;
            FreewayOccurrencePath instPath = new FreewayOccurrencePath();
            List<FreewayOccurrencePath> instPaths = new List<FreewayOccurrencePath>(); ;
            // instPaths[0] is used below as the instance's path from the model root, so this
            // search must find at least one occurrence of the instance under the root.
            ComponentUtil.RecursivelyFindInstance(instComponentInst, modelCompInstance, instPath, instPaths);

            foreach (Body instBody in instComponent.Bodies)
            {
                foreach (Face instFace in instBody.Faces)
                {
                    // A face must pass two checks: its id must report planar, and its surface must
                    // yield a Plane from isPlanar. If either fails, the face is skipped.
                    if (!FIBodyUtility.IsFacePlanar(GetFaceId(instFace)))
                        continue;

                    if (instFace.Surface == null)
                        continue;

                    Plane planeInstFace2 = null;
                    instFace.Surface.isPlanar(out planeInstFace2);
                    if (planeInstFace2 == null)
                        continue;

                    FreewayComponent targetComponent = targetComponentInst.Child as FreewayComponent;
                    // Every planar instance face is tested against every planar target face, so
                    // the work grows with the product of the two face counts.
                    foreach (Body targetBody in targetComponent.Bodies)
                    {
                        foreach (Face targetFace in targetBody.Faces)
                        {
                            if (!FIBodyUtility.IsFacePlanar(GetFaceId(targetFace)))
                                continue;

                            if (targetFace.Surface == null)
                                continue;

                            Plane planeTargetFace1 = null;
                            targetFace.Surface.isPlanar(out planeTargetFace1);
                            if (planeTargetFace1 == null)
                                continue;

                            FreewayOccurrencePath targetPath = new FreewayOccurrencePath();
                            List<FreewayOccurrencePath> targetPaths = new List<FreewayOccurrencePath>(); ;
                            ComponentUtil.RecursivelyFindInstance(targetComponentInst, modelCompInstance, targetPath, targetPaths);

                            // The untransformed planes stay in component space and are used for
                            // the pick points below. These world-space copies, moved by each
                            // occurrence's net transformation, are used for the parallel and
                            // distance tests.
                            Plane planeInstFace = planeInstFace2.transformBy(instPaths[0].NetTransformation) as Plane;
                            Plane planeTargetFace = planeTargetFace1.transformBy(targetPaths[0].NetTransformation) as Plane;

                            // A pair is skipped only when both faces are already in mActiveFaces;
                            // a pair with just one active face is still considered.
                            if (mActiveFaces.Contains(instFace) && mActiveFaces.Contains(targetFace))
                                continue;

                            if (!planeInstFace.isParallelTo(planeTargetFace, Tol.defaultTol))
                                continue;

                            double distance = 0;
                            // Pairs whose distance cannot be computed are dropped. Otherwise the
                            // sign is ignored: a reported distance of -1.5 passes because its
                            // absolute value is below 2.0, while 2.0 or -2.3 are skipped.
                            if (ComputeDistance(planeInstFace, planeTargetFace, ref distance))
                            {
                                if (Math.Abs(distance) >= 2.0)
                                    continue;

                                FreewayTrackInstEnt assyTrackGeomInst1 = null;
                                FreewayProviderInformationForFace freewayFaceProviderInformationInst = instFace.ProviderInformation as FreewayProviderInformationForFace;
                                // Each face is tracked from its provider face id together with an
                                // occurrence path, so the resulting entity refers to that face as
                                // seen through that particular instance.
                                FIEntityTrackingInterface.TrackInstSurface(freewayFaceProviderInformationInst.mFaceID, 
                                    this.Document as FreewayDocument, instPaths[0], ref assyTrackGeomInst1);

                                FreewayTrackInstEnt assyTrackGeomInst2 = null;
                                FreewayProviderInformationForFace freewayFaceProviderInformation = targetFace.ProviderInformation as FreewayProviderInformationForFace;
                                FIEntityTrackingInterface.TrackInstSurface(freewayFaceProviderInformation.mFaceID,
                                    this.Document as FreewayDocument, targetPaths[0], ref assyTrackGeomInst2);

                                // Return if similar constraint exists
                                if (SameConstraintExists(assyTrackGeomInst1, assyTrackGeomInst2))
                                    continue;

                                // Index 2k holds the instance face and index 2k+1 the target face;
                                // the assembly-data and path lists below follow the same layout.
                                mFreewayAutoTrackGeometries.Add(assyTrackGeomInst1);
                                mFreewayAutoTrackGeometries.Add(assyTrackGeomInst2);

                                // Create temporary constraint 
                                FreewayAssyData assyData = CreateMateFlushAssyData(assyTrackGeomInst1, assyTrackGeomInst2);
                                // The pick points come from the component-space planes, not from
                                // the transformed world-space copies used for filtering.
                                assyData.SetPickPoints(planeInstFace2.pointOnPlane, planeTargetFace1.pointOnPlane);
                                assyData.SnapSelection = true;
                                // The same assyData object is stored twice so this list stays
                                // index-aligned with mFreewayAutoTrackGeometries and
                                // mFreewayAutoActivePaths.
                                mFreewayAutoAssyData.Add(assyData);
                                mFreewayAutoAssyData.Add(assyData);

                                mFreewayAutoActivePaths.Add(instPaths[0]);
                                mFreewayAutoActivePaths.Add(targetPaths[0]);
                            }
                        }
                    }
                }
            }

            // Every accepted pair adds two entries, so a count above one means at least one pair
            // was found.
            if (mFreewayAutoTrackGeometries.Count > 1)
                return true;

            return false;
        }

        /// <summary>
        /// Check whether similar constraint exists
        /// </summary>
        private bool SameConstraintExists(IConstrainableEntity trackGeometry1, IConstrainableEntity trackGeometry2)
        {
            // Parse all created constraints
            List<FreewayAssyConstraint> allConstraints = new List<FreewayAssyConstraint>();
            // Flattens the constraints of every component in mAllComponents into one list for the
            // second pass below.
            foreach (FreewayComponent component in mAllComponents)
            {
                foreach (FreewayAssyConstraint constraint in component.AssyConstraints)
                {
                    allConstraints.Add(constraint);
                }
            }

            // Check if similar constraint exists
            foreach (FreewayAssyConstraint assyConstraint in mContraintsCreated)
            {
                // Temporary constraints are ignored in both passes, so only permanent constraints
                // can block a new pair.
                if (assyConstraint.Temporary)
                    continue;

                // The match does not depend on order: a new pair A-B matches a stored constraint
                // whose geometries are B-A as well as one stored as A-B.
                if ((assyConstraint.FreewayTrackGeometry1.IsEntitySame(trackGeometry1) &&
                    assyConstraint.FreewayTrackGeometry2.IsEntitySame(trackGeometry2)) ||
                    (assyConstraint.FreewayTrackGeometry1.IsEntitySame(trackGeometry2) &&
                    assyConstraint.FreewayTrackGeometry2.IsEntitySame(trackGeometry1)))
                {
                    return true;
                }
            }

            foreach (FreewayAssyConstraint assyConstraint in allConstraints)
            {
                // This pass covers constraints found on the components; any that are already in
                // mAllContraintsCreated are skipped here.
                if (mAllContraintsCreated.Contains(assyConstraint))
                    continue;

                if (assyConstraint.Temporary)
                    continue;

                if ((assyConstraint.FreewayTrackGeometry1.IsEntitySame(trackGeometry1) &&
                    assyConstraint.FreewayTrackGeometry2.IsEntitySame(trackGeometry2)) ||
                    (assyConstraint.FreewayTrackGeometry1.IsEntitySame(trackGeometry2) &&
                    assyConstraint.FreewayTrackGeometry2.IsEntitySame(trackGeometry1)))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Compute distance between the two planes
        /// </summary>
        private bool ComputeDistance(Plane plane1, Plane plane2, ref double distance)
        {
            // The line runs through a point of plane1 along its normal, so for a parallel plane2
            // it meets plane2 at the foot of the perpendicular. The distance is whatever
            // intersectWith writes. The method returns false when intersectWith reports no
            // intersection.
            Line3d line1 = new Line3d(plane1.pointOnPlane, plane1.normal);
            Point3d endPoint = new Point3d();
            if (line1.intersectWith(plane2, ref endPoint, Tol.defaultTol, ref distance))
                return true;

            return false;
        }

        /// <summary>
        /// Start modifier on chosen entities
        /// </summary>
        private void StartModifier(PathedObject pObj, bool createRandomPick)
        {
            // The instance selection state's selection set provides the recorded pick item for the
            // pathed object, if there is one.
            SelectionCommandState aSelectionState = GetCommandState(INSTANCE_SEL_STATE_ID) as SelectionCommandState;
            FreewaySelectionSet aSelectionSet = aSelectionState.GetSelectionSet() as FreewaySelectionSet;

            PathedObject wPathedObject = new PathedObject(pObj);
            ModelSelection wModelSelection = new ModelSelection(new DefaultSelectionContext(), wPathedObject, aSelectionSet.GetPickItem(wPathedObject));
            FreewayOccurrencePath occurrencePath = new FreewayOccurrencePath(wPathedObject);
            // The inverted net transformation of the full occurrence path maps world points into
            // the local space of the selected object.
            Matrix3d m = occurrencePath.NetTransformation;
            Matrix3d mInv = m;
            mInv.invert();

            Point3d point;
            // createRandomPick forces a random point on the entity. Otherwise the recorded pick
            // point is used, with a random point as the fallback when the selection has no pick
            // item.
            if (createRandomPick)
            {
                point = FreewaySelectionSet.GenerateRandomPickItemOnEntity(wPathedObject).PointWorld;
            }
            else
            {
                point = (wModelSelection.PickItem != null) ? wModelSelection.PickItem.PointWorld :
                FreewaySelectionSet.GenerateRandomPickItemOnEntity(wPathedObject).PointWorld;
            }

            ComponentInstance componentInstance = null;
            // Pops entries off the end of the selection's path until its current object is a
            // ComponentInstance, so the path must contain one.
            while (componentInstance == null)
            {
                wModelSelection.PathedObject.Pop();
                componentInstance = wModelSelection.PathedObject.Object as ComponentInstance;
            }


            // Create and initialize bag to hold data to pass to the command
            DataForTriadModifier dataModifier = new DataForTriadModifier(wModelSelection);
            // The world-space pick point is converted into the local space of the whole path
            // before any adjustment.
            dataModifier.m_Origin = mInv * point;

            ModelSheet3D sheet = ((Document)Application.ActiveDocument as FreewayDocument).ActiveModelSheet
                as ModelSheet3D;
            ComponentInstance modelCompInstance = sheet.Model.ComponentInstance;

            // Only when the object is itself a ComponentInstance is the origin moved into the
            // parent space and the triad axes set from the columns of ChildToParentTransform. Only
            // then is the data handed to the transformation state. Only the MoveX handle is shown,
            // and components stay visible while dragging.
            if (wPathedObject.Object is ComponentInstance)
            {
                dataModifier.m_Origin = (wPathedObject.Object as ComponentInstance).ChildToParentTransform * dataModifier.m_Origin;
                dataModifier.m_xVect = (wPathedObject.Object as ComponentInstance).ChildToParentTransform.getAxis(0);
                dataModifier.m_yVect = (wPathedObject.Object as ComponentInstance).ChildToParentTransform.getAxis(1);
                dataModifier.m_zVect = (wPathedObject.Object as ComponentInstance).ChildToParentTransform.getAxis(2);
                dataModifier.m_VisibleModifiers = FreewayTriadModifier.ModifierComponentType.MoveX;
                dataModifier.m_bHideComponentsWhileDragging = false;

                GetTransformationCommandState().SetDataForModifier(dataModifier);
            }

            // Tooltips are turned off whichever branch ran above.
            GetTransformationCommandState().ShowToolTips = false;
        }

        #endregion Private functions

        #region FreewayHUDCmdInteractor overrides

        /// <summary>
        /// Begin the command step.
        /// </summary>
        public override void OnBegin()
        {
            // Base setup runs before the prompt is read, so the text saved here is the prompt
            // after base initialisation.
            base.OnBegin();

            // Saved so mouseEvents_OnMouseEventMove can put it back once the cursor is over
            // nothing.
            mCurrentPromptText = HUDController.PromptText;

            (this.GetCommandState("Flip Sense") as GenericOptionCommandState<OptionNoRibbonBehavior,
                OptionToggleTwoImageGlyphBehavior, OptionNoModifierBehavior>).DeactivateCommandState(true);

            UpdateContextPageControls();

            ((SelectionEvents)Application.EventManager.SelectionEvents).OnSelectionEventHover +=
                new SelectionEventContextHandler(selectionEvents_OnSelectionEventHover);

            ((MouseEvents)this.Application.EventManager.MouseEvents).OnMouseEventMove +=
               new MouseEventContextHandler(mouseEvents_OnMouseEventMove);

            UpdateGlyphEnum();
        }

        /// <summary>
        /// Handles mouse movement events.
        /// </summary>
        /// <param name="context"></param>
        private void mouseEvents_OnMouseEventMove(MouseEventContext context)
        {
            Selection windowSelection = (this.Document as FreewayDocument).DefaultWindow.WindowSelection;
            // The prompt is reset only when the window selection has no pathed object; while
            // something is under the cursor, the current prompt is left untouched.
            if (windowSelection.PathedObject == null)
            {
                HUDController.PromptText = mCurrentPromptText;
            }
        }

        /// <summary>
        /// Handle Cancel
        /// </summary>  
        protected override void OnCancel()
        {            
            // Cancel discards constraints still flagged temporary, then empties both the instance
            // and the target selection sets.
            ClearAllMaterials(false);
            RemoveTemporaryConstraints();

            SelectionCommandState selectionState = GetCommandState(INSTANCE_SEL_STATE_ID) as SelectionCommandState;
            FreewaySelectionSet selectionSet = selectionState.GetSelectionSet() as FreewaySelectionSet;
            selectionSet.Clear();

            SelectionCommandState subSelectionState = GetCommandState(TARGET_SEL_STATE_ID) as SelectionCommandState;
            FreewaySelectionSet subSelectionSet = subSelectionState.GetSelectionSet() as FreewaySelectionSet;
            subSelectionSet.Clear();
        }

        /// <summary>
        /// Handle Apply Method
        /// </summary>  
        protected override void OnApply()
        {
            // Apply only empties the instance and target selection sets; it leaves temporary
            // constraints and materials as they are.
            SelectionCommandState selectionState = GetCommandState(INSTANCE_SEL_STATE_ID) as SelectionCommandState;
            FreewaySelectionSet selectionSet = selectionState.GetSelectionSet() as FreewaySelectionSet;
            selectionSet.Clear();

            SelectionCommandState subSelectionState = GetCommandState(TARGET_SEL_STATE_ID) as SelectionCommandState;
            FreewaySelectionSet subSelectionSet = subSelectionState.GetSelectionSet() as FreewaySelectionSet;
            subSelectionSet.Clear();
        }

        /// <summary>
        /// End the command step.
        /// </summary>
        /// <param name="reason"></param>
        public override void OnEnd(Interactor.ReasonsForEnding reason)
        {
            // Base ending runs first, then the sense options, document selection, highlights and
            // materials are cleared.
            base.OnEnd(reason);

            GlyphableOptionCommandState cmdState = GetCommandState(SENSE_CMDSTATE_ID) as GlyphableOptionCommandState;
            cmdState.ClearCommandStateOptions();

            this.Document.SelectionSet.Clear();
            this.Document.HighlightSet.Clear();

            ClearAllMaterials(false);

            // Temporary constraints survive only when the command's mCreateConstraints flag is
            // set; otherwise they are removed as on cancel.
            if (!(base.Command as FreewayAssembleComponentCommand).mCreateConstraints)
                RemoveTemporaryConstraints();

            ((SelectionEvents)Application.EventManager.SelectionEvents).OnSelectionEventHover -=
                new SelectionEventContextHandler(selectionEvents_OnSelectionEventHover);
            
            ((MouseEvents)this.Application.EventManager.MouseEvents).OnMouseEventMove -=
               new MouseEventContextHandler(mouseEvents_OnMouseEventMove);

            // Both requests are dropped so a later run of the interactor does not reuse them.
            mMoveComponentInstanceRequest = null;
            mAddConstraintRequest = null;
        }

        /// <summary>
        /// Removes every constraint flagged Temporary from its own parent component, across all
        /// components in mAllComponents; permanent constraints stay in place.
        /// </summary>
        private void RemoveTemporaryConstraints()
        {
            // Collecting into a separate list first means the removals below do not change a
            // collection that is being enumerated.
            List<FreewayAssyConstraint> allConstraints = new List<FreewayAssyConstraint>();
            foreach (FreewayComponent component in mAllComponents)
            {
                foreach (FreewayAssyConstraint constraint in component.AssyConstraints)
                {
                    allConstraints.Add(constraint);
                }
            }

            foreach (FreewayAssyConstraint assyConstraint in allConstraints)
            {
                if (!assyConstraint.Temporary)
                    continue;

                assyConstraint.ParentComponent.AssyConstraints.RemoveAssyConstraint(assyConstraint, false);
            }
        }

        /// <summary>
        /// Sets MarkTemporary on each constraint in mContraintsCreated to the given value; no other
        /// constraints are touched.
        /// </summary>
        private void MarkConstraintsTemporary(bool temporary)
        {
            foreach (FreewayAssyConstraint assyConstraint in mContraintsCreated)
            {
                assyConstraint.MarkTemporary = temporary;
            }
        }

        /// <summary>
        /// The walk starts from the active model sheet's root component instance and returns each
        /// component reached once.
        /// </summary>
        private List<FreewayComponent> GetAllComponents()
        {
            List<FreewayComponent> allComps = new List<FreewayComponent>();

            ModelSheet3D sheet = (ModelSheet3D)(((Document)Application.ActiveDocument as FreewayDocument).ActiveModelSheet);
            ComponentInstance modelCompInstance = sheet.Model.ComponentInstance;

            GetComponentsList(modelCompInstance, ref allComps);
            return allComps;
        }

        /// <summary>
        /// Depth-first and post-order: children are added before their parent. Example: if root R
        /// references A and B, and A references B, the list becomes B, A, R, and R's own reference
        /// to B adds nothing new.
        /// </summary>
        private void GetComponentsList(ComponentInstance componentInst, ref List<FreewayComponent> allComps)
        {
            FreewayComponent freewareComponent = componentInst.Child as FreewayComponent;
            // An instance whose child is not a FreewayComponent ends the recursion, so nothing
            // beneath it is visited.
            if (freewareComponent == null)
                return;

            foreach (ComponentInstance compInst in freewareComponent.ReferencedComponentInstances)
            {
                GetComponentsList(compInst, ref allComps);
            }

            // Components reached through several instances are added only once.
            if (!(allComps.Contains(freewareComponent)))
                allComps.Add(freewareComponent);
        }

        /// <summary>
        /// Get entities which are hit at a particular point.
        /// </summary>
        private List<PickItem> GetHitEntities(int numHits, ref bool hitSelf)
        {
            // The highlight set is cleared before the ray test, so only this query's results can
            // be highlighted afterwards.
            this.Application.ActiveDocument.HighlightSet.Clear();

            // Get the selected entities using a selection ray intersection test.
            Point3d currentPosition = GetTransformationCommandState().CurrentPosition;
            // The ray starts at the transformation state's current position. numHits and hitSelf
            // go straight to SelectEntitiesByPoint, and hitSelf is passed by reference so the
            // caller sees whatever it writes.
            List<PickItem> items = SelectEntitiesByPoint(currentPosition, numHits, ref hitSelf);

            return items;
        }
        #endregion FreewayHUDCmdInteractor overrides
    }
}
