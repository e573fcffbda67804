// Stand-in for the info center's help button: its drop-down items, opened by the user.
using System;

namespace Autodesk.Windows.ToolBars
{
    public class HelpButton
    {
        public RibbonItemCollection Items { get; } = new RibbonItemCollection();

        public event EventHandler DropDownOpened;

        public void OpenDropDown()
        {
            if (DropDownOpened != null)
                DropDownOpened(this, EventArgs.Empty);
        }
    }
}
