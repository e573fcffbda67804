/*
 * Split button whose constructor switches the button style to the checklist style, after the
 * split-button constructor has already set the split style.
 */
using Autodesk.Catalyst.Components.Interfaces.Controls.Objects;

namespace Autodesk.Catalyst.Components.Controls.Objects
{
    public class RibbonControlCheckListButton : RibbonControlSplitButton, IRibbonControlCheckListButton
    {
        public RibbonControlCheckListButton(string id) :
            base(id)
        {
            this.ButtonStyle = RibbonListButtonStyle.ChecklistButton;
        }
    }
}
