namespace PriveRo.IsdCodecAPI.Common
{
    /// <summary>
    /// The bounding rectangle of a data set in its coordinate system.
    /// </summary>
    public class Extent
    {
        public double Left { get; private set; }

        public double Bottom { get; private set; }

        public double Right { get; private set; }

        public double Top { get; private set; }

        public Extent(double left, double bottom, double right, double top)
        {
            Left = left;
            Bottom = bottom;
            Right = right;
            Top = top;
        }
    }
}
