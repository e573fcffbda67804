// Stand-in for the modeller's settings: the sketch settings (whether sketch points snap), kept in the
// application's settings under UniqueId.
namespace Autodesk.Catalyst.Freeway.PlugIns.Settings
{
    public class SketchSettings
    {
        public const string UniqueId = "FreewaySketchSettings";

        public bool SnappingEnabled = true;

        /// <summary>Whether the geometric constraints are shown.</summary>
        public bool GeomConstraintVisible;
    }
}
