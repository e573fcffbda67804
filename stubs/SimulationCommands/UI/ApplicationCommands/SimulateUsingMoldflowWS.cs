// Stand-in for the modeller's simulation commands: the command that saves the design for the moulding
// simulation program on a workstation through the save-as command's dialog, with its own filter and title (the
// command is not in the checkout). Whether the program is installed is looked up once; it is not here.
using Autodesk.Catalyst.Components.Framework.Objects;

namespace Autodesk.Catalyst.Freeway.UI.ApplicationCommands
{
    public abstract class SimulateUsingMoldflowWS : Command
    {
        public SimulateUsingMoldflowWS(Application application)
            : base(application)
        {
        }

        public static bool MoldflowWSAvailable { get; private set; }

        /// <summary>The save dialog's filter for the files the program reads.</summary>
        public string FileSaveFilter { get; set; }

        public string FileSaveDialogTitle { get; set; }
    }
}
