using System;

using Autodesk.Catalyst.Components.Display.Analyses.Depth;
using Autodesk.Catalyst.Components.Display.Analyses.Skeletal;
using System.Collections.Generic;


namespace Autodesk.Catalyst.Components.Display.Analyses
{
    /// <summary>
    /// This class is used to drive analyses.  Retrieve an analyses instance for a specific context
    /// and then enable the specific analysis you want to have performed by pushing a request into
    /// the requests collection of this instance.
    /// </summary>
    public class Analyses
    {
        #region Public Interface

        /// <summary>
        /// Create an analyses object
        /// <para/>
        /// You can set to perform analyses only without rendering and using
        /// the RunAnalysesOnly property of the analyses object.
        /// </summary>
        public Analyses()
        {
            // initialize the basic collections
            mRequests = new AnalysesRequests(this);
            mResults = new AnalysesResults(this);

            // Both default requests are created as tethered.
            byte requestType = (byte)RequestType.Tethered;

            // manually create the instances
            new DepthAnalysisRequest(requestType);
            // The request objects are not stored here; only their constructors' side effects
            // remain.
            new SkeletalAnalysisRequest(requestType);
        }

        /// <summary>
        /// Used to access the requests that define which analyses need to be performed
        /// simultaneously to other unrelated renderer calls.
        /// </summary>
        public AnalysisRequests Requests { get { return mRequests; } }

        /// <summary>
        /// Used to access the results of running this analyses once it has been rendered.
        /// </summary>
        public AnalysisResults Results { get { return mResults; } }

        /// <summary>
        /// Used to tell the renderer that it should only perform the analyses.
        /// The renderer will follow each request that is independent of any
        /// other request and perform its analyses and then follow it up with
        /// the rendering step.  If this flag is set, we just do the analyses
        /// and then exit.  No renders will occur.
        /// </summary>
        public bool RunAnalysesOnly
        {
            get
            {
                return mRunAnalysesOnly;
            }
            set
            {
                mRunAnalysesOnly = value;
            }
        }

        #endregion

        #region Private State
        /// <summary>
        /// Stores the most recently activated analyses requests on this node.
        /// </summary>
        private AnalysisRequests mRequests;

        /// <summary>
        /// Stores the most recently computed analyses results on this node.
        /// </summary>
        private AnalysisResults mResults;

        /// <summary>
        /// True if we should just do analyses and exit out, false otherwise.
        /// </summary>
        private Boolean mRunAnalysesOnly;
        #endregion
    }

    /// <summary>
    /// This class is used to interject analysis tracking into the normal AnalysisRequests
    /// mechanism of classes.
    /// </summary>
    class AnalysesRequests : AnalysisRequests
    {
        /// <summary>
        /// Construct the analysis requests manager that will act as if this is a normal
        /// analyses request manager except with a bit of behind the scenes magic to
        /// keep requests and results cleaned up.
        /// </summary>
        /// <param name="analyses"></param>
        public AnalysesRequests(Analyses analyses)
        {
            this.mAnalyses = analyses;
        }

        /// <summary>
        /// Used to do the straight remove unless your request had a corresponding
        /// analysis result, in which case you remove the result's dependency on
        /// your request and then trash any result contexts from the results list
        /// that were no longer being referenced by anything.
        /// 
        /// Wish we had reference counting native... we have to do this ourselves.
        /// </summary>
        /// <param name="request">The request that is being removed.</param>
        public override void Remove(AnalysisRequest request)
        {
            // The request is removed from this collection first, then detached from its result,
            // and results left with no referencing requests are purged last.
            base.Remove(request);

            AnalysisResult analysisResult = request.Result;
            if (analysisResult != null)
            {
                AnalysisRequests subRequests = analysisResult.Requests;
                subRequests.Remove(request);
            }
            // Purge runs on every removal, even when the request had no result.
            this.Analyses.Results.Purge();
        }

        /// <summary>
        /// Used to retrieve the owning analyses collection of this request collection.
        /// </summary>
        public Analyses Analyses
        {
            get
            {
                return mAnalyses;
            }
        }

        #region Private State

        Analyses mAnalyses;
        #endregion

    }

    /// <summary>
    /// This is used to merely hold the analyses object so that you can resolve the
    /// analyses associated with this results object.
    /// </summary>
    internal class AnalysesResults : AnalysisResults
    {
        public AnalysesResults(Analyses analyses)
        {
            this.mAnalyses = analyses;
        }

        public Analyses Analyses
        {
            get
            {
                return mAnalyses;
            }
        }
        #region Private State

        Analyses mAnalyses;
        #endregion
    }

}
