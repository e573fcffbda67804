/*
 * Lets the user pick two edges or two sketch lines and creates a work point from them. The command
 * supplies its identifier and builds a TwoEdgesWorkPointCmdInteractor. That interactor registers
 * one edge-filtered selection state needing two picks, and its CommandStateEventSink acts once at
 * least two items are selected: FillFeatureData copies the first two picks into mEdges or
 * mSketchLines, then ApplyAndEndCommand runs. ValidateInputsForRequest refuses preview and wants a
 * complete pair, and ExecuteRequest sends both lists to the document in an
 * FITwoEdgesWorkPointRequest.
 */
using System ;
using System.Collections.Generic ;
using System.Linq;

using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Model.Objects ;
using Autodesk.Catalyst.Components.Body.Objects;
using Autodesk.Catalyst.Freeway.CommandFramework;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces ;
using Autodesk.Catalyst.Freeway.Components.FreewayFramework ;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.Components.FIRequests;
using Autodesk.Catalyst.Freeway.UI.WorkGeometryCommands.Properties;
using Names = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names;

namespace Autodesk.Catalyst.Freeway.UI.WorkGeometryCommands
{
    /// <summary>
    /// Command for the workpoint option, based off FreewayCommand
    /// </summary>
    public class FreewayTwoEdgesWorkPointCommand : FreewayWorkPointCommand
    {
        public override string UniqueIdentifier
        {
            get
            {
                return Names.Commands.TwoEdgesWorkPointCommand;
            }
        }

        /// <summary>
        /// The FreewayTwoEdgesWorkpPointCommand is constructed
        /// </summary>
        /// <param name="application">Framework application</param>
        public FreewayTwoEdgesWorkPointCommand(Application application)
            : base(application)
        {
        }

        /// <summary>
        /// Method to create the command interactor
        /// </summary>
        protected override FreewayCmdInteractor CreateCommandInteractor()
        {
            return new TwoEdgesWorkPointCmdInteractor(this.Application,
                this.Application.ActiveDocument as FreewayDocument, this);
        }

        /// <summary>
        /// Delegates to the interactor's static criteria so context invocation and the interactive
        /// selection state use the same edge filter.
        /// </summary>
        protected override List<SelectionStateInfo> GetSelectionCriteriaForContextInvocation()
        {
            return TwoEdgesWorkPointCmdInteractor.GetSelectionCriteriaForContextInvocation();
        }
    }

    /// <summary>
    /// Interactor base class for WorkPoint command
    /// </summary>
    internal abstract class WorkPointCmdInteractor : FreewayHUDCmdInteractor, IContextPageDisplayer
    {
        /// <summary>
        /// Selection count recorded when the Create or Next path applies; the Back path leaves it
        /// unchanged.
        /// </summary>
        protected int mPrevSelCount;


        public string PluginName
        {
            get { return "FreewayWorkGeometryCommandPlugIn"; }
        }


        public WorkPointCmdInteractor(Application app, FreewayDocument doc, Command cmd)
            : base(app, doc, cmd)
        {
            // Set for every work point interactor, so subclasses inherit IncrementPreviewWithUndo
            // turned off.
            IncrementPreviewWithUndo = false;
        }

        public string ContextPageName
        {
            get { return Autodesk.Catalyst.Freeway.UI.WorkGeometryCommands.Properties.WorkGeometryCommandsRes.IDS_WORKPOINT_CONTEXTPAGE_NAME; }
        }

        /// <summary>
        /// Does nothing here; subclasses override it to copy the current selection into their own
        /// fields before the command is applied.
        /// </summary>
        public virtual void FillFeatureData(SelectionSet selSet)
        {
        }
    }


    internal class TwoEdgesWorkPointCmdInteractor : WorkPointCmdInteractor
    {
        /// <summary>
        /// Filled in pairs by FillFeatureData: after each call a list holds either zero or two
        /// items.
        /// </summary>
        private List<PathedObject> mEdges = new List<PathedObject>();
        private List<PathedObject> mSketchLines = new List<PathedObject>();

        public TwoEdgesWorkPointCmdInteractor(Application app, FreewayDocument doc, Command cmd)
            : base(app, doc, cmd)
        {}

        /// <summary>
        /// Returns one criterion: general edges or edges, the default body-type filter and the flag
        /// set to true, the same edge filter CreateCommandStates applies.
        /// </summary>
        internal static List<SelectionStateInfo> GetSelectionCriteriaForContextInvocation()
        {
            List<SelectionStateInfo> context = new List<SelectionStateInfo>();

            SelectionCommandState.SelectionCmdStateFilter surfaceAndCurveFilter =
                SelectionCommandState.SelectionCmdStateFilter.GeneralEdgeFilter | SelectionCommandState.SelectionCmdStateFilter.EdgeFilter;
            SelectionCommandState.SelectionCmdStateBodyTypeFilter bodyFilter = default(SelectionCommandState.SelectionCmdStateBodyTypeFilter);

            context.Add(new SelectionStateInfo(surfaceAndCurveFilter, bodyFilter, true));

            return context;
        }

