/*
 * Byte orders accepted by the reader's ByteOrder overloads; Default is LittleEndian.
 */
namespace Autodesk.Catalyst.Components.IO
{
	public enum ByteOrder
	{
		LittleEndian = 1,
		BigEndian = 2,
		Default = LittleEndian
	}
}
