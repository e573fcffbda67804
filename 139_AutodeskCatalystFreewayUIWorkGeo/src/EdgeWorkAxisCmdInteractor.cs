/*
 * Lets the user build a work axis from straight or circular geometry: body edges and sketch
 * curves. During pre-selection, the event sink vetoes anything that is not a linear or circular
 * edge, a full sketch circle or a sketch line. On a commit event, FillFeatureData sorts the
 * selection into mEdges and mCurves, and the command is applied and ended. ExecuteRequest then
 * passes both lists to an edge work axis change request on the active component. The static
 * criteria repeat the edge-or-curve filter for context invocation.
 */
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Freeway.CommandFramework;
using Autodesk.Catalyst.Freeway.PlugIns;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.UI.WorkGeometryCommands.Properties;

namespace Autodesk.Catalyst.Freeway.UI.WorkGeometryCommands
{
    internal class EdgeWorkAxisCmdInteractor : WorkAxisCmdInteractor
    {
        #region Constructors

        public EdgeWorkAxisCmdInteractor( Application app, FreewayDocument doc, Command cmd )
            : base( app, doc, cmd )
        {
        }

        #endregion

        #region SelectionCommandState

        /// <summary>
        /// Single criterion for context invocation: edges or curves, linked or unlinked, with no
        /// body-type filter. It matches the filter that CreateCommandStates installs.
        /// </summary>
        internal static System.Collections.Generic.List<Freeway.CommandFramework.SelectionStateInfo>
            GetSelectionCriteriaForContextInvocation()
        {
            System.Collections.Generic.List<SelectionStateInfo> mySelectionCriteria = new System.Collections.Generic.List<SelectionStateInfo>();

            SelectionCommandState.SelectionCmdStateFilter selectionFilter =
                Freeway.CommandFramework.
                SelectionCommandState.SelectionCmdStateFilter.EDGE_OR_CURVE_UNLINKED_OR_LINKED;

            SelectionCommandState.SelectionCmdStateBodyTypeFilter bodyFilter
                    =
                Freeway.CommandFramework.
                SelectionCommandState.SelectionCmdStateBodyTypeFilter.NONE;

            mySelectionCriteria.Add(
                new SelectionStateInfo(selectionFilter, bodyFilter, true));

            return mySelectionCriteria;
        }

        #endregion

        /// <summary>
        /// Clears both lists and refills them from the whole selection, not just the first entries.
        /// Edge objects go to mEdges and SketchCurve objects to mCurves, each as its pathed entry;
        /// entries of any other type are dropped. For example, a selection of two edges gives
        /// mEdges two entries and mCurves none.
        /// </summary>
        public override void FillFeatureData( Autodesk.Catalyst.Components.Framework.Objects.SelectionSet selSet )
        {
            PlugIns.Objects.FreewaySelectionSet mySelSet = selSet as PlugIns.Objects.FreewaySelectionSet;
            mEdges.Clear();
            mCurves.Clear();

            foreach( PathedObject po in mySelSet )
            {
                if( po.Object is Autodesk.Catalyst.Components.Body.Objects.Edge )
                {
                    mEdges.Add( po );
                }

                if( po.Object is PlugIns.Objects.SketchCurve )
                {
                    mCurves.Add( po );
                }
            }
        }

