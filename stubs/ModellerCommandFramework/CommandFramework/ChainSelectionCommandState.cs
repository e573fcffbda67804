// Stand-in for the modeller's command layer: a selection state that also takes chains of sketch
// curves/edges. SelectChain stands for the user's pick of a chain: the state reports the chain
// (new, or changed when it already had one) with its collector.
using Autodesk.Catalyst.Components.Framework.Objects;

namespace Autodesk.Catalyst.Freeway.CommandFramework
{
    public class ChainSelectionCommandState : SelectionCommandState
    {
        private ChainCollector mChainCollector;

        public ChainSelectionCommandState(Application application, FreewayCmdInteractor interactor, string name)
            : base(application, interactor, name, true)
        {
        }

        public string GlyphText { get; set; }

        public string GlyphToolTipIdentifier { get; set; }

        public void SelectChain(PathedObjectChain chain)
        {
            ChainSelectionCommandStateEventArgs args = new ChainSelectionCommandStateEventArgs();
            args.mSelectionStateContext = mChainCollector == null
                ? ChainSelectionCommandStateEventArgs.ChainSelectionStateContext.eCandidateChainSelectionPassThrough
                : ChainSelectionCommandStateEventArgs.ChainSelectionStateContext.eSelectionModified;
            mChainCollector = new ChainCollector();
            mChainCollector.Add(chain);
            args.mChainCollector = mChainCollector;
            Fire(args);
        }
    }
}
