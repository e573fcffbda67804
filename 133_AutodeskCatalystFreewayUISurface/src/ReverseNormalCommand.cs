using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Framework;
using Autodesk.Catalyst.Components.Framework.Objects;
using static Autodesk.Catalyst.Components.Framework.Objects.Interactor;
using Autodesk.Catalyst.Freeway.CommandFramework;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using FIRequests = Autodesk.Catalyst.Freeway.Components.FIRequests;
using FITag = Autodesk.Catalyst.Freeway.Components.FITag;
using FIBodyUtil = Autodesk.Catalyst.Freeway.Components.FIBodyUtil;
using Names = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names;

namespace Autodesk.Catalyst.Freeway.UI.SurfaceCommands
{
    /// <summary>
    /// This is a derived class for the Reverse Normal Command
    /// </summary>
    public class ReverseNormalCommand : FreewayCommand
    {
        /// <summary>
        /// Creates a Reverse Normal Command
        /// </summary>
        /// <param name="application">Current application on which this command is being executed on</param>
        public ReverseNormalCommand(Application application)
            : base(application)
        {
            
        }

        /// <summary>
        /// Creates the command interactor for this command.
        /// </summary>
        /// <returns>The command interactor</returns>
        protected override FreewayCmdInteractor CreateCommandInteractor()
        {
            return new ReverseNormalCmdInteractor(Application, Application.ActiveDocument as FreewayDocument, this);
        }

        /// <summary>
        /// This method will set the command type for this command.
        /// </summary>
        protected override void SetCommandType()
        {
            mCommandType = CommandType.ReverseNormalToolCommand;
        }

        /// <summary>
        /// Gets the unique identifier string for this command instance.
        /// </summary>
        /// <value>The string containing the unique identifier of the command.</value>
        public override string UniqueIdentifier
        {
            get 
            { 
                return Names.Commands.ReverseNormalCommand;
            }
        }

        /// <summary>
        /// Gets the selection criteria for invoking this command from the context.
        /// </summary>
        /// <returns>List of selection state info defined by the interactor.</returns>
        protected override System.Collections.Generic.List<SelectionStateInfo> GetSelectionCriteriaForContextInvocation()
        {
            return ReverseNormalCmdInteractor.GetSelectionCriteriaForContextInvocation();
        }
    }

    /// <summary>
    /// This class defines an interactor that supports reversing normal of body being selected.
    /// </summary>
    public class ReverseNormalCmdInteractor : FreewayHUDCmdInteractor, IContextPageDisplayer
    {
        /// <summary>
        /// This ID links the state created in CreateCommandStates to the lookups in OnEnd and
        /// OnPostCommandStatesActivation. If one changes, the other must change with it.
        /// </summary>
        private const string SELECTION_CMDSTATE_ID = "Selection State";
        private FIRequests.FIReverseNormalRequest mReverseNormalRequest;
        private System.Collections.Generic.List<FreewayBody> mSelectedBodies = new System.Collections.Generic.List<FreewayBody>();

        /// <summary>
        /// Constructor for this command interactor.
        /// </summary>
        /// <param name="app">Application on which this command interactor is running.</param>
        /// <param name="doc">Document on which the interactor is running.</param>
        /// <param name="cmd">Command for which this command interactor is being executed.</param>
        public ReverseNormalCmdInteractor(Application app, FreewayDocument doc, Command cmd) :
            base(app, doc, cmd) { }

        /// <summary>
        /// Defines the selection criteria for executing the corresponding command.
        /// </summary>
        /// <returns>List of selection states.</returns>
        internal static System.Collections.Generic.List<SelectionStateInfo> GetSelectionCriteriaForContextInvocation()
        {
            System.Collections.Generic.List<SelectionStateInfo> stateInfoList = new System.Collections.Generic.List<SelectionStateInfo>();

            //select bodies or faces
            SelectionCommandState.SelectionCmdStateFilter activeFilter = SelectionCommandState.SelectionCmdStateFilter.Body | SelectionCommandState.SelectionCmdStateFilter.Face;
            // Solid, wire and flatness of the picked bodies must match, the same body type rule
            // the command state sets up.
            SelectionCommandState.SelectionCmdStateBodyTypeFilter validBodyType = SelectionCommandState.SelectionCmdStateBodyTypeFilter.SolidWireFlatnessMustMatch;
            stateInfoList.Add(new SelectionStateInfo(activeFilter, validBodyType, true));
            
            return stateInfoList;
        }
        
        protected override bool ValidateInputsForRequest(bool preview)
        {
            // With nothing picked the request is not built. This is also the case just after a
            // commit, because the list has been cleared.
            return mSelectedBodies.Count > 0;
        }

