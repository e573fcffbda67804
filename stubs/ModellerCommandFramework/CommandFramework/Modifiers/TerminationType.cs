// Stand-in for the modeller's command layer: how a modifier's drag is bounded.
namespace Autodesk.Catalyst.Freeway.CommandFramework.Modifiers
{
    public enum TerminationType
    {
        kAlongAngle,
    }
}
