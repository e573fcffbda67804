/*
 * Builds the constraint-type option glyph that appears once two geometries have been picked, and
 * chooses which option starts out selected. The choice comes from the kinds of the two picks in
 * mFreewayTrackGeometries: surface, curve or point, and then planar, cylindrical, linear or
 * circular. For two planar surfaces, the default between mate and flush comes from the sign of the
 * dot product of the two plane normals. Each normal is first moved by the net transformation of
 * the matching entry in mActivePaths. The shared fields mSelConstraintType and mUserChanged decide
 * whether an earlier choice survives a rebuild. SetDescriptiveTextAccordingToUserChoice later
 * turns the chosen type into mDefaultConstraintType and HUD text.
 */
#region Directives

using Autodesk.Catalyst.Components.Core.DM.FIAssemblyUtil;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Freeway.Components.FIAssemblyUtil;
using Autodesk.Catalyst.Freeway.Components.FIEntityTracking;
using Autodesk.Catalyst.Freeway.Components.FITag;
using Autodesk.Catalyst.Freeway.Components.FrameworkRequests;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Autodesk.Catalyst.Freeway.Components.Interfaces;
using Autodesk.Catalyst.Freeway.CommandFramework;
using Autodesk.Catalyst.Freeway.CommandFramework.HUDControls;
using Autodesk.Catalyst.Freeway.DocumentationManager.Interfaces;
using Autodesk.Catalyst.Freeway.FreewayResources;
using Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects.Properties;
using Autodesk.Catalyst.Freeway.PlugIns.Interfaces;
using Autodesk.Catalyst.Freeway.PlugIns.QueryInternal;
using Autodesk.Catalyst.Freeway.UI.CommandFramework.Properties;
using Autodesk.Catalyst.Freeway.UI.CommandFramework;
using Autodesk.Catalyst.Freeway.UI.ComponentsCommands.PlugIn;
using Autodesk.Catalyst.Freeway.Components.FIExternalDatabaseInfo;
using Autodesk.Catalyst.Freeway.Requests.Components;
using Autodesk.Catalyst.Freeway.Requests;
using Autodesk.Catalyst.Components.OverlayControls;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.Components.FIComponentRequests;
using Autodesk.Catalyst.Freeway.UI.CommandFramework.Interfaces;
using System;
#endregion

namespace Autodesk.Catalyst.Freeway.UI.ComponentsCommands
{
    /// <summary>
    /// FreewayAssembleComponentCommandInteractor class.
    /// </summary>
    public partial class FreewayAssembleComponentCommandInteractor : FreewayHUDCmdInteractor, IContextPageDisplayer, IGlyphHost
    {
        #region Methods

