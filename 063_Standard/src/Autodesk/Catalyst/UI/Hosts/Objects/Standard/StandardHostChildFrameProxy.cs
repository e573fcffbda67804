/*
 * Managed partner of a native child frame. It keeps the frame pointer and the framework Window
 * attached through SetWindow. It subscribes to the application's in-place edit and ribbon events
 * at construction, and Cleanup, run through Dispose, removes those subscriptions. SetWindow sizes
 * the attached window to the frame's Size when a frame pointer exists. FileName, DisplayName and
 * CreateImage all read through the attached window and its document, falling back to empty or null
 * when either is absent. In-place text changes for this window's document are queued on the
 * window's message queue.
 */
using Autodesk.Catalyst.Components.Controls.Events;
using Autodesk.Catalyst.Components.Core;
using Autodesk.Catalyst.Components.Framework;
using Autodesk.Catalyst.Components.Framework.Events;
using Autodesk.Catalyst.Components.Framework.Messages;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Interfaces.Framework;
using Autodesk.Catalyst.Components.Interfaces.UI;
using Autodesk.Catalyst.UI.Hosts.Objects;
using System;
using System.Drawing;
using System.Windows.Forms;
using Application = Autodesk.Catalyst.Components.Framework.Objects.Application;

namespace Autodesk.Catalyst.UI.Hosts.Objects.Standard
{
	public partial class StandardHostChildFrameProxy : IClientMDIChild, IDisposable, IWin32Window
	{
		/// <summary>
		/// Native frame given to the constructor. SetWindow resizes only while this pointer is
		/// non-null.
		/// </summary>
		private unsafe CStandardHostChildFrame* mpChildFrame;

		/// <summary>
		/// Null until SetWindow runs, and every member that reads the document checks it first.
		/// </summary>
		private Window mgcWindow;

		private bool mRendererInitialized;

		private Cursor mgcCursor;

		private Icon mgcIcon;

		private string mgcTitle;

		private bool mIsClosing;

		/// <summary>
		/// Starts null; Cleanup destroys the window only when this is non-null.
		/// </summary>
		private unsafe HWND__* mHiddenWindow;

		public unsafe StandardHostChildFrameProxy(CStandardHostChildFrame* pChildFrame)
		{
			mpChildFrame = pChildFrame;
			mRendererInitialized = false;
			mIsClosing = false;
			mgcTitle = null;
			mgcIcon = null;
			mgcCursor = null;
			mHiddenWindow = null;
			NativeHost.GetHostApplicationProxy();
			Application application = StandardHostApplicationProxy.Application;
			InPlaceEditEvents inPlaceEditEvents = application.EventManager.InPlaceEditEvents;
			if (null != inPlaceEditEvents)
			{
				inPlaceEditEvents.OnInPlaceEditShow += OnInPlaceEditShow;
				inPlaceEditEvents.OnInPlaceEditHide += OnInPlaceEditHide;
				inPlaceEditEvents.OnInPlaceEditChangeStyle += OnInPlaceEditChangeStyle;
				inPlaceEditEvents.OnInPlaceEditChangeText += OnInPlaceEditChangeText;
			}
			// The ribbon event set is looked up by key and cast. A missing entry passes through
			// the cast as null, and the check below skips it.
			RibbonEvents ribbonEvents = (RibbonEvents)application.EventManager["Catalyst-Events-Ribbon"];
			if (null != ribbonEvents)
			{
				ribbonEvents.OnRibbonActiveTabChanged += OnRibbonActiveTabChanged;
			}
		}

		/// <summary>
		/// Unsubscribes the handlers, and destroys the hidden window when a handle to it is
		/// held.
		/// </summary>
		private unsafe void Cleanup()
		{
			// The handle is copied first, and the window is destroyed only after the handlers have
			// been removed.
			HWND__* hiddenWindow = mHiddenWindow;
			{
				NativeHost.GetHostApplicationProxy();
				Application application = StandardHostApplicationProxy.Application;
				InPlaceEditEvents inPlaceEditEvents = application.EventManager.InPlaceEditEvents;
				if (null != inPlaceEditEvents)
				{
					inPlaceEditEvents.OnInPlaceEditShow -= OnInPlaceEditShow;
					inPlaceEditEvents.OnInPlaceEditHide -= OnInPlaceEditHide;
					inPlaceEditEvents.OnInPlaceEditChangeStyle -= OnInPlaceEditChangeStyle;
					inPlaceEditEvents.OnInPlaceEditChangeText -= OnInPlaceEditChangeText;
				}
				RibbonEvents ribbonEvents = (RibbonEvents)application.EventManager["Catalyst-Events-Ribbon"];
				if (ribbonEvents != null)
				{
					ribbonEvents.OnRibbonActiveTabChanged -= OnRibbonActiveTabChanged;
				}
			}
			if (hiddenWindow != null)
			{
				NativeHost.DestroyWindow(hiddenWindow);
			}
		}

