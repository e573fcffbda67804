namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
	// The options of the surface requests, as their callers (133's extend and sculpt commands) and the
	// requests name them.

	/// <summary>How FIExtendSurfRequest extends a surface's edges.</summary>
	public enum FIExtensionType
	{
		kFIExtensionTypePerpendicular,
		kFIExtensionTypeNatural,
		kFIExtensionTypeTangent,
	}

	/// <summary>What FISculptRequest does with the sculpted body.</summary>
	public enum FISculptBooleanOption
	{
		eNone,
		JOIN,
		CUT,
		NEWCOMP,
	}

	/// <summary>What a surface patch boundary is made of, from its segments.</summary>
	public enum FIBoundaryType
	{
		eNone,
		eEdgeBoundary,
		eCurveBoundary,
		eEdgeCurveMixBoundary,
	}

	/// <summary>The kind of one segment of a surface patch boundary.</summary>
	public enum FIBoundarySegmentType
	{
		eEdgeSegment,
		eCurveSegment,
	}
}
