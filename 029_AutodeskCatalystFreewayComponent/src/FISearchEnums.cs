namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
	// The search kinds, operators and face filters of FISearchUserTagRequest; the callers pass
	// the operators and filters as the integer codes the request maps to these.
	internal enum FISearchTagType
	{
		TagName,
		Keyword,
		Value,
		Conditions,
		NameValueOperator,
		NameStringOperator,
		NameLogicalName,
		NameValueOperatorLogicalName,
		NameStringOperatorLogicalName,
		NameLogicalNameValueOperator,
		NameLogicalNameStringOperator,
		NameValueOperatorLogicalNameValueOperator,
		NameValueOperatorLogicalNameStringOperator,
		NameStringOperatorLogicalNameValueOperator,
		NameStringOperatorLogicalNameStringOperator
	}

	internal enum FIConditionalOperator
	{
		Equal,
		NotEqual,
		GreaterThan,
		LessThan,
		GreaterThanEqual,
		LessThanEqual
	}

	internal enum FILogicalOperator
	{
		AND,
		OR
	}

	internal enum FIFaceTypeSearchParam
	{
		Tan,
		Conv,
		Conc,
		All
	}
}
