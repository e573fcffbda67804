/*
 * Runs an interactive sculpt operation. The user picks tool bodies and work planes, the shared
 * sculpt request splits them into numbered preview cells, and the user picks cells that a join,
 * cut or new-component boolean is then applied to. Tool and cell picks and option changes all
 * arrive through CommandStateEventSink. It updates the request's tools, the list of chosen cell
 * positions, and the flag that makes CreateGraphicalRepresentation rebuild the cells on the next
 * preview. Cells can be chosen in the view, in a heads-up grid opened from a glyph, or from a
 * select-other flyout, and each route selects the preview body itself. ExecuteRequest prepares any
 * empty body or new component the boolean needs before processing the request, and OnEnd restores
 * tool visibility and opacity and detaches the handlers that OnBegin attached.
 */
namespace Autodesk.Catalyst.Freeway.UI.SurfaceCommands
{
    using Autodesk.Catalyst.Freeway.CommandFramework;
    using Autodesk.Catalyst.Freeway.Components.FIRequests;
    using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names;
    using Autodesk.Catalyst.Freeway.PlugIns.BodyModificationCommands;
    using Autodesk.Catalyst.Freeway.PlugIns.Objects;
    using Autodesk.Catalyst.Freeway.Properties;
    using Autodesk.Catalyst.Freeway.UI;
    using Autodesk.Catalyst.Freeway.UI.Controls.Glyph.Controls;
    using Autodesk.Catalyst.Freeway.UI.Controls.Glyph.Events;
    using Autodesk.Catalyst.Freeway.UI.Controls.SelectOther.Controls;
    using static Autodesk.Catalyst.Freeway.UI.Controls.SelectOther.Plugin.SelectOtherPlugIn;
    using Autodesk.Catalyst.Freeway.UI.FeatureCommands;
    using Autodesk.Catalyst.Freeway.UI.FeatureCommands.PlugIn;
    using Autodesk.Catalyst.Freeway.UI.FeatureCommands.Properties;
    using Autodesk.Catalyst.Freeway.UI.SurfaceCommands.Properties;
    using Autodesk.Catalyst.Components.Adorners.Adorners;
    using Autodesk.Catalyst.Components.Body.Objects;
    using Autodesk.Catalyst.Components.Display.Attributes;
    using Autodesk.Catalyst.Components.Display.Common;
    using Autodesk.Catalyst.Components.Display.Scene;
    using Autodesk.Catalyst.Components.Core.Math;
    using Autodesk.Catalyst.Components.Core.Utility;
    using Autodesk.Catalyst.Components.Framework.Events;
    using Autodesk.Catalyst.Components.Framework.Objects;
    using Autodesk.Catalyst.Components.Framework.Selections;
    using Autodesk.Catalyst.Components.Interfaces.Core;
    using Autodesk.Catalyst.Components.Interfaces.Storage;
    using Autodesk.Catalyst.Components.Model.Events;
    using Autodesk.Catalyst.Components.Model.Objects;
    using Autodesk.Catalyst.Components.Model.PlugInImplementation;
    using Autodesk.Catalyst.Components.OverlayControls.Glyph;
    using Autodesk.Catalyst.Components.Controls.Shared;
    using Autodesk.Catalyst.Components.ProteinMaterialUtility;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using FIBodyUtil = Autodesk.Catalyst.Freeway.Components.FIBodyUtil.FIBodyUtility;
    using FIComponentRequests = Autodesk.Catalyst.Freeway.Components.ComponentRequests;
    using FIComponentTag = Autodesk.Catalyst.Freeway.Components.FITag;
    using ProteinMaterialUtility = Autodesk.Catalyst.Components.ProteinMaterialUtility;

    using SelectExtScene = Autodesk.Catalyst.Freeway.UI.Controls.SelectOther.Plugin;
    using Autodesk.Catalyst.Freeway.UI.SurfaceCommands.PlugIn;

    /// <summary>
    /// Holds the sculpt session's state between events: the chosen cell positions, the active
    /// boolean option, the tools made translucent and whether tools are shown. A cell index is
    /// always a position in mTempGraphicsBodies.Target in enumeration order. Whenever the tool set
    /// changes, the chosen positions are cleared and the cells rebuilt together, because old
    /// positions would point at different cells.
    /// </summary>
    internal class SculptCmdInteractor : FreewayHUDCmdInteractor, IContextPageDisplayer, IDisplaysTemporaryGraphics
    {
        /// <summary>
        /// Unique identifiers of the command states built in CreateCommandStates. Handlers compare
        /// a state's UniqueIdentifier with these to tell the tool picker from the cell picker.
        /// </summary>
        private static readonly string IDS_TOOL_SEL_CMDSTATE = "IDS_TOOL_SEL_CMDSTATE";
        private static readonly string IDS_CELL_SEL_CMDSTATE = "IDS_CELL_SEL_CMDSTATE";
        private static readonly string IDS_BOOLEAN_CMDSTATE = "IDS_BOOLEAN_CMDSTATE";
        private static readonly string IDS_HIDE_TOOLS_CMDSTATE = "IDS_HIDE_TOOLS_CMDSTATE";
        /// <summary>
        /// Option keys of the hide-tools toggle. The HIDE option is the active one while tools are
        /// visible, and the SHOW option is active while they are hidden, as OnHideShowToolsChanged
        /// maps them to mbShowingTools.
        /// </summary>
        private static readonly string IDS_HIDE_TOOLS_HIDE = "IDS_HIDE_TOOLS_CMDSTATE_HIDE";
        private static readonly string IDS_HIDE_TOOLS_SHOW = "IDS_HIDE_TOOLS_CMDSTATE_SHOW";
        /// <summary>
        /// Tool bodies whose face groups were given a translucent opacity attribute, so that OnEnd
        /// can undo exactly those changes.
        /// </summary>
        private List<PathedObject> mOpacityChangedBodies = new List<PathedObject>();
        /// <summary>
        /// Positions of the chosen preview cells in the preview body collection.
        /// ValidateInputsForRequest needs at least one, and ExecuteRequest hands the list to the
        /// request.
        /// </summary>
        private List<int> mSelectedCells = new List<int>();

        /// <summary>
        /// Backing field for the lazily created SculptRequest property; read the property, not this
        /// field.
        /// </summary>
        private FISculptRequest mRequest;
        /// <summary>
        /// Boolean option key last taken from the boolean option state. It starts as join, the same
        /// option OnPostCommandStatesActivation selects.
        /// </summary>
        private string mActiveOption = FeatureCommandsRes.IDS_BOOL_JOIN;
        /// <summary>
        /// Set whenever the tool set changes. The next CreateGraphicalRepresentation discards the
        /// old cells, computes new ones and clears the flag again.
        /// </summary>
        private bool mbCreatePreviewCells = false;

        /// <summary>
        /// Glyph that opens and closes the cell grid. CommandStateEventSink activates it when the
        /// cell picker is cleared while preview cells exist, and OnEnd deactivates it.
        /// </summary>
        private Freeway.UI.Controls.Glyph.Controls.FreewayGlyph mPreviewCellsGlyph;
        private Grid mPreviewCells;

        /// <summary>
        /// True while picked tools are drawn. OnEnd sets it back to true before restoring
        /// visibility, so the tools are shown again after the command.
        /// </summary>
        private bool mbShowingTools = true;
        /// <summary>
        /// Opacity put on the face groups of picked solid tools by UpdateToolOpacity.
        /// </summary>
        private float mSolidOpacity = 0.5f;
        /// <summary>
        /// Guard raised while this class clears the cell selection itself. Any selection events
        /// arriving during that clear are then ignored rather than handled as user actions.
        /// </summary>
        bool mbSelfSelect = false;

        /// <summary>
        /// Instantiates an instance of the class.
        /// </summary>
        /// <param name="app"> The Application executing this interaction. </param>
        /// <param name="doc"> The Document on which this interaction takes place. </param>
        /// <param name="cmd"> The Command that defines this interaction. </param>
        public SculptCmdInteractor( Catalyst.Components.Framework.Objects.Application app, FreewayDocument doc, Catalyst.Components.Framework.Objects.Command cmd )
            : base( app, doc, cmd)
        {
            this.IncrementPreviewWithUndo = true;
            this.CommandSelectionChangeMode = SelectionChangeAllowMode.ALL_MODULES; // We allow selection change to select preview bodies from the glyph
            // The grid is created here but stays hidden until the glyph is clicked; its position
            // and cell count are only set by RefreshGrid.
            this.mPreviewCells = new Grid( this, "IDS_GRID");
            this.mPreviewCellsGlyph = new Freeway.UI.Controls.Glyph.Controls.FreewayGlyph( Application, 
                new FreewayGlyphStruct( GlyphNames.SculptGridSelectionGlyph,
                                        FreewayResource.smart_r_pattern,
                                        GlyphPositionEnum.kGlyphLocationTopRight ) );
            // UpdateGlyphPosition later gives this glyph the same base screen point as the boolean
            // option glyph.
            this.mPreviewCellsGlyph.GlyphVerticalLevel = 1;
        }

