// Stand-in for the modeller's command layer: the file save command, which hands a first save of a
// document to the save-as command with its own filter and folder (the command is not in the checkout).
using Autodesk.Catalyst.Components.Framework.Objects;

namespace Autodesk.Catalyst.Freeway.CommandFramework
{
    public abstract class FileSaveCommand : Command
    {
        protected FileSaveCommand(Application application)
            : base(application)
        {
        }

        /// <summary>The save dialog's filter.</summary>
        public string FileSaveFilter { get; set; }

        /// <summary>The folder the save dialog starts in; empty for the dialog's own.</summary>
        public string InitialDirectory { get; set; } = string.Empty;
    }
}
