/*
 * A ribbon control that owns a collection of child ribbon controls.
 */
#region Namespace Imports

using Autodesk.Catalyst.Components.Interfaces.Controls.Handlers;
using Autodesk.Catalyst.Components.Interfaces.Controls.Objects;
using Autodesk.Catalyst.Components.Interfaces.Controls.Support;

#endregion

namespace Autodesk.Catalyst.Components.Controls.Objects
{
	/// <summary>
	/// The collation object for a series of ribbon controls.
	/// </summary>
	public class RibbonControlGroup : RibbonControl
	{
        #region Constructors

        internal RibbonControlGroup(string uniqueIdentifier) : base(uniqueIdentifier)
        {
            // The collection is created here and Controls has no setter, so callers add and remove
            // children in this one instance for the group's lifetime.
            this.mControls = new RibbonControls();
        }

        #endregion

        #region Properties

        private RibbonControls mControls;

        public RibbonControls Controls
        {
            get
            {
                return this.mControls;
            }
        }

        #endregion
    }
}
