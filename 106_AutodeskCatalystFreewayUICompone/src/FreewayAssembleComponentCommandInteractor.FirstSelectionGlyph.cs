/*
 * Builds the menu of constraint types offered once the assembly command holds its first picked
 * geometry. The method runs only when mFreewayTrackGeometries holds exactly one entry. It sorts
 * that entry as a surface (planar or cylindrical), a curve (linear or circular) or a point, and
 * fills the sense command state with the constraint types for that shape before creating the
 * glyph. It then carries over the earlier choice in mSelConstraintType if the new list has it, or
 * uses a default for that shape. The result is written back to mSelConstraintType, and the context
 * page is refreshed.
 */
using System;

using Autodesk.Catalyst.Freeway.CommandFramework;
using Autodesk.Catalyst.Freeway.Components.FIEntityTracking;
using Autodesk.Catalyst.Freeway.Components.FIAssemblyUtil;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Autodesk.Catalyst.Freeway.UI.CommandFramework.Properties;
using Autodesk.Catalyst.Freeway.PlugIns.Interfaces;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

using Resources = Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects.Properties.Resources;

namespace Autodesk.Catalyst.Freeway.UI.ComponentsCommands
{
    /// <summary>
    /// This command is used for solid assembly component constraint support.
    /// </summary>
    public partial class FreewayAssembleComponentCommandInteractor : FreewayHUDCmdInteractor, IContextPageDisplayer, IGlyphHost
    {
        #region "Private methods"

