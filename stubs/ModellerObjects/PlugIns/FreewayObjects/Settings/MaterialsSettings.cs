// Stand-in for the modeller's object model: the modeller's materials settings, kept in the user's
// settings under UniqueId.
namespace Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects.Settings
{
    public class MaterialsSettings
    {
        public const string UniqueId = "FreewayMaterialsSettings";
    }
}
