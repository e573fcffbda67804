/*
 * Runs an interactive command that ties two faces of one component together with a coplanar,
 * concentric, parallel or perpendicular relationship. A selection state collects the faces, and
 * CommandStateEventSink checks each pick: only faces, at most two, the same leaf component, two
 * different faces, and for concentric not two fillet faces. It then rebuilds mActiveEntities and
 * puts a pushpin glyph on the grounded face and a second glyph on the other face. Tab or a click
 * on either glyph swaps which face is grounded through mGroundedIndex. Choosing another type in
 * the option HUD changes the selection filter and keeps only the picks that still qualify. On
 * apply, ExecuteRequest sends both faces and the grounded one to the document.
 */
using System;
using System.Collections.Generic;
using Autodesk.Catalyst.Freeway.CommandFramework;
using Autodesk.Catalyst.Freeway.UI.Controls.Glyph.Controls;
using Autodesk.Catalyst.Freeway.UI.Controls.Glyph.Events;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Framework.Events;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Display.Common;
using Autodesk.Catalyst.Components.Display.Scene;
using Autodesk.Catalyst.Freeway.Components.FIRequests;
using Autodesk.Catalyst.Freeway.Components.FITag;
using Autodesk.Catalyst.Freeway.UI.ComponentsCommands;
using Autodesk.Catalyst.Freeway.UI.RelationshipCommands;
using Autodesk.Catalyst.Freeway.UI.RelationshipCommands.Properties;
using Autodesk.Catalyst.Freeway.PlugIns.Interfaces;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects;
using Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects.Properties;
using Autodesk.Catalyst.Freeway.Properties;
using Autodesk.Catalyst.Freeway.Components.FreewayFramework;
using Autodesk.Catalyst.Components.Body.Objects;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names;
using Autodesk.Catalyst.Freeway.Components.FIBodyUtil;

namespace Autodesk.Catalyst.Freeway.UI.RelationshipCommands
{

    /// <summary>
    /// Implements IDisplaysTemporaryGraphics through CreateGraphicalRepresentation and
    /// IContextPageDisplayer through PluginName and ContextPageName, on top of the command-state
    /// handling inherited from FreewayHUDCmdInteractor.
    /// </summary>
    public class BodyConstraintCommandInteractor : FreewayHUDCmdInteractor, IDisplaysTemporaryGraphics, IContextPageDisplayer
    {
        // Command State Ids
        private const string BODY_CONSTRAINT_CMDSTATE_ID = "Body Constraint";

        /// <summary>
        /// The selection set from the most recent selection event. CreatePushpinGlyph,
        /// CreateNonAnchoredGlyph, the Tab handler and SwapGlyphPosition read it, so it stays null
        /// until the first selection event arrives.
        /// </summary>
        private SelectionSet                    mSelSet = null;
        /// <summary>
        /// Set only by ProcessOptionChange. ExecuteRequest reads it to choose the request type, the
        /// selection query reads it for the concentric fillet rule, and
        /// CreateGraphicalRepresentation reads it to decide whether to draw axes.
        /// </summary>
        private BodyConstraintType				mBodyConstraintType;
        private const int                       DisplayThreshold = 500;
        /// <summary>
        /// Static, so one pushpin glyph is shared by every instance of this interactor. It survives
        /// between picks and is reused, and only OnEnd hides it, unhooks its handler and sets the
        /// field to null.
        /// </summary>
        private static FreewayGlyph				mGroundedGlyph = null;
        /// <summary>
        /// Static marker for the face that is not grounded. SwapPushpinGlyph moves it together with
        /// the pushpin, so both glyphs always sit on opposite faces.
        /// </summary>
        private static FreewayGlyph				mNonAnchoredGlyph = null;
        /// <summary>
        /// Index into the selection of the face passed to SetFaceGrounded. 0 is the first picked
        /// face and 1 the second. SwapPushpinGlyph changes it, and PlaceGroundedGlyph sets it
        /// back to 0 when it puts the pushpin on the first face.
        /// </summary>
        private int                             mGroundedIndex = 0;
        /// <summary>
        /// Set by OnCancel and read in OnEnd, which refreshes document annotations only when the
        /// command was cancelled.
        /// </summary>
        private bool                            mCancel = false;
        /// <summary>
        /// Maps each of the four constraint types to its display text. Menu entries are built from
        /// these strings, and incoming option text is matched against them, so the four strings
        /// must be distinct for ProcessOptionChange to tell the types apart.
        /// </summary>
        private Dictionary<BodyConstraintType, string> mConstraintTypeNames;
        /// <summary>
        /// Rebuilt from the selection by FillFeatureData. ExecuteRequest and
        /// CreateCurrentAxesGraphics cast entries 0 and 1 to SelectedFaceInformation, so it must
        /// hold face information in pick order.
        /// </summary>
        protected List<SelectedEntityInformation> mActiveEntities = new List<SelectedEntityInformation>();
        /// <summary>
        /// Face-type flags now applied to the selection state. ProcessOptionChange replaces the
        /// value, and IsValidSelection tests single bits of it. It starts with only the
        /// pattern-copy-body flag until a constraint type is chosen.
        /// </summary>
        protected SelectionCommandState.SelectionCmdStateFilter mCmdStateFilter = SelectionCommandState.SelectionCmdStateFilter.E_PATTERN_COPY_BODY;
        /// <summary>
        /// FillFeatureData and the clear events fill mActiveEntities only when the selection count
        /// exceeds this minus one, so with 2 a single pick leaves the list empty.
        /// </summary>
        protected int                           mMinSelectedEntities = 2;
        /// <summary>
        /// The E_UNSELECT_APARAMETER branch refills mActiveEntities only when at least this many
        /// items remain selected.
        /// </summary>
        protected int                           mMaxSelectedEntities = 2;
        /// <summary>
        /// Occurrence-to-world transform of the last face PlaceGroundedGlyph handled. Glyph
        /// positions are this matrix times a local pick point. With two picks it ends up holding
        /// the second face's transform.
        /// </summary>
        private Matrix3d                        mNetTransformation = Matrix3d.Identity;

