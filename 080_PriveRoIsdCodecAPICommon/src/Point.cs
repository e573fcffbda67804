namespace PriveRo.IsdCodecAPI.Common
{
    /// <summary>
    /// A vector (LiDAR) point passed between a codec and the converter: location plus the
    /// per-point attributes.
    /// </summary>
    public class Point
    {
        public double X { get; set; }

        public double Y { get; set; }

        public double Z { get; set; }

        public float Intensity { get; set; }

        public byte Classification { get; set; }

        public double GPSTime { get; set; }

        public byte Red { get; set; }

        public byte Green { get; set; }

        public byte Blue { get; set; }

        public Point()
        { }

        public Point(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }
    }
}
