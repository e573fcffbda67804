// Stand-in for the modelling framework: the names of the hatching patterns.
namespace Autodesk.Catalyst.Components.Interfaces.Names
{
    public static class HatchingPatternIds
    {
        public const string Simple = "Simple";
    }
}
