// Stand-in for the modeller's command layer: what the tag-search dialog state reports (OK with the
// search typed, or cancel).
using Autodesk.Catalyst.Freeway.CommandFramework;
using Autodesk.Catalyst.Freeway.PlugIns.Utils;

namespace Autodesk.Catalyst.Freeway.UI.CommandFramework
{
    public class SearchTagDialogCmdStateEventArgs : CommandStateEventArgs
    {
        public AddTagDialogCmdStateEventArgs.CmdEventContext mCmdEventContext;
        public FreewayTagSearchCriteria mTagSeachCriteria;
    }
}