        /// <summary>
        /// Returns the predefined selection criteria for the freeway sheet context menu
        /// </summary>
        /// <returns></returns>
        internal static List<SelectionStateInfo> GetSelectionCriteriaForContextInvocation()
        {
            // Returns a new one-element list on every call, accepting model objects of any body
            // type.
            var selectionList = new List<SelectionStateInfo>();

            SelectionCommandState.SelectionCmdStateFilter selfilter = SelectionCommandState.SelectionCmdStateFilter.MODELS;
            SelectionCommandState.SelectionCmdStateBodyTypeFilter bodyTypeFilter = SelectionCommandState.SelectionCmdStateBodyTypeFilter.ANY_BODYTYPE;

            selectionList.Add(new SelectionStateInfo(selfilter, bodyTypeFilter, true));

            return selectionList;
        }

        /// <summary>
        /// Called by SelectionCommandState when the user has modified the selection set.
        /// </summary>
        /// <param name="sender">
        /// The CommandState where the event originated.
        /// </param>
        /// <param name="cmdEventArgs">
        /// State-level event being delivered.
        /// </param>
        public override void CommandStateEventSink(object sender, CommandStateEventArgs cmdEventArgs)
        {
            // Events that arrive while the cell selection is being cleared from within this method
            // are ignored, so that internal clear is not handled as a user change.
            if (mbSelfSelect) return;

            // The argument is tested in turn as a selection event, an option event and a generic
            // option event; each block acts only when its cast succeeds.
            SelectionCommandStateEventArgs selectionEventArgs = cmdEventArgs as SelectionCommandStateEventArgs;

            if (selectionEventArgs != null)
            {
                var thisSelectionState = sender as SelectionCommandState;

                switch (selectionEventArgs.mSelectionStateContext)
                {
                    case SelectionCommandStateEventArgs.SelectionStateContext.eSelectionStateAdd:
                        {
                            SelectionEventQueryContext queryArgs = selectionEventArgs.mSelectionEventContext as SelectionEventQueryContext;
                            // Add is a query. The pick is kept only if IsSelectionPermitted allows
                            // the object for the state that raised it, which applies the active
                            // option's cell rule to preview bodies and keeps preview bodies out of
                            // the tool picker.
                            queryArgs.IsPermitted = IsSelectionPermitted(selectionEventArgs.mLastSelection.PathedObject, thisSelectionState.UniqueIdentifier);
                            break;
                        }
                    case SelectionCommandStateEventArgs.SelectionStateContext.eSelectionStateChanged:
                        {
                            // A changed selection is either a preview cell or a tool. A cell's
                            // index is the number of bodies enumerated before it; for example, the
                            // third preview body gives index 2.
                            var previewBody = (selectionEventArgs.mLastSelection.PathedObject.Object as FreewayPreviewBody);
                            if (previewBody != null)
                            {
                                // Get the preview body index we selected
                                int previewBodyIndex = 0;
                                foreach (var body in mTempGraphicsBodies.Target)
                                {
                                    if (body == previewBody) break;
                                    previewBodyIndex++;
                                }

                                // The position is stored rather than the body, so it stays valid
                                // only until the cells are rebuilt.
                                mSelectedCells.Add(previewBodyIndex);
                            }
                            else
                            {
                                // Any other object is a tool change. The existing cells no longer
                                // match the tools, so they are scheduled for rebuild and every
                                // chosen cell is dropped.
                                mbCreatePreviewCells = true; // To make sure the preview bodies are computed
                                mSelectedCells.Clear();

                                // The cell selection set is cleared with the guard raised, so
                                // events from this clear stop at the top of this method.
                                mbSelfSelect = true;
                                ((base.GetCommandState(IDS_CELL_SEL_CMDSTATE) as SelectionCommandState).GetSelectionSet()).Clear();
                                mbSelfSelect = false;

                                // The tool is added to the shared request and made translucent if
                                // it is a solid body. The cut option and tool visibility are then
                                // brought up to date.
                                SculptRequest.AddTool(selectionEventArgs.mLastSelection.PathedObject);
                                this.UpdateToolOpacity(selectionEventArgs.mLastSelection.PathedObject, true );

                                UpdateBooleanOptionsControl();
                                UpdateToolsVisibility();
                            }
                        }
                        break;
                    case SelectionCommandStateEventArgs.SelectionStateContext.eSelectionStateClear:
                    {
                        // On any clear, the glyph is deactivated and the grid hidden first. The
                        // glyph is reactivated only when the cell picker itself was cleared and
                        // preview cells exist.
                        mPreviewCellsGlyph.Active = false;
                        mPreviewCells.Hide();
                        if (thisSelectionState.UniqueIdentifier == IDS_CELL_SEL_CMDSTATE)
                        {
                            if( mTempGraphicsBodies != null && mTempGraphicsBodies.Target.Count > 0 )
                            {
                               mPreviewCellsGlyph.Active = true;
                            }

                            // Toggle options
                            var hideToolsCommandState = base.GetCommandState(IDS_HIDE_TOOLS_CMDSTATE) as GenericOptionCommandState<RibbonCircularToggleBehavior, OptionNoGlyphBehavior, OptionNoModifierBehavior>;
                            // Clearing the cell picker also hides the tools. The flag goes false
                            // and the toggle moves to its SHOW option, so the ribbon offers to
                            // show them again.
                            if( hideToolsCommandState != null )
                            {
                                this.mbShowingTools = false;
                                hideToolsCommandState.ActiveOption = IDS_HIDE_TOOLS_SHOW;
                                
                                // When we Hide the tools manually we need to regen the preview
                                // as it enables / disables the pick select
                                cmdEventArgs.eventTriggersPreview = true;
                                UpdateToolsVisibility();
                            }
                        }
                    }
                    break;
                    case SelectionCommandStateEventArgs.SelectionStateContext.eSelectionStateRemove:
                        {
                            // Removal mirrors the change branch: the preview body's position is
                            // found the same way. List<int>.Remove then removes that value's first
                            // occurrence, not the item at that position.
                            var previewBody = (selectionEventArgs.mLastSelection.PathedObject.Object as FreewayPreviewBody);
                            if (previewBody != null)
                            {
                                int previewBodyIndex = 0;
                                foreach (var body in mTempGraphicsBodies.Target)
                                {
                                    if (body == previewBody) break;
                                    previewBodyIndex++;
                                }

                                mSelectedCells.Remove(previewBodyIndex);
                            }
                            else
                            {
                                // As with an added tool, a removed tool makes the old cells and
                                // their chosen positions invalid.
                                mbCreatePreviewCells = true; // To make sure the preview bodies are computed
                                mSelectedCells.Clear();

                                mbSelfSelect = true;
                                ((base.GetCommandState(IDS_CELL_SEL_CMDSTATE) as SelectionCommandState).GetSelectionSet()).Clear();
                                mbSelfSelect = false;

                                // Only bodies and work planes are taken off the request. Other
                                // removed objects still reset the cells above, but they leave the
                                // request's tools unchanged.
                                if( (selectionEventArgs.mLastSelection.PathedObject.Object is FreewayBody) ||
                                    (selectionEventArgs.mLastSelection.PathedObject.Object is WorkPlane) )
                                {
                                    SculptRequest.RemoveTool(selectionEventArgs.mLastSelection.PathedObject);
                                    this.UpdateToolOpacity(selectionEventArgs.mLastSelection.PathedObject, false);
                                    UpdateBooleanOptionsControl();
                                    UpdateToolsVisibility();
                                }
                            }
                        }
                        break;
                }
            }

            OptionCommandStateEventArgs optionEventArgs = cmdEventArgs as OptionCommandStateEventArgs;

            if (optionEventArgs != null)
            {
                var thisOptionState = sender as OptionsCommandState;

                if (optionEventArgs.mContextArg == OptionCommandStateEventArgs.ContextArgs.eOptionModified)
                {
                    // The newly selected boolean option drives the cell picker's prompt, which
                    // chosen cells stay valid, and the cell colours.
                    mActiveOption = thisOptionState.SelectedOption;
                   
                    var cellCommandState = base.GetCommandState( IDS_CELL_SEL_CMDSTATE ) as SelectionCommandState;
                    if( cellCommandState != null )
                    {
                        // Cut, join and new component each get their own prompt; any other option
                        // leaves the prompt as it was.
                        if (mActiveOption == FeatureCommandsRes.IDS_BOOL_CUT)
                            cellCommandState.Prompt = Resources.IDS_SCULPT_CELLS_REMOVE_TOOLTIP;
                        else if (mActiveOption == FeatureCommandsRes.IDS_BOOL_JOIN)
                            cellCommandState.Prompt = Resources.IDS_SCULPT_CELLS_JOIN_TOOLTIP;
                        else if (mActiveOption == FeatureCommandsRes.IDS_BOOL_NEWBODY_NEWCOMPONENT)
                            cellCommandState.Prompt = Resources.IDS_SCULPT_CELLS_KEEP_TOOLTIP;
                    }

                    // Check the cell selection
                    int[] cellSelection = mSelectedCells.ToArray();
                    // The loop runs over a copy because entries are removed from mSelectedCells
                    // inside it. For example, with cells 1 and 4 chosen under new component,
                    // switching to join drops whichever of them lies inside the active component's
                    // picked solid.
                    foreach( int cellSelected in cellSelection)
                    {
                        var previewBody = GetPreviewBody( cellSelected);
                        PathedObject pObj = GetPreviewBodyPathedObject( previewBody);
                        if (IsSelectionPermitted(pObj, IDS_CELL_SEL_CMDSTATE) == false )
                        {
                            mSelectedCells.Remove(cellSelected);
                        }
                    }
                    // Recolouring shows the surviving choices and which cells now count as
                    // existing material under the new option.
                    ApplyMaterialToPreviewBodies();
                }
            }

            // Of the states this class creates, the hide-tools toggle is the generic option state,
            // and its modified option is passed on as the new hide/show choice.
            if (cmdEventArgs is GenericOptionCommandStateEventArgs genericOptionEventArgs)
            {
                if (genericOptionEventArgs.mContextArg == GenericOptionCommandStateEventArgs.ContextArgs.eOptionModified)
                {
                    OnHideShowToolsChanged(genericOptionEventArgs.mActiveOption);
                }
            }
        }

