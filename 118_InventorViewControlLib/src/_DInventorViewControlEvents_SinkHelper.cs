/*
 * Event sink object handed to the COM source. Its public m_dwCookie starts at zero, and only this
 * assembly can construct it.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;

namespace InventorViewControlLib
{
	//===  _DInventorViewControlEvents_SinkHelper  === 

	[ClassInterface(ClassInterfaceType.None),
	TypeLibType(TypeLibTypeFlags.FHidden)]
	public sealed class _DInventorViewControlEvents_SinkHelper : _DInventorViewControlEvents
	{
		public int m_dwCookie;

		// Constructor
		internal _DInventorViewControlEvents_SinkHelper()
		{
			m_dwCookie = 0;
		}
	}
}