        /// <summary>
        /// Fills the type-to-name map before anything else runs. CreateCommandStates,
        /// ProcessOptionChange and OnPostCommandStatesActivation all look names up through
        /// ConstraintTypeName.
        /// </summary>
        public BodyConstraintCommandInteractor(Application application, FreewayDocument document, Command command) : base(application, document, command)
        {
            mConstraintTypeNames = new Dictionary<BodyConstraintType, string>();
            mConstraintTypeNames.Add(BodyConstraintType.E_COPLANAR, PlugIns.FreewayObjects.Properties.Resources.IDS_CONSTRAINT_TYPE_COPLANAR);
            mConstraintTypeNames.Add(BodyConstraintType.E_CONCENTRIC, PlugIns.FreewayObjects.Properties.Resources.IDS_CONSTRAINT_TYPE_CENTER);
            mConstraintTypeNames.Add(BodyConstraintType.E_PARALLEL, PlugIns.FreewayObjects.Properties.Resources.IDS_CONSTRAINT_TYPE_PARALLEL);
            mConstraintTypeNames.Add(BodyConstraintType.E_PERPENDICULAR, PlugIns.FreewayObjects.Properties.Resources.IDS_CONSTRAINT_TYPE_PERPENDICULAR);
        }

        /// <summary>
        /// Builds and returns a new empty list on every call, so context invocation of this command
        /// supplies no selection criteria.
        /// </summary>
        static internal List<SelectionStateInfo> GetSelectionCriteriaForContextInvocation()
        {
            List<SelectionStateInfo> selectionSet = new List<SelectionStateInfo>();
            return selectionSet;
        }

        #region States

        /// <summary>
        /// Override to Populate objects of the FreewayCommandState list of the command interactor
        /// </summary>
        protected override void CreateCommandStates()
        {
            // The selection state starts out limited to planar faces. ProcessOptionChange widens
            // or changes this filter once a constraint type is chosen.
            SelectionCommandState selState = new SelectionCommandState(Application, this, "BodyConstraintSelSet", true);
            selState.SetSelectionCmdStateFilter(SelectionCommandState.SelectionCmdStateFilter.E_FACE_PLANAR);

            AddCommandState(selState);


            // The option HUD lists the four constraint types in a fixed order and stays hidden at
            // start. SetOptionGlyphPosition or the hover timer shows it later.
            GlyphableOptionCommandState constraintEntityOptionState = new GlyphableOptionCommandState(Application, this, true);
            constraintEntityOptionState.ControlText                         = ComponentsCommands.Properties.Resources.IDS_CONSTRAINT_TYPES_CONTROL_TEXT;
            constraintEntityOptionState.UniqueIdentifier                    = BODY_CONSTRAINT_CMDSTATE_ID;
            // Create and fill in an option menu struct
            constraintEntityOptionState.AddCommandStateOption(PlugIn.Statics.GlyphMenuStruct(ConstraintTypeName(BodyConstraintType.E_COPLANAR)));
            constraintEntityOptionState.AddCommandStateOption(PlugIn.Statics.GlyphMenuStruct(ConstraintTypeName(BodyConstraintType.E_CONCENTRIC)));
            constraintEntityOptionState.AddCommandStateOption(PlugIn.Statics.GlyphMenuStruct(ConstraintTypeName(BodyConstraintType.E_PARALLEL)));
            constraintEntityOptionState.AddCommandStateOption(PlugIn.Statics.GlyphMenuStruct(ConstraintTypeName(BodyConstraintType.E_PERPENDICULAR)));
            // Events from this state reach CommandStateEventSink, which acts only on
            // E_POST_OPTION.
            constraintEntityOptionState.FirePreOptionChange = true;
            constraintEntityOptionState.HideAtStart = true;
            constraintEntityOptionState.GlyphPositionType = Autodesk.Catalyst.Components.OverlayControls.Glyph.Glyph.GlyphPositionTypeEnum.E_GLYPH_POSITION_AT_2DPOINT_FIXED;
            // Pre-increments the inherited U placement index, so this option glyph takes the next
            // U slot after any glyph placed earlier.
            constraintEntityOptionState.SetGlyphPlacementIndex(++mGlyphPlacementIndexU, mGlyphPlacementIndexV, mGlyphInitOffsetU, mGlyphInitOffsetV);
            constraintEntityOptionState.SetUIType(UIRepEnum.PNT);

            AddCommandState(constraintEntityOptionState);

        }

        #endregion States

