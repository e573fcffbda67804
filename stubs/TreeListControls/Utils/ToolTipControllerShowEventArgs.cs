// Stand-in for the tree-list/editor control suite: a tooltip about to be shown.
using System;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public class ToolTipControllerShowEventArgs : EventArgs
    {
        public ToolTipControllerShowEventArgs(Control selectedControl, object selectedObject, string toolTip, AppearanceObject appearance)
        {
            SelectedControl = selectedControl;
            SelectedObject = selectedObject;
            ToolTip = toolTip;
            Appearance = appearance;
            Show = true;
        }

        public Control SelectedControl { get; private set; }
        public object SelectedObject { get; private set; }
        public string ToolTip { get; set; }
        public AppearanceObject Appearance { get; private set; }
        /// <summary>False keeps the tooltip hidden.</summary>
        public bool Show { get; set; }
    }
}
