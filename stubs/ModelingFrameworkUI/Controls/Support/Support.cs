// Stand-in for the modelling framework's user interface layer: the host's support for the control
// objects, handed to the application's main frame; each kind of control goes to the support object the
// host registered for it, the menus, quick access toolbar, ribbon and task dialogs to the running
// application's main window in its plainest form (MainWindowMenu).
using Autodesk.Catalyst.Components.Interfaces.Controls.Objects;
using Autodesk.Catalyst.Components.Interfaces.Controls.Support;

namespace Autodesk.Catalyst.UI.Controls.Support
{
    public class Support : IControlSupport
    {
        private readonly Autodesk.Catalyst.Components.Framework.Objects.MainWindowMenu mMainWindow =
            new Autodesk.Catalyst.Components.Framework.Objects.MainWindowMenu(Autodesk.Catalyst.Components.Interfaces.Core.Singletons.Application.ClientApplication);

        public ISupportForStatusBar SupportForStatusBar { get; set; }

        public ISupportForProgressBar SupportForProgressBar { get; set; }

        public ISupportForToolboxPanels SupportForToolboxPanels { get; set; }

        /// <summary>The status bar and progress bar objects go to their host support, the others to the main window.</summary>
        public ISupportForControl GetSupport(IControl control)
        {
            if (control is IStatusBar)
                return SupportForStatusBar;
            if (control is IProgressBar)
                return SupportForProgressBar;
            return mMainWindow.GetSupport(control);
        }

        public ISupportForRibbon SupportForRibbon
        {
            get { return mMainWindow.SupportForRibbon; }
        }

        public ISupportForRibbonPage SupportForRibbonPage
        {
            get { return null; }
        }

        public ISupportForToolTip SupportForToolTip
        {
            get { return null; }
        }
    }
}
