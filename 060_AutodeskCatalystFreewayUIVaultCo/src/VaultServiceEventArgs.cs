using System;

namespace Autodesk.Catalyst.Freeway.UI.VaultCommands
{
    /// <summary>
    /// What a vault event is about: the workspace file whose state changed (null for a log in or out).
    /// </summary>
    public class VaultServiceEventArgs : EventArgs
    {
        public VaultServiceEventArgs(string workspacePath)
        {
            WorkspacePath = workspacePath;
        }

        public string WorkspacePath { get; private set; }
    }
}
