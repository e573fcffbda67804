// Stand-in for the modeller's object model: which sides of a drawing border carry zone labels.
namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public enum DrawingBorderLabelType
    {
        Horizontal,
        Vertical,
        Both,
        LETTER,
        None,
        Numeric,
        Alphabetical = LETTER,
    }
}