        /// <summary>
        /// Confirms a cell is a boolean of the active component
        /// </summary>
        /// <param name="cellIndex"></param>
        /// <returns></returns>
        private bool DoesCellBelongToActiveComponent(int cellIndex)
        {
            // Answers whether a cell lies inside the picked solid that belongs to the active
            // component. The active leaf component must have a solid body. The first picked solid
            // body whose occurrence path equals the active path then decides, and later matches
            // are not tested. Returns false when nothing matches.
            SelectionSet selSet = (GetCommandState(IDS_TOOL_SEL_CMDSTATE) as SelectionCommandState).GetSelectionSet();

            FreewayOccurrencePath currentPath = (Document as FreewayDocument).Sheet3D.Freeway3DCreationContext.ActiveOccurrencePath;
            FreewayComponent leaf = currentPath.LeafFreewayComponent;
            // With no solid in the active component, no cell is treated as existing material, so a
            // join permits every cell.
            if (leaf.SolidBody == null)
            {
                return false;
            }

            foreach (var pathedObject in selSet)
            {
                // Each picked object's occurrence path is rebuilt and compared with the active
                // one; tools in other occurrences are skipped.
                if (currentPath != new FreewayOccurrencePath(pathedObject))
                    continue;

                if (pathedObject.Object is FreewayBody &&
                    (pathedObject.Object as FreewayBody).IsSolid())
                {
                    return SculptRequest.IsCellInsideTool(pathedObject, cellIndex);
                }
            }

            return false;
        }

        /// <summary>
        /// Confirms a cell is inside a selected solid
        /// </summary>
        /// <param name="cellIndex"></param>
        /// <returns></returns>
        private bool DoesCellBelongToSelectedSolid(int cellIndex)
        {
            // Like DoesCellBelongToActiveComponent but without the occurrence check. The first
            // picked solid body in selection order decides, work planes and non-solid bodies are
            // skipped, and the result is false when no solid is picked.
            SelectionSet selSet = (GetCommandState(IDS_TOOL_SEL_CMDSTATE) as SelectionCommandState).GetSelectionSet();
            
            foreach (var pathedObject in selSet)
            {
                if (pathedObject.Object is FreewayBody &&
                    (pathedObject.Object as FreewayBody).IsSolid())
                {
                    return SculptRequest.IsCellInsideTool(pathedObject, cellIndex);
                }
            }
            return false;
        }

