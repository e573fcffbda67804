using System.Collections.Generic;

namespace Autodesk.Catalyst.Components.Display.Analyses
{
    using LinkedListNodeItems = System.Collections.Generic.LinkedListNode<AnalysisResult>;

    /// <summary>
    /// A collection of <see cref="AnalysisResult"/>s.
    /// </summary>
    public class AnalysisResults : IEnumerable<AnalysisResult>
    {
        LinkedList<AnalysisResult> mResults;

        /// <summary>
        /// Construct an empty analysis result collection.
        /// </summary>
        public AnalysisResults()
        {
            mResults = new LinkedList<AnalysisResult>();
        }

        /// <summary>
        /// Gets the number of items in this collection.
        /// </summary>
        public int Count { get { return mResults.Count; } }

        /// <summary>
        /// Adds an analysis result to this collection.
        /// </summary>
        /// <param name="result">The result to add.</param>
        public void Add(AnalysisResult result)
        {
            mResults.AddLast(result);
        }

        /// <summary>
        /// Removes an analysis result from this collection.
        /// </summary>
        /// <param name="result">The result to remove.</param>
        public void Remove(AnalysisResult result)
        {
            mResults.Remove(result);
        }

        /// <summary>
        /// Removes from this collection all results that are no longer being used.
        /// </summary>
        public void Purge()
        {
            // Nodes to drop are collected first, because removing a node while walking the list
            // would break the Next chain.
            var toBeRemoved = new LinkedList<LinkedListNodeItems>();

            for (var current = mResults.First;
                 current != null;
                 current = current.Next)
            {
                // A result with no remaining requests is treated as unused.
                if (current.Value.Requests.Count == 0)
                {
                    // AddFirst reverses the order; that is harmless, since each node is removed by
                    // reference.
                    toBeRemoved.AddFirst(current);
                }
            }

            foreach (var item in toBeRemoved)
            {
                // Removes by node, which costs O(1) each, not a search by value.
                mResults.Remove(item);
            }
        }

        #region +++ IEnumerable<AnalysisResult> +++

        IEnumerator<AnalysisResult> IEnumerable<AnalysisResult>.GetEnumerator()
        {
            return mResults.GetEnumerator();
        }

        #endregion

        #region +++ IEnumerable +++

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return mResults.GetEnumerator();
        }

        #endregion
    }
}
