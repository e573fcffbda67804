// Stand-in for the modelling framework: the selection events' query whether a selection may be made
// by an area (a drag across the view); each listener may refuse it.
namespace Autodesk.Catalyst.Components.Framework.Events
{
    public partial class SelectionEvents
    {
        public event SelectionEventQueryContextHandler OnSelectionEventSelectAreaSelectionPermitted;

        public void FireSelectAreaSelectionPermitted(SelectionEventQueryContext context)
        {
            if (OnSelectionEventSelectAreaSelectionPermitted != null && Enabled)
                OnSelectionEventSelectAreaSelectionPermitted(context);
        }
    }
}
