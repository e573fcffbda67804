using System;

namespace Autodesk.Catalyst.Components.Display.Attributes
{
	/// <summary>
	/// Selectability - indicates whether or not an object may be picked
	/// </summary>
	[Flags]
	public enum Selectability : byte
	{
		NotSelectable = 0,
		SelectableWhenVisible = 1 << 0,
		SelectableWhenInvisible = 1 << 1,
		SelectableAlways = SelectableWhenVisible | SelectableWhenInvisible,
        /// <summary>
        /// Value 0x07. Because it includes both visibility bits, a test for either one succeeds for
        /// proxies.
        /// </summary>
        SelectableComponentProxy = (1<<2) | SelectableAlways,
        //Proxies are always selectable when invisible, so no need to check  individual visibility settings
	}
}
