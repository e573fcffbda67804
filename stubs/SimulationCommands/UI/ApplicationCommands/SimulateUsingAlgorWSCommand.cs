// Stand-in for the modeller's simulation commands: the command that hands the design to the structural
// simulation program on a workstation (the command is not in the checkout). Whether the program's importer is
// installed is looked up once; it is not installed here.
using Autodesk.Catalyst.Components.Framework.Objects;

namespace Autodesk.Catalyst.Freeway.UI.ApplicationCommands
{
    public abstract class SimulateUsingAlgorWSCommand : Command
    {
        public SimulateUsingAlgorWSCommand(Application application)
            : base(application)
        {
        }

        public static bool FusionImporterExists { get; private set; }
    }
}
