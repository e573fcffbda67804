// Stand-in for the modeller's command layer: the strings of the measure mode's resources that the
// command parts use. The resources are lost; each string is the text its callers show.
namespace Autodesk.Catalyst.Freeway.UI.CommandFramework.Measure
{
    public static class MeasureResources
    {
        public static string IDS_GLYPH_TEXT_HUD_FOUT_MEASURE
        {
            get { return "Measure"; }
        }
    }
}
