/*
 * Registers a fixed set of test and debug commands with the host application and, in debug builds
 * only, builds a ribbon page whose buttons are wired to those commands. OnActivate stores the
 * application and subscribes to document-opened events, and OnDeactivate unsubscribes the same
 * handler. OnCreateUI finds each button's handler by looking up a command by name in the command
 * manager, so it depends on OnCreateCommands having run first. The control context created for the
 * ribbon is kept in a static field so that OnDestroyUI can delete it. After a document finishes
 * opening, the handler shows the toolbox panels and forces a redraw.
 */
using System;
using System.Drawing;
using Autodesk.Catalyst.Components.Controls.Objects;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Framework.Events;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Interfaces.Controls.Handlers;
using Autodesk.Catalyst.Components.Interfaces.Framework;
using Autodesk.Catalyst.Components.Interfaces.Framework.Events;
using Autodesk.Catalyst.Components.Interfaces.Types;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.PlugIns.TestCommands.Properties;
using Autodesk.Catalyst.Freeway.Properties;
using SApplication = Autodesk.Catalyst.Components.Framework.Objects.Application;
using SCommand = Autodesk.Catalyst.Components.Framework.Objects.Command;
using SIApplication = Autodesk.Catalyst.Components.Interfaces.Framework.IApplication;
using Names = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names;

namespace Autodesk.Catalyst.Freeway.PlugIns.PlugIn
{
    /// <summary>
    /// Plug-in the framework loads at startup. Every lifecycle method except OnActivate reads
    /// mApplication, so OnActivate must run first.
    /// </summary>
    public class TestCommandPlugIn : IPlugIn
    {
        #region Variables

        /// <summary>
        /// Concrete application set in OnActivate and shared by command creation, UI creation and
        /// the event handler.
        /// </summary>
        private SApplication mApplication = null;

        /// <summary>
        /// Static, so it is shared by all instances of this plug-in. It is assigned only in debug
        /// builds, when OnCreateUI builds the ribbon, and is the context OnDestroyUI deletes.
        /// </summary>
        private static ControlContext mControlContext = null;

        private static FreewayDocument mLastActiveDocument = null;

        #endregion Variables

        #region Constructors

        /// <summary>
        /// Default constructor.
        /// </summary>
        public TestCommandPlugIn()
        {
        }

        #endregion Constructors

        #region IPlugIn

        string IPlugIn.UniqueIdentifier
        {
            // Constant key that identifies this plug-in to the framework. The same string names
            // the control context created in OnCreateUI.
            get { return "FreewayTestCommandPlugIn"; }
        }

        PlugInFlags IPlugIn.Flags
        {
            // LoadOnStartup asks the framework to load this plug-in when the application starts,
            // not on demand.
            get { return PlugInFlags.LoadOnStartup; }
        }

        void IPlugIn.OnActivate(SIApplication application)
        {
            // The `as` cast gives null if the host passes a different IApplication implementation.
            // The next line would then throw NullReferenceException, so the concrete SApplication
            // is a precondition.
            mApplication = application as SApplication;
            DocumentEvents documentEvents = mApplication.EventManager.DocumentEvents;
            // Subscribes for the plug-in's active lifetime. The handler runs for each opened
            // document and filters inside by document type and timing.
            documentEvents.OnDocumentEventOpened += new DocumentOpenEventContextHandler(documentEvents_OnDocumentEventOpened);
        }

        void IPlugIn.OnDeactivate()
        {
            DocumentEvents documentEvents = mApplication.EventManager.DocumentEvents;
            // Removing a newly built delegate still detaches the one added in OnActivate, because
            // delegate equality compares the target instance and the method, not the delegate
            // object.
            documentEvents.OnDocumentEventOpened -= new DocumentOpenEventContextHandler(documentEvents_OnDocumentEventOpened);
        }

