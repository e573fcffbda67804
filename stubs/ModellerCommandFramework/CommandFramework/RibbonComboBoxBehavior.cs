// Stand-in for the modeller's command layer: a presentation behaviour of a generic option state
// (it names how the options show; this stand-in shows none).
namespace Autodesk.Catalyst.Freeway.CommandFramework
{
    public class RibbonComboBoxBehavior
    {
    }
}
