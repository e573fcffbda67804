#region Namespace Imports


#endregion

namespace Autodesk.Catalyst.Components.Controls.Objects
{
	/// <summary>
	/// The base class for all top level tree objects.
	/// </summary>
	public abstract class Tree : Node
	{
	}
}
