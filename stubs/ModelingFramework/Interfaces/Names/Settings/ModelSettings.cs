// Stand-in for the modelling framework: the name the model settings are kept under.
namespace Autodesk.Catalyst.Components.Interfaces.Names.Settings
{
    public static class ModelSettings
    {
        public const string UniqueIdentifier = "ModelSettings";
    }
}
