/*
 * Carries the model whose check state changed and its new checked value; HierarchyListView creates
 * it in its ItemCheck handler and passes it to OnNodeStateChanged.
 */
using System;

namespace Connectivity.AutoCAD.Forms
{
	/// <summary>
	/// Summary description for NodeStateChangedEventArgs.
	/// </summary>
	public class NodeStateChangedEventArgs : EventArgs
	{
		private IModel _model;
		private bool _checked;

		public NodeStateChangedEventArgs(IModel model, bool checkState)
		{
			_model = model;
			_checked = checkState;
		}

		public IModel Model
		{
			get
			{
				return _model;
			}
		}

		public bool Checked
		{
			get
			{
				return _checked;
			}
		}
	}
}
