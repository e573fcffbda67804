// Stand-in for the modelling framework's user interface layer: the host's support for the control
// objects, handed to the application's main frame; each kind of control goes to the support object the
// host registered for it.
using Autodesk.Catalyst.Components.Interfaces.Controls.Objects;
using Autodesk.Catalyst.Components.Interfaces.Controls.Support;

namespace Autodesk.Catalyst.UI.Controls.Support
{
    public class Support : IControlSupport
    {
        public ISupportForStatusBar SupportForStatusBar { get; set; }

        public ISupportForProgressBar SupportForProgressBar { get; set; }

        public ISupportForToolboxPanels SupportForToolboxPanels { get; set; }

        /// <summary>The status bar and progress bar objects go to their host support, task dialogs to the host's window; other controls have none here.</summary>
        public ISupportForControl GetSupport(IControl control)
        {
            if (control is IStatusBar)
                return SupportForStatusBar;
            if (control is IProgressBar)
                return SupportForProgressBar;
            if (control is ITaskDialog)
                return new Autodesk.Catalyst.Components.Framework.Objects.MainWindowTaskDialog();
            return null;
        }

        /// <summary>The ribbon's support (drawn by WPF) is not part of this stand-in.</summary>
        public ISupportForRibbon SupportForRibbon
        {
            get { return null; }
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
