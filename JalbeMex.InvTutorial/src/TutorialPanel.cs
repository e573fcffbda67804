using System;
using System.Windows.Controls;

namespace JalbeMex.InvTutorial
{
    /// <summary>
    /// The tutorial panel the host shows in a window of its own; it keeps the handle of the window
    /// that parents it while it is shown. The tutorials' content is not part of this assembly.
    /// </summary>
    public class TutorialPanel : UserControl
    {
        public IntPtr TutorialPanelHwnd { get; set; }
    }
}