        /// <summary>
        /// Creates glyph for first selection
        /// </summary>
        private void CreateConstaintTypeOptionsGlyphForFirstSelection()
        {
            //Here we create glyphs if we identify track geometries in case of first selection.
            GlyphableOptionCommandState optCmdSt;

            // An empty list or two or more entries leave the glyph, mSelConstraintType and
            // mUserChanged as they were.
            if (mFreewayTrackGeometries.Count != 1)
            {
                return;
            }

            FreewaySheet3D freewaySheet = Application.ActiveDocument.ActiveSheet as FreewaySheet3D;
            var compType = freewaySheet.Freeway3DCreationContext.ActiveComponent;

            IConstrainableEntity curTrackGeom = mFreewayTrackGeometries[0];
            Geometry3d geom = curTrackGeom.GetConstrainableGeometry();

            // Clearing first keeps options from an earlier selection out of the list built for
            // this geometry.
            optCmdSt = this.GetCommandState(SENSE_CMDSTATE_ID) as GlyphableOptionCommandState;
            optCmdSt.ClearCommandStateOptions();

            // A surface that is neither planar nor cylindrical, or a curve that is neither linear
            // nor circular, adds no options and creates no glyph. In that case the final read of
            // SelectedOption sees the cleared command state.
            if (curTrackGeom.IsSurfaceType())
            {
                if (FIAssemblyUtil.IsGeomPlanar(geom))
                {
                    // Planar faces get five choices: mate, flush, angle, tangent and align.
                    optCmdSt.AddCommandStateOption(PlugIn.Statics.GlyphMenuStruct(Properties.Resources.IDS_ASSY_SENSE_TYPE_MATE,
                            optCmdSt.GlyphPositionEnum));
                    optCmdSt.AddCommandStateOption(PlugIn.Statics.GlyphMenuStruct(Properties.Resources.IDS_ASSY_SENSE_TYPE_FLUSH,
                            optCmdSt.GlyphPositionEnum));
                    optCmdSt.AddCommandStateOption(PlugIn.Statics.GlyphMenuStruct(CommandFrameworkRes.IDS_CONSTRAINT_TYPE_ANGLE,
                            optCmdSt.GlyphPositionEnum));
                    optCmdSt.AddCommandStateOption(PlugIn.Statics.GlyphMenuStruct(CommandFrameworkRes.IDS_CONSTRAINT_TYPE_TANGENT,
                            optCmdSt.GlyphPositionEnum));
                    optCmdSt.AddCommandStateOption(PlugIn.Statics.GlyphMenuStruct(CommandFrameworkRes.IDS_CONSTRAINT_TYPE_ALIGN,
                            optCmdSt.GlyphPositionEnum));
                    // The glyph is created from the full option list before any selected option is
                    // set on it.
                    optCmdSt.CreateGlyph();

                    // A previous choice of NONE skips this block, so SelectedOption stays as the
                    // command state holds it. For example, a previous ANGLE stays selected on a
                    // new planar face, but a previous CENTER is not in this list and becomes MATE.
                    if (mSelConstraintType != CommandFrameworkRes.IDS_CONSTRAINT_TYPE_NONE)
                    {
                        if (optCmdSt.Contains(mSelConstraintType))
                        {
                            optCmdSt.SelectedOption = mSelConstraintType;
                        }
                        else
                        {
                            optCmdSt.SelectedOption = Properties.Resources.IDS_ASSY_SENSE_TYPE_MATE;
                        }
                    }
                }
                else if (FIAssemblyUtil.IsGeomCylindrical(geom))
                {
                    // Cylindrical faces offer align, center and tangent.
                    optCmdSt.AddCommandStateOption(PlugIn.Statics.GlyphMenuStruct(CommandFrameworkRes.IDS_CONSTRAINT_TYPE_ALIGN,
                            optCmdSt.GlyphPositionEnum));
                    optCmdSt.AddCommandStateOption(PlugIn.Statics.GlyphMenuStruct(CommandFrameworkRes.IDS_CONSTRAINT_TYPE_CENTER,
                            optCmdSt.GlyphPositionEnum));
                    optCmdSt.AddCommandStateOption(PlugIn.Statics.GlyphMenuStruct(CommandFrameworkRes.IDS_CONSTRAINT_TYPE_TANGENT,
                            optCmdSt.GlyphPositionEnum));
                    optCmdSt.CreateGlyph();

                    if (mSelConstraintType != CommandFrameworkRes.IDS_CONSTRAINT_TYPE_NONE)
                    {
                        if (optCmdSt.Contains(mSelConstraintType))
                        {
                            optCmdSt.SelectedOption = mSelConstraintType;
                        }
                        else
                        {
                            // For example, a previous MATE or FLUSH from a planar face is not
                            // offered here, so it falls back to ALIGN.
                            optCmdSt.SelectedOption = CommandFrameworkRes.IDS_CONSTRAINT_TYPE_ALIGN;
                        }
                    }
                }

            }
            else if (curTrackGeom.IsCurveType())
            {
                // Straight edges offer align, angle and tangent. These are the same types as a
                // planar face, minus mate and flush.
                if (FIAssemblyUtil.IsGeomLinear(geom))
                {
                    optCmdSt.AddCommandStateOption(PlugIn.Statics.GlyphMenuStruct(CommandFrameworkRes.IDS_CONSTRAINT_TYPE_ALIGN,
                            optCmdSt.GlyphPositionEnum));
                    optCmdSt.AddCommandStateOption(PlugIn.Statics.GlyphMenuStruct(CommandFrameworkRes.IDS_CONSTRAINT_TYPE_ANGLE,
                            optCmdSt.GlyphPositionEnum));
                    optCmdSt.AddCommandStateOption(PlugIn.Statics.GlyphMenuStruct(CommandFrameworkRes.IDS_CONSTRAINT_TYPE_TANGENT,
                            optCmdSt.GlyphPositionEnum));
                    optCmdSt.CreateGlyph();

                    if (mSelConstraintType != CommandFrameworkRes.IDS_CONSTRAINT_TYPE_NONE)
                    {
                        if (optCmdSt.Contains(mSelConstraintType))
                        {
                            optCmdSt.SelectedOption = mSelConstraintType;
                        }
                        else
                        {
                            // For example, a previous CENTER from a cylinder is not in this list,
                            // so it becomes ALIGN.
                            optCmdSt.SelectedOption = CommandFrameworkRes.IDS_CONSTRAINT_TYPE_ALIGN;
                        }
                    }
                }
                else if (FIAssemblyUtil.IsGeomCircular(geom))
                {
                    // Circular edges list center first and also use it as their fallback, unlike
                    // cylindrical faces, which fall back to align.
                    optCmdSt.AddCommandStateOption(PlugIn.Statics.GlyphMenuStruct(CommandFrameworkRes.IDS_CONSTRAINT_TYPE_CENTER,
                            optCmdSt.GlyphPositionEnum));
                    optCmdSt.AddCommandStateOption(PlugIn.Statics.GlyphMenuStruct(CommandFrameworkRes.IDS_CONSTRAINT_TYPE_ALIGN,
                            optCmdSt.GlyphPositionEnum));
                    optCmdSt.AddCommandStateOption(PlugIn.Statics.GlyphMenuStruct(CommandFrameworkRes.IDS_CONSTRAINT_TYPE_TANGENT,
                            optCmdSt.GlyphPositionEnum));
                    optCmdSt.CreateGlyph();

                    if (mSelConstraintType != CommandFrameworkRes.IDS_CONSTRAINT_TYPE_NONE)
                    {
                        if (optCmdSt.Contains(mSelConstraintType))
                        {
                            optCmdSt.SelectedOption = mSelConstraintType;
                        }
                        else
                        {
                            // For example, a previous ANGLE from a straight edge is not offered
                            // for a circle, so it becomes CENTER.
                            optCmdSt.SelectedOption = CommandFrameworkRes.IDS_CONSTRAINT_TYPE_CENTER;
                        }
                    }
                }
            }
            else if (curTrackGeom.IsPointType())
            {
                // A point offers only align, so any earlier choice other than NONE ends up as
                // ALIGN.
                optCmdSt.AddCommandStateOption(PlugIn.Statics.GlyphMenuStruct(CommandFrameworkRes.IDS_CONSTRAINT_TYPE_ALIGN,
                            optCmdSt.GlyphPositionEnum));
                optCmdSt.CreateGlyph();

                if (mSelConstraintType != CommandFrameworkRes.IDS_CONSTRAINT_TYPE_NONE)
                {
                    if (optCmdSt.Contains(mSelConstraintType))
                    {
                        optCmdSt.SelectedOption = mSelConstraintType;
                    }
                    else
                    {
                        optCmdSt.SelectedOption = CommandFrameworkRes.IDS_CONSTRAINT_TYPE_ALIGN;
                    }
                }
            }

            // Writing the result back lets the next rebuild restore this value. It also keeps
            // mSelConstraintType in step with the glyph, whichever branch ran.
            mSelConstraintType = optCmdSt.SelectedOption;
            // mUserChanged is reset to false whenever the list is rebuilt, before the context page
            // reads the new state.
            mUserChanged = false;
            UpdateContextPageControls();
        }

        #endregion
    }
}
