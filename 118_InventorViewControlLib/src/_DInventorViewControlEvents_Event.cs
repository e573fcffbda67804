using System.Runtime.InteropServices;

namespace InventorViewControlLib
{
	//===  _DInventorViewControlEvents_Event  === 

	[ComVisible(false),
	ComEventInterface(typeof(_DInventorViewControlEvents), typeof(_DInventorViewControlEvents_EventProvider))]
	public interface _DInventorViewControlEvents_Event
	{
	}
}
