// Stand-in for the modeller's command layer: what the command-state sequence reports to its interactor.
namespace Autodesk.Catalyst.Freeway.CommandFramework
{
    public class CmdStateSequenceManagerEventArgs : System.EventArgs
    {
    }
}
