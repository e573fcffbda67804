/*
 * Connects vault commands to the host application. On activation it keeps the application in a
 * static field, subscribes to the ready and document-activated events, registers a
 * DefaultVaultService and registers exception parsers by exception type. Command creation adds
 * nine vault commands. UI creation builds the vault ribbon page and at once runs the login command
 * with an auto-login context. The page joins the ribbon only once, added by whichever of the two
 * event handlers first reaches its After phase, guarded by a shared static flag.
 */
using System;
using Autodesk.Catalyst.Components.Framework.Events;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Interfaces.Framework;
using Autodesk.Catalyst.Components.Interfaces.Framework.Events;
using Autodesk.Catalyst.Components.Interfaces.Framework.Services;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Freeway.Components.Browser;
using Autodesk.Catalyst.Freeway.Components.Browser.PlugIn;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.PlugIns.Framework.Objects;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

namespace Autodesk.Catalyst.Freeway.UI.VaultCommands
{
    public class VaultCommandsPlugIn : IPlugIn
    {
        #region Member fields
        /// <summary>
        /// Every field is static, so all instances and the static Application property share one
        /// application, ribbon page, vault service, control context and loaded flag.
        /// </summary>
        private static Application mApplication;
        private static Autodesk.Catalyst.Components.Controls.Objects.RibbonPage mPageVault;
        private static VaultService mVaultService;
        /// <summary>
        /// Set once the vault page has been added to the ribbon; both event handlers test it so the
        /// page is added only once, and no member of this class clears it.
        /// </summary>
        private static bool mRibbonPagesLoaded;
        private static Autodesk.Catalyst.Components.Controls.Objects.ControlContext mControlContext;
        #endregion

        #region Plugin management
        public VaultCommandsPlugIn()
        {
            // Each construction replaces the shared service with a new DefaultVaultService, which
            // OnActivate then registers with the service manager.
            mVaultService = new DefaultVaultService();
        }

        public static Application Application
        {
            get { return mApplication; }
        }

        string IPlugIn.UniqueIdentifier
        {
            get { return "VaultCommandsPlugIn"; }
        }

        PlugInFlags IPlugIn.Flags
        {
            get { return PlugInFlags.IsAlwaysActivated; }
        }

        void IPlugIn.OnActivate(IApplication application)
        {
            mApplication = application as Application;

            mApplication.ApplicationEvents.OnApplicationEventReady += 
                new ApplicationEventContextHandler(ApplicationEvents_OnApplicationEventReady);
            mApplication.EventManager.DocumentEvents.OnDocumentEventActivated +=
                new DocumentEventContextHandler(DocumentEvents_OnDocumentEventActivated);

            // Register Vault Service
            mApplication.ServiceManager.RegisterService(mVaultService);
            

            ExceptionParser exceptionParser = ExceptionParser.Instance;
            // Registers one parser per exception type so errors can be turned into user messages;
            // WebExceptionParser is shared by the web, response-processing and IO exception types.
            exceptionParser.AddParser(typeof (System.Web.Services.Protocols.SoapException),
                                      new SoapExceptionParser());
            exceptionParser.AddParser(typeof (System.Net.WebException), new WebExceptionParser());
            exceptionParser.AddParser(typeof(Microsoft.Web.Services3.ResponseProcessingException), new WebExceptionParser());
            exceptionParser.AddParser(typeof(System.IO.IOException), new WebExceptionParser());
        }

        void IPlugIn.OnDeactivate()
        {
            // Unsubscribing with a newly built delegate works because delegates compare equal when
            // their target and method match.
            mApplication.EventManager.DocumentEvents.OnDocumentEventActivated -= 
                new DocumentEventContextHandler(DocumentEvents_OnDocumentEventActivated);
        }

        void IPlugIn.OnCreateCommands()
        {
            Commands commands = mApplication.CommandManager.Commands;

            // OnCreateUI looks up the login command by its registered name, so it depends on this
            // method having run first.
            commands.Add(new CommandVaultLogIn(mApplication));
            commands.Add(new CommandVaultLogOut(mApplication));
            commands.Add(new CommandVaultGoTo(mApplication));
            commands.Add(new CommandVaultOpen(mApplication));
            commands.Add(new CommandVaultCheckOut(mApplication));
            commands.Add(new CommandVaultUndoCheckOut(mApplication));
            commands.Add(new CommandVaultCheckIn(mApplication));
            commands.Add(new CommandVaultGoToWorkspace(mApplication));
            commands.Add(new CommandVaultRefresh(mApplication));
        }

        void IPlugIn.OnDestroyCommands()
        {
        }

        void IPlugIn.OnCreateUI()
        {
            // Create the vault ribbon page
            mControlContext = mApplication.ControlManager.ControlContexts.Create("VaultCommandsPlugIn");
            // The page is only built here; it is put on the ribbon later by one of the event
            // handlers, both of which add whatever mPageVault holds.
            mPageVault = VaultForModel.Create(mControlContext, mApplication);

            // Login is tried as soon as the UI exists, with the auto-login choice passed through
            // ExecuteContext rather than as an argument to Execute.
            VaultAutoLogIn autoLogInYes = new VaultAutoLogIn(VaultAutoLogIn.AutoLog.E_YES);

            Command cmd = mApplication.CommandManager.Commands[Components.FreewayInterfaces.Names.Commands.CommandVaultLogIn];
            cmd.ExecuteContext = autoLogInYes;
            cmd.Execute();
        }

        void IPlugIn.OnDestroyUI()
        {
        }

        Autodesk.Catalyst.Components.Interfaces.Types.RegisteredTypeFactories IPlugIn.RegisteredTypeFactories
        {
            // The plug-in supplies no type factories and, below, no settings.
            get { return null; }
        }

        void IPlugIn.OnCreatePropertiesUI(IPropertyUI propUI)
        {
        }

        IFrameworkSettings IPlugIn.Settings
        {
            get { return null; }
        }

        #endregion

        #region Event handlers

        private void ApplicationEvents_OnApplicationEventReady(ApplicationEventContext context)
        {
            // Work happens only in the After phase of the event.
            if (context.Timing == EventContextTiming.After)
            {
                // Only add to ribbon if it hasn't been loaded yet.
                if (!mRibbonPagesLoaded)
                {
                    mApplication.ControlManager.Ribbon.Pages.Add(mPageVault);
                    mRibbonPagesLoaded = true;
                }
            }

        }

        private void DocumentEvents_OnDocumentEventActivated(DocumentEventContext context)
        {
            if (context.Timing == EventContextTiming.After)
            {
                // Activating a document that is not a ModelDocument leaves the ribbon and browser
                // untouched.
                if (context.Document is ModelDocument)
                {
                    // Only add to ribbon if it hasn't been loaded yet.
                    if (!mRibbonPagesLoaded)
                    {
                        mApplication.ControlManager.Ribbon.Pages.Add(mPageVault);
                        mRibbonPagesLoaded = true;
                    }

                    // Update node status
                    if (context.Document != null && VaultUtility.VaultService(Application).AnyUserLoggedIn)
                    {
                        var browserManager = FreewayBrowserPlugIn.BrowserManager;
                        var control = browserManager.GetBrowserControlFor(context.Document as FreewayDocument);
                        var topComponent = control.AssemblyTree.TopComponent as TopBrowserComponentNode;
                        topComponent.AddRemoveVaultGadget(false);
                        topComponent.AddRemoveVaultGadget(true);
                        VaultUtility.UpdateBrowserNodeStatus(context.Document, null);
                    }
                }
            }

        }
        #endregion
    }
}