        #region Validation and Request
        /// <summary>
        /// Needs at least two active entities. ReadyForApply follows that result, so a single pick
        /// disables apply. Every preview call returns false, so ExecuteRequest runs only for a real
        /// apply with two or more entities.
        /// </summary>
        protected override bool ValidateInputsForRequest(bool preview)
        {
            bool areInputsValid = mActiveEntities.Count >= 2;
            // This will disable the apply button, but not the preview
            this.ReadyForApply(areInputsValid);

            // If inputs are not valid we need to return
            if (!areInputsValid)
            {
                return false;
            }

            // We should not do a preview if the inputs are valid
            // Only disable preview if there is an issue specifically with a preview call
            // Example issues: a face that is actually flat but able to be selected by an Assembly Feature, but there is no way to make a valid plane for a Component Feature 
            if (preview)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Relies on ValidateInputsForRequest having ensured two entries. The selection query
        /// allows only faces of one leaf component, so the first face's component serves as the
        /// request owner for both faces.
        /// </summary>
        protected override void ExecuteRequest(bool preview, ref FreewayStatus stat)
        {           
            FreewayDocument fwDoc = Document as FreewayDocument;
            SelectedFaceInformation faceInfo1 = mActiveEntities[0] as SelectedFaceInformation;
            SelectedFaceInformation faceInfo2 = mActiveEntities[1] as SelectedFaceInformation;
            FreewayComponent comp1 = faceInfo1.mComponent;

            FIRelationshipRequest request = null;
            if (mBodyConstraintType == BodyConstraintType.E_COPLANAR)
            {
                // Coplanar is sent with an offset argument of 0.0.
                request = new FICoplanarRelationshipRequest(fwDoc, comp1, 0.0, preview);
            }
            else if (mBodyConstraintType == BodyConstraintType.E_CONCENTRIC)
            {
                request = new FIConcentricRelationshipRequest(fwDoc, comp1, preview);
            }
            else if (mBodyConstraintType == BodyConstraintType.E_PARALLEL)
            {
                request = new FIParallelRelationshipRequest(fwDoc, comp1, preview);
            }
            else if (mBodyConstraintType == BodyConstraintType.E_PERPENDICULAR)
            {
                // Perpendicular is sent with an angle argument of 90.0.
                request = new FIPerpendicularRelationshipRequest(fwDoc, comp1, 90.0, preview);
            }

            // If the type matches none of the four branches, request stays null and nothing is
            // submitted.
            if(request != null)
            {
                // The faces go in pick order as slots 0 and 1. The grounded face is then chosen
                // from those two by mGroundedIndex, which the glyph swap maintains.
                request.AddFace(faceInfo1.mFaceId, 0);
                request.AddFace(faceInfo2.mFaceId, 1);
                request.SetFaceGrounded(mGroundedIndex == 0 ? faceInfo1.mFaceId : faceInfo2.mFaceId);
                fwDoc.ProcessChangeRequest(request, ref stat);
            }
        }


        #endregion Validation and Request

        /// <summary>
        /// Returns the first SelectionCommandState in mCommandStates, or null if there is none.
        /// CreateCommandStates adds exactly one.
        /// </summary>
        private SelectionCommandState GetSelectionCommandState()
        {
            foreach (FreewayCommandState state in mCommandStates)
            {
                if (state is SelectionCommandState)
                {
                    return state as SelectionCommandState;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the first GlyphableOptionCommandState. Callers use the result without a null
        /// check, so they depend on CreateCommandStates having added it.
        /// </summary>
        private GlyphableOptionCommandState GetGlyphableOptionCommandState()
        {
            foreach (FreewayCommandState state in mCommandStates)
            {
                if (state is GlyphableOptionCommandState)
                {
                    return state as GlyphableOptionCommandState;
                }
            }
            return null;
        }

        /// <summary>
        /// Looks a state up by UniqueIdentifier and returns the first match, or null if none
        /// matches.
        /// </summary>
        private FreewayCommandState GetCommandState(string identifier)
        {
            foreach (FreewayCommandState state in mCommandStates)
            {
                if (state.UniqueIdentifier == identifier)
                {
                    return state;
                }
            }
            return null;
        }
        /// <summary>
        /// Called after an option change. Unless the option is the body entity-type string, it
        /// saves each picked object's pick item, switches type and filter, applies the new filter,
        /// and adds back only the saved objects that pass IsValidSelection, using their saved
        /// points. It then stores the type on the command. The document is redrawn in every case.
        /// </summary>
        private void ProcessOptionChange(string selectedOption)
        {
            if(selectedOption != ComponentsCommands.Properties.Resources.IDS_CONSTRAINT_ENTITY_TYPE_BODY)
            {
                SelectionCommandState selectionState = GetSelectionCommandState();

                // Since the allowable selection types may have changed, save off the pick items on each so when they're restored, the pick points don't move
                Dictionary<PathedObject, PickItem> pickItems = new Dictionary<PathedObject, PickItem>();
                // The loop below walks fwSelSet before the null check at the restore step, so a
                // selection set that is not a FreewaySelectionSet is not supported here.
                FreewaySelectionSet fwSelSet = selectionState.GetSelectionSet() as FreewaySelectionSet;
                foreach (object obj in fwSelSet)
                {
                    PathedObject curObjPath = new PathedObject(obj);
                    PickItem pi = fwSelSet.GetPickItem(curObjPath);
                    if (pi == null)
                    {
                        // An object with no recorded pick point gets a generated one, so every
                        // saved key has a point to restore.
                        pi = FreewaySelectionSet.GenerateRandomPickItemOnEntity(curObjPath);
                    }
                    pickItems.Add(curObjPath, pi);

                }

                // Matching is done on the localized text. Text that matches none of the four keeps
                // the previous type and filter, and the filter is still reapplied below.
                if(selectedOption == ConstraintTypeName(BodyConstraintType.E_COPLANAR))
                {
                    mBodyConstraintType = BodyConstraintType.E_COPLANAR;
                    // Coplanar and parallel accept planar faces, concentric accepts cylindrical
                    // faces, and perpendicular accepts planar, cylindrical and conical faces. Each
                    // one also carries the partitionable and pattern-copy-body flags.
                    mCmdStateFilter = SelectionCommandState.SelectionCmdStateFilter.E_PARTITONABLE
                        | SelectionCommandState.SelectionCmdStateFilter.E_FACE_PLANAR
                        | SelectionCommandState.SelectionCmdStateFilter.E_PATTERN_COPY_BODY;
                }
                else if (selectedOption == ConstraintTypeName(BodyConstraintType.E_CONCENTRIC))
                {
                    mBodyConstraintType = BodyConstraintType.E_CONCENTRIC;
                    mCmdStateFilter = SelectionCommandState.SelectionCmdStateFilter.E_PARTITONABLE
                        | SelectionCommandState.SelectionCmdStateFilter.E_FACE_CYLINDRICAL
                        | SelectionCommandState.SelectionCmdStateFilter.E_PATTERN_COPY_BODY;
                }
                else if (selectedOption == ConstraintTypeName(BodyConstraintType.E_PARALLEL))
                {
                    mBodyConstraintType = BodyConstraintType.E_PARALLEL;
                    mCmdStateFilter = SelectionCommandState.SelectionCmdStateFilter.E_PARTITONABLE
                        | SelectionCommandState.SelectionCmdStateFilter.E_FACE_PLANAR
                        | SelectionCommandState.SelectionCmdStateFilter.E_PATTERN_COPY_BODY;
                }
                else if (selectedOption == ConstraintTypeName(BodyConstraintType.E_PERPENDICULAR))
                {
                    mBodyConstraintType = BodyConstraintType.E_PERPENDICULAR;
                    mCmdStateFilter = SelectionCommandState.SelectionCmdStateFilter.E_PARTITONABLE
                        | SelectionCommandState.SelectionCmdStateFilter.E_FACE_PLANAR
                        | SelectionCommandState.SelectionCmdStateFilter.E_FACE_CYLINDRICAL
                        | SelectionCommandState.SelectionCmdStateFilter.E_FACE_CONICAL
                        | SelectionCommandState.SelectionCmdStateFilter.E_PATTERN_COPY_BODY;
                }

                selectionState.SetSelectionCmdStateFilter(mCmdStateFilter);

                // Restore selections, if possible
                if (fwSelSet != null)
                {
                    List<PathedObject> allowablePOs = new List<PathedObject>();
                    foreach (PathedObject curPathedObj in pickItems.Keys)
                    {
                        allowablePOs.Add(curPathedObj);
                    }

                    // For example, switching from coplanar to concentric drops a planar face and
                    // keeps a cylindrical one, since only the cylindrical bit is set in the new
                    // filter.
                    List<PathedObject> POsToAdd = FilterFeatureData(allowablePOs);

                    foreach (PathedObject POToAdd in POsToAdd)
                    {
                        // Every key in POsToAdd comes from pickItems, so this lookup always finds
                        // the saved point.
                        fwSelSet.Add(POToAdd, pickItems[POToAdd]);
                    }
                }

                // Storing the type on the command lets OnPostCommandStatesActivation show the same
                // choice the next time the states are activated.
                FreewayBodyConstraintCommand fwCmd = Command as FreewayBodyConstraintCommand;
                fwCmd.ConstraintType = mBodyConstraintType;
            }
            if (Document != null)
                Document.Draw();
        }

        /// <summary>
        /// Selects the HUD option whose name matches the type stored on the command, so the menu
        /// reflects the last type used.
        /// </summary>
        protected override void OnPostCommandStatesActivation()
        {
            FreewayBodyConstraintCommand fwCmd = Command as FreewayBodyConstraintCommand;
            (GetCommandState(BODY_CONSTRAINT_CMDSTATE_ID) as OptionsCommandState).SelectedOption = this.ConstraintTypeName(fwCmd.ConstraintType);
        }

        /// <summary>
        /// Tab only has an effect when exactly two items are selected. It swaps which face is
        /// grounded, moves the option HUD to the pushpin's new position and redraws.
        /// </summary>
        protected override void KeyboardEvents_OnKeyboardEventKeyUp(Autodesk.Catalyst.Components.Framework.Events.KeyboardEventContext context)
        {
            if (context.KeyEventArgs.KeyCode == System.Windows.Forms.Keys.Tab)
            {
                FreewaySelectionSet fwSelSet = mSelSet as FreewaySelectionSet;
                if (fwSelSet != null && fwSelSet.Count == 2)
                {
                    SwapPushpinGlyph(fwSelSet);
                    SetOptionGlyphPosition();
                    Document.Draw();
                }
            }
        }

        #region States

        /// <summary>
        /// Handles both selection-state events and option-state events. The two casts are separate,
        /// so an argument that is neither type is ignored.
        /// </summary>
        public override void CommandStateEventSink(object sender, Freeway.CommandFramework.CommandStateEventArgs cmdEventArgs)
        {
            Freeway.CommandFramework.SelectionCommandStateEventArgs selEventArgs = cmdEventArgs as SelectionCommandStateEventArgs;
            if (selEventArgs != null)
            {
                // Stored before the switch so that every branch, and the glyph and Tab handlers,
                // see the latest set.
                mSelSet = selEventArgs.mSelectionSet;
                switch (selEventArgs.mSelectionStateContext)
                {
                    case SelectionCommandStateEventArgs.SelectionStateContext.E_RE_SELECT:
                    case SelectionCommandStateEventArgs.SelectionStateContext.E_SELECT:
                    case SelectionCommandStateEventArgs.SelectionStateContext.E_UN_SELECT:
                    break;
                    // Allows the candidate by default and refuses it on the first failed check: it
                    // is not a face, two items are already picked, or, when one item is picked,
                    // that item is not a face, belongs to another leaf component, is the same
                    // face, or both faces are fillets under concentric.
                    case SelectionCommandStateEventArgs.SelectionStateContext.E_SELECT_QUERY:
                    {
                        SelectionEventQueryContext selCtx = selEventArgs.mSelectionEventContext as SelectionEventQueryContext;
                        selCtx.IsPermitted = true;

                        // only faces can be picked
                        PathedObject pathedObject = selCtx.Selection.PathedObject;
                        FreewayFace faceOccur = pathedObject.Object as FreewayFace;

                        if (faceOccur == null)
                        {
                            selCtx.IsPermitted = false;
                            return;
                        }

                        // not allow same face
                        TagIdType face = (faceOccur.ProviderInformation as FreewayProviderInformationForFace).mFaceID;

                        // A count above one means two faces are already held, so a third pick is
                        // refused.
                        if (mSelSet != null && mSelSet.Count > 1)
                        {
                            selCtx.IsPermitted = false;
                            return;
                        }

                        if (mSelSet != null && mSelSet.Count > 0)
                        {
                            PathedObject pathedFirstObj = mSelSet[0];
                            FreewayFace firstFaceOccur = pathedFirstObj.Object as FreewayFace;
                            if (firstFaceOccur == null)
                            {
                                selCtx.IsPermitted = false;
                                return;
                            }

                            FreewayOccurrencePath firstOccurPath = new FreewayOccurrencePath(pathedFirstObj);
                            FreewayComponent firstComp = firstOccurPath.LeafFreewayComponent;
                            FreewayOccurrencePath occurPath = new FreewayOccurrencePath(pathedObject);
                            FreewayComponent comp = occurPath.LeafFreewayComponent;
                            if (firstComp != comp)
                            {
                                selCtx.IsPermitted = false;
                                return;
                            }

                            TagIdType firstFace = (firstFaceOccur.ProviderInformation as FreewayProviderInformationForFace).mFaceID;

                            if (firstFace == face)
                            {
                                selCtx.IsPermitted = false;
                                return;
                            }

                            if (mBodyConstraintType == BodyConstraintType.E_CONCENTRIC && FIBodyUtility.IsFilletFace(firstFace) && FIBodyUtility.IsFilletFace(face))
                            {
                                selCtx.IsPermitted = false;
                                return;
                            }
                        }
                    }
                    break;
                    // After a selection change, the entity list and glyphs are rebuilt from
                    // scratch. Feature data is filled only once two or more items are selected.
                    case SelectionCommandStateEventArgs.SelectionStateContext.E_SELECT_CLEAR:
                    case SelectionCommandStateEventArgs.SelectionStateContext.E_RE_SELECT_CLEAR:
                    {
                        mActiveEntities.Clear();
                        PlaceGroundedGlyph(mSelSet);

                        // With the minimum of 2, this reads as Count > 1.
                        if (mSelSet.Count > mMinSelectedEntities - 1)
                        {
                            FillFeatureData(mSelSet);
                        }
                    }
                    break;
                    // When everything is unselected, both glyphs are hidden and the entity list
                    // stays empty.
                    case SelectionCommandStateEventArgs.SelectionStateContext.E_UNSELECT_ALL:
                    {
                        mActiveEntities.Clear();
                        PlaceGroundedGlyph(mSelSet);
                    }
                    break;
                    // After one item is removed, the entities are refilled only if two or more
                    // items are still selected.
                    case SelectionCommandStateEventArgs.SelectionStateContext.E_UNSELECT_APARAMETER:
                    {
                        mActiveEntities.Clear();
                        PlaceGroundedGlyph(mSelSet);
                        if(mSelSet.Count >= mMaxSelectedEntities)
                        {
                            FillFeatureData(mSelSet);
                        }
                    }
                    break;
                }
            }

            OptionCommandStateEventArgs optEventArgs = cmdEventArgs as OptionCommandStateEventArgs;
            if (optEventArgs != null)
            {
                OptionsCommandState optState      = sender as OptionsCommandState;
                OptionCommandStateEventArgs.ContextArgs contextArgs = optEventArgs.mContextArg;
                switch (contextArgs)
                {
                    // Only the post-change notification acts. It passes the state's current
                    // selection to ProcessOptionChange.
                    case OptionCommandStateEventArgs.ContextArgs.E_POST_OPTION:
                        this.ProcessOptionChange(optState.SelectedOption);
                        break;
                }
            }
        }
        #endregion


        /// <summary>
        /// Fill the feature data given the current selection set
        /// </summary>
        /// <param name="selSet"></param>
        public void FillFeatureData(SelectionSet selSet)
        {
            FreewaySelectionSet fwSelSet = selSet as FreewaySelectionSet;
            // Clears the list first, so a selection with fewer than two items leaves
            // mActiveEntities empty.
            mActiveEntities.Clear();

            if(selSet.Count > mMinSelectedEntities - 1)
            {
                for (int i = 0; i < selSet.Count; i++)
                {
                    PathedObject pathedObj = fwSelSet[i];
                    // The entities keep the selection order, which ExecuteRequest and
                    // CreateCurrentAxesGraphics depend on for slots 0 and 1.
                    SelectedEntityInformation entInfo = GetSelectionCommandState().GetSelectedEntityInfo(pathedObj);
                    mActiveEntities.Add(entInfo);
                }
            }
        }
        /// <summary>
        /// Returns a new list that keeps the input order and holds only the entries
        /// IsValidSelection accepts. The input list is left unchanged.
        /// </summary>
        public List<PathedObject> FilterFeatureData(List<PathedObject> POs)
        {
            List<PathedObject> validPOs = new List<PathedObject>();
            foreach(PathedObject curPO in POs)
            {
                if (IsValidSelection(curPO))
                {
                    validPOs.Add(curPO);
                }
            }
            return validPOs;
        }
        /// <summary>
        /// (filter | flag) == filter is true only when the flag bit is already set in
        /// mCmdStateFilter. For example, under the perpendicular filter, a face that FIBodyUtility
        /// reports as planar passes. Anything that is not a face with face provider information
        /// returns false.
        /// </summary>
        private bool IsValidSelection(PathedObject po)
        {
            FreewayFace faceOccur = po.Object as FreewayFace;
            if (faceOccur != null)
            {
                FreewayProviderInformationForFace fwFaceInfo = faceOccur.ProviderInformation as FreewayProviderInformationForFace;

                if (fwFaceInfo == null)
                {
                    return false;
                }

                // coplanar plane is valid
                if ((mCmdStateFilter | SelectionCommandState.SelectionCmdStateFilter.E_FACE_PLANAR) == mCmdStateFilter &&
                    FIBodyUtility.IsFacePlanar(fwFaceInfo.mFaceID))
                {
                    return true;
                }
                if ((mCmdStateFilter | SelectionCommandState.SelectionCmdStateFilter.E_FACE_CYLINDRICAL) == mCmdStateFilter &&
                    FIBodyUtility.IsFaceCylindrical(fwFaceInfo.mFaceID))
                {
                    return true;
                }
                else if ((mCmdStateFilter | SelectionCommandState.SelectionCmdStateFilter.E_FACE_CONICAL) == mCmdStateFilter &&
                         FIBodyUtility.IsFaceConical(fwFaceInfo.mFaceID))
                {
                    return true;
                }
            }
            return false; // not a valid selection
        }

        //only place glyph on the first or second selected face
        public void PlaceGroundedGlyph(SelectionSet selSet)
        {
            // Puts the pushpin on item 0 and the second glyph on item 1, and resets grounding to
            // the first face. A null or empty set hides both glyphs but keeps the objects for
            // reuse.
            FreewaySelectionSet fwSelSet = selSet as FreewaySelectionSet;

            if (fwSelSet != null && fwSelSet.Count > 0)
            {
                PathedObject pathedObj = fwSelSet[0];

                // Only faces or edges get a glyph. Anything else leaves the glyphs where they
                // were.
                if (pathedObj.Object is FreewayFace || pathedObj.Object is Edge)
                {
                    FreewayOccurrencePath pathedComp = new FreewayOccurrencePath(pathedObj);
                    mNetTransformation = pathedComp.NetTransformation;
                    PickItem pickItem = fwSelSet.GetPickItem(pathedObj);
                    if (pickItem == null)
                    {
                        pickItem = FreewaySelectionSet.GenerateRandomPickItemOnEntity(pathedObj);
                    }
                    Point3d point = pickItem.Point;
                    CreatePushpinGlyph(point);
                    // After any reselection the grounded face goes back to the first pick,
                    // matching the pushpin that was just placed on it.
                    mGroundedIndex = 0;
                    SetOptionGlyphPosition();
                }

                if (fwSelSet.Count > 1)
                {
                    PathedObject pathedObj2 = fwSelSet[1];

                    if (pathedObj2.Object is FreewayFace || pathedObj2.Object is Edge)
                    {
                        FreewayOccurrencePath pathedComp = new FreewayOccurrencePath(pathedObj2);
                        mNetTransformation = pathedComp.NetTransformation;
                        PickItem pickItem = fwSelSet.GetPickItem(pathedObj2);
                        if (pickItem == null)
                        {
                            // The fallback point is generated on the last item of the set, which
                            // is item 1 when two items are selected.
                            pickItem = FreewaySelectionSet.GenerateRandomPickItemOnEntity(fwSelSet[selSet.Count - 1]);
                        }
                        Point3d point = pickItem.Point;
                        CreateNonAnchoredGlyph(point);
                    }
                }
            }
            else
            {
                if (mGroundedGlyph != null)
                {
                    mGroundedGlyph.Active = false;
                    mGroundedGlyph.Hide();
                }
                if (mNonAnchoredGlyph != null)
                {
                    mNonAnchoredGlyph.Active = false;
                    mNonAnchoredGlyph.Hide();
                }
            }
        }

        /// <summary>
        /// Reuses the shared pushpin if it exists, but discards and recreates it when mSelSet holds
        /// fewer than two items. It then moves the pushpin to the world position of the pick point
        /// and activates it. mSelSet must not be null when a pushpin already exists.
        /// </summary>
        private void CreatePushpinGlyph(Point3d pickPnt)
        {
            //remove target glyph if insufficient entities
            if (mGroundedGlyph != null && mSelSet.Count < 2)
            {
                mGroundedGlyph.Active = false;
                mGroundedGlyph = null;
            }

            if (mGroundedGlyph == null)
            {
                FreewayGlyphStruct pushpinStruct = new FreewayGlyphStruct(FreewayResource.PushpinGlyphSelectionDefault, FreewayResource.PushpinGlyphSelectionHighlight, mNetTransformation * pickPnt, GlyphNames.PushPinGroundedGlyph);
                mGroundedGlyph = new FreewayGlyph(Application, pushpinStruct);
                mGroundedGlyph.OnGlyphSelectionEvent += new FreewayGlyphEventContextHandler(GroundedGlyph_OnGlyphSelectionEvent);
            }
            mGroundedGlyph.Glyph3DPosition = mNetTransformation * pickPnt;
            mGroundedGlyph.Active = true;
        }

        /// <summary>
        /// Works like CreatePushpinGlyph but with a count of two or fewer, so with the two picks
        /// this command allows, an existing glyph is discarded and a new one is made on every call.
        /// </summary>
        private void CreateNonAnchoredGlyph(Point3d pickPnt)
        {
            //remove target glyph if insufficient entities
            if (mNonAnchoredGlyph != null && mSelSet.Count <= 2)
            {
                mNonAnchoredGlyph.Active = false;
                mNonAnchoredGlyph = null;
            }

            if (mNonAnchoredGlyph == null)
            {
                FreewayGlyphStruct nonAnchoredStruct = new FreewayGlyphStruct(FreewayResource.NonAnchoredGlyphDefault, FreewayResource.NonAnchoredGlyphHighlight, mNetTransformation * pickPnt, GlyphNames.NonAnchoredGlyph);
                mNonAnchoredGlyph = new FreewayGlyph(Application, nonAnchoredStruct);
                mNonAnchoredGlyph.OnGlyphSelectionEvent += new FreewayGlyphEventContextHandler(NonAnchoredGlyph_OnGlyphSelectionEvent);
            }
            mNonAnchoredGlyph.Glyph3DPosition = mNetTransformation * pickPnt;
            mNonAnchoredGlyph.Active = true;
        }
        /// <summary>
        /// Moves the option HUD onto the pushpin and shows it when the pushpin is active.
        /// mGroundedGlyph must not be null when this is called.
        /// </summary>
        private void SetOptionGlyphPosition()
        {
            if (mGroundedGlyph.Active)
            {
                GlyphableOptionCommandState OptionState = GetGlyphableOptionCommandState();
                OptionState.SetGlyph3DPosition = mGroundedGlyph.Glyph3DPosition;
                OptionState.ShowGlyph();
            }
        }
        /// <summary>
        /// Compares the pushpin's position, within the default tolerance, with the world pick point
        /// of each face. If it sits on face 0, the pushpin moves to face 1, the other glyph moves
        /// to face 0 and mGroundedIndex becomes 1; the reverse sets it to 0. If neither point
        /// matches, nothing changes.
        /// </summary>
        private void SwapPushpinGlyph(FreewaySelectionSet fwSelSet)
        {
            PathedObject pathedObject1 = fwSelSet[0];
            PathedObject pathedObject2 = fwSelSet[1];
            if (mGroundedGlyph != null && mGroundedGlyph.Active && pathedObject1.Object is FreewayFace && pathedObject2.Object is FreewayFace)
            {
                FreewayOccurrencePath occurPath1 = new FreewayOccurrencePath(pathedObject1);
                FreewayOccurrencePath occurPath2 = new FreewayOccurrencePath(pathedObject2);
                PickItem pickItem1 = fwSelSet.GetPickItem(pathedObject1);
                if (pickItem1 == null)
                {
                    pickItem1 = FreewaySelectionSet.GenerateRandomPickItemOnEntity(fwSelSet[0]);
                }
                PickItem pickItem2 = fwSelSet.GetPickItem(pathedObject2);
                if (pickItem2 == null)
                {
                    pickItem2 = FreewaySelectionSet.GenerateRandomPickItemOnEntity(fwSelSet[1]);
                }
                Point3d anchorLocation = mGroundedGlyph.Glyph3DPosition;

                if (anchorLocation.isEqualTo(occurPath1.NetTransformation * pickItem1.Point, Tol.defaultTol))
                {
                    mGroundedGlyph.Glyph3DPosition = occurPath2.NetTransformation * pickItem2.Point;
                    mNonAnchoredGlyph.Glyph3DPosition = occurPath1.NetTransformation * pickItem1.Point;
                    mGroundedIndex = 1;
                }
                else if (mGroundedGlyph.Glyph3DPosition.isEqualTo(occurPath2.NetTransformation * pickItem2.Point, Tol.defaultTol))
                {
                    mGroundedGlyph.Glyph3DPosition = occurPath1.NetTransformation * pickItem1.Point;
                    mNonAnchoredGlyph.Glyph3DPosition = occurPath2.NetTransformation * pickItem2.Point;
                    mGroundedIndex = 0;
                }
            }
        }
        /// <summary>
        /// If the type is missing from the map, TryGetValue overwrites the out value with its
        /// default, so the result is null rather than the initial empty string.
        /// </summary>
        private string ConstraintTypeName(BodyConstraintType bct)
        {
            string sReturnValue = "";
            mConstraintTypeNames.TryGetValue(bct, out sReturnValue);
            return sReturnValue;
        }
        
        /// <summary>
        /// Subscribes the hover, move and timer handlers, which OnEnd removes. Removing with a new
        /// delegate instance works because delegates compare equal by target and method.
        /// </summary>
        public override void OnBegin()
        {
            base.OnBegin();
            Application.EventManager.MouseEvents.OnMouseEventHoverBegin += new MouseEventContextHandler(MouseEvents_OnMouseEventHoverBegin);
            Application.EventManager.MouseEvents.OnMouseEventMove       += new MouseEventContextHandler(MouseEvents_OnMouseEventMove);
            mTimer.Tick += new System.EventHandler(mTimer_Tick);
        }

        /// <summary>
        /// Hides both shared glyphs, unhooks their handlers and sets them to null, so the next run
        /// of the command starts with fresh glyphs.
        /// </summary>
        public override void OnEnd(ReasonsForEnding reason)
        {
            base.OnEnd(reason);
            if (mGroundedGlyph != null)
            {
                mGroundedGlyph.Active = false;
                mGroundedGlyph.Hide();
                mGroundedGlyph.OnGlyphSelectionEvent -= new FreewayGlyphEventContextHandler(GroundedGlyph_OnGlyphSelectionEvent);
                mGroundedGlyph = null;
            }
            if (mNonAnchoredGlyph != null)
            {
                mNonAnchoredGlyph.Active = false;
                mNonAnchoredGlyph.Hide();
                mNonAnchoredGlyph.OnGlyphSelectionEvent -= new FreewayGlyphEventContextHandler(NonAnchoredGlyph_OnGlyphSelectionEvent);
                mNonAnchoredGlyph = null;
            }
            if (mCancel)
            {
                // Only after a cancel does the command visit every annotation in the document with
                // an updater.
                FreewayAnnotationUpdater annotationUpdater = new FreewayAnnotationUpdater();
                (Document as FreewayDocument).VisitAnnotations(annotationUpdater);
            }
            Application.EventManager.MouseEvents.OnMouseEventHoverBegin -= new MouseEventContextHandler(MouseEvents_OnMouseEventHoverBegin);
            Application.EventManager.MouseEvents.OnMouseEventMove -= new MouseEventContextHandler(MouseEvents_OnMouseEventMove);
            mTimer.Tick -= new System.EventHandler(mTimer_Tick);
        }

        protected override void OnCancel()
        {
            mCancel = true;
        }

        /// <summary>
        /// Used as a one-shot delay: hover restarts it, and the tick handler stops it before doing
        /// any work.
        /// </summary>
        private System.Windows.Forms.Timer mTimer = new System.Windows.Forms.Timer();

        /// <summary>
        /// When the delay ends and exactly one face is highlighted, shows the option HUD at the
        /// cursor's position in client coordinates, so a type can be chosen before anything is
        /// picked.
        /// </summary>
        private void mTimer_Tick(object sender, EventArgs args)
        {
            mTimer.Stop();

            FreewayDocument fwDoc = Document as FreewayDocument;

            if (fwDoc == null)
                return;

            System.Drawing.Point point = System.Windows.Forms.Cursor.Position;
            System.Drawing.Point screenPoint = Application.ActiveDocument.DefaultWindow.MDIChild.PointToClientWindow(point);

            PathedObject highlightedPath = null;

            if (fwDoc.HighlightSet.Count == 1)
            {
                highlightedPath = fwDoc.HighlightSet[0];
            }

            if (highlightedPath != null && highlightedPath.Object is FreewayFace)
            {
                GetGlyphableOptionCommandState().ShowGlyph(); // Show the HUD
                GetGlyphableOptionCommandState().SetGlyph2DPosition = screenPoint;
            }
        }

        /// <summary>
        /// Ignored while the pushpin is active, since the HUD is then anchored to the pushpin.
        /// Otherwise, hovering over a single highlighted face restarts the timer, so only the last
        /// hover triggers the HUD.
        /// </summary>
        private void MouseEvents_OnMouseEventHoverBegin(MouseEventContext context)
        {
            FreewayDocument fwDoc = context.Document as FreewayDocument;

            if (fwDoc == null)
                return;

            if (mGroundedGlyph != null && mGroundedGlyph.Active)
                return;

            System.Drawing.Point point = System.Windows.Forms.Cursor.Position;
            Application.ActiveDocument.DefaultWindow.MDIChild.PointToClientWindow(point);

            PathedObject highlightedPath = null;

            if (fwDoc.HighlightSet.Count == 1)
            {
                highlightedPath = fwDoc.HighlightSet[0];
            }

            if (highlightedPath != null && highlightedPath.Object is FreewayFace)
            {
                mTimer.Stop();
                mTimer.Start();
            }
        }

        /// <summary>
        /// Hides the floating HUD once nothing is highlighted or selected, unless an active pushpin
        /// is anchoring it.
        /// </summary>
        private void MouseEvents_OnMouseEventMove(MouseEventContext context)
        {
            FreewayDocument fwDoc = context.Document as FreewayDocument;
            
            if (fwDoc == null)
                return;

            if (fwDoc.HighlightSet.Count == 0 && fwDoc.SelectionSet.Count == 0)
            {
                if (mGroundedGlyph == null || !mGroundedGlyph.Active)
                {
                    GetGlyphableOptionCommandState().HideGlyph();
                }
            }
        }

        #region FreewayGlyph

        /// <summary>
        /// Clicking either glyph swaps the grounded face. The sender check ignores events raised by
        /// a glyph other than the current one.
        /// </summary>
        private void GroundedGlyph_OnGlyphSelectionEvent(FreewayGlyphEventContext context)
        {
            if (context == null || context.Document == null || context.Sender != mGroundedGlyph)
                return;

            SwapGlyphPosition();
            context.Document.Draw();
        }

        private void NonAnchoredGlyph_OnGlyphSelectionEvent(FreewayGlyphEventContext context)
        {
            if (context == null || context.Document == null || context.Sender != mNonAnchoredGlyph)
                return;

            SwapGlyphPosition();
            context.Document.Draw();
        }

        /// <summary>
        /// Unlike the Tab handler, this swaps the glyphs without moving the option HUD, and the
        /// caller redraws afterwards.
        /// </summary>
        private void SwapGlyphPosition()
        {
            FreewaySelectionSet fwSelSet = mSelSet as FreewaySelectionSet;
            if (fwSelSet != null && fwSelSet.Count == 2)
            {
                SwapPushpinGlyph(fwSelSet);
            }
        }

        #endregion

        #region IContextPageDisplay Members

        /// <summary>
        /// Plug-in and page names that the context page host uses to find this command's page.
        /// </summary>
        public string PluginName
        {
            get
            {
                return "FreewayFeatureCommandPlugIn";
            }
        }

        public string ContextPageName
        {
            get
            {
                return Properties.Resources.IDS_BODYCONSTRIANT_CONTEXTPAGE_NAME;
            }
        }
        #endregion

        #region Show Axes
        /// <summary>
        /// Only coplanar and parallel add axis graphics. Concentric and perpendicular add nothing
        /// to topNode.
        /// </summary>
        public void CreateGraphicalRepresentation(Group topNode, ref FreewayStatus status)
        {
            if(mBodyConstraintType == BodyConstraintType.E_COPLANAR)
            {
                CreateCurrentAxesGraphics(topNode);

            }
            else if(mBodyConstraintType == BodyConstraintType.E_CONCENTRIC)
            {
                
            }
            else if(mBodyConstraintType == BodyConstraintType.E_PARALLEL)
            {
                CreateCurrentAxesGraphics(topNode);

            }
            else if(mBodyConstraintType == BodyConstraintType.E_PERPENDICULAR)
            {
                
            }

        }

        protected void CreateCurrentAxesGraphics(Group inNode)
        {
            // Returns early only when no entities are held. The code below reads entries 0 and 1
            // as faces with planar surfaces.
            if (mActiveEntities.Count < 1)
            {
                return;
            }
            Vector3d normal = new Vector3d();

            Point2d par = new Point2d(0, 0);
            SelectedFaceInformation sfi1 = mActiveEntities[0] as SelectedFaceInformation;
            Face face1 = sfi1.mFace;
            Surface surface1 = face1.Surface;

            Plane pe;
            surface1.isPlanar(out pe);

            // Evaluates the first face's plane at parameter (0,0). That point is the shared center
            // for both frames below.
            Point3d center = pe.evalPoint(par, ref normal);

            SelectedFaceInformation sfi2 = mActiveEntities[1] as SelectedFaceInformation;
            Face face2 = sfi2.mFace;
            Surface surface2 = face2.Surface;
            Plane pe2;
            surface2.isPlanar(out pe2);

            Vector3d vecU = pe.directionU;
            vecU.normalize();

            Vector3d vecV = pe.directionV;
            vecV.normalize();

            Matrix3d mtx = new Matrix3d(true);

            // mtx is the first plane's frame at the center, built from its unit U and V directions
            // and its normal. After invert it maps world coordinates into that frame.
            mtx.setCoordinateSystem(center, vecU, vecV, pe.normal);
            mtx.invert();

            Vector3d vec2U = pe2.directionU;
            vec2U.normalize();

            Vector3d vec2V = pe2.directionV;
            vec2V.normalize();

            Matrix3d mtx2 = new Matrix3d(true);
            mtx2.setCoordinateSystem(center, vec2U, vec2V, pe2.normal);

            // Maps from the first plane's frame into the orientation of the second plane's frame.
            Matrix3d overallTrans = mtx2 * mtx;

            Point3d pointOrigin = center;
            // Each point is the center offset by one unit along an axis of the second plane's
            // frame.
            Point3d pointX = center + mtx2 * new Vector3d(1, 0, 0);
            Point3d pointY = center + mtx2 * new Vector3d(0, 1, 0);
            Point3d pointZ = center + mtx2 * new Vector3d(0, 0, 1);

            Document.Draw();
        }

        #endregion
    }
}
