using System.Runtime.InteropServices;

namespace InventorViewControlLib
{
	//===  _DInventorViewControlEvents  === 

	[ComImport,
	TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable),
	Guid("D7A91BA8-19C0-4E1B-99D7-F6B10448EF3B"),
	InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface _DInventorViewControlEvents
	{
	}
}
