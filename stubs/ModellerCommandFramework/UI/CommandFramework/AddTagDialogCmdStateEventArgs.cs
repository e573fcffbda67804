// Stand-in for the modeller's command layer: what the user-tag dialog states report (OK with the
// tag typed, or cancel). Both spellings of the two outcomes the parts use are here.
using Autodesk.Catalyst.Freeway.CommandFramework;

namespace Autodesk.Catalyst.Freeway.UI.CommandFramework
{
    public class AddTagDialogCmdStateEventArgs : CommandStateEventArgs
    {
        public enum CmdEventContext
        {
            DialogOK,
            DialogCancel,
            eOkButtonClick = DialogOK,
            eCancelButtonClick = DialogCancel,
        }

        public CmdEventContext mCmdEventContext;
        public string mTagName;
        public string mTagValue;
    }
}
