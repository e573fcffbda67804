// Stand-in for the modeller's command layer: one chain of connected curves/edges a chain selection
// found: the picked (input) curves and the curves of the chain in order (output).
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Core.Utility;

namespace Autodesk.Catalyst.Freeway.CommandFramework
{
    public class PathedObjectChain
    {
        private readonly List<PathedObject> mInputParentCurves;
        private readonly List<Curve3d> mOutputCurves;

        public PathedObjectChain(List<PathedObject> inputParentCurves, List<Curve3d> outputCurves, bool closed)
        {
            mInputParentCurves = inputParentCurves;
            mOutputCurves = outputCurves;
            IsChainClosed = closed;
        }

        public bool IsChainClosed { get; private set; }

        public List<PathedObject> GetInputParentCurves()
        {
            return mInputParentCurves;
        }

        public List<Curve3d> GetOutputCurves()
        {
            return mOutputCurves;
        }
    }
}