        /// <summary>
        /// Builds the reverse normal request for the selected bodies and processes it.
        /// </summary>
        protected override void ExecuteRequest(bool preview, ref FreewayStatus status)
        {
            FreewayDocument doc = Application.ActiveDocument as FreewayDocument;
            // The request is created once, with the preview flag of the first call, and then
            // reused. Later calls only clear it, so their preview flag does not reach the request.
            if (mReverseNormalRequest == null)
            {
                mReverseNormalRequest = new Autodesk.Catalyst.Freeway.Components.FIRequests.FIReverseNormalRequest(doc,
                 doc.ActiveComponent as FreewayComponent, preview);
            }
            else
            {
                mReverseNormalRequest.Clear();
            }

            System.Collections.Generic.List<FreewayBody> freewaybodies = new System.Collections.Generic.List<FreewayBody>();
            // This reuses the same list instance rather than a copy, so the clear after CommitStep
            // also empties this list.
            freewaybodies = mSelectedBodies;

            System.Collections.Generic.List<FITag.TagIdType> idBodies = new System.Collections.Generic.List<FITag.TagIdType>();
            foreach (FreewayBody body in freewaybodies)
            {                
                FreewayProviderInformationForBody providerInfo = body.ProviderInformation as FreewayProviderInformationForBody;
                FITag.TagIdType bodyID = providerInfo.mBodyID;
                idBodies.Add(bodyID);
                // The body is registered under its ID here, and the full ID list is set after the
                // loop. Both are filled from the same selected bodies and in the same order.
                mReverseNormalRequest.AddBody(bodyID, body); 
            }
                        
            mReverseNormalRequest.SetBodies(idBodies);
           
            doc.ProcessChangeRequest(mReverseNormalRequest, ref status);
            // The view is redrawn right after the change so the reversed normals show at once.
            doc.Draw();          
        }

        /// <summary>
        /// Creates the command states required for this command
        /// </summary>
        protected override void CreateCommandStates()
        {
            //create selection command state
            SelectionCommandState firstCmdState = new SelectionCommandState(Application, this, "BodySelSet", true);
            firstCmdState.UniqueIdentifier = SELECTION_CMDSTATE_ID;
            // At creation the state accepts bodies as well as faces, matching the criteria used
            // for invoking the command from the context.
            firstCmdState.SetSelectionCmdStateFilter(SelectionCommandState.SelectionCmdStateFilter.Body | SelectionCommandState.SelectionCmdStateFilter.Face | SelectionCommandState.SelectionCmdStateFilter.ExecutionEnvironment);
            firstCmdState.SetSelectionCmdStateBodyTypeFilter(SelectionCommandState.SelectionCmdStateBodyTypeFilter.SolidWireFlatnessMustMatch);
            firstCmdState.Prompt = Properties.Resources.IDS_REVERSE_NORMAL_PROMPT;
            //this  command state can be completed even without a preview.
            firstCmdState.ValidSelectionEssentialForCmdPreview = false;
            AddCommandState(firstCmdState);
        }

        /// <summary>
        /// Method called when user presses cancel on this command.
        /// </summary>
        protected override void OnCancel()
        {
            base.OnCancel();
        }

        /// <summary>
        /// Method called when user presses apply on this command.
        /// </summary>
        protected override void OnApply()
        {
            base.OnApply();
        }
        
        /// <summary>
        /// Method called when the interactor is closing.
        /// </summary>
        /// <param name="reason">Reason for closing the command.</param>
        public override void OnEnd(ReasonsForEnding reason)
        {
            // When the command ends, the body and face filter is put back, undoing the face-only
            // filter set after activation.
            SelectionCommandState cmdState = GetCommandState(SELECTION_CMDSTATE_ID) as SelectionCommandState;
            if (cmdState != null)
            {
                cmdState.SetSelectionCmdStateFilter(SelectionCommandState.SelectionCmdStateFilter.Body | SelectionCommandState.SelectionCmdStateFilter.Face | SelectionCommandState.SelectionCmdStateFilter.ExecutionEnvironment);
            }                    
            base.OnEnd(reason);
        }

        /// <summary>
        /// Handles the various types of command states
        /// </summary>
        /// <param name="sender">FreewayCommandState in which the event was raised</param>
        /// <param name="cmdEventArgs">Event arguments for this method</param>
        public override void CommandStateEventSink(object sender, CommandStateEventArgs cmdEventArgs)
        {
            FreewayCommandState freewayCmdState = sender as FreewayCommandState;
            SelectionCommandStateEventArgs selStateEventArgs = cmdEventArgs as SelectionCommandStateEventArgs;
            if (selStateEventArgs != null)
            {
                // Handles the event arguments for the selection command state
                HandleSelectionStateEvent(selStateEventArgs, freewayCmdState);
            }
        }
        
