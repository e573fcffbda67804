/*
 * Decides whether a marking menu may open, picks which configured menu to show, and prepares it
 * before display. The permission query only ever vetoes, when the mouse is over the cube,
 * navigation bar or storyboard of the view manager interactor, or when the browser context menu is
 * open. Invocation is handled only for the active FreewayDocument, and only once menus are loaded.
 * It chooses a menu by environment and active interactor, syncs the repeat-last entry, then calls
 * OnPreShow, Show and OnPostShow in that order. InitializeBuilder supplies FwMarkingMenuBuilder as
 * the builder for the configured structure.
 */
using System;
using System.Drawing;
using Autodesk.Catalyst.Components.Interfaces.AppComponent;
using Autodesk.Catalyst.Components.OverlayControls;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.OverlayControls.MarkingMenu;
using Autodesk.Catalyst.Components.OverlayControls.Events;
using Autodesk.Freeway.UI.Controls.MarkingMenu;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using FreewayEnvironment = Autodesk.Catalyst.Freeway.Components.Application.Objects.FreewayEnvironment;
using Autodesk.Catalyst.UI.Common.Commands.Base;
using Autodesk.Catalyst.PlugIns.ACSupport.Commands.View;
using Autodesk.Catalyst.Components.OverlayControls.Menus;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Autodesk.Catalyst.Components.Framework.Events;
using MarkingMenuNames = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names.MarkingMenuNames;
using Autodesk.Catalyst.Components.Core.Utility;

namespace Autodesk.Catalyst.Freeway.UI.Controls.MarkingMenu.Manager
{
    public class FwMarkingMenuControlManager : MarkingMenuControlManager
    {
        #region Constructor
        /// <summary>
        ///     Initializes a new instance of the FwMarkingMenuControlManager class.
        /// </summary>
        /// <param name="application">
        ///     Application instance.
        /// </param>
        /// <param name="menuStructConfig">
        ///     Marking menu structure configuration.
        /// </param>
        public FwMarkingMenuControlManager(Autodesk.Catalyst.Components.Framework.Objects.Application application, string menuStructConfig)
            : base(application, menuStructConfig)
        {
        }

        #endregion
        #region Properties
        /// <summary>
        /// Get the Application
        /// </summary>
        public Autodesk.Catalyst.Freeway.Components.Application.Objects.Application Application
        {
            // Yields null when the application passed to the constructor is not this application
            // type.
            get { return mApplication as Autodesk.Catalyst.Freeway.Components.Application.Objects.Application; }
        }
        #endregion

