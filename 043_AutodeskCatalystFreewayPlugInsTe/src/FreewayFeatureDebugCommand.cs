/*
 * Implements a face-picking debug tool. The command starts an interactor that switches picking to
 * faces and turns each accepted pick into one or more FeatureDebugRequest change requests, which
 * it hands to the active FreewayDocument. A feature picked directly is remembered during the
 * permission check and sent on the next select. A picked face is traced back to every feature of
 * its owning component that lists the face's tag id. Handlers are attached on begin and resume,
 * detached on suspend and end, and an empty pick ends the interactor.
 */
using System;

using Autodesk.Catalyst.Components.Framework.Events;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Framework.Commands;
using Autodesk.Catalyst.Components.Body.Selections;
using Autodesk.Catalyst.Components.Body.Objects;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.Components.FITag;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Autodesk.Catalyst.Freeway.Components.FreewayFramework;
using Autodesk.Catalyst.Freeway.Components.ComponentRequests;
using Names = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names;

namespace Autodesk.Catalyst.Freeway.PlugIns.TestCommands
{
    #region Interactor

    public class FreewayFeatureDebugCommandInteractor : Interactor
    {
        /// <summary>
        /// Feature accepted by the permission handler and waiting to be sent by the next select
        /// event; it is reset to null once its request is processed, so each pick sends it only
        /// once.
        /// </summary>
        private FreewayFeature mFreewayFeature;

        public FreewayFeatureDebugCommandInteractor(Application application, Document document, Command command) : base(application, document, command)
        {
        }

        /// <summary>
        /// Pushes face selection mode and subscribes the three selection handlers; each call must
        /// be matched by one UnAdvise, which pops the mode again.
        /// </summary>
        private void Advise()
        {
            SelectionEvents selectionEvents = Application.EventManager.SelectionEvents as SelectionEvents;
            selectionEvents.PushSelectionMode(FaceSelectionMode.Instance);
            selectionEvents.OnSelectionEventSelectPermitted += new SelectionEventQueryContextHandler(selectionEvents_OnSelectionEventSelectPermitted);
            selectionEvents.OnSelectionEventSelectEmpty += new SelectionEventContextHandler(selectionEvents_OnSelectionEventSelectEmpty);
            selectionEvents.OnSelectionEventSelect += new SelectionEventContextHandler(selectionEvents_OnSelectionEventSelect);
        }

        /// <summary>
        /// Unsubscribes with fresh delegates, which still detach because delegate equality compares
        /// target and method; the mode is popped last so the stack returns to its state before
        /// Advise.
        /// </summary>
        private void UnAdvise()
        {
            SelectionEvents selectionEvents = Application.EventManager.SelectionEvents as SelectionEvents;

            selectionEvents.OnSelectionEventSelectPermitted -= new SelectionEventQueryContextHandler(selectionEvents_OnSelectionEventSelectPermitted);
            selectionEvents.OnSelectionEventSelectEmpty -= new SelectionEventContextHandler(selectionEvents_OnSelectionEventSelectEmpty);
            selectionEvents.OnSelectionEventSelect -= new SelectionEventContextHandler(selectionEvents_OnSelectionEventSelect);

            selectionEvents.PopSelectionMode();
        }

        /// <summary>
        /// Starts from "not permitted": a face is allowed only when the selection is a
        /// ModelSelection, and a face outside a ModelSelection returns before the feature check
        /// below.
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

            // A picked feature is accepted and also stored here, because the select event that
            // follows reads mFreewayFeature rather than the selection.
            FreewayFeature feature = context.Selection.PathedObject.Object as FreewayFeature;
            if (feature != null)
            {
                mFreewayFeature = feature;
                context.IsPermitted = true;
            }
        }

        private void selectionEvents_OnSelectionEventSelect(SelectionEventContext context)
        {

            FreewayDocument freewayDocument = Application.ActiveDocument as FreewayDocument;
            // A stored feature gets its own request before any face handling, so one select event
            // can produce requests for both a feature and a face.
            if (mFreewayFeature != null)
            {
                FeatureDebugRequest featureDebugRequest = new FeatureDebugRequest(mFreewayFeature);
                FreewayStatus requestStatus = new FreewayStatus();
                freewayDocument.ProcessChangeRequest(featureDebugRequest, ref requestStatus);

                mFreewayFeature = null;
            }

            Face face = context.Selection.PathedObject.Object as Face;
            if (face != null)
            {
                ModelSelection modelSelection = context.Selection as ModelSelection;
                if (modelSelection == null)
                    return;

                // The face's tag id is the key that ties the picked face to the features that
                // built it.
                FreewayProviderInformationForFace providerInfo = face.ProviderInformation as FreewayProviderInformationForFace;
                TagIdType faceID = providerInfo.mFaceID;

                Body body = face.Payload.Body;

                FreewayComponent component = body.Owner as FreewayComponent;
                // Every feature of the owning component is checked, so a face listed by two
                // features gives two separate requests.
                foreach (FreewayFeature feature in component.Features)
                {
                    // Find returns the matching tag id, or the default value when no entry equals
                    // faceID; a non-null result means this feature owns the face.
                    if (feature.Faces.Find(delegate(TagIdType tagId) { return faceID == tagId; }) != null)
                    {
                        FeatureDebugRequest featureDebugRequest = new FeatureDebugRequest(feature);
                        FreewayStatus requestStatus = new FreewayStatus();
                        freewayDocument.ProcessChangeRequest(featureDebugRequest, ref requestStatus);
                    }
                }
            }
        }

        /// <summary>
        /// Picking empty space is the way out of the tool: it ends the interactor, whose OnEnd then
        /// unsubscribes.
        /// </summary>
        private void selectionEvents_OnSelectionEventSelectEmpty(SelectionEventContext context)
        {
            End();
        }

        public override void OnBegin()
        {
            SelectionSet mySelectionSet = Document.SelectionSet;
            // Clears any selection left from before so the first pick starts from an empty set.
            if (0 < mySelectionSet.Count)
                mySelectionSet.Clear();

            Advise();
        }

        /// <summary>
        /// Suspend and resume mirror each other so handlers never stay attached while another
        /// interactor is in charge.
        /// </summary>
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

    #endregion

    #region Command

    public class FreewayFeatureDebugCommand : Command
    {
        private FreewayFeatureDebugCommandInteractor mInteractor = null;

        public FreewayFeatureDebugCommand(Application application)
            : base(application)
        {
        }

        ~FreewayFeatureDebugCommand()
        {
        }

        public override String UniqueIdentifier
        {
            get
            {
                return Names.Commands.FeatureDebugCommand;
            }
        }

        protected override void OnExecute()
        {
            // Each execution builds a new interactor bound to the current active document and
            // replaces the stored reference.
            mInteractor = new FreewayFeatureDebugCommandInteractor(Application, Application.ActiveDocument, this);
            mInteractor.Begin();
        }

        public override bool Enabled
        {
            get
            {
                // The command can run only while some document is active, since the interactor
                // needs one to select in.
                return (null != Application.ActiveDocument);
            }
        }

        public void OnEnd()
        {
        }

        public override bool IsSelectionUsed()
        {
            // Tells the framework that this command works through the selection.
            return true;
        }
    }

    #endregion
}
