using Autodesk.Catalyst.Freeway.PlugIns.Objects;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
	// The tool-creating surface features' lost native half: each made its kernel feature object (offset,
	// thicken, surface patch) and had the kernel build the tool body from it. That kernel is not here: the
	// tool object holds no native feature and building the tool body ends in an error status.
	public partial class FISurfaceOffsetRequest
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

	public partial class FIThickenRequest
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

	public partial class FISurfacePatchRequest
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
