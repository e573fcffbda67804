// Stand-in for the modelling framework: an animation, a sequence of snapshots and transitions.
namespace Autodesk.Catalyst.Components.Framework.Objects
{
    public class Storyboard
    {
    }
}
