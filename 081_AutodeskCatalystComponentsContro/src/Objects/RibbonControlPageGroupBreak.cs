using Autodesk.Catalyst.Components.Interfaces.Controls.Objects;

namespace Autodesk.Catalyst.Components.Controls.Objects
{
    /// <summary>
    /// Place holder to indicate a break between panels less than 300 pixels wide
    /// </summary>
    public class RibbonControlPageGroupBreak : RibbonControl
    {
        /// <summary>
        /// An empty identifier is passed, so breaks carry no unique identifier of their own.
        /// </summary>
        internal RibbonControlPageGroupBreak()
            : base("")
        {

        }
    }
}
