/*
 * Viewing commands with fixed values 0 to 5; kNoViewingCommand (5) means none.
 */
using System.Diagnostics.CodeAnalysis;

namespace InventorViewControlLib
{
	//===  ViewingCommandEnum  === 

	public enum ViewingCommandEnum
	{
		kZoomAllViewingCommand = 0,
		kZoomWindowViewingCommand = 1,
		kZoomViewingCommand = 2,
		kPanViewingCommand = 3,
		kRotateViewingCommand = 4,
		kNoViewingCommand = 5
	}
}
