/*
 * Records one run of pixels in a scan row: its ARGB color, row, start and length. RGB gives the
 * color in hex without leading zeros, for the debugger display.
 */
namespace Autodesk.Catalyst.Components.Display.Imaging
{
    using System.Diagnostics;

    [DebuggerDisplay("ARGB = {RGB}, Start = {Start}, Length = {Length}")]
    public class ScanSpan
    {
        public uint Color;
        public ushort Row;
        public ushort Start;
        public ushort Length;

        public string RGB
        {
            get
            {
                return string.Format("{0:X}", this.Color);
            }
        }
    }
}
