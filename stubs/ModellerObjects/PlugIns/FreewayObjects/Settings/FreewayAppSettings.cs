// Stand-in for the modeller's object model: the modeller's application settings, kept in the
// user's settings under UniqueIdentifier.
namespace Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects.Settings
{
    public class FreewayAppSettings
    {
        public const string UniqueIdentifier = "FreewayAppSettings";

        /// <summary>The layout version of the stored settings.</summary>
        public int version;
    }
}
