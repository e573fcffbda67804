// Stand-in for the modeller's command layer: what a chain selection state reports (a chain found
// or changed, with its collector, or the chain selection cancelled).
namespace Autodesk.Catalyst.Freeway.CommandFramework
{
    public class ChainSelectionCommandStateEventArgs : CommandStateEventArgs
    {
        public enum ChainSelectionStateContext
        {
            eCandidateChainSelectionPassThrough,
            eSelectionModified,
            eChainSelectionCancelled,
        }

        public ChainSelectionStateContext mSelectionStateContext;
        public ChainCollector mChainCollector;
    }
}
