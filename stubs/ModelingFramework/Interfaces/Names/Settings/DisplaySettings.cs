// Stand-in for the modelling framework: the name the display settings are kept under.
namespace Autodesk.Catalyst.Components.Interfaces.Names.Settings
{
    public static class DisplaySettings
    {
        public const string UniqueIdentifier = "DisplaySettings";
    }
}
