/*
 * Describes an identification analysis request: the depth layer goes to the base AnalysisRequest
 * and is 128 when none is given, and Outputs starts as All until a caller narrows it.
 */
using Autodesk.Catalyst.Components.Display.Scene;

namespace Autodesk.Catalyst.Components.Display.Analyses.Identification
{
    public class IdentificationAnalysisRequest : AnalysisRequest
    {
        public IdentificationAnalysisRequest() : base(128) {}

        public IdentificationAnalysisRequest(byte depthLayer) : base(depthLayer) {}

        public IdentificationAnalysisRequestOutputs Outputs
        {
            get { return mOutputs; }
            set { mOutputs = value; }
        }

        private IdentificationAnalysisRequestOutputs mOutputs = IdentificationAnalysisRequestOutputs.All;
    }
}
