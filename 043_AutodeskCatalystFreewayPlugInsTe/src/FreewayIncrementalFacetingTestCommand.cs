/*
 * Implements a test tool that shows which faces the last modelling operation on a body affected.
 * After a face of a body is picked, FIModelingUtil fills a list with that body's last affected
 * faces. The interactor then replaces the document's highlight and selection sets with a selection
 * of those faces and shows their count in the status bar. Each face is added through a pathed
 * object built down from the active component instance to the face, so the selection resolves in
 * the model. Picking empty space ends the interactor, and the handlers are detached whenever it is
 * suspended or ended.
 */
using System;
using System.Collections.Generic;

using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Framework.Events;

using Autodesk.Catalyst.Components.Body.Objects;
using Autodesk.Catalyst.Components.Body.Selections;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Model.Objects;

using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.Components.FITag;
using Autodesk.Catalyst.Freeway.Components.FIModeling;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;

using static Autodesk.Catalyst.Components.Interfaces.Core.Singletons;
using Names = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names;

public class FreewayIncrementalFacetingTestCommandInteractor : Interactor
{
    /// <summary>
    /// Component and document of the most recently picked body; they are set on each face select
    /// and kept after it.
    /// </summary>
    private FreewayComponent mActiveComponent = null;
    private FreewayDocument mActiveDocument = null;

    /// <summary>
    /// Bodies and body ids gathered during one select event; both lists are cleared before the
    /// handler returns, so they hold at most one entry between events.
    /// </summary>
    private List<Body> mActiveBodies = new List<Body>();
    private List<TagIdType> mActiveBodyIDs = new List<TagIdType>();

    public FreewayIncrementalFacetingTestCommandInteractor(Application application, Document document, Command command) : base(application, document, command)
    {
    }

    /// <summary>
    /// Pushes face selection mode and attaches four handlers; UnAdvise detaches the same four and
    /// pops the mode, so the two must stay paired.
    /// </summary>
    private void Advise()
    {
        SelectionEvents selectionEvents = Application.EventManager.SelectionEvents as SelectionEvents;
        selectionEvents.PushSelectionMode(FaceSelectionMode.Instance);
        selectionEvents.OnSelectionEventSelectPermitted += new SelectionEventQueryContextHandler(selectionEvents_OnSelectionEventSelectPermitted);
        selectionEvents.OnSelectionEventSelectEmpty += new SelectionEventContextHandler(selectionEvents_OnSelectionEventSelectEmpty);
        selectionEvents.OnSelectionEventSelect += new SelectionEventContextHandler(selectionEvents_OnSelectionEventSelect);
        selectionEvents.OnSelectionEventUnSelect += new SelectionEventContextHandler(selectionEvents_OnSelectionEventUnSelect);
    }

    private void UnAdvise()
    {
        SelectionEvents selectionEvents = Application.EventManager.SelectionEvents as SelectionEvents;

        selectionEvents.OnSelectionEventSelectPermitted -= new SelectionEventQueryContextHandler(selectionEvents_OnSelectionEventSelectPermitted);
        selectionEvents.OnSelectionEventSelectEmpty -= new SelectionEventContextHandler(selectionEvents_OnSelectionEventSelectEmpty);
        selectionEvents.OnSelectionEventSelect -= new SelectionEventContextHandler(selectionEvents_OnSelectionEventSelect);
        selectionEvents.OnSelectionEventUnSelect -= new SelectionEventContextHandler(selectionEvents_OnSelectionEventUnSelect);

        selectionEvents.PopSelectionMode();
    }

    /// <summary>
    /// Only faces inside a ModelSelection are permitted; everything else keeps the false set first.
    /// </summary>
    private void selectionEvents_OnSelectionEventSelectPermitted(SelectionEventQueryContext context)
    {
        context.IsPermitted = false;
        Face face = context.Selection.PathedObject.Object as Face;
        if (face != null)
        {
            ModelSelection modelSelection = context.Selection as ModelSelection;
            if (modelSelection == null)
                return;

            context.IsPermitted = true;
        }
    }

