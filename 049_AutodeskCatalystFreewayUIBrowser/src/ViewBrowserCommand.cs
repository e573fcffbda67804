using Autodesk.Catalyst.Freeway;
using Autodesk.Catalyst.Freeway.Common;
using Autodesk.Catalyst.Freeway.Components.FreewayFramework;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Autodesk.Catalyst.Freeway.CommandFramework;
using Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects.Clipboard;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.UI.BrowserCommands.Properties;
using Autodesk.Catalyst.Freeway.PlugIns.Utils;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Freeway.Components.FIBodyModificationRequests;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects.Settings;
using Autodesk.Catalyst.Freeway.Components.Browser.PlugIn;
using Autodesk.Catalyst.Freeway.Components.Browser.UI.BrowserControl;
using Autodesk.Catalyst.Freeway.Components.Browser.UI.CDV;
using Autodesk.Catalyst.Freeway.Components.Browser.UI.Properties;
using Autodesk.Catalyst.Freeway.Components.Requests;
using Autodesk.Catalyst.Freeway.Components.FIRequests;
using Autodesk.Catalyst.Freeway.Components.FITag.CommandFramework;
using Autodesk.Catalyst.Freeway.Components.FITag.UI.CDV;
using Autodesk.Catalyst.Components.Interfaces.Framework;
using Autodesk.Catalyst.Freeway.Components.FITag.Requests;
using Autodesk.Catalyst.Freeway.Components.ClipboardRequests;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Components.Body.Objects;
using Autodesk.Catalyst.Freeway.Components.ComponentRequests;

namespace Autodesk.Catalyst.Freeway.UI.BrowserCommands
{
    /// <summary>
    /// Command that shows or hides the model browser panel and keeps its pressed state in step with
    /// the view settings and the actual panel.
    /// </summary>
    public class ViewBrowserCommand : FreewayCommand
    {
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="ViewBrowserCommand" /> class.
        /// </summary>
        /// <param name="application">The application.</param>
        public ViewBrowserCommand(Application application)
            : base(application)
        {
            IsInteractorBased = false;

            // The initial pressed state comes from the saved view settings; when those are not a
            // ViewSettings instance, Pressed keeps its base default.
            if (((IFreewayApplication)Application).FreewayViewSettings is ViewSettings ViewSetting)
            {
                Pressed = ViewSetting.ShowBrowser;
            }
        }
        #endregion

        #region Destructors
        /// <summary>
        /// Finalizes an instance of the <see cref="ViewBrowserCommand" /> class.
        /// </summary>
        ~ViewBrowserCommand()
        {
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets a unique string that identifies this command.
        /// </summary>
        /// <returns>The command identifier</returns>
        public override string UniqueIdentifier
        {
            get
            {
                return Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names.Commands.ViewBrowserCommand;
            }
        }


        #endregion

        #region Commands

        /// <summary>
        /// Executes the command.
        /// </summary>
        /// <param name="status">The status.</param>
        protected override void ExecuteCommand(ref FreewayStatus status)
        {
            FreewayDocument document = this.Application.ActiveDocument as FreewayDocument;
            var browserControl = FreewayBrowserPlugIn.BrowserManager.GetBrowserControlFor(document);
            if (browserControl == null)
            {
                this.EndCommand();
                return;
            }
            // The new state is the inverse of the current pressed state, and it is written back to
            // the view settings so the choice persists beyond this document.
            Pressed = !Pressed;

            ViewSettings ViewSetting = ((IFreewayApplication)Application).FreewayViewSettings as ViewSettings;
            if (ViewSetting != null)
                ViewSetting.ShowBrowser = Pressed;

            // Focus is not reset after the toggle, so focus is not pulled away from where it was
            // when the panel is shown or hidden.
            FocusReset = false;

            // The browser control was checked above; Enabled only guarantees an active document.
            browserControl.BrowserEventHandler.ToggleBrowserVisibility();

            // The command ends before the redraw, so the document is drawn with the new panel
            // layout.
            this.EndCommand();
            document.Draw();
        }
        #endregion

        #region Enabling and UI
        /// <summary>
        /// Gets a value indicating whether this <see cref="ViewBrowserCommand"/> is enabled.
        /// </summary>
        public override bool Enabled
        {
            get
            {
                // The command can only run while a document is open.
                return !(null == this.Application.ActiveDocument);
            }
        }
        #endregion


        #region Helper Functions
        /// <summary>
        /// Determines whether [is selection used].
        /// </summary>
        /// <returns></returns>
        public override bool IsSelectionUsed()
        {
            return true;
        }		
        #endregion
        #region PropUI
        /// <summary>
        /// Called when [update UI].
        /// </summary>
        public override void OnUpdateUI()
        {
            FreewayDocument document = this.Application.ActiveDocument as FreewayDocument;

            // Check the visibility of the browser window and show the command state
            if (document != null)
            {
                // The actual panel visibility wins over the stored setting, so the button reflects
                // the panel even when it was closed some other way.
                if (FreewayBrowserPlugIn.BrowserManager.GetBrowserControlFor(document) != null)
                    Pressed = FreewayBrowserPlugIn.BrowserManager.GetBrowserControlFor(document).BrowserEventHandler.IsVisible();
            }
            
            base.OnUpdateUI();
        }
        #endregion

        #region Types
        /// <summary>
        /// Sets the type of the command.
        /// </summary>
        protected override void SetCommandType()
        {
            this.mCommandType = CommandType.View;
        }
        #endregion

    }
}
