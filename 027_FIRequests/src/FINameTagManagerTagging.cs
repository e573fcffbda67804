using Autodesk.Catalyst.Freeway.Components.FITag;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
	/// <summary>
	/// FINameTagManager (part 036) has no TagBodyModifyRequest, which FIPrepareForEditingRequest calls after
	/// Initialize (019 calls it too and carries the same internal extension): the native naming manager tags
	/// the bodies, faces, edges and vertices changed between the two history deltas. That manager is native
	/// and not here, and the lists Initialize fills are private to 036, so this does nothing; it belongs in
	/// 036's FINameTagManager.
	/// </summary>
	internal static class FINameTagManagerTagging
	{
		internal static void TagBodyModifyRequest(this FINameTagManager manager)
		{
		}
	}
}