        void IPlugIn.OnCreateCommands()
        {
            // Each command gets the same application instance. OnCreateUI later finds them again
            // through this collection by command name.
            Commands commands = mApplication.CommandManager.Commands;
            commands.Add(new TestCommands.SelectionManagerTestCommand(mApplication));
            commands.Add(new TestCommands.FreewayTagDebugCommand(mApplication));
            commands.Add(new TestCommands.FreewayEntityCheckDebugCommand(mApplication));
            commands.Add(new TestCommands.FreewayFeatureDebugCommand(mApplication));
            commands.Add(new TestCommands.FreewayIncrementalFacetingTestCommand(mApplication));
            commands.Add(new TestCommands.FreewayReportEntitySelectionPointCommand(mApplication));
            commands.Add(new TestCommands.FreewaySelectObjectByPointCommand(mApplication));
            commands.Add(new TestCommands.FreewayBodyChecksumCommand(mApplication));
            commands.Add(new TestCommands.FreewayEdgeTagDebugCommand(mApplication));
            commands.Add(new TestCommands.FreewayMemoryDumpCommand(mApplication));
            commands.Add(new TestCommands.ApplicationStartupTimeCommand(mApplication));
            commands.Add(new TestCommands.CrashCommand(mApplication));
            commands.Add(new TestCommands.MemoryGarbageCollectionCommand(mApplication));
        }

        /// <summary>
        /// Commands added in OnCreateCommands are not removed here.
        /// </summary>
        void IPlugIn.OnDestroyCommands()
        {
        }

