/*
 * Registers a set of clipboard commands with the host application and shows the toolbox panels
 * once a document has opened. OnActivate stores the application and subscribes to document-opened
 * events, and OnDeactivate removes that same handler. OnCreateCommands adds five commands to the
 * application's command collection. OnCreateUI makes a named control context that OnDestroyUI
 * deletes. OnActivate must run before the other callbacks that read mApplication, or those
 * callbacks dereference null.
 */
using System;
using Autodesk.Catalyst.Freeway.CommandFramework;
using Autodesk.Catalyst.Components.Controls.Objects;
using Autodesk.Catalyst.Components.Framework.Events;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Interfaces.EventManagement;
using Autodesk.Catalyst.Components.Interfaces.Framework;
using Autodesk.Catalyst.Components.Interfaces.Framework.Events;
using Autodesk.Catalyst.Components.Interfaces.Types;
using Autodesk.Catalyst.Components.Model.Types;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Autodesk.Catalyst.Freeway.Controls.SelectOther;
using Autodesk.Catalyst.Freeway.PlugIns.ClipboardCommands;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.PlugIns.ContextMenu;


namespace Autodesk.Catalyst.Freeway.PlugIns.PlugIn
{
    /// <summary>
    /// Represents the clipboard commands PlugIn package.
    /// </summary>
    public class ClipboardCommandsPlugIn : IPlugIn
    {
        private Autodesk.Catalyst.Components.Framework.Objects.Application mApplication;

        #region Class Properties
        /// <summary>
        /// Static, so every instance shares it; OnDestroyUI deletes whichever context OnCreateUI
        /// created last.
        /// </summary>
        private static ControlContext mControlContext;
        #endregion

        /// <summary>
        /// The constructor.
        /// </summary>
        public ClipboardCommandsPlugIn()
        {
            // Empty constructor
        }


        /// <summary>
        /// The same text is used as the control context name in OnCreateUI.
        /// </summary>
        string IPlugIn.UniqueIdentifier
        { get { return "FreewayClipboardCommandsPlugIn"; } }

        PlugInFlags IPlugIn.Flags
        { get { return PlugInFlags.Application; } }

        void IPlugIn.OnActivate(IApplication application)
        {
            // The application must be the concrete framework Application class; otherwise the cast
            // yields null and the next line throws.
            mApplication = application as Autodesk.Catalyst.Components.Framework.Objects.Application;
            DocumentEvents documentEvents = mApplication.EventManager.DocumentEvents;
            documentEvents.OnDocumentEventOpened += new DocumentOpenEventContextHandler(documentEvents_OnDocumentEventOpened);
        }


        void IPlugIn.OnDeactivate()
        {
            DocumentEvents documentEvents = mApplication.EventManager.DocumentEvents;
            // Removing works with a fresh delegate because delegates compare equal when their
            // target and method match, so this detaches the handler added in OnActivate.
            documentEvents.OnDocumentEventOpened -= new DocumentOpenEventContextHandler(documentEvents_OnDocumentEventOpened);
        }


        void IPlugIn.OnCreateCommands()
        {
            // Each command gets the stored application, so this needs OnActivate to have run
            // first.
            Commands cmds = mApplication.CommandManager.Commands;

            //Add the commands to Freeway
            cmds.Add(new CopyObjectsCommand(mApplication));
            cmds.Add(new CutObjectsCommand(mApplication));
            cmds.Add(new PasteObjectsCommand(mApplication));
            cmds.Add(new PasteNewComponentCommand(mApplication));
            cmds.Add(new MakeComponentIndependentCommand(mApplication));
        }//onCreateCommands

        void IPlugIn.OnDestroyCommands()
        {
            // Unused function - Needed for the interface.
        }

        void IPlugIn.OnCreateUI()
        {
            mControlContext = mApplication.ControlManager.ControlContexts.Create("FreewayClipboardCommandsPlugIn");
            ControlDefinitions controlDefs = mControlContext.ControlDefinitions;                           
        }

        void IPlugIn.OnDestroyUI()
        {
            // Deletes the context stored by OnCreateUI; if OnCreateUI never ran, the static field
            // is still null when it is passed here.
            mApplication.ControlManager.ControlContexts.Delete(mControlContext);
        }

        RegisteredTypeFactories IPlugIn.RegisteredTypeFactories
        {
            get
            {
                // Each read returns a new, empty collection, so no type factories are registered.
                RegisteredTypeFactories factories = new RegisteredTypeFactories();
               
                return factories;
            }
        }

        void IPlugIn.OnCreatePropertiesUI(IPropertyUI propUI)
        {
        }

        /// <summary>
        /// No settings object is provided.
        /// </summary>
        IFrameworkSettings IPlugIn.Settings
        { get { return null; } }

        /// <summary>
        /// Sets the toolbox panel to visible after the event is open
        /// </summary>
        private void documentEvents_OnDocumentEventOpened(DocumentOpenEventContext context)
        {
            // Guard against a non-FreewayDocument being passed in.
            FreewayDocument document = context.Document as FreewayDocument;
            // The event can carry other timings; only the Post timing for a FreewayDocument
            // triggers the drawing.
            if ((document != null) && (EventContextTiming.Post == context.Timing))
            {
                //if Toolbox panels initialized - in case of retry load its visible
                if(null != mApplication.MDIParent.ControlSupport.SupportForToolboxPanels)
                {
                    // The null check skips this step while the toolbox panels are not yet
                    // initialized; the document is drawn either way.
                    mApplication.MDIParent.ControlSupport.SupportForToolboxPanels.Visible = true;
                }
                //Draw the current active document
                document.Draw();                

            }
        }
    }
}
