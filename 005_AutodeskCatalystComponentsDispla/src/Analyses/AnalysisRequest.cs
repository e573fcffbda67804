using System.Collections.Generic;

namespace Autodesk.Catalyst.Components.Display.Analyses
{
    /// <summary>
    /// Defines an interface for a requested analysis (request meta data).
    /// If you want to develop your new analysis, you should derive this class.
    /// </summary>
    public class AnalysisRequest
    {
        #region Construction

        public AnalysisRequest(byte depthLayer)
        {
            mDependencies = new AnalysisRequests();
            mDepthLayer = depthLayer;
        }

        #endregion
        #region Operations

        /// <summary>
        /// Checks if the requests are similar. If they are similar,
        /// they can be consolidated (i.e. compute bound.right.bottom and bound.left.top
        /// in one pass)
        /// </summary>
        /// <param name="other">Other analysis request to compare to.</param>
        /// <returns>True indicates analysis requests are similar.</returns>
        public virtual bool IsSimilar(AnalysisRequest other)
        {
            if (other == null)
            {
                return false;
            }
            // By default, requests are similar only when their runtime types match exactly.
            // Subclasses can override this to compare parameters.
            return GetType().FullName == other.GetType().FullName;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Depth of the result layer requested (255 = highest priority)
        /// </summary>
        public byte DepthLayer
        {
            get { return mDepthLayer; }
        }

        /// <summary>
        /// List of dependencies this analysis request has.
        /// </summary>
        public AnalysisRequests Dependencies
        {
            get { return mDependencies; }
        }

        /// <summary>
        /// Current result of the analysis request. Null means the request hasn't been run yet.
        /// </summary>
        public AnalysisResult Result
        {
            get { return mResult; }
        }

        /// <summary>
        /// Detaches this request from its previous result's request list. It does not add itself to
        /// the new result, so the caller has to do that.
        /// </summary>
        public void UpdateResult(AnalysisResult newResult)
        {
            if (mResult != null)
            {
                mResult.Requests.Remove(this);
            }

            mResult = newResult;
        }

        #endregion

        #region Fields

        private AnalysisRequests mDependencies;
        private AnalysisResult mResult;
        /// <summary>
        /// This initializer is always overwritten by the constructor argument.
        /// </summary>
        private byte mDepthLayer = 0x80;

        #endregion
    }// end-of-class

}// end-of-namespace
