/*
 * Managed partner of the native main frame that reacts to application events. It handles document
 * open, close, save and modify events, application menu opening and closing, and tooltip opening
 * and closing from the component manager. A visible document gets its default command started once
 * opening has ended. Closing the last document refreshes the toolbox panel contents, and save or
 * modify passes the document to UpdateChildFrameTitle. Menu events are forwarded to the
 * framework's application-menu event set with PRE_DEFAULT timing. Tooltip events only toggle a
 * flag that IsToolTipShowing reads.
 */
using Autodesk.Catalyst.Components.Controls.Events;
using Autodesk.Catalyst.Components.Framework;
using Autodesk.Catalyst.Components.Framework.Events;
using Autodesk.Catalyst.Components.Interfaces.Framework;
using Autodesk.Catalyst.Components.Interfaces.UI;
using Autodesk.Catalyst.Components.OverlayControls;
using Autodesk.Catalyst.UI.Controls.Support;
using System;
using System.Windows.Forms;
using Application = Autodesk.Catalyst.Components.Framework.Objects.Application;

namespace Autodesk.Catalyst.UI.Hosts.Objects.Standard
{
	public partial class StandardHostMainFrameProxy : IClientMDIParent, IDisposable, IWin32Window
	{
		private unsafe CStandardHostMainFrame* mpMainFrame;

		private Application mApplication;

		private Autodesk.Catalyst.UI.Controls.Support.Support mSupport;

		private System.Threading.Thread mPMainThread;

		/// <summary>
		/// Set by ToolTipOpened and cleared by ToolTipClosed; it starts false.
		/// </summary>
		private bool mTooltipOpened;

		public Autodesk.Catalyst.UI.Controls.Support.Support Support => mSupport;

		private void Cleanup()
		{
			Autodesk.Windows.ComponentManager.ApplicationMenu.Opening -= ApplicationMenu_Opening;
			Autodesk.Windows.ComponentManager.ApplicationMenu.Closing -= ApplicationMenu_Closing;
			Autodesk.Windows.ComponentManager.ToolTipClosed -= ComponentManager_ToolTipClosed;
			Autodesk.Windows.ComponentManager.ToolTipOpened -= ComponentManager_ToolTipOpened;
			// Reads mApplication directly, so it must be set before Dispose reaches this point.
			DocumentEvents documentEvents = mApplication.EventManager.DocumentEvents;
			documentEvents.OnDocumentEventActivated -= documentEvents_OnDocumentEventActivated;
			documentEvents.OnDocumentEventClosed -= documentEvents_OnDocumentEventClosed;
			documentEvents.OnDocumentEventOpened -= documentEvents_OnDocumentEventOpened;
			documentEvents.OnDocumentEventSave -= documentEvents_OnDocumentEventSave;
			documentEvents.OnDocumentEventModified -= documentEvents_OnDocumentEventModified;
		}

		public void Deinitialize()
		{
			// Removes only the menu pair and leaves the document and tooltip handlers in place.
			// Cleanup removes this pair again along with the rest.
			Autodesk.Windows.ComponentManager.ApplicationMenu.Opening -= ApplicationMenu_Opening;
			Autodesk.Windows.ComponentManager.ApplicationMenu.Closing -= ApplicationMenu_Closing;
		}

		public unsafe CStandardHostMainFrame* GetMainFrame()
		{
			return mpMainFrame;
		}

		public void documentEvents_OnDocumentEventOpened(DocumentOpenEventContext context)
		{
			// Reacts only to the END timing of a visible open. The new context passes mApplication
			// as both its first and second argument.
			if (context.Visible && context.Timing == Autodesk.Catalyst.Components.Interfaces.Framework.Events.EventContextTiming.END)
			{
				Application application = mApplication;
				DocumentEventContext documentEventContext = new DocumentEventContext(application, application, context.Document, Autodesk.Catalyst.Components.Interfaces.Framework.Events.EventContextTiming.END);
				mApplication.EventManager.DocumentEvents.FireStartDefaultCommand(documentEventContext);
			}
		}

		public unsafe void documentEvents_OnDocumentEventClosed(DocumentEventContext context)
		{
			// A count of 0 at END means the last document has just closed. For example, closing
			// the only open document leaves 0 and the panels refresh, while closing one of two
			// documents does nothing.
			if (context.Timing == Autodesk.Catalyst.Components.Interfaces.Framework.Events.EventContextTiming.END && mApplication.Documents.Count == 0)
			{
				NativeHost.GetStandardHostSupportForToolboxPanelsProxy(NativeHost.GetHostApplication()).UpdateContents();
			}
		}

		public void documentEvents_OnDocumentEventSave(Autodesk.Catalyst.Components.Framework.Events.DocumentEventContext context)
		{
			// Only END timing updates the title, after the save has finished.
			if (context.Timing == Autodesk.Catalyst.Components.Interfaces.Framework.Events.EventContextTiming.END)
			{
				Autodesk.Catalyst.Components.Framework.Objects.Document document = context.Document;
				UpdateChildFrameTitle(document);
			}
		}

		public void documentEvents_OnDocumentEventModified(Autodesk.Catalyst.Components.Framework.Events.DocumentEventContext context)
		{
			if (context.Timing == Autodesk.Catalyst.Components.Interfaces.Framework.Events.EventContextTiming.END)
			{
				Autodesk.Catalyst.Components.Framework.Objects.Document document = context.Document;
				UpdateChildFrameTitle(document);
			}
		}

		public void ApplicationMenu_Opening(object sender, EventArgs e)
		{
			NativeHost.GetHostApplicationProxy();
			// The event set is looked up by key. A missing entry yields null, and then no event
			// fires.
			ApplicationMenuEvents applicationMenuEvents = (ApplicationMenuEvents)StandardHostApplicationProxy.Application.EventManager["Catalyst-Events-ApplicationMenu"];
			if (applicationMenuEvents != null)
			{
				applicationMenuEvents.FireApplicationMenuOpening(new ApplicationMenuEventContext(Autodesk.Catalyst.Components.Interfaces.Framework.EventTiming.PRE_DEFAULT, sender));
			}
		}

		public void ApplicationMenu_Closing(object sender, EventArgs e)
		{
			NativeHost.GetHostApplicationProxy();
			ApplicationMenuEvents applicationMenuEvents = (ApplicationMenuEvents)StandardHostApplicationProxy.Application.EventManager["Catalyst-Events-ApplicationMenu"];
			if (applicationMenuEvents != null)
			{
				// Closing is forwarded with the same PRE_DEFAULT timing and sender as opening.
				applicationMenuEvents.FireApplicationMenuClosing(new ApplicationMenuEventContext(Autodesk.Catalyst.Components.Interfaces.Framework.EventTiming.PRE_DEFAULT, sender));
			}
		}

		public bool IsToolTipShowing()
		{
			return mTooltipOpened;
		}

		private void ComponentManager_ToolTipOpened(object sender, EventArgs args)
		{
			mTooltipOpened = true;
		}

		private void ComponentManager_ToolTipClosed(object sender, EventArgs args)
		{
			mTooltipOpened = false;
		}

		protected virtual void Dispose(bool disposing)
		{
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
