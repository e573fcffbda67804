/*
 * Shows a model hierarchy as a checkable tree and keeps node check marks and model states in step.
 * The first PopulateViewModel call builds the tree from the owner's model, and later calls only
 * resync check marks. A user check raises NodeStateChanged and pushes the new state down to all
 * descendants. OnModelChanged applies the owner's model changes back to the tree and is muted
 * during that push. Disabled models are grayed and refuse selection and checking, and nodes
 * without a checkbox lose their state image through a native message.
 */
using System;

using System.Drawing;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Collections;
using System.Windows.Forms;

using Connectivity.Explorer.Document.Controls;
using Connectivity.Explorer.ControlLibrary;
using Connectivity.Explorer.Framework;

namespace Connectivity.AutoCAD.Forms
{
	/// <summary>
	/// Tree view showing the model hierarchy with checkboxes.
	/// </summary>
	public class HierarchyTreeView : NodeControl
	{
		#region Win32

		/// <summary>
		/// Managed mirror of the native TVITEM structure, laid out sequentially so it can be copied
		/// to unmanaged memory for TVM_SETITEM.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Auto)]
		public struct TVITEM
		{
			public int mask;
			public IntPtr hItem;
			public int state;
			public int stateMask;
			[MarshalAs(UnmanagedType.LPTStr)]public string lpszText;
			public int cchTextMax;
			public int iImage;
			public int iSelectedImage;
			public int cChildren;
			public IntPtr lParam;
		}

		[DllImport("user32.dll")]
		static extern IntPtr SendMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);

		public const int TVIF_STATE = 8;
		public const int TVIS_STATEIMAGEMASK = 0xF000;
		public const int TV_FIRST = 0x1100;
		public const int TVM_SETITEM = TV_FIRST + 63;
		#endregion

		#region Fields

		private System.ComponentModel.IContainer components;
		/// <summary>
		/// True while OnTreeViewAfterCheck runs, so OnModelChanged skips notifications caused by
		/// that handler's own changes.
		/// </summary>
		private bool m_ignoreDataChangeEvent = false;
		
		private TreeViewEx m_treeView;
		private ToolTip m_toolTip;

		/// <summary>
		/// Node under the pointer at the last mouse move, so the tooltip is only reset when the
		/// pointer reaches a different node.
		/// </summary>
		private TreeNode m_lastTreeNode;

		/// <summary>
		/// Tooltip texts keyed by a node's Tag; the ToString of the stored value is what is shown.
		/// </summary>
		private Hashtable m_vhiToTooltip = new Hashtable();
		private Hashtable m_expandedNodes = new Hashtable();
		private HierarchyViewControl m_owner;

		#endregion Fields


		#region Constructor

		/// <summary>
		/// The owner must be non-null: its ImageList is shared with the tree, and its Model and
		/// ModelChanged event are used later.
		/// </summary>
		public HierarchyTreeView(HierarchyViewControl owner)
		{
			InitializeComponent();
			
			m_owner = owner;

			m_treeView.ImageList = m_owner.ImageList;
		}

		#endregion

		#region Protected Methods
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#endregion