        /// <summary>
        /// Handles Selection Command State Events
        /// </summary>
        /// <param name="selStateEventArgs">Selection command state event arguments</param>
        /// <param name="freewayCmdState">freeway command state</param>
        private void HandleSelectionStateEvent(SelectionCommandStateEventArgs selStateEventArgs, FreewayCommandState freewayCmdState)
        {
            // The set is cleared once the picks are committed, so each start or undo event only
            // ever sees the picks made since the last commit.
            SelectionSet selSetAll = selStateEventArgs.mSelectionSet;
            switch (selStateEventArgs.mSelectionStateContext)
            {
                // The start and undo contexts share one path, so the picks present after an undo
                // are committed again like a new selection.
                case SelectionCommandStateEventArgs.SelectionStateContext.SelectionStateStart:
                case SelectionCommandStateEventArgs.SelectionStateContext.SelectionStateUnDo:
                    // Picks that are neither a body nor a face carry no body and are skipped.
                    foreach (PathedObject valPair in selSetAll)
                    {
                        FreewayBody body = valPair.Object as FreewayBody;
                        if (body != null)
                        {
                            FreewayProviderInformationForBody providerInfo = body.ProviderInformation as FreewayProviderInformationForBody;
                            // A body picked directly and again through one of its faces is kept
                            // once, so the request never holds the same body twice.
                            if (!mSelectedBodies.Contains(body))
                            {
                                mSelectedBodies.Add(body);
                            }
                        }

                        //If face is selected get the body, geat the providerinformation, get the bodyID and call the below method to check if its sheet body.
                        FreewayFace freewayFace = valPair.Object as FreewayFace;
                        // A face is taken only when its payload and owning body are present. The
                        // body is then added only when it is not solid, so picking a face of a
                        // solid body adds nothing.
                        if ((freewayFace != null) && (freewayFace.Payload != null) && freewayFace.Payload.Body != null)
                        {
                            body = freewayFace.Payload.Body as FreewayBody;
                            FreewayProviderInformationForBody providerInfo = body.ProviderInformation as FreewayProviderInformationForBody;

                            if (!FIBodyUtil.FIBodyUtility.IsSolidBody(providerInfo.mBodyID))
                            {
                                if (!mSelectedBodies.Contains(body))
                                {
                                    mSelectedBodies.Add(body);
                                }
                            }
                            
                        }
                    }

                    // Each batch of picks is committed as its own step as soon as it arrives. The
                    // body list and the selection set are emptied only after CommitStep, because
                    // the commit runs the request over mSelectedBodies through ExecuteRequest.
                    CommitStep();
                    mSelectedBodies.Clear();
                    selSetAll.Clear();

                    break;
                case SelectionCommandStateEventArgs.SelectionStateContext.SelectionStateChanged:
                    // called when user has performed an action on selection only
                    break;
                case SelectionCommandStateEventArgs.SelectionStateContext.SelectionStatePrimaryExit:
                    // called when user has left the command state by clicking enter/apply
                    break;
                default:
                    break;
            }
        }
        
        /// <summary>
        /// This method gets called after command state is activated. The selection
        /// filter is then narrowed for this command.
        /// </summary>
        protected override void OnPostCommandStatesActivation()
        {
            base.OnPostCommandStatesActivation();
            SelectionCommandState selCommandState = GetCommandState(SELECTION_CMDSTATE_ID) as SelectionCommandState;
            // Once the states are active, picking is narrowed to faces; bodies are then reached
            // only through a face.
            selCommandState.SetSelectionCmdStateFilter(SelectionCommandState.SelectionCmdStateFilter.Face | SelectionCommandState.SelectionCmdStateFilter.ExecutionEnvironment);
        }

        /// <summary>
        /// This returns the first selection state in the list, or null if there is none.
        /// </summary>
        private SelectionCommandState GetSelectionCommandState()
        {
            foreach (FreewayCommandState freewayCmdState in mCommandStates)
            {
                if (freewayCmdState is SelectionCommandState)
                {
                    return freewayCmdState as SelectionCommandState;
                }
            }
            return null;
        }

        /// <summary>
        /// Gets the plugin name.
        /// </summary>
        /// <value>Plugin name.</value>
        public string PluginName
        {
            // This plug-in name and the context page name identify the page shown for this
            // command.
            get { return "SurfaceCommandsPlugIn"; }
        }

        /// <summary>
        /// Gets the Context page name.
        /// </summary>
        /// <value>Context page Name.</value>
        public string ContextPageName
        {
            get { return Properties.Resources.IDS_REVERSE_NORMAL; }
        }
    }
}
