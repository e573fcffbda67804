// Stand-in for the modeller's command layer: a presentation behaviour of a generic option state
// (one ribbon button stepping through the options in turn; this stand-in shows none).
namespace Autodesk.Catalyst.Freeway.CommandFramework
{
    public class RibbonCircularToggleBehavior
    {
    }
}
