/*
 * Lets the user build a work axis from a cylindrical face. One selection state accepts cylindrical
 * surfaces and body faces. The event sink gathers the picked faces into mFaces and ends the
 * command, and ExecuteRequest sends that list to a cylindrical-face work axis change request on
 * the active component. The static criteria repeat the same face filter for context invocation.
 * FillFeatureData has to run before ExecuteRequest, because mFaces is the only state the two
 * share.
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
    internal class CylindricalFaceWorkAxisCmdInteractor : WorkAxisCmdInteractor
    {

        public CylindricalFaceWorkAxisCmdInteractor( Application app, FreewayDocument doc, Command cmd )
            : base( app, doc, cmd )
        {
        }

        #region SelectionCommandState

        /// <summary>
        /// Builds the single criterion used when the command starts from an existing selection:
        /// cylindrical surfaces or body faces, with no body-type filter. These flags match the ones
        /// CreateCommandStates installs, so change both together.
        /// </summary>
        internal static System.Collections.Generic.List<SelectionStateInfo>
            GetSelectionCriteriaForContextInvocation()
        {
            System.Collections.Generic.List<SelectionStateInfo> mySelectionCriteria = new System.Collections.Generic.List<SelectionStateInfo>();

            SelectionCommandState.SelectionCmdStateFilter selectionFilter =
                Freeway.CommandFramework.
                SelectionCommandState.SelectionCmdStateFilter.SURFACE_CYLINDER
                | Freeway.CommandFramework.
                SelectionCommandState.SelectionCmdStateFilter.BODY_FACE;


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
        /// Rebuilds mFaces from scratch on each call, so faces from an earlier pick do not linger.
        /// Only entries whose object is a FreewayFace are kept, and each is stored as the
        /// selection's pathed entry rather than the bare face. For example, a set that holds two
        /// faces and one other object leaves two entries in mFaces.
        /// </summary>
        public override void FillFeatureData( Autodesk.Catalyst.Components.Framework.Objects.SelectionSet selSet )
        {
            PlugIns.Objects.FreewaySelectionSet mySelSet = selSet as PlugIns.Objects.FreewaySelectionSet;
            mFaces.Clear();

            if( selSet.Count > 0 )
            {
                for( int i = 0; i < selSet.Count; i++ )
                {
                    PlugIns.Objects.FreewayFace face = mySelSet[ i ].Object as PlugIns.Objects.FreewayFace;

                    if( face != null )
                    {
                        mFaces.Add( mySelSet[ i ] );
                    }
                }
            }
        }

        /// <summary>
        /// Only selection events are handled; any other command-state event passes through
        /// untouched.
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
                    // A timeout changes neither mFaces nor the command.
                    case Freeway.CommandFramework.SelectionCommandStateEventArgs.SelectionStateContext.SELECT_TIMEOUT:
                        {
                            break;
                        }
                    case Freeway.CommandFramework.SelectionCommandStateEventArgs.SelectionStateContext.SELECT:
                    case Freeway.CommandFramework.SelectionCommandStateEventArgs.SelectionStateContext.SELECT_ENTER_PRESSED:
                        {
                            // A click or Enter with at least one entry fills mFaces and applies at
                            // once, so a single face is enough to finish. With an empty set,
                            // ApplyAndEndCommand is not called.
                            if( selSet.Count > 0 )
                            {
                                FillFeatureData( selSet );
                                base.ApplyAndEndCommand();
                            }
                            break;
                        }
                    case Freeway.CommandFramework.SelectionCommandStateEventArgs.SelectionStateContext.SELECT_ENTER_OR_RIGHT_MOUSE_BUTTON_CLICKED:
                        {
                            // This is the same threshold as above, written as >= 1: a right-click
                            // or Enter on an empty set does nothing.
                            if( selSet.Count >= 1 )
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
        /// Installs the only command state, named "FaceSelSet", with the cylinder-or-face filter
        /// and no body-type filter. Unlike the edge and two-point interactors, it sets neither
        /// MultiSelection nor a minimum count.
        /// </summary>
        protected override void CreateCommandStates()
        {
            SelectionCommandState selCmdState = new SelectionCommandState( Application, this, "FaceSelSet", true );
            selCmdState.Prompt = WorkGeometryCommandsRes.CYLFACE_WA_PROMPT_IDS;

            Freeway.CommandFramework.SelectionCommandState.SelectionCmdStateFilter selectionFilter =
                Freeway.CommandFramework.SelectionCommandState.SelectionCmdStateFilter.SURFACE_CYLINDER |
                Freeway.CommandFramework.SelectionCommandState.SelectionCmdStateFilter.BODY_FACE;

            selCmdState.SetSelectionCmdStateFilter( selectionFilter );

            selCmdState.SetSelectionCmdStateBodyTypeFilter( SelectionCommandState.SelectionCmdStateBodyTypeFilter.NONE );

            AddCommandState( selCmdState );
        }

        protected override bool ValidateInputsForRequest( bool preview )
        {
            // Preview requests are always refused. A real request needs at least one face
            // collected by FillFeatureData.
            if( preview ) return false;

            return ( mFaces.Count > 0 );
        }

        protected override void ExecuteRequest( bool preview, ref PlugIns.Objects.FreewayStatus status )
        {
            FreewayDocument doc = Document as FreewayDocument;
            // Hands mFaces itself to the request, bound to the document's active component; the
            // result comes back through status.
            doc.ProcessChangeRequest( new Freeway.Components.FIRequests.FICylindricalFaceWorkAxisRequest( doc, doc.ActiveComponent as FreewayComponent, this.mFaces ), ref status );
        }

        #endregion

        #region Members

        /// <summary>
        /// Faces from the latest selection, stored as pathed entries. FillFeatureData refills them,
        /// and ValidateInputsForRequest and ExecuteRequest read them.
        /// </summary>
        System.Collections.Generic.List<Autodesk.Catalyst.Components.Core.Utility.PathedObject>
            mFaces = new System.Collections.Generic.List<Autodesk.Catalyst.Components.Core.Utility.PathedObject>();

        #endregion
    }
}
