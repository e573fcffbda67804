/*
 * Toggles a transparent display mode for the active document's interface. Each execution flips
 * Pressed and applies the new state. The ribbon and the document's browser control get the
 * IsTransparent flag. The first view-manager interactor gets new cube and navigation-bar inactive
 * opacities. Turning transparency off saves any opacity below 1 into two instance fields and
 * forces full opacity; turning it on restores the saved values. Because the fields live on the
 * command instance, they carry the saved opacities between executions.
 */
using Names = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Acs.Base;
using Autodesk.Catalyst.Acs.UI;
using Autodesk.Catalyst.Freeway.Acs.Commands;
using Autodesk.Catalyst.Freeway.CommandFramework;
using Autodesk.Catalyst.Freeway.Components.ExclusionCount;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Autodesk.Catalyst.Freeway.Components.ToolCount;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.UI.Common.Commands.View;
using Autodesk.Catalyst.PlugIns.ACSupport.Commands.View;
using Autodesk.Catalyst.Freeway.Components.Browser.PlugIn;
using Autodesk.Catalyst.Components.Framework;
using Autodesk.Catalyst.UI.Controls;

namespace Autodesk.Catalyst.Freeway.UI.ViewLayoutCommands
{
    public class ToggleTransparencyCommand : FreewayCommand
    {
        public ToggleTransparencyCommand(Application application)
            : base(application)
        {
        }

        /// <summary>
        /// These defaults of 0.5 are what transparency restores if no partial opacity has been
        /// saved yet.
        /// </summary>
        private float mCachedCubeOpacity = 0.5f;
        private float mCachedNavBarOpacity = 0.5f;

        public override string UniqueIdentifier
        {
            get { return Names.Commands.ToggleTransparencyCommand; }
        }

        public override bool Enabled
        {
            get
            {
                return (base.Application.ActiveDocument != null);
            }
        }

        public override bool IsSelectionUsed()
        {
            return false;
        }

        /// <summary>
        /// Flips the button, then makes the panels transparent while it is pressed and opaque
        /// otherwise.
        /// </summary>
        protected override void OnExecute()
        {
            // Pressed is flipped first so the new state drives SetTransparent. Starting from
            // unpressed, the first execution turns transparency on.
            Pressed = !Pressed;
            SetTransparent(Application.ActiveDocument as FreewayDocument, Pressed);
        }

        /// <summary>
        /// Sets the transparency of the ribbon and the browser, and the opacity of the view cube and navigation bar.
        /// </summary>
        private void SetTransparent(FreewayDocument fwDoc, bool bTransparent)
        {
            // With no FreewayDocument nothing is changed, although Pressed has already been
            // flipped.
            if (fwDoc != null)
            {
                if (base.Application != null)
                {  
                    Application.ClientApplication.MDIParent.ControlSupport.SupportForRibbon.IsTransparent = bTransparent;
                }

                // The browser control is updated only when the browser manager exists and returns
                // a control for this document.
                if (Autodesk.Catalyst.Freeway.Components.Browser.PlugIn.FreewayBrowserPlugIn.BrowserManager != null && Autodesk.Catalyst.Freeway.Components.Browser.PlugIn.FreewayBrowserPlugIn.BrowserManager.GetBrowserControlFor(fwDoc) != null)
                {    
                    Autodesk.Catalyst.Freeway.Components.Browser.PlugIn.FreewayBrowserPlugIn.BrowserManager.GetBrowserControlFor(fwDoc).IsTransparent = bTransparent;
                }
                  
                Interactors interactors = fwDoc.Interactors;
                ViewManagerInteractor viewManagerInteractor = null;
                // Only the first ViewManagerInteractor found is used; if there is none, the
                // opacities are left untouched.
                foreach (Autodesk.Catalyst.Components.Framework.Objects.Interactor interactor in interactors)
                {
                    if (interactor is ViewManagerInteractor)
                    {
                        viewManagerInteractor = interactor as ViewManagerInteractor;
                        break;
                    }
                }

                if (viewManagerInteractor != null)
                {
                     if (!(bTransparent))
                    {
                        // Only a partial opacity is saved. For example, cube opacity 0.3 is saved
                        // and then set to 1, and turning transparency back on restores 0.3. A
                        // value already at 1 leaves the earlier saved value in place.
                        if (viewManagerInteractor.AutoCamAppSettings.Cube.Opacity < 1)    
                        {
                            mCachedCubeOpacity = viewManagerInteractor.AutoCamAppSettings.Cube.Opacity;
                        }                               
                        viewManagerInteractor.AutoCamAppSettings.Cube.Opacity = 1;

                        if (viewManagerInteractor.AutoCamAppSettings.NavBarSettings.InactiveOpacity < 1)    
                        {
                            mCachedNavBarOpacity = viewManagerInteractor.AutoCamAppSettings.NavBarSettings.InactiveOpacity;
                        }
                        viewManagerInteractor.AutoCamAppSettings.NavBarSettings.InactiveOpacity = 1;
                    }
                     else
                     {
                         // The saved values are written back, so the cube and navigation bar
                         // return to their last partial opacities.
                         viewManagerInteractor.AutoCamAppSettings.Cube.Opacity = mCachedCubeOpacity;
                         viewManagerInteractor.AutoCamAppSettings.NavBarSettings.InactiveOpacity = mCachedNavBarOpacity;
                     }

                    // In both branches the settings are then pushed to the live navigation-bar
                    // toolbar and cube parameters, so the displayed controls match them.
                    viewManagerInteractor.AcNavBar.Toolbar_P.InactiveOpacity = viewManagerInteractor.AutoCamAppSettings.NavBarSettings.InactiveOpacity;                   
                    viewManagerInteractor.AutoCamAppSettings.Cube.CopyTo(viewManagerInteractor.AcCube.Parameters);
                }
            }
        }
        
        protected override void SetCommandType()
        {
            // This is a general command type, not limited to 2D sheets.
            mCommandType = CommandType.eFWUIGeneralCommand;
        }

    }
}
