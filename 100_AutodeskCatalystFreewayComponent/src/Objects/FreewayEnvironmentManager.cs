/*
 * Tracks whether the active document's current sheet is a 3D or a 2D Freeway sheet and keeps the
 * application's UI in step with it. Once Advise is called, document opened and activated events
 * (at their After timing) recompute the environment and raise the application's
 * environment-changed event. That event comes back to this manager, which recomputes again and
 * refreshes the command UI. A recursive pass over the component tree shows work features and
 * origins in 3D and hides them in 2D. The finalizer detaches the handlers.
 */
using Autodesk.Catalyst.Components.Model;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Framework.Events;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

namespace Autodesk.Catalyst.Freeway.Components.Application.Objects
{
    public class FreewayEnvironmentManager
    {
        private readonly Autodesk.Catalyst.Components.Framework.Objects.Application mApplication = null;
        /// <summary>
        /// Stays UNKNOWN until the first successful SetActiveEnvironment, and keeps its last value
        /// whenever no Freeway document or active sheet is found.
        /// </summary>
        private FreewayEnvironment mActiveEnvironment = FreewayEnvironment.ENVIRONMENT_UNKNOWN;

        public FreewayEnvironmentManager(Autodesk.Catalyst.Components.Framework.Objects.Application application)
        {
            mApplication = application;
        }

        /// <summary>
        /// Detaches the handlers that Advise attached, so the event sources no longer call back
        /// into this instance.
        /// </summary>
        ~FreewayEnvironmentManager()
        {
            UnAdvise();
        }

        /// <summary>
        /// Must be called after construction before any tracking happens; each call adds another
        /// copy of each handler, so calling it twice makes every event run twice.
        /// </summary>
        public void Advise()
        {
            mApplication.EventManager.DocumentEvents.OnDocumentEventOpened += new DocumentOpenEventContextHandler(DocumentEvents_OnDocumentEventOpened);
            mApplication.EventManager.DocumentEvents.OnDocumentEventActivated += new DocumentEventContextHandler(DocumentEvents_OnDocumentEventActivated);
            mApplication.EventManager.DocumentEvents.OnDocumentEventDeactivated += new DocumentEventContextHandler(DocumentEvents_OnDocumentEventDeactivated);
            mApplication.ApplicationEvents.OnEnvironmentChanged += new ApplicationEventContextHandler(AppEvents_OnEnvironmentChanged);
        }

        private void UnAdvise()
        {
            // Only EventManager is checked for null, and ApplicationEvents is used under the same
            // guard.
            if (mApplication.EventManager != null)
            {
                mApplication.EventManager.DocumentEvents.OnDocumentEventOpened -= DocumentEvents_OnDocumentEventOpened;
                mApplication.EventManager.DocumentEvents.OnDocumentEventActivated -= DocumentEvents_OnDocumentEventActivated;
                mApplication.EventManager.DocumentEvents.OnDocumentEventDeactivated -= DocumentEvents_OnDocumentEventDeactivated;
                mApplication.ApplicationEvents.OnEnvironmentChanged -= AppEvents_OnEnvironmentChanged;
            }
        }

        /// <summary>
        /// A value set here is overwritten by the next opened, activated or environment-changed
        /// event.
        /// </summary>
        public FreewayEnvironment ActiveEnvironment
        {
            get { return mActiveEnvironment; }
            set { mActiveEnvironment = value; }
        }

        public bool IsEnvironment3D
        {
            get { return (mActiveEnvironment == FreewayEnvironment.ENVIRONMENT_3D); }
        }

        public bool IsEnvironment2D
        {
            get { return (mActiveEnvironment == FreewayEnvironment.ENVIRONMENT_2D); }
        }

        /// <summary>
        /// Uses the component definition of the active sheet's model: Model for a 3D sheet, Model2D
        /// for a 2D sheet. With no document or another sheet type, cd stays null and nothing is
        /// updated.
        /// </summary>
        private void UpdateWorkGeometries()
        {
            ComponentDefinition cd = null;

            if (mApplication.ActiveDocument != null)
            {
                ModelSheet3D ms3D = mApplication.ActiveDocument.ActiveSheet as ModelSheet3D;
                if (ms3D != null)
                {
                    cd = ms3D.Model.ComponentDefinition;
                }

                // Runs even after the 3D check, so if the sheet matches both casts, the 2D
                // definition wins.
                ModelSheet2D ms2D = mApplication.ActiveDocument.ActiveSheet as ModelSheet2D;
                if (ms2D != null)
                {
                    cd = ms2D.Model2D.ComponentDefinition;
                }
            }

            if (cd != null)
            {
                UpdateWorkGeometriesVisibility(cd);
            }
        }

