using System;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Core.Utility;
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Framework.Events;
using Autodesk.Catalyst.Components.Body.Selections;
using Autodesk.Catalyst.Components.Framework.Selections;
using Autodesk.Catalyst.Components.Body.Objects;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Freeway.Components.FITag;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

namespace Autodesk.Catalyst.Freeway.PlugIns.TestCommands
{
    public class FreewayTagDebugCommandInteractor : Interactor
    {
        /// <summary>
        /// Face selection is the default. The edge command replaces it with edge selection before
        /// Begin.
        /// </summary>
        private SelectionMode mSelectionMode = FaceSelectionMode.Instance;
        private bool mShowTag                 = true;
        private bool mShowBadBlendSeedFaces   = false;
        private bool mShowBlendSequencedFaces = false;

        public FreewayTagDebugCommandInteractor(Application application, Document document, Command command) : base(application, document, command)
        {
        }

        public SelectionMode SelectionMode
        {
            get { return mSelectionMode; }

            set { mSelectionMode = value; }
        }

        public bool ShowTag
        {
            get { return mShowTag; }

            set { mShowTag = value; }
        }

        public bool ShowBadBlendSeedFaces
        {
            get { return mShowBadBlendSeedFaces; }

            // Setting this to true turns off ShowBlendSequencedFaces and ShowTag, so at most one
            // of the three modes is active. Setting it to false changes nothing else, so if all
            // three end up false, a face pick neither shows a tag nor changes the selection set.
            set { mShowBadBlendSeedFaces = value; 

            if (mShowBadBlendSeedFaces)
            {
                mShowBlendSequencedFaces = false;
                mShowTag = false;
            }
            }
        }
        public bool ShowBlendSequencedFaces
        {
            get { return mShowBlendSequencedFaces; }

            // Setting this to true turns off ShowBadBlendSeedFaces and ShowTag. This is how
            // FreewayEntityCheckDebugCommand switches the interactor out of its default tag mode.
            set { mShowBlendSequencedFaces = value;

            if (mShowBlendSequencedFaces)
            {
                mShowBadBlendSeedFaces = false;
                mShowTag = false;
            }
            }
        }
        /// <summary>
        /// Pushes the selection mode and subscribes the three handlers. Every call must be paired
        /// with UnAdvise, or the selection mode stack and the handler lists on the shared
        /// SelectionEvents grow with each call.
        /// </summary>
        private void Advise()
        {
            SelectionEvents selectionEvent = Application.EventManager.SelectionEvents;

            selectionEvent.PushSelectionMode(SelectionMode);
            selectionEvent.OnSelectionEventSelectPermitted += new SelectionEventQueryContextHandler(selectionEvents_OnSelectionEventSelectPermitted);
            selectionEvent.OnSelectionEventSelectEmpty += new SelectionEventContextHandler(selectionEvents_OnSelectionEventSelectEmpty);
            selectionEvent.OnSelectionEventSelect += new SelectionEventContextHandler(selectionEvents_OnSelectionEventSelect);
        }

