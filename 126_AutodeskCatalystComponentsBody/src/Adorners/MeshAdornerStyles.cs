/*
 * Byte-sized styles for a mesh adorner, with None as zero.
 */
namespace Autodesk.Catalyst.Components.Body.Adorners
{
	public enum MeshAdornerStyles : byte
	{
		None = 0x00,
		Selection,
		SelectionPreview,
	}	
}
