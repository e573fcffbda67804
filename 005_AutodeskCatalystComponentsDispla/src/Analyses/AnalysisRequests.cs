using System.Collections.Generic;
using System.Linq;
using Autodesk.Catalyst.Components.Display;

namespace Autodesk.Catalyst.Components.Display.Analyses
{
    /// <summary>
    /// Encapsulates a list of analysis requests
    /// </summary>
    public class AnalysisRequests : IEnumerable<AnalysisRequest>
    {
        private LinkedList<AnalysisRequest> mRequests = null;

        /// <summary>
        /// Constructs an empty list of requests
        /// </summary>
        public AnalysisRequests()
        {
            mRequests = new LinkedList<AnalysisRequest>();
        }

        /// <summary>
        /// Adds dependencies depth first and then the request itself, so each request comes after
        /// everything it depends on. A dependency shared by two requests is added once for each
        /// request that lists it, so it can appear more than once.
        /// </summary>
        private void AddRecursively( AnalysisRequests requests, AnalysisRequest request )
        {
            foreach( AnalysisRequest dependentRequest in request.Dependencies )
            {
                AddRecursively( requests, dependentRequest );
            }

            requests.Add( request );
        }

        /// <summary>
        /// Retrieves the request at a specific index
        /// </summary>
        /// <param name="index">Request index to retrieve</param>
        /// <returns>Anaylsis request at index</returns>
        public AnalysisRequest this[int index]
        {
            // Walks the list from the head, so each lookup costs O(index). An index that is
            // negative or past the end returns null instead of throwing.
            get
            {
                int current = 0;
                LinkedListNode<AnalysisRequest> node = mRequests.First;

                while ( node != null )
                {
                    if ( current == index )
                    {
                        return node.Value;
                    }

                    node = node.Next;
                    current++;
                }

                return null;
            }
        }

        /// <summary>
        /// Gets the number of entries in the list of requests
        /// </summary>
        public int Count
        {
            get
            {
                return mRequests.Count;
            }
        }

        /// <summary>
        /// Adds a request to the end of the list
        /// </summary>
        /// <param name="request">Request to be added</param>
        public virtual void Add( AnalysisRequest request )
        {
            mRequests.AddLast( request );
        }

        /// <summary>
        /// Removes a request from the list
        /// </summary>
        /// <param name="request">Request to remove</param>
        public virtual void Remove( AnalysisRequest request )
        {
            mRequests.Remove( request );
        }

        /// <summary>
        /// Constructs and returns a list of requests that contains all
        /// dependencies inline for any given depth layer, reverse-ordered
        /// so that the first request in the list should be the last executed
        /// and the next-to-last request in the list should be the first
        /// executed.
        /// </summary>
        /// <param name="depthLayer">Depth layer to query</param>
        /// <returns>Analysis requests.</returns>
        public AnalysisRequests GetFlattenedRequests( byte depthLayer )
        {
            // Only top-level requests on the given layer are matched. Their dependencies are
            // pulled in whatever layer they are on.
            AnalysisRequests flattened = new AnalysisRequests();

            foreach ( AnalysisRequest enumRequest in this )
            {
                if ( enumRequest.DepthLayer == depthLayer )
                {
                    AddRecursively( flattened, enumRequest );
                }
            }
            
            return flattened;
        }

        /// <summary>
        /// Dequeues the next similar set of requests to be executed
        /// </summary>
        /// <returns>Set of similar requests</returns>
        public AnalysisRequests PopNextSetOfSimilarRequests()
        {
            // An empty queue returns null, not an empty set, so callers can loop until null.
            if ( mRequests.First == null )
            {
                return null;
            }

            AnalysisRequests similar = new AnalysisRequests();

            // Matching nodes are collected first and removed after the scan, so the list is never
            // changed while it is being walked.
            LinkedList<LinkedListNode<AnalysisRequest>> requestsToTrim
                = new LinkedList<LinkedListNode<AnalysisRequest>>();

            requestsToTrim.AddLast( mRequests.First );

            // The head request sets the pattern. It is always part of the result, and other
            // requests are compared with it, not with each other.
            AnalysisRequest pattern = mRequests.First.Value;

            similar.Add( pattern );
            
            for ( LinkedListNode<AnalysisRequest> node = mRequests.First.Next;
                node != null;
                node = node.Next )
            {
                // Similar requests further down the list are pulled forward into this set, ahead
                // of any dissimilar requests between them.
                if ( node.Value.IsSimilar( pattern ) )
                {
                    requestsToTrim.AddLast( node );
                    similar.Add( node.Value );
                }
            }

            foreach ( LinkedListNode<AnalysisRequest> node in requestsToTrim )
            {
                mRequests.Remove( node );
            }

            return similar;
        }

        #region IEnumerable<AnalysisRequest> Members

        IEnumerator<AnalysisRequest> IEnumerable<AnalysisRequest>.GetEnumerator()
        {
            return mRequests.GetEnumerator();
        }

        #endregion

        #region IEnumerable Members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return mRequests.GetEnumerator();
        }

        #endregion
    }

}