        void IPlugIn.OnCreateUI()
        {
            // Only add commands for debug builds
            if (Configuration.BuildType == Configuration.BuildTypeEnum.Debug)
            {
                // Every ribbon definition below is created inside this named context, so deleting
                // the context in OnDestroyUI removes them as a unit.
                mControlContext = mApplication.ControlManager.ControlContexts.Create("FreewayTestCommandPlugIn");

                ControlDefinitions controlDefinitions = mControlContext.ControlDefinitions;

                RibbonPage ribbonPageDesign = controlDefinitions.CreateRibbonPage("FreewayRibbon");
                ribbonPageDesign.Text = TestCommandRes.IDS_RIBBON_PAGE_DESIGN_TEXT;
                // Order places this page among the other ribbon pages. This value is five below
                // the largest uint.
                ribbonPageDesign.Order = uint.MaxValue - 5;

                RibbonPageGroup ribbonPageGroupEdit = controlDefinitions.CreateRibbonPageGroup("FreewayRibbonEdit");
                ribbonPageGroupEdit.Text = TestCommandRes.IDS_RIBBON_GROUP_PAGE_MODEL_TEXT;
                // The edit group is added to the page but gets no controls in this method.
                ribbonPageDesign.Groups.Add(ribbonPageGroupEdit);

                //Debug Group
                RibbonPageGroup ribbonPageGroupDebug = controlDefinitions.CreateRibbonPageGroup("FreewayRibbonDebug");
                ribbonPageGroupDebug.Text = TestCommandRes.IDS_RIBBON_GROUP_PAGE_DEBUG_TEXT;

                String commandName = Names.Commands.TagDebugCommand;
                // The button is created under the command's name. That same name is then used to
                // fetch its handler from the command manager.
                RibbonControlButton ribbonControl = controlDefinitions.CreateRibbonControlButton(commandName);
                ribbonControl.Text = TestCommandRes.IDS_TAG_DEBUG_BUTTON_TEXT;
                // Converts the bitmap resource to a Windows icon handle and wraps that handle in
                // an Icon, because the button takes an Icon rather than a bitmap.
                ribbonControl.Icon = Icon.FromHandle(FreewayResource.IconResetID.GetHicon());
                // The explicit cast throws InvalidCastException if the command registered under
                // this name does not implement IRibbonControlButtonHandler. Any new button must
                // therefore point at a command that implements it.
                ribbonControl.Handler = (IRibbonControlButtonHandler)mApplication.CommandManager.Commands[commandName];
                ribbonPageGroupDebug.Controls.Add(ribbonControl);

                commandName = Names.Commands.EdgeTagDebugCommand;
                ribbonControl = controlDefinitions.CreateRibbonControlButton(commandName);
                ribbonControl.Text = TestCommandRes.IDS_EDGE_TAG_BUTTON_TEXT;
                ribbonControl.Icon = Icon.FromHandle(FreewayResource.IconResetID.GetHicon());
                ribbonControl.Handler = (IRibbonControlButtonHandler)mApplication.CommandManager.Commands[commandName];
                ribbonPageGroupDebug.Controls.Add(ribbonControl);

                commandName = Names.Commands.FeatureDebugCommand;
                ribbonControl = controlDefinitions.CreateRibbonControlButton(commandName);
                ribbonControl.Text = TestCommandRes.IDS_FEATURE_DEBUG_BUTTON_TEXT;
                ribbonControl.Icon = Icon.FromHandle(FreewayResource.IconResetID.GetHicon());
                ribbonControl.Handler = (IRibbonControlButtonHandler)mApplication.CommandManager.Commands[commandName];
                ribbonPageGroupDebug.Controls.Add(ribbonControl);

                commandName = Names.Commands.FreewayEntityCheckDebugCommand;
                ribbonControl = controlDefinitions.CreateRibbonControlButton(commandName);
                // Uses a literal label instead of a TestCommandRes string, so this text is not
                // taken from the resource file.
                ribbonControl.Text = "BadSeedFaces";
                ribbonControl.Icon = Icon.FromHandle(FreewayResource.IconResetID.GetHicon());
                ribbonControl.Handler = (IRibbonControlButtonHandler)mApplication.CommandManager.Commands[commandName];
                ribbonPageGroupDebug.Controls.Add(ribbonControl);

                //Faceting Tools
                commandName = Names.Commands.IncrementalFacetingTestCommand;
                ribbonControl = controlDefinitions.CreateRibbonControlButton(commandName);
                ribbonControl.Text = TestCommandRes.IDS_INCREMENTAL_FACETING;
                // The faceting button uses its own icon resource instead of the reset icon shared
                // by most debug buttons.
                ribbonControl.Icon = Icon.FromHandle(FreewayResource.IconSoFaceLoop.GetHicon());
                ribbonControl.Handler = (IRibbonControlButtonHandler)mApplication.CommandManager.Commands[commandName];
                ribbonPageGroupDebug.Controls.Add(ribbonControl);

                //Memory Collection
                commandName = Names.Commands.MemoryDumpCommand;
                ribbonControl = controlDefinitions.CreateRibbonControlButton(commandName);
                ribbonControl.Text = "Start Memory Dump";
                ribbonControl.Icon = Icon.FromHandle(FreewayResource.IconResetID.GetHicon());
                ribbonControl.Handler = (IRibbonControlButtonHandler)mApplication.CommandManager.Commands[commandName];
                ribbonPageGroupDebug.Controls.Add(ribbonControl);

                commandName = Names.Commands.ApplicationStartupTimeCommand;
                ribbonControl = controlDefinitions.CreateRibbonControlButton(commandName);
                ribbonControl.Text = "Startup Time";
                ribbonControl.Icon = Icon.FromHandle(FreewayResource.IconResetID.GetHicon());
                ribbonControl.Handler = (IRibbonControlButtonHandler)mApplication.CommandManager.Commands[commandName];
                ribbonPageGroupDebug.Controls.Add(ribbonControl);

                commandName = Names.Commands.CrashFreewayCommand;
                ribbonControl = controlDefinitions.CreateRibbonControlButton(commandName);
                ribbonControl.Text = "Crash";
                // Uses a dedicated icon resource for this button.
                ribbonControl.Icon = Icon.FromHandle(FreewayResource.CrashFusion.GetHicon());
                ribbonControl.Handler = (IRibbonControlButtonHandler)mApplication.CommandManager.Commands[commandName];
                ribbonPageGroupDebug.Controls.Add(ribbonControl);

                //Add Debug Buttons
                ribbonPageDesign.Groups.Add(ribbonPageGroupDebug);

                commandName = Names.Commands.MemoryGarbageCollectionCommand;
                ribbonControl = controlDefinitions.CreateRibbonControlButton(commandName);
                ribbonControl.Text = "GC";
                // This button is added to the debug group after that group has already been added
                // to the page, so it goes through the same group object.
                ribbonControl.Icon = Icon.FromHandle(FreewayResource.gc_32x32.GetHicon());
                ribbonControl.Handler = (IRibbonControlButtonHandler)mApplication.CommandManager.Commands[commandName];
                ribbonPageGroupDebug.Controls.Add(ribbonControl);

                //Add Debug Buttons
                ribbonPageDesign.Groups.Add(ribbonPageGroupDebug);

                //Groups for Internal Python Automation
                RibbonPageGroup ribbonPageGroupAutomation = controlDefinitions.CreateRibbonPageGroup("FreewayRibbonAutomation");
                // A third group holds the buttons for internal Python automation, separate from
                // the debug group.
                ribbonPageGroupAutomation.Text = TestCommandRes.IDS_RIBBON_PAGE_AUTOMATION_TEXT;
                commandName = Names.Commands.ReportEntitySelectionPointCommand;
                ribbonControl = controlDefinitions.CreateRibbonControlButton(commandName);
                // Label comes from the resource file, like most other labels here.
                ribbonControl.Text = TestCommandRes.IDS_POINT_ON_ENTITY_BUTTON_TEXT;
                ribbonControl.Icon = Icon.FromHandle(FreewayResource.IconResetID.GetHicon());
                ribbonControl.Handler = (IRibbonControlButtonHandler)mApplication.CommandManager.Commands[commandName];
                ribbonPageGroupAutomation.Controls.Add(ribbonControl);

                commandName = Names.Commands.SelectObjectByPointCommand;
                ribbonControl = controlDefinitions.CreateRibbonControlButton(commandName);
                ribbonControl.Text = TestCommandRes.IDS_SELECT_BY_POINT_BUTTON_TEXT;
                ribbonControl.Icon = Icon.FromHandle(FreewayResource.IconResetID.GetHicon());
                ribbonControl.Handler = (IRibbonControlButtonHandler)mApplication.CommandManager.Commands[commandName];
                ribbonPageGroupAutomation.Controls.Add(ribbonControl);

                commandName = Names.Commands.BodyChecksumCommand;
                ribbonControl = controlDefinitions.CreateRibbonControlButton(commandName);
                ribbonControl.Text = TestCommandRes.IDS_BODY_CHECKSUM_TEXT;
                ribbonControl.Icon = Icon.FromHandle(FreewayResource.IconResetID.GetHicon());
                ribbonControl.Handler = (IRibbonControlButtonHandler)mApplication.CommandManager.Commands[commandName];
                ribbonPageGroupAutomation.Controls.Add(ribbonControl);

                //Add Automation Buttons
                ribbonPageDesign.Groups.Add(ribbonPageGroupAutomation);

                //Add Ribbon Tab
                mApplication.ControlManager.Ribbon.Pages.Add(ribbonPageDesign);
            }
        }

