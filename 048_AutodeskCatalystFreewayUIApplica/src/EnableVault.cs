/*
 * Toggles the Vault ribbon page and a Vault gadget in the browser as one pressed or unpressed
 * command. The pressed state is read from the page's visibility when the command is built and
 * again on each OnUpdateUI. OnExecute flips that state, then pushes it to the page's Visible flag
 * and to the browser's top component node. GetVaultPage finds the page by looking up the control
 * context named VaultCommandsPlugIn and scanning its ribbon pages for one titled Vault, caching
 * the result in mVaultPage.
 */
using System;
using AC = Autodesk.Catalyst.Components;
using AF = Autodesk.Catalyst.Components.Framework;
using AI = Autodesk.Catalyst.Components.Interfaces;
using AM = Autodesk.Catalyst.Components.Model;
using AInf = Autodesk.Catalyst.Components.Infrastructure;
using AU = Autodesk.Catalyst;
using FIN = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using FreewayObjects = Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Components.Framework.Objects;

using Autodesk.Catalyst.Freeway.Components.Browser;
using Autodesk.Catalyst.Freeway.Components.Browser.PlugIn;

namespace Autodesk.Catalyst.Freeway.UI.ApplicationCommands
{
    public class EnableVault : AU.Components.Framework.Objects.Command
    {
        /// <summary>
        /// Cached result of GetVaultPage. It stays null until a matching page is found and is reset
        /// to null whenever OnExecute hides the page, so the next lookup scans again.
        /// </summary>
        private AU.Components.Controls.Objects.RibbonPage mVaultPage;


        public EnableVault(AU.Components.Framework.Objects.Application application)
            : base(application) 
        {
            // The command starts unpressed when no page is found, for example when no control
            // context named VaultCommandsPlugIn exists yet.
            AU.Components.Controls.Objects.RibbonPage ribbonPage = GetVaultPage();
            if ((ribbonPage != null) && (ribbonPage.Visible))
            {
                base.Pressed = true;
            }
            else
            {
                base.Pressed = false;
            }
        }

        ~EnableVault()
        {
        }

 
        #region Freeway Command Interface
        public override string UniqueIdentifier
        {
            get
            {
                return Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names.Commands.EnableVaultCommand;
            }
        }


        public override bool IsExclusive()
        {
            return false;
        }

        private AU.Components.Controls.Objects.RibbonPage GetVaultPage()
        {
            if (mVaultPage != null)
            {
                return mVaultPage;
            }

            AU.Components.Framework.Objects.Application control_application = this.Application;
            AU.Components.Controls.Objects.ControlContext control_context;
            AU.Components.Controls.Objects.RibbonPages control_ribbonPages;
            AU.Components.Controls.Objects.RibbonPage control_ribbonPage;
            string plugin_name = "VaultCommandsPlugIn";
            // Contains is checked first so the indexer is used only for a name that is present.
            // When there is no such context, the method returns null and nothing is cached, so
            // later calls retry the whole lookup.
            if (control_application.ControlManager.ControlContexts.Contains(plugin_name))
            {
                control_context = control_application.ControlManager.ControlContexts[plugin_name];

                control_ribbonPages = control_context.ControlDefinitions.RibbonPages;
                foreach ( AU.Components.Controls.Objects.RibbonPage controlRibbonPage in control_ribbonPages)
                {
                    // The match on the page text is exact and case-sensitive, and the first
                    // matching page wins.
                    if (controlRibbonPage.Text.Equals("Vault"))
                    {
                        mVaultPage = controlRibbonPage;
                        control_ribbonPage = controlRibbonPage;
                        return control_ribbonPage;
                    }
                }
            }
            return null;
        }

 
        protected override void OnExecute()
        {
            /*
             * Enable/Disable the Vault Page Ribbon
             */
            this.Pressed = !(this.Pressed);
            // The toggle above happens whether or not the page exists. With no page, only the
            // browser part below reacts to the new state.
            AU.Components.Controls.Objects.RibbonPage ribbonPage = GetVaultPage();
            if (ribbonPage != null)
            {
                ribbonPage.Visible = this.Pressed;
                if (!(this.Pressed))
                {
                    // Dropping the cache makes the next GetVaultPage call search the ribbon pages
                    // again instead of reusing the hidden page.
                    mVaultPage = null;
                }
            }
          
            /*
             * Add/Remove the Vault Gadget to/from browser.
             */
            
            BrowserManager BrowserManager = FreewayBrowserPlugIn.BrowserManager;
            
            // With no active FreewayDocument there is no browser control, so no gadget to add or
            // remove; a browser control's top node is assumed to be a TopBrowserComponentNode.
            BrowserControl browserControl = BrowserManager.GetBrowserControlFor(this.Application.ActiveDocument as FreewayObjects.FreewayDocument);
            if (browserControl == null)
                return;
            TopBrowserComponentNode topComponentNode = browserControl.AssemblyTree.TopComponent as TopBrowserComponentNode;

            // Passes the same toggled state that set the page's visibility, so the gadget follows
            // the ribbon page.
            topComponentNode.AddRemoveVaultGadget(this.Pressed);
        }

        public override void OnUpdateUI()
        {
            // Pressed is re-derived from the page's visibility on every UI update, so a page shown
            // or hidden elsewhere is picked up. A missing page reads as unpressed: if the page
            // cannot be found, an execute sets Pressed to true and passes true to the gadget, but
            // the next update sets Pressed back to false.
            AU.Components.Controls.Objects.RibbonPage ribbonPage = GetVaultPage();
            if ((ribbonPage != null) && (ribbonPage.Visible))
            {
                base.Pressed = true;
            }
            else
            {
                base.Pressed = false;
            }
            // The base update runs after Pressed is set, so it sees the state just derived.
            base.OnUpdateUI();
        }	
        #endregion

    }
}
