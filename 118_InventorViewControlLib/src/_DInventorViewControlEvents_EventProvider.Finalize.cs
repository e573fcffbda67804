using System.Runtime.InteropServices;

namespace InventorViewControlLib
{
	//===  _DInventorViewControlEvents_EventProvider  === 

	internal sealed partial class _DInventorViewControlEvents_EventProvider
	{
		// Unadvises every sink helper still attached and lets the connection point go.
		public void Finalize()
		{
			if (m_ConnectionPoint == null)
				return;
			foreach (_DInventorViewControlEvents_SinkHelper helper in m_aEventSinkHelpers)
				m_ConnectionPoint.Unadvise(helper.m_dwCookie);
			Marshal.ReleaseComObject(m_ConnectionPoint);
			m_ConnectionPoint = null;
			m_aEventSinkHelpers = null;
		}
	}
}
