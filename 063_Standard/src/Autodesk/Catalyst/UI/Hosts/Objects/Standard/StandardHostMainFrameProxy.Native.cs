using Autodesk.Catalyst.Components.Framework.Events;
using System;
using Application = Autodesk.Catalyst.Components.Framework.Objects.Application;

namespace Autodesk.Catalyst.UI.Hosts.Objects.Standard
{
	/// <summary>
	/// The half of the main frame proxy that the native main frame (CStandardHostMainFrame) reaches:
	/// made with the frame, it hands the host's control support to the application's main frame and
	/// listens to the events that Cleanup stops listening to.
	/// </summary>
	public partial class StandardHostMainFrameProxy
	{
		public unsafe StandardHostMainFrameProxy(CStandardHostMainFrame* pMainFrame)
		{
			mpMainFrame = pMainFrame;
			mApplication = StandardHostApplicationProxy.Application;
			mPMainThread = System.Threading.Thread.CurrentThread;
			mSupport = new Autodesk.Catalyst.UI.Controls.Support.Support();
			mApplication.MDIParent.ControlSupport = mSupport;
			Autodesk.Windows.ComponentManager.ApplicationMenu.Opening += ApplicationMenu_Opening;
			Autodesk.Windows.ComponentManager.ApplicationMenu.Closing += ApplicationMenu_Closing;
			Autodesk.Windows.ComponentManager.ToolTipClosed += ComponentManager_ToolTipClosed;
			Autodesk.Windows.ComponentManager.ToolTipOpened += ComponentManager_ToolTipOpened;
			DocumentEvents documentEvents = mApplication.EventManager.DocumentEvents;
			documentEvents.OnDocumentEventActivated += documentEvents_OnDocumentEventActivated;
			documentEvents.OnDocumentEventClosed += documentEvents_OnDocumentEventClosed;
			documentEvents.OnDocumentEventOpened += documentEvents_OnDocumentEventOpened;
			documentEvents.OnDocumentEventSave += documentEvents_OnDocumentEventSave;
			documentEvents.OnDocumentEventModified += documentEvents_OnDocumentEventModified;
			NativeHost.SetHostMainFrameProxy(this);
		}

		/// <summary>
		/// The native main frame's window.
		/// </summary>
		public unsafe IntPtr Handle
		{
			get { return new IntPtr(NativeHost.GetFrameHwnd(mpMainFrame)); }
		}

		/// <summary>
		/// The newly active document's frame shows its title.
		/// </summary>
		public void documentEvents_OnDocumentEventActivated(DocumentEventContext context)
		{
			if (context.Timing == Autodesk.Catalyst.Components.Interfaces.Framework.Events.EventContextTiming.END)
			{
				UpdateChildFrameTitle(context.Document);
			}
		}

		/// <summary>
		/// The native frame rebuilds the title of the child frame showing the document from that
		/// frame's DisplayName.
		/// </summary>
		public unsafe void UpdateChildFrameTitle(Autodesk.Catalyst.Components.Framework.Objects.Document document)
		{
			NativeHost.UpdateFrameTitle(mpMainFrame);
		}
	}
}
