/*
 * Runs an interactive surface-extend command: the user picks body edges, sets a distance, and
 * chooses an extension type and an aligned or non-aligned direction, and the edited body is
 * previewed and then committed. Selection events fill mConnectedEdgeListArray with one group of
 * edge tags per pick. When tangent propagation is on, a group also holds the smoothly connected
 * edges, which are added to the document selection. Each pick also re-aims the on-screen distance
 * modifier using the edge's face normal and tangent. ExecuteRequest copies the groups, the source
 * body, the distance and the options into an FIExtendSurfRequest and sends it to the document.
 * mbSelfSelecting marks the selection changes the interactor makes itself, so the selection
 * handler does not treat them as user picks.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using Autodesk.Catalyst.Freeway.CommandFramework;
using Autodesk.Catalyst.Freeway.BodyModificationCommands;
using Autodesk.Catalyst.Freeway.CommandFramework.OverlayControls;
using Autodesk.Catalyst.Freeway.Components.FIRequests;
using Autodesk.Catalyst.Freeway.CommandFramework.Modifiers;
using Autodesk.Catalyst.Freeway.Components.FITag;
using Autodesk.Catalyst.Freeway.Components.FIFeatureRequests;
using Autodesk.Catalyst.Freeway.UI.Controls.SelectOther;
using Autodesk.Catalyst.Freeway.Components.FIMiscRequests;
using Autodesk.Catalyst.Freeway.Components.FIBodyModificationRequests;
using Autodesk.Catalyst.Freeway.Components.FIBodyUtil;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names;
using Autodesk.Catalyst.Freeway.Properties;

using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.Components.ComponentUtility;
using Autodesk.Catalyst.Freeway.UI.Controls.Glyph.Controls;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Body;
using Autodesk.Catalyst.Components.Body.Objects;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Display;
using Autodesk.Catalyst.Components.Display.Common;
using Autodesk.Catalyst.Components.Framework;
using Autodesk.Catalyst.Components.Framework.Events;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Framework.Selections;
using static Autodesk.Catalyst.Components.Interfaces.Core.Singletons;
using Autodesk.Catalyst.Components.Core;
using Autodesk.Catalyst.Components.Core.Data;
using Autodesk.Catalyst.Components.Model;

namespace Autodesk.Catalyst.Freeway.UI.SurfaceCommands
{
    /// <summary>
    /// Builds the command's states (distance, tangent toggle, extension type, alignment, edge
    /// selection) and turns their events into the fields that feed the extend request.
    /// </summary>
    public class ExtendCmdInteractor : FreewayHUDCmdInteractor, IContextPageDisplayer
    {

        //Don't localize these strings
        private const string EXTEND_VALUE_CMDSTATE_ID = "Extend Value";
        /// <summary>
        /// Each identifier is used with GetCommandState to find the matching state again after
        /// CreateCommandStates has added it.
        /// </summary>
        private const string EXTEND_TANGENT_TOGGLE_CMDSTATE_ID = "Toggle Tangent Propagation Option";
        private const string EXTEND_ALIGNED_TOGGLE_CMDSTATE_ID = "Extension Direction";

        /// <summary>
        /// Identifies the extension-type option state; CommandStateEventSink compares the sender's
        /// UniqueIdentifier against it to route type changes.
        /// </summary>
        private const string IDS_EXTEND_TYPE_CMDSTATE = "Extension Type";

        /// <summary>
        /// True while the interactor itself adds or removes edges in Document.SelectionSet; add and
        /// remove events raised during that window are not processed as user picks and do not
        /// redraw.
        /// </summary>
        private bool mbSelfSelecting;
        /// <summary>
        /// Extension distance taken from the distance state; ValidateInputsForRequest rejects
        /// values within tolerance of zero.
        /// </summary>
        private double mExtendValue;
        /// <summary>
        /// World-space point where the distance modifier is anchored, taken from the latest pick.
        /// </summary>
        private Point3d mModifierPosition = Point3d.kOrigin;
        private bool mTangentPropagation = true;
        private bool mAlignedType = true;
        /// <summary>
        /// Starts as natural extension, matching the option that OnPostCommandStatesActivation
        /// selects.
        /// </summary>
        private FIExtensionType mExtensionType = FIExtensionType.kFIExtensionTypeNatural;
        /// <summary>
        /// Set once ComputeModifierDirection has run; until then both direction vectors are zero,
        /// so option changes skip UpdateModifier.
        /// </summary>
        private bool mComputedModfierDirections;
        /// <summary>
        /// One inner list per picked edge: the picked edge alone, or the edges from its smooth
        /// chain when tangent propagation is on. No tag is added to a second group, because
        /// AddEdgeToList checks every group first.
        /// </summary>
        private List<List<TagIdType>> mConnectedEdgeListArray = new List<List<TagIdType>>();
        /// <summary>
        /// Created on the first ExecuteRequest and reused for every later preview and apply; its
        /// Preview flag is reset on each call.
        /// </summary>
        private FIExtendSurfRequest mRequest;
        /// <summary>
        /// World-space drag direction used for natural and tangent extension.
        /// </summary>
        private Vector3d mModifierDirectionNaturalExtension = Vector3d.kZeroVec;
        /// <summary>
        /// World-space drag direction used for perpendicular extension: the face normal at the
        /// pick.
        /// </summary>
        private Vector3d mModifierDirectionPerpendicularExtension = Vector3d.kZeroVec;
        /// <summary>
        /// Component, body and body tag of the most recently processed edge; each AddSingleEdge
        /// call overwrites them, so the last pick decides which body the request targets.
        /// </summary>
        private FreewayComponent mActiveComponent;
        private Body mSourceBody;
        private TagIdType mSourceBodyId;
        private List<TagIdType> mEmptyBodies = new List<TagIdType>();

        public ExtendCmdInteractor(
            Application app,
            FreewayDocument doc,
            Command cmd)
            : base(app, doc, cmd) 
        { 
            IncrementPreviewWithUndo = true;
        }

        /// <summary>
        /// Gives one filter for body edges with no body-type restriction, for invoking the command
        /// from a context selection.
        /// </summary>
        internal static List<SelectionStateInfo> GetSelectionCriteriaForContextInvocation()
        {
            List<SelectionStateInfo> filters = new List<SelectionStateInfo>();
            SelectionCommandState.SelectionCmdStateFilter selectionFilter = SelectionCommandState.SelectionCmdStateFilter.kSelectionCmdStateFilterBodyEdge;
           SelectionCommandState.SelectionCmdStateBodyTypeFilter bodyTypeFilter = SelectionCommandState.SelectionCmdStateBodyTypeFilter.kSelectionCmdStateBodyTypeFilterNone;
           filters.Add(new SelectionStateInfo(selectionFilter, bodyTypeFilter, true));
            return filters;
        }
       
        /// <summary>
        /// Needs at least one edge group and a distance whose magnitude exceeds the point
        /// tolerance; for example, a distance of 0 or no picked edges yields false, and no request
        /// is run.
        /// </summary>
        protected override bool ValidateInputsForRequest(bool preview)
        {
            if (mConnectedEdgeListArray.Count > 0 && Math.Abs(mExtendValue) > Tol.defaultTol.equalPoint)
                return true;
            return false;
        }

        protected override void ExecuteRequest(bool preview, ref FreewayStatus status)
        {
            // The request is built lazily with the active component of the first call; later calls
            // reuse it and only refresh its inputs.
            if (mRequest == null)
                mRequest = new FIExtendSurfRequest(Application.ActiveDocument as FreewayDocument, mActiveComponent, preview);

            // NewUCExtend and DeleteUCExtend bracket each run, so the extend state is recreated
            // for every preview or apply instead of carrying over from the last call.
            mRequest.NewUCExtend();
            mRequest.SetEdges(mConnectedEdgeListArray, mActiveComponent);
            mRequest.SetBody(mSourceBodyId, mSourceBody);
            mRequest.SetValue(mExtendValue);
            mRequest.SetAlignedType(mAlignedType);
            mRequest.SetExtensiontype(mExtensionType);
            // Set explicitly because the request may have been created by an earlier call with the
            // other preview value.
            mRequest.Preview = preview;
            (Application.ActiveDocument as FreewayDocument).ProcessChangeRequest(mRequest, ref status);
            mRequest.DeleteUCExtend();
        }

        /// <summary>
        /// Adds the states in a fixed order. The two glyph options each take the next U placement
        /// slot, incrementing mGlyphPlacementIndexU, so their glyphs sit side by side in the same
        /// row.
        /// </summary>
        protected override void CreateCommandStates()
        {
            LinearDistanceValueState linearValueState = new LinearDistanceValueState(Application, this);
            // Natural extension accepts only positive distances; the perpendicular and tangent
            // options turn this restriction off in CommandStateEventSink.
            linearValueState.PositiveValuesOnly = true;
            linearValueState.ControlText = Properties.Resources.IDS_EXTEND_VALUE;
            linearValueState.ControlRibbonGroupName = Properties.Resources.IDS_EXTEND_DISTANCE;
            linearValueState.UniqueIdentifier = EXTEND_VALUE_CMDSTATE_ID;
            AddCommandState(linearValueState);

            ToggleOptionCommandState tangentPropToggle = new ToggleOptionCommandState(Application, this);
            tangentPropToggle.ControlText = Properties.Resources.IDS_TANGENT_TOGGLE_TEXT;
            tangentPropToggle.ControlRibbonGroupName = Properties.Resources.IDS_TANGENT_TOGGLE_TEXT;
            tangentPropToggle.Checked = mTangentPropagation;
            tangentPropToggle.ControlIcon = FreewayResource.IconEdgeTangent;
            tangentPropToggle.UniqueIdentifier = EXTEND_TANGENT_TOGGLE_CMDSTATE_ID;
            AddCommandState(tangentPropToggle);

            GlyphableOptionCommandState extendTypeOption = new GlyphableOptionCommandState(Application, this, true);
            extendTypeOption.ShowRibbon = true;
            extendTypeOption.ControlText = Properties.Resources.IDS_EXTENSION_TYPE;
            extendTypeOption.ControlRibbonGroupName = Properties.Resources.IDS_EXTENSION_TYPE;
            extendTypeOption.UniqueIdentifier = IDS_EXTEND_TYPE_CMDSTATE;
            extendTypeOption.GlyphPositionEnum = GlyphPositionEnum.eCenterInCapsule;

            extendTypeOption.AddCommandStateOption(new FreewayOptionGlyphMenuStruct(Properties.Resources.IDS_NATURAL_EXTENSION,
                                                                                       Properties.Resources.IDS_NATURAL_EXTENSION,
                                                                                       FreewayResource.Extend_Natural,
                                                                                       extendTypeOption.GlyphPositionEnum));
            extendTypeOption.AddCommandStateOption(new FreewayOptionGlyphMenuStruct(Properties.Resources.IDS_PERPENDICULAR_EXTENSION,
                                                                                      Properties.Resources.IDS_PERPENDICULAR_EXTENSION,
                                                                                      FreewayResource.Extend_Perpendicular,
                                                                                      extendTypeOption.GlyphPositionEnum));
            extendTypeOption.AddCommandStateOption(new FreewayOptionGlyphMenuStruct(Properties.Resources.IDS_TANGENT_EXTENSION,
                                                                                           Properties.Resources.IDS_TANGENT_EXTENSION,
                                                                                           FreewayResource.Extend_Tangent,
                                                                                           extendTypeOption.GlyphPositionEnum));

            // Only the extension-type option fires before its option changes.
            extendTypeOption.FirePreOptionChange = true;

            extendTypeOption.SetGlyphPlacementIndex(mGlyphPlacementIndexU++, mGlyphPlacementIndexV, mGlyphInitOffsetU, mGlyphInitOffsetV);
            extendTypeOption.SetUIType(UIRepEnum.kUIRepRibbon);
            AddCommandState(extendTypeOption);

            GlyphableOptionCommandState alignedOption = new GlyphableOptionCommandState(Application, this, true);
            alignedOption.UniqueIdentifier = EXTEND_ALIGNED_TOGGLE_CMDSTATE_ID;
            alignedOption.ShowRibbon = true;
            alignedOption.ControlText = Properties.Resources.IDS_ALIGNED_TOGGLE_TEXT;
            alignedOption.ControlRibbonGroupName = Properties.Resources.IDS_ALIGNED_TOGGLE_TEXT;
            alignedOption.GlyphPositionEnum = GlyphPositionEnum.eLeftInCapsule;
            alignedOption.AddCommandStateOption(new FreewayOptionGlyphMenuStruct(Properties.Resources.IDS_ALIGNED_EXTEND,
                                                                                                    Properties.Resources.IDS_ALIGNED_EXTEND, 
                                                                                                   ImageCacheManager.GetImageFromIcon(FreewayResource.IconAlignedExtend, new Size(16, 16)),
                                                                                                   alignedOption.GlyphPositionEnum));
            alignedOption.AddCommandStateOption(new FreewayOptionGlyphMenuStruct(Properties.Resources.IDS_NONALIGNED_EXTEND,
                                                                                                     Properties.Resources.IDS_NONALIGNED_EXTEND,
                                                                                                     ImageCacheManager.GetImageFromIcon(FreewayResource.IconNonAlignedExtend, new Size(16, 16)), 
                                                                                                   alignedOption.GlyphPositionEnum));
            alignedOption.SetGlyphPlacementIndex(mGlyphPlacementIndexU++, mGlyphPlacementIndexV, mGlyphInitOffsetU, mGlyphInitOffsetV);
            alignedOption.SetUIType(UIRepEnum.kUIRepRibbon);
            AddCommandState(alignedOption);

            // Drag selection is enabled; edges are limited to body edges, with the flag for the
            // previously constrained plane added.
            SelectionCommandState selState = new SelectionCommandState(Application, this, "EdgeSelSet", true /* Drag enabled */);
            selState.SetSelectionCmdStateFilter(SelectionCommandState.SelectionCmdStateFilter.kSelectionCmdStateFilterBodyEdge | SelectionCommandState.SelectionCmdStateFilter.kSelectionCmdStateGeomFilterApplyToPrevConstrainedPlane);
            selState.SetSelectionCmdStateBodyTypeFilter(SelectionCommandState.SelectionCmdStateBodyTypeFilter.kSelectionCmdStateBodyTypeFilterNone);
            selState.Prompt = Properties.Resources.IDS_EXTEND_SURFACE_PROMPT;
            AddCommandState(selState);
        }

        /// <summary>
        /// Cancel and apply both clear the edge groups, so a later run starts with no edges; the
        /// cached request is kept.
        /// </summary>
        protected override void OnCancel()
        {
            Cleanup();
        }

        protected override void OnApply()
        {
            Cleanup();
        }

        /// <summary>
        /// Dispatches by event-argument type. Selection events do not return, so the same event is
        /// also tested against the other argument types; the distance, toggle and option branches
        /// each end the method.
        /// </summary>
        public override void CommandStateEventSink(object sender, CommandStateEventArgs cmdEventArgs)
        {
            SelectionCommandStateEventArgs selEventArgs = cmdEventArgs as SelectionCommandStateEventArgs;
            if (null != selEventArgs)
                HandleSelectionStateEvent(selEventArgs);

            DistanceCommandStateEventArgs distEventArgs = cmdEventArgs as DistanceCommandStateEventArgs;
            if (null != distEventArgs)
            {
                // Only committed or preview changes from the distance state update mExtendValue;
                // unmodified events and other senders are ignored.
                switch (distEventArgs.mModificationState)
                {
                    case DistanceCommandStateEventArgs.DistanceModificationState.kDistStateModified:
                    case DistanceCommandStateEventArgs.DistanceModificationState.kDistStatePreviewModify:
                        {
                            LinearDistanceValueState linearValueCmdState = sender as LinearDistanceValueState;
                            if (null != linearValueCmdState)
                                mExtendValue = (double)distEventArgs.mValue;
                        }
                        break;
                    case DistanceCommandStateEventArgs.DistanceModificationState.kDistStateNotModified:
                    default:
                        return;
                }
                return;
            }

            ToggleOptionCommandStateEventArgs toggleOptEventArgs = cmdEventArgs as ToggleOptionCommandStateEventArgs;
            if (null != toggleOptEventArgs)
            {
                // Other context values leave mTangentPropagation unchanged, but the checkbox is
                // still resynced to it below.
                switch (toggleOptEventArgs.mContextArg)
                {
                    case ToggleOptionCommandStateEventArgs.ContextArgs.kOptionSetChecked:
                        mTangentPropagation = true;
                        break;
                    case ToggleOptionCommandStateEventArgs.ContextArgs.kOptionSetUnchecked:
                        mTangentPropagation = false;
                        break;
                }
                (GetCommandState(EXTEND_TANGENT_TOGGLE_CMDSTATE_ID) as ToggleOptionCommandState).Checked = mTangentPropagation;
                // The existing groups were built with the old propagation setting, so they are
                // dropped and the selection is cleared; the user must pick the edges again.
                Cleanup();
                if (Document.SelectionSet.Count > 0)
                {
                    // The guard keeps each per-edge removal caused by Clear from being handled as
                    // a user removal and from redrawing; the final empty-set event still clears
                    // the groups.
                    mbSelfSelecting = true;
                    Document.SelectionSet.Clear();
                    mbSelfSelecting = false;
                }
                UpdateContextPageControls();
                return;
            }

            OptionCommandStateEventArgs optionEventStateArgs = cmdEventArgs as OptionCommandStateEventArgs;


            if (null != optionEventStateArgs)
            {
                // The option state is identified by its unique identifier rather than by its type,
                // since both glyph options share a type.
                if ((sender as FreewayCommandState).UniqueIdentifier == IDS_EXTEND_TYPE_CMDSTATE)
                {
                    GlyphableOptionCommandState extendTypeOptionCmdState = sender as GlyphableOptionCommandState;
                    string option = extendTypeOptionCmdState.SelectedOption;
                    // Natural extension is the only type that uses the aligned/non-aligned choice,
                    // so the alignment state is reactivated here if it was off, and its glyph is
                    // shown again.
                    if (option == Properties.Resources.IDS_NATURAL_EXTENSION)
                    {
                        mExtensionType = FIExtensionType.kFIExtensionTypeNatural;
                        bool haveToShowGlyph = false;
                        GlyphableOptionCommandState alignedOptionCmdState = GetCommandState(EXTEND_ALIGNED_TOGGLE_CMDSTATE_ID) as GlyphableOptionCommandState;
                        if (null != alignedOptionCmdState && !alignedOptionCmdState.Active)
                        {
                            extendTypeOptionCmdState.GlyphPositionEnum = GlyphPositionEnum.eCenterInCapsule;
                            alignedOptionCmdState.ActivateThis();
                            haveToShowGlyph = true;
                        }
                        (GetCommandState(EXTEND_VALUE_CMDSTATE_ID) as LinearDistanceValueState).PositiveValuesOnly = true;
                        // The modifier is redrawn only after a pick has produced real directions,
                        // so the zero vectors are never shown.
                        if (mComputedModfierDirections)
                            UpdateModifier();
                        if (null != alignedOptionCmdState)
                        {
                            if (haveToShowGlyph)
                            {
                                alignedOptionCmdState.ShowGlyph();
                            }
                        }
                    }
                    else if (option == Properties.Resources.IDS_PERPENDICULAR_EXTENSION)
                    {
                        // Perpendicular extension has no alignment choice: the alignment state is
                        // hidden and deactivated, and the type glyph moves to the top right.
                        mExtensionType = FIExtensionType.kFIExtensionTypePerpendicular;
                        GlyphableOptionCommandState alignedOptionCmdState = GetCommandState(EXTEND_ALIGNED_TOGGLE_CMDSTATE_ID) as GlyphableOptionCommandState;
                        if (null != alignedOptionCmdState && alignedOptionCmdState.Active)
                        {
                            extendTypeOptionCmdState.GlyphPositionEnum = GlyphPositionEnum.kGlyphLocationTopRight;
                            alignedOptionCmdState.HideGlyph();
                            alignedOptionCmdState.DeactivateCommandState(true);
                        }
                        (GetCommandState(EXTEND_VALUE_CMDSTATE_ID) as LinearDistanceValueState).PositiveValuesOnly = false;
                        if (mComputedModfierDirections)
                            UpdateModifier();
                    }
                    else if (option == Properties.Resources.IDS_TANGENT_EXTENSION)
                    {
                        // Tangent extension hides the alignment state like perpendicular, but its
                        // modifier keeps the natural direction, because UpdateModifier switches
                        // only on perpendicular.
                        mExtensionType = FIExtensionType.kFIExtensionTypeTangent;
                        GlyphableOptionCommandState alignedOptionCmdState = GetCommandState(EXTEND_ALIGNED_TOGGLE_CMDSTATE_ID) as GlyphableOptionCommandState;
                        if (null != alignedOptionCmdState && alignedOptionCmdState.Active)
                        {
                            extendTypeOptionCmdState.GlyphPositionEnum = GlyphPositionEnum.kGlyphLocationTopRight;
                            alignedOptionCmdState.HideGlyph();
                            alignedOptionCmdState.DeactivateCommandState(true);
                        }
                        (GetCommandState(EXTEND_VALUE_CMDSTATE_ID) as LinearDistanceValueState).PositiveValuesOnly = false;
                        if (mComputedModfierDirections)
                            UpdateModifier();
                    }

                    UpdateContextPageControls();

                    return;
                }
                // Any option other than the two known alignment texts leaves mAlignedType
                // unchanged.
                if ((sender as FreewayCommandState).UniqueIdentifier == EXTEND_ALIGNED_TOGGLE_CMDSTATE_ID)
                {
                    GlyphableOptionCommandState alignedOptionCmdState = sender as GlyphableOptionCommandState;
                    string option = alignedOptionCmdState.SelectedOption;
                    if (option == Properties.Resources.IDS_ALIGNED_EXTEND)
                        mAlignedType = true;
                    else
                        if (option == Properties.Resources.IDS_NONALIGNED_EXTEND)
                            mAlignedType = false;

                    UpdateContextPageControls();
                }
            }
        }

        /// <summary>
        /// Resets every option to its default after the base activation: propagation on, all
        /// options enabled, aligned selected, natural type selected.
        /// </summary>
        protected override void OnPostCommandStatesActivation()
        {
            base.OnPostCommandStatesActivation();
            mTangentPropagation = true;
            ToggleOptionCommandState toggle = GetCommandState(EXTEND_TANGENT_TOGGLE_CMDSTATE_ID) as ToggleOptionCommandState;
            if (null != toggle)
                toggle.Checked = mTangentPropagation;

            GlyphableOptionCommandState alignedOpt = GetCommandState(EXTEND_ALIGNED_TOGGLE_CMDSTATE_ID) as GlyphableOptionCommandState;
            if (null != alignedOpt)
            {
                alignedOpt.EnableOption(Properties.Resources.IDS_ALIGNED_EXTEND, true);
                alignedOpt.EnableOption(Properties.Resources.IDS_NONALIGNED_EXTEND, true);
                alignedOpt.SelectedOption = Properties.Resources.IDS_ALIGNED_EXTEND;
            }

            GlyphableOptionCommandState typeOpt = GetCommandState(IDS_EXTEND_TYPE_CMDSTATE) as GlyphableOptionCommandState;
            if (null != typeOpt)
            {
                typeOpt.EnableOption(Properties.Resources.IDS_NATURAL_EXTENSION, true);
                typeOpt.EnableOption(Properties.Resources.IDS_PERPENDICULAR_EXTENSION, true);
                typeOpt.EnableOption(Properties.Resources.IDS_TANGENT_EXTENSION, true);
                typeOpt.SelectedOption = Properties.Resources.IDS_NATURAL_EXTENSION;
            }
        }

        #region Private Methods

        /// <summary>
        /// Clears only the edge groups; the document selection, the source body and the modifier
        /// data stay as they are.
        /// </summary>
        private void Cleanup()
        {
            mConnectedEdgeListArray.Clear();
        }

        /// <summary>
        /// Returns the first selection state in mCommandStates, or null if none exists; callers
        /// rely on the one that CreateCommandStates adds.
        /// </summary>
        private SelectionCommandState GetSelectionCommandState()
        {
            foreach (FreewayCommandState fState in mCommandStates)
            {
                if (fState is SelectionCommandState)
                    return fState as SelectionCommandState;
            }
            return null;
        }

        /// <summary>
        /// Handles selection events. The redraw at the end happens unless the interactor is
        /// self-selecting, the context fell to the default branch, or an add event reports that
        /// more picks follow in the same batch.
        /// </summary>
        private void HandleSelectionStateEvent(SelectionCommandStateEventArgs selStateEventArgs)
        {
            bool bCallDraw = false;
            // Only the add-selection case changes this, so the other handled contexts always
            // redraw.
            bool bIsLastSelection = true;
            SelectionSet selectionSet = selStateEventArgs.mSelectionSet;
            switch (selStateEventArgs.mSelectionStateContext)
            {
                // Vets a new pick against the first item already selected: it is allowed only when
                // both are edges of the same body. Perpendicular extension also needs the pair to
                // pass the body utility's perpendicular check. With an empty selection the
                // permission is left as it came.
                case SelectionCommandStateEventArgs.SelectionStateContext.kSelectionStateOwnedSelectionProcessing:
                    {
                        if (selectionSet.Count > 0)
                        {
                            SelectionEventQueryContext selEventContext = selStateEventArgs.mSelectionEventContext as SelectionEventQueryContext;

                            // Denied by default; it is set again only when both picks are edges of
                            // one body.
                            selEventContext.IsPermitted = false;
                            FreewaySelectionSet selSet = selectionSet as FreewaySelectionSet;
                            PathedObject pObj = selSet[0];
                            Selection selNow = selStateEventArgs.mLastSelection;
                            PathedObject pObjAppend = selNow.PathedObject;
                            Edge edgeFinal = pObj.Object as Edge;
                            Edge edgeCurrent = pObjAppend.Object as Edge;
                            if (null != edgeFinal && null != edgeCurrent)
                            {
                                FreewayProviderInformationForEdge tagEdgeFinal = edgeFinal.ProviderInformation as FreewayProviderInformationForEdge;
                                FreewayProviderInformationForEdge tagEdgeCurrent = edgeCurrent.ProviderInformation as FreewayProviderInformationForEdge;
                                if (FIBodyUtility.DoEdgesBelongToSameBody(tagEdgeFinal.mEdgeID, tagEdgeCurrent.mEdgeID))
                                {
                                    if (mExtensionType == FIExtensionType.kFIExtensionTypePerpendicular)
                                        selEventContext.IsPermitted = FIBodyUtility.IsEdgesValidForPerpendicularExtension(tagEdgeFinal.mEdgeID, tagEdgeCurrent.mEdgeID);
                                    else
                                        selEventContext.IsPermitted = true;
                                }
                            }
                        }
                    }
                    break;
                // After selection finishes, all groups are rebuilt from the selection state's set.
                case SelectionCommandStateEventArgs.SelectionStateContext.kSelectionStatePostSelection:
                    AddEdgesFromActiveSelectionSet();
                    break;
                case SelectionCommandStateEventArgs.SelectionStateContext.kSelectionStateAddSelection:
                    // User picks add one new group each; edges the interactor selects for
                    // propagation arrive while mbSelfSelecting is true and are skipped, since
                    // AddSingleEdge already puts them in a group.
                    if (!mbSelfSelecting)
                    {
                        Selection sel = selStateEventArgs.mLastSelection;
                        bIsLastSelection = sel.SelectionContext.IsLastSelection;
                        PathedObject pathedObj = sel.PathedObject;

                        List<TagIdType> connectedEdgeList = new List<TagIdType>();
                        AddSingleEdge(pathedObj, bIsLastSelection, ref connectedEdgeList);
                        mConnectedEdgeListArray.Add(connectedEdgeList);
                    }
                    break;
                case SelectionCommandStateEventArgs.SelectionStateContext.kSelectionStateRemoveSelection:
                    // An empty set after removal clears every group; otherwise only the group
                    // holding the removed edge is dropped.
                    if (selectionSet.Count == 0)
                        Cleanup();
                    else
                    {
                        if (!mbSelfSelecting)
                        {
                            Selection sel = selStateEventArgs.mLastSelection;
                            PathedObject pathedObj = sel.PathedObject;
                            RemoveSingleEdge(pathedObj);

                            // Re-aims the modifier at the last item still selected, since the
                            // removed edge may have been its anchor.
                            if (selectionSet.Count > 0)
                            {
                                ComputeModifierDirection(selectionSet[selectionSet.Count - 1]);
                                UpdateModifier();
                            }
                        }
                    }
                    break;
                case SelectionCommandStateEventArgs.SelectionStateContext.kSelectionStateDoneSelection:
                    // The groups are cleared when selection is done.
                    Cleanup();
                    break;
                default:
                    bCallDraw = true;
                    break;
            }
            if (!mbSelfSelecting)
            {
                if (!bCallDraw)
                {
                    if (bIsLastSelection)
                        Document.Draw();
                }
            }
        }

        #region Selection Processing

        /// <summary>
        /// Rebuilds mConnectedEdgeListArray from scratch, one group per selected object; it returns
        /// false, and leaves the groups untouched, when the set is empty.
        /// </summary>
        private bool AddEdgesFromActiveSelectionSet()
        {
            SelectionSet finalSelectionList = GetSelectionCommandState().GetSelectionSet();
            if (finalSelectionList.Count == 0)
                return false;
            bool retVal = true;
            // Groups are cleared first so rebuilding does not duplicate edges already held.
            Cleanup();

            // The loop below runs over this fixed copy, so edges that AddSingleEdge adds to the
            // document selection during the loop are not visited.
            List<PathedObject> selectedEdgeSetPObj = new List<PathedObject>();
            foreach (PathedObject pathedOb in finalSelectionList)
            {
                selectedEdgeSetPObj.Add(pathedOb);
            }

            int nCount = selectedEdgeSetPObj.Count;
            for (int i = 0; i < nCount; i++)
            {
                PathedObject pathedObj = selectedEdgeSetPObj[i];
                List<TagIdType> connectedEdgeList = new List<TagIdType>();
                // Only the final item is flagged as the last selection.
                AddSingleEdge(pathedObj, (i == nCount - 1), ref connectedEdgeList);
                mConnectedEdgeListArray.Add(connectedEdgeList);
            }
            Document.Draw();
            return retVal;
        }

        /// <summary>
        /// Adds the edge tag only if no existing group holds it, so a shared edge stays in the
        /// group that claimed it first. It always returns true.
        /// </summary>
        private bool AddEdgeToList(SelectedEdgeInformation selEdgeInfo, PathedObject PathedObj, ref List<TagIdType> connectedEdgeList)
        {
            if (-1 == FindEdgeTagInActiveEdges(selEdgeInfo.mEdgeId))
            {
                connectedEdgeList.Add(selEdgeInfo.mEdgeId);
            }
            return true;
        }

        /// <summary>
        /// Searches every group for the tag; it returns 1 when found and -1 when not, so the result
        /// reports presence and not a position.
        /// </summary>
        private int FindEdgeTagInActiveEdges(TagIdType tag)
        {
            TagIdTypeComparer comparer = new TagIdTypeComparer();
            foreach (List<TagIdType> tagIdTypeList in mConnectedEdgeListArray)
            {
                if (tagIdTypeList.Contains(tag))
                    return 1;
            }
            return -1;
        }

        /// <summary>
        /// Fills connectedEdgeList for one picked edge. It updates the active component, the
        /// modifier anchor and direction, and the source body from this pick, then collects the
        /// edge's tags.
        /// </summary>
        private void AddSingleEdge(PathedObject pObj, bool bIsLastSelection, ref List<TagIdType> connectedEdgeList)
        {
            SelectionCommandState selCmdState = GetSelectionCommandState();
            SelectedEdgeInformation selEdgeInfo = selCmdState.GetSelectedEntityInfo(pObj) as SelectedEdgeInformation;
            mActiveComponent = selEdgeInfo.mComponent;
            ComputeModifierDirection(pObj);
            UpdateModifier();
            if (mTangentPropagation)
            {
                List<TagIdType> smoothlyConnectedEdges = new List<TagIdType>();
                // With propagation on, the group is built from the smooth edges the body utility
                // returns for this edge; the picked edge joins only if that list contains it.
                FIBodyUtility.GetSmoothEdges(selEdgeInfo.mEdgeId, ref smoothlyConnectedEdges);
                TagIdTypeComparer comparer = new TagIdTypeComparer();
                foreach (TagIdType tag in smoothlyConnectedEdges)
                {
                    int index = FindEdgeTagInActiveEdges(tag);
                    if (-1 == index)
                    {
                        Edge pickEdge = ((Document as FreewayDocument)).GetEntityFromTag(tag) as Edge;
                        // Builds the path to the smooth edge by copying the pick's path and
                        // replacing its last element, the picked edge, with the new edge, so both
                        // share the same occurrence path.
                        PathedObject newPathedObj = new PathedObject(pObj);
                        newPathedObj.Pop();
                        newPathedObj.Push(pickEdge);
                        // The guard stops the add event from this selection creating a second
                        // group for the same edge.
                        mbSelfSelecting = true;
                        if (!Document.SelectionSet.Contains(newPathedObj))
                            Document.SelectionSet.Add(newPathedObj);
                        mbSelfSelecting = false;
                        SelectedEdgeInformation newSelEdgeInfo = selCmdState.GetSelectedEntityInfo(newPathedObj) as SelectedEdgeInformation;
                        AddEdgeToList(newSelEdgeInfo, pObj, ref connectedEdgeList);
                    }
                }
            }
            else
            {
                // Without propagation, the group holds just the picked edge, and only if no other
                // group already has it.
                AddEdgeToList(selEdgeInfo, pObj, ref connectedEdgeList);
            }
            mSourceBody = selEdgeInfo.mBody;
            mSourceBodyId = selEdgeInfo.mBodyId;
        }

        /// <summary>
        /// Removing any edge drops its whole group and deselects every edge in it, so removing one
        /// edge of a tangent chain removes the whole chain. An edge found in no group changes
        /// nothing.
        /// </summary>
        private void RemoveSingleEdge(PathedObject pObj)
        {
            SelectionCommandState selCmdState = GetSelectionCommandState();
            SelectedEdgeInformation selEdgeInfo = selCmdState.GetSelectedEntityInfo(pObj) as SelectedEdgeInformation;
            if (null != selEdgeInfo)
            {
                List<TagIdType> tagContainer = null;
                foreach (List<TagIdType> tagIdTypeList in mConnectedEdgeListArray)
                {
                    if (tagIdTypeList.Contains(selEdgeInfo.mEdgeId))
                    {
                        tagContainer = tagIdTypeList;
                        break;
                    }
                }
                if (tagContainer != null)
                {
                    // The remaining groups are copied into a new list; comparison is by list
                    // reference, so only the matching group is left out.
                    List<List<TagIdType>> newConnectedEdgeListArray = new List<List<TagIdType>>();
                    foreach (List<TagIdType> tagIdTypeList in mConnectedEdgeListArray)
                    {
                        if (tagIdTypeList != tagContainer)
                            newConnectedEdgeListArray.Add(tagIdTypeList);
                    }
                    mConnectedEdgeListArray.Clear();
                    mConnectedEdgeListArray = newConnectedEdgeListArray;

                    // Deselection is guarded so the remove events it raises do not call
                    // RemoveSingleEdge again for the same group.
                    mbSelfSelecting = true;
                    foreach (TagIdType tag in tagContainer)
                    {
                        Edge pickEdge = (Document as FreewayDocument).GetEntityFromTag(tag) as Edge;
                        PathedObject newPathedObj = new PathedObject(pObj);
                        newPathedObj.Pop();
                        newPathedObj.Push(pickEdge);
                        if (Document.SelectionSet.Contains(newPathedObj))
                            Document.SelectionSet.Remove(newPathedObj);
                    }
                    mbSelfSelecting = false;
                }
            }
        }
        #endregion

        #region Modifier Helpers

        /// <summary>
        /// Chooses the drag direction by type, using the face normal for perpendicular and the
        /// natural direction for natural and tangent. It then passes anchor, direction and current
        /// distance to the distance state so the on-screen handle and dimension match the fields.
        /// </summary>
        private void UpdateModifier()
        {
            Vector3d modifierDir = Vector3d.kZeroVec;
            if (mExtensionType == FIExtensionType.kFIExtensionTypePerpendicular)
                modifierDir = mModifierDirectionPerpendicularExtension;
            else
                modifierDir = mModifierDirectionNaturalExtension;
            DataForModifier modData = new DataForModifier(mModifierPosition, modifierDir);
            modData.mDistance = (double)mExtendValue;
            modData.mEnableDimensions = true;
            modData.mToolTipIdentifier = ModifierIdentification.ExtendDistanceToolTip;
            (GetCommandState(EXTEND_VALUE_CMDSTATE_ID) as LinearDistanceValueState).SetDataForModifier(modData);
        }

        /// <summary>
        /// Works out both drag directions at the pick point. The point is mapped into body-local
        /// coordinates with the inverse of the occurrence's net transformation, and normal and
        /// tangent are taken there from the first face adjacent to the edge. The results are mapped
        /// back to world space. The edge must have at least one adjacent face, since index 0 is
        /// read.
        /// </summary>
        private void ComputeModifierDirection(PathedObject pObj)
        {
            SelectionCommandState selCmdState = GetSelectionCommandState();
            SelectedEdgeInformation selEdgeInfo = selCmdState.GetSelectedEntityInfo(pObj) as SelectedEdgeInformation;
            FreewayOccurrencePath fNewPathForConstPlane = new FreewayOccurrencePath(pObj);

            PickItem pickItem = GetSelectionCommandState().GetPickItem(pObj);
            // Without a recorded pick, for example for edges added by propagation, a pick item is
            // generated at some point on the edge.
            if (null == pickItem)
                pickItem = FreewaySelectionSet.GenerateRandomPickItemOnEntity(pObj);

            mModifierPosition = pickItem.PointWorld;

            Point3d pickPointInLocalCoordinateOfBody = Transformation.getInverseOf(fNewPathForConstPlane.NetTransformation) * mModifierPosition;
            List<TagIdType> smoothlyConnectedEdges = new List<TagIdType>();
            FIBodyUtility.GetFacesFromEdge(selEdgeInfo.mEdgeId, ref smoothlyConnectedEdges);
            Vector3d normal = (FIBodyUtility.GetNormalAxisInfo(smoothlyConnectedEdges[0], pickPointInLocalCoordinateOfBody).direction).normal();
            Vector3d tangent = new Vector3d();
            FIBodyUtility.GetEdgeTangent(selEdgeInfo.mEdgeId, smoothlyConnectedEdges[0], pickPointInLocalCoordinateOfBody, ref tangent);
            // Natural direction is normal × tangent, normalized and then negated after the
            // transform. For example, with an identity transform, normal (0,0,1) and tangent
            // (1,0,0) give a cross product of (0,1,0), so the drag direction is (0,-1,0).
            Vector3d naturalExtendDir = normal.crossProduct(tangent);
            naturalExtendDir.normalize();
            mModifierDirectionNaturalExtension = fNewPathForConstPlane.NetTransformation * naturalExtendDir;
            mModifierDirectionNaturalExtension = -mModifierDirectionNaturalExtension;

            // The perpendicular direction is the normalized face normal mapped to world space.
            normal.normalize();
            mModifierDirectionPerpendicularExtension = fNewPathForConstPlane.NetTransformation * normal;
            mComputedModfierDirections = true;
        }
        #endregion

        #endregion

        #region IContextPageDisplayer members
        /// <summary>
        /// Names the plug-in and the context page that IContextPageDisplayer shows for this
        /// command.
        /// </summary>
        public string PluginName { get { return "SurfaceCommandsPlugIn"; } }
        public string ContextPageName { get { return Properties.Resources.IDS_EXTEND; } }
        #endregion
    }
}
