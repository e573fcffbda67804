// Stand-in for the modeller's simulation commands: the status the flow simulation (CFD) program's
// importer gives back for an enhanced SAT file handed to it.
namespace Autodesk.Catalyst.Freeway.Commands.Simulation
{
    public enum TFSATSTATUS
    {
        TFSATSTATUS_SUCCESS,
        TFSATSTATUS_APP_INIT_FAILURE,
        TFSATSTATUS_BUSY,
    }
}
