/*
 * Wraps a document selector in an action that toggles its visibility and can clear its pinned
 * state first. StatusBarIconTray stores one as the command parameter of its document-selector
 * button. In EnableDocSelector it calls UnPin, and then calls Execute only when UnPin reports the
 * selector was pinned.
 */
namespace Autodesk.Catalyst.Freeway.UI.Controls.StatusBar
{
    using System.Resources;
    using System.Windows.Interop;
    using Autodesk.Catalyst.Components.Controls.Objects;
    using Autodesk.Catalyst.Components.Framework.Objects;
    using Autodesk.Catalyst.Components.Interfaces.Controls.Handlers;
    using Autodesk.Catalyst.Components.Interfaces.Controls.Objects;
    using Autodesk.Catalyst.Freeway.Components.Application.Objects;
    using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
    using Autodesk.Catalyst.Freeway.Properties;
    using Autodesk.Catalyst.Freeway.UI.Controls.SheetDocSelector.Controls;
    using Autodesk.Catalyst.UI.Common.HUDs.DocSelector;
    using Autodesk.Catalyst.UI.Hosts.Objects.Standard;
    using Autodesk.Windows;

    /// <summary>
    /// Shows or hides the document selector.
    /// </summary>
    public class LaunchDocSelectorAction : IAction
    {
        /// <summary>
        /// Set once by the constructor and dereferenced by every member, so a null selector makes
        /// UnPin and Execute throw.
        /// </summary>
        private DocSelector mDocSelector = null;

        public LaunchDocSelectorAction(DocSelector docSelector)
        {
            this.mDocSelector = docSelector;
        }


        /// <summary>
        /// Returns true only when the selector was pinned, and clears the pin as a side effect; an
        /// unpinned selector is left unchanged and false is returned.
        /// </summary>
        public bool UnPin()
        {
            var wasPinned = false;
            if (this.mDocSelector.IsPinned)
            {
                wasPinned = true;

                this.mDocSelector.IsPinned = false;                
            }

            return wasPinned;
        }

        #region IAction Implementations
        /// <summary>
        /// Hides the document selector when it is showing, otherwise shows it.
        /// </summary>
        void IAction.Execute()
        {
            if (this.mDocSelector.IsShowing())
            {
                this.mDocSelector.Hide();
            }
            else
            {
                this.mDocSelector.Show();
            }
        }
        #endregion
    }
}