		public unsafe void SetWindow(IWindow gcWindow)
		{
			// The as cast yields null for an IWindow that is not a Window.
			mgcWindow = (gcWindow as Window);
			if (mpChildFrame != null)
			{
				Size size = Size;
				mgcWindow.Resize(size);
			}
		}

		public void SizeInPlaceTextBox(int nType, int cx, int cy)
		{
			NativeHost.GetHostApplicationProxy();
			InPlaceEditEvents inPlaceEditEvents = StandardHostApplicationProxy.Application.EventManager.InPlaceEditEvents;
			// The size event fires only when the event set, a window and a document are all
			// present. The cx and cy values become the context's X and Y.
			if (null != inPlaceEditEvents && mgcWindow != null && mgcWindow.Document != null)
			{
				NativeHost.GetHostApplicationProxy();
				InPlaceEditSizeChangedEventContext inPlaceEditSizeChangedEventContext = new InPlaceEditSizeChangedEventContext(StandardHostApplicationProxy.Application, mgcWindow.Document);
				inPlaceEditSizeChangedEventContext.X = cx;
				inPlaceEditSizeChangedEventContext.Y = cy;
				inPlaceEditEvents.FireInPlaceEditSizeChanged(inPlaceEditSizeChangedEventContext);
			}
		}

		protected void OnInPlaceEditChangeText(Autodesk.Catalyst.Components.Framework.Events.InplaceEditChangeTextEventContext context)
		{
			// Only edits for this window's own document are queued. The message carries this proxy
			// and the original context.
			if (mgcWindow != null && context.Document == mgcWindow.Document)
			{
				ChangeInplaceEditTextMessage message = new ChangeInplaceEditTextMessage(this, context);
				mgcWindow.MessageQueue.Add(message);
			}
		}

		public unsafe CStandardHostChildFrame* GetChildFrame()
		{
			return mpChildFrame;
		}

		public bool IsClosing
		{
			get
			{
				return mIsClosing;
			}
		}

		public string FileName
		{
			get
			{
				if (mgcWindow != null)
				{
					Autodesk.Catalyst.Components.Framework.Objects.Document document = mgcWindow.Document;
					if (document != null)
					{
						return mgcWindow.Document.Storage.Filename;
					}
				}
				return string.Empty;
			}
		}

		public string DisplayName
		{
			get
			{
				if (mgcWindow != null)
				{
					Autodesk.Catalyst.Components.Framework.Objects.Document document = mgcWindow.Document;
					if (document != null)
					{
						string text = mgcWindow.Document.DisplayName;
						if (mgcWindow.Document.IsReadOnly)
						{
							// The read-only tag comes before the dirty star. For example, a
							// read-only, modified document yields the name, then "[" plus
							// ReadOnlyText plus "]", then "*".
							text = text + "[" + Autodesk.Catalyst.Components.Framework.Objects.Document.ReadOnlyText + "]";
						}
						if (mgcWindow.Document.IsDirty())
						{
							text += "*";
						}
						return text;
					}
				}
				return string.Empty;
			}
		}

		public Bitmap CreateImage(int nWidth, int nHeight)
		{
			// Returns null when no window is attached. Otherwise the window draws a bitmap of the
			// requested size with flags value 16.
			return mgcWindow?.DrawImage(nWidth, nHeight, (DrawImageFlags)16);
		}

		protected virtual void Dispose(bool disposing)
		{
			// Cleanup runs only on the explicit Dispose path.
			if (disposing)
			{
				Cleanup();
			}
		}

		public void Dispose()
		{
			Dispose(disposing: true);
			GC.SuppressFinalize(this);
		}
	}
}
