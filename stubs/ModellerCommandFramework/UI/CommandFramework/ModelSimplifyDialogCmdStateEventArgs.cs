// Stand-in for the modeller's command layer: what the model-simplification dialog state reports
// (Apply or Preview with the tag search criteria and the action chosen, or Cancel).
using System.Collections.Generic;
using Autodesk.Catalyst.Freeway.CommandFramework;
using Autodesk.Catalyst.Freeway.PlugIns.Utils;

namespace Autodesk.Catalyst.Freeway.UI.CommandFramework
{
    public class ModelSimplifyDialogCmdStateEventArgs : CommandStateEventArgs
    {
        public enum CmdEventContext
        {
            Apply,
            Preview,
            Cancel,
        }

        public CmdEventContext mCmdEventContext;
        public IList<KeyValuePair<IList<FreewayTagSearchCriteria>, FreewayTagSearchCriteria.LogicalOprator>> mTagSeachCriterias;
        public string mActionType;
    }
}
