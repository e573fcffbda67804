using System.Collections.Generic;
using Autodesk.Catalyst.Components.Body.Objects;
using Autodesk.Catalyst.Freeway.Components.FIBodyUtil;
using Autodesk.Catalyst.Freeway.Components.FITag;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

namespace Autodesk.Catalyst.Freeway.Components.FIAssemblyUtil
{
	public partial class FIAssemblyUtil
	{
		/// <summary>
		/// Returns the first body that any component holds the tagged edge on, or null.
		/// </summary>
		public static Body GetBodyFromEdge(List<FreewayComponent> components, TagIdType edgeTag)
		{
			return FIAssemblyUtil.GetBodyFromTag(components, FIBodyUtility.GetBodyFromEdge(edgeTag));
		}
	}
}
