using System;

namespace Autodesk.Catalyst.Components.Display.Shaders
{
	/// <summary>
	/// Shader Flags
	/// </summary>
	[Flags]
	public enum ShaderFlags : byte
	{
		/// <summary>
		/// All is 0xff and sets every bit, including bits beyond Exclusive.
		/// </summary>
		None = 0,

		//  Exclusive set of attributes...
		Exclusive = (1 << 0),

		// All flags...
		All = 0xff,
	}
}
