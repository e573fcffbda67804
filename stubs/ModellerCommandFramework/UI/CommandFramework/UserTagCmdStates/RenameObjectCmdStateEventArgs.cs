// Stand-in for the modeller's command layer: what the rename editor reports (the text typed, and
// whether it was committed).
using Autodesk.Catalyst.Freeway.CommandFramework;

namespace Autodesk.Catalyst.Freeway.UI.CommandFramework.UserTagCmdStates
{
    public class RenameObjectCmdStateEventArgs : CommandStateEventArgs
    {
        public RenameObjectCmdStateEventArgs(string text, bool committed)
        {
            Text = text;
            IsCommitted = committed;
        }

        public string Text { get; private set; }

        public bool IsCommitted { get; private set; }
    }
}