    private void selectionEvents_OnSelectionEventSelect(SelectionEventContext context)
    {
        FreewayDocument freewayDocument = Application.ActiveDocument as FreewayDocument;
        Face face = context.Selection.PathedObject.Object as Face;
        if (face != null)
        {
            ModelSelection modelSelection = context.Selection as ModelSelection;
            // A face outside a ModelSelection leaves without changing the status bar or the
            // selection.
            if (modelSelection == null)
                return;

            // Collect applicable freeway body
            Body freewayBody = face.Payload.Body;
            mActiveBodies.Add(freewayBody);
            FreewayProviderInformationForBody providerInfo = freewayBody.ProviderInformation as FreewayProviderInformationForBody;
            mActiveBodyIDs.Add(providerInfo.mBodyID);

            mActiveComponent = freewayBody.Owner as FreewayComponent;
            mActiveDocument = mActiveComponent.Document as FreewayDocument;

            List<Face> affectedFaces = new List<Face>();
            // FIModelingUtil fills affectedFaces with the faces the last operation on this body
            // touched; the list may come back empty, which gives a count of zero.
            FIModelingUtil.GetLastAffectedFaces(freewayBody, affectedFaces);

            // Both sets are cleared first so that, after the loop, the selection holds only the
            // affected faces and not the face just picked.
            mActiveDocument.HighlightSet.Clear();
            mActiveDocument.SelectionSet.Clear();

            foreach (Face fce in affectedFaces)
            {
                // The path is rebuilt for every face: the active object is taken as a
                // ComponentInstance, and the chain goes through its child, the bodies collection,
                // this body, its faces collection and finally the face.
                PathedObject pathedObject = new PathedObject(mActiveDocument.ActiveModelSheet.EditContext.ActiveObject);
                ComponentInstance instance = pathedObject.Object as ComponentInstance;
                pathedObject.Push(instance.Child);
                pathedObject.Push(instance.Child.Bodies);
                pathedObject.Push(freewayBody);
                pathedObject.Push(freewayBody.Faces);
                pathedObject.Push(fce);
                // EnsurePathForModel turns the hand-built path into one the model's selection set
                // accepts.
                PathedObject pathedObjectToAdd = Autodesk.Catalyst.Components.Interfaces.Core.Singletons.PathedObjectUtility.EnsurePathForModel(pathedObject);

                mActiveDocument.SelectionSet.Add(pathedObjectToAdd);
            }

            // For example, three affected faces give the text ending in "= 3"; an empty list gives
            // "= 0".
            Application.StatusBarText = "Number of Affected faces in last operation = " + affectedFaces.Count.ToString();
            mActiveBodies.Clear();
            mActiveBodyIDs.Clear();
            // Redraws the document so the new selection of affected faces is shown at once.
            Document.Draw();
        }
        else
        {
            // Any picked object that is not a face reports "NIL" in place of a count.
            Application.StatusBarText = "Number of Affected faces in last operation = " + "NIL";
        }
    }

    /// <summary>
    /// Unselect is subscribed but does nothing, so removing a face from the selection leaves the
    /// status bar and the sets as they are.
    /// </summary>
    private void selectionEvents_OnSelectionEventUnSelect(SelectionEventContext context)
    {
    }

    private void selectionEvents_OnSelectionEventSelectEmpty(SelectionEventContext context)
    {
        End();
    }

    /// <summary>
    /// The prompt is set before the handlers are attached, so it is showing when the first pick
    /// arrives.
    /// </summary>
    public override void OnBegin()
    {
        Application.StatusBarText = "Select Face of body for which affected faces will be highlighted";
        Advise();
    }
    
    public override void OnSuspend()
    {
        UnAdvise();
    }

    public override void OnResume()
    {
        Advise();
    }

    public override void OnEnd(Interactor.ReasonsForEnding reason)
    {
        UnAdvise();
    }
}

namespace Autodesk.Catalyst.Freeway.PlugIns.TestCommands
{
    /// <summary>
    /// Registers the affected-faces tool under its command identifier and starts a new interactor
    /// on every execution.
    /// </summary>
    public class FreewayIncrementalFacetingTestCommand : Command
    {
        public FreewayIncrementalFacetingTestCommand(Application application)
            : base(application)
        {
        }

        ~FreewayIncrementalFacetingTestCommand()
        {
        }

        public override String UniqueIdentifier
        {
            get
            {
                return Names.Commands.IncrementalFacetingTestCommand;
            }
        }

        protected override void OnExecute()
        {
            FreewayIncrementalFacetingTestCommandInteractor interactor =
                new FreewayIncrementalFacetingTestCommandInteractor(Application, Application.ActiveDocument, this);
            // The interactor is kept only in a local, so after Begin the framework drives it until
            // it ends.
            interactor.Begin();
        }

        public override bool Enabled
        {
            get
            {
                return (null != Application.ActiveDocument);
            }
        }
    }
}
