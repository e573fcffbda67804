// Stand-in for the modeller's command layer: a selection state that is complete asks its interactor
// which selection state comes next (the interactor sets mNextSelStateToActivate, or leaves it null).
namespace Autodesk.Catalyst.Freeway.CommandFramework
{
    public class QueryNextSelectionStateOnCompletionArgs : CommandStateEventArgs
    {
        public SelectionCommandState mNextSelStateToActivate;
    }
}
