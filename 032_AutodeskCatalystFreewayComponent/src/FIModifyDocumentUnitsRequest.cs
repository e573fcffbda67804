using System;

using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Freeway.Components.FreewayFramework;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
	/// <summary>
	/// Gives the document the display units the caller chose (length and angle units and the length precision).
	/// </summary>
	public class FIModifyDocumentUnitsRequest : FIRequest
	{
		private Units mUnits;

		public FIModifyDocumentUnitsRequest(FreewayDocument gcDocument, FreewayComponent gcComponent, Units units)
			: base(gcDocument, gcComponent)
		{
			mUnits = units;
		} // Constructor

		public override void Execute(ref FreewayStatus status)
		{
			Units documentUnits = GetFreewayDocument().Units;
			documentUnits.LengthDisplayUnit = mUnits.LengthDisplayUnit;
			documentUnits.AngleDisplayUnit = mUnits.AngleDisplayUnit;
			documentUnits.LengthDisplayPrecision = mUnits.LengthDisplayPrecision;
		} // Execute
	}
}
