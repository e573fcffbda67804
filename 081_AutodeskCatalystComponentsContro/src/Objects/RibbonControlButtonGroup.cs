#region Namespace Imports

using Autodesk.Catalyst.Components.Interfaces.Controls.Handlers;
using Autodesk.Catalyst.Components.Interfaces.Controls.Objects;

#endregion

namespace Autodesk.Catalyst.Components.Controls.Objects
{
    /// <summary>
    /// A collation object for a series of ribbon button controls.
    /// </summary>
    public class RibbonControlButtonGroup : RibbonControlGroup, IRibbonControlButtonGroup
    {
        #region Constructors

        /// <summary>
        /// Adds no behavior to RibbonControlGroup. It exists to carry the button-group interface.
        /// </summary>
        internal RibbonControlButtonGroup(string uniqueIdentifier)
            : base(uniqueIdentifier)
        {
            
        }

        #endregion
    }
}
