/*
 * Turns the current selection into assembly constraints, solves pending constraint edits, moves
 * the picked instance and looks for a nearby parallel plane to auto-snap a selected planar face or
 * workplane to. CreateNewConstraints and MoveComponent each keep one cached change request in a
 * field, created on first use and refreshed through setters on every later call before the
 * document processes it. OnlyUpdateSystem and SolveCurrentConstraint both solve through
 * SolveCurrentSystem, which uses mConstraintToSolve as the constraint being created or edited, and
 * both clear mOnlyUpdate and mConstraintToSolve afterwards, whatever the outcome. Snap relies on
 * PlanePlaneSnap, which relies on ComputeDistAtCurrentPos, so snapping is measured from the
 * transformation command state's current position. Results go into the ref FreewayStatus, and a
 * false return tells the caller to stop, either because a step failed or because the
 * transformation command is still active.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

using Autodesk.Catalyst.Freeway.Components.Browser;
using Autodesk.Catalyst.Freeway.Components.ComponentUtility;
using Autodesk.Catalyst.Freeway.Components.FIAssemblyRequests;
using Autodesk.Catalyst.Freeway.Components.FIAssemblyUtil;
using Autodesk.Catalyst.Freeway.Components.FIBodyModificationRequests;
using Autodesk.Catalyst.Freeway.Components.FIBodyUtil;
using Autodesk.Catalyst.Freeway.Components.FIComponentRequests;
using Autodesk.Catalyst.Freeway.Components.FIDwgUtility;
using Autodesk.Catalyst.Freeway.Components.FIEntityTracking;
using Autodesk.Catalyst.Freeway.Components.FIEntityTrackingUtil;
using Autodesk.Catalyst.Freeway.Components.FIExternalDatabaseInfo;
using Autodesk.Catalyst.Freeway.Components.FIRequests;
using Autodesk.Catalyst.Freeway.Components.FITag;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Autodesk.Catalyst.Freeway.Components.Requests;
using Autodesk.Catalyst.Freeway.CommandFramework;
using Autodesk.Catalyst.Freeway.CommandFramework.HUDControls;
using Autodesk.Catalyst.UI.Controls.Glyph;
using Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects.Objects;
using Autodesk.Catalyst.Freeway.UI.ApplicationCommands;
using Autodesk.Catalyst.Freeway.UI.Controls;
using Autodesk.Catalyst.Freeway.UI.Controls.Common.Views.WorldView.Behavior;
using Autodesk.Catalyst.Freeway.UI.Controls.ContextMenu.DataModels;
using Autodesk.Catalyst.Freeway.UI.ComponentsCommands.Properties;
using Autodesk.Catalyst.Components.Body.Objects;
using Autodesk.Catalyst.Components.Model.Objects;

using Autodesk.Catalyst.Freeway.PlugIns.Objects;

using Autodesk.Catalyst.Components.Adorners;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Core.Utility;

namespace Autodesk.Catalyst.Freeway.UI.ComponentsCommands
{
    public partial class FreewayAssembleComponentCommandInteractor : FreewayHUDCmdInteractor, IContextPageDisplayer, IGlyphHost
    {        
        /// <summary>
        /// Create constraint requests on selection geometry
        /// </summary>
        /// <param name="preview">Preview flag to determine if the constraint is created as a "dragger" with Fullfidelity set to false</param>
        private bool CreateNewConstraints(bool preview, ref FreewayStatus status)
        {
            var doc = Application.ActiveDocument as FreewayDocument;
            // ac is only used when the cached request is first constructed, so a later change of
            // active component does not reach an existing mAddConstraintRequest.
            FreewayComponent ac = ((Application.ActiveDocument.ActiveSheet as FreewaySheet3D).Freeway3DCreationContext.ActiveComponent as FreewayComponent);
            // A constraint needs exactly two tracked geometries; with any other count nothing is
            // built, status is untouched and the method returns true.
            if (mFreewayTrackGeometries.Count == 2)
            {
                // A null result leads to the inconsistent-constraints error in the else branch
                // below.
                FreewayAssyData assyData = CreateAssyData();
                // Cleared on every attempt, so this list only holds constraints from the current
                // call.
                mAllContraintsCreated.Clear();
           
                if (assyData != null)
                {     
                    // The request is built once and reused; the setters that follow overwrite
                    // geometries, paths, assembly data and preview flag every time, so none of the
                    // constructor arguments can go stale.
                    if (mAddConstraintRequest == null)
                    {
                        mAddConstraintRequest = new FIAddConstraintRequest(doc, ac, mFreewayTrackGeometries[0], mFreewayTrackGeometries[1], assyData, preview);
                    }
                    mAddConstraintRequest.SetTrackGeometries(mFreewayTrackGeometries[0], mFreewayTrackGeometries[1]);
                    mAddConstraintRequest.SetFullOccPaths(mActivePaths[0], mActivePaths[1]);
                    mAddConstraintRequest.SetAssyData(assyData);
                    mAddConstraintRequest.SetPreviewFlag(preview);
                    // Temporary constraints are requested exactly when the owning command's
                    // mCreateConstraints flag is off.
                    mAddConstraintRequest.CreateTemporaryConstraints(!(Command as FreewayAssembleComponentCommand).mCreateConstraints);
                    doc.ProcessChangeRequest(mAddConstraintRequest, ref status);

                    // On failure the HUD information text is cleared; in delete mode or while the
                    // transformation command is active the error is also wiped from status, but
                    // false is still returned so the caller stops.
                    if (!status.IsOK())
                    {
                        HUDFields hUDFields = HUDController.DescriptorFields;
                        if (hUDFields != null)
                        {
                            hUDFields.SetInformationText(string.Empty);
                            hUDFields.Update();
                        }
                        if (mActiveDelete || GetTransformationCommandState().Active)
                        {
                            status.ClearStatus();
                        }
                        return false;
                    }

                    // The request may report no created constraint; a null is not recorded in any
                    // list.
                    FreewayAssyConstraint cons = mAddConstraintRequest.GetCreatedConstraint();
                    if (cons != null)
                    {
                        mAllContraintsCreated.Add(cons);
                    }
                    // Only a non-preview result is added to the created and last-created lists and
                    // gets a glyph; a preview result only becomes mCurrentConstraint.
                    if (!preview && status.IsOK())
                    {               
                        if (cons != null)
                        {
                            mContraintsCreated.Add(cons);      
                            mLastContraintsCreated.Add(cons);  
                            mCurrentConstraint = cons;
                            // update glyphs
                            UpdateGlyphPositions();         
                            // In delete mode the new constraint is removed from its parent's
                            // constraint set and from mContraintsCreated straight away, and no
                            // glyph is created for it.
                            if (mActiveDelete)
                            {
                                cons.ParentComponent.AssyConstraints.RemoveAssyConstraint(cons, false);
                                mContraintsCreated.Remove(cons);
                            }
                            else
                            {
                                CreateConstraintGlyph(cons, true);
                            }
                        }
                    }
                    else
                    {
                        mCurrentConstraint = cons;
                    }

                    // Constraints derived here may set errors, but status is cleared afterwards,
                    // so a successful main constraint leaves this method with a clean status and
                    // true.
                    AutoComputeOtherConstraints(preview, ref status);
                    status.ClearStatus();
                    // update glyphs
                    UpdateGlyphPositions();
                }
                else // system is not consistent due to fixed pts or axis on unrelated objects
                {
                    // The error is recorded, yet the method still returns true.
                    status.AddStatusCode(new FreewayErrorCode(Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects.Properties.FreewayStatusCodes.FWY_ERROR_SOLVER_INCONSISTENT_CONSTRAINTS));
                }
            }
            return true;
        }
        /// <summary>
        /// Only update solve system. Reset any other variables
        /// </summary>
        /// <returns>Successfully completed the request</returns>
        private bool OnlyUpdateSystem(ref FreewayStatus status)
        {
            // Without the mOnlyUpdate flag this is a no-op returning true.
            if (mOnlyUpdate)
            {
                // SolveCurrentSystem also returns null when mConstraintToSolve is null, so with
                // nothing to solve this branch counts as success and still restarts the modifier.
                FreewayErrorCode errorCode = SolveCurrentSystem();
                if (errorCode == null)
                {
                    RestartModifier();
                    UpdateGlyphPositions();
                }
                else
                {
                    status.AddStatusCode(errorCode);
                }
                // Both fields are reset whether or not the solve failed, so a failed solve is not
                // retried on the next call.
                mOnlyUpdate = false;
                mConstraintToSolve = null;
                // Even a successful solve returns false while the transformation command is
                // active.
                if (GetTransformationCommandState().Active)
                {
                    return false;
                }
            }

            return true;
        }
        /// <summary>
        /// Process a move component request
        /// </summary>
        private bool MoveComponent(bool preview, ref FreewayStatus status)
        {
            var doc = Application.ActiveDocument as FreewayDocument;
            FreewayComponent ac = ((Application.ActiveDocument.ActiveSheet as FreewaySheet3D).Freeway3DCreationContext.ActiveComponent as FreewayComponent);
            // The relative movement of the transformation command state is what gets applied to
            // the instance.
            Matrix3d transformMatrix = GetTransformationCommandState().RelativeMovementTransformation;
            
            // A move is only processed when instances are selected, the movement is not the
            // identity and no constraint is waiting to be solved; otherwise only the status check
            // below runs.
            if (mActiveInstances.Count > 0 && !transformMatrix.isIdentity() && mConstraintToSolve == null)
            {
                // The instance moved is the leaf of the lowest ungrounded path derived from the
                // first active occurrence path, not necessarily the picked one; an empty path ends
                // the method with false and status untouched.
                FreewayOccurrencePath occPath = ComponentUtil.GetLowestUngroundedOccPath(new FreewayOccurrencePath(mActiveOccPaths[0]));
                if (occPath.Length == 0)
                {
                    return false;
                }
                List<ComponentInstance> selectedInstances = new List<ComponentInstance>();
                selectedInstances.Add(occPath.LeafComponentInstance);
                // Same reuse pattern as the add-constraint request: created once, then every input
                // is reset through setters.
                if (mMoveComponentInstanceRequest == null)
                {
                    mMoveComponentInstanceRequest = new FIMoveComponentInstanceRequest(doc, ac, selectedInstances, transformMatrix, preview);
                }
                mMoveComponentInstanceRequest.SetInstances(selectedInstances);
                mMoveComponentInstanceRequest.SetTransformationMatrix(transformMatrix);
                mMoveComponentInstanceRequest.SetOccurrencePaths(mActiveOccPaths);
                mMoveComponentInstanceRequest.Preview = preview;
                doc.ProcessChangeRequest(mMoveComponentInstanceRequest, ref status);
                // update glyphs
                UpdateGlyphPositions();
            }
            // This check runs even when no move was processed, so an error already in status on
            // entry also deactivates the HUD value and sense-flip states and refreshes the glyph
            // menu.
            if (status.IsError())
            {
                ((GetCommandState(HUD_CMDSTATE_ID) as HUDRealValueStateRbC)).DeactivateCommandState(true);
                ((GetCommandState(SENSE_FLIP_ID) as GenericOptionCommandState< OptionNoRibbonBehavior,
                                                                              OptionToggleTwoImageGlyphBehavior,
                                                                              OptionNoModifierBehavior >)).DeactivateCommandState(true);
                UpdateGlyphEnum();
                return false;
            }
           
            return true;
        }
        /// <summary>
        /// Solves the current constraint and updates the system
        /// </summary>
        private bool SolveCurrentConstraint(bool preview, ref FreewayStatus status)
        {
            // Does nothing and returns true unless a constraint is waiting to be solved.
            if (mConstraintToSolve != null)
            {
                // update system
                FreewayErrorCode errorCode = SolveCurrentSystem();
                (GetCommandState(MULTIPLE_GLYPHS_ID) as MultipleGlyphsCommandState).RefreshGlyphIconImages(mConstraintToSolve, mGlyphSelOption);
                // The glyph position is read before the outcome is handled and is later used to
                // place the toggle glyph.
                Point3d glyphPosition = (GetCommandState(MULTIPLE_GLYPHS_ID) as MultipleGlyphsCommandState).GetGlyphPosition(mConstraintToSolve);
                if (errorCode == null)
                {
                    RestartModifier();
                    // Solving the current constraint again keeps selection and HUD state; solving
                    // a different one resets them below.
                    bool sameConstraint = false;
                    if(mConstraintToSolve == mCurrentConstraint)
                    {
                        sameConstraint = true;
                    }
                    // Each step that assumes the solved constraint is still in its parent's
                    // constraint set checks Contains first.
                    if(mConstraintToSolve.ParentComponent.AssyConstraints.Contains(mConstraintToSolve))
                    {
                        mCurrentConstraint = mConstraintToSolve;
                    }
                    // For a different constraint still held by its parent, all selection data is
                    // cleared, the transformation command is stopped with its glyph suspended,
                    // both selection sets are emptied, and the prompt returns to asking for
                    // geometry.
                    if (!sameConstraint)
                    {
                        if (mConstraintToSolve.ParentComponent.AssyConstraints.Contains(mConstraintToSolve))
                        {
                            // clear all relevant data
                            ClearAll();
                            if (GetTransformationCommandState().Active)
                            {
                                GetTransformationCommandState().DeactivateCommandState(true);
                                SuspendGlyph();
                            }
                            (GetCommandState(INSTANCE_SEL_STATE_ID) as SelectionCommandState).GetSelectionSet().Clear();
                            (GetCommandState(TARGET_SEL_STATE_ID) as SelectionCommandState).GetSelectionSet().Clear();
                        }
                        if ((GetCommandState(HUD_CMDSTATE_ID) as HUDRealValueStateRbC).Active)
                        {
                            (GetCommandState(HUD_CMDSTATE_ID) as HUDRealValueStateRbC).DeactivateCommandState(true);
                        }

                        HUDController.PromptText = Properties.Resources.IDS_SEL_GEOM_OF_INST_TO_POS;
                        mCurrentPromptText = HUDController.PromptText;
                    }
                    if (mConstraintToSolve.ParentComponent.AssyConstraints.Contains(mConstraintToSolve))
                    {
                        ShowToggleGlyph(glyphPosition, mConstraintToSolve);
                    }
                    // update glyphs
                    UpdateGlyphPositions();
                    // After a successful solve the constraint gets the fixed display name from
                    // resources and the browser is refreshed.
                    mConstraintToSolve.FreewayDisplayName = Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects.Properties.Resources.IDS_ASSY_CONTRAINST_NAME_TEXT;
                    mConstraintToSolve.ParentComponent.AssyConstraints.UpdateBrowser(false);
                    mCommitted = true;
                    // The pending glyph selection option is consumed once the solve has been
                    // applied.
                    mGlyphSelOption = string.Empty;
                    Document.Draw();
                }
                else
                {
                    // On failure, angle constraints keep their HUD value and sense-flip states
                    // active; every other kind has both deactivated before the error is recorded.
                    if (!(mConstraintToSolve.FreewayAssyData is FreewayAssyAngleData))
                    {
                        if ((GetCommandState(HUD_CMDSTATE_ID) as HUDRealValueStateRbC).Active)
                        {
                            (GetCommandState(HUD_CMDSTATE_ID) as HUDRealValueStateRbC).DeactivateCommandState(true);
                        }
                        if ((GetCommandState(SENSE_FLIP_ID) as GenericOptionCommandState<OptionNoRibbonBehavior,
                                        OptionToggleTwoImageGlyphBehavior, OptionNoModifierBehavior>).Active)
                        {
                            (GetCommandState(SENSE_FLIP_ID) as GenericOptionCommandState<OptionNoRibbonBehavior,
                                                    OptionToggleTwoImageGlyphBehavior, OptionNoModifierBehavior>).DeactivateCommandState(true);
                        }
                    }
                    status.AddStatusCode(errorCode);
                }                
                // Reset on success and failure alike, so the same constraint is never solved twice
                // from one request.
                mOnlyUpdate = false;
                mConstraintToSolve = null;

                // update menu before doing an alt command
                UpdateGlyphEnum();

                // Returns false while the transformation command is active, even after a
                // successful solve.
                if (GetTransformationCommandState().Active)
                {
                    return false;
                }
            }
            return true;
        }

        private FreewayErrorCode SolveCurrentSystem()
        {
            // Null means success or that there was nothing to solve; a new solver is built per
            // call and always runs as non-preview, solving every constraint in the document.
            FreewayErrorCode errorCode = null;
            if (mConstraintToSolve != null)
            {
                FIAssySolver solver = new FIAssySolver(Document as FreewayDocument);
                solver.SetConstraintToCreateOrEdit(mConstraintToSolve);
                solver.SetPreview(false);
                errorCode = (Document as FreewayDocument).SolveAllConstraints(solver);
            }
            return errorCode;
        }
        /// <summary>
        /// Auto snaps to planar adjacent faces
        /// </summary>
        private PathedObject Snap()
        {
            // Snapping needs exactly one tracked geometry that is a surface and an active face or
            // workplane; in every other case the result is null.
            PathedObject snapPath = null;
            if (mFreewayTrackGeometries.Count == 1)
            {
                // must be a surface mate for autosnapping
                if (!mFreewayTrackGeometries[0].IsSurfaceType())
                {
                    return snapPath;
                }
                // must be a mesh face or workplane for autosnapping
                if (mActiveFaces.Count == 0 && mActiveWorkPlanes.Count == 0)
                {
                    return snapPath;
                }
                Plane plane1 = null;
                // plane1 is only set for a planar face with a surface; a non-planar face leaves it
                // null and ends the search.
                if (mActiveFaces.Count != 0)
                {
                    Face face1 = mActiveFaces[0];
                    if (FIBodyUtility.IsFacePlanar(GetFaceId(face1)) && face1.Surface != null)
                    {
                        face1.Surface.isPlanar(out plane1);
                    }
                }
                // When both a face and a workplane are active, the workplane's plane replaces the
                // face's plane.
                if (mActiveWorkPlanes.Count != 0)
                {
                    FreewayWorkPlane workPlane1 = mActiveWorkPlanes[0];
                    workPlane1.Location.isPlanar(out plane1);
                }
                if (plane1 == null)
                {
                    return snapPath;
                }

                // Only the first occurrence path found for the tracked instance is used for its
                // world transform.
                ComponentInstance tempCompInst = mFreewayTrackGeometries[0].OccurrencePath.LeafComponentInstance;
                ModelSheet3D activeSheet3D = (Application.ActiveDocument as FreewayDocument).ActiveModelSheet as ModelSheet3D;
                ComponentInstance rootCompInst = activeSheet3D.Model.ComponentInstance;
                FreewayOccurrencePath tempOccPath = new FreewayOccurrencePath();
                List<FreewayOccurrencePath> tempOccPathArr = new List<FreewayOccurrencePath>();
                ComponentUtil.RecursivelyFindInstance(tempCompInst, rootCompInst, tempOccPath, tempOccPathArr);

                #region Parallel Snap
                // Every instance of every component in mAllComponents is a candidate, apart from
                // the tracked instance itself.
                foreach(FreewayComponent comp in mAllComponents)
                {
                    foreach(ComponentInstance instance in comp.ReferencedComponentInstances)
                    {
                        if(instance != tempCompInst)
                        {
                            FreewayOccurrencePath occPathForInstance = new FreewayOccurrencePath();
                            List<FreewayOccurrencePath> occPathArr = new List<FreewayOccurrencePath>();
                            ComponentUtil.RecursivelyFindInstance(instance, rootCompInst, occPathForInstance, occPathArr);
                            Matrix3d currentPaSwToComp = tempOccPathArr[0].NetTransformation;
                            Matrix3d otherPaSwToComp = occPathArr[0].NetTransformation;

                            // Candidates whose path contains the tracked instance's path are
                            // skipped, and only those whose transformed bounding boxes intersect
                            // per DoBoundingBoxesIntersect with the 5.0 argument are examined.
                            if (!occPathArr[0].Contains(tempOccPathArr[0]) && FIAssemblyUtil.DoBoundingBoxesIntersect(tempCompInst, instance, currentPaSwToComp, otherPaSwToComp, 5.0))
                            {
                                // check for surface snap
                                for (int i = 0; i < (instance.Child as FreewayComponent).Bodies.Count; i++)
                                {
                                    #region Body loop
                                    // Non-planar faces leave plane2 null, which PlanePlaneSnap
                                    // rejects.
                                    for (int j = 0; j < (instance.Child as FreewayComponent).Bodies[i].Faces.Count; j++)
                                    {
                                        Plane plane2 = null;
                                        if (FIBodyUtility.IsFacePlanar(GetFaceId(instance.Child.Bodies[i].Faces[j])) && instance.Child.Bodies[i].Faces[j].Surface != null)
                                        {
                                            instance.Child.Bodies[i].Faces[j].Surface.isPlanar(out plane2);
                                        }

                                        if (PlanePlaneSnap(plane1, plane2, occPathArr[0]))
                                        {
                                            // The first matching face wins; if it cannot be
                                            // converted to a scene path the scan continues with
                                            // the next face.
                                            snapPath = FreewayOccurrencePath.ConvertFaceToScenePath(occPathArr[0], instance.Child.Bodies[i].Faces[j]);
                                            if (snapPath != null)
                                            {
                                                return snapPath;
                                            }
                                        }
                                    }
                                    #endregion
                                }
                                #region Workplane
                                // Workplanes of a candidate are only tried after all of its body
                                // faces failed to snap.
                                foreach(WorkGeometry workGeom in (instance.Child as FreewayComponent).WorkFeatures)
                                {
                                    Plane plane2 = null;
                                    if (workGeom is FreewayWorkPlane)
                                    {
                                        FreewayWorkPlane workPlane = workGeom as FreewayWorkPlane;
                                        workPlane.Location.isPlanar(out plane2);
                                    }
                                    if (plane2 != null && PlanePlaneSnap(plane1, plane2, occPathArr[0]))
                                    {
                                        snapPath = FreewayOccurrencePath.ConvertWorkPlaneToScenePath(occPathArr[0], workGeom as FreewayWorkPlane);
                                        if(snapPath != null)
                                        {
                                            return snapPath;
                                        }
                                    }
                                }
                                #endregion
                            }
                        }
                    }
                }
            }
            #endregion
            // Null when no candidate face or workplane was close enough.
            return snapPath;
        }
        /// <summary>
        /// Distance snap from plane 1 to plane 2
        /// </summary>
        private bool PlanePlaneSnap(Plane plane1, Plane plane2, FreewayOccurrencePath occPath)
        {
            // Either plane being null means no snap.
            if (plane1 != null && plane2 != null)
            {
                // Both planes are brought into world space: plane1 through the tracked geometry's
                // path, plane2 through the candidate's path.
                Plane finalPlane1 = (plane1.transformBy(mFreewayTrackGeometries[0].OccurrencePath.NetTransformation)) as Plane;
                Plane finalPlane2 = (plane2.transformBy(occPath.NetTransformation)) as Plane;
                if (finalPlane1.isParallelTo(finalPlane2, Tol.defaultTol))
                {
                    double dist = 0;
                    // Parallel planes snap when the measured distance is under 1.0 in magnitude,
                    // e.g. 0.4 or -0.7 snaps while 1.2 does not.
                    if (ComputeDistAtCurrentPos(finalPlane1, finalPlane2, ref dist) && Math.Abs(dist) < 1.0)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// computes distance at current ordinate
        /// </summary>
        private bool ComputeDistAtCurrentPos(Plane plane1, Plane plane2, ref double distance)
        {
            // Only plane1's normal is used: a line through the current cursor position along that
            // normal is intersected with plane2.
            Line3d tempLine = new Line3d(GetTransformationCommandState().CurrentPosition, plane1.normal);
            Point3d intPoint = default(Point3d);
            // The distance is whatever intersectWith writes; without an intersection false is
            // returned and distance keeps its earlier value.
            if (tempLine.intersectWith(plane2, ref intPoint, Tol.defaultTol, ref distance))
            {
                return true;
            }
            return false;
        }
    }
}
