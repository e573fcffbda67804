#region Namespace Imports

using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Interfaces.Controls.Objects;
using Autodesk.Catalyst.Components.Interfaces.Controls.Support;
using Autodesk.Catalyst.Components.Interfaces.Framework;
using System.Windows.Forms;

#endregion

namespace Autodesk.Catalyst.Components.Controls.Objects
{
	/// <summary>
	/// A collection of toolbox panes.
	/// </summary>
	public class ToolboxPanes : OrderedControls<ToolboxPane>, IToolboxPanes, IControl, IDisposable
	{
		#region Events

		/// <summary>
		/// Delegate for the event PaneSelected.
		/// </summary>
		/// <param name="sender">The object that raised the event.</param>
		/// <param name="e">Required event arguments.</param>
		public delegate void PaneSelectedHandler(object sender, PaneEventArgs e);
		/// <summary>
		/// Occurs when a pane is selected.
		/// </summary>
		public event PaneSelectedHandler PaneSelected;

		#endregion

		#region Private Methods

		private IApplication mApplication;
		private ToolboxPanel mToolboxPanel;
		private Set<object> mUnderlyingControls;

		#endregion

		#region Constructors

		/// <summary>
		/// Constructs a new ToolboxPanes object
		/// </summary>
		/// <param name="application">The current Autodesk Catalyst application.</param>
		/// <param name="toolboxPanel">The toolbox panel control that will be used to display the panes.</param>
		public ToolboxPanes(IApplication application, ToolboxPanel toolboxPanel)
		{
			mToolboxPanel = toolboxPanel;
			mApplication = application;
			mUnderlyingControls = new Set<object>();
		}

		#endregion

		#region Properties

		/// <summary>
		/// The Autodesk Catalyst application.
		/// </summary>
		public IApplication Application
		{
			get { return mApplication; }
		}

		#endregion

		#region Methods

		/// <summary>
		/// Adds a new toolbox pane.
		/// </summary>
		/// <param name="control">The content control of the pane.</param>
		/// <param name="identifier">The unique identifier of the pane.</param>
		/// <param name="order">The order that the pane will be placed relative to other panes.</param>
		/// <returns>The new toolbox pane object.</returns>
		public ToolboxPane Add(System.Windows.Forms.Control control, string identifier, uint order)
		{
            // The pane is never null, so the base Add always succeeds and re-sorts by order.
            ToolboxPane pane = new ToolboxPane(this.Application, control, identifier, mToolboxPanel, order);
			base.Add(pane);
			return pane;
		}

		/// <summary>
		/// Removes all the panes for the given document that are marked as ONLY filtering by that document.
		/// </summary>
		/// <param name="document">The document of interest.</param>
		public void Remove(IDocument document)
		{
			// Panes are collected first and closed after the loop, so nothing Close does runs
			// while this collection is being enumerated.
			List<ToolboxPane> toRemove = new List<ToolboxPane>();
			foreach (ToolboxPane pane in this)
			{
				// Only panes that filter by document are touched. The document is dropped from the
				// pane's list, and the pane closes only when no filtered documents remain. A pane
				// filtered to A and B stays open after Remove(A) and closes after Remove(B).
				if (pane.FilterDocuments == true && pane.FilteredDocuments.Contains(document))
				{
					pane.FilteredDocuments.Remove(document);
					if (pane.FilteredDocuments.Count == 0)
					{
						toRemove.Add(pane);
					}
				}
			}
			foreach (ToolboxPane pane in toRemove)
			{
				pane.Close();
			}
		}
        /// <summary>
        /// The current panes that can be placed into the toolbox.
        /// </summary>
		public Set<ToolboxPane> AllowablePanes
		{
			get
			{
				// A new set is built on every read, so callers get a snapshot, and each access
				// walks every pane.
				Set<ToolboxPane> result = new Set<ToolboxPane>();
                foreach (ToolboxPane pane in this)
				{
					if (pane.IsAllowable == true)
					{
						result.Add(pane);
					}
				}
				return result;
			}
		}

        /// <summary>
        /// Raises the PaneSelected event.
        /// </summary>
        /// <param name="e">The pane event arguments containing the pane that was selected.</param>
		public void OnPaneSelected(PaneEventArgs e)
		{
			if (PaneSelected != null)
			{
				PaneSelected(this, e);
			}
		}

        /// <summary>
        /// Selects a particular pane by the unique identifier.
        /// </summary>
        /// <param name="identifier">The unqiue identifier of the pane.</param>
		public void SelectPane(string identifier)
		{
			// Nothing happens without toolbox-pane support or when no pane is allowable.
			ISupportForToolboxPanes support = this.Support as ISupportForToolboxPanes;
			if (support != null && this.AllowablePanes.Count > 0)
			{
				// The index passed on is the pane's position in the AllowablePanes enumeration,
				// counted from 0. It is not the pane's Order value.
				int paneOrder = -1;
				bool found = false;
                foreach (ToolboxPane pane in this.AllowablePanes)
				{
					paneOrder++;
					if (pane.UniqueIdentifier.Equals(identifier))
					{
						found = true;
						break;
					}
				}
				if (found)
				{
					support.SelectPane(this, paneOrder);
				}
			}
		}

        /// <summary>
        /// Disposes all the panes in this collection.
        /// </summary>
		public void Dispose()
		{
            // Every pane is disposed. The list is then dropped, so any later use of this
            // collection throws NullReferenceException.
            foreach (ToolboxPane pane in this)
			{
				pane.Dispose();
			}
			mControls.Clear();
			mControls = null;
		}
		#endregion

        #region IControl Interface

        /// <summary>
        /// Fixed values. The collection has no text, icon or enabled state of its own, and these
        /// setters discard writes.
        /// </summary>
        public bool Enabled
        {
            get
            {
                return true;
            }
            set
            {
                
            }
        }

        public bool Visible
        {
            get { return true; }
            set { }
        }

        public string Text
        {
            get { return string.Empty; }
            set { }
        }

        public System.Drawing.Icon Icon
        {
            get { return null; }
            set { }
        }

        public ISupportForControl Support
        {
            get 
            {
                // Each link in the application chain is checked, and null is returned when any is
                // missing.
                if (mApplication != null && mApplication.ClientApplication != null &&
                    mApplication.ClientApplication.MDIParent != null && mApplication.ClientApplication.MDIParent.ControlSupport != null)
                {
                    return mApplication.ClientApplication.MDIParent.ControlSupport.GetSupport(this);
                }
                return null;
            }
        }

        public Set<object> UnderlyingControls
        {
            get
            {
                return this.mUnderlyingControls;
            }
            set
            {
                this.mUnderlyingControls = value;
            }
        }

        #endregion
    }
}
