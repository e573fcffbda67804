/*
 * Forwards extend-surface settings from managed callers to a native UCExtendSurf object held by
 * pointer, passing a body, a double value, an aligned flag and an extension type through Module1
 * helpers. The null checks in the body, value and flag setters make them do nothing while no
 * native object is attached. Disposing with disposing set deletes the native object before the
 * base request cleans up.
 */
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Autodesk.Catalyst.Components.Body.Objects;
using Autodesk.Catalyst.Freeway.Components.FITag;
using Autodesk.Catalyst.Freeway.Components.UCModelingInterface;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests {
    public partial class FIExtendSurfRequest : FIMultiBodyModificationRequest
	{
		private unsafe UCExtendSurf* mExtendSurf;

		public unsafe void SetBody(TagIdType sourceBodyId, Body body)
		{
			if (this.mExtendSurf != null)
			{
				// The body is registered with the base request before its native BODY is resolved
				// from the tag and handed to the native object.
				base.AddBody(sourceBodyId, (FreewayBody)body);
				BODY* nativeBody = (BODY*)FITagUtil.FIGetBodyFromTag(sourceBodyId);
				Module1.SetExtendSurfBody(this.mExtendSurf, nativeBody);
			}
		}

		public unsafe void SetValue(double Value)
		{
			UCExtendSurf* extendSurf = this.mExtendSurf;
			if (extendSurf != null)
			{
				Module1.SetExtendSurfDouble(extendSurf, Value);
			}
		}

		public unsafe void SetAlignedType([MarshalAs(UnmanagedType.U1)] bool aType)
		{
			UCExtendSurf* extendSurf = this.mExtendSurf;
			if (extendSurf != null)
			{
				Module1.SetExtendSurfFlag(extendSurf, aType);
			}
		}

		public unsafe void SetExtensiontype(FIExtensionType extensionType)
		{
			switch (extensionType)
			{
				case FIExtensionType.kFIExtensionTypePerpendicular:
					Module1.SetExtendSurfType(this.mExtendSurf, ExtensionType.ePerpendicular);
					break;
				case FIExtensionType.kFIExtensionTypeNatural:
					Module1.SetExtendSurfType(this.mExtendSurf, ExtensionType.eNatural);
					break;
				case FIExtensionType.kFIExtensionTypeTangent:
					Module1.SetExtendSurfType(this.mExtendSurf, ExtensionType.eTangent);
					break;
				// Any value not listed above falls back to the natural extension type.
				default:
					Module1.SetExtendSurfType(this.mExtendSurf, ExtensionType.eNatural);
					break;
			}
		}

		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			try
			{
				if (disposing)
				{
					this.DeleteUCExtend();
				}
			}
			finally
			{
				// Runs in finally, so base cleanup happens even if DeleteUCExtend throws.
				base.Dispose(disposing);
			}
		}
	}
}
