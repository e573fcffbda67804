/*
 * List button whose constructor fixes its style to the menu-button style; it adds nothing else to
 * the base.
 */
using Autodesk.Catalyst.Components.Interfaces.Controls.Objects;

namespace Autodesk.Catalyst.Components.Controls.Objects
{
    public class RibbonControlMenuButton : RibbonControlListButton, IRibbonControlMenuButton
    {
        public RibbonControlMenuButton(string id):
            base(id)
        {
            this.ButtonStyle = RibbonListButtonStyle.MenuButton;
        }
    }
}