        /// <summary>
        /// Reverses Advise. Handlers are removed by delegate equality on the same target and
        /// method, so a fresh delegate here removes the one added in Advise.
        /// </summary>
        private void UnAdvise()
        {
            SelectionEvents selectionEvent = Application.EventManager.SelectionEvents;
            selectionEvent.OnSelectionEventSelectPermitted -= new SelectionEventQueryContextHandler(selectionEvents_OnSelectionEventSelectPermitted);
            selectionEvent.OnSelectionEventSelectEmpty -= new SelectionEventContextHandler(selectionEvents_OnSelectionEventSelectEmpty);
            selectionEvent.OnSelectionEventSelect -= new SelectionEventContextHandler(selectionEvents_OnSelectionEventSelect);
            // Pops the mode pushed in Advise, which gives the selection mode in force before this
            // interactor back to the application.
            selectionEvent.PopSelectionMode();
        }
        /// <summary>
        /// A pick is permitted only if it is a face, edge or vertex and the selection is a
        /// ModelSelection. Anything else stays rejected by the default of false.
        /// </summary>
        void selectionEvents_OnSelectionEventSelectPermitted(SelectionEventQueryContext context)
        {
            context.IsPermitted = false;

            // Allow them to select a face
            Face face = context.Selection.PathedObject.Object as Face;
            if (face != null)
            {
                // check that it's a model selection
                ModelSelection selection = context.Selection as ModelSelection;
                if (selection == null) return;

                context.IsPermitted = true;
            }

            // Allow them to select an edge
            Edge edge = context.Selection.PathedObject.Object as Edge;
            if (edge != null)
            {
                // check that it's a model selection
                ModelSelection selection = context.Selection as ModelSelection;
                if (selection == null) return;

                context.IsPermitted = true;
            }

            // Allow them to select a vertex
            Vertex vertex = context.Selection.PathedObject.Object as Vertex;
            if (vertex != null)
            {
                // check that it's a model selection
                ModelSelection selection = context.Selection as ModelSelection;
                if (selection == null) return;

                context.IsPermitted = true;
            }
        }
        /// <summary>
        /// Face picks act according to the active mode. Edge and vertex picks always run a tag
        /// request, whatever the mode flags say.
        /// </summary>
        private void selectionEvents_OnSelectionEventSelect(SelectionEventContext context)
        {
            Face face = context.Selection.PathedObject.Object as Face;
            if (face != null)
            {
                ModelSelection modelSelection = context.Selection as ModelSelection;
                if (modelSelection == null) return;

                // get the face info
                FreewayProviderInformationForFace providerInformation = face.ProviderInformation as FreewayProviderInformationForFace;
                // A face that came from another provider gives a null providerInformation here,
                // and this line then throws. The same holds for the body, component and document
                // casts below.
                TagIdType faceTag = providerInformation.mFaceID;
                FreewayBody body = face.Payload.Body as FreewayBody;
                FreewayComponent component = body.Owner as FreewayComponent;
                FreewayDocument document = component.Document as FreewayDocument;

                // create the request
                Components.DebugRequests.TagDebugRequest tagDebug = new Components.DebugRequests.TagDebugRequest(document, component);

                // ShowTag is true by default and is cleared only when one of the two blend modes
                // is switched on.
                if (ShowTag == true)
                {
                    // Issue Get Tag Request
                    tagDebug.SetFace(faceTag);

                    // execute the request
                    FreewayStatus status = new FreewayStatus();
                    tagDebug.Execute(ref status);
                    
                }                
                else
                {
                    if (ShowBadBlendSeedFaces == true)
                    {
                        PathedObject truncatedFacePath = modelSelection.PathedObject;
                        PathedObject panelPath = new PathedObject(truncatedFacePath);
                        // Popping the last element leaves the path to the container of the picked
                        // face, so each face found below can be pushed onto a fresh copy of it and
                        // selected in the same context as the pick.
                        panelPath.Pop();

                        // clear the selection set
                        document.SelectionSet.Clear();

                        FreewayStatus papiStatus = new FreewayStatus();
                        // This mode queries by the body tag, so the result depends on the body
                        // rather than on which face of it was picked.
                        List<TagIdType> facesToSelect = tagDebug.GetBadBlendSeedFaces(body.Tag);
                        foreach(TagIdType t in facesToSelect)
                        {
                            PathedObject paradocsFacePath = new PathedObject(panelPath);
                            paradocsFacePath.Push(component.GetFaceFromId(t));

                            document.SelectionSet.Add(paradocsFacePath);
                        }
                    }
                    else if (ShowBlendSequencedFaces == true)
                    {
                        PathedObject truncatedFacePath = modelSelection.PathedObject;
                        PathedObject panelPath = new PathedObject(truncatedFacePath);
                        panelPath.Pop();

                        // clear the selection set
                        document.SelectionSet.Clear();

                        FreewayStatus papiStatus = new FreewayStatus();
                        // This mode queries by the tag of the picked face rather than the body
                        // tag.
                        List<TagIdType> facesToSelect = tagDebug.GetBadBlendSeedFaces(faceTag);
                        foreach (TagIdType t in facesToSelect)
                        {
                            PathedObject paradocsFacePath = new PathedObject(panelPath);
                            paradocsFacePath.Push(component.GetFaceFromId(t));

                            document.SelectionSet.Add(paradocsFacePath);
                        }
                    }
                }

                // Returns so that a face pick never goes on to the edge and vertex checks.
                return;
            }

            Edge edge = context.Selection.PathedObject.Object as Edge;
            if (edge != null)
            {
                ModelSelection modelSelection = context.Selection as ModelSelection;
                if (modelSelection == null) return;

                // get the edge info
                FreewayProviderInformationForEdge providerInformation = edge.ProviderInformation as FreewayProviderInformationForEdge;
                TagIdType edgeTag = providerInformation.mEdgeID;
                Body body = edge.Payload.Body;
                FreewayComponent component = body.Owner as FreewayComponent;
                FreewayDocument document = component.Document as FreewayDocument;

                // create the request
                Components.DebugRequests.TagDebugRequest tagDebug = new Components.DebugRequests.TagDebugRequest(document, component);
                tagDebug.SetEdge(edgeTag);

                // execute the request
                FreewayStatus status = new FreewayStatus();
                tagDebug.Execute(ref status);
            }
            
            Vertex vertex = context.Selection.PathedObject.Object as Vertex;
            if (vertex != null)
            {
                ModelSelection modelSelection = context.Selection as ModelSelection;
                if (modelSelection == null) return;

                // get the vertex info
                FreewayProviderInformationForVertex providerInformation = vertex.ProviderInformation as FreewayProviderInformationForVertex;
                TagIdType vertexTag = providerInformation.mVertexID;
                Body body = vertex.Payload.Body;
                FreewayComponent component = body.Owner as FreewayComponent;
                FreewayDocument document = component.Document as FreewayDocument;

                // create the request
                Components.DebugRequests.TagDebugRequest tagDebug = new Components.DebugRequests.TagDebugRequest(document, component);
                tagDebug.SetFace(vertexTag);

                // execute the request
                FreewayStatus status = new FreewayStatus();
                tagDebug.Execute(ref status);
            }
        }

