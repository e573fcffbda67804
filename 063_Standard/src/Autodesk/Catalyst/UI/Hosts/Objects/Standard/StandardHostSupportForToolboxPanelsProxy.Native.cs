using Autodesk.Catalyst.UI.Hosts.Services;
using System.Collections.Generic;
using Panel = Autodesk.Catalyst.UI.Controls.Utility.Panel;

namespace Autodesk.Catalyst.UI.Hosts.Objects.Standard
{
	/// <summary>
	/// The half of the toolbox panels proxy that the native panel manager
	/// (CStandardHostToolBoxPanelsManager) reaches: made with the manager, it is the main frame's
	/// support for the toolbox panels; the manager docks the panels in the frame.
	/// </summary>
	public partial class StandardHostSupportForToolboxPanelsProxy
	{
		public unsafe StandardHostSupportForToolboxPanelsProxy(CStandardHostToolBoxPanelsManager* pPanelMgr)
		{
			mpPanelMgr = pPanelMgr;
			mApplication = StandardHostApplicationProxy.Application;
			mToolboxPanels = new Dictionary<string, Panel>();
			mPanelContainers = new Dictionary<int, string>();
			StandardHostMainFrameProxy mainFrame = NativeHost.GetHostMainFrameProxy();
			if (mainFrame != null)
			{
				mSupport = mainFrame.Support;
				mSupport.SupportForToolboxPanels = this;
			}
		}

		/// <summary>
		/// Shows every panel, pinned or hidden automatically as it was left.
		/// </summary>
		private unsafe void UpdatePanels()
		{
			foreach (Panel panel in mToolboxPanels.Values)
			{
				panel.Visible = true;
				if (panel.IsAutoHide)
				{
					HostGlobals.AutoHidePanel(mpPanelMgr, GetStandHostPanelTypeFromDockStyle(panel.Dock));
				}
				else
				{
					HostGlobals.PinPanel(mpPanelMgr, GetStandHostPanelTypeFromDockStyle(panel.Dock));
				}
			}
		}

		/// <summary>
		/// Redraws the panels' contents (such as after the last document closed).
		/// </summary>
		public void UpdateContents()
		{
			foreach (Panel panel in mToolboxPanels.Values)
			{
				panel.Refresh();
			}
		}

		/// <summary>
		/// Frees the native list of the panels.
		/// </summary>
		private unsafe void DeleteAllPanelsPointer()
		{
			ComponentDllMain.delete(m_pPanels);
			m_pPanels = null;
		}
	}
}
