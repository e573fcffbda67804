#region Namespace Imports

using System;

#endregion

namespace Autodesk.Catalyst.Components.Controls.Objects
{
    /// <summary>
    /// The event arguments required for a pane.
    /// </summary>
    public class PaneEventArgs : EventArgs
	{
		#region Fields

		private ToolboxPane mToolboxPane;
		/// <summary>
		/// The -1 default is always replaced by the constructor argument.
		/// </summary>
		private int mPaneOrder = -1;

		#endregion

		#region Constructors

		/// <summary>
		/// Default constructor.
		/// </summary>
        /// <param name="toolboxPane">The toolbox pane the event arg is in respect to.</param>
        /// <param name="paneOrder">The order of the pane.</param>
		public PaneEventArgs(ToolboxPane toolboxPane, int paneOrder)
		{
			this.mToolboxPane = toolboxPane;
			// Both values are read-only after construction.
			this.mPaneOrder = paneOrder;
		}

		#endregion

		#region Properties

        /// <summary>
        /// The toolbox pane the event is in respect to.
        /// </summary>
        public ToolboxPane ToolboxPane
		{
			get { return mToolboxPane; }
		}
        /// <summary>
        /// The order of the pane.
        /// </summary>
        public int PaneOrder
		{
			get { return mPaneOrder; }
		}

		#endregion

	}
}
