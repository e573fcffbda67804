/*
 * Base control that carries the NodeStateChanged event and the colors used to paint disabled
 * nodes; derived views call OnNodeStateChanged to notify subscribers.
 */
using System.Drawing;
using System.Security.Permissions;
using System.Windows.Forms;

using Connectivity.Common;
using Connectivity.Common.Windows;
using Connectivity.Explorer.Document.Objects;
using Connectivity.Explorer.Document.Controls;

namespace Connectivity.AutoCAD.Forms
{
	////////////////////////////////////////////////////////////////////////
	/// <summary>
	/// Base control that reports changes of a node's checked state.
	/// </summary>
	////////////////////////////////////////////////////////////////////////
	public class NodeControl : VaultActionBasePlugin
	{

		#region Delegates/Events

		public delegate void NodeStateChangedHandler(object sender, NodeStateChangedEventArgs e);		

		////////////////////////////////////////////////////////////////////////
		/// <summary>
		/// Handles node selected
		/// </summary>
		////////////////////////////////////////////////////////////////////////
		public virtual event NodeStateChangedHandler NodeStateChanged;

		/// <summary>
		/// Raises NodeStateChanged with the caller's sender and args; nothing happens when no
		/// handler is attached.
		/// </summary>
		protected void OnNodeStateChanged(object sender, NodeStateChangedEventArgs e)
		{
			if (NodeStateChanged != null)
				NodeStateChanged(sender, e);
		}


		#endregion

		#region Fields

		/// <summary>
		/// Derived views use these, gray text on white, for nodes whose model is disabled.
		/// </summary>
		public readonly Color DisabledForeColor = Color.Gray;
		public readonly Color DisabledBackColor = Color.White;

		#endregion
	}
}
