/*
 * Builds the assembly constraint data for the two entities picked in the component assemble
 * command. CreateAssyData picks a data class (align, tangent, center or angle) in one of two ways:
 * from mDefaultConstraintType when it is set, or else by matching mSelConstraintType against
 * localized resource strings. It fills the sense and the offset or angle from the HUD value state,
 * then copies the pick points, drag flag and snap selection onto the result. For a center
 * constraint whose sense the user has not changed, it works out the sense from the geometry. It
 * finds planar faces next to the picked edges, or the circular edges nearest the pick points,
 * moves their planes into assembly space with the occurrence paths' net transformations, and
 * compares the normals. That path indexes mFreewayTrackGeometries, mActivePaths and mPickPoints at
 * 0 and 1, and it also sets the sense flip glyph so the UI matches the chosen sense.
 */
using System;
using System.Collections.Generic;
using Autodesk.Catalyst.Freeway.CommandFramework;
using Autodesk.Catalyst.Freeway.PlugIns.Interfaces;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Freeway.Components.FIBodyUtil;
using Autodesk.Catalyst.Freeway.Components.FITag;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;

namespace Autodesk.Catalyst.Freeway.UI.ComponentsCommands
{
    /// <summary>
    /// Command Interactor for assembling occurrences
    /// </summary>
    public partial class FreewayAssembleComponentCommandInteractor : FreewayHUDCmdInteractor, IContextPageDisplayer, IGlyphHost
    {
        #region Private methods
        private FreewayAssyData CreateAssyData()
        {

            //This is last moment to add assemble operation.
            if (GetTransformationCommandState().Active && GetTransformationCommandState().Dragging)
                SetDefaultOperations();
            // The active component's storage provider is passed to every data constructor below,
            // so the created constraint data belongs to that component's storage.
            FreewayComponent activeComponent = (Application.ActiveDocument.ActiveSheet as FreewaySheet3D).Freeway3DCreationContext.ActiveComponent;
            // Stays null when no branch below matches, for example a selected constraint string
            // equal to none of the compared resources; the method then returns null.
            FreewayAssyData assyData = null;
            // Two dispatch modes: a known default constraint type wins, and only when it is
            // E_UNKNOWN is the selected constraint string consulted.
            if (mDefaultConstraintType != DefaultConstraintType.E_UNKNOWN)
            {
                // Mate is built as align data with the opposite sense fixed in code, ignoring
                // mSenseType, so the user's flip choice does not change a mate.
                if (mDefaultConstraintType == DefaultConstraintType.E_MATE)
                {
                    // The sense and 0.0 given to the constructor are replaced by the assignments
                    // that follow; the offset always comes from the HUD real value state.
                    assyData = new FreewayAssyAlignData(activeComponent._StorageProvider, FreewayAssyData.AssySenseType.SENSE_OPPOSITE, 0.0);
                    assyData.AssySense = FreewayAssyData.AssySenseType.SENSE_OPPOSITE;
                    (assyData as FreewayAssyAlignData).OffsetValue = (GetCommandState(HUD_CMDSTATE_ID) as HUDRealValueStateRbC).Value;
                }
                else if (mDefaultConstraintType == DefaultConstraintType.E_FLUSH)
                {
                    // Flush uses the same align data class as mate; the two differ only in the
                    // sense, which is fixed here to same.
                    assyData = new FreewayAssyAlignData(activeComponent._StorageProvider, FreewayAssyData.AssySenseType.SENSE_SAME, 0.0);
                    assyData.AssySense = FreewayAssyData.AssySenseType.SENSE_SAME;
                    (assyData as FreewayAssyAlignData).OffsetValue = (GetCommandState(HUD_CMDSTATE_ID) as HUDRealValueStateRbC).Value;
                }
                else if (mDefaultConstraintType == DefaultConstraintType.E_TANGENT)
                {
                    // Tangent takes its sense from mSenseType, so the current flip toggle decides
                    // it, whatever sense the constructor received.
                    assyData = new FreewayAssyTangentData(activeComponent._StorageProvider, FreewayAssyData.AssySenseType.SENSE_OPPOSITE, 0.0);
                    assyData.AssySense = mSenseType;
                    (assyData as FreewayAssyTangentData).OffsetValue = (GetCommandState(HUD_CMDSTATE_ID) as HUDRealValueStateRbC).Value;
                }
                else if (mDefaultConstraintType == DefaultConstraintType.E_CENTER)
                {
                   // In default mode, center takes mSenseType directly and skips the geometric
                   // sense detection done in the selected-type branch.
                   assyData = new FreewayAssyCenterData(activeComponent._StorageProvider, FreewayAssyData.AssySenseType.SENSE_OPPOSITE, 0.0);
                    assyData.AssySense = mSenseType;
                    (assyData as FreewayAssyCenterData).OffsetValue = (GetCommandState(HUD_CMDSTATE_ID) as HUDRealValueStateRbC).Value;
                }
                else if (mDefaultConstraintType == DefaultConstraintType.E_ALIGN)
                {
                   // Plain align uses the user's sense from mSenseType, unlike mate and flush,
                   // which fix it.
                   assyData = new FreewayAssyAlignData(activeComponent._StorageProvider,FreewayAssyData.AssySenseType.SENSE_OPPOSITE,0.0);
                    assyData.AssySense = mSenseType;
                    (assyData as FreewayAssyAlignData).OffsetValue = (GetCommandState(HUD_CMDSTATE_ID) as HUDRealValueStateRbC).Value;

                }
                else if (mDefaultConstraintType == DefaultConstraintType.E_ANGLE)
                {
                    // The HUD value is converted from radians to degrees before it is stored as
                    // Angle: a HUD value of about 0.5236 gives 30, and π/2 gives 90.
                    assyData = new FreewayAssyAngleData(activeComponent._StorageProvider, FreewayAssyData.AssySenseType.SENSE_OPPOSITE,0.0);
                    assyData.AssySense = mSenseType;
                    (assyData as FreewayAssyAngleData).Angle = (GetCommandState(HUD_CMDSTATE_ID) as HUDRealValueStateRbC).Value * 180 / Math.PI;

                }
                
            }
            else
            {
                // Despite its name, this holds the selected constraint type; it is compared by
                // string equality with localized resource strings, so it must match those resource
                // texts exactly.
                string selSenseType = mSelConstraintType;
                // Flush, like in default mode, is align data with the same sense fixed in code.
                if (selSenseType == Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects.Properties.Resources.IDS_ASSY_SENSE_TYPE_FLUSH)
                {
                    assyData = new FreewayAssyAlignData(activeComponent._StorageProvider, FreewayAssyData.AssySenseType.SENSE_SAME, 0.0);
                    assyData.AssySense = FreewayAssyData.AssySenseType.SENSE_SAME;
                    (assyData as FreewayAssyAlignData).OffsetValue = (GetCommandState(HUD_CMDSTATE_ID) as HUDRealValueStateRbC).Value;
                }
                else if (selSenseType == Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects.Properties.Resources.IDS_ASSY_SENSE_TYPE_MATE)
                {
                                       // Mate is align data with the opposite sense fixed in code.
                                       assyData = new FreewayAssyAlignData(activeComponent._StorageProvider, FreewayAssyData.AssySenseType.SENSE_OPPOSITE, 0.0);
                    assyData.AssySense = FreewayAssyData.AssySenseType.SENSE_OPPOSITE;
                    (assyData as FreewayAssyAlignData).OffsetValue = (GetCommandState(HUD_CMDSTATE_ID) as HUDRealValueStateRbC).Value;
                }
                else if (selSenseType == Autodesk.Catalyst.Freeway.UI.CommandFramework.Properties.CommandFrameworkRes.IDS_CONSTRAINT_TYPE_ANGLE)
                {
                    // Angle applies the same radians-to-degrees conversion as in default mode, so
                    // 1.0 becomes about 57.2958.
                    assyData = new FreewayAssyAngleData(activeComponent._StorageProvider, FreewayAssyData.AssySenseType.SENSE_OPPOSITE, 0.0);
                    assyData.AssySense = mSenseType;
                    (assyData as FreewayAssyAngleData).Angle = (GetCommandState(HUD_CMDSTATE_ID) as HUDRealValueStateRbC).Value * 180 / Math.PI; 
                    
                }
                else if (selSenseType == Autodesk.Catalyst.Freeway.UI.CommandFramework.Properties.CommandFrameworkRes.IDS_CONSTRAINT_TYPE_TANGENT)
                {
                    // Tangent follows the user's mSenseType.
                    assyData = new FreewayAssyTangentData(activeComponent._StorageProvider, FreewayAssyData.AssySenseType.SENSE_OPPOSITE, 0.0);
                    assyData.AssySense = mSenseType;
                    (assyData as FreewayAssyTangentData).OffsetValue = (GetCommandState(HUD_CMDSTATE_ID) as HUDRealValueStateRbC).Value;
                }

                else if (selSenseType == Autodesk.Catalyst.Freeway.UI.CommandFramework.Properties.CommandFrameworkRes.IDS_CONSTRAINT_TYPE_ALIGN)
                {
                   // The constructor here receives SENSE_SAME rather than the default branch's
                   // SENSE_OPPOSITE, but the next line overwrites it with mSenseType, so the
                   // result is the same.
                   assyData = new FreewayAssyAlignData(activeComponent._StorageProvider,FreewayAssyData.AssySenseType.SENSE_SAME,0.0);
                    assyData.AssySense = mSenseType;
                    (assyData as FreewayAssyAlignData).OffsetValue = (GetCommandState(HUD_CMDSTATE_ID) as HUDRealValueStateRbC).Value;

                }
                else if (selSenseType == Autodesk.Catalyst.Freeway.UI.CommandFramework.Properties.CommandFrameworkRes.IDS_CONSTRAINT_TYPE_CENTER)
                {
                    // Center starts with the same sense; when mSenseChanged is false the sense is
                    // derived from geometry below, otherwise the user's mSenseType is kept.
                    assyData = new FreewayAssyCenterData(activeComponent._StorageProvider, FreewayAssyData.AssySenseType.SENSE_SAME, 0.0);
                    if (mSenseChanged == false)
                    {
                        // These two tags hold planar faces in the edge branch, but in the face
                        // branch they are reused to hold the nearest circular edges.
                        Autodesk.Catalyst.Freeway.Components.FITag.TagIdType faceTagId1 = null;
                        Autodesk.Catalyst.Freeway.Components.FITag.TagIdType faceTagId2 = null;
                        // The constrainable entities of the two tracked geometries, in pick order;
                        // entity 1 pairs with mActivePaths[0] and mPickPoints[0], entity 2 with
                        // index 1.
                        Autodesk.Catalyst.Freeway.Components.FITag.TagIdType edgeTagId1 = mFreewayTrackGeometries[0].GetConstrainableEntity() as Autodesk.Catalyst.Freeway.Components.FITag.TagIdType;
                        Autodesk.Catalyst.Freeway.Components.FITag.TagIdType edgeTagId2 = mFreewayTrackGeometries[1].GetConstrainableEntity() as Autodesk.Catalyst.Freeway.Components.FITag.TagIdType;
                        Autodesk.Catalyst.Components.Core.Math.Curve3d edgeGeom1 = FIBodyUtility.GetEdgeSegment(edgeTagId1);
                        Autodesk.Catalyst.Components.Core.Math.Curve3d edgeGeom2 = FIBodyUtility.GetEdgeSegment(edgeTagId2);
                        // If both entities resolve to edge segments, they are handled as edges;
                        // otherwise, when both tags exist, they are handled as faces further down.
                        if (edgeGeom1 != null && edgeGeom2 != null)
                        {
                            // Gathers the faces around each picked edge so that a planar neighbour
                            // can stand for the edge's orientation.
                            List<Autodesk.Catalyst.Freeway.Components.FITag.TagIdType> faceTagIdList1 = new List<Autodesk.Catalyst.Freeway.Components.FITag.TagIdType>();
                            FIBodyUtility.GetFacesFromEdge(edgeTagId1, ref faceTagIdList1);

                            List<Autodesk.Catalyst.Freeway.Components.FITag.TagIdType> faceTagIdList2 = new List<Autodesk.Catalyst.Freeway.Components.FITag.TagIdType>();
                            FIBodyUtility.GetFacesFromEdge(edgeTagId2, ref faceTagIdList2);

                            // Takes the first planar face in list order next to edge 1; later
                            // planar faces are ignored.
                            foreach (Autodesk.Catalyst.Freeway.Components.FITag.TagIdType faceTag in faceTagIdList1)
                            {
                                if (FIBodyUtility.IsFacePlanar(faceTag))
                                {
                                    faceTagId1 = faceTag;
                                    break;
                                }
                            }

                            // Same search for edge 2; if neither edge has a planar neighbour, the
                            // tag stays null and the fallback below sets the same sense.
                            foreach (Autodesk.Catalyst.Freeway.Components.FITag.TagIdType faceTag in faceTagIdList2)
                            {
                                if (FIBodyUtility.IsFacePlanar(faceTag))
                                {
                                    faceTagId2 = faceTag;
                                    break;
                                }
                            }

                            // Both faces must exist and be planar before their planes are read.
                            if (faceTagId1 != null && faceTagId2 != null && FIBodyUtility.IsFacePlanar(faceTagId1) && FIBodyUtility.IsFacePlanar(faceTagId2))
                            {
                                BoundedPlane planeInfo1 = FIBodyUtility.GetPlaneInfo(faceTagId1);
                                BoundedPlane planeInfo2 = FIBodyUtility.GetPlaneInfo(faceTagId2);
                                // Each plane is moved by its own occurrence's net transformation
                                // so that the two normals are compared in one common space.
                                BoundedPlane transformedPlane1 = planeInfo1.transformBy(mActivePaths[0].NetTransformation) as BoundedPlane;
                                BoundedPlane transformedPlane2 = planeInfo2.transformBy(mActivePaths[1].NetTransformation) as BoundedPlane;
                                if (transformedPlane1 != null && transformedPlane2 != null)
                                {
                                    Vector3d normal1 = transformedPlane1.normal;
                                    // The dot product of the transformed normals decides the
                                    // sense.
                                    double Dotprodt = normal1.dotProduct(transformedPlane2.normal);

                                    // Opposed or perpendicular normals give a dot product of zero
                                    // or less: (0,0,1) and (0,0,-1) give -1, so the sense is
                                    // opposite and the flip glyph shows the mate text; (0,0,1)
                                    // with itself gives 1 and leads to flush.
                                    if (Dotprodt <= 0)
                                    {
                                        assyData.AssySense = FreewayAssyData.AssySenseType.SENSE_OPPOSITE;
                                        (GetCommandState(SENSE_FLIP_ID) as GenericOptionCommandState<OptionNoRibbonBehavior, OptionToggleTwoImageGlyphBehavior, OptionNoModifierBehavior>).ActiveOption = Autodesk.Catalyst.Freeway.UI.ComponentsCommands.Properties.Resources.IDS_GLYPH_TEXT_MATE;
                                    }
                                    else
                                    {
                                        // Normals pointing the same way give the same sense, and
                                        // the glyph is set to the flush text to keep the toggle in
                                        // step with the data.
                                        assyData.AssySense = FreewayAssyData.AssySenseType.SENSE_SAME;
                                        (GetCommandState(SENSE_FLIP_ID) as GenericOptionCommandState<OptionNoRibbonBehavior, OptionToggleTwoImageGlyphBehavior, OptionNoModifierBehavior>).ActiveOption = Autodesk.Catalyst.Freeway.UI.ComponentsCommands.Properties.Resources.IDS_GLYPH_TEXT_FLUSH;
                                    }
                                }
                                else
                                {
                                    // If either transformed plane is not a BoundedPlane, the sense
                                    // falls back to same and the glyph to flush.
                                    assyData.AssySense = FreewayAssyData.AssySenseType.SENSE_SAME;
                                    (GetCommandState(SENSE_FLIP_ID) as GenericOptionCommandState<OptionNoRibbonBehavior, OptionToggleTwoImageGlyphBehavior, OptionNoModifierBehavior>).ActiveOption = Autodesk.Catalyst.Freeway.UI.ComponentsCommands.Properties.Resources.IDS_GLYPH_TEXT_FLUSH;
                                }
                            }
                            else
                            {
                                // Without two planar neighbouring faces, the same fallback to same
                                // sense and flush glyph applies.
                                assyData.AssySense = FreewayAssyData.AssySenseType.SENSE_SAME;
                                (GetCommandState(SENSE_FLIP_ID) as GenericOptionCommandState<OptionNoRibbonBehavior, OptionToggleTwoImageGlyphBehavior, OptionNoModifierBehavior>).ActiveOption = Autodesk.Catalyst.Freeway.UI.ComponentsCommands.Properties.Resources.IDS_GLYPH_TEXT_FLUSH;
                            }
                        }
                        else if (edgeTagId1 != null && edgeTagId2 != null)
                        {
                            // Here the picked entities are treated as faces, and each face's edges
                            // are searched for the circular edge whose arc center lies nearest the
                            // matching pick point.
                            List<Autodesk.Catalyst.Freeway.Components.FITag.TagIdType> edgeTagIdList = new List<Autodesk.Catalyst.Freeway.Components.FITag.TagIdType>();
                            FIBodyUtility.GetEdgesFromFace(edgeTagId1, ref edgeTagIdList);
                            // A stored distance of 0 means no candidate yet; with circular edges
                            // at center distances 5, 2 and 3, the edge at 2 is kept. A candidate
                            // at exactly 0 does not block later edges, because 0 also reads as
                            // unset.
                            double dDistOld = 0;
                            foreach (Autodesk.Catalyst.Freeway.Components.FITag.TagIdType edgeTag in edgeTagIdList)
                            {
                                if (FIBodyUtility.IsEdgeCircular(edgeTag))
                                {
                                    Autodesk.Catalyst.Components.Core.Math.Curve3d crv3d=FIBodyUtility.GetEdgeSegment(edgeTag);
                                    // The curve is cast to CircArc3d on the basis that
                                    // IsEdgeCircular has already accepted the edge.
                                    Autodesk.Catalyst.Components.Core.Math.CircArc3d arc = crv3d as Autodesk.Catalyst.Components.Core.Math.CircArc3d;
                                    // Distance from the first pick point to the arc center; the
                                    // second face uses the second pick point.
                                    double dist = mPickPoints[0].distanceTo(arc.center);
                                    if (dDistOld == 0 || dist < dDistOld)
                                    {
                                        dDistOld = dist;
                                        faceTagId1 = edgeTag;
                                    }
                                }


                            }
                            // The shared list is emptied so that the second face's search starts
                            // from a fresh list.
                            edgeTagIdList.Clear();
                            FIBodyUtility.GetEdgesFromFace(edgeTagId2, ref edgeTagIdList);
                            dDistOld = 0;
                            foreach (Autodesk.Catalyst.Freeway.Components.FITag.TagIdType edgeTag in edgeTagIdList)
                            {
                                if (FIBodyUtility.IsEdgeCircular(edgeTag))
                                {
                                    Autodesk.Catalyst.Components.Core.Math.Curve3d crv3d = FIBodyUtility.GetEdgeSegment(edgeTag);
                                    Autodesk.Catalyst.Components.Core.Math.CircArc3d arc = crv3d as Autodesk.Catalyst.Components.Core.Math.CircArc3d;
                                    double dist = mPickPoints[1].distanceTo(arc.center);
                                    if (dDistOld == 0 || dist < dDistOld)
                                    {
                                        dDistOld = dist;
                                        faceTagId2 = edgeTag;
                                    }
                                }


                            }
                            // If either face has no circular edge, no constraint data is produced,
                            // and the pick points, drag flag and snap settings are not applied.
                            if (faceTagId1 == null || faceTagId2 == null)
                            {
                                return null;
                            }
                            // Collects the faces on both sides of each chosen circular edge, to
                            // find the face opposite the picked one.
                            List<Autodesk.Catalyst.Freeway.Components.FITag.TagIdType> faceTagIdList1 = new List<Autodesk.Catalyst.Freeway.Components.FITag.TagIdType>();
                            FIBodyUtility.GetFacesFromEdge(faceTagId1, ref faceTagIdList1);

                            List<Autodesk.Catalyst.Freeway.Components.FITag.TagIdType> faceTagIdList2 = new List<Autodesk.Catalyst.Freeway.Components.FITag.TagIdType>();
                            FIBodyUtility.GetFacesFromEdge(faceTagId2, ref faceTagIdList2);
                            Autodesk.Catalyst.Freeway.Components.FITag.TagIdType newFaceTag1 = null;
                            Autodesk.Catalyst.Freeway.Components.FITag.TagIdType newFaceTag2 = null;
                            // Keeps the last face in the list that compares unequal to the picked
                            // face, so with two adjacent faces this is the neighbour across the
                            // circular edge.
                            foreach (Autodesk.Catalyst.Freeway.Components.FITag.TagIdType faceTag in faceTagIdList1)
                            {
                                if (faceTag != edgeTagId1)
                                    newFaceTag1 = faceTag;
                            }
                            foreach (Autodesk.Catalyst.Freeway.Components.FITag.TagIdType faceTag in faceTagIdList2)
                            {
                                if (faceTag != edgeTagId2)
                                    newFaceTag2 = faceTag;
                            }
                            // The neighbouring faces must both be planar for the normal
                            // comparison; otherwise the same-sense fallback below applies.
                            if (newFaceTag1 != null && newFaceTag2 != null&&FIBodyUtility.IsFacePlanar(newFaceTag1) && FIBodyUtility.IsFacePlanar(newFaceTag2))
                            {
                                // Plane reading, transformation into assembly space and the
                                // dot-product rule are the same as in the edge branch above.
                                BoundedPlane planeInfo1 = FIBodyUtility.GetPlaneInfo(newFaceTag1);
                                BoundedPlane planeInfo2 = FIBodyUtility.GetPlaneInfo(newFaceTag2);
                                BoundedPlane transformedPlane1 = planeInfo1.transformBy(mActivePaths[0].NetTransformation) as BoundedPlane;
                                BoundedPlane transformedPlane2 = planeInfo2.transformBy(mActivePaths[1].NetTransformation) as BoundedPlane;
                                if (transformedPlane1 != null && transformedPlane2 != null)
                                {
                                    // Here too, a dot product of zero or less gives the opposite
                                    // sense and the mate glyph, and a positive one gives the same
                                    // sense and the flush glyph.
                                    double Dotprodt = transformedPlane1.normal.dotProduct(transformedPlane2.normal);
                                    if (Dotprodt <= 0)
                                    {
                                        assyData.AssySense = FreewayAssyData.AssySenseType.SENSE_OPPOSITE;
                                        (GetCommandState(SENSE_FLIP_ID) as GenericOptionCommandState<OptionNoRibbonBehavior, OptionToggleTwoImageGlyphBehavior, OptionNoModifierBehavior>).ActiveOption = Autodesk.Catalyst.Freeway.UI.ComponentsCommands.Properties.Resources.IDS_GLYPH_TEXT_MATE;
                                    }
                                    else
                                    {
                                        assyData.AssySense = FreewayAssyData.AssySenseType.SENSE_SAME;
                                        (GetCommandState(SENSE_FLIP_ID) as GenericOptionCommandState<OptionNoRibbonBehavior, OptionToggleTwoImageGlyphBehavior, OptionNoModifierBehavior>).ActiveOption = Autodesk.Catalyst.Freeway.UI.ComponentsCommands.Properties.Resources.IDS_GLYPH_TEXT_FLUSH;
                                    }
                                }
                                else
                                {
                                    // A transform result that is not a BoundedPlane falls back to
                                    // the same sense and the flush glyph.
                                    assyData.AssySense = FreewayAssyData.AssySenseType.SENSE_SAME;
                                    (GetCommandState(SENSE_FLIP_ID) as GenericOptionCommandState<OptionNoRibbonBehavior, OptionToggleTwoImageGlyphBehavior, OptionNoModifierBehavior>).ActiveOption = Autodesk.Catalyst.Freeway.UI.ComponentsCommands.Properties.Resources.IDS_GLYPH_TEXT_FLUSH;
                                }
                            }
                            else
                            {
                                // Missing or non-planar neighbouring faces also fall back to the
                                // same sense and the flush glyph.
                                assyData.AssySense = FreewayAssyData.AssySenseType.SENSE_SAME;
                                (GetCommandState(SENSE_FLIP_ID) as GenericOptionCommandState<OptionNoRibbonBehavior, OptionToggleTwoImageGlyphBehavior, OptionNoModifierBehavior>).ActiveOption = Autodesk.Catalyst.Freeway.UI.ComponentsCommands.Properties.Resources.IDS_GLYPH_TEXT_FLUSH;
                            }
                        }
                    }
                    else
                    {
                        // Once the user has flipped the sense, the geometric detection is skipped
                        // and their choice is kept.
                        assyData.AssySense = mSenseType;
                    }

                    (assyData as FreewayAssyCenterData).OffsetValue = (GetCommandState(HUD_CMDSTATE_ID) as HUDRealValueStateRbC).Value;
                }
            }
            // Shared settings are applied only to a created data object; a null result skips them.
            if (assyData != null)
            {
                // Pick points are copied only when at least two exist; with fewer, SetPickPoints
                // is not called.
                if (mPickPoints.Count > 1)
                {
                    assyData.SetPickPoints(mPickPoints[0], mPickPoints[1]);
                } assyData.Dragging = mDragging;
                // The drag flag and snap selection are copied whatever the pick point count is.
                assyData.SnapSelection = mSnapSelection; 
            }
            // May return null, either when no constraint type matched or when the center face
            // search found no circular edges, so callers must check for null.
            return assyData;
        }
        #endregion
    }
}
