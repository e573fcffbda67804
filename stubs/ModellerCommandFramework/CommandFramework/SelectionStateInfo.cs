// Stand-in for the modeller's command layer: what a selection must hold for a command to be
// offered on it (filters, and whether the command then starts with the selection).
namespace Autodesk.Catalyst.Freeway.CommandFramework
{
    public class SelectionStateInfo
    {
        public SelectionStateInfo(SelectionCommandState.SelectionCmdStateFilter filter,
            SelectionCommandState.SelectionCmdStateBodyTypeFilter bodyTypeFilter, bool required)
        {
            Filter = filter;
            BodyTypeFilter = bodyTypeFilter;
            Required = required;
        }

        public SelectionCommandState.SelectionCmdStateFilter Filter { get; private set; }
        public SelectionCommandState.SelectionCmdStateBodyTypeFilter BodyTypeFilter { get; private set; }
        public bool Required { get; private set; }

        /// <summary>doSelfSelect: the command selects its own inputs from the selection it starts with.</summary>
        public SelectionStateInfo(SelectionCommandState.SelectionCmdStateFilter filter,
            SelectionCommandState.SelectionCmdStateBodyTypeFilter bodyTypeFilter, bool required = true, bool doSelfSelect = false)
            : this(filter, bodyTypeFilter, required)
        {
            DoSelfSelect = doSelfSelect;
        }

        public bool DoSelfSelect { get; private set; }

        /// <summary>Any kind of body.</summary>
        public SelectionStateInfo(SelectionCommandState.SelectionCmdStateFilter filter, bool required)
            : this(filter, SelectionCommandState.SelectionCmdStateBodyTypeFilter.None, required)
        {
        }
    }
}
