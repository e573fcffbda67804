// Stand-in for the modeller's request framework: a change a command asks of a document. The
// document runs it (FreewayDocument.ProcessChangeRequest): PreExecute, Execute, PostExecute, then
// the requests it queued, then UpdateUI.
using System;
using System.Collections.Generic;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

namespace Autodesk.Catalyst.Freeway.Components.FreewayFramework
{
    public abstract class Request : IDisposable
    {
        private readonly List<Request> mQueuedRequests = new List<Request>();

        protected Request()
        {
        }

        protected Request(bool preview)
        {
            Preview = preview;
        }

        /// <summary>Whether the request only previews its result.</summary>
        public bool Preview { get; set; }

        /// <summary>The requests to run after this one, in the order queued.</summary>
        public List<Request> QueuedRequests
        {
            get { return mQueuedRequests; }
        }

        public void QueueRequest(Request request)
        {
            mQueuedRequests.Add(request);
        }

        public virtual void PreExecute()
        {
        }

        public virtual void Execute(ref FreewayStatus status)
        {
        }

        public virtual void PostExecute(ref FreewayStatus status)
        {
        }

        public virtual void UpdateUI(FreewayStatus status)
        {
        }

        /// <summary>Shows the request's result without recording it; a request with no preview does nothing.</summary>
        public virtual void ExecuteForPreview()
        {
        }

        /// <summary>Records the request's change for undo; a request that records nothing does nothing.</summary>
        public virtual void CreateTransaction(ref FreewayStatus status)
        {
        }

        public virtual void Dispose()
        {
        }
    
        /// <summary>The status the request ended with; a request starts with an empty one.</summary>
        public FreewayStatus Status { get; set; } = new FreewayStatus();

        /// <summary>False when the request found in PreExecute that it cannot run; the document then skips its Execute.</summary>
        public bool ExecuteEnabled { get; set; } = true;
    }
}