		#region Component Initialization

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.m_treeView = new TreeViewEx();
			this.m_toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.SuspendLayout();
			// 
			// m_treeView
			// 
			this.m_treeView.CheckBoxes = true;
			this.m_treeView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_treeView.ImageIndex = -1;
			this.m_treeView.Location = new System.Drawing.Point(0, 0);
			this.m_treeView.Name = "m_treeView";
			this.m_treeView.SelectedImageIndex = -1;
			this.m_treeView.Size = new System.Drawing.Size(208, 192);
			this.m_treeView.TabIndex = 0;
			this.m_treeView.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.OnTreeViewAfterCheck);
			this.m_treeView.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.m_treeView_BeforeSelect);
			this.m_treeView.BeforeCheck += new System.Windows.Forms.TreeViewCancelEventHandler(this.m_treeView_BeforeCheck);
			// 
			// HierarchyTreeView
			//
			this.Controls.Add(this.m_treeView);
			this.Name = "HierarchyTreeView";
			this.Size = new System.Drawing.Size(208, 192);
			this.Load += new System.EventHandler(this.HierarchyTreeView_Load);
			this.ResumeLayout(false);

		}
		#endregion

		#region Event handlers and overrides
		private void HierarchyTreeView_Load(object sender, System.EventArgs e)
		{
			if (!DesignMode) 
			{
				m_treeView.MouseMove += new MouseEventHandler(m_treeView_MouseMove);
				m_owner.ModelChanged += new HierarchyViewControl.ModelChangedHandlder(OnModelChanged);
			}
		}

		private void m_treeView_MouseMove(object sender, MouseEventArgs e)
		{
			TreeNode node = m_treeView.GetNodeAt(e.X, e.Y);

			// Bounds is the node's label rectangle, so a tooltip applies only while the pointer is
			// over the label itself.
			if (node != null && node.Bounds.Contains(e.X, e.Y))
			{
				if (node == m_lastTreeNode)
					return;

				m_lastTreeNode = node;

				if (node != null && node.Tag != null && m_vhiToTooltip.Contains(node.Tag))
				{
					m_toolTip.SetToolTip(m_treeView, m_vhiToTooltip[node.Tag].ToString());
					return;
				}
			}
			else
			{
				m_lastTreeNode = null;
			}

			// Reached when the pointer is off every label or the node has no tooltip entry, which
			// clears the tooltip.
			m_toolTip.SetToolTip(m_treeView, string.Empty);
		}

		protected override void PopulateViewModel()
		{
			m_treeView.BeginUpdate();

			IModel model = m_owner.Model;

			// An empty tree is built from scratch and fully expanded; otherwise the existing nodes
			// are kept and only their check marks are resynced.
			if (m_treeView.Nodes.Count == 0) 
			{
				PopulateView(model, null);
				m_treeView.ExpandAll();
			}
			else 
			{
				TreeNode windowsSelectedNode = m_treeView.Nodes[0];
				// UpdateNodes walks only the descendants of the first root, so the root node's own
				// check mark is left unchanged.
				UpdateNodes(windowsSelectedNode);
			}

			m_treeView.EndUpdate();
		}

		public void OnTreeViewAfterCheck(object sender, TreeViewEventArgs e) 
		{			
			// deal with children
			m_ignoreDataChangeEvent = true;
			// Subscribers are told first, then the new state is copied to every descendant. Each
			// child assignment raises BeforeCheck and AfterCheck again, so children that are
			// disabled or have no checkbox keep their state.
			OnNodeStateChanged(this, new NodeStateChangedEventArgs((IModel) e.Node.Tag, e.Node.Checked));
			CheckAllChildNodes(e.Node);
			m_ignoreDataChangeEvent = false;
		}

		public ArrayList GetSelectedItems()
		{
			ArrayList items = new ArrayList();
			GetSelectedItems(m_treeView.Nodes, items);

			return items;
		}

		/// <summary>
		/// Pre-order walk that collects the Tag of every checked node at any depth, reading Checked
		/// whether or not the checkbox is shown.
		/// </summary>
		private void GetSelectedItems(TreeNodeCollection tnCollection, ArrayList arrayList)
		{
			if (tnCollection == null || tnCollection.Count == 0)
				return;

			foreach (TreeNode node in tnCollection)
			{
				if (node.Checked)
					arrayList.Add(node.Tag);
				GetSelectedItems(node.Nodes, arrayList);
			}
		}

		private void CheckAllChildNodes(TreeNode node)
		{
			foreach(TreeNode tn in node.Nodes)
			{
				tn.Checked = node.Checked;
				CheckAllChildNodes(tn);
			}
		}

		/// <summary>
		/// Depth-first build in which each node takes its model's name, type image and checked
		/// state, and stores the model in Tag for every later lookup.
		/// </summary>
		private void PopulateView( IModel model, TreeNode parentNode ) 
		{
			TreeNode node = new TreeNode( model.DisplayName, HierarchyViewControl.GetImageIndex( model.Type ), HierarchyViewControl.GetImageIndex( model.Type ) );
			node.Tag = model;
			node.Checked = model.Checked;
			
			// The node is attached before its checkbox is removed, because the native message
			// needs a node handle inside this tree.
			if ( parentNode == null ) 
			{
				m_treeView.Nodes.Add(node);
			} 
			else 
			{
				parentNode.Nodes.Add(node);
			}

			// Remove the checkbox if necessary.
			if (!model.HasCheckbox)
				RemoveTreeNodeCheckbox(m_treeView, node);

			// Apply visual feedback if necessary.
			if (!model.Enabled) 
			{
				node.ForeColor = DisabledForeColor;
				node.BackColor = DisabledBackColor;
			}

			IEnumerator child = model.ChildrenIterator;
			while ( child.MoveNext()) 
			{
				IModel childModel = (IModel) child.Current;
				PopulateView( childModel, node );
			}
		}

		public override void ActivateView()
		{
			PopulateViewModel();
			base.ActivateView();
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// Removes the checkbox UI from a treenode.
		/// </summary>
		/// <param name="treeView">Parent control owning the treenode.</param>
		/// <param name="node">TreeNode with control to be removed.</param>
		private void RemoveTreeNodeCheckbox( TreeView treeView, TreeNode node )
		{
			// Clearing the state image bits under TVIF_STATE hides the checkbox for this one item.
			TVITEM item = new TVITEM();
			item.hItem = node.Handle;
			item.mask = TVIF_STATE;
			item.stateMask = TVIS_STATEIMAGEMASK;
			item.state = 0;

			// The unmanaged block is freed in finally even if the send throws.
			IntPtr itemPtr = Marshal.AllocHGlobal(Marshal.SizeOf(item));
			try
			{
				Marshal.StructureToPtr(item, itemPtr, false);
				SendMessage(treeView.Handle, TVM_SETITEM, IntPtr.Zero, itemPtr);
			}
			finally
			{
				Marshal.FreeHGlobal(itemPtr);
			}
		}

		/// <summary>
		/// Each changed model is matched by Identifier to a node anywhere in the tree. A differing
		/// check mark is updated, which raises AfterCheck and so also updates that node's
		/// descendants.
		/// </summary>
		private void OnModelChanged(IEnumerator models, EventArgs e)
		{
			if (m_ignoreDataChangeEvent) 
				return;

			while ( models.MoveNext() ) 
			{
				IModel changedModel = (IModel) models.Current;
				TreeNode affectedNode = FindTreeNode( changedModel, m_treeView.Nodes );
				
				if ( affectedNode != null ) 
				{
					if ( affectedNode.Checked != changedModel.Checked ) 
					{
						affectedNode.Checked = changedModel.Checked;
					}
				}
			}
		}

		/// <summary>
		/// Returns the node with owning the specified node.
		/// </summary>
		/// <param name="model">IModel object with that want to reference.</param>
		/// <returns>TreeNode that contains referenced node.</returns>
		private TreeNode FindNode(IModel model) 
		{
			TreeNode foundNode = null;

			// Looks only at root nodes, unlike FindTreeNode, which searches every level.
			foreach (TreeNode node in m_treeView.Nodes) 
			{
				if (model.Identifier.Equals(((IModel)node.Tag).Identifier)) 
				{
					foundNode= node;
					break;
				}
			}

			return foundNode;
		}

		/// <summary>
		/// Returns the node with owning the specified node.
		/// </summary>
		/// <param name="model">IModel object with that want to reference.</param>
		/// <returns>TreeNode that contains referenced node.</returns>
		private TreeNode FindTreeNode(IModel model, TreeNodeCollection collection) 
		{
			TreeNode foundNode = null;

			foreach (TreeNode node in collection) 
			{
				if (model.Identifier.Equals(((IModel)node.Tag).Identifier)) 
				{
					foundNode = node;
					break;
				}

				foundNode = FindTreeNode(model, node.Nodes);
				if (foundNode != null)
					break;
			}

			return foundNode;
		}

		/// <summary>
		/// Handles a vetoable change of a model's checked state.
		/// </summary>
		/// <param name="sender">Causer of event.</param>
		/// <param name="e">Event args.</param>
		private void m_treeView_BeforeCheck(object sender, TreeViewCancelEventArgs e)
		{
			IModel model = (IModel) e.Node.Tag;
			// Vetoes both user and programmatic check changes on nodes whose model is disabled or
			// has no checkbox.
			if (!model.Enabled || !model.HasCheckbox) 
			{
				e.Cancel = true;
			}
		}

		/// <summary>
		/// Handles a vetoable treenode change.
		/// </summary>
		/// <param name="sender">Causer of event.</param>
		/// <param name="e">Event args.</param>
		private void m_treeView_BeforeSelect(object sender, TreeViewCancelEventArgs e)
		{
			if (!((IModel) e.Node.Tag).Enabled) 
			{
				e.Node.BackColor = DisabledBackColor;
				e.Node.ForeColor = DisabledForeColor;
				e.Cancel = true;
			}
		}

		/// <summary>
		/// Update node checkboxes whose corresponding model is in a selected state.
		/// </summary>
		/// <param name="node"></param>
		private void UpdateNodes(TreeNode node) 
		{
			foreach (TreeNode tn in node.Nodes) 
			{
				// Only nodes that show a checkbox are resynced, but the recursion still visits the
				// children of those that don't.
				if (((IModel) tn.Tag).HasCheckbox && tn.Checked != ((IModel) tn.Tag).Checked) 
				{
					tn.Checked = ((IModel) tn.Tag).Checked;
				}

				UpdateNodes(tn);
			}
		}

		#endregion
	}
}
