// Stand-in for the modeller's command layer: the event a command state sends its interactor.
using System;

namespace Autodesk.Catalyst.Freeway.CommandFramework
{
    public class CommandStateEventArgs : EventArgs
    {

        /// <summary>Whether the event is to update the command's preview.</summary>
        public bool eventTriggersPreview = true;
    }
}
