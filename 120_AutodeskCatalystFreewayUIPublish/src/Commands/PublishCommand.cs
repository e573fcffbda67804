/*
 * Base class for publish commands: a subclass supplies the Publisher, and DoPublish runs it while
 * listening to the view-dirtied event from the application's event manager. For as long as that
 * handler is attached, each view-dirtied notification repositions the cells of every visible table
 * annotation in the active component. The handler is then detached, so handlers don't pile up
 * across runs.
 */
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Framework.Events;
using Autodesk.Catalyst.Components.Interfaces.Framework.Events;
using Autodesk.Catalyst.Components.Display.Events;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Components.Annotations.Objects;

using UIPublishCommands = Autodesk.Catalyst.Freeway.UI.PublishCommands;
using UIPublishCommandsObjects = Autodesk.Catalyst.Freeway.UI.PublishCommands.Objects;
using ACPlugInsFreewayObjects = Autodesk.Catalyst.Freeway.PlugIns.Objects;
using UIPublishCommandsPlugIn = Autodesk.Catalyst.Freeway.UI.PublishCommands.PlugIn;

namespace Autodesk.Catalyst.Freeway.UI.PublishCommands.Commands
{
    public abstract class PublishCommand : Command
    {
        #region Constructors
        public PublishCommand(Application application)
            : base(application)
        { }
        #endregion

        #pragma warning disable 108

        #region ACObjects::ICommandProvider/Public Properties

        public override string UniqueIdentifier
        {
            get { return UIPublishCommandsPlugIn.Globals.PublishCommand; }
        }

        #endregion
        #pragma warning restore 108

        #region Public Properties

        /// <summary>
        /// Returns the application's active document when it is a FreewayDocument, and null
        /// otherwise.
        /// </summary>
        public ACPlugInsFreewayObjects.FreewayDocument ActiveDocument
        {
            get { var doc = Application.ActiveDocument as ACPlugInsFreewayObjects.FreewayDocument;
                return doc == null ? null : doc as ACPlugInsFreewayObjects.FreewayDocument; }
        }

        #endregion
        #region Public Methods
        /// <summary>
        /// Subscribes before publishing and unsubscribes afterwards, so the table fix-up runs only
        /// for view changes raised during Publish. When Publisher is null nothing is published, but
        /// the subscribe and unsubscribe pair still runs.
        /// </summary>
        public void DoPublish(UIPublishCommandsObjects.PublishOptions options)
        {
            Advise();
            if(this.Publisher!=null)
            {
                this.Publisher.Publish(options);
            }
            UnAdvise();
        }
         #region Abstract Properties
         /// <summary>
         /// Each concrete command supplies this. DoPublish skips publishing when it is null.
         /// </summary>
         public abstract UIPublishCommandsObjects.Publisher Publisher
         {
             get;
         }
         #endregion

        #endregion
        #region Non-public Methods & Event Handlers
        private void UnAdvise()
        {
            EventManager application_events = Application.EventManager;
            // Advise and UnAdvise must look up the same named events object and use the same
            // handler method, so the removal matches the earlier addition.
            ViewEvents view_events = application_events["Catalyst-Events-ViewEvents"] as ViewEvents;
            view_events.ViewDirtied -= new ViewEventHandler(this.ViewEvents_ViewDirtied);
        }

        private void Advise()
        {
            EventManager application_events = this.Application.EventManager;
            ViewEvents view_events = application_events["Catalyst-Events-ViewEvents"] as ViewEvents;
            view_events.ViewDirtied += new ViewEventHandler(this.ViewEvents_ViewDirtied);
        }

        /// <summary>
        /// Walks the active component's annotations on each notification. The as-cast skips any
        /// annotation that is not a TableAnnotation.
        /// </summary>
        private void ViewEvents_ViewDirtied(object sender, ViewEventContext ctx)
        {
           
            Annotations annotations = this.ActiveDocument.ActiveComponent.Annotations;
            foreach (Annotation annotation in annotations)
            {
                TableAnnotation tableAnnotation = annotation as TableAnnotation;
                if (tableAnnotation != null && tableAnnotation.Visibility)
                {
                    tableAnnotation.RepositionCells(false, false);
                }
            }
        }
        #endregion
    }
}
