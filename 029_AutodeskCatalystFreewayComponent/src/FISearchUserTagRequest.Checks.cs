namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
	using System;
	using System.Globalization;
	using System.Runtime.InteropServices;

	using Autodesk.Catalyst.Freeway.Components.FIBodyUtil;
	using Autodesk.Catalyst.Freeway.Components.FITag;

	// The other half of the partial class: the value checks the search calls.
	public partial class FISearchUserTagRequest
	{
		[return: MarshalAs(UnmanagedType.U1)]
		private bool CheckStrings(string str, string refString)
		{
			return string.Equals(str, refString);
		}

		/// <summary>
		/// Compares a tag's text as a number with the reference value; text that is not a number
		/// meets no condition.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		private bool CheckValues(string str, double refValue, FIConditionalOperator conditionalOperator)
		{
			double value;
			if (!double.TryParse(str, NumberStyles.Float, CultureInfo.CurrentCulture, out value))
			{
				return false;
			}
			switch (conditionalOperator)
			{
				case FIConditionalOperator.NotEqual:
					return value != refValue;
				case FIConditionalOperator.GreaterThan:
					return value > refValue;
				case FIConditionalOperator.LessThan:
					return value < refValue;
				case FIConditionalOperator.GreaterThanEqual:
					return value >= refValue;
				case FIConditionalOperator.LessThanEqual:
					return value <= refValue;
				default:
					return value == refValue;
			}
		}

		/// <summary>
		/// The entity's feature tag can only answer a keyword search (its localized feature type).
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		unsafe private bool CheckFeatureTag(ENTITY* pEntity)
		{
			if (mSearchType != FISearchTagType.Keyword)
			{
				return false;
			}
			return this.CheckKewordFeatureTag((ATTRIB_FEAT_TAG*)FITagUtil.FIGetFeatureTag(pEntity));
		}
	}
}
