/*
 * Search directions for the reader's Find, taken from the current position.
 */
namespace Autodesk.Catalyst.Components.IO
{
	public enum Direction
	{
		Forward = 1,
		Backward = 2
	}
}
