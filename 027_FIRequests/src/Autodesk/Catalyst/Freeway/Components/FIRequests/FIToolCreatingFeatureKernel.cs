using System.Collections.Generic;

using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.Components.FITag;
using Autodesk.Catalyst.Components.Core.Math;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
	// The tool-creating features' lost native half: each made its kernel feature object (extrude, revolve,
	// hole) and had the kernel build the tool body from it. That kernel is not here: the tool object holds
	// no native feature and building the tool body ends in an error status.
	public partial class FIExtrudeRequest
	{
		public FIExtrudeRequest(FreewayDocument gcDocument, FreewayComponent gcComponent, bool bForPreview)
			: base(gcDocument, gcComponent, bForPreview)
		{
			// As FIRevolveRequest: both maps compare keys with TagIdTypeComparer.
			m_gcFaceLists = new Dictionary<TagIdType, List<TagIdType>>(5, new TagIdTypeComparer());
			m_gcFaceTypeLists = new Dictionary<TagIdType, List<int>>(5, new TagIdTypeComparer());
			m_SketchProfileTransForm = Matrix3d.Identity;
		}

		protected override unsafe FIToolCreatingFeature CreateToolModelingObject()
		{
			return new FIToolCreatingFeature(null);
		}

		protected override FreewayStatusCode BuildToolBody(FIToolCreatingFeature pUcObj)
		{
			return new FreewayErrorCode("");
		}
	}

	public partial class FIRevolveRequest
	{
		protected override unsafe FIToolCreatingFeature CreateToolModelingObject()
		{
			return new FIToolCreatingFeature(null);
		}

		protected override FreewayStatusCode BuildToolBody(FIToolCreatingFeature pUcObj)
		{
			return new FreewayErrorCode("");
		}
	}

	public partial class FIHoleFeatureRequest
	{
		protected override unsafe FIToolCreatingFeature CreateToolModelingObject()
		{
			return new FIToolCreatingFeature(null);
		}

		protected override FreewayStatusCode BuildToolBody(FIToolCreatingFeature pUcObj)
		{
			return new FreewayErrorCode("");
		}
	}
}
