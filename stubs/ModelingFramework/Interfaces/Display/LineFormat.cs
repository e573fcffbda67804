// Stand-in for the modelling framework: how a line mesh's vertices form lines.
namespace Autodesk.Catalyst.Components.Interfaces.Display
{
    public enum LineFormat
    {
        None = 0,
        t_Lines = 1,
        V3C32 = t_Lines,
        t_LineStrip = 2,
        V3Line = t_LineStrip,
        LinesStrip = t_LineStrip,
        LinePairs = t_Lines,
        Segments = t_Lines,
        Solid = t_Lines,
        LineStrip = t_LineStrip,
        Strip = t_LineStrip,
        CountOf = 3,
        /// <summary>Line pairs whose points (and colours) change from draw to draw.</summary>
        DynamicPos3Lines2Col4 = t_Lines,
        Separate = t_Lines,
    }
}