        /// <summary>
        /// Walks depth-first: each referenced instance's child is treated as a FreewayComponent and
        /// then recursed into as a definition. In 3D both WorkFeatures and Origin become visible,
        /// in 2D both become hidden, and in UNKNOWN they are left as they are. A definition with no
        /// referenced instances ends the recursion.
        /// </summary>
        private void UpdateWorkGeometriesVisibility(ComponentDefinition gcComponent)
        {
            if (gcComponent.ReferencedComponentInstances.Count > 0)
            {
                FreewayComponent fComponent;
                foreach (ComponentInstance ci in gcComponent.ReferencedComponentInstances)
                {
                    fComponent = ci.Child as FreewayComponent;
                    if (fComponent.WorkFeatures != null)
                    {
                        if (IsEnvironment3D)
                        {
                            fComponent.WorkFeatures.Visible = true;
                        }
                        else if (IsEnvironment2D)
                        {
                            fComponent.WorkFeatures.Visible = false;
                        }
                    }
                    if (fComponent.Origin != null)
                    {
                        if (IsEnvironment3D)
                        {
                            fComponent.Origin.Visible = true;
                        }
                        else if (IsEnvironment2D)
                        {
                            fComponent.Origin.Visible = false;
                        }
                    }
                    UpdateWorkGeometriesVisibility(fComponent);
                }
            }
        }

        /// <summary>
        /// Checks the 3D type first, so a sheet that matches both types counts as 3D. The early
        /// returns keep the previous environment rather than resetting it to UNKNOWN.
        /// </summary>
        private void SetActiveEnvironment()
        {
            FreewayDocument fDocument = mApplication.ActiveDocument as FreewayDocument;
            if (fDocument == null)
            {
                return;
            }

            Sheet sheet = ((Document)fDocument).ActiveSheet;
            if (sheet == null)
            {
                return;
            }

            if (sheet is FreewaySheet3D)
            {
                mActiveEnvironment = FreewayEnvironment.ENVIRONMENT_3D;
            }
            else if (sheet is FreewaySheet2D)
            {
                mActiveEnvironment = FreewayEnvironment.ENVIRONMENT_2D;
            }
            else
            {
                mActiveEnvironment = FreewayEnvironment.ENVIRONMENT_UNKNOWN;
            }
        }

        #region Event Handlers

        private void DocumentEvents_OnDocumentEventOpened(DocumentEventContext context)
        {
            // Acts only on the After notification, when the opened document is in place, and
            // ignores the Before timing.
            if (context.Timing == Autodesk.Catalyst.Components.Interfaces.Framework.Events.EventContextTiming.After)
            {
                SetActiveEnvironment();
                // Raising this event leads back to AppEvents_OnEnvironmentChanged on this manager,
                // which recomputes the environment and refreshes the UI.
                mApplication.ApplicationEvents.FireEnvironmentChange(new ApplicationEventContext(mApplication, this, Autodesk.Catalyst.Components.Interfaces.Framework.Events.EventContextTiming.After));
            }
        }

        private void DocumentEvents_OnDocumentEventActivated(DocumentEventContext context)
        {
            if (context.Timing == Autodesk.Catalyst.Components.Interfaces.Framework.Events.EventContextTiming.After)
            {
                // Activation switches the active sheet's document, so the environment is
                // recomputed before listeners are told.
                SetActiveEnvironment();
                mApplication.ApplicationEvents.FireEnvironmentChange(new ApplicationEventContext(mApplication, this, Autodesk.Catalyst.Components.Interfaces.Framework.Events.EventContextTiming.After));
            }
        }

        private void DocumentEvents_OnDocumentEventDeactivated(DocumentEventContext context)
        {
            if (context.Timing == Autodesk.Catalyst.Components.Interfaces.Framework.Events.EventContextTiming.After)
            {
                Document doc = context.Document;
            }
        }

        /// <summary>
        /// Recomputes from the active sheet instead of reading the event context, so the stored
        /// value matches the sheet no matter who raised the event. UpdateUI then runs after the new
        /// value is stored.
        /// </summary>
        private void AppEvents_OnEnvironmentChanged(ApplicationEventContext context)
        {
            SetActiveEnvironment();
            mApplication.CommandManager.UpdateUI();
        }

        #endregion
    }
}
