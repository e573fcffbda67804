/*
 * Typed collection of ribbon controls. Its public constructor lets any code create one.
 */
using Autodesk.Catalyst.Components.Interfaces.Controls.Objects;
namespace Autodesk.Catalyst.Components.Controls.Objects
{
    #region IRibbonControl
    public class RibbonControls : Controls<RibbonControl>
    {
        public RibbonControls() { }
    }
    #endregion
}
