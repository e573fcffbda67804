/*
 * Sets up and drives an interactive command that positions component instances and can create
 * assembly constraints between them. CreateCommandStates builds the command states: two geometry
 * selection sets (instance, then target), a constraint-type glyph menu, an offset HUD value, a
 * transformation state, toggles for snapping and constraint creation, a mate/flush flip glyph and
 * a multiple-glyphs state. OnPostCommandStatesActivation then resets these states and refreshes
 * the shared fields. ExecuteRequest runs one pipeline for each preview or commit: move, update the
 * system, solve, create constraints, and redraw. Every command state is registered under a
 * constant identifier and later found again by that same identifier.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using Autodesk.Catalyst.Components.Adorners;
using Autodesk.Catalyst.Components.Body.Objects;
using Autodesk.Catalyst.Components.Controls;
using Autodesk.Catalyst.Components.Core;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Display;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Display.Common;
using Autodesk.Catalyst.Components.Interfaces.Core;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Components.OverlayControls.Glyph;
using Autodesk.Catalyst.Freeway.CommandFramework;
using Autodesk.Catalyst.Freeway.CommandFramework.HUDControls;
using Autodesk.Catalyst.Freeway.Components.ComponentUtility;
using Autodesk.Catalyst.Freeway.Components.FIRequests;
using Autodesk.Catalyst.Freeway.Components.FITag;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Autodesk.Catalyst.Freeway.Components.FreewayManagers;
using Autodesk.Catalyst.Freeway.Components.FreewayPlugInAdapter;
using Autodesk.Catalyst.Freeway.Components.FreewayPopups;
using Autodesk.Catalyst.Freeway.Components.FreewayResources;
using Autodesk.Catalyst.Freeway.Components.FreewaySelection;
using Autodesk.Catalyst.Freeway.Components.FreewayUI;
using Autodesk.Catalyst.Freeway.Components.Requests;
using Autodesk.Catalyst.Freeway.FreewayResources;
using Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects;
using Autodesk.Catalyst.Freeway.PlugIns.Interfaces;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.Properties;
using Autodesk.Catalyst.Freeway.UI.ComponentsCommands.PlugIn;
using Autodesk.Catalyst.Freeway.UI.ComponentsCommands.Properties;
using Autodesk.Catalyst.Freeway.UI.Controls.Common;
using Autodesk.Catalyst.Freeway.UI.Controls.ContextMenu;
using Autodesk.Catalyst.Freeway.UI.Controls.Glyph.Controls;
using Autodesk.Catalyst.Freeway.UI.Controls.Glyph.Plugin;
using Autodesk.Catalyst.UI.Controls;
using ObjectFWTRes = Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects.Properties.Resources;
using CommandFrameworkRes = Autodesk.Catalyst.Freeway.UI.CommandFramework.Properties.CommandFrameworkRes;
using GlyphStatics = Autodesk.Catalyst.Freeway.UI.Controls.Glyph.Plugin.Statics;

using FIAssemblyRequests = Autodesk.Catalyst.Freeway.Components.FIAssemblyRequests;
using FIRequests = Autodesk.Catalyst.Freeway.Components.FIRequests;

namespace Autodesk.Catalyst.Freeway.UI.ComponentsCommands
{
    public partial class FreewayAssembleComponentCommandInteractor : FreewayHUDCmdInteractor,
                                                                     IContextPageDisplayer, IGlyphHost
    {
        /// <summary>
        /// Identifiers given to command states through UniqueIdentifier and later passed to
        /// GetCommandState; a lookup only finds the state if both places use the same constant.
        /// </summary>
        private const string SENSE_CMDSTATE_ID = "Sense";
        private const string CONSTRAINTS_CMDSTATE_ID = "CreateConstraints";
        private const string HUD_CMDSTATE_ID = "HUD";
        private const string IDS_COMPSEL_STATE = "ItemSelection";
        private const string SNAPPING_CMDSTATE_ID = "EnableSnapping";
        private const string INSTANCE_SEL_STATE_ID = "Instance Selection State";
        private const string TARGET_SEL_STATE_ID = "Target Selection State";
        private const string SENSE_FLIP_ID = "Flip Sense";
        private const string MULTIPLE_GLYPHS_ID = "Multiple Glyphs State";

        private FIMoveComponentInstanceRequest mMoveComponentInstanceRequest;
        private FIAddConstraintRequest mAddConstraintRequest;

        private IGlyphable mGlyphOwner;
        
        private bool mOperationValid;
        private bool mUserChanged;
        private bool mDragging;
        private bool mSnapSelection;
        private bool mAllowModifier;
        private int mGlyphID;
        private bool mActiveDelete;
        private bool mCommitted;
        private bool mSenseChanged;
        private FreewayAssyConstraint mCurrentConstraint;
        private FreewayAssyConstraint mConstraintToSolve;
        private bool mOnlyUpdate;

        private List<IConstrainableEntity> mFreewayTrackGeometries =
                new List<IConstrainableEntity>();

        private List<ComponentInstance> mActiveInstances = new List<ComponentInstance>();
        private List<Face> mActiveFaces = new List<Face>();
        private List<Edge> mActiveEdges = new List<Edge>();
        private List<FreewayWorkPlane> mActiveWorkPlanes = new List<FreewayWorkPlane>();
        private List<FreewayOccurrencePath> mActiveOccPaths = new List<FreewayOccurrencePath>();
        private List<PathedObject> mActivePathedObjects = new List<PathedObject>();
        private List<PickItem> mActivePickItems = new List<PickItem>();
        private List<FreewayTrackInstEnt> mFreewayAutoTrackGeometries = new List<FreewayTrackInstEnt>();
        private List<FreewayAssyData> mFreewayAutoAssyData = new List<FreewayAssyData>();
        private List<FreewayOccurrencePath> mFreewayAutoActivePaths = new List<FreewayOccurrencePath>();
        private List<Point3d> mPickPoints = new List<Point3d>();
        private List<FreewayOccurrencePath> mActivePaths = new List<FreewayOccurrencePath>();
        private List<FreewayFace> mChangedFaces = new List<FreewayFace>();
        private List<FreewayComponentInstance> mChangedInstances =
                new List<FreewayComponentInstance>();

        private Dictionary<FreewayComponentInstance, Material> mCompMaterialMap =
                new Dictionary<FreewayComponentInstance, Material>();

        private DefaultConstraintType mDefaultConstraintType = DefaultConstraintType.E_UNKNOWN;
        /// <summary>
        /// Starts empty; OnPostCommandStatesActivation sets it to the NONE constraint option when
        /// the instance selection set is empty.
        /// </summary>
        private string mSelConstraintType = String.Empty;

        /// <summary>
        /// Starts as the identity transform.
        /// </summary>
        private Matrix3d mOrgMatrix = Matrix3d.Identity;

        /// <summary>
        /// Holds the identifier of the selection state in use; activation sets it to
        /// INSTANCE_SEL_STATE_ID.
        /// </summary>
        private string mCurrentSelState = String.Empty;

        /// <summary>
        /// Starts as flush, and OnPostCommandStatesActivation sets it back to flush on every
        /// activation.
        /// </summary>
        private FreewayAssyData.AssySenseType mSenseType =
                FreewayAssyData.AssySenseType.AST_Flush;

        private List<FreewayAssyConstraint> mContraintsCreated =
                new List<FreewayAssyConstraint>();

        private List<FreewayAssyConstraint> mAllContraintsCreated =
                new List<FreewayAssyConstraint>();

        private List<FreewayAssyConstraint> mGlyphConstraints = new List<FreewayAssyConstraint>();
        private List<FreewayAssyConstraint> mLastContraintsCreated = new List<FreewayAssyConstraint>();

        /// <summary>
        /// Replaced with a fresh GetAllComponents result on each activation.
        /// </summary>
        private List<FreewayComponent> mAllComponents = new List<FreewayComponent>();
        private string mGlyphSelOption = String.Empty;

        private UnitType mCurrentHUDType = UnitType.Angular;
        private string mCurrentPromptText = String.Empty;

        private List<FreewayAssyConstraint> mTempGlyphConstraints =
                new List<FreewayAssyConstraint>();

        /// <summary>
        /// Constructor for the FreewayAssembleComponentCommandInteractor.
        /// </summary>
        /// <param name="application">The application for this command</param>
        /// <param name="document">The document for this command</param>
        /// <param name="command">The command for the interactor</param>
        public FreewayAssembleComponentCommandInteractor(
                Application application, FreewayDocument document, Command command) :
                base(application, document, command)
        {
            // Both are base-class settings made at construction: previews step with undo, and
            // selection changes are allowed at sub-object level.
            IncrementPreviewWithUndo = true;
            CommandSelectionChangeMode = SelectionChangeAllowMode.SubObject;
        }

        /// <summary>
        /// Create the stuff used for context menu production
        /// </summary>
        /// <returns>Invocation info for a context menu</returns>
        internal static List<SelectionStateInfo> GetSelectionCriteriaForContextInvocation()
        {
            // Builds a context-menu invocation list with exactly one entry.
            List<SelectionStateInfo> SelSetInvokeList = new List<SelectionStateInfo>();

            // The entry matches any selection but requires a component instance; the body-type
            // filter is None, so body type adds no condition.
            var selCriteria =
                    SelectionCommandState.SelectionCmdStateFilter.Any |
                    SelectionCommandState.SelectionCmdStateFilter.CompInstanceRequired;

            var bodyType = SelectionCommandState.SelectionCmdStateBodyTypeFilter.None;

            //create a selectionset invoke info for this command.
            SelSetInvokeList.Add(new SelectionStateInfo(selCriteria, bodyType, true));

            // The caller always gets a list containing this single SelectionStateInfo.
            return SelSetInvokeList;
        }

        /// <summary>
        /// Create the command states and define their behaviors.
        /// </summary>
        protected override void CreateCommandStates()
        {
            // First selection set: the geometry on the instance to be moved. Faces, edges,
            // vertices and work planes are all pickable, and the filter also requires a component
            // instance or work plane.
            SelectionCommandState instanceGeometrySelectionState =
                    new SelectionCommandState(Application, this,
                                              "InstanceGeomSelSet", true);
            instanceGeometrySelectionState.SetSelectionCmdStateFilter(
                    SelectionCommandState.SelectionCmdStateFilter.CompInstanceRequired |
                    SelectionCommandState.SelectionCmdStateFilter.WorkPlaneRequired |
                    SelectionCommandState.SelectionCmdStateFilter.Any |
                    SelectionCommandState.SelectionCmdStateFilter.FaceSelectable |
                    SelectionCommandState.SelectionCmdStateFilter.EdgeSelectable |
                    SelectionCommandState.SelectionCmdStateFilter.VertexSelectable |
                    SelectionCommandState.SelectionCmdStateFilter.WorkPlaneSelectable);
            instanceGeometrySelectionState.SetSelectionCmdStateBodyTypeFilter(
                    SelectionCommandState.SelectionCmdStateBodyTypeFilter.None);
            instanceGeometrySelectionState.UniqueIdentifier = INSTANCE_SEL_STATE_ID;
            // DefaultActive makes this the state that is active first; the target state below does
            // not set it.
            instanceGeometrySelectionState.DefaultActive = true;
            instanceGeometrySelectionState.MultiSelection = true;
            // A preview is not held back waiting for a valid selection in this state.
            instanceGeometrySelectionState.
                    ValidSelectionEssentialForCmdPreview = false;
            instanceGeometrySelectionState.Prompt =
                    Properties.Resources.IDS_SEL_GEOM_OF_INST_TO_POS;
            AddCommandState(instanceGeometrySelectionState);

            // Second selection set: the target geometry. It uses the same filter as the instance
            // state and allows multiple selection, but it is not the default-active state.
            SelectionCommandState targetGeometrySelectionState =
                    new SelectionCommandState(Application, this,
                                              "TargetGeomSelSet",
                                              true);
            targetGeometrySelectionState.SetSelectionCmdStateFilter(
                    SelectionCommandState.SelectionCmdStateFilter.CompInstanceRequired |
                    SelectionCommandState.SelectionCmdStateFilter.WorkPlaneRequired |
                    SelectionCommandState.SelectionCmdStateFilter.Any |
                    SelectionCommandState.SelectionCmdStateFilter.FaceSelectable |
                    SelectionCommandState.SelectionCmdStateFilter.EdgeSelectable |
                    SelectionCommandState.SelectionCmdStateFilter.VertexSelectable |
                    SelectionCommandState.SelectionCmdStateFilter.WorkPlaneSelectable);
            targetGeometrySelectionState.SetSelectionCmdStateBodyTypeFilter(
                    SelectionCommandState.SelectionCmdStateBodyTypeFilter.None);
            targetGeometrySelectionState.UniqueIdentifier = TARGET_SEL_STATE_ID;
            targetGeometrySelectionState.MultiSelection = true;
            targetGeometrySelectionState.Prompt = Properties.Resources.IDS_DRAG_SEL_TARGET_GEOM;
            targetGeometrySelectionState.ValidSelectionEssentialForCmdPreview = false;
            AddCommandState(targetGeometrySelectionState);

            // Constraint-type menu with six options, added in this order: mate, flush, align,
            // angle, tangent, center. It starts hidden, with mate selected, and does not depend on
            // the selection.
            var senseState = new GlyphableOptionCommandState(Application, this, true);
            senseState.ControlText = Properties.Resources.IDS_CONSTRAINT_TYPES_CONTROL_TEXT;
            senseState.UniqueIdentifier = SENSE_CMDSTATE_ID;
            senseState.GlyphPositionEnum = GlyphPositionEnum.Middle;
            senseState.AddCommandStateOption(PlugIn.Statics.GlyphMenuStruct(
                    ObjectFWTRes.IDS_ASSY_SENSE_TYPE_MATE, senseState.GlyphPositionEnum));
            senseState.AddCommandStateOption(PlugIn.Statics.GlyphMenuStruct(
                    ObjectFWTRes.IDS_ASSY_SENSE_TYPE_FLUSH, senseState.GlyphPositionEnum));
            senseState.AddCommandStateOption(PlugIn.Statics.GlyphMenuStruct(
                    CommandFrameworkRes.IDS_CONSTRAINT_TYPE_ALIGN,
                    senseState.GlyphPositionEnum));
            senseState.AddCommandStateOption(PlugIn.Statics.GlyphMenuStruct(
                    CommandFrameworkRes.IDS_CONSTRAINT_TYPE_ANGLE,
                    senseState.GlyphPositionEnum));
            senseState.AddCommandStateOption(PlugIn.Statics.GlyphMenuStruct(
                    CommandFrameworkRes.IDS_CONSTRAINT_TYPE_TANGENT,
                    senseState.GlyphPositionEnum));
            senseState.AddCommandStateOption(PlugIn.Statics.GlyphMenuStruct(
                    CommandFrameworkRes.IDS_CONSTRAINT_TYPE_CENTER,
                    senseState.GlyphPositionEnum));
            senseState.SelectionDependent = false;
            senseState.GlyphPositionType =
                    Glyph.GlyphPositionTypeEnum.Middle;
            senseState.HideAtStart = true;
            senseState.SelectedOption = ObjectFWTRes.IDS_ASSY_SENSE_TYPE_MATE;
            // The post-increment gives each glyph state its own column. For example, if
            // mGlyphPlacementIndexU starts at 0, this glyph gets column 0, senseFlip below gets
            // column 1, and the field is left at 2. Both glyphs share the same row index and
            // initial offsets.
            senseState.SetGlyphPlacementIndex(mGlyphPlacementIndexU++,
                                              mGlyphPlacementIndexV,
                                              mGlyphInitOffsetU, mGlyphInitOffsetV);
            senseState.SetUIType(UIRepEnum.Ribbon);

            AddCommandState(senseState);

            // Numeric offset value shown on the HUD. Its edit field is shifted by the glyph handle
            // width: with a width of 20, the horizontal shift is -15 + 40 = 25, and the vertical
            // shift is 4.
            HUDRealValueStateRbC hudState = new HUDRealValueStateRbC(Application, this);
            hudState.ControlText = Properties.Resources.IDS_ASSY_OFFSET_CONTROL_TEXT;
            hudState.ControlRibbonGroupName = Properties.Resources.IDS_INPUT_VALUE;
            hudState.UniqueIdentifier = HUD_CMDSTATE_ID;
            hudState.SetShiftValuesForHUDEditField(
                    -15 + 2 * GlyphStatics.GlyphHdlDefault.Width, 4);
            AddCommandState(hudState);

            // Added without text or a ribbon group; OnPostCommandStatesActivation also turns off
            // its ribbon UI representation.
            TransformationCommandState trfState = new TransformationCommandState(Application, this);
            trfState.ControlText = String.Empty;
            trfState.ControlRibbonGroupName = String.Empty;
            AddCommandState(trfState);

            ToggleOptionCommandState snappingState = new ToggleOptionCommandState(Application, this);
            snappingState.ControlText = Properties.Resources.IDS_MULTIPLE_SNAPS;
            snappingState.ControlRibbonGroupName = Properties.Resources.IDS_MULTIPLE_SNAPS;
            // Starts from the command's stored snapping flag; activation reads this flag again.
            snappingState.Checked = ((FreewayAssembleComponentCommand)Command).mEnableSnapping;
            snappingState.UniqueIdentifier = SNAPPING_CMDSTATE_ID;
            AddCommandState(snappingState);

            ToggleOptionCommandState createConstraintsState =
                    new ToggleOptionCommandState(Application, this);
            createConstraintsState.ControlText = Properties.Resources.IDS_CONSTRAINTS;
            createConstraintsState.ControlRibbonGroupName = Properties.Resources.IDS_CREATE_CONSTRAINTS;
            // Starts from the command's stored create-constraints flag; activation syncs it again.
            createConstraintsState.Checked =
                    ((FreewayAssembleComponentCommand)
                     Command).mCreateConstraints;
            createConstraintsState.UniqueIdentifier = CONSTRAINTS_CMDSTATE_ID;
            AddCommandState(createConstraintsState);

            // Two-image toggle glyph with no ribbon or modifier behaviour. It has two options,
            // mate (flip-up image) and flush (flip-down image), in that order.
            GenericOptionCommandState<OptionNoRibbonBehavior, OptionToggleTwoImageGlyphBehavior,
                    OptionNoModifierBehavior> senseFlip = new
                            GenericOptionCommandState<OptionNoRibbonBehavior,
                                    OptionToggleTwoImageGlyphBehavior,
                                    OptionNoModifierBehavior>(Application, this);
            senseFlip.UniqueIdentifier = SENSE_FLIP_ID;
            senseFlip.ControlRibbonGroupName = Properties.Resources.IDS_ASSY_SENSE;
            senseFlip.GlyphPositionEnum = GlyphPositionEnum.Upper;
            senseFlip.AddOption(Properties.Resources.IDS_GLYPH_TEXT_MATE,
                                FreewayResource.IconMate,
                                Properties.Resources.IDS_GLYPH_TEXT_MATE,
                                FreewayResource.FlipUp);
            senseFlip.AddOption(Properties.Resources.IDS_GLYPH_TEXT_FLUSH,
                                FreewayResource.IconFlush,
                                Properties.Resources.IDS_GLYPH_TEXT_FLUSH,
                                FreewayResource.FlipDown);
            senseFlip.GlyphPositionType = Glyph.GlyphPositionTypeEnum.Middle;
            senseFlip.SelectionDependent = false;
            // Uses the glyph column after the sense menu's column, because the sense menu already
            // advanced mGlyphPlacementIndexU.
            senseFlip.SetGlyphPlacementIndex(mGlyphPlacementIndexU++,
                                              mGlyphPlacementIndexV,
                                              mGlyphInitOffsetU, mGlyphInitOffsetV);
            AddCommandState(senseFlip);

            // Registered with false as its third constructor argument; the constraint menu above
            // passes true in that position.
            MultipleGlyphsCommandState multipleGlyphsCreateConstraints =
                    new MultipleGlyphsCommandState(Application, this, false);
            multipleGlyphsCreateConstraints.UniqueIdentifier = MULTIPLE_GLYPHS_ID;
            AddCommandState(multipleGlyphsCreateConstraints);
        }

        /// <summary>
        /// Selection pills are not used by this command.
        /// </summary>
        /// <returns>Always false</returns>
        public override bool IsSelectionPillAllowed()
        {
            return false;
        }

        /// <summary>
        /// Set up the command states once they have been activated.
        /// </summary>
        protected override void OnPostCommandStatesActivation()
        {
            // The flip glyph is deactivated on each activation, and the sense type is set to flush
            // to match.
            var senseFlip = GetCommandState(SENSE_FLIP_ID) as
                    GenericOptionCommandState<OptionNoRibbonBehavior,
                            OptionToggleTwoImageGlyphBehavior,
                            OptionNoModifierBehavior>;
            senseFlip.DeactivateCommandState(true);
            mSenseType = FreewayAssyData.AssySenseType.AST_Flush;

            HUDRealValueStateRbC hudState = GetCommandState(HUD_CMDSTATE_ID) as HUDRealValueStateRbC;
            // The HUD state is activated without a modifier here. Later in this method it is
            // deactivated again if it is active, so the HUD ends this method inactive whatever
            // state it started in.
            if (!hudState.Active)
            {
                hudState.ActivateStateWithoutModifier(true);
            }

            // Copies the command's current snapping and create-constraints flags into the toggles,
            // replacing the values captured when the states were created.
            FreewayAssembleComponentCommand assembleCommand =
                    (FreewayAssembleComponentCommand)Command;
            (GetCommandState(CONSTRAINTS_CMDSTATE_ID) as ToggleOptionCommandState).Checked =
                    assembleCommand.mCreateConstraints;
            (GetCommandState(SNAPPING_CMDSTATE_ID) as ToggleOptionCommandState).Checked =
                    assembleCommand.mEnableSnapping;
            // Keeps the transformation state out of the ribbon.
            GetTransformationCommandState().mCreateRibbonUIRepresentation = false;

            SelectionCommandState instanceSelectionState =
                    GetCommandState(INSTANCE_SEL_STATE_ID) as SelectionCommandState;
            // With no instance geometry selected, the six constraint options are replaced by a
            // single NONE option. The glyph is rebuilt, NONE is selected, and that choice is
            // recorded in mSelConstraintType. If something is already selected, the six options
            // from CreateCommandStates stay in place.
            if (instanceSelectionState.GetSelectionSet().Count == 0)
            {
                GlyphableOptionCommandState senseState =
                        GetCommandState(SENSE_CMDSTATE_ID) as GlyphableOptionCommandState;
                senseState.ClearCommandStateOptions();
                senseState.AddCommandStateOption(CommandFrameworkRes.IDS_CONSTRAINT_TYPE_NONE);
                senseState.CreateGlyph();
                senseState.SelectedOption = CommandFrameworkRes.IDS_CONSTRAINT_TYPE_NONE;
                mSelConstraintType = senseState.SelectedOption;
            }

            // Selection always restarts at the instance-geometry step.
            mCurrentSelState = INSTANCE_SEL_STATE_ID;

            if (hudState.Active)
            {
                hudState.DeactivateCommandState(true);
            }

            // The component list is refreshed first. The sense menu is then set as glyph owner
            // before ResumeGlyph and UpdateGlyphEnum run, so those calls work with the new owner.
            // HUD placement for the document is switched off.
            mAllComponents = GetAllComponents();
            GlyphOwner = GetCommandState(SENSE_CMDSTATE_ID) as IGlyphable;
            ResumeGlyph();
            HUDPlaceManager.Instance(Document).Active = false;
            UpdateGlyphEnum();
        }

        /// <summary>
        /// Move the component, update the system and solve and create the constraints.
        /// </summary>
        /// <param name="preview">True when only previewing</param>
        /// <param name="status">The status of the operation</param>
        protected override void ExecuteRequest(bool preview, ref FreewayStatus status)
        {
            // The four steps run in a fixed order, and all of them share one status value. The
            // first step that returns false ends the request, so later steps and the redraw are
            // skipped. For example, if OnlyUpdateSystem fails, no constraint is solved or created
            // and the document is not redrawn.
            if (!MoveComponent(preview, ref status))
            {
                return;
            }

            // This is the only step that does not receive the preview flag.
            if (!OnlyUpdateSystem(ref status))
            {
                return;
            }

            if (!SolveCurrentConstraint(preview, ref status))
            {
                return;
            }

            if (!CreateNewConstraints(preview, ref status))
            {
                return;
            }

            // The document is redrawn only after all four steps have succeeded.
            Document.Draw();
        }
    }
}
