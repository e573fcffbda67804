// Stand-in for the modeller's object model: the corner of the sheet a title block sits in.
namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public enum TitleBlockDock
    {
        BottomRight,
        BottomLeft,
        TopRight,
        TopLeft,
        RightBottom = BottomRight,
        LeftBottom = BottomLeft,
        RightTop = TopRight,
        LeftTop = TopLeft
    }
}
