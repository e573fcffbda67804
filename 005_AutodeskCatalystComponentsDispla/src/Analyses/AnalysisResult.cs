/*
 * Result base class that, while it is being constructed, passes itself to each request so each can
 * record its outcome.
 */
using System.Linq;

namespace Autodesk.Catalyst.Components.Display.Analyses
{
    public class AnalysisResult
    {
        private AnalysisRequests mRequests;
        public AnalysisResult(AnalysisRequests requests)
        {
            mRequests = requests;
            // ToList walks a copy of the requests, so a request may change the collection during
            // its UpdateResult call.
            foreach (var request in requests.ToList())
            {
                request.UpdateResult(this);
            }
        }

        public AnalysisRequests Requests { get { return mRequests; } }
    }
}
