/*
 * Hosts the desktop application object: it starts the modeler, reads the process arguments, builds
 * the application menu, Quick Access Toolbar and Help menu, and wires application, document and
 * menu events. The menu is built first, and the static control context it stores is later read
 * while the toolbar and Help menu are built. PostInitialize loads three settings objects. OnReady
 * then registers OnClose, which writes those settings back when the application closes.
 * OnProcessCommandLine opens a file named on the command line and may export it, or it switches
 * the application into external-application mode through HandleExtAppArg. OnDocumentEventClosed
 * and the menu-opening handler undo or adjust that mode later.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Text;
using System.Windows.Forms;
using Autodesk.Catalyst.Components.Controls.Events;
using Autodesk.Catalyst.Components.Controls.Objects;
using Autodesk.Catalyst.Components.Core.Localization;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Core.Win32;
using Autodesk.Catalyst.Components.Framework.Events;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Framework.Services;
using Autodesk.Catalyst.Components.Framework.Utilities;
using Autodesk.Catalyst.Components.Interfaces.Controls.Objects;
using Autodesk.Catalyst.Components.Interfaces.Controls.Handlers;
using Autodesk.Catalyst.Components.Interfaces.Controls.Support;
using Autodesk.Catalyst.Components.Interfaces.Framework;
using Autodesk.Catalyst.Components.Interfaces.Framework.Services;
using Autodesk.Catalyst.Components.Interfaces.Outcomes;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Components.OverlayControls.Menus;
using Autodesk.Catalyst.Components.UI.Controls.Utility;
using Autodesk.Catalyst.Freeway.Components.Application.Services;
using Autodesk.Catalyst.Freeway.Components.FIDwgUtility;
using Autodesk.Catalyst.Freeway.Components.FIModeling;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Autodesk.Catalyst.Freeway.Components.FusionRemoteControl;
using Autodesk.Catalyst.Freeway.FreewayResources;
using Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects.Clipboard;
using Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects.Settings;
using Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects.Utils;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.Properties;
using Autodesk.Catalyst.PlugIns.ACSupport.Objects;
using Autodesk.Catalyst.UI.Common.HUDs;
using Autodesk.Catalyst.UI.Common.Utility;
using Autodesk.Catalyst.UI.Controls.Dialog;

namespace Autodesk.Catalyst.Freeway.Components.Application.Objects
{
    public partial class Application : Autodesk.Catalyst.Components.Framework.Objects.Application, IFreewayApplication
    {
        /// <summary>
        /// Starts the modeler before anything else in the constructor, then creates the environment
        /// manager unless one is already set. It installs the command-line manager and, when the
        /// arguments mark an external invocation, records the external application name.
        /// </summary>
        public Application()
        {
            FIModelingUtil.StartModeler();
            if (null == mEnvironmentManager)
                mEnvironmentManager = new FreewayEnvironmentManager(this);

            // The command-line manager is built once from the full process argument array and
            // replaces the base CommandLineManager. Because of this, the later casts to
            // FreewayCommandLineManager in ShowWelcomeScreen and in the FreewayCommandLineManager
            // property succeed.
            FreewayCommandLineManager cmdLineMgr = new FreewayCommandLineManager(Environment.GetCommandLineArgs());
            base.CommandLineManager = cmdLineMgr;
            // This flag is read by ShowWelcomeScreen, which returns early when it is true.
            // HandleExtAppArg can also set it later, and OnDocumentEventClosed clears it.
            mbInvokedFromExternalApp = cmdLineMgr.ExternalInvoke ;
            if ( mbInvokedFromExternalApp )
            {
                mExternalAppName = cmdLineMgr.ExternalApplicationName;
                // An empty name is replaced by a fixed default, so mExternalAppName is never left
                // empty once external invocation is detected here. The Length access requires
                // ExternalApplicationName to be non-null.
                if ( 0 == mExternalAppName.Length)
                    mExternalAppName = "Inventor";
            }
        }
        /// <summary>
        /// The finalizer runs on the garbage collector's finalizer thread, at a time the
        /// application does not control, and only calls the utility's assertion.
        /// </summary>
        ~Application()
        {
            FIDwgUtil.AssertDia();
        }
        /// <summary>
        /// Creates a new document of the registered document type through the base Documents
        /// collection.
        /// </summary>
        public override Autodesk.Catalyst.Components.Framework.Objects.Document OpenDocument()
        {
            // Deactivate the actual current database (acdbCurDwg) so that the next time we created a HoopsModelerDwg
            // it would actually have to live in memory.
            FIDwgUtil.DeactivateCurrentDatabase();

            // Because of the as cast, a document that is not a FreewayDocument comes back as null
            // rather than raising an exception, so callers must handle a null result.
            return base.Documents.Add(Freeway.PlugIns.PlugIn.Globals.RegisteredTypes.FreewayDocument) as FreewayDocument;
        }

        /// <summary>
        /// Supplies the application-specific clipboard. It passes this application so the clipboard
        /// is tied to the instance that created it.
        /// </summary>
        protected override Catalyst.Components.Framework.Objects.Clipboard CreateClipboard()
        {
            return new FreewayClipboard(this);
        }
        /// <summary>
        /// Returns a default-constructed information object; no fields are filled in here.
        /// </summary>
        protected override Catalyst.Components.Core.Utility.ApplicationInformation GetApplicationInformation()
        {
            Catalyst.Components.Core.Utility.ApplicationInformation info = new Catalyst.Components.Core.Utility.ApplicationInformation();
            return info;
        }
        /// <summary>
        /// Registers two services with the base service manager: the application service singleton
        /// first, then a startup license service created fresh on each call.
        /// </summary>
        protected override void InitializeServices()
        {
            // Add the Service for Application
            base.ServiceManager.RegisterService(Services.ApplicationService.Instance);

            Catalyst.Components.Framework.Services.LicenseService service = new StartupLicenseService();
            base.ServiceManager.RegisterService(service);
        }
        /// <summary>
        /// First port number handed to the base launcher logic. OpenThisPort turns a port number
        /// into an IPC channel name, so with this value the first name would be "localhost_3204".
        /// </summary>
        public override int GetLauncherPortStart()
        {
            return 3204;
        }

        /// <summary>
        /// Number of launcher ports reported to the base class, together with GetLauncherPortStart.
        /// </summary>
        public override int GetNumLauncherPorts()
        {
            return 10;
        }

        /// <summary>
        /// Tries to open an IPC server channel for the given port and returns true only if every
        /// registration step completed. Any exception, such as one for a channel name that is
        /// already taken, is written to Trace and turned into a false result instead of
        /// propagating.
        /// </summary>
        public override bool OpenThisPort(int portNum)
        {
            bool opened = false;
            IpcServerChannel channel = null;
            try
            {
                // The channel name is the fixed prefix plus the number, so portNum 3207 yields the
                // pipe name "localhost_3207".
                channel = new IpcServerChannel("localhost_" + portNum);
                ChannelServices.RegisterChannel(channel, false);
                // In .NET Remoting, SingleCall mode creates a new FusionRemoteObject for each
                // incoming call. The static mApplication assignment below is therefore the shared
                // state through which each of those instances reaches this application.
                RemotingConfiguration.RegisterWellKnownServiceType(typeof(FusionRemoteObject), "FusionRemoting", WellKnownObjectMode.SingleCall);
                // Set only after both registrations succeed, so a failure above leaves the static
                // field untouched by this call.
                FusionRemoteObject.mApplication = this;
                opened = true;
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.ToString());
            }
            return opened;
        }
        /// <summary>
        /// DirectoryInfo.GetFiles with no pattern returns every file in the top level of the
        /// directory, whatever its extension, and does not search subdirectories. The list is not
        /// filtered here.
        /// </summary>
        public override FileInfo[] GetDllNamesForStartup(DirectoryInfo pluginsDirectory)
        {
            // We'll load all the dlls.
            return pluginsDirectory.GetFiles();
        }
        /// <summary>
        /// Calls the base builder first so the standard items exist before they are fetched and
        /// customized. It then inserts the extra items and binds every item to a command. The
        /// control context created here goes into a static field, and BuildQuickAccessToolBar reads
        /// it, so that method depends on this one having run first.
        /// </summary>
        protected override void BuildApplicationMenu()
        {
            // Create the control context for the ribbon menu, quick access toolbar and help commands
            // use the name of the executing assembly to create the context
            // this allows only the commands from this application to be added to controls on the ribbon
            base.BuildApplicationMenu();
            // The context key is the executing assembly's simple name, without version or culture.
            mControlContext =  this.ControlManager.ControlContexts.Create(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name);

            // Get a pointer to the control definitions interface
            // this is used to access ribbon menu functions
            ControlDefinitions controlDefs = mControlContext.ControlDefinitions;

            // Get the standard "New" button
            RibbonControl ctlNew = this.ApplicationMenu.GetStandardMenuItem(ApplicationMenuStandardItems.New);
            // If the standard item is not an ApplicationMenuItem, this as cast yields null and the
            // property assignments below throw a NullReferenceException.
            ApplicationMenuItem btnNew = ctlNew as ApplicationMenuItem;

            // Reset the properties from the default
            btnNew.Description = Freeway.Components.Application.Properties.Resources.AppMenuItemNew;
            // Each handler assignment below uses an explicit cast, so a command object that does
            // not implement IRibbonControlMenuItemHandler raises InvalidCastException while the
            // menu is being built.
            btnNew.Icon = FreewayResource.IconNew;

            // Set the command associated with this button
            btnNew.Handler = (IRibbonControlMenuItemHandler)(CommandManager.Commands["FreewayFileNewCommand"]);

            // Get the standard "Open" button
            RibbonControl cmdOpenControl = this.ApplicationMenu.GetStandardMenuItem(ApplicationMenuStandardItems.Open);
            ApplicationMenuItem btnOpen = cmdOpenControl as ApplicationMenuItem;
            // Marks Open as a split button, giving it a separate arrow part next to the main
            // button.
            btnOpen.IsSplit = true;
            btnOpen.Description = Autodesk.Catalyst.Freeway.Components.Application.Properties.Resources.AppMenuItemOpen;
            btnOpen.Icon = FreewayResource.IconOpen;
            // Open, Save and New on the menu are bound to the same command keys the Quick Access
            // Toolbar uses, so both places invoke the same command objects.
            btnOpen.Handler = (IRibbonControlMenuItemHandler)(CommandManager.Commands["FreewayFileOpenCommand"]);

            // Get the standard "Save" button
            RibbonControl cmdSaveControl = this.ApplicationMenu.GetStandardMenuItem(ApplicationMenuStandardItems.Save);
            ApplicationMenuItem btnSave = cmdSaveControl as ApplicationMenuItem;
            btnSave.Description = Autodesk.Catalyst.Freeway.Components.Application.Properties.Resources.AppMenuItemSave;
            btnSave.Icon = FreewayResource.IconSave;
            btnSave.Handler = (IRibbonControlMenuItemHandler)(CommandManager.Commands["FreewayFileSaveCommand"]);

            // Get the standard "Save as" button
            RibbonControl cmdSaveAsControl = this.ApplicationMenu.GetStandardMenuItem(ApplicationMenuStandardItems.SaveAs);
            ApplicationMenuItem btnSaveAs = cmdSaveAsControl as ApplicationMenuItem;
            btnSaveAs.Description = Freeway.Components.Application.Properties.Resources.AppMenuItemSaveAs;
            // Save As is the only standard item here whose Text is also replaced, not just its
            // Description and Icon.
            btnSaveAs.Text = Freeway.Components.Application.Properties.Resources.AppMenuItemSaveAsText;
            btnSaveAs.Icon = FreewayResource.IconSaveAs;
            btnSaveAs.Handler = (IRibbonControlMenuItemHandler)(CommandManager.Commands["FreewayFileSaveAsCommand"]);

            // Create the new Publish menu item button
            ApplicationMenuItem btnPublish = new ApplicationMenuItem("ApplicationMenu-Publish");

            // Insert it after the Save as button
            this.ApplicationMenu.InsertMenuItemAfter(btnSaveAs.UniqueIdentifier, btnPublish);

            // Set its properties
            btnPublish.Text = Autodesk.Catalyst.Freeway.Components.Application.Properties.Resources.AppMenuItemPublishText;
            btnPublish.Description = Autodesk.Catalyst.Freeway.Components.Application.Properties.Resources.AppMenuItemPublish;
            // The Publish item is anchored on Save As's UniqueIdentifier. Items inserted later use
            // the identifiers of items already placed, so the insertion order decides the final
            // layout.
            btnPublish.Icon = Autodesk.Catalyst.Freeway.Components.Application.Properties.Resources.Publish;

            // Create the new recover menu item button
            RibbonControl recoverControl = new ApplicationMenuItem("ApplicationMenu-Recover");
            // The as cast only changes the static type. The same object is inserted as a
            // RibbonControl and then configured through the ApplicationMenuItem reference.
            ApplicationMenuItem btnRecover = recoverControl as ApplicationMenuItem;

            // Insert it after the Publish button
            this.ApplicationMenu.InsertMenuItemAfter(btnPublish.UniqueIdentifier, recoverControl);

            // Set its properties
            btnRecover.Text = Freeway.Components.Application.Properties.Resources.AppMenuItemRecover;
            btnRecover.Description = Freeway.Components.Application.Properties.Resources.AppMenuItemRecoverText;
            btnRecover.Icon = Freeway.Components.Application.Properties.Resources.Recover;
            // Recover gets both a handler and a split arrow, like Open.
            btnRecover.Handler = (IRibbonControlMenuItemHandler)(CommandManager.Commands["FreewayFileRecoverCommand"]);

            // Split button arrow
            btnRecover.IsSplit = true;

            // Create the new Print Setup menu item button
            ApplicationMenuItem btnPrintSetup = new ApplicationMenuItem("ApplicationMenu-PrintSetup");

            // Insert it after the Save as button
            this.ApplicationMenu.InsertMenuItemAfter(btnSaveAs.UniqueIdentifier, btnPrintSetup);

            // Set its properties
            btnPrintSetup.Description = Autodesk.Catalyst.Freeway.Components.Application.Properties.Resources.AppMenuItemPrintSetup;
            // Print Setup is anchored on Save As again, not on Recover. If InsertMenuItemAfter
            // places an item directly after its anchor, the resulting order is Save As, Print
            // Setup, Print Preview, Print, Publish, Recover, because Print Preview and Print chain
            // after Print Setup.
            btnPrintSetup.Text = Autodesk.Catalyst.Freeway.Components.Application.Properties.Resources.AppMenuItemPrintSetupText;
            // The print items are bound to command names from the shared framework names class
            // rather than to application-specific string keys.
            btnPrintSetup.Handler = (IRibbonControlMenuItemHandler)(CommandManager.Commands[Catalyst.Components.Interfaces.Names.Commands.CommandPrintSetup]);

            // Create the new Print preview menu item button
            ApplicationMenuItem btnPrintPreview = new ApplicationMenuItem("ApplicationMenu-PrintPreview");

            // Insert it after the Print Setup button
            this.ApplicationMenu.InsertMenuItemAfter(btnPrintSetup.UniqueIdentifier, btnPrintPreview);

            // Set its properties
            btnPrintPreview.Description = Autodesk.Catalyst.Freeway.Components.Application.Properties.Resources.AppMenuItemPrintPreview;
            btnPrintPreview.Text = Autodesk.Catalyst.Freeway.Components.Application.Properties.Resources.AppMenuItemPrintPreviewText;
            btnPrintPreview.Handler = (IRibbonControlMenuItemHandler)(CommandManager.Commands[Catalyst.Components.Interfaces.Names.Commands.CommandPrintPreview]);

            // Create the new print menu item button
            ApplicationMenuItem btnPrint = new ApplicationMenuItem("ApplicationMenu-Print");

            // Insert it after the Print Preview button
            this.ApplicationMenu.InsertMenuItemAfter(btnPrintPreview.UniqueIdentifier, btnPrint);

            // Set its properties
            btnPrint.Text = Autodesk.Catalyst.Freeway.Components.Application.Properties.Resources.AppMenuItemPrintText;
            btnPrint.Description = Autodesk.Catalyst.Freeway.Components.Application.Properties.Resources.AppMenuItemPrint;
            btnPrint.Icon = FreewayResource.IconPrint;
            // Print reuses the application icon resource class, while Print Setup and Print
            // Preview get no icon here.
            btnPrint.Handler = (IRibbonControlMenuItemHandler)(CommandManager.Commands[Catalyst.Components.Interfaces.Names.Commands.CommandPrint]);

            // Get the standard "Close" button
            RibbonControl cmdCloseControl = this.ApplicationMenu.GetStandardMenuItem(ApplicationMenuStandardItems.Close);
            ApplicationMenuItem btnClose = cmdCloseControl as ApplicationMenuItem;

            // Set its properties
            btnClose.Description = Autodesk.Catalyst.Freeway.Components.Application.Properties.Resources.AppMenuItemClose;
            btnClose.Icon = FreewayResource.IconClose;
            // Close is bound to the framework's file-close command. The Close All item added after
            // it uses an application-specific command key.
            btnClose.Handler = (IRibbonControlMenuItemHandler)(CommandManager.Commands[Catalyst.Components.Interfaces.Names.Commands.CommandFileClose]);

            // Create the new Close All menu item button
            ApplicationMenuItem btnCloseAll = new ApplicationMenuItem("ApplicationMenu-CloseAll");

            // Insert it after the Close button
            this.ApplicationMenu.InsertMenuItemAfter(btnClose.UniqueIdentifier, btnCloseAll);

            // Set its properties
            btnCloseAll.Text = Autodesk.Catalyst.Freeway.Components.Application.Properties.Resources.AppMenuItemCloseAllText;
            btnCloseAll.Description = Autodesk.Catalyst.Freeway.Components.Application.Properties.Resources.AppMenuItemCloseAll;
            btnCloseAll.Icon = FreewayResource.IconClose;
            // Close All reuses the Close icon.
            btnCloseAll.Handler = (IRibbonControlMenuItemHandler)(CommandManager.Commands["FreewayFileCloseAllCommand"]);

            // Create the new WelcomeScreen menu item button
            RibbonControl WelcomeScreenControl = new ApplicationMenuItem("ApplicationMenu-WelcomeScreen");
            // The Welcome Screen item is inserted after Close All and is bound to the same command
            // key that ShowWelcomeScreen and ToggleFunctionalityForExtApp look up.
            ApplicationMenuItem btnWelcomeScreen = WelcomeScreenControl as ApplicationMenuItem;

            // Insert it after the Close All button
            this.ApplicationMenu.InsertMenuItemAfter(btnCloseAll.UniqueIdentifier, WelcomeScreenControl);

            // Set its properties
            btnWelcomeScreen.Text = Autodesk.Catalyst.Freeway.Components.Application.Properties.Resources.AppMenuItemWelcomeScreenText;
            btnWelcomeScreen.Description = Autodesk.Catalyst.Freeway.Components.Application.Properties.Resources.AppMenuItemWelcomeScreen;
            btnWelcomeScreen.Icon = FreewayResource.IconNew;
            btnWelcomeScreen.Handler = (IRibbonControlMenuItemHandler)(CommandManager.Commands["FreewayWelcomeScreenCommand"]);

            // The Exit and Options buttons at the bottom of the menu are bound through a separate
            // API that takes IRibbonControlButtonHandler instead of the menu-item handler
            // interface.
            this.ApplicationMenu.SetCommandForApplicationMenuButtons(ApplicationMenuButtons.Exit, (IRibbonControlButtonHandler)(CommandManager.Commands[Autodesk.Catalyst.Components.Interfaces.Names.Commands.CommandExit]));
            this.ApplicationMenu.SetCommandForApplicationMenuButtons(ApplicationMenuButtons.Options, (IRibbonControlButtonHandler)(CommandManager.Commands[Autodesk.Catalyst.Components.Interfaces.Names.Commands.CommandApplicationOptions]));

            // Clicks on recent-document entries go to the open-from-MRU command.
            // ToggleRecentDocumentList later clears or refreshes this same list in
            // external-application mode.
            this.ApplicationMenu.SetRecentlyDocumentItemHandler((IRibbonControlButtonHandler)(CommandManager.Commands[Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names.Commands.FileOpenFromMRUCommand]));
        }
        /// <summary>
        /// Runs the base toolbar build, hides the menu bar and its show command, and binds the five
        /// standard toolbar buttons. It then fills the Help button list in this order: community
        /// help, separator, CIP, the optional language items, the separator again, and About.
        /// </summary>
        protected override void BuildQuickAccessToolBar()
        {
            // Set the standard commands for the buttons in the Quick Access Toolbar
            base.BuildQuickAccessToolBar();

            // The menu bar and the command that would show it are both hidden, so the user cannot
            // turn the menu bar back on from the toolbar.
            QuickAccessToolBar qatDoc = this.QuickAccessToolBar;

            qatDoc.IsMenuBarVisible = false;
            qatDoc.IsShowMenuBarCommandVisible = false;

            qatDoc.SetStandardCommand(QuickAccessStandardCommands.New, (IRibbonControlButtonHandler)(CommandManager.Commands["FreewayFileNewCommand"]));
            qatDoc.SetStandardCommand(QuickAccessStandardCommands.Open, (IRibbonControlButtonHandler)(CommandManager.Commands["FreewayFileOpenCommand"]));
            qatDoc.SetStandardCommand(QuickAccessStandardCommands.Save, (IRibbonControlButtonHandler)(CommandManager.Commands["FreewayFileSaveCommand"]));
            qatDoc.SetStandardCommand(QuickAccessStandardCommands.Undo, (IRibbonControlButtonHandler)(CommandManager.Commands[Catalyst.Components.Interfaces.Names.Commands.CommandUndo]));
            qatDoc.SetStandardCommand(QuickAccessStandardCommands.Redo, (IRibbonControlButtonHandler)(CommandManager.Commands[Catalyst.Components.Interfaces.Names.Commands.CommandRedo]));

            // The help namespace comes from this assembly's resources, and is set before the Help
            // items are created.
            HelpNamespace = Autodesk.Catalyst.Freeway.Components.Application.Properties.Resources.DefaultHelpNamespace;

            // Reads the static context stored by BuildApplicationMenu. If that method has not run,
            // mControlContext is null and this line throws.
            ControlDefinitions controlDefs = mControlContext.ControlDefinitions;

            // Create the Help dropdown buttons
            RibbonControlMenuItem cmdFusHelp = controlDefs.CreateRibbonControlMenuItem("ID_WebLinksFusHelp");
            cmdFusHelp.Text = Autodesk.Catalyst.Freeway.Components.Application.Properties.Resources.WebLinksFusCommunityHelpText;
            cmdFusHelp.Handler = (IRibbonControlMenuItemHandler)(CommandManager.Commands[Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names.Commands.CommandWLFusCommunityHelp]);
            this.ControlManager.HelpButtons.Add(cmdFusHelp);

            // This single separator instance is added to HelpButtons twice: here and again before
            // the About item.
            RibbonControlSeperator sep = controlDefs.CreateRibbonControlSeparator();
            this.ControlManager.HelpButtons.Add(sep);

            // Command for group of items that provide access to CIP and XHTML files
            RibbonControlMenuItem cmdCIP = controlDefs.CreateRibbonControlMenuItem("ID_CIP");
            cmdCIP.Text = Autodesk.Catalyst.Freeway.Components.Application.Properties.Resources.HelpCIPText;
            cmdCIP.Handler = (IRibbonControlMenuItemHandler)(CommandManager.Commands[Catalyst.Components.Interfaces.Names.Commands.CommandCIP]);
            this.ControlManager.HelpButtons.Add(cmdCIP);

            // Update the locale setting from the current UI culture
            LanguageSetting.UpdateLocale(LocalizationUtils.CurrentUICulture.Name);

            // EulaValidationMethod is overridden below to always return External, so in this class
            // only the language count decides. With one supported language, the language-selection
            // items are never created.
            if (EulaValidationMethod == EulaValidationType.External && LanguageSetting.SupportedLanguages.Count > 1)
            {
                // Create the controls
                RibbonControlMenuItem cmdShowLocaleDlg = controlDefs.CreateRibbonControlMenuItem("ID_LanguageSelection");
                cmdShowLocaleDlg.Text = Autodesk.Catalyst.Freeway.Components.Application.Properties.Resources.HelpSetLocaleRoot;
                cmdShowLocaleDlg.ToolTipContentText = Autodesk.Catalyst.Freeway.Components.Application.Properties.Resources.HelpSetLocaleRootTip;
                this.ControlManager.HelpButtons.Add(cmdShowLocaleDlg);

                RibbonControlMenuItem cmdSetSysLang = controlDefs.CreateRibbonControlMenuItem("ID_LanguageSelection_Reset");
                cmdSetSysLang.Text = Autodesk.Catalyst.Freeway.Components.Application.Properties.Resources.Help_Reset_Locales_Text;
                cmdSetSysLang.ToolTipContentText = Autodesk.Catalyst.Freeway.Components.Application.Properties.Resources.Help_Reset_Locales_Tip;
                // The parent language item is stored on the child's Tag, so it can be reached from
                // the reset item, which is what the command receives as its execute context.
                cmdSetSysLang.Tag = cmdShowLocaleDlg; // reference
                cmdSetSysLang.Handler = (IRibbonControlMenuItemHandler)(CommandManager.Commands[Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names.Commands.CommandResetLocale]);
                cmdShowLocaleDlg.Items.Add(cmdSetSysLang);

                // The reset-locale command is run once right away during toolbar construction,
                // with the reset item as its context, and not only when the user clicks it.
                Command cmd = CommandManager.Commands[Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names.Commands.CommandResetLocale];
                cmd.ExecuteContext = cmdSetSysLang;
                cmd.Execute();
            }


            // command for pane for housing Community Help buttons
            this.ControlManager.HelpButtons.Add(sep);

            // Help
            RibbonControlMenuItem cmdHelpAbout = controlDefs.CreateRibbonControlMenuItem("ID_About");
            cmdHelpAbout.Text = Autodesk.Catalyst.Freeway.Components.Application.Properties.Resources.HelpButtonAboutText;
            cmdHelpAbout.Handler = (IRibbonControlMenuItemHandler)(CommandManager.Commands[Catalyst.Components.Interfaces.Names.Commands.CommandAbout]);
            // About is added last, after the second copy of the separator.
            this.ControlManager.HelpButtons.Add(cmdHelpAbout);

        }

        /// <summary>
        /// Hooks the environment manager and application and document events, loads the three
        /// settings objects and sets the view-cube defaults. Only the settings loaded here are
        /// saved later by OnClose, and OnClose is registered only once OnReady sees the After
        /// timing.
        /// </summary>
        protected override void PostInitialize()
        {
            //  Advise the FreewayEnvironmentManager to get notifications of events from external applications such as Inventor etc.
            mEnvironmentManager.Advise();

            // Set the Ready event
            ApplicationEvents.OnApplicationEventReady += OnReady;

            // Event handler for when command-line is scanned
            ApplicationEvents.OnApplicationEventProcessCommandLine += new ApplicationEventProcessCommandLineContextHandler(OnProcessCommandLine);

            // Load the application settings from registry
            mFreewayAppSettings = Settings.DeserializeUserSettings<FreewayAppSettings>(FreewayAppSettings.UniqueIdentifier);
            // If deserialization returns null, the FreewayViewSettings property returns null,
            // ShowWelcomeScreen skips the welcome screen, and OnClose does not write these
            // settings.
            mFreewayAppViewSettings = Settings.DeserializeUserSettings<ViewSettings>(ViewSettings.UniqueId);
            mFreewayMaterialsSettings = Settings.DeserializeUserSettings<MaterialsSettings>(MaterialsSettings.UniqueId);

            // Drop and close handlers are attached to the same DocumentEvents instance.
            DocumentEvents theEvent = EventManager.DocumentEvents; ; 
            theEvent.OnDocumentEventDropped += OnDocumentEventDropped;

            // Event for when Application/Document is closing
            theEvent.OnDocumentEventClosed += OnDocumentEventClosed;

            // Add event for OnApplicationMenuOpening
            ApplicationMenuEvents appMenuEvents = EventManager["Catalyst-Events-ApplicationMenu"] as ApplicationMenuEvents;
            // The menu events object is looked up by string key and cast with as, so if the key is
            // missing or has another type, the menu-opening handler is simply not attached.
            if (null != appMenuEvents)
                appMenuEvents.OnApplicationMenuOpening += new ApplicationMenuOpeningEventContextHandler(applicationMenuEvents_OnApplicationMenuOpening);

            // These are static defaults. Setting them here affects every view cube that reads its
            // defaults after this point.
            ViewCubeAppSettings.mbSnapDefault = false;
            ViewCubeAppSettings.mbFitSceneDefault = false ; // Disabling fit scene for View Cube
            // Keeping the scene up is enabled while snapping and fit-scene stay off.
            ViewCubeAppSettings.mbKeepSceneUpDefault = true ; //Enabling this option disables fit scene as well. We should only be using this.
        }
        /// <summary>
        /// Reacts only to the After timing of the Ready event. Saving on close is therefore wired
        /// only after the application has finished starting.
        /// </summary>
        private void OnReady(ApplicationEventContext context)
        {
            // Once the application is up, the settings loaded in PostInitialize are saved when it closes
            if (context.Timing == Catalyst.Components.Interfaces.Framework.Events.EventContextTiming.After)
                ApplicationEvents.OnApplicationEventClose += OnClose;
        }
        /// <summary>
        /// Shows the welcome screen only when all of these hold: the application was not invoked
        /// externally, the command line does not suppress it, view settings were loaded, and those
        /// settings ask for it.
        /// </summary>
        public override void ShowWelcomeScreen()
        {
            if ( mbInvokedFromExternalApp )
                return ;

            bool bShowWelcomeScreen = true;

            // The constructor installed a FreewayCommandLineManager, so this cast succeeds unless
            // CommandLineManager was replaced later. A null here would throw on the next line.
            FreewayCommandLineManager fwCmdLineMgr = CommandLineManager as FreewayCommandLineManager;
            if (fwCmdLineMgr.SuppressWelcome)
                bShowWelcomeScreen = false;

            ViewSettings speFreewayViewSettings = (this as IFreewayApplication).FreewayViewSettings as ViewSettings;
            if (bShowWelcomeScreen && (null != speFreewayViewSettings) && speFreewayViewSettings.ShowFreewayWelcomeScreen)
            {
                Command welcomeScreenCmd = null;
                // TryGetValue makes the welcome command optional: if it is not registered, nothing
                // happens and no error is raised.
                if (CommandManager.Commands.TryGetValue("FreewayWelcomeScreenCommand", out welcomeScreenCmd))
                {
                    welcomeScreenCmd.Execute();
                }
            }
        }
        /// <summary>
        /// Switches the application into external-application mode. It records the file to open if
        /// a translator recognizes it, suspends the file commands, stores the name taken from the
        /// argument, and marks the active document. It shows the external-application ribbon page
        /// once, trims the window controls when several documents are open, and then refreshes the
        /// UI.
        /// </summary>
        private void HandleExtAppArg(string strExtAppArg)
        {
            string strFilename;
            // The return value of GetFileToOpen is ignored here. Only the out filename is used,
            // and only if that file exists.
            CommandLineManager.GetFileToOpen(out strFilename);
            Translator translator;
            if (File.Exists(strFilename))
            {
                translator = Translators.GetTranslatorForFilename(strFilename);
                // The file name is kept only when some translator claims it; otherwise
                // mExternalAppFileName keeps its previous value.
                if (null != translator)
                    mExternalAppFileName = strFilename;
            }

            // Suspends New, Open, Save and the welcome screen, and disables the document selector.
            // The status bar tray must already have been supplied through StatusBarIconTray,
            // otherwise ToggleFunctionalityForExtApp throws on the null field.
            ToggleFunctionalityForExtApp(false);

            mbInvokedFromExternalApp = true;
            // Keeps everything after the first colon. For "extapp:inventor" this gives "inventor".
            // With no colon, IndexOf returns -1, the start index becomes 0, and the whole argument
            // string is kept.
            string strTrimmedFilename = strExtAppArg.Substring(strExtAppArg.IndexOf(':') + 1);

            // Strip the white space
            strTrimmedFilename = strTrimmedFilename.Trim();
            mExternalAppName = strTrimmedFilename;

            // The flag set here is what OnDocumentEventClosed checks before it restores normal
            // mode, so only this document's closing ends external-application mode.
            FreewayDocument fwDoc = ActiveDocument as FreewayDocument;
            if (null != fwDoc)
                fwDoc.IsExternalAppDocument = true;

            // Without a page supplied through ExternalAppRibbonPage, the method stops here and
            // also skips the HUD change and the UpdateUI call below.
            if (null == mExternalAppRibbonPage)
                return;

            // The Contains check keeps the page from being added twice when the argument is
            // handled again.
            if (!this.ControlManager.Ribbon.Pages.Contains(mExternalAppRibbonPage))
            {
                // Normalize the application name for display
                if (strTrimmedFilename.Equals("inventor", StringComparison.OrdinalIgnoreCase))
                    strTrimmedFilename = "Inventor";
                else if (strTrimmedFilename.Equals("inventorlt", StringComparison.OrdinalIgnoreCase))
                    strTrimmedFilename = "Inventor LT";

                // Two known lowercase names are mapped to display casing; any other name is shown
                // as it was given. The group and control labels are rewritten only when the group
                // text differs, ignoring case.
                if (!mExternalAppRibbonPage.Groups[0].Text.Equals(strTrimmedFilename, StringComparison.OrdinalIgnoreCase))
                {
                    mExternalAppRibbonPage.Groups[0].Text = strTrimmedFilename;
                    StringBuilder sb = new StringBuilder();
                    sb.AppendFormat(mExternalAppRibbonPage.Text, "");
                    // The page Text is used as a format string with an empty argument, and the
                    // name is appended. A page text of "Back to {0}" would give "Back to "
                    // followed by the name.
                    mExternalAppRibbonPage.Groups[0].Controls[0].Text = sb.ToString() + strTrimmedFilename;
                }
                this.ControlManager.Ribbon.Pages.Add(mExternalAppRibbonPage);
                mExternalAppRibbonPage.Visible = true;
            }

            // Applies only when more than one document is open. Just the first WindowControls HUD
            // of the active document's default window is changed, because of the break.
            if (Documents.Count > 1)
            {
                // Remove the minimize/maximize buttons from the HUD
                WindowControls HUD = null;
                foreach (HeadsUpDisplay hud in ActiveDocument.DefaultWindow.HeadsUpDisplays)
                {
                    HUD = hud as WindowControls;
                    if (null != HUD)
                    {
                        MinimizeWindowControl minButton = null;
                        RestoreWindowControl maxButton = null;
                        // Scans every item so that both the minimize and restore buttons are found
                        // in a single pass before either is removed.
                        foreach (GraphicalMenuItem button in HUD.Items)
                        {
                            if (button is MinimizeWindowControl)
                                minButton = (MinimizeWindowControl)button;
                            else if (button is RestoreWindowControl)
                                maxButton = (RestoreWindowControl)button;
                        }
                        HUD.Items.Remove(minButton);
                        HUD.Items.Remove(maxButton);
                        break;
                    }
                }
            }

            // Refreshes the UI so the command states suspended above are reflected in the
            // controls.
            CommandManager.UpdateUI();
        }
        /// <summary>
        /// Handles the command line in one of three ways: it diverts to external-application mode,
        /// opens a file and stops, or opens a file and then exports it or redirects the document to
        /// an output name. Every exit after the ProcessingCommandLine flag is set goes through
        /// CleanupAfterCommandProcessing, and every exit marks the context as handled.
        /// </summary>
        private void OnProcessCommandLine(ApplicationEventProcessCommandLineContext context)
        {
            // This is a substring test on the whole argument string, so any text containing
            // "extapp" leads to HandleExtAppArg and skips all file processing.
            if (context.CommandLineArgs.Contains("extapp"))
            {
                HandleExtAppArg(context.CommandLineArgs);
                context.Handled = true;
                return;
            }

            // Set true here and reset to false in CleanupAfterCommandProcessing, which each return
            // path below calls.
            CommandLineManager.ProcessingCommandLine = true;

            string strFileToOpen = "";
            bool bShellOpen = CommandLineManager.GetFileToOpen(out strFileToOpen);

            // Stops when the file does not exist or when GetFileToOpen reports no shell open. An
            // empty name fails File.Exists, so it also ends here.
            if (!File.Exists(strFileToOpen) || (!bShellOpen))
            {
                context.Handled = true;
                CleanupAfterCommandProcessing();
                return;
            }

            if ((bShellOpen) && strFileToOpen.Length > 0)
            {
                // bCLUserOptions means open only and do not export. It becomes true when
                // UserOptions() returns false or when no export format was given. For example, a
                // file argument with no export format is opened and the method returns after the
                // error check.
                bool bCLUserOptions = false;
                if (!CommandLineManager.UserOptions())
                    bCLUserOptions = true;

                string strExportFormat = FreewayCommandLineManager.ExportFormat;
                if (0 == strExportFormat.Length)
                    bCLUserOptions = true;

                Translator translatorForOpen = null;
                // A .FSAT input is opened with the translator registered for .SAT, found by
                // passing just the extension string as the filename.
                if (strFileToOpen.EndsWith(@".FSAT", StringComparison.CurrentCultureIgnoreCase))
                    translatorForOpen = Translators.GetTranslatorForFilename(@".SAT");
                else
                    translatorForOpen = Translators.GetTranslatorForFilename(strFileToOpen);

                if (null == translatorForOpen)
                {
                    // Do not have a translator to open this extension...
                    context.Handled = true;
                    CleanupAfterCommandProcessing();
                    return;
                }

                // Outcomes are cleared before opening, so HasErrorOutcomes below reflects only
                // this open.
                OutcomeManager outcomeManager = OutcomeManager.Instance;
                outcomeManager.ClearOutcomes();

                TranslatorOpenOptions openOptions = translatorForOpen.CreateOpenOptions();

                openOptions.FileName = strFileToOpen;

                translatorForOpen.Open(openOptions);

                // Deletes the input file after opening when the external-invoke or delete flag is
                // set, but only for .SAT or .FSAT inputs. This happens before the error check, so
                // the file is deleted even when the open reported errors.
                if (FreewayCommandLineManager.ExternalInvoke || FreewayCommandLineManager.DeleteFile)
                {
                    if (strFileToOpen.EndsWith(@".SAT", StringComparison.CurrentCultureIgnoreCase) || strFileToOpen.EndsWith(@".FSAT", StringComparison.CurrentCultureIgnoreCase))
                        File.Delete(strFileToOpen);
                }

                // On an error, a load-failure outcome naming the file is pushed and shown in a
                // modal dialog, and no export is attempted.
                if (outcomeManager.HasErrorOutcomes())
                {
                    FailedToLoadFileOutcome failOutcome = new FailedToLoadFileOutcome(openOptions.FileName);
                    outcomeManager.PushOutcome(failOutcome);
                    OutcomeDialog detailsDialog = new OutcomeDialog();
                    detailsDialog.ShowDialog(failOutcome);

                    context.Handled = true;
                    CleanupAfterCommandProcessing();
                    return;
                }

                if (bCLUserOptions)
                {
                    context.Handled = true;
                    CleanupAfterCommandProcessing();
                    return;
                }

                // An explicit export file name sets bSaveAs. Otherwise the name is derived from
                // the input and the format. For example, "C:\m\part.sat" with format "step"
                // becomes "C:\m\part.step". An unknown format gives an empty name, which ends the
                // method at the next check.
                string strOutputFile = FreewayCommandLineManager.ExportFileName;
                bool bSaveAs = false;

                if (0 == strOutputFile.Length)
                    strOutputFile = ConstructExportFilename(strFileToOpen, strExportFormat);
                else
                    bSaveAs = true;

                if (strOutputFile.Length == 0 && !bSaveAs)
                {
                    context.Handled = true;
                    CleanupAfterCommandProcessing();
                    return;
                }

                // The translator variable is reused, now chosen by the output file's extension
                // rather than the input's.
                translatorForOpen = Translators.GetTranslatorForFilename(strOutputFile);
                if (null != translatorForOpen)
                {
                    TranslatorExportOptions satExportOptions = translatorForOpen.CreateExportOptions();

                    // ExportOptions that were set...
                    FreewaySATTranslatorExportOptions options = satExportOptions as FreewaySATTranslatorExportOptions;
                    if (null != options)
                    {

                        // The comparison ignores case: "SAT7" selects version 7, and every other
                        // format, including "sat" and "fsat", selects 218.
                        if (strExportFormat.ToLower().Equals("sat7"))
                            options.ExportVersion = 7;
                        else
                            options.ExportVersion = 218;

                        // This applies only when the output name was derived, not given.
                        // SaveAsFSAT always returns true, so for the matching host name "part.sat"
                        // becomes "part.fsat".
                        if (!bSaveAs)
                        {
                            // For Algor, if the user does not provide the output filename and the export filename is constructed
                            // from input, we have to do a special case for .SAT and .FSAT...
                            if (FreewayCommandLineManager.ExternalApplicationName.Equals("Algor", StringComparison.CurrentCultureIgnoreCase))
                            {
                                strOutputFile = ModifyExtensionForFSAT(strOutputFile, SaveAsFSAT());
                            }
                        }

                        // Each letter can appear anywhere in the attribute string and case is
                        // ignored. "MC" turns on material and color, and letters other than m, c,
                        // o and g are ignored.
                        if (FreewayCommandLineManager.ExportAttribs.Length > 0)
                        {
                            string strAttribs = FreewayCommandLineManager.ExportAttribs;
                            if (strAttribs.ToLower().Contains("m"))
                                options.ExportMaterial = true;
                            if (strAttribs.ToLower().Contains("c"))
                                options.ExportColor = true;
                            if (strAttribs.ToLower().Contains("o"))
                                options.ExportOccurencePath = true;
                            if (strAttribs.ToLower().Contains("g"))
                                options.ExportGeometryIds = true;
                        }
                    }

                    // The export itself runs only for the one host name compared here. For every
                    // other caller, only the document's display name and storage filename are
                    // pointed at the output path.
                    if ( FreewayCommandLineManager.ExternalApplicationName.Equals("Algor", StringComparison.OrdinalIgnoreCase) )
                    {
                        satExportOptions.FileName = strOutputFile;
                        satExportOptions.Document = ActiveDocument;
                        translatorForOpen.Export(satExportOptions);
                    }

                    // The display name and storage filename are set whenever an output translator
                    // was found, whether or not an export ran above.
                    ActiveDocument.SetDisplayNameFromFileName(strOutputFile);
                    ActiveDocument.Storage.Filename = strOutputFile;
                }
            }

            CleanupAfterCommandProcessing();
            context.Handled = true;
        }
        /// <summary>
        /// Brings the main window to the front if requested and clears the processing flag. For the
        /// one named host, it signals a named Win32 event.
        /// </summary>
        private void CleanupAfterCommandProcessing()
        {
            if (FreewayCommandLineManager.ActivateApplication)
                User32.SetForegroundWindow(MDIParent.Window.Handle);

            // Clearing the flag ends the command-line processing state that OnProcessCommandLine
            // started.
            CommandLineManager.ProcessingCommandLine = false;

            if (FreewayCommandLineManager.ExternalApplicationName.Equals("Algor", StringComparison.CurrentCultureIgnoreCase))
            {
                IntPtr hEvent = IntPtr.Zero;
                // EVENT_ALL_ACCESS
                hEvent = Kernel32.OpenEvent(0x1F0003u, false, "AlgorFusionInteroperability");
                if (hEvent == IntPtr.Zero)
                {
                    // Really couldn't open the event. Lets not wait is all.
                    int code = System.Runtime.InteropServices.Marshal.GetLastWin32Error();
                    if (0 != code)
                        return;
                }
                else
                {
                    // Signal State, only needed when Algor invokes Fusion and waits for Fusion to send it data
                    Kernel32.SetEvent(hEvent);

                    // SetEvent puts the named event into the signaled state, releasing any process
                    // waiting on it. The handle is closed right after, because it is only needed
                    // for that one signal.
                    Kernel32.CloseHandle(hEvent);
                }
            }

        }
        /// <summary>
        /// Maps an export format name, ignoring case, to a path with the matching extension. "sat",
        /// "fsat" and "sat7" all map to ".sat", while "step" and "stp" keep separate extensions.
        /// Path.ChangeExtension replaces the last extension or appends one if there is none, so
        /// "model.ipt" with "iges" becomes "model.iges". Any unlisted format returns an empty
        /// string.
        /// </summary>
        private string ConstructExportFilename(string strFileToOpen, string strExportFormat)
        {
            string strExportFilename = string.Empty;
            if (strExportFormat.ToLower().Equals("sat") || strExportFormat.ToLower().Equals("fsat") || strExportFormat.ToLower().Equals("sat7"))
            {
                strExportFilename = Path.ChangeExtension(strFileToOpen, ".sat");
                return strExportFilename;
            }
            else if (strExportFormat.ToLower().Equals("dwg"))
            {
                strExportFilename = Path.ChangeExtension(strFileToOpen, ".dwg");
                return strExportFilename;
            }
            else if (strExportFormat.ToLower().Equals("step"))
            {
                strExportFilename = Path.ChangeExtension(strFileToOpen, ".step");
                return strExportFilename;
            }
            else if (strExportFormat.ToLower().Equals("g"))
            {
                strExportFilename = Path.ChangeExtension(strFileToOpen, ".g");
                return strExportFilename;
            }
            else if (strExportFormat.ToLower().Equals("stl"))
            {
                strExportFilename = Path.ChangeExtension(strFileToOpen, ".stl");
                return strExportFilename;
            }
            else if (strExportFormat.ToLower().Equals("iges"))
            {
                strExportFilename = Path.ChangeExtension(strFileToOpen, ".iges");
                return strExportFilename;
            }
            else if (strExportFormat.ToLower().Equals("stp"))
            {
                strExportFilename = Path.ChangeExtension(strFileToOpen, ".stp");
                return strExportFilename;
            }
            return strExportFilename;
        }
        /// <summary>
        /// Returns a constant, so its only caller always takes the ".fsat" branch of
        /// ModifyExtensionForFSAT.
        /// </summary>
        private bool SaveAsFSAT()
        {
            // Defaults to FSAT
            return true;
        }
        /// <summary>
        /// Swaps the extension for ".fsat" or ".sat" depending on the flag. An empty name is
        /// returned unchanged, so no bare extension is ever produced.
        /// </summary>
        private string ModifyExtensionForFSAT(string strExportFileName, bool bFsat)
        {
            if (string.Empty != strExportFileName)
            {
                if (bFsat)
                    strExportFileName = Path.ChangeExtension(strExportFileName, ".fsat");
                else
                    strExportFileName = Path.ChangeExtension(strExportFileName, ".sat");
            }
            return strExportFileName;
        }
        /// <summary>
        /// Acts only on the After timing. It writes back each of the three settings objects that
        /// PostInitialize loaded non-null, under the same keys used to read them.
        /// </summary>
        private void OnClose(ApplicationEventContext context)
        {
            if (context.Timing == Catalyst.Components.Interfaces.Framework.Events.EventContextTiming.After)
            {
                if (null != mFreewayAppSettings)
                {
                    // A version number is stamped on the application settings just before they are
                    // saved.
                    mFreewayAppSettings.version = 1; // increase on struct change
                    Settings.SerializeUserSettings<FreewayAppSettings>(FreewayAppSettings.UniqueIdentifier, mFreewayAppSettings);
                }

                if (null != mFreewayAppViewSettings)
                    Settings.SerializeUserSettings<ViewSettings>(ViewSettings.UniqueId, mFreewayAppViewSettings);

                if (null != mFreewayMaterialsSettings)
                    Settings.SerializeUserSettings<MaterialsSettings>(MaterialsSettings.UniqueId, mFreewayMaterialsSettings);
            }
        }
        /// <summary>
        /// Passing true only marks the recent-document list as needing a rebuild. Passing false
        /// empties the list and refreshes it at once, so the menu shows no recent files.
        /// </summary>
        private void ToggleRecentDocumentList(bool bVisible)
        {
            RibbonControls mruList = this.ApplicationMenu.ApplicationMenuRecentDocuments;
            if (bVisible)
            {
                this.ApplicationMenu.FreshMRUListRequired = true;
            }
            else
            {
                mruList.Clear();
                this.ApplicationMenu.RefreshRecentDocuments();
            }
        }
        /// <summary>
        /// The flag means "enable": true clears Suspended on New, Open, Save and the welcome
        /// command and enables the document selector, while false does the reverse. The three file
        /// commands are looked up directly, and the welcome command is optional through
        /// TryGetValue.
        /// </summary>
        private void ToggleFunctionalityForExtApp(bool bEnableFuc)
        {
            bool bDisableFuc = !bEnableFuc;

            CommandManager.Commands["FreewayFileSaveCommand"].Suspended = bDisableFuc;
            CommandManager.Commands["FreewayFileNewCommand"].Suspended = bDisableFuc;
            CommandManager.Commands["FreewayFileOpenCommand"].Suspended = bDisableFuc;

            Command WelcomeScreenCmd = null;
            if (CommandManager.Commands.TryGetValue("FreewayWelcomeScreenCommand", out WelcomeScreenCmd))
            {
                WelcomeScreenCmd.Suspended = bDisableFuc;
            }

            mIStatusBarIconTray.EnableDocSelector(bEnableFuc);  
        }
        /// <summary>
        /// With no active document, a dropped file is opened as a new document. Otherwise the user
        /// chooses: Yes inserts it into the active document, No opens it as a new one, and Cancel
        /// does nothing. Files without a translator, or handled by one specific excluded translator
        /// identifier, are ignored before any prompt appears.
        /// </summary>
        public void OnDocumentEventDropped(DocumentEventContext ctx)
        {
            string strFilename = ctx.Filename;
            bool bOpenAsNewFile = false;
            if (null == ActiveDocument)
            {
                bOpenAsNewFile = true;
            }
            else
            {
                TranslatorFileRecognizer fileRec = new TranslatorFileRecognizer(TranslatorCapabilities.ImportModelData|TranslatorCapabilities.ImportSceneData);
                Translator translatorForImport = Translators.GetTranslatorForFilename(strFilename);

                if ((null == translatorForImport) || (translatorForImport.UniqueIdentifier == "123D Translator"))
                {
                    // Do not have a translator to open this extension...just exit.
                    return;
                }

                string strMessage = Autodesk.Catalyst.Freeway.Components.Application.Properties.Resources.AppFileDropMsg;
                string strCaption = ApplicationInformation.Name;
                DialogResult res = MessageBox.Show(strMessage, strCaption, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                if (DialogResult.Cancel == res)
                {
                    return;
                }
                // Only No means open as a new file. Yes falls through to the insert branch.
                bOpenAsNewFile = (DialogResult.No == res);
            }            

            // The busy cursor runs for the whole open or insert and is stopped at the end of the
            // method.
            AnimatedBusyCursor busyCursor = new AnimatedBusyCursor();
            busyCursor.Start();

            if (bOpenAsNewFile)
            {
                Translator translatorForOpen = null;
                TranslatorFileRecognizer fileRec = new TranslatorFileRecognizer(TranslatorCapabilities.ImportModelData|TranslatorCapabilities.ImportSceneData);
                // Files with the .prt extension check need Recognize to run first, so the
                // recognizer can pick the translator that GetTranslatorForPrt returns.
                if (fileRec.IsPrtFile(strFilename))
                {
                    fileRec.Recognize();
                    translatorForOpen = fileRec.GetTranslatorForPrt();
                }
                else
                {
                    translatorForOpen = Translators.GetTranslatorForFilename(strFilename);
                }

                if (null != translatorForOpen)
                {
                    TranslatorOpenOptions openOptions = translatorForOpen.CreateOpenOptions();

                    openOptions.FileName = strFilename;

                    // Translator's Open() method should be the only one necessary to handle the new file
                    TranslatorOpenResults results = translatorForOpen.Open(openOptions);
                    // Only the first document from the open results is activated and zoomed to
                    // fit; any other documents are left as they are.
                    if (0 < results.Documents.Count)
                    {
                        IDocument document = results.Documents[0];
                        document.Activate();
                        CommandManager.Commands[Catalyst.Components.Interfaces.Names.Commands.CommandZoomFit].Execute();
                    }
                }
            }
            else
            {
                // The insert command reads a two-element context: slot 0 wraps the active object
                // of the active model sheet's edit context, and slot 1 is the dropped file's path.
                // The context must be set before Execute. The casts require the active document to
                // be a FreewayDocument whose active model sheet is a Sheet.
                object[] args = new object[2];
                args[0] = new PathedObject(((ActiveDocument as FreewayDocument).ActiveModelSheet as Sheet).EditContext.ActiveObject);
                args[1] = strFilename;

                // Set the command execution context to include the drop context
                CommandManager.Commands[Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names.Commands.InsertComponentMoveCommand].ExecuteContext = args;
                CommandManager.Commands[Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names.Commands.InsertComponentMoveCommand].Execute();
            }
            busyCursor.Stop();
        }
        /// <summary>
        /// Leaves external-application mode when the flagged document has closed. It runs only when
        /// the stored name is one of the three names compared here, ignoring case, and only on the
        /// After timing. Clearing mExternalAppName makes later close events return at the first
        /// check.
        /// </summary>
        public void OnDocumentEventClosed(DocumentEventContext ctx)
        {
            bool bInventorExternalApp = mExternalAppName.Equals("autocad", StringComparison.OrdinalIgnoreCase) || mExternalAppName.Equals("inventor", StringComparison.OrdinalIgnoreCase) || mExternalAppName.Equals("inventorlt", StringComparison.OrdinalIgnoreCase);

            if (!bInventorExternalApp)
                return;

            if (Catalyst.Components.Interfaces.Framework.Events.EventContextTiming.After == ctx.Timing)
            {
                FreewayDocument freewayDoc = ctx.Document as FreewayDocument;

                if ((null != freewayDoc) && freewayDoc.IsExternalAppDocument)
                {
                    // Re-enables the file commands and the document selector, then asks for the
                    // recent-document list to be rebuilt.
                    ToggleFunctionalityForExtApp(true);
                    ToggleRecentDocumentList(true);

                    mbInvokedFromExternalApp = false;
                    mExternalAppName = "";
                    mExternalAppFileName = "";

                    // The page is hidden and removed so that HandleExtAppArg's Contains check will
                    // add it again next time.
                    mExternalAppRibbonPage.Visible = false;
                    this.ControlManager.Ribbon.Pages.Remove(mExternalAppRibbonPage);

                    CommandManager.UpdateUI();
                }
            }
        }
        /// <summary>
        /// Each time the application menu opens in external-application mode for one of the three
        /// names, the recent-document list is emptied.
        /// </summary>
        private void applicationMenuEvents_OnApplicationMenuOpening(ApplicationMenuEventContext context)
        {
            bool bInventorExternalApp = mExternalAppName.Equals("autocad", StringComparison.OrdinalIgnoreCase) || mExternalAppName.Equals("inventor", StringComparison.OrdinalIgnoreCase) || mExternalAppName.Equals("inventorlt", StringComparison.OrdinalIgnoreCase);

            if (!bInventorExternalApp)
                return;

            ToggleRecentDocumentList(false);
        }

        //////////////////////////
        // Interface 
        //////////////////////////
        public object FreewayApplicationSettings
        {
            // Exposed as object. The value is null if deserialization in PostInitialize returned
            // null, and it is also null before PostInitialize runs.
            get { return mFreewayAppSettings; }
        }
        public object FreewayViewSettings
        {
            get { return mFreewayAppViewSettings; }
        }
        public object FreewayMaterialsSettings
        {
            get { return mFreewayMaterialsSettings; }
        }
        public FreewayEnvironmentManager EnvironmentManager
        {
            get { return mEnvironmentManager; }
        }
        public bool InvokedFromExternalApp
        {
            get { return mbInvokedFromExternalApp; }
        }
        public string ExternalAppFileName
        {
            get { return mExternalAppFileName; }
        }
        public string ExternalAppName
        {
            get { return mExternalAppName; }
        }
        public override Catalyst.Components.Core.Localization.EulaValidationType EulaValidationMethod
        {
            // Always External. This is what reduces the language-item condition in
            // BuildQuickAccessToolBar to the language count alone.
            get { return Catalyst.Components.Core.Localization.EulaValidationType.External; }
        }
        public FreewayCommandLineManager FreewayCommandLineManager
        {
            // The as cast returns null if the base CommandLineManager has been replaced with
            // another type.
            get { return CommandLineManager as FreewayCommandLineManager; }
        }
        public ControlContext ApplicationContext
        {
            get { return mControlContext; }
        }
        public RibbonPage ExternalAppRibbonPage
        {
            // Write-only and set-once: only the first non-null value is kept, and later values are
            // ignored.
            set
            {
                if (null == mExternalAppRibbonPage)
                    mExternalAppRibbonPage = value;
            }
        }

        public bool VaultUserLoggedIn
        {
            // A plain flag with no side effects on get or set.
            get { return mVaultUserLoggedIn; }
            set
            {
                mVaultUserLoggedIn = value;
            }
        }
        public IStatusBarIconTray StatusBarIconTray
        {
            // Write-only and set-once, like ExternalAppRibbonPage. ToggleFunctionalityForExtApp
            // needs this to have been set before external-application mode is entered or left.
            set
            {
                if (null == mIStatusBarIconTray)
                    mIStatusBarIconTray = value;
            }
        }
        public bool ShowCheckoutMsgOnCmdStart
        {
            // Defaults to true through the field initializer until something sets it.
            get { return mShowCheckoutMsgOnCmdStart; }
            set
            {
                mShowCheckoutMsgOnCmdStart = value;
            }
        }

        /// <summary>
        /// Created in the constructor and advised in PostInitialize.
        /// </summary>
        private FreewayEnvironmentManager mEnvironmentManager;
        private bool mbInvokedFromExternalApp;
        private FreewayAppSettings mFreewayAppSettings;
        private ViewSettings mFreewayAppViewSettings;
        private MaterialsSettings mFreewayMaterialsSettings;
        /// <summary>
        /// Starting both strings as empty lets the Equals calls in the close and menu handlers run
        /// before any external invocation without a null check.
        /// </summary>
        private string mExternalAppName = "";
        private string mExternalAppFileName = "";
        private bool mVaultUserLoggedIn;
        private bool mShowCheckoutMsgOnCmdStart = true;
        private RibbonPage mExternalAppRibbonPage;
        private IStatusBarIconTray mIStatusBarIconTray;
        /// <summary>
        /// Static, so it is shared by every Application instance. It is assigned in
        /// BuildApplicationMenu and read in BuildQuickAccessToolBar.
        /// </summary>
        private static ControlContext mControlContext = null;

    }

}
