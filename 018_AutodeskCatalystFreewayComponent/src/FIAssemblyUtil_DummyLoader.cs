/*
 * Declares an empty public class that has no members or behavior.
 */
namespace Autodesk.Catalyst.Freeway.Components.FIAssemblyUtil
{
	public class FIAssemblyUtil_DummyLoader
	{
	}
}