        /// <summary>
        /// Rebuilds the option list for the current pair of picks and sets SelectedOption. For
        /// surface-surface pairs, restoreDefault decides whether the previous mSelConstraintType is
        /// kept when it is still offered. In the surface-curve, curve-curve and point branches, the
        /// previous choice is kept whenever it is offered, whatever restoreDefault is. Every branch
        /// adds its options, then calls CreateGlyph, and only then assigns SelectedOption.
        /// </summary>
        private void CreateConstaintTypeOptionsGlyphForSecondSelection(bool restoreDefault)
        {
            // Works only with exactly two picks. With fewer or more, the glyph is not rebuilt, the
            // HUD is not enabled and the context page is not refreshed.
            if (mFreewayTrackGeometries.Count != 2)
                return;

            FreewayComponent assyComp = (base.Application.ActiveDocument.ActiveSheet as FreewaySheet3D).Freeway3DCreationContext.ActiveComponent;
            // These two geometries feed every planar, cylindrical, linear and circular test below,
            // and index 0 always means the first pick.
            Geometry3d geom1 = mFreewayTrackGeometries[0].GetConstrainableGeometry();
            Geometry3d geom2 = mFreewayTrackGeometries[1].GetConstrainableGeometry();

            // The option list is emptied before any branch adds to it, so the glyph lists only the
            // options for the current pair of picks.
            GlyphableOptionCommandState GlyphableOption = GetCommandState(SENSE_CMDSTATE_ID) as GlyphableOptionCommandState;
            GlyphableOption.ClearCommandStateOptions();

            // Surface with surface has three sub-cases: plane with plane, plane with cylinder in
            // either order, and cylinder with cylinder. Any other surface pair adds no options and
            // creates no glyph, but still reaches EnableHUD below.
            if (mFreewayTrackGeometries[0].IsSurfaceType() && mFreewayTrackGeometries[1].IsSurfaceType())
            {
                if (FIAssemblyUtil.IsGeomPlanar(geom1) && FIAssemblyUtil.IsGeomPlanar(geom2))
                {
                    // Mate, flush, angle and delete, added in the order they appear in the glyph.
                    GlyphableOption.AddCommandStateOption(new GlyphMenuStruct(Properties.Resources.IDS_ASSY_SENSE_TYPE_MATE, GlyphableOption.GlyphPositionEnum));
                    GlyphableOption.AddCommandStateOption(new GlyphMenuStruct(Properties.Resources.IDS_ASSY_SENSE_TYPE_FLUSH, GlyphableOption.GlyphPositionEnum));
                    GlyphableOption.AddCommandStateOption(new GlyphMenuStruct(CommandFrameworkRes.IDS_CONSTRAINT_TYPE_ANGLE, GlyphableOption.GlyphPositionEnum));
                    GlyphableOption.AddCommandStateOption(new GlyphMenuStruct(CommandFrameworkRes.IDS_CONSTRAINT_TYPE_DELETE, GlyphableOption.GlyphPositionEnum));
                    GlyphableOption.CreateGlyph();
                    // While mUserChanged is false, the default comes from the geometry rather than
                    // from any earlier selection.
                    if (!mUserChanged)
                    {
                        Geometry3d geometry = mFreewayTrackGeometries[0].GetConstrainableGeometry();
                        Geometry3d geometry1 = mFreewayTrackGeometries[1].GetConstrainableGeometry();
                        if (geometry != null && geometry1 != null)
                        {
                            // Planarity was tested on the geometry, but the normals need an actual
                            // Plane entity. If either cast fails, the default falls back to flush.
                            // If either geometry is null, SelectedOption is not assigned here at
                            // all.
                            Plane plane = geometry.GeomEntity as Plane;
                            Plane plane1 = geometry1.GeomEntity as Plane;
                            if (plane != null && plane1 != null)
                            {
                                // For example, normals (0,0,1) and (0,0,-1) give -1, so the
                                // default is mate. Two normals of (0,0,1) give 1, so it is flush.
                                // Perpendicular normals give 0, which also picks mate because the
                                // test is <= 0.
                                double dotProduct = GetDotProduct(plane, plane1);
                                if (dotProduct <= 0)
                                {
                                    GlyphableOption.SelectedOption = Properties.Resources.IDS_ASSY_SENSE_TYPE_MATE;
                                }
                                else
                                {
                                    GlyphableOption.SelectedOption = Properties.Resources.IDS_ASSY_SENSE_TYPE_FLUSH;
                                }
                            }
                            else
                            {
                                GlyphableOption.SelectedOption = Properties.Resources.IDS_ASSY_SENSE_TYPE_FLUSH;
                            }
                            mUserChanged = false;
                        }
                    }
                    else
                    {

                        // After a user change, the earlier choice is restored only when the caller
                        // asks for it and the new list still contains it. Otherwise the same
                        // normal-direction rule as above picks between mate and flush.
                        if (GlyphableOption.Contains(mSelConstraintType) && restoreDefault == true)
                        {
                            GlyphableOption.SelectedOption = mSelConstraintType;
                        }
                        else
                        {
                            Geometry3d geometry = mFreewayTrackGeometries[0].GetConstrainableGeometry();
                            Geometry3d geometry1 = mFreewayTrackGeometries[1].GetConstrainableGeometry();
                            if (geometry != null && geometry1 != null)
                            {
                                Plane plane = geometry.GeomEntity as Plane;
                                Plane plane1 = geometry1.GeomEntity as Plane;

                                if (plane != null && plane1 != null)
                                {
                                    double dotProduct = GetDotProduct(plane, plane1);
                                    if (dotProduct <= 0)
                                    {
                                        GlyphableOption.SelectedOption = Properties.Resources.IDS_ASSY_SENSE_TYPE_MATE;
                                    }
                                    else
                                    {
                                        GlyphableOption.SelectedOption = Properties.Resources.IDS_ASSY_SENSE_TYPE_FLUSH;
                                    }
                                }
                                else
                                {
                                    GlyphableOption.SelectedOption = Properties.Resources.IDS_ASSY_SENSE_TYPE_FLUSH;
                                }
                            }
                        }
                        // The flag is cleared after this rebuild, so the next rebuild without a
                        // new user change goes back to the geometric default.
                        mUserChanged = false;
                    }
                }
                else if ((FIAssemblyUtil.IsGeomPlanar(geom1) && FIAssemblyUtil.IsGeomCylindrical(geom2)) ||
                    (FIAssemblyUtil.IsGeomPlanar(geom2) && FIAssemblyUtil.IsGeomCylindrical(geom1)))
                {
                    // A plane with a cylinder, in either pick order, offers tangent, align and
                    // delete. Tangent is the default unless the earlier choice is restored.
                    GlyphableOption.AddCommandStateOption(new GlyphMenuStruct(CommandFrameworkRes.IDS_CONSTRAINT_TYPE_TANGENT, GlyphableOption.GlyphPositionEnum));
                    GlyphableOption.AddCommandStateOption(new GlyphMenuStruct(CommandFrameworkRes.IDS_CONSTRAINT_TYPE_ALIGN, GlyphableOption.GlyphPositionEnum));
                    GlyphableOption.AddCommandStateOption(new GlyphMenuStruct(CommandFrameworkRes.IDS_CONSTRAINT_TYPE_DELETE, GlyphableOption.GlyphPositionEnum));
                    GlyphableOption.CreateGlyph();

                    if (GlyphableOption.Contains(mSelConstraintType) && restoreDefault == true)
                    {
                        GlyphableOption.SelectedOption = mSelConstraintType;
                    }
                    else
                    {
                        GlyphableOption.SelectedOption = CommandFrameworkRes.IDS_CONSTRAINT_TYPE_TANGENT;
                    }
                }
                else if ((FIAssemblyUtil.IsGeomCylindrical(geom1) && FIAssemblyUtil.IsGeomCylindrical(geom2)))
                {
                    // Two cylinders offer align, center, tangent and delete. Align is the default
                    // when the earlier choice is not restored.
                    GlyphableOption.AddCommandStateOption(new GlyphMenuStruct(CommandFrameworkRes.IDS_CONSTRAINT_TYPE_ALIGN, GlyphableOption.GlyphPositionEnum));
                    GlyphableOption.AddCommandStateOption(new GlyphMenuStruct(CommandFrameworkRes.IDS_CONSTRAINT_TYPE_CENTER, GlyphableOption.GlyphPositionEnum));
                    GlyphableOption.AddCommandStateOption(new GlyphMenuStruct(CommandFrameworkRes.IDS_CONSTRAINT_TYPE_TANGENT, GlyphableOption.GlyphPositionEnum));
                    GlyphableOption.AddCommandStateOption(new GlyphMenuStruct(CommandFrameworkRes.IDS_CONSTRAINT_TYPE_DELETE, GlyphableOption.GlyphPositionEnum));
                    GlyphableOption.CreateGlyph();
                    if (GlyphableOption.Contains(mSelConstraintType) && restoreDefault == true)
                    {
                        GlyphableOption.SelectedOption = mSelConstraintType;
                    }
                    else
                    {
                        GlyphableOption.SelectedOption = CommandFrameworkRes.IDS_CONSTRAINT_TYPE_ALIGN;
                    }
                }
            }
            else if ((mFreewayTrackGeometries[0].IsSurfaceType() && mFreewayTrackGeometries[1].IsCurveType()) ||
                (mFreewayTrackGeometries[1].IsSurfaceType() && mFreewayTrackGeometries[0].IsCurveType()))
            {
                // The surface pick is stored in geom and the curve pick in sndGeom, whatever order
                // they were picked in. The tests below therefore only need to check one
                // arrangement.
                Geometry3d geom;
                Geometry3d sndGeom;

                if (mFreewayTrackGeometries[0].IsSurfaceType())
                {
                    geom = geom1;
                    sndGeom = geom2;
                }
                else
                {
                    geom = geom2;
                    sndGeom = geom1;
                }

                // A planar surface with a line offers align, angle and delete. Unlike the
                // surface-surface branches, any earlier choice that is still offered is kept even
                // when restoreDefault is false. Otherwise the default is align.
                if (FIAssemblyUtil.IsGeomPlanar(geom) && FIAssemblyUtil.IsGeomLinear(sndGeom))
                {
                    GlyphableOption.AddCommandStateOption(new GlyphMenuStruct(CommandFrameworkRes.IDS_CONSTRAINT_TYPE_ALIGN, GlyphableOption.GlyphPositionEnum));
                    GlyphableOption.AddCommandStateOption(new GlyphMenuStruct(CommandFrameworkRes.IDS_CONSTRAINT_TYPE_ANGLE, GlyphableOption.GlyphPositionEnum));
                    GlyphableOption.AddCommandStateOption(new GlyphMenuStruct(CommandFrameworkRes.IDS_CONSTRAINT_TYPE_DELETE, GlyphableOption.GlyphPositionEnum));
                    GlyphableOption.CreateGlyph();
                    if (GlyphableOption.Contains(mSelConstraintType))
                    {
                        GlyphableOption.SelectedOption = mSelConstraintType;
                    }
                    else
                    {
                        GlyphableOption.SelectedOption = CommandFrameworkRes.IDS_CONSTRAINT_TYPE_ALIGN;
                    }
                }
                else if (FIAssemblyUtil.IsGeomPlanar(geom) && FIAssemblyUtil.IsGeomCircular(sndGeom))
                {
                    // A planar surface with a circle offers align, tangent and delete, and the
                    // default is tangent.
                    GlyphableOption.AddCommandStateOption(new GlyphMenuStruct(CommandFrameworkRes.IDS_CONSTRAINT_TYPE_ALIGN, GlyphableOption.GlyphPositionEnum));
                    GlyphableOption.AddCommandStateOption(new GlyphMenuStruct(CommandFrameworkRes.IDS_CONSTRAINT_TYPE_TANGENT, GlyphableOption.GlyphPositionEnum));
                    GlyphableOption.AddCommandStateOption(new GlyphMenuStruct(CommandFrameworkRes.IDS_CONSTRAINT_TYPE_DELETE, GlyphableOption.GlyphPositionEnum));
                    GlyphableOption.CreateGlyph();
                    if (GlyphableOption.Contains(mSelConstraintType))
                    {
                        GlyphableOption.SelectedOption = mSelConstraintType;
                    }
                    else
                    {
                        GlyphableOption.SelectedOption = CommandFrameworkRes.IDS_CONSTRAINT_TYPE_TANGENT;
                    }
                }
                else if (FIAssemblyUtil.IsGeomCylindrical(geom) && (FIAssemblyUtil.IsGeomLinear(sndGeom)))
                {
                    // A cylindrical surface with a line offers four options. Align is the default
                    // when the earlier choice is not among them.
                    GlyphableOption.AddCommandStateOption(new GlyphMenuStruct(CommandFrameworkRes.IDS_CONSTRAINT_TYPE_ALIGN, GlyphableOption.GlyphPositionEnum));
                    GlyphableOption.AddCommandStateOption(new GlyphMenuStruct(CommandFrameworkRes.IDS_CONSTRAINT_TYPE_TANGENT, GlyphableOption.GlyphPositionEnum));
                    GlyphableOption.AddCommandStateOption(new GlyphMenuStruct(CommandFrameworkRes.IDS_CONSTRAINT_TYPE_ANGLE, GlyphableOption.GlyphPositionEnum));
                    GlyphableOption.AddCommandStateOption(new GlyphMenuStruct(CommandFrameworkRes.IDS_CONSTRAINT_TYPE_DELETE, GlyphableOption.GlyphPositionEnum));
                    GlyphableOption.CreateGlyph();
                    if (GlyphableOption.Contains(mSelConstraintType))
                    {
                        GlyphableOption.SelectedOption = mSelConstraintType;
                    }
                    else
                    {
                        GlyphableOption.SelectedOption = CommandFrameworkRes.IDS_CONSTRAINT_TYPE_ALIGN;
                    }
                }
                else if (FIAssemblyUtil.IsGeomCylindrical(geom) && FIAssemblyUtil.IsGeomCircular(sndGeom))
                {
                    // A cylindrical surface with a circle offers align, tangent and delete, and
                    // the default is tangent. A surface-curve pair that matches none of these four
                    // cases gets no options and no glyph.
                    GlyphableOption.AddCommandStateOption(new GlyphMenuStruct(CommandFrameworkRes.IDS_CONSTRAINT_TYPE_ALIGN, GlyphableOption.GlyphPositionEnum));
                    GlyphableOption.AddCommandStateOption(new GlyphMenuStruct(CommandFrameworkRes.IDS_CONSTRAINT_TYPE_TANGENT, GlyphableOption.GlyphPositionEnum));
                    GlyphableOption.AddCommandStateOption(new GlyphMenuStruct(CommandFrameworkRes.IDS_CONSTRAINT_TYPE_DELETE, GlyphableOption.GlyphPositionEnum));
                    GlyphableOption.CreateGlyph();
                    if (GlyphableOption.Contains(mSelConstraintType))
                    {
                        GlyphableOption.SelectedOption = mSelConstraintType;
                    }
                    else
                    {
                        GlyphableOption.SelectedOption = CommandFrameworkRes.IDS_CONSTRAINT_TYPE_TANGENT;
                    }
                }
            }
            else if (mFreewayTrackGeometries[0].IsCurveType() && mFreewayTrackGeometries[1].IsCurveType())
            {
                // Two lines offer align, angle and delete, and the default is align.
                if (FIAssemblyUtil.IsGeomLinear(geom1) && FIAssemblyUtil.IsGeomLinear(geom2))
                {
                    GlyphableOption.AddCommandStateOption(new GlyphMenuStruct(CommandFrameworkRes.IDS_CONSTRAINT_TYPE_ALIGN, GlyphableOption.GlyphPositionEnum));
                    GlyphableOption.AddCommandStateOption(new GlyphMenuStruct(CommandFrameworkRes.IDS_CONSTRAINT_TYPE_ANGLE, GlyphableOption.GlyphPositionEnum));
                    GlyphableOption.AddCommandStateOption(new GlyphMenuStruct(CommandFrameworkRes.IDS_CONSTRAINT_TYPE_DELETE, GlyphableOption.GlyphPositionEnum));
                    GlyphableOption.CreateGlyph();
                    if (GlyphableOption.Contains(mSelConstraintType))
                    {
                        GlyphableOption.SelectedOption = mSelConstraintType;
                    }
                    else
                    {
                        GlyphableOption.SelectedOption = CommandFrameworkRes.IDS_CONSTRAINT_TYPE_ALIGN;
                    }
                }
                else if (FIAssemblyUtil.IsGeomLinear(geom1) && FIAssemblyUtil.IsGeomCircular(geom2) ||
                    (FIAssemblyUtil.IsGeomLinear(geom2) && FIAssemblyUtil.IsGeomCircular(geom1)))
                {
                    // A line with a circle, in either order, offers align, tangent and delete. The
                    // default here is align, not tangent.
                    GlyphableOption.AddCommandStateOption(new GlyphMenuStruct(CommandFrameworkRes.IDS_CONSTRAINT_TYPE_ALIGN, GlyphableOption.GlyphPositionEnum));
                    GlyphableOption.AddCommandStateOption(new GlyphMenuStruct(CommandFrameworkRes.IDS_CONSTRAINT_TYPE_TANGENT, GlyphableOption.GlyphPositionEnum));
                    GlyphableOption.AddCommandStateOption(new GlyphMenuStruct(CommandFrameworkRes.IDS_CONSTRAINT_TYPE_DELETE, GlyphableOption.GlyphPositionEnum));
                    GlyphableOption.CreateGlyph();
                    if (GlyphableOption.Contains(mSelConstraintType))
                    {
                        GlyphableOption.SelectedOption = mSelConstraintType;
                    }
                    else
                    {
                        GlyphableOption.SelectedOption = CommandFrameworkRes.IDS_CONSTRAINT_TYPE_ALIGN;
                    }
                }
                else if ((FIAssemblyUtil.IsGeomCircular(geom1) && (FIAssemblyUtil.IsGeomCircular(geom2))))
                {
                    // Two circles list center first, and center is also the default. This is the
                    // only curve-curve case where align is not the fallback.
                    GlyphableOption.AddCommandStateOption(new GlyphMenuStruct(CommandFrameworkRes.IDS_CONSTRAINT_TYPE_CENTER, GlyphableOption.GlyphPositionEnum));
                    GlyphableOption.AddCommandStateOption(new GlyphMenuStruct(CommandFrameworkRes.IDS_CONSTRAINT_TYPE_ALIGN, GlyphableOption.GlyphPositionEnum));
                    GlyphableOption.AddCommandStateOption(new GlyphMenuStruct(CommandFrameworkRes.IDS_CONSTRAINT_TYPE_TANGENT, GlyphableOption.GlyphPositionEnum));
                    GlyphableOption.AddCommandStateOption(new GlyphMenuStruct(CommandFrameworkRes.IDS_CONSTRAINT_TYPE_DELETE, GlyphableOption.GlyphPositionEnum));
                    GlyphableOption.CreateGlyph();
                    if (GlyphableOption.Contains(mSelConstraintType))
                    {
                        GlyphableOption.SelectedOption = mSelConstraintType;
                    }
                    else
                    {
                        GlyphableOption.SelectedOption = CommandFrameworkRes.IDS_CONSTRAINT_TYPE_CENTER;
                    }
                }
            }
            else if ((mFreewayTrackGeometries[0].IsPointType()) || mFreewayTrackGeometries[1].IsPointType())
            {
                // This branch is reached only when the pair is not surface-surface, surface-curve
                // or curve-curve, and at least one pick is a point. Only align and delete are
                // offered.
                GlyphableOption.AddCommandStateOption(new GlyphMenuStruct(CommandFrameworkRes.IDS_CONSTRAINT_TYPE_ALIGN, GlyphableOption.GlyphPositionEnum));
                GlyphableOption.AddCommandStateOption(new GlyphMenuStruct(CommandFrameworkRes.IDS_CONSTRAINT_TYPE_DELETE, GlyphableOption.GlyphPositionEnum));
                GlyphableOption.CreateGlyph();

                if (GlyphableOption.Contains(mSelConstraintType))
                {
                    GlyphableOption.SelectedOption = mSelConstraintType;
                }
                else
                {
                    GlyphableOption.SelectedOption = (CommandFrameworkRes.IDS_CONSTRAINT_TYPE_ALIGN);
                }
            }

            // These two calls run for every two-pick call that gets this far, including surface or
            // curve pairs that matched no sub-case and so left the option list empty.
            EnableHUD();
            base.UpdateContextPageControls();
        }