        public override void CommandStateEventSink( System.Object sender, Freeway.CommandFramework.CommandStateEventArgs cmdEventArgs )
        {
            SelectionCommandStateEventArgs selCmdSateEvArg = cmdEventArgs as SelectionCommandStateEventArgs;

            if( selCmdSateEvArg != null )
            {
                SelectionSet selSet = selCmdSateEvArg.mSelectionSet;

                switch( selCmdSateEvArg.mSelectionStateContext )
                {
                    #region PreSelect

                    // Pre-selection decides whether the hovered object may be picked. Permission
                    // starts at false, so every path that ends in break rejects the object, and
                    // only the explicit returns accept it.
                    case SelectionCommandStateEventArgs.SelectionStateContext.PRESELECT:
                        {
                            Autodesk.Catalyst.Components.Framework.Events.SelectionEventQueryContext mySelEvQueryContext =
                                selCmdSateEvArg.mSelectionEventContext as
                                Autodesk.Catalyst.Components.Framework.Events.SelectionEventQueryContext;

                            mySelEvQueryContext.IsPermitted = false;

                            PathedObject po = selCmdSateEvArg.mLastSelection.PathedObject;

                            // A body edge qualifies only if it carries Freeway provider
                            // information whose edge ID tests as linear or circular. An edge
                            // without that information, or of any other shape, is rejected.
                            if( po.Object is Autodesk.Catalyst.Components.Body.Objects.Edge )
                            {
                                Autodesk.Catalyst.Components.Body.Objects.Edge edge = po.Object as Autodesk.Catalyst.Components.Body.Objects.Edge;
                                FreewayProviderInformationForEdge fpiForEdge =
                                    edge.ProviderInformation as FreewayProviderInformationForEdge;

                                if( fpiForEdge == null )
                                {
                                    break;
                                }

                                bool lineOrCircle =
                                    Autodesk.Catalyst.Freeway.Components.
                                        FIBodyUtil.FIBodyUtility.IsEdgeLinear( fpiForEdge.mEdgeID ) ||
                                    Autodesk.Catalyst.Freeway.Components.
                                        FIBodyUtil.FIBodyUtility.IsEdgeCircular( fpiForEdge.mEdgeID );

                                if( !lineOrCircle )
                                {
                                    break;
                                }

                                mySelEvQueryContext.IsPermitted = true;
                                return;
                            }
                            // Among non-edge objects, only sketch circular arcs and sketch lines
                            // can go further; everything else is rejected here.
                            if( ( ( po.Object is SketchCircArc ) ||
                                  ( po.Object is SketchLine ) ) == false )
                            {
                                break;
                            }

                            if( po.Object is SketchCircArc )
                            {
                                SketchCircArc circArc = po.Object as SketchCircArc;
                                // An arc is accepted only when it is a full circle; a partial arc
                                // is rejected.
                                if( circArc.IsCircle == false )
                                {
                                    break;
                                }
                                mySelEvQueryContext.IsPermitted = true;
                                return;
                            }

                            // Sketch lines are accepted with no further checks.
                            if( po.Object is SketchLine )
                            {
                                mySelEvQueryContext.IsPermitted = true;
                                return;
                            }
                            break;
                        }

                    #endregion

                    #region Filling feature

                    // A timeout is ignored, as in the other axis interactors, so the user can keep
                    // picking; every other commit-type event fills the data and ends the command.
                    case SelectionCommandStateEventArgs.SelectionStateContext.SELECT_TIMEOUT:
                        {
                            break;
                        }

                    // No count test is made here, unlike in the face and two-point interactors. An
                    // empty selection still reaches ApplyAndEndCommand, and
                    // ValidateInputsForRequest returns false for it.
                    case SelectionCommandStateEventArgs.SelectionStateContext.SELECT:
                    case SelectionCommandStateEventArgs.SelectionStateContext.SELECT_ENTER_PRESSED:
                    case SelectionCommandStateEventArgs.SelectionStateContext.SELECT_ENTER_OR_RIGHT_MOUSE_BUTTON_CLICKED:
                        {
                            FillFeatureData( selSet );
                            base.ApplyAndEndCommand();

                            break;
                        }

                    #endregion
                }
            }
        }

        #region Aux

        private SelectionCommandState GetSelectionCommandState()
        {
            foreach( FreewayCommandState cmdState in mCommandStates )
            {
                if( cmdState is SelectionCommandState )
                {
                    return cmdState as SelectionCommandState;
                }
            }

            return null;
        }

        #endregion

        #region WorkAxisCmdInteractor abstract methods implementations

        /// <summary>
        /// Installs the single selection state, "EdgeSelSet", with the edge-or-curve filter and no
        /// body-type filter. Multi-selection is on, and MinSelectionNumForCommand is 1.
        /// </summary>
        protected override void CreateCommandStates()
        {
            SelectionCommandState selCmdState = new SelectionCommandState( Application, this, "EdgeSelSet", true );
            selCmdState.Prompt = WorkGeometryCommandsRes.EDGE_AXIS_PROMPT_IDS;
            selCmdState.SetSelectionCmdStateFilter( SelectionCommandState.SelectionCmdStateFilter.EDGE_OR_CURVE_UNLINKED_OR_LINKED );
            selCmdState.SetSelectionCmdStateBodyTypeFilter( SelectionCommandState.SelectionCmdStateBodyTypeFilter.NONE );
            selCmdState.MultiSelection = true;
            selCmdState.MinSelectionNumForCommand = 1;

            AddCommandState( selCmdState );
        }

        protected override bool ValidateInputsForRequest( bool preview )
        {
            // Previews are refused; otherwise at least one edge or curve is needed. For example, 0
            // edges and 1 curve gives 0 + 1 = 1 > 0, which passes.
            if( preview ) return false;

            return ( mEdges.Count + mCurves.Count ) > 0;
        }

        protected override void ExecuteRequest( bool preview, ref PlugIns.Objects.FreewayStatus status )
        {
            // This repeats the preview test from ValidateInputsForRequest, so a preview call never
            // sends a request from here.
            if( preview == false )
            {
                FreewayDocument doc = Document as FreewayDocument;
                doc.ProcessChangeRequest( new Freeway.Components.FIRequests.FIEdgeWorkAxisRequest( doc, doc.ActiveComponent as FreewayComponent, mEdges, mCurves ), ref status );
            }
        }

        #endregion

        #region Members

        /// <summary>
        /// Body edges from the latest selection, kept as pathed entries for the request.
        /// </summary>
        System.Collections.Generic.List<Autodesk.Catalyst.Components.Core.Utility.PathedObject>
                          mEdges = new System.Collections.Generic.List<Autodesk.Catalyst.Components.Core.Utility.PathedObject>();
        /// <summary>
        /// Sketch curves from the latest selection, sent in the same request alongside mEdges.
        /// </summary>
        System.Collections.Generic.List<Autodesk.Catalyst.Components.Core.Utility.PathedObject>
                          mCurves = new System.Collections.Generic.List<Autodesk.Catalyst.Components.Core.Utility.PathedObject>();

        #endregion
    }
}
