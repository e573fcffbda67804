using System.Windows.Forms;

namespace Drawing_Resource_Transfer_Wizard
{
	/// <summary>
	/// Keeps the check boxes of the resource tree consistent: checking a node checks or clears all
	/// nodes below it, and a parent stays checked while any of its children is.
	/// </summary>
	public class TreeViewUtil
	{
		private TreeView Tree;
		private bool Updating = false;

		public TreeViewUtil(TreeView tree)
		{
			this.Tree = tree;
			this.Tree.AfterCheck += Tree_AfterCheck;
		}

		/// <summary>
		/// Called once the tree is filled; every resource starts selected.
		/// </summary>
		public void Initialize(TreeNode RootNode)
		{
			this.SetChecked(RootNode, true);
		}

		private void SetChecked(TreeNode Node, bool Value)
		{
			this.Updating = true;
			Node.Checked = Value;
			foreach (TreeNode Child in Node.Nodes)
			{
				this.SetChecked(Child, Value);
			}
			this.Updating = false;
		}

		private void Tree_AfterCheck(object sender, TreeViewEventArgs e)
		{
			if (this.Updating)
			{
				return;
			}
			this.SetChecked(e.Node, e.Node.Checked);
			this.Updating = true;
			for (TreeNode Parent = e.Node.Parent; Parent != null; Parent = Parent.Parent)
			{
				bool AnyChecked = false;
				foreach (TreeNode Child in Parent.Nodes)
				{
					AnyChecked |= Child.Checked;
				}
				Parent.Checked = AnyChecked;
			}
			this.Updating = false;
		}
	}
}
