// Stand-in for the tree-list/editor control suite: asks which tooltip belongs under the mouse.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public class ToolTipControllerGetActiveObjectInfoEventArgs : EventArgs
    {
        public ToolTipControllerGetActiveObjectInfoEventArgs(Control selectedControl, Point controlMousePosition)
        {
            SelectedControl = selectedControl;
            ControlMousePosition = controlMousePosition;
        }

        public Control SelectedControl { get; private set; }
        public Point ControlMousePosition { get; private set; }
        /// <summary>Set by a handler; null shows no tooltip.</summary>
        public ToolTipControlInfo Info { get; set; }
    }
}