        /// <summary>
        /// Maps the current mSelConstraintType onto mDefaultConstraintType. Only an exact match
        /// with the mate string gives E_MATE. Every other value, including flush, angle, tangent,
        /// align, center and delete, gives E_FLUSH. The string comparison is by value. When
        /// descriptorFields is null, the default type is still updated and only the HUD text is
        /// skipped.
        /// </summary>
        private void SetDescriptiveTextAccordingToUserChoice(HUDFields descriptorFields)
        {
            if (mSelConstraintType == Properties.Resources.IDS_ASSY_SENSE_TYPE_MATE)
            {
                mDefaultConstraintType = DefaultConstraintType.E_MATE;
                if (descriptorFields != null)
                    descriptorFields.SetInformationText(Properties.Resources.IDS_ASSY_SENSE_TYPE_MATE);
            }
            else
            {
                mDefaultConstraintType = DefaultConstraintType.E_FLUSH;
                if (descriptorFields != null)
                    descriptorFields.SetInformationText(Properties.Resources.IDS_ASSY_SENSE_TYPE_FLUSH);
            }
        }

        /// <summary>
        /// Rebuilds each plane as a BoundedPlane from its point and normal, so that it can be
        /// transformed. Each one is then moved by its own pick's path transformation before the
        /// normals are compared. Callers only use the sign of the result: zero or below means mate,
        /// above zero means flush.
        /// </summary>
        private double GetDotProduct(Plane p1, Plane p2)
        {
            BoundedPlane plane1 = new BoundedPlane(p1.pointOnPlane, p1.normal);
            BoundedPlane plane2 = new BoundedPlane(p2.pointOnPlane, p2.normal);

            // The plane from pick 0 is paired with mActivePaths[0], and the plane from pick 1 with
            // mActivePaths[1]. This relies on mActivePaths holding at least two entries in the
            // same order as mFreewayTrackGeometries.
            BoundedPlane entity1 = plane1.transformBy(mActivePaths[0].NetTransformation) as BoundedPlane;
            BoundedPlane entity2 = plane2.transformBy(mActivePaths[1].NetTransformation) as BoundedPlane;

            // For example, transformed normals (1,0,0) and (0.6,0.8,0) give 0.6, so the default is
            // flush. Normals (1,0,0) and (-1,0,0) give -1, so the default is mate.
            double dotProduct = entity1.normal.dotProduct(entity2.normal);
            return dotProduct;
        }
        #endregion // Methods


    }
}