        /// <summary>
        /// Expects at least two items, which both sink paths guarantee; only indexes 0 and 1 are
        /// read and further picks are ignored.
        /// </summary>
        public override void FillFeatureData(SelectionSet selSet)
        {
            FreewaySelectionSet edgeSelSet = selSet as FreewaySelectionSet;
            
            // Clearing first means a call reflects only the latest selection, never a pair left
            // from an earlier one.
            mEdges.Clear();
            mSketchLines.Clear();

            if (selSet.Count > 0)
            {
                // A mixed pick of one edge and one sketch line leaves edge2 null here and sl1 null
                // below, so both lists stay empty and validation fails.
                Edge edge1 = edgeSelSet[0].Object as Edge;
                Edge edge2 = edgeSelSet[1].Object as Edge;

                //Proceed only if it is edge
                if (edge1 != null && edge2 != null)
                {
                    mEdges.Add(edgeSelSet[0]);
                    mEdges.Add(edgeSelSet[1]);
                }

                //** sketch Lines **

                SketchLine sl1 = edgeSelSet[0].Object as SketchLine;
                SketchLine sl2 = edgeSelSet[1].Object as SketchLine;

                //Proceed only if Sketchline
                if (sl1 != null && sl2 != null)
                {
                    mSketchLines.Add(edgeSelSet[0]);
                    mSketchLines.Add(edgeSelSet[1]);
                }
            }
        }

        /// <summary>
        /// Ignores events that are not selection events; other selection contexts fall through the
        /// switch with no effect.
        /// </summary>
        public override void CommandStateEventSink(Object sender, CommandStateEventArgs cmdEventArgs)
        {
            SelectionCommandStateEventArgs selEventArgs = cmdEventArgs as SelectionCommandStateEventArgs;

            if (selEventArgs == null)
                return;

            SelectionSet selSet = selEventArgs.mSelectionSet;

            switch (selEventArgs.mSelectionStateContext)
            {
                case SelectionCommandStateEventArgs.SelectionStateContext.Create :
                case SelectionCommandStateEventArgs.SelectionStateContext.Next :
                    {
                        // With one item selected (Count 1) nothing happens and the command keeps
                        // waiting for the second pick.
                        if (selSet.Count <= 1)
                            return;
                        
                        mPrevSelCount = selSet.Count;
                        this.FillFeatureData(selSet);
                        ApplyAndEndCommand();
                    }
                    break;
                                    
                // Going back re-applies with the current selection if it still holds two or more
                // items, the same threshold as Create and Next.
                case SelectionCommandStateEventArgs.SelectionStateContext.Back:
                    {
                        if (selSet.Count < 2)
                            return;

                        this.FillFeatureData(selSet);
                        ApplyAndEndCommand();
                    }
                    break;
            }

        }

        /// <summary>
        /// Returns the first SelectionCommandState in mCommandStates, or null when none has been
        /// added.
        /// </summary>
        private SelectionCommandState GetSelectionCommandState()
        {
            foreach (FreewayCommandState cmdState in mCommandStates)
            {
                if (cmdState is SelectionCommandState)
                    return cmdState as SelectionCommandState;
            }

            return null;
        }

        protected override void CreateCommandStates()
        {
            // The only command state; MinSelectionNumForCommand of 2 matches the two-item
            // threshold checked in CommandStateEventSink.
            SelectionCommandState edgeCmdState = new SelectionCommandState(Application, this, "VertexSelSet", true);
            edgeCmdState.Prompt = WorkGeometryCommandsRes.TWOEDGES_WPT_PROMPT_IDS; ;

            SelectionCommandState.SelectionCmdStateFilter filter =
                SelectionCommandState.SelectionCmdStateFilter.GeneralEdgeFilter | SelectionCommandState.SelectionCmdStateFilter.EdgeFilter;

            edgeCmdState.SetSelectionCmdStateFilter(filter);
            edgeCmdState.SetSelectionCmdStateBodyTypeFilter(default(SelectionCommandState.SelectionCmdStateBodyTypeFilter));
            edgeCmdState.MinSelectionNumForCommand = 2;
            AddCommandState(edgeCmdState);
        }

        /// <summary>
        /// Preview always fails, so the point is only created by a real apply; otherwise it needs
        /// the edge pair or the sketch-line pair.
        /// </summary>
        protected override bool ValidateInputsForRequest(bool preview)
        {
            if (preview)
                return false;

            return mEdges.Count > 1 || mSketchLines.Count > 1;
        }

        protected override void ExecuteRequest(bool preview, ref FreewayStatus status)
        {
            if (!preview)
            {
                FreewayDocument doc = Document as FreewayDocument;
                // Both lists are passed as they stand, together with the document's active
                // component cast with as to FreewayComponent.
                doc.ProcessChangeRequest(new FITwoEdgesWorkPointRequest(doc, doc.ActiveComponent as FreewayComponent, mEdges, mSketchLines), ref status);
            }
        }
    }
}
