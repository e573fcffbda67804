// Stand-in for the modelling framework: the space kept around an overlay control's content, in pixels.
namespace Autodesk.Catalyst.Components.Framework.Objects
{
    public struct Margins
    {
        public static readonly Margins All = new Margins(1, 1, 1, 1);
        public static readonly Margins Horizontal = new Margins(1, 1, 0, 0);

        public Margins(int left, int right, int top, int bottom)
            : this()
        {
            Left = left;
            Right = right;
            Top = top;
            Bottom = bottom;
        }

        public int Left { get; set; }
        public int Right { get; set; }
        public int Top { get; set; }
        public int Bottom { get; set; }
    }
}