        /// <summary>
        /// Join permits only cells outside the active component's solid, cut permits cells inside a selected tool body,
        /// new component permits any cell
        /// </summary>
        /// <param name="cellIndex"></param>
        /// <returns></returns>
        private bool IsCellSelectionPermitted(int cellIndex)
        {
            // Example: with a solid tool and a second body picked and cell 3 inside only the
            // second body, cut permits cell 3 because any picked body counts. Join permits it
            // unless the active component's picked solid contains it.
            if (mActiveOption == FeatureCommandsRes.IDS_BOOL_NEWBODY_NEWCOMPONENT)
                return true;

            if (mActiveOption == FeatureCommandsRes.IDS_BOOL_JOIN)
            {
                return !DoesCellBelongToActiveComponent(cellIndex);
            }
            // Cut: the first picked body found to contain the cell permits it. Work planes never
            // count because they are not bodies, and with no containing body the cell is refused.
            SelectionSet selSet = (GetCommandState(IDS_TOOL_SEL_CMDSTATE) as SelectionCommandState).GetSelectionSet();
            foreach (var pathedObject in selSet)
            {
                if ((pathedObject.Object is FreewayBody) &&
                     SculptRequest.IsCellInsideTool(pathedObject, cellIndex))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Per-picker rules. Objects that are not bodies, such as work planes, are allowed. In the
        /// cell picker, only preview-type bodies pass and the active option's cell rule then
        /// decides. In the tool picker, only component bodies pass. Any other state identifier
        /// allows everything.
        /// </summary>
        private bool IsSelectionPermitted(PathedObject pObj, string stateIdentifier)
        {
            FreewayBody body = (pObj.Object as FreewayBody);
            if (body != null)
            {
                if (stateIdentifier == IDS_CELL_SEL_CMDSTATE)
                {
                    // Can only select preview bodies
                    if (body.BodyType != FreewayBodyType.ePreviewBodyType)
                        return false;

                    // Get the preview body index we selected
                    int previewBodyIndex = 0;
                    // The index is the body's position in enumeration order; a body that is not
                    // found ends with the collection count as its index.
                    foreach (var curbody in mTempGraphicsBodies.Target)
                    {
                        if (curbody == body) break;
                        previewBodyIndex++;
                    }

                    return IsCellSelectionPermitted(previewBodyIndex);
                }
                else if ( stateIdentifier == IDS_TOOL_SEL_CMDSTATE )
                {
                    if (body.BodyType != FreewayBodyType.eCompBodyType) // Can not cut with another preview body
                        return false;
                }
            }
            return true;
        }

        private void OnHideShowToolsChanged(string newOptions)
        {
            bool oldToolsState = mbShowingTools;
            // An active HIDE option means the tools are shown. Visibility is rewritten only when
            // the shown state actually flips.
            mbShowingTools = (newOptions == IDS_HIDE_TOOLS_HIDE);

            if( oldToolsState != mbShowingTools )
            {
                UpdateToolsVisibility();
            }
        }

        /// <summary>
        /// Returns the preview body at position id in enumeration order. Returns null when id is
        /// negative or past the end, or when that entry is not a preview body.
        /// </summary>
        FreewayPreviewBody GetPreviewBody(int id)
        {
            FreewayPreviewBody comp = null;
            int count = 0;
            foreach (var body in mTempGraphicsBodies.Target)
            {
                if (count == id)
                {
                    comp = body as FreewayPreviewBody;
                    break;
                }
                count++;
            }
            return comp;
        }

        /// <summary>
        /// Inverse of GetPreviewBody: returns the body's position, or -1 when it is absent.
        /// </summary>
        int GetPreviewBodyIndex(FreewayPreviewBody inbody)
        {
            int count = 0;
            foreach (var body in mTempGraphicsBodies.Target)
            {
                if (body == inbody)
                    return count;
                count++;
            }
            return -1;
        }

        /// <summary>
        /// Called by the grid when the mouse hovers a cell. The cell's preview body is added to the
        /// document highlight set and the view is redrawn; ids with no body are ignored.
        /// </summary>
        public void OnGridItemHilighted(int id)
        {
            var body = GetPreviewBody(id);
            if (body == null)
                return;

            PathedObject pObj = GetPreviewBodyPathedObject(body);

            // An already highlighted body is not added again and causes no redraw.
            if (Document.HighlightSet.Contains(pObj))
                return;

            Document.HighlightSet.Add(pObj);
            Document.Draw();
        }

        /// <summary>
        /// Builds the path to a preview body as the scene nests it. It starts from the active
        /// occurrence path, cut back to the first 3D sheet, then adds the interactor's graphics
        /// cache, the preview bodies' graphics cache and finally the body. The push order follows
        /// that nesting from sheet down to body.
        /// </summary>
        PathedObject GetPreviewBodyPathedObject(FreewayPreviewBody selBody)
        {
            var pObj = new PathedObject((Document as FreewayDocument).FreewayActiveOccurrencePath());
            pObj.PopToFirst(typeof(FreewaySheet3D), true);
            pObj.Push(base.GraphicsCache);
            pObj.Push(this.mTempGraphicsBodies.GraphicsCache);
            pObj.Push(selBody);
            return pObj;
        }

        /// <summary>
        /// Called by the grid on a cell click. A cell the active option does not permit is ignored.
        /// Otherwise the body is selected through the application's selection mode, so the cell is
        /// chosen by a normal selection rather than by editing mSelectedCells here.
        /// </summary>
        public void OnGridItemSelected(int id)
        {
            var body = GetPreviewBody(id);
            if (body == null)
                return;

            PathedObject pObj = GetPreviewBodyPathedObject( body);
            if (IsSelectionPermitted(pObj, IDS_CELL_SEL_CMDSTATE) == false)
                return;

            PathedObjectUtility pathedObjectUtil = new PathedObjectUtility(Application);
            // The path is converted to the form a model selection expects before it is selected.
            pObj = pathedObjectUtil.EnsurePathForModel(pObj);
            // Drawing stays suspended while the selection is made and is resumed afterwards.
            Document.DrawSuspend();

            Application.EventManager.SelectionEvents.SelectionMode.SelectObject( Document, new Selection( new DefaultSelectionContext(), pObj));

            Document.DrawResume(false);
        }

        /// <summary>
        /// Shows the picked tools (bodies and work planes) while mbShowingTools is set and hides
        /// them otherwise, through the visibility attribute of each tool's scene node. A tool that
        /// has no scene node is left as it is.
        /// </summary>
        private void UpdateToolsVisibility()
        {
            SelectionSet selSet = (GetCommandState(IDS_TOOL_SEL_CMDSTATE) as SelectionCommandState).GetSelectionSet();
            foreach (var pathedObject in selSet)
            {
                NodePath nodePath = null;
                // The tool's path is turned into a scene node; tools that give no node are
                // skipped.
                var node = GetNodeAndPathForPathedObject(pathedObject, out nodePath);
                if (node == null)
                    continue;

                VisibilityAttribute visibilityAttr = node.Attributes.VisibilityAttribute;
                // As for the opacity, the attribute is removed and added again so that the scene
                // takes the change.
                if (visibilityAttr != null)
                {
                    node.Attributes.Remove(visibilityAttr);
                }
                // A shown tool is left with no visibility attribute, and a hidden tool gets a new
                // one set to false.
                if (mbShowingTools == false)
                {
                    node.Attributes.Add(new VisibilityAttribute(false));
                }
            }
        }

        /// <summary>
        /// Makes a picked solid translucent when add is true, or restores it when add is false. It
        /// edits the opacity attribute of each child group whose user data is a faces object or a
        /// type named CoalescedMeshes. Non-solid bodies and work planes are ignored. On restore, an
        /// existing opacity attribute is removed and not replaced, and the body leaves
        /// mOpacityChangedBodies.
        /// </summary>
        private void UpdateToolOpacity( PathedObject pObj, bool add )
        {
            if (!(pObj.Object is FreewayBody))
                return;

            if ((pObj.Object as FreewayBody).IsSolid() == false)
                return;

            if (add == false && mOpacityChangedBodies.Contains(pObj))
            {
                mOpacityChangedBodies.Remove(pObj);
            }

            NodePath nodePath = null;
            // The body's scene node must be a group; any other node leaves opacity unchanged.
            Group groupSolid = (GetNodeAndPathForPathedObject(pObj, out nodePath) as Group);
            if (groupSolid != null)
            {
                Group groupFaces = null;
                foreach (var childSol in groupSolid.GetChildrenList())
                {
                    groupFaces = childSol as Group;
                    if (groupFaces != null && groupFaces.UserData != null)
                    {
                        if ((groupFaces.UserData is Faces) ||
                            (groupFaces.UserData.GetType().Name == "CoalescedMeshes"))
                        {
                            OpacityAttribute opacityAttr = childSol.Attributes.OpacityAttribute;
                            if (opacityAttr != null)
                            {
                                // Removing the attribute is the whole restore step. Only when
                                // adding is it put back with the translucent value.
                                childSol.Attributes.Remove(opacityAttr);

                                if (add == true)
                                {
                                    opacityAttr.Opacity = mSolidOpacity;

                                    childSol.Attributes.Add(opacityAttr);
                                    // The body is recorded once per face group changed, so OnEnd
                                    // may revisit it. A repeated restore finds no attribute and
                                    // changes nothing.
                                    mOpacityChangedBodies.Add(pObj);
                                }
                            }
                            else if( add == true)
                            {
                                // A face group without an opacity attribute gets a new one when
                                // adding; when restoring, it is left as it is.
                                opacityAttr = new OpacityAttribute(mSolidOpacity);
                                childSol.Attributes.Add(opacityAttr);
                                mOpacityChangedBodies.Add(pObj);
                            }
                        }
                    }
                }
            }
        }

        private Freeway.Components.FIRequests.FISculptRequest SculptRequest
        {
            get
            {
                // Created on first use for the active document's active component and then kept
                // for the interactor's life. Tools are added and removed on this one request as
                // the picker changes.
                if (mRequest == null)
                {
                    mRequest = new Freeway.Components.FIRequests.FISculptRequest(Application.ActiveDocument as FreewayDocument, (Application.ActiveDocument as FreewayDocument).ActiveComponent as FreewayComponent, true);
                }
                return mRequest;
            }
        }

        protected override void CreateCommandStates()
        {
            // Builds four states in this order: the tool picker, the cell picker, the boolean
            // option dropdown and the hide/show toggle.
            var toolSelCmdState = new SelectionCommandStateRbC(Application, this, IDS_TOOL_SEL_CMDSTATE, true);
            toolSelCmdState.UniqueIdentifier = IDS_TOOL_SEL_CMDSTATE;
            toolSelCmdState.ControlRibbonGroupName = Resources.IDS_SCULPT_CONTROL_TOOLS;
            toolSelCmdState.ControlText = Resources.IDS_SCULPT_CONTROL_TOOLS;
            // Tools may be flat or thick solids or work planes, several at once, and this picker
            // is active by default.
            toolSelCmdState.SetSelectionCmdStateFilter( SelectionCommandState.SelectionCmdStateFilter.FREEWAY_SOLIDS_FLAT | SelectionCommandState.SelectionCmdStateFilter.FREEWAY_SOLIDS_THICK | SelectionCommandState.SelectionCmdStateFilter.FREEWAY_WORKPLANES);
            // Body types are filtered in IsSelectionPermitted, which rejects preview bodies in
            // this picker.
            toolSelCmdState.SetSelectionCmdStateBodyTypeFilter( SelectionCommandState.SelectionCmdStateBodyTypeFilter.ANY_BODYTYPE ); // We filter the CompBodyTypes ourselves
            toolSelCmdState.MultiSelection = true;
            toolSelCmdState.ValidForAutoSelect = false;
            toolSelCmdState.Prompt = Resources.IDS_SCULPT_TOOLS_TOOLTIP;
            toolSelCmdState.DefaultActive = true;
            AddCommandState(toolSelCmdState);

            var cellSelCmdState = new SelectionCommandStateRbC(Application, this, IDS_CELL_SEL_CMDSTATE, true);
            cellSelCmdState.UniqueIdentifier = IDS_CELL_SEL_CMDSTATE;
            cellSelCmdState.ControlRibbonGroupName = Resources.IDS_SCULPT_CONTROL_CELLS;
            cellSelCmdState.ControlText = Resources.IDS_SCULPT_CONTROL_CELLS;
            // The cell picker takes several preview bodies picked through the glyph selection
            // filter.
            cellSelCmdState.SetSelectionCmdStateFilter(SelectionCommandState.SelectionCmdStateFilter.FREEWAY_GLYPH_SELECTION);  // Only FreewayGlyph preview bodies can be selected
            cellSelCmdState.SetSelectionCmdStateBodyTypeFilter(SelectionCommandState.SelectionCmdStateBodyTypeFilter.ePreviewBodyType);
            cellSelCmdState.MultiSelection = true;
            cellSelCmdState.ValidForAutoSelect = false;
            // The join prompt matches the initial option, and CommandStateEventSink swaps it when
            // the option changes.
            cellSelCmdState.Prompt = Resources.IDS_SCULPT_CELLS_JOIN_TOOLTIP;
            AddCommandState(cellSelCmdState);

            GlyphableOptionCommandState booleanOptionCmdState = new GlyphableOptionCommandState(Application, this);
            booleanOptionCmdState.UniqueIdentifier = IDS_BOOLEAN_CMDSTATE;
            booleanOptionCmdState.ControlRibbonGroupName = Resources.IDS_SCULPT_CONTROL_BOOLEAN_OPTION;
            booleanOptionCmdState.GlyphPositionEnum = GlyphPositionEnum.kGlyphLocationTopRight;
            booleanOptionCmdState.GlyphPositionType = Glyph.GlyphPositionTypeEnum.eGlyphSunkenBottomRight;
            booleanOptionCmdState.IsGlyphNeeded = true;
            // The three options are join, cut and new component, shown as a dropdown glyph at the
            // top right.
            booleanOptionCmdState.AddCommandStateOption(Statics.GlyphMenuStruct(FeatureCommandsRes.IDS_BOOL_JOIN, GlyphPositionEnum.kGlyphLocationTopRight));
            booleanOptionCmdState.AddCommandStateOption(Statics.GlyphMenuStruct(FeatureCommandsRes.IDS_BOOL_CUT, GlyphPositionEnum.kGlyphLocationTopRight));
            booleanOptionCmdState.AddCommandStateOption(Statics.GlyphMenuStruct(FeatureCommandsRes.IDS_BOOL_NEWBODY_NEWCOMPONENT, GlyphPositionEnum.kGlyphLocationTopRight));

            booleanOptionCmdState.SetUIType(UIRepEnum.eDropDownGlyphUI);

            booleanOptionCmdState.SelectedOption = Resources.IDS_SCULPT_HIDE_TOOLS; // Make the default value for comparing what is selected
            booleanOptionCmdState.SelectionDependent = false;
            booleanOptionCmdState.HideAtStart = false;

            // The option actually used first, join, is selected in OnPostCommandStatesActivation
            // once the states are active.
            AddCommandState(booleanOptionCmdState);


            var hideToolsCmdState = new GenericOptionCommandState<RibbonCircularToggleBehavior, OptionNoGlyphBehavior, OptionNoModifierBehavior>(Application, this);
            hideToolsCmdState.UniqueIdentifier = IDS_HIDE_TOOLS_CMDSTATE;
            hideToolsCmdState.ControlRibbonGroupName = Resources.IDS_SCULPT_TOOLS_VISIBLITY;
            hideToolsCmdState.SelectionDependent = false;
            hideToolsCmdState.RemoveRibbonRepresentationWhenDeactivated = true;
            // Each toggle option is paired with its own icon and label; HIDE is the one selected
            // at activation.
            hideToolsCmdState.AddOption(IDS_HIDE_TOOLS_HIDE, System.Drawing.Icon.FromHandle( FreewayResource.EyeHL.GetHicon()), Resources.IDS_SCULPT_HIDE_TOOLS, null);
            hideToolsCmdState.AddOption(IDS_HIDE_TOOLS_SHOW, System.Drawing.Icon.FromHandle(FreewayResource.EyeOff.GetHicon()), Resources.IDS_SCULPT_SHOW_TOOLS, null);

            AddCommandState(hideToolsCmdState);
        }

        /// <summary>
        /// Called just after the interactor is activated and its command states are added and activated
        /// </summary>
        protected override void OnPostCommandStatesActivation()
        {
            // Set the prompt
            var cellsCommandState = (GetCommandState( IDS_CELL_SEL_CMDSTATE ) as SelectionCommandStateRbC);
            // Sets the starting state after activation: the cell picker is disabled until
            // CreateGraphicalRepresentation finds cells, join is selected, tools are shown with
            // the toggle on HIDE, and both glyphs are placed.
            if( cellsCommandState != null )
            {
                cellsCommandState.Prompt = Resources.IDS_SCULPT_CELLS_JOIN_TOOLTIP;
                cellsCommandState.Enable = false;
            }

            var booleanState = (GetCommandState(IDS_BOOLEAN_CMDSTATE) as GlyphableOptionCommandState);
            if( booleanState != null )
            {
                booleanState.SelectedOption = FeatureCommandsRes.IDS_BOOL_JOIN;
            }

            mbShowingTools = true;
            var hideToolsCommandState = (GetCommandState(IDS_HIDE_TOOLS_CMDSTATE) as GenericOptionCommandState<RibbonCircularToggleBehavior, OptionNoGlyphBehavior, OptionNoModifierBehavior>);
            if (hideToolsCommandState != null)
            {
                hideToolsCommandState.ActiveOption = IDS_HIDE_TOOLS_HIDE;
            }

            UpdateGlyphPosition();

            base.OnPostCommandStatesActivation();
        }

        /// <summary>
        /// Places the boolean option glyph and the cell grid glyph at one point, 350 pixels left of
        /// the window's right edge and 200 above its bottom. For example, a 1600 by 900 window
        /// gives (1250, 700).
        /// </summary>
        private void UpdateGlyphPosition()
        {
            var docSize = Application.ActiveDocument.DefaultWindow.Size;
            Point glyphPoint = new Point(docSize.Width - 350, Application.ActiveDocument.DefaultWindow.Size.Height - 200);

            GlyphableOptionCommandState booleanState = (GetCommandState(IDS_BOOLEAN_CMDSTATE) as GlyphableOptionCommandState);
            if ( booleanState != null )
            {
                booleanState.SetGlyph2DPosition = glyphPoint;
            }

            this.mPreviewCellsGlyph.GlyphBaseScreenPosition = glyphPoint;
        }

        /// <summary>
        /// Validates inputs for the request.
        /// </summary>
        /// <param name="preview">Whether confirmation is for preview or execution of request</param>
        /// <returns> False if invalid, else True</returns>
        protected override bool ValidateInputsForRequest(bool preview)
        {
            // Both preview and execution need at least one chosen cell; the tool list is not
            // checked here.
            return mSelectedCells.Count > 0;
        }

        /// <summary>
        /// Fills the first num entries with green shades. Green starts at 50, rises by 10 and wraps
        /// to 55 once it would pass 254. Example: entries 0 to 20 get 50 to 250, entry 21 gets 55
        /// and entry 22 gets 65. The three-argument FromArgb leaves red and blue at zero with full
        /// alpha. The array must hold at least num entries.
        /// </summary>
        void GetColors(int num, Color[] colors)
        {
            int delta = 10; int ccolor = 50;
            for (int i = 0; i < num; i++)
            {
                colors[i] = Color.FromArgb(0, ccolor, 0);
                ccolor += delta;
                if (ccolor > 254)
                {
                    ccolor = 55;
                }
            }
        }

        /// <summary>
        /// Returns the document's material for the asset name used below. If it is missing, one is
        /// built from the system asset library and UseSimilar's result is returned in its place.
        /// This material marks the cells that count as existing material.
        /// </summary>
        ProteinMaterial GetExistingCellMaterial()
        {
            var mp = ProteinMaterialUtility.MaterialLibraryUtil.GetSystemAssetLibraryIdentifier();

            ProteinMaterial mat = Document.ProteinMaterials.FindByAssetDefinitionName("Glass-010");
            if (mat == null)
            {
                mat = new ProteinMaterial(Document.ProteinMaterials, "Glass-010", mp);
                mat = Document.ProteinMaterials.UseSimilar(mat);
            }
            return mat;
        }

        /// <summary>
        /// Recolours every preview cell for the active option. Under join, cells inside the active
        /// component's picked solid get the shared existing material. Under cut, unchosen cells
        /// inside the first picked solid get it. Every other cell gets a new material. Example
        /// under join with three cells, cell 1 chosen and none inside the solid: green 50 at 0.4,
        /// cornflower blue at 0.6, green 70 at 0.4.
        /// </summary>
        private void ApplyMaterialToPreviewBodies()
        {
            if (mTempGraphicsBodies == null || mTempGraphicsBodies.Target.Count == 0)
                return;

            Color[] colors = new Color[mTempGraphicsBodies.Target.Count];
            GetColors(mTempGraphicsBodies.Target.Count, colors);

            // Chosen cells are orange-red under cut and cornflower blue under join or new
            // component.
            Color colSelected = Color.OrangeRed;
            if (mActiveOption == FeatureCommandsRes.IDS_BOOL_JOIN || mActiveOption == FeatureCommandsRes.IDS_BOOL_NEWBODY_NEWCOMPONENT)
                colSelected = Color.CornflowerBlue;

            int i = 0;
            foreach (FreewayBody body in mTempGraphicsBodies.Target)
            {
                // Both materials are cleared first, so a cell that was existing material before
                // does not keep that material.
                body.ProteinMaterial = null;
                body.Material = null;
                bool existingMat = false;

                // The position found here and the loop counter i refer to the same cell, since
                // both count in enumeration order.
                int cellCount = GetPreviewBodyIndex(body as FreewayPreviewBody);
                if (mActiveOption == FeatureCommandsRes.IDS_BOOL_JOIN)
                {
                    if (DoesCellBelongToActiveComponent(cellCount))
                    {
                        body.ProteinMaterial = GetExistingCellMaterial();
                        existingMat = true;
                    }
                }
                else if (mActiveOption == FeatureCommandsRes.IDS_BOOL_CUT)
                {
                    if (!mSelectedCells.Contains(i) && DoesCellBelongToSelectedSolid(cellCount))
                    {
                        body.ProteinMaterial = GetExistingCellMaterial();
                        existingMat = true;
                    }
                }

                if (!existingMat)
                {
                    var material = new Material(Application.ActiveDocument.Materials);
                    // Chosen cells take the option colour at opacity 0.6, and the others take
                    // their green shade at 0.4.
                    material.DiffuseColor = mSelectedCells.Contains(i) ? colSelected : colors[i];
                    material.AmbientColor = mSelectedCells.Contains(i) ? colSelected : colors[i];
                    material.Opacity = mSelectedCells.Contains(i) ? 0.6 : 0.4;
                    material.EmissiveColor = Color.Black;
                    material.Glossiness = 50;
                    material.SpecularColor = Color.White;
                    body.Material = material;
                }

                i++;
            }
        }

        /// <summary>
        /// Executes the request. Nothing is done for preview.
        /// </summary>
        /// <param name="preview">True for Preview, False for normal processing.</param>
        /// <param name="status">The Freeway Status after processing is complete. </param>
        protected override void ExecuteRequest(bool preview, ref FreewayStatus status)
        {
            if (preview)
                return;

            // Always reset the request and set the components
            SculptRequest.ResetSMI();

            // The target path starts at the active occurrence; for a new component it is extended
            // below.
            FreewayDocument doc = Application.ActiveDocument as FreewayDocument;
            PathedObject pathedObject = doc.Sheet3D.Freeway3DCreationContext.ActiveOccurrencePath;
            FreewayOccurrencePath opath = new FreewayOccurrencePath(pathedObject);

            FreewayComponent comp = (Application.ActiveDocument.ActiveSheet as FreewaySheet3D).Freeway3DCreationContext.ActiveComponent;
            if (mActiveOption == FeatureCommandsRes.IDS_BOOL_JOIN)
            {
                // A join into a component with no solid yet first creates an empty body, whose tag
                // is handed to the request to join into.
                if (opath.LeafFreewayComponent.SolidBody == null)
                {
                    FIEmptyBodyRequest request = new FIEmptyBodyRequest(doc, comp, false);
                    request.SetCreateFromEmpty(true);
                    request.CreateSurface(false);
                    doc.ProcessChangeRequest(request, ref status);
                    FIComponentTag.TagIdType id = request.GetEmptyBody();
                    SculptRequest.SetEmptyBody(id);
                }

                SculptRequest.SetBooleanOption(FISculptBooleanOption.JOIN);
            }
            else if (mActiveOption == FeatureCommandsRes.IDS_BOOL_CUT)
            {
                SculptRequest.SetBooleanOption(FISculptBooleanOption.CUT);
            }
            else if (mActiveOption == FeatureCommandsRes.IDS_BOOL_NEWBODY_NEWCOMPONENT)
            {
                // New component: a component is made under the active occurrence and its instance
                // is pushed so the target path points into it. An empty body made there then
                // receives the cells.
                FIComponentRequests.NewComponentRequest ncr = new FIComponentRequests.NewComponentRequest(doc, pathedObject);
                doc.ProcessChangeRequest(ncr, ref status);

                FreewayComponent ncomp = ncr.CreatedComponentInstance.Child as FreewayComponent;
                opath.Push(ncr.CreatedComponentInstance);

                FIEmptyBodyRequest request = new FIEmptyBodyRequest(doc, ncomp, false);
                request.SetCreateFromEmpty(true);
                request.CreateSurface(false);
                doc.ProcessChangeRequest(request, ref status);
                FIComponentTag.TagIdType id = request.GetEmptyBody();

                SculptRequest.SetBooleanOption(FISculptBooleanOption.NEWCOMP);
                SculptRequest.SetEmptyBody(id);
            }

            // Always false at this point, because a preview returns at the top.
            SculptRequest.Preview = preview;
            SculptRequest.SetTargetComponentPath(opath);
            // The chosen positions refer to the preview body collection built by this same
            // request.
            SculptRequest.SetCellsSelected(mSelectedCells);
            doc.ProcessChangeRequest(SculptRequest, ref status);

            doc.Draw();
        }

        protected override void OnEscKeyDown()
        {
            // A first Esc closes only the cell grid; with the grid closed, Esc goes to the base
            // handling.
            if (mPreviewCells.IsShowing())
            {
                mPreviewCells.Hide();
                Document.Draw();
                return;
            }

            base.OnEscKeyDown();
        }

        public override void OnBegin()
        {
            // The glyph is bound to this document's window and hidden before base activation. Each
            // handler attached below is detached in OnEnd.
            mPreviewCellsGlyph.Document = Document;
            mPreviewCellsGlyph.Window = Document.DefaultWindow;
            mPreviewCellsGlyph.Hide();

            base.OnBegin();
            Application.EventManager.SelectionEvents.OnSelectionEventQuerySelectionAdorner+=SelectionEvents_OnSelectionEventQuerySelectionAdorner;
            mPreviewCellsGlyph.OnGlyphSelectionEvent += mPreviewCellsGlyph_OnGlyphSelectionEvent;
            // The camera events are looked up by key in the event manager.
            var cameraEvents = Application.EventManager["Catalyst-Events-Camera"] as CameraEvents;
            cameraEvents.OnCameraEventOperationEnd += new CameraEventContextHandler(cameraEvents_OnCameraEventOperationEnd);

            SelectExtScene.SelectOtherPlugIn.SelectOtherMgr.SelOtherGlyph.OnAddSelectOtherMenuItems += SelOtherGlyph_OnAddSelectOtherMenuItems;
            SelectExtScene.SelectOtherPlugIn.SelectOtherMgr.SelOtherGlyph.OnQuerySelectOtherSelectionPermitted += SelOtherGlyph_OnQuerySelectOtherSelectionPermitted;
            SelectExtScene.SelectOtherPlugIn.SelectOtherMgr.SelOtherGlyph.OnQuerySelectOtherShowGlyphForUserItems += SelOtherGlyph_OnQuerySelectOtherShowGlyphForUserItems;
        }

        /// <summary>
        /// While the cell picker is active, the select-other glyph is shown only when more than one
        /// permitted cell lies under the cursor. In tool picking it is always shown.
        /// </summary>
        private void SelOtherGlyph_OnQuerySelectOtherShowGlyphForUserItems(ref Boolean bShow)
        {
            var cellsCommandState = (GetCommandState(IDS_CELL_SEL_CMDSTATE) as SelectionCommandState);
            if( cellsCommandState.Active == true )
            {
                bShow = (mTempGraphicsBodies != null && 
                         mTempGraphicsBodies.Target.Count > 0 && 
                         GetHitPreviewBodies().Count > 1 );
            }
            else
                bShow = true;
        }

        /// <summary>
        /// In cell picking, select-other selection is allowed only when preview cells exist;
        /// otherwise it is always allowed.
        /// </summary>
        private void SelOtherGlyph_OnQuerySelectOtherSelectionPermitted(ModelSelection seed, ref Boolean bSelectionPermitted)
        {
            var cellsCommandState = (GetCommandState(IDS_CELL_SEL_CMDSTATE) as SelectionCommandState);
            if (cellsCommandState.Active == true)
            {
                bSelectionPermitted = (mTempGraphicsBodies != null && mTempGraphicsBodies.Target.Count > 0);
            }
            else
                bSelectionPermitted = true;
        }

        /// <summary>
        /// Adds one flyout to the select-other menu. In cell picking it lists the permitted cells
        /// under the cursor. Otherwise it lists the bodies and work planes hit by a pick ray at the
        /// cursor, each keyed by display name.
        /// </summary>
        private void SelOtherGlyph_OnAddSelectOtherMenuItems(ModelSelection seed, List<UserFlyoutStruct> menuitems)
        {
            var cellsCommandState = (GetCommandState(IDS_CELL_SEL_CMDSTATE) as SelectionCommandState);
            if (cellsCommandState.Active == true)
            {
                if( mTempGraphicsBodies != null && mTempGraphicsBodies.Target.Count > 0)
                {
                    var hits = GetHitPreviewBodies();

                    UserFlyoutStruct userFlyoutStruct = new UserFlyoutStruct();
                    userFlyoutStruct.SelMode = SelectOtherSculptMode.Instance;
    
                    // Set up the IDentifier for the root menu item
                    userFlyoutStruct.mUniqueIdentifier = "SculptCellSelection";
    
                    // Set up the Root menu item
                    userFlyoutStruct.mLabel = Resources.IDS_SCULPT_CONTROL_CELLS;
                    userFlyoutStruct.mLabelIcon = FreewayResource.smart_r_pattern;
    
                    userFlyoutStruct.mStripMenuItems = new Dictionary<string, Bitmap>();
                    userFlyoutStruct.mStripMenuPathedObjects = new Dictionary<string, PathedObject>();
                    
                    // Numbers start at 1 and advance for every body, hit or not, so each entry
                    // carries the same number as the body's grid cell; the fifth preview body is
                    // entry 5.
                    int bodyIndex = 1;
                    foreach( var body in mTempGraphicsBodies.Target)
                    {
                        if( hits.Contains(body as FreewayPreviewBody))
                        {
                            var entryName = Resources.IDS_GLYPH_CELL_TEXT + " " + bodyIndex.ToString();
                            userFlyoutStruct.mStripMenuItems.Add(entryName, FreewayResource.IconWorkPoint16);

                            PathedObject pObj = GetPreviewBodyPathedObject( body as FreewayPreviewBody);
                            PathedObjectUtility pathedObjectUtil = new PathedObjectUtility(Application);
                            pObj = pathedObjectUtil.EnsurePathForModel(pObj);

                            userFlyoutStruct.mStripMenuPathedObjects.Add(entryName, pObj);
                        }
                        bodyIndex++;
                    }
                    menuitems.Add(userFlyoutStruct);
                }
            }
            else
            {
                UserFlyoutStruct userFlyoutStruct1 = new UserFlyoutStruct();
                userFlyoutStruct1.SelMode = SelectOtherSculptMode.Instance;
    
                // Set up the IDentifier for the root menu item
                userFlyoutStruct1.mUniqueIdentifier = "SculptToolSelection";
    
                // Set up the Root menu item
                userFlyoutStruct1.mLabel = Resources.IDS_SCULPT_CONTROL_TOOLS;
                userFlyoutStruct1.mLabelIcon = FreewayResource.Body;

                userFlyoutStruct1.mStripMenuItems = new Dictionary<string, Bitmap>();
                userFlyoutStruct1.mStripMenuPathedObjects = new Dictionary<string, PathedObject>();

                // Add submenu items 
                ModelDocument doc = this.Document as ModelDocument;
                View view = doc.ActiveModelSheet.Scene.View;
                // The pick ray is cast at the select-other cursor position with 6.0 as its
                // aperture argument.
                Ray3d pickRay = view.GetPickRay(SelectOtherMgr.CurPos.X, SelectOtherMgr.CurPos.Y, 6.0);

                PickList pickList = (Application.ActiveDocument as ModelDocument).ActiveModelSheet.Scene.Pick(pickRay);
                foreach (PickItem pickItem in pickList)
                {
                    PathedObject fullPathObject = new PathedObject(pickItem.PathedObjectFull);
                    // Each hit path is cut back to its body, or failing that to a work plane;
                    // items with neither are skipped.
                    fullPathObject.PopToFirst(typeof(FreewayBody), true);
                    if (fullPathObject.Length == 0 ||
                        !(fullPathObject.Object is FreewayBody))
                    {
                        fullPathObject = new PathedObject(pickItem.PathedObjectFull);
                        fullPathObject.PopToFirst(typeof(FreewayWorkPlane), true);
                        if (fullPathObject.Length == 0 ||
                            !(fullPathObject.Object is FreewayWorkPlane))
                            continue;
                        // Display names are dictionary keys, so a name already listed is skipped,
                        // since Dictionary.Add throws on a duplicate key.
                        if (userFlyoutStruct1.mStripMenuItems.ContainsKey((fullPathObject.Object as FreewayWorkPlane).FreewayDisplayName))
                            continue;
                        userFlyoutStruct1.mStripMenuItems.Add((fullPathObject.Object as FreewayWorkPlane).FreewayDisplayName, FreewayResource.IconWorkPlane16);

                        PathedObjectUtility pathedObjectUtil = new PathedObjectUtility(Application);
                        fullPathObject = pathedObjectUtil.EnsurePathForModel(fullPathObject);
                        userFlyoutStruct1.mStripMenuPathedObjects.Add((fullPathObject.Object as FreewayWorkPlane).FreewayDisplayName, fullPathObject);
                        continue;
                    }
                    // Preview cells are never offered here as tools.
                    if ((fullPathObject.Object is FreewayPreviewBody) ||
                        userFlyoutStruct1.mStripMenuItems.ContainsKey((fullPathObject.Object as FreewayBody).FreewayDisplayName))
                        continue;
                    userFlyoutStruct1.mStripMenuItems.Add((fullPathObject.Object as FreewayBody).FreewayDisplayName, FreewayResource.IconWorkPoint16);

                    PathedObjectUtility pathedObjectUtil1 = new PathedObjectUtility(Application);
                    fullPathObject = pathedObjectUtil1.EnsurePathForModel(fullPathObject);
                    userFlyoutStruct1.mStripMenuPathedObjects.Add((fullPathObject.Object as FreewayBody).FreewayDisplayName, fullPathObject);
                }
                menuitems.Add(userFlyoutStruct1);
            }
        }

        /// <summary>
        /// Returns, in collection order, the preview bodies whose inner solid the cursor ray hits
        /// and that the cell rules permit.
        /// </summary>
        List<FreewayPreviewBody> GetHitPreviewBodies()
        {
            List<FreewayPreviewBody> hits = new List<FreewayPreviewBody>();
            ModelDocument doc = Document as ModelDocument;

            double pickAperture = doc.ActiveModelSheet.Scene.View.GetPixelSize( Matrix3d.Identity.getTranslation());
            // The ray radius is ten times the view's pixel size at the origin.
            double radius = pickAperture * 10;
            Ray3d pickRay = doc.DefaultModelWindow.GetRayFromDevice(new Point2d(SelectExtScene.SelectOtherPlugIn.SelectOtherMgr.CurPos), radius);
            int previewBodyIndex = 0;
            Point3d hit = new Point3d();
            foreach (var body in mTempGraphicsBodies.Target)
            {
                // The hit test uses a tolerance of 1e-06.
                if (FIBodyUtil.HitBody(SculptRequest.GetInnerSolid(body as FreewayPreviewBody), pickRay, ref hit, 1e-06) == true &&
                    IsSelectionPermitted(GetPreviewBodyPathedObject(body as FreewayPreviewBody), IDS_CELL_SEL_CMDSTATE) == true)
                {
                    hits.Add(body as FreewayPreviewBody);
                }
                previewBodyIndex++;
            }

            return hits;
        }

        /// <summary>
        /// After a camera operation ends, the glyph is shown again if it is active, and the grid is
        /// repositioned against the glyph's bounds.
        /// </summary>
        void cameraEvents_OnCameraEventOperationEnd(CameraEventContext context)
        {
            if (mPreviewCellsGlyph.Active == true)
            {
                mPreviewCellsGlyph.Show();
            }
            RefreshGrid();
        }

        private void mPreviewCellsGlyph_OnGlyphSelectionEvent(FreewayGlyphEventContext context)
        {
            var cellsCommandState = (GetCommandState(IDS_CELL_SEL_CMDSTATE) as SelectionCommandState);
            // The glyph does nothing unless the cell picker is active and the preview collection
            // exists.
            if (!cellsCommandState.Active || mTempGraphicsBodies == null)
                return;

            // Clicking toggles the grid. The grid is also added to or removed from the window's
            // heads-up display list as it opens or closes.
            if (mPreviewCells.IsShowing())
            {
                mPreviewCells.Hide();
                this.Document.DefaultWindow.HeadsUpDisplays.Remove(this.mPreviewCells);
            }
            else
            {
                RefreshGrid();
                mPreviewCells.Show();
                this.Document.DefaultWindow.HeadsUpDisplays.Add(this.mPreviewCells);
            }
        }

        /// <summary>
        /// Places the grid 5 pixels right of the glyph, aligned with its top, then resets the cell
        /// count, which rebuilds the cells. Position must be set before NumCells, because NumCells
        /// computes the bounds from it. Example: glyph bounds at (1250, 700) with width 32 put the
        /// grid at (1287, 700).
        /// </summary>
        void RefreshGrid()
        {
            if (mTempGraphicsBodies == null)
                return;
            mPreviewCells.Position = new Point(mPreviewCellsGlyph.Bounds.Location.X + mPreviewCellsGlyph.Bounds.Width + 5, mPreviewCellsGlyph.Bounds.Location.Y);

            mPreviewCells.Document = Document;
            mPreviewCells.Window = Document.DefaultWindow;
            mPreviewCells.NumCells = mTempGraphicsBodies.Target.Count;
            // Rebuilt cells have no status, so the chosen ones are marked again.
            UpdateGridCellsStatus();
        }

        /// <summary>
        /// Marks each chosen cell as SelectedForCut under cut, or SelectedForJoin under join and
        /// new component, then invalidates the grid so its cached display list is rebuilt.
        /// </summary>
        void UpdateGridCellsStatus()
        {
            // Update cells status in grid
            mPreviewCells.ClearCellsStatus();
            foreach (int cellSel in mSelectedCells)
            {
                mPreviewCells.SetCellsStatus(cellSel, (mActiveOption == FeatureCommandsRes.IDS_BOOL_CUT) ? Cell.State.SelectedForCut : Cell.State.SelectedForJoin);
            }

            mPreviewCells.Invalidate();
        }

        public override void OnEnd( Catalyst.Components.Framework.Objects.Interactor.ReasonsForEnding reason )
        {
            // The cleanup runs before base.OnEnd: the grid is closed and removed, tools are shown,
            // and every translucent body is restored.
            mPreviewCellsGlyph.Active = false;
            mPreviewCells.Hide();
            (this.Document.DefaultWindow as ModelWindow).HeadsUpDisplays.Remove(this.mPreviewCells);

            mbShowingTools = true;
            UpdateToolsVisibility();

            // A copy is iterated because UpdateToolOpacity removes bodies from
            // mOpacityChangedBodies, and a foreach over the list itself would throw.
            var bodies = mOpacityChangedBodies.ToArray();
            foreach( var pObj in bodies )
            {
                UpdateToolOpacity(pObj, false);
            }

            base.OnEnd( reason );
            Application.EventManager.SelectionEvents.OnSelectionEventQuerySelectionAdorner -= SelectionEvents_OnSelectionEventQuerySelectionAdorner;
            mPreviewCellsGlyph.OnGlyphSelectionEvent -= mPreviewCellsGlyph_OnGlyphSelectionEvent;

            var cameraEvents = Application.EventManager["Catalyst-Events-Camera"] as CameraEvents;
            // Removing a new delegate for the same method detaches the one added in OnBegin.
            if( cameraEvents != null )
                cameraEvents.OnCameraEventOperationEnd -= new CameraEventContextHandler(cameraEvents_OnCameraEventOperationEnd);

            SelectExtScene.SelectOtherPlugIn.SelectOtherMgr.SelOtherGlyph.OnAddSelectOtherMenuItems -= SelOtherGlyph_OnAddSelectOtherMenuItems;
            SelectExtScene.SelectOtherPlugIn.SelectOtherMgr.SelOtherGlyph.OnQuerySelectOtherSelectionPermitted -= SelOtherGlyph_OnQuerySelectOtherSelectionPermitted;
            SelectExtScene.SelectOtherPlugIn.SelectOtherMgr.SelOtherGlyph.OnQuerySelectOtherShowGlyphForUserItems -= SelOtherGlyph_OnQuerySelectOtherShowGlyphForUserItems;
        }

        /// <summary>
        /// Preview cells get no selection adorner, leaving their material colour to show the
        /// choice. Other selections get a material highlight adorner.
        /// </summary>
        private void SelectionEvents_OnSelectionEventQuerySelectionAdorner(SelectionEventQueryAdornerContext context)
        {
            if (context.AdornedObject.Object is FreewayPreviewBody)
            {
                context.Adorner = null;
            }
            else
            {
                System.UInt32 ObjectId = (Application.ActiveDocument as FreewayDocument).ActiveModelSheet.Scene.UniqueInstantiableObjectId;
                // 074's material highlight takes the path and a style only (it keeps its own group).
                context.Adorner = new Autodesk.Catalyst.Components.MaterialSelector.Main.MaterialsHighlightAdorner(context.AdornedObject, HighlightAdornerStyles.Selection);
            }
        }
        /// <summary>
        /// Maps a model path to its scene node. The path is converted for the scene, and every
        /// element is pushed onto a node path created from the first element's storage provider.
        /// The last node is returned. When the conversion yields null, both the node and the node
        /// path are null.
        /// </summary>
        private Catalyst.Components.Display.Scene.Node GetNodeAndPathForPathedObject(PathedObject pathedObject, out NodePath nodePath)
        {
            var node = (Catalyst.Components.Display.Scene.Node) null;
            nodePath = (NodePath) null;
            PathedObject po1 = PathedObjectUtility.EnsurePathForScene(pathedObject);
            if (null != po1)
            {
                object[] array = po1.ToArray();
                foreach (object obj in array)
                {
                    Catalyst.Components.Display.Scene.Node node1 = obj as Catalyst.Components.Display.Scene.Node;
                    if (null == nodePath)
                        nodePath = new Catalyst.Components.Display.Scene.NodePath(node1._StorageProvider);
                    nodePath.PushLast(node1);
                }
                node = nodePath.Last;
            }
            return node;
        }

        #region IContextPageDisplayer
        /// <summary>
        /// Plug-in and page names used for the context page this interactor shows.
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
                return Resources.IDS_SCULPT;
            }
        }
        # endregion

