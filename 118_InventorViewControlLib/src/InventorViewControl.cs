using System.Runtime.InteropServices;

namespace InventorViewControlLib
{
	//===  InventorViewControl  === 

	[ComImport,
	Guid("C767F39D-57B9-4163-ABAD-14FAE0F74D21"),
	CoClass(typeof(InventorViewControlClass))]
	public interface InventorViewControl : _DInventorViewControl, _DInventorViewControlEvents_Event
	{
	}
}
