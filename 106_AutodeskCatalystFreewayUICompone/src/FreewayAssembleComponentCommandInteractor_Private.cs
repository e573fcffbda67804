/*
 * Glyph handling and cleanup for an assembly-constraint command, written as part of the interactor
 * class. When a constraint gets a glyph, the code first looks for a glyph already tied to a
 * constraint in mTempGlyphConstraints with the same pair of entities, in either order. If one is
 * found, that glyph is moved to the new constraint; otherwise a new glyph may be built and
 * registered with the multiple-glyphs command state, and the constraint goes into
 * mGlyphConstraints. Glyph and HUD positions come from the net transformation of an occurrence
 * path that GetConstraintPathFromRootToParent rebuilds from the root component instance. Hovering
 * a glyph briefly highlights the constraint's two selections, and the clear methods remove
 * material overrides and empty the tracking lists.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Autodesk.Catalyst.Components.Body.Objects;
using Autodesk.Catalyst.Components.Controls;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Framework.Events;
using Autodesk.Catalyst.Components.Framework.Modifiers;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Interfaces.Core;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Components.OverlayControls.Glyph;
using Autodesk.Catalyst.Freeway.Components.ComponentUtility;
using Autodesk.Catalyst.Freeway.Components.FIAssemblyUtil;
using Autodesk.Catalyst.Freeway.Components.FIBodyModificationRequests;
using Autodesk.Catalyst.Freeway.Components.FIComponentRequests;
using Autodesk.Catalyst.Freeway.Components.FIEntityTracking;
using Autodesk.Catalyst.Freeway.Components.FIEntityTrackingUtil;
using Autodesk.Catalyst.Freeway.Components.FITag;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Autodesk.Catalyst.Freeway.CommandFramework;
using Autodesk.Catalyst.Freeway.CommandFramework.Modifiers;
using Autodesk.Catalyst.Freeway.PlugIns.Interfaces;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.UI.Controls.Glyph.Controls;
using Autodesk.Catalyst.Freeway.UI.Controls.Glyph.Plugin;
using Autodesk.Catalyst.Freeway.UI.CommandFramework;

namespace Autodesk.Catalyst.Freeway.UI.ComponentsCommands
{
    public partial class FreewayAssembleComponentCommandInteractor : FreewayHUDCmdInteractor, IContextPageDisplayer, IGlyphHost
    {
        #region Glyph Creation
        /// <summary>
        /// Reuses a glyph whose temporary constraint covers the same two entities, or builds a new
        /// one from the sense command state's images and flyout items when newOnesAllowed is true.
        /// </summary>
        private void CreateConstraintGlyph(FreewayAssyConstraint constraint, bool newOnesAllowed)
        {
            // Only mTempGlyphConstraints is searched, so a constraint already in mGlyphConstraints
            // is never matched here.
            FreewayGlyph glyph = IsSameEntityInConstraint(constraint);
            
            // With no match and newOnesAllowed false, nothing is created or reused.
            if (glyph == null)
            {
                if (newOnesAllowed)
                {
                    // The new glyph copies the sense state's default and highlight images and
                    // every flyout item, so its menu matches the sense options.
                    GlyphableOptionCommandState commandState = GetCommandState(SENSE_CMDSTATE_ID) as GlyphableOptionCommandState;

                    // Unique Identifier
                    string strId = (mGlyphID++).ToString();

                    // Set Occurrence Path
                    FreewayOccurrencePath occPath = GetConstraintPathFromRootToParent(constraint);
                    // Every caller sets the root-to-parent path before calling
                    // PathedObjectForSelection2, which then builds a pathed object from that path.
                    constraint.SetPathFromRootToParent = occPath;
                    FreewayOccurrencePath tempPath = new FreewayOccurrencePath(constraint.PathedObjectForSelection2());
                    Matrix3d transform3 = tempPath.NetTransformation;

                    // The position argument is GetGlyphPosition, not a point computed from the
                    // pick point as in the mate/flush variant.
                    FreewayGlyphStruct glyphStruct = new FreewayGlyphStruct(commandState.GlyphStruct.HdlDefaultImg, commandState.GlyphStruct.HdlHighlightImg, GetGlyphPosition, strId);

                    foreach (GlyphFlyoutMenuItemStruct item in commandState.GlyphStruct.FlyoutItems)
                        glyphStruct.AddMenuItem(item);

                    FreewayGlyph lGlyph = new FreewayGlyph(Application, glyphStruct);
                    (GetCommandState(MULTIPLE_GLYPHS_ID) as MultipleGlyphsCommandState).AddGlyph(constraint, lGlyph);

                    // Icons are refreshed with the sense state's selected option, so the new glyph
                    // opens showing the current choice.
                    lGlyph.RefreshGlyphIconImages(commandState.SelectedOption);
                    mGlyphConstraints.Add(constraint);
                    return;
                }
                return;
            }

            // The old temporary constraint is read from the glyph before RemoveGlyph unregisters
            // it, then dropped from the temporary list so it is not matched again.
            mTempGlyphConstraints.Remove((GetCommandState(MULTIPLE_GLYPHS_ID) as MultipleGlyphsCommandState).GetRelatedObject(glyph) as FreewayAssyConstraint);

            (GetCommandState(MULTIPLE_GLYPHS_ID) as MultipleGlyphsCommandState).RemoveGlyph(glyph);

            // The same glyph object is registered again under the new constraint, which keeps its
            // on-screen item and moves it from the temporary set to the kept set.
            mGlyphConstraints.Add(constraint);
            (GetCommandState(MULTIPLE_GLYPHS_ID) as MultipleGlyphsCommandState).AddGlyph(constraint, glyph);
        }

        /// <summary>
        /// Same reuse rule as CreateConstraintGlyph, but a new glyph is built only when both
        /// tracked geometries are planar surfaces, and its menu is fixed to Mate, Flush and Delete.
        /// </summary>
        private void CreateMateFlushConstraintGlyph(FreewayAssyConstraint constraint, bool newOnesAllowed)
        {
            FreewayGlyph glyph = IsSameEntityInConstraint(constraint);
            
            // When no glyph matches and new ones are not allowed, nothing is created or reused.
            if (glyph == null && newOnesAllowed != false)
            {
                // Both geometries are fetched up front because the planarity test below needs the
                // geometry itself, not only the surface-type flag.
                Geometry3d geometry1 = constraint.FreewayTrackGeometry1.GetConstrainableGeometry();
                Geometry3d geometry2 = constraint.FreewayTrackGeometry2.GetConstrainableGeometry();

                // If either side is not a planar surface, no glyph is created and the constraint
                // is not added to mGlyphConstraints.
                if (constraint.FreewayTrackGeometry1.IsSurfaceType() && constraint.FreewayTrackGeometry2.IsSurfaceType()
                     && FIAssemblyUtil.IsGeomPlanar(geometry1) && FIAssemblyUtil.IsGeomPlanar(geometry2))
                {
                    // Set Occurrence Path
                    FreewayOccurrencePath occPath = GetConstraintPathFromRootToParent(constraint);
                    constraint.SetPathFromRootToParent = occPath;
                    FreewayOccurrencePath tempPath = new FreewayOccurrencePath(constraint.PathedObjectForSelection2());

                    GlyphableOptionCommandState commandState = GetCommandState(SENSE_CMDSTATE_ID) as GlyphableOptionCommandState;
                    Matrix3d transform3 = tempPath.NetTransformation;

                    // Unique Identifier
                    string strId = (mGlyphID++).ToString();
                    // The glyph sits at pick point 2 moved into model space by the net
                    // transformation of the second selection's path, the same formula
                    // UpdateGlyphPositions uses later.
                    FreewayGlyphStruct glyphStruct = new FreewayGlyphStruct(commandState.GlyphStruct.HdlDefaultImg, commandState.GlyphStruct.HdlHighlightImg, 
                                                                            transform3 * constraint.FreewayAssyData.GetPickPoint2(), strId);

                    // Menu items are added in the order Mate, Flush, Delete, each placed with the
                    // sense state's glyph position setting.
                    glyphStruct.AddMenuItem(Autodesk.Catalyst.Freeway.UI.ComponentsCommands.PlugIn.Statics.GlyphMenuStruct(
                                                                  Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects.Properties.Resources.IDS_ASSY_SENSE_TYPE_MATE,
                                                                  commandState.GlyphPositionEnum));
                    glyphStruct.AddMenuItem(Autodesk.Catalyst.Freeway.UI.ComponentsCommands.PlugIn.Statics.GlyphMenuStruct(
                                                                  Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects.Properties.Resources.IDS_ASSY_SENSE_TYPE_FLUSH,
                                                                  commandState.GlyphPositionEnum));
                    glyphStruct.AddMenuItem(Autodesk.Catalyst.Freeway.UI.ComponentsCommands.PlugIn.Statics.GlyphMenuStruct(
                                                                  Autodesk.Catalyst.Freeway.UI.CommandFramework.Properties.CommandFrameworkRes.IDS_CONSTRAINT_TYPE_DELETE,
                                                                  commandState.GlyphPositionEnum));

                    FreewayGlyph lGlyph = new FreewayGlyph(Application, glyphStruct);
                    (GetCommandState(MULTIPLE_GLYPHS_ID) as MultipleGlyphsCommandState).AddGlyph(constraint, lGlyph);

                    lGlyph.RefreshGlyphIconImages(commandState.SelectedOption);
                    mGlyphConstraints.Add(constraint);
                }
            }
            else if (glyph != null)
            {
                // Reuse branch, taken whatever newOnesAllowed is; a null glyph with newOnesAllowed
                // false falls through both branches and does nothing.
                mTempGlyphConstraints.Remove((GetCommandState(MULTIPLE_GLYPHS_ID) as MultipleGlyphsCommandState).GetRelatedObject(glyph) as FreewayAssyConstraint);

                (GetCommandState(MULTIPLE_GLYPHS_ID) as MultipleGlyphsCommandState).RemoveGlyph(glyph);

                mGlyphConstraints.Add(constraint);
                (GetCommandState(MULTIPLE_GLYPHS_ID) as MultipleGlyphsCommandState).AddGlyph(constraint, glyph);
            }
        }

        /// <summary>
        /// Returns the glyph of the first temporary constraint whose two tracked geometries match
        /// this constraint's, straight or swapped, or null when none match or the list is empty.
        /// </summary>
        private FreewayGlyph IsSameEntityInConstraint(FreewayAssyConstraint constraint)
        {
            foreach (FreewayAssyConstraint constraint1 in mTempGlyphConstraints)
            {
                // The second half of the test accepts swapped order, so a constraint picked
                // B-then-A still finds the glyph made for A-then-B.
                if ((constraint.FreewayTrackGeometry1.IsEntitySame(constraint1.FreewayTrackGeometry1) && constraint.FreewayTrackGeometry2.IsEntitySame(constraint1.FreewayTrackGeometry2)) ||
                    (constraint.FreewayTrackGeometry1.IsEntitySame(constraint1.FreewayTrackGeometry2) && constraint.FreewayTrackGeometry2.IsEntitySame(constraint1.FreewayTrackGeometry1)))
                {
                    FreewayGlyph glyph = (GetCommandState(MULTIPLE_GLYPHS_ID) as MultipleGlyphsCommandState).GetRelatedGlyph(constraint1) as FreewayGlyph;

                    return glyph;
                }
            }

            return null;
        }

        /// <summary>
        /// Same search as the overload above, but takes the two tracked geometries directly, so a
        /// glyph can be found before a constraint object exists.
        /// </summary>
        private FreewayGlyph IsSameEntityInConstraint(FreewayTrackInstEnt trackGeometry1, FreewayTrackInstEnt trackGeometry2)
        {
            foreach (FreewayAssyConstraint constraint1 in mTempGlyphConstraints)
            {
                if ((constraint1.FreewayTrackGeometry1.IsEntitySame(trackGeometry1) && constraint1.FreewayTrackGeometry2.IsEntitySame(trackGeometry2)) ||
                    (constraint1.FreewayTrackGeometry2.IsEntitySame(trackGeometry1) && constraint1.FreewayTrackGeometry1.IsEntitySame(trackGeometry2)))
                {
                    FreewayGlyph glyph = (GetCommandState(MULTIPLE_GLYPHS_ID) as MultipleGlyphsCommandState).GetRelatedGlyph(constraint1) as FreewayGlyph;

                    return glyph;
                }
            }

            return null;
        }

        /// <summary>
        /// Sets up the sense flip glyph and the HUD value field at point to suit the constraint's
        /// data type, then refreshes the glyph enum.
        /// </summary>
        private void ShowToggleGlyph(Point3d point, FreewayAssyConstraint constraint)
        {
            // Align constraints get no flip glyph, so the HUD edit field is shifted by one glyph
            // width; other types shift by two widths to make room for the flip glyph. With a
            // 20-pixel glyph width the horizontal shifts are 5 and 25.
            if (constraint.FreewayAssyData is FreewayAssyAlignData)
            {
                (GetCommandState(SENSE_FLIP_ID) as GenericOptionCommandState<OptionNoRibbonBehavior, OptionToggleTwoImageGlyphBehavior, OptionNoModifierBehavior>).DeactivateCommandState(true);
                (GetCommandState(HUD_CMDSTATE_ID) as HUDRealValueStateRbC).SetShiftValuesForHUDEditField(-15 + Autodesk.Catalyst.Freeway.UI.Controls.Glyph.Plugin.Statics.GlyphHdlDefault.Width, 4);
            }
            else
            {
                (GetCommandState(HUD_CMDSTATE_ID) as HUDRealValueStateRbC).SetShiftValuesForHUDEditField(-15 + (Autodesk.Catalyst.Freeway.UI.Controls.Glyph.Plugin.Statics.GlyphHdlDefault.Width * 2), 4);
                // For angle data an active HUD is deactivated and then reactivated without a
                // modifier, so the field always starts fresh for the angle.
                if (constraint.FreewayAssyData is FreewayAssyAngleData)
                {
                    if ((GetCommandState(HUD_CMDSTATE_ID) as HUDRealValueStateRbC).Active)
                        (GetCommandState(HUD_CMDSTATE_ID) as HUDRealValueStateRbC).DeactivateCommandState(true);
                    (GetCommandState(HUD_CMDSTATE_ID) as HUDRealValueStateRbC).ActivateStateWithoutModifier(true);
                }

                (GetCommandState(SENSE_FLIP_ID) as GenericOptionCommandState<OptionNoRibbonBehavior, OptionToggleTwoImageGlyphBehavior, OptionNoModifierBehavior>).SetDataForModifier(null);
                (GetCommandState(SENSE_FLIP_ID) as GenericOptionCommandState<OptionNoRibbonBehavior, OptionToggleTwoImageGlyphBehavior, OptionNoModifierBehavior>).SetGlyph3DPosition = point;
                (GetCommandState(SENSE_FLIP_ID) as GenericOptionCommandState<OptionNoRibbonBehavior, OptionToggleTwoImageGlyphBehavior, OptionNoModifierBehavior>).ShowGlyph();

                // NegAligned shows the flush option; every other sense shows mate.
                if (constraint.FreewayAssyData.AssySense == FreewayAssyData.AssySenseType.NegAligned)
                    (GetCommandState(SENSE_FLIP_ID) as GenericOptionCommandState<OptionNoRibbonBehavior, OptionToggleTwoImageGlyphBehavior, OptionNoModifierBehavior>).ActiveOption = Autodesk.Catalyst.Freeway.UI.ComponentsCommands.Properties.Resources.IDS_GLYPH_TEXT_FLUSH;
                else
                    (GetCommandState(SENSE_FLIP_ID) as GenericOptionCommandState<OptionNoRibbonBehavior, OptionToggleTwoImageGlyphBehavior, OptionNoModifierBehavior>).ActiveOption = Autodesk.Catalyst.Freeway.UI.ComponentsCommands.Properties.Resources.IDS_GLYPH_TEXT_MATE; ;
            }
            

            // Do you need the Angle dimension to be shown.
            if ((GetCommandState(HUD_CMDSTATE_ID) as HUDRealValueStateRbC).Active)
            {
                // Angles are stored in degrees and converted to radians for the HUD: 90 degrees
                // becomes π/2, about 1.5708. Non-angle constraints start at 0.
                if (constraint.FreewayAssyData is FreewayAssyAngleData)
                    (GetCommandState(HUD_CMDSTATE_ID) as HUDRealValueStateRbC).Value = (constraint.FreewayAssyData as FreewayAssyAngleData).Angle * Math.PI / 180;
                else
                    (GetCommandState(HUD_CMDSTATE_ID) as HUDRealValueStateRbC).Value = 0;

                // The unit type and label follow the same data-type test, so an angle field shows
                // angle units and the angle label, and any other type shows distance units and the
                // offset label.
                if (constraint.FreewayAssyData is FreewayAssyAngleData)
                {
                    (GetCommandState(HUD_CMDSTATE_ID) as HUDRealValueStateRbC).UnitType = UnitType.Angle;
                    (GetCommandState(HUD_CMDSTATE_ID) as HUDRealValueStateRbC).ControlText = Autodesk.Catalyst.Freeway.UI.CommandFramework.Properties.CommandFrameworkRes.IDS_CONSTRAINT_TYPE_ANGLE;
                }
                else
                {
                    (GetCommandState(HUD_CMDSTATE_ID) as HUDRealValueStateRbC).UnitType = UnitType.Distance;
                    (GetCommandState(HUD_CMDSTATE_ID) as HUDRealValueStateRbC).ControlText = Autodesk.Catalyst.Freeway.UI.ComponentsCommands.Properties.Resources.IDS_ASSY_OFFSET_CONTROL_TEXT;
                }

                (GetCommandState(HUD_CMDSTATE_ID) as HUDRealValueStateRbC).HUDPosition = point;
            }

            // Runs whether or not the HUD was active, after the flip glyph state above is set.
            UpdateGlyphEnum();
        }

        /// <summary>
        /// Clears the material on both constrained faces, but only when both constrainable entities
        /// exist and are tag ids; otherwise nothing changes.
        /// </summary>
        private void ClearMaterial(FreewayAssyConstraint constraint)
        {
            object identifier1 = constraint.FreewayTrackGeometry1.GetConstrainableEntity();
            object identifier2 = constraint.FreewayTrackGeometry2.GetConstrainableEntity();

            if (identifier1 != null && identifier2 != null)
            {
                TagIdType faceTagId1 = identifier1 as TagIdType;
                TagIdType faceTagId2 = identifier2 as TagIdType;

                if (faceTagId1 != null && faceTagId2 != null)
                {
                    // Each face is resolved through its own geometry's leaf component, since the
                    // two faces can belong to different components.
                    Face face = constraint.FreewayTrackGeometry1.OccurrencePath.LeafFreewayComponent.GetFaceFromId(faceTagId1);
                    if (face != null)
                        face.Material = null;

                    face = constraint.FreewayTrackGeometry2.OccurrencePath.LeafFreewayComponent.GetFaceFromId(faceTagId2);
                    if (face != null)
                        face.Material = null;
                }
            }
        }

        /// <summary>
        /// Recomputes every glyph position, kept and temporary, from freshly rebuilt occurrence
        /// paths, so glyphs follow components whose placement has changed, and activates each
        /// glyph.
        /// </summary>
        private void UpdateGlyphPositions()
        {
            foreach (FreewayAssyConstraint constraint in mGlyphConstraints)
            {
                // Set Occurrence Path
                FreewayOccurrencePath occPath = GetConstraintPathFromRootToParent(constraint);
                constraint.SetPathFromRootToParent = occPath;
                FreewayOccurrencePath tempPath = new FreewayOccurrencePath(constraint.PathedObjectForSelection2());
                Matrix3d transform3 = tempPath.NetTransformation;
                (GetCommandState(MULTIPLE_GLYPHS_ID) as MultipleGlyphsCommandState).SetGlyphPosition(constraint, transform3 * constraint.FreewayAssyData.GetPickPoint2());
                (GetCommandState(MULTIPLE_GLYPHS_ID) as MultipleGlyphsCommandState).ActivateGlyph(constraint);


            }
            // Temporary glyphs are placed the same way, so a glyph that CreateConstraintGlyph
            // later reuses is already in the right spot.
            foreach (FreewayAssyConstraint constraint in mTempGlyphConstraints)
            {
                // Set Occurrence Path
                FreewayOccurrencePath occPath = GetConstraintPathFromRootToParent(constraint);
                constraint.SetPathFromRootToParent = occPath;
                FreewayOccurrencePath tempPath = new FreewayOccurrencePath(constraint.PathedObjectForSelection2());
                Matrix3d transform3 = tempPath.NetTransformation;
                (GetCommandState(MULTIPLE_GLYPHS_ID) as MultipleGlyphsCommandState).SetGlyphPosition(constraint, transform3 * constraint.FreewayAssyData.GetPickPoint2());
                (GetCommandState(MULTIPLE_GLYPHS_ID) as MultipleGlyphsCommandState).ActivateGlyph(constraint);
            }
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// On hover over a constraint glyph, highlights that constraint's two selections for a
        /// single redraw.
        /// </summary>
        void selectionEvents_OnSelectionEventHover(SelectionEventContext context)
        {
            // Hovers over nothing, or over a selection with no pathed object, are ignored.
            if (context.Selection == null || context.Selection.PathedObject == null)
                return;

            TypedPathedObject<object, object> pickedItem = context.Selection.PathedObject as TypedPathedObject<object, object>;
            if (pickedItem.Object is GlyphItem)
            {
                GlyphItem glyphItem = pickedItem.Object as GlyphItem;
                string glyphIdentifier = glyphItem.UniqueIdentifier;

                GlyphableOptionCommandState commandState = GetCommandState(SENSE_CMDSTATE_ID) as GlyphableOptionCommandState;

                // Returns when the sense state has no glyph struct, or when the hovered glyph is
                // that state's own glyph, which has no constraint of its own.
                if (commandState.GlyphStruct == null || commandState.GlyphStruct.UniqueIdentifier == glyphIdentifier)
                    return;


                FreewayAssyConstraint constraint = null;
                // The constraint is found through the glyph-to-object map in the multiple-glyphs
                // state; a glyph with no mapping yields null and nothing is highlighted.
                if (glyphItem.HeadsUpDisplay is FreewayGlyph)
                    constraint = ((GetCommandState(MULTIPLE_GLYPHS_ID) as MultipleGlyphsCommandState).GetRelatedObject(glyphItem.HeadsUpDisplay as FreewayGlyph) as FreewayAssyConstraint);
                if (constraint != null)
                {
                    // The path is refreshed first so both pathed objects below are built from the
                    // current assembly structure.
                    FreewayOccurrencePath occPath = GetConstraintPathFromRootToParent(constraint);
                    constraint.SetPathFromRootToParent = occPath;

                    Document.HighlightSet.Add(constraint.PathedObjectForSelection1());
                    Document.HighlightSet.Add(constraint.PathedObjectForSelection2());

                    // The objects are added, drawn once, then removed, so the highlight shows only
                    // for this draw and the highlight set is left as it was.
                    Document.Draw();

                    Document.HighlightSet.Remove(constraint.PathedObjectForSelection1());
                    Document.HighlightSet.Remove(constraint.PathedObjectForSelection2());
                }
            }




        }

        /// <summary>
        /// Finds where the constraint's parent component sits below the root component instance of
        /// the active 3D model sheet, returning the first path found or null when it is not found.
        /// </summary>
        private FreewayOccurrencePath GetConstraintPathFromRootToParent(FreewayAssyConstraint constraint)
        {
            ModelSheet3D modelSheet = (Application.ActiveDocument as FreewayDocument).ActiveModelSheet as ModelSheet3D;
            ComponentInstance ci = modelSheet.Model.ComponentInstance;
            FreewayOccurrencePath tempFOP = new FreewayOccurrencePath();
            List<FreewayOccurrencePath> foundFOPArray = new List<FreewayOccurrencePath>();
            // The search starts with an empty path and collects every match; when the component
            // occurs several times, only the first match is used.
            ComponentUtil.RecursivelyFindComponent(constraint.ParentComponent, ci, tempFOP, foundFOPArray);
            if (foundFOPArray.Count > 0)
            {
                FreewayOccurrencePath occPath = foundFOPArray[0];
                return occPath;
            }
            return null;
        }

        /// <summary>
        /// Undoes material overrides: component instances get back their saved material unless
        /// onlyFace is true, and faces on active paths and in mChangedFaces get a null material.
        /// </summary>
        private void ClearAllMaterials(bool onlyFace)
        {
            if (!onlyFace)
            {
                for (int i = 0; i < mChangedInstances.Count; i++)
                {
                    Material material = null;
                    // An instance with no entry in mCompMaterialMap gets null, which clears its
                    // material instead of restoring one.
                    mCompMaterialMap.TryGetValue(mChangedInstances[i], out material);
                    (mChangedInstances[i] as ComponentInstance).Material = material;
                }
            }

            // Only paths whose object is a face are touched; paths to instances, edges or work
            // planes are skipped.
            foreach (FreewayOccurrencePath occPath in mActiveOccPaths)
            {
                if (occPath.Object is FreewayFace)
                {
                    (occPath.Object as FreewayFace).Material = null;
                }
            }

            foreach (FreewayFace face in mChangedFaces)
            {
                face.Material = null;
            }
            // Only mChangedFaces is emptied here; mChangedInstances and mCompMaterialMap are left
            // as they are.
            mChangedFaces.Clear();
        }

        /// <summary>
        /// Restores materials, then empties every tracking list used for the current selection.
        /// </summary>
        private void ClearAll()
        {
            // Must come before the lists are cleared: ClearAllMaterials walks mActiveOccPaths, so
            // clearing it first would leave those faces with their override.
            ClearAllMaterials(false);
            mActiveInstances.Clear();
            mActiveFaces.Clear();
            mActiveEdges.Clear();
            mActiveWorkPlanes.Clear();
            mActiveOccPaths.Clear();
            mActivePickItems.Clear();
            mActivePathedObjects.Clear();
            mPickPoints.Clear();
            mActivePaths.Clear();
            mFreewayTrackGeometries.Clear();
        }

        #endregion
    }
}
