/*
 * Lets the user build a work axis through two points, each of which may be a work point, a sketch
 * point or a body vertex. A multi-selection state asks for two picks. On a commit event with at
 * least two entries, FillFeatureData sorts the first two entries by type into mWorkPoints,
 * mSketchPoints and mVertexPoints, and the command is applied and ended. ExecuteRequest then hands
 * all three lists to a two-point work axis change request on the active component. The static
 * criteria give the point filter used for context invocation.
 */
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Freeway.CommandFramework;
using Autodesk.Catalyst.Freeway.Components.FIRequests;
using Autodesk.Catalyst.Freeway.PlugIns;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.UI.WorkGeometryCommands.Properties;

namespace Autodesk.Catalyst.Freeway.UI.WorkGeometryCommands
{
    internal class TwoPointsWorkAxisCmdInteractor : WorkAxisCmdInteractor
    {

        public TwoPointsWorkAxisCmdInteractor( Application app, FreewayDocument doc, Command cmd )
            : base( app, doc, cmd )
        {
        }

        #region SelectionCommandState

        /// <summary>
        /// Context-invocation criterion: sketch points, work points or body vertices, with no
        /// body-type filter. CreateCommandStates also admits SKETCH_POINT_LINKED, which this
        /// criterion leaves out, so the two filters are not identical.
        /// </summary>
        internal static System.Collections.Generic.List<SelectionStateInfo>
            GetSelectionCriteriaForContextInvocation()
        {
            System.Collections.Generic.List<SelectionStateInfo> mySelectionCriteria = new System.Collections.Generic.List<SelectionStateInfo>();

            SelectionCommandState.SelectionCmdStateFilter selectionFilter =
                Freeway.CommandFramework.
                SelectionCommandState.SelectionCmdStateFilter.SKETCH_POINT
                | Freeway.CommandFramework.
                SelectionCommandState.SelectionCmdStateFilter.WORK_POINT
                | Freeway.CommandFramework.
                SelectionCommandState.SelectionCmdStateFilter.BODY_VERTEX;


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
        /// Clears all three lists, then looks only at entries 0 and 1. Anything picked after the
        /// second point is ignored, and with fewer than two entries the lists stay empty. Each of
        /// the two entries is tested against all three types and lands in the list for its type.
        /// </summary>
        public override void FillFeatureData( Autodesk.Catalyst.Components.Framework.Objects.SelectionSet selSet )
        {
            PlugIns.Objects.FreewaySelectionSet mySelSet = selSet as PlugIns.Objects.FreewaySelectionSet;
            mWorkPoints.Clear();
            mSketchPoints.Clear();
            mVertexPoints.Clear();

            if( mySelSet.Count > 1 )
            {
                // For example, a work point at entry 0 and a vertex at entry 1 leave one entry
                // each in mWorkPoints and mVertexPoints. Two sketch points leave mSketchPoints
                // holding both, with entry 0 first. An entry of none of the three types is
                // dropped, which leaves the total below 2.
                Autodesk.Catalyst.Components.Model.Objects.WorkPoint wp0 = mySelSet[ 0 ].Object as Autodesk.Catalyst.Components.Model.Objects.WorkPoint;

                if( wp0 != null )
                {
                    mWorkPoints.Add( mySelSet[ 0 ] );
                }

                Autodesk.Catalyst.Components.Model.Objects.WorkPoint wp1 = mySelSet[ 1 ].Object as Autodesk.Catalyst.Components.Model.Objects.WorkPoint;

                if( wp1 != null )
                {
                    mWorkPoints.Add( mySelSet[ 1 ] );
                }

                PlugIns.Objects.SketchPoint sp0 = mySelSet[ 0 ].Object as PlugIns.Objects.SketchPoint;

                if( sp0 != null )
                {
                    mSketchPoints.Add( mySelSet[ 0 ] );
                }

                PlugIns.Objects.SketchPoint sp1 = mySelSet[ 1 ].Object as PlugIns.Objects.SketchPoint;

                if( sp1 != null )
                {
                    mSketchPoints.Add( mySelSet[ 1 ] );
                }

                Autodesk.Catalyst.Components.Body.Objects.Vertex v0 = mySelSet[ 0 ].Object as Autodesk.Catalyst.Components.Body.Objects.Vertex;

                if( v0 != null )
                {
                    mVertexPoints.Add( mySelSet[ 0 ] );
                }

                Autodesk.Catalyst.Components.Body.Objects.Vertex v1 = mySelSet[ 1 ].Object as Autodesk.Catalyst.Components.Body.Objects.Vertex;

                if( v1 != null )
                {
                    mVertexPoints.Add( mySelSet[ 1 ] );
                }

            }
        }

        /// <summary>
        /// Only selection events are handled, and a timeout changes nothing.
        /// </summary>
        public override void CommandStateEventSink( System.Object sender, Freeway.CommandFramework.CommandStateEventArgs cmdEventArgs )
        {
            SelectionCommandStateEventArgs selCmdSateEvArg = cmdEventArgs as SelectionCommandStateEventArgs;

            if( selCmdSateEvArg != null )
            {
                SelectionSet selSet = selCmdSateEvArg.mSelectionSet;

                switch( selCmdSateEvArg.mSelectionStateContext )
                {
                    #region Filling feature
                    case Freeway.CommandFramework.SelectionCommandStateEventArgs.SelectionStateContext.SELECT_TIMEOUT:
                        {
                            break;
                        }
                    case Freeway.CommandFramework.SelectionCommandStateEventArgs.SelectionStateContext.SELECT:
                    case Freeway.CommandFramework.SelectionCommandStateEventArgs.SelectionStateContext.SELECT_ENTER_PRESSED:
                        {
                            // Count > 1 here and >= 2 below are the same test. With a single
                            // entry, nothing happens; once two entries exist, the lists are filled
                            // and the command is applied and ended.
                            if( selSet.Count > 1 )
                            {
                                FillFeatureData( selSet );
                                base.ApplyAndEndCommand();
                            }
                            break;
                        }
                    case Freeway.CommandFramework.SelectionCommandStateEventArgs.SelectionStateContext.SELECT_ENTER_OR_RIGHT_MOUSE_BUTTON_CLICKED:
                        {
                            if( selSet.Count >= 2 )
                            {
                                FillFeatureData( selSet );
                                base.ApplyAndEndCommand();
                            }
                            break;
                        }
                    default:
                        {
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
        /// Installs the single selection state, "WpSelSet", which allows work points, sketch
        /// points, linked sketch points and body vertices. Multi-selection is on, with a minimum of
        /// two picks, matching the count tests in the event sink.
        /// </summary>
        protected override void CreateCommandStates()
        {
            SelectionCommandState selCmdState = new SelectionCommandState( Application, this, "WpSelSet", true );
            selCmdState.Prompt = WorkGeometryCommandsRes.TWOPT_WA_PROMPT_IDS;

            Freeway.CommandFramework.SelectionCommandState.SelectionCmdStateFilter selectionFilter =
                Freeway.CommandFramework.SelectionCommandState.SelectionCmdStateFilter.WORK_POINT |
                Freeway.CommandFramework.SelectionCommandState.SelectionCmdStateFilter.SKETCH_POINT |
                Freeway.CommandFramework.SelectionCommandState.SelectionCmdStateFilter.SKETCH_POINT_LINKED |
                Freeway.CommandFramework.SelectionCommandState.SelectionCmdStateFilter.BODY_VERTEX;

            selCmdState.SetSelectionCmdStateFilter( selectionFilter );

            selCmdState.SetSelectionCmdStateBodyTypeFilter( SelectionCommandState.SelectionCmdStateBodyTypeFilter.NONE );
            selCmdState.MultiSelection = true;
            selCmdState.MinSelectionNumForCommand = 2;

            AddCommandState( selCmdState );
        }

        protected override bool ValidateInputsForRequest( bool preview )
        {
            // Previews are refused. A real request needs more than one point across the three
            // lists: 1 work point + 0 sketch points + 1 vertex = 2 passes, while a single point
            // gives 1 and fails.
            if( preview ) return false;

            return ( mWorkPoints.Count + mSketchPoints.Count + mVertexPoints.Count ) > 1;
        }

        protected override void ExecuteRequest( bool preview, ref PlugIns.Objects.FreewayStatus status )
        {
            // This repeats the preview test from ValidateInputsForRequest, so a preview call never
            // sends a request.
            if( preview == false )
            {
                FreewayDocument doc = Document as FreewayDocument;
                doc.ProcessChangeRequest( new Freeway.Components.FIRequests.FITwoPointsWorkAxisRequest( doc, doc.ActiveComponent as FreewayComponent, mWorkPoints, mSketchPoints, mVertexPoints ), ref status );
            }
        }

        #endregion

        #region Members

        /// <summary>
        /// Work points among the first two picks, as pathed entries. ValidateInputsForRequest and
        /// ExecuteRequest read this list together with the other two.
        /// </summary>
        System.Collections.Generic.List<Autodesk.Catalyst.Components.Core.Utility.PathedObject>
            mWorkPoints = new System.Collections.Generic.List<Autodesk.Catalyst.Components.Core.Utility.PathedObject>();
        /// <summary>
        /// Sketch points among the first two picks, filled the same way.
        /// </summary>
        System.Collections.Generic.List<Autodesk.Catalyst.Components.Core.Utility.PathedObject>
            mSketchPoints = new System.Collections.Generic.List<Autodesk.Catalyst.Components.Core.Utility.PathedObject>();
        /// <summary>
        /// Body vertices among the first two picks, filled the same way.
        /// </summary>
        System.Collections.Generic.List<Autodesk.Catalyst.Components.Core.Utility.PathedObject>
            mVertexPoints = new System.Collections.Generic.List<Autodesk.Catalyst.Components.Core.Utility.PathedObject>();

        #endregion
    }
}