        /// <summary>
        /// Clicking empty space ends the interactor, and OnEnd then unsubscribes.
        /// </summary>
        void selectionEvents_OnSelectionEventSelectEmpty(SelectionEventContext context)
        {
            End();
        }

        /// <summary>
        /// Any existing selection is cleared before subscribing, so results from the previous
        /// command do not mix with the faces selected here.
        /// </summary>
        public override void OnBegin()
        {
            TypedPathedObjectSet<object> selectionSet = Document.SelectionSet;
            if (selectionSet.Count > 0)
            {
                selectionSet.Clear();
            }

            Advise();
        }

        /// <summary>
        /// The handlers are detached while the interactor is suspended so that picks made by
        /// another interactor are not handled here. OnResume attaches them again.
        /// </summary>
        public override void OnSuspend()
        {
            UnAdvise();
        }

        public override void OnResume()
        {
            Advise();
        }

        /// <summary>
        /// Runs for every reason for ending, so the mode push from Advise is always matched by a
        /// pop.
        /// </summary>
        public override void OnEnd(Interactor.ReasonsForEnding reason)
        {
            UnAdvise();
        }
    }


    /// <summary>
    /// Face tag debug command. It starts an interactor in face selection mode with the default
    /// ShowTag behaviour.
    /// </summary>
    public class FreewayTagDebugCommand : Command
    {
        private FreewayTagDebugCommandInteractor    mInteractor;

        public FreewayTagDebugCommand(Application application)
              : base(application)
        {
           
        }
        ~FreewayTagDebugCommand()
        {
        }

        /// <summary>
        /// UniqueIdentifier of the command
        /// </summary>
        public override string UniqueIdentifier
        {
            get { return Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names.Commands.TagDebugCommand; }
        }

        /// <summary>
        /// Executes the underlying commands
        /// </summary>
        protected override void OnExecute()
        {
            // A new interactor is created on each execute and replaces the reference to the
            // previous one. It acts on the document active at this moment.
            mInteractor = new FreewayTagDebugCommandInteractor(Application, Application.ActiveDocument, this);
            // The mode must be set before Begin, because Begin pushes it through Advise and a
            // later change would not reach the pushed mode.
            mInteractor.SelectionMode = FaceSelectionMode.Instance;
            mInteractor.Begin();
        }

        /// <summary>
        /// By default, the Enabled property CmdButton gets its value from the 
        /// One of the following property is defined:
        ///         Command.Enabled
        ///         Command.EnableFunction
        /// Command.Enabled returns it's value immediately, while Command.EnableFunction
        /// returns the value after executing the function defined by the user
        /// </summary>
        public override bool Enabled
        {
            get
            {
                // The interactor needs an active document, so the button is disabled while none is
                // open.
                return (null != Application.ActiveDocument);
            }
        }

