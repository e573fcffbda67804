// Stand-in for the file server client's batch plot library: the sheet size as shown to the user.
using System.Globalization;

namespace Connectivity.Common.BatchPlot
{
    public class SheetSize
    {
        private readonly double m_width;
        private readonly double m_height;
        private readonly NumberFormatInfo m_format;

        public SheetSize(double width, double height, bool isInch, NumberFormatInfo format)
        {
            m_width = width;
            m_height = height;
            IsInch = isInch;
            m_format = format;
        }

        public bool IsInch { get; set; }

        public override string ToString()
        {
            return m_width.ToString("0.##", m_format) + " x " + m_height.ToString("0.##", m_format) + (IsInch ? " in" : " mm");
        }
    }
}
