// Stand-in for the modelling framework's user interface layer: a docked toolbox panel window, which
// can be pinned or hidden automatically, with or without its close button.
namespace Autodesk.Catalyst.UI.Controls.Utility
{
    public class Panel : System.Windows.Forms.Panel
    {
        public bool IsAutoHide { get; set; }

        public bool CloseButtonVisible { get; set; } = true;
    }
}
