using Autodesk.Catalyst.Components.Controls.Events;
using Autodesk.Catalyst.Components.Framework.Events;
using System;
using System.Drawing;

namespace Autodesk.Catalyst.UI.Hosts.Objects.Standard
{
	/// <summary>
	/// The half of the child frame proxy that the native child frame (CStandardHostChildFrame)
	/// reaches: its window and size, and the in-place edit and ribbon changes, which are queued on the
	/// document's window like the text change.
	/// </summary>
	public partial class StandardHostChildFrameProxy
	{
		/// <summary>
		/// The native child frame's window.
		/// </summary>
		public unsafe IntPtr Handle
		{
			get { return new IntPtr(NativeHost.GetFrameHwnd(mpChildFrame)); }
		}

		/// <summary>
		/// The size of the native frame's client area.
		/// </summary>
		public unsafe Size Size
		{
			get
			{
				int* rect = stackalloc int[4];
				NativeHost.GetClientRect(NativeHost.GetFrameHwnd(mpChildFrame), rect);
				return new Size(rect[2] - rect[0], rect[3] - rect[1]);
			}
		}

		protected void OnInPlaceEditShow(InPlaceEditShowEventContext context)
		{
			if (mgcWindow != null && context.Document == mgcWindow.Document)
			{
				mgcWindow.MessageQueue.Add(new ShowInPlaceEditMessage(this, context));
			}
		}

		protected void OnInPlaceEditHide(InPlaceEditEventContext context)
		{
			if (mgcWindow != null && context.Document == mgcWindow.Document)
			{
				mgcWindow.MessageQueue.Add(new UpdateChildFrameMessage(this));
			}
		}

		protected void OnInPlaceEditChangeStyle(InPlaceEditEventContext context)
		{
			if (mgcWindow != null && context.Document == mgcWindow.Document)
			{
				mgcWindow.MessageQueue.Add(new UpdateChildFrameMessage(this));
			}
		}

		/// <summary>
		/// The ribbon's open tab covers part of the view, so the frame is updated.
		/// </summary>
		protected void OnRibbonActiveTabChanged(RibbonActiveTabChangedEventContext context)
		{
			if (mgcWindow != null)
			{
				mgcWindow.MessageQueue.Add(new UpdateChildFrameMessage(this));
			}
		}
	}
}