        void IPlugIn.OnDestroyUI()
        {
            // Deletes the context created in OnCreateUI, which removes the ribbon definitions made
            // within it.
            mApplication.ControlManager.ControlContexts.Delete(mControlContext);
        }

        RegisteredTypeFactories IPlugIn.RegisteredTypeFactories
        {
            get
            {
                // Returns a new, empty collection on every read, so this plug-in registers no type
                // factories.
                RegisteredTypeFactories registeredTypeFactories = new RegisteredTypeFactories();
                return registeredTypeFactories;
            }
        }

        /// <summary>
        /// The plug-in adds nothing to the properties UI.
        /// </summary>
        void IPlugIn.OnCreatePropertiesUI(IPropertyUI propUI)
        {
        }

        IFrameworkSettings IPlugIn.Settings
        {
            // Returning null means the plug-in supplies no framework settings object.
            get { return null; }
        }

        #endregion //IPlugIn

        #region Event Handlers

        private void documentEvents_OnDocumentEventOpened(DocumentOpenEventContext context)
        {
            // The `as` cast makes the handler ignore documents that are not FreewayDocument.
            FreewayDocument document = context.Document as FreewayDocument;
            if (document != null)
            {
                // The open event can arrive with more than one timing. Acting only on Post means
                // the document has finished loading before panels are shown and it is drawn.
                if (EventContextTiming.Post == context.Timing)
                {
                    // Toolbox panel support can be absent, so the null check avoids a
                    // NullReferenceException before visibility is set.
                    if (mApplication.MDIParent.ControlSupport.SupportForToolboxPanels != null)
                        mApplication.MDIParent.ControlSupport.SupportForToolboxPanels.Visible = true;

                    // Force a draw of the document after loading.
                    document.Draw();
                }
            }
        }

        #endregion Event Handlers
    }
}