        public void OnEnd()
        {
        }

        /// <summary>
        /// Specifies if the interactor needs selection to continue
        /// </summary>
        /// <returns> True - needs a selection
        /// False - doesn't need a selection - the interactor will be pushed on the interactor stack right away   </returns>
        public override bool IsSelectionUsed()
        {
            return true ; 
        }

        }
    /// <summary>
    /// Edge tag debug command. It shares the interactor with the face command and differs only in
    /// the selection mode it pushes.
    /// </summary>
    public class FreewayEdgeTagDebugCommand : Command
    {
        private FreewayTagDebugCommandInteractor    mInteractor;

        public FreewayEdgeTagDebugCommand(Application application)
              : base(application)
        {
           
        }
        ~FreewayEdgeTagDebugCommand()
        {
        }

        /// <summary>
        /// UniqueIdentifier of the command
        /// </summary>
        public override string UniqueIdentifier
        {
            get { return Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names.Commands.EdgeTagDebugCommand; }
        }

        /// <summary>
        /// Executes the underlying commands
        /// </summary>
        protected override void OnExecute()
        {
            mInteractor = new FreewayTagDebugCommandInteractor(Application, Application.ActiveDocument, this);
            // The mode must be set before Begin, for the same reason as in the face command.
            mInteractor.SelectionMode = EdgeSelectionMode.Instance;
            mInteractor.Begin();
        }

        /// <summary>
        /// By default, the Enabled property CmdButton gets its value from the 
        /// One of the following property is defined:
        ///         Command.Enabled
        ///         Command.EnableFunction
        /// Command.Enabled returns it's value immediately, while Command.EnableFunction
        /// returns the value after executing the function defined by the user
        /// </summary>
        public override bool Enabled
        {
            get
            {
                return (null != Application.ActiveDocument);
            }
        }

        public void OnEnd()
        {
        }

        /// <summary>
        /// Specifies if the interactor needs selection to continue
        /// </summary>
        /// <returns> True - needs a selection
        /// False - doesn't need a selection - the interactor will be pushed on the interactor stack right away   </returns>
        public override bool IsSelectionUsed()
        {
            return true ; 
        }

        }

    /// <summary>
    /// Blend check command. It uses the default face selection mode but switches the interactor
    /// from showing tags to selecting the blend sequenced faces of a picked face.
    /// </summary>
    public class FreewayEntityCheckDebugCommand : Command
    {
        private FreewayTagDebugCommandInteractor    mInteractor;

        public FreewayEntityCheckDebugCommand(Application application)
              : base(application)
        {
           
        }
        ~FreewayEntityCheckDebugCommand()
        {
        }

        /// <summary>
        /// UniqueIdentifier of the command
        /// </summary>
        public override string UniqueIdentifier
        {
            get { return Components.FreewayInterfaces.Names.Commands.FreewayEntityCheckDebugCommand; }
        }

        /// <summary>
        /// Executes the underlying commands
        /// </summary>
        protected override void OnExecute()
        {
            mInteractor = new FreewayTagDebugCommandInteractor(Application, Application.ActiveDocument, this);
            // Setting this before Begin also clears ShowTag, so face picks change the selection
            // set instead of running a tag request.
            mInteractor.ShowBlendSequencedFaces = true;
            mInteractor.Begin();
        }

        /// <summary>
        /// By default, the Enabled property CmdButton gets its value from the 
        /// One of the following property is defined:
        ///         Command.Enabled
        ///         Command.EnableFunction
        /// Command.Enabled returns it's value immediately, while Command.EnableFunction
        /// returns the value after executing the function defined by the user
        /// </summary>
        public override bool Enabled
        {
            get
            {
                return (null != Application.ActiveDocument);
            }
        }

        public void OnEnd()
        {
        }

        /// <summary>
        /// Specifies if the interactor needs selection to continue
        /// </summary>
        /// <returns> True - needs a selection
        /// False - doesn't need a selection - the interactor will be pushed on the interactor stack right away   </returns>
        public override bool IsSelectionUsed()
        {
            return true ; 
        }
        }
}
