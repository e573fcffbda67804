/*
 * Byte-sized styles for a line adorner, with None as zero.
 */
namespace Autodesk.Catalyst.Components.Body.Adorners
{
	public enum LineAdornerStyles : byte
	{
		None = 0x00,
		Selection,
		SelectionPreview,
	}
}
