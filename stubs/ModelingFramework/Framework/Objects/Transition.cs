// Stand-in for the modelling framework: the move from one snapshot to the next in a storyboard.
namespace Autodesk.Catalyst.Components.Framework.Objects
{
    public class Transition
    {
    }
}
