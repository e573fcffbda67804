/*
 * Describes an occlusion analysis request: a depth layer handed to the AnalysisRequest base, plus
 * a replaceable list of scene nodes for the occlusion computation.
 */
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Display.Scene;


namespace Autodesk.Catalyst.Components.Display.Analyses.Occlusion
{
	public class OcclusionAnalysisRequest : AnalysisRequest
	{
		private List<Node> mTargetNodes = new List<Node>();	// Whatever node types you want to include in Occlusion computation

		/// <summary>
		/// Without an explicit depth layer, the request passes 128 to the base.
		/// </summary>
		public OcclusionAnalysisRequest()
			: base(128)
		{
		}

		public OcclusionAnalysisRequest(byte depthLayer)
			: base(depthLayer)
		{
		}

		public List<Node> TargetNodes
		{
			get
			{
				return this.mTargetNodes;
			}
			// Stores the caller's list reference as given, so later edits to that list show here.
			set
			{
				this.mTargetNodes = value;
			}
		}

	}
}