        #region Override Methods
        /// <summary>
        /// Determines if Marking Menu is permitted
        /// </summary>
        /// <param name="context">
        /// Marking Menu query context
        /// </param>
        public override void menuEvents_OnQueryMarkingMenuPermitted(MarkingMenuQueryContext context)
        {
            // IsPermitted is only ever set to false here, so in every other case the value the
            // context already had is kept.
            if (context != null &&
                context.Document != null && context.Document.Interactors != null)
            {
                Interactors interactors = context.Document.Interactors;
                ViewManagerInteractor viewManagerInteractor = null;

                // Only the first ViewManagerInteractor in the collection is consulted.
                foreach (Interactor interactor in interactors)
                {
                    if (interactor is ViewManagerInteractor)
                    {
                        viewManagerInteractor = interactor as ViewManagerInteractor;
                        break;
                    }
                }
                if (viewManagerInteractor != null)
                {
                    bool bIsMouseInCube = viewManagerInteractor.AcCube.IsMouseInRegion;
                    bool bIsMouseInNvbCube = viewManagerInteractor.AcNavBar.MouseInRegion;
                    bool bIsMouseInStoryBoard = viewManagerInteractor.AcStoryboard.IsMouseInRegion;
                    // The mouse being in any one of the three regions is enough to block the menu.
                    if (bIsMouseInCube || bIsMouseInNvbCube || bIsMouseInStoryBoard)
                    {
                        context.IsPermitted = false;
                    }
                }
                // Checked independently of the view regions, so an open browser context menu
                // blocks the menu even with no view manager interactor.
                if (context.Document is FreewayDocument && 
                    (context.Document as FreewayDocument).BrowserContextMenuShown)
                {
                    context.IsPermitted = false;
                }
            }
        }
        /// <summary>
        /// Invokes Marking Menu
        /// </summary>
        /// <param name="document">
        /// Document the Marking Menu was invoked for
        /// </param>
        /// <param name="location">
        /// Location in the window where the Marking Menu was invoked
        /// </param>
        /// <param name="sender">
        /// Window the Marking Menu was invoked for
        /// </param>
        public override void menuEvents_OnInvokeMarkingMenu(Document document, Point location, Autodesk.Catalyst.Components.Framework.Objects.Window sender)
        {
            FreewayDocument fwDocumnt = document as FreewayDocument;
            // Invocations for any document other than the active one are ignored. Both
            // MenuDictionary and mMenus must be non-empty.
            if (fwDocumnt != null && fwDocumnt == Application.ActiveDocument && 
                MenuDictionary.Count > 0 && mMenus != null && mMenus.Count > 0)
            {
                CircularMarkingMenu myCurrentMenu = GetCurrentMenu();
                if (myCurrentMenu != null)
                {
                    //check if we should enable LastCommand
                    if (Application.ActiveDocument.Interactors.LastCommandIdentifier != null
                        && myCurrentMenu.GetItem(MarkingMenuNames.LastCommandItem) != null)
                    {
                        bool lastCmdEnabled = Application.CommandManager.Commands[
                            Application.ActiveDocument.Interactors.LastCommandIdentifier].Enabled;

                        myCurrentMenu.GetItem(MarkingMenuNames.LastCommandItem).SetEnabled(lastCmdEnabled);
                    }

                    // OnPreShow must run before Show so the undo and select entries are current
                    // when the menu appears.
                    myCurrentMenu.OnPreShow();
                    myCurrentMenu.Show(location, sender);
                    myCurrentMenu.OnPostShow();
                }
            }
        }
        
        /// <summary>
        /// Gets the current menu instance
        /// </summary>
        /// <returns>
        /// The current menu instance
        /// </returns>
        public override CircularMarkingMenu GetCurrentMenu()
        {
            // Stays null when no menu matches, in which case the invocation shows nothing.
            CircularMarkingMenu circularMenu = null;
            if (MenuDictionary != null)
            {
                // Get environment and active interactor
                var activeEnv = Application.EnvironmentManager.ActiveEnvironment;
                if (activeEnv == FreewayEnvironment.ENVIRONMENT_3D)
                {
                    var activeInteractor = mApplication.ActiveDocument.Interactors.ActiveInteractor;
                    // The interactor counts as a command for menu purposes if it implements
                    // ISupportMarkingMenu or is a CommandForViewingInteractor.
                    bool isMembersingleSelectCommand = (activeInteractor is ISupportMarkingMenu);
                    if( activeInteractor is CommandForViewingInteractor )
                    {
                        isMembersingleSelectCommand = true;
                    }

                    var enableEnv3DMarkingMenu =
                        mApplication.ActiveDocument.ActiveSheet.EditContext.ActiveObject.Object is Autodesk.Catalyst.Components.Model.Objects.ComponentInstance;
                    
                    // Example: with a component instance active and an ordinary interactor, the
                    // result is "Env3DComponentActive". With a viewing command active, the command
                    // check wins and "CmdActive" is chosen. If neither condition holds, the result
                    // is null.
                    if (enableEnv3DMarkingMenu && !isMembersingleSelectCommand 
                        && mMenus.ContainsKey("Env3DComponentActive"))
                    {
                        circularMenu = mMenus["Env3DComponentActive"] as CircularMarkingMenu;
                    }
                    else if (isMembersingleSelectCommand && mMenus.ContainsKey("CmdActive"))
                    {
                        circularMenu = mMenus["CmdActive"] as CircularMarkingMenu;
                    }
                }
                else if (activeEnv == FreewayEnvironment.ENVIRONMENT_2D && mMenus.ContainsKey("Env2DNoCmd"))
                {
                    circularMenu = mMenus["Env2DNoCmd"] as CircularMarkingMenu;
                }
            }

            return circularMenu;
        }

        public override void InitializeBuilder()
        {
            // The builder receives the same application and structure configuration given to this
            // manager.
            mBuilder = new FwMarkingMenuBuilder(mApplication, mMenuStructConfig);
        }
        #endregion 
    }
}
