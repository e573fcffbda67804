// Stand-in for the modeller's command layer: an interactor run by a sequence of command states.
namespace Autodesk.Catalyst.Freeway.CommandFramework
{
    public interface ISequentialCommandInteractor
    {
        void OnCmdStateSequenceManagerEvent(CmdStateSequenceManagerEventArgs context);
    }
}
