// Stand-in for the modeller's command layer: the interference results state asks for the results.
namespace Autodesk.Catalyst.Freeway.CommandFramework
{
    public class InterferenceResultCommandStateEventArgs : CommandStateEventArgs
    {
    }
}
