// Stand-in for the modeller's simulation commands: base of the commands that hand the design to a flow
// simulation (CFD) program; the commands themselves are not in the checkout.
using Autodesk.Catalyst.Components.Framework.Objects;

namespace Autodesk.Catalyst.Freeway.Commands.Simulation
{
    public abstract class SimulationUsingCFDApplication : Command
    {
        protected SimulationUsingCFDApplication(Application application)
            : base(application)
        {
        }
    }
}