        /// <summary>
        /// Builds the preview graphics. It creates the preview collection on the active component's
        /// bodies once. It rebuilds the cells when the tool set changed, and otherwise only
        /// refreshes the grid marks. It then recolours the cells and enables the cell picker only
        /// when cells exist.
        /// </summary>
        public void CreateGraphicalRepresentation(Group topNode, ref FreewayStatus status)
        {
            FreewayComponent comp = (Application.ActiveDocument.ActiveSheet as FreewaySheet3D).Freeway3DCreationContext.ActiveComponent;
            if (mTempGraphicsBodies == null)
            {
                mTempGraphicsBodies = new Freeway.PlugIns.Objects.FreewayPreviewBodies(comp.Bodies);
            }

            if (mbCreatePreviewCells)
            {
                // ClearPreviewBodies is called repeatedly until the collection is empty.
                while (mTempGraphicsBodies.Target.Count > 0)
                {
                    this.ClearPreviewBodies();
                }
                SculptRequest.ResetSMI();
                // The request fills the collection with new cells, and the grid is then resized to
                // the new count.
                SculptRequest.CreatePreviewCells( mTempGraphicsBodies);
                mbCreatePreviewCells = false;

                this.RefreshGrid();
            }
            else
            {
                UpdateGridCellsStatus();
            }

            ApplyMaterialToPreviewBodies();
            
            SelectionCommandStateRbC cellsSelState = (GetCommandState(IDS_CELL_SEL_CMDSTATE) as SelectionCommandStateRbC);
            cellsSelState.Enable = (mTempGraphicsBodies.Target.Count > 0);
        }

        private void UpdateBooleanOptionsControl()
        {
            // Cut is enabled only when some picked tool is a solid body; work planes or non-solid
            // bodies alone leave it disabled.
            OptionsCommandState booleanState = (GetCommandState(IDS_BOOLEAN_CMDSTATE) as OptionsCommandState);
            if( booleanState != null )
            {
                var toolSelState = (GetCommandState(IDS_TOOL_SEL_CMDSTATE) as SelectionCommandState);
                bool enableCutOption = false;
                foreach (var pathedObject in toolSelState.GetSelectionSet())
                {
                    if (pathedObject.Object is FreewayBody &&
                        (pathedObject.Object as FreewayBody).IsSolid())
                    {
                        enableCutOption = true;
                        break;
                    }
                }
                booleanState.EnableOption(FeatureCommandsRes.IDS_BOOL_CUT, enableCutOption);
                this.UpdateGlyphPosition(); // We need to refresh, becuase the enable change changes the model width
            }
        }
    }
}
