/*
 * Describes how a map object is drawn: marker size, contour width, line style, alpha, fill colour
 * and contour colour, all fixed at construction. GetDefaultStyle supplies the values used when an
 * object is built without an explicit style. HexStringRGBToColor turns text such as "#FF8000" into
 * an opaque colour, here R 255, G 128, B 0. It first strips non-hex characters with
 * ExtractHexDigits, then parses three two-digit channels.
 */
using System.Drawing;
using System.Text.RegularExpressions;
using System.Globalization;


namespace PriveRo.Syvotro.Common.XmlBasedParser
{
	public enum ObjectStyleType : int
	{
		/// <summary>
		/// Solid is 0 and each later member counts up by one, so Alternate is 8.
		/// </summary>
		Solid=0,
		Dash,
		Dot,
		DashDot,
		DashDotDot,
		Null,
		InsideFrame,
		UserStyle,
		Alternate,
	}
	
	public class XmlBaseObjectStyle
    {
		private int size;
		private int contourWidth;
		private ObjectStyleType style_type;
		private int alpha;
		private Color fillColor;
		private Color contourColor;

		public int Size
        {
			get { return size; }
        }
		public int ContourWidth
		{
			get { return contourWidth; }
		}
		public ObjectStyleType Style_type
		{
			get { return style_type; }
		}
		public int Alpha
		{
			get { return alpha; }
		}
		public Color FillColor
		{
			get { return fillColor; }
		}
		public Color ContourColor
		{
			get { return contourColor; }
		}

		public XmlBaseObjectStyle(int size, int contourWidth, ObjectStyleType style_type, int alpha, Color fillColor, Color contourColor)
        {
			this.size = size;
			this.contourWidth = contourWidth;
			this.style_type = style_type;
			this.alpha = alpha;
			this.fillColor = fillColor;
			this.contourColor = contourColor;
		}

		public static XmlBaseObjectStyle GetDefaultStyle()
        {
			int size = 3;
			int contourWidth = 1;
			ObjectStyleType style_type = ObjectStyleType.Solid;
			int alpha = 100;
			// Color.FromArgb takes alpha first. The fill is black at alpha 100 out of 255, and the
			// contour is blue at alpha 0.
			Color fillColor = Color.FromArgb(alpha, 0, 0, 0);
			Color contourColor = Color.FromArgb(0, 0, 0, 255);
			
			return new XmlBaseObjectStyle(size, contourWidth, style_type, alpha, fillColor, contourColor);
		}

		public static Color HexStringRGBToColor(string hexColor)
        {
			string hexColor1 = ExtractHexDigits(hexColor);

			// Anything but exactly six hex digits returns Color.Empty, for example a three-digit
			// shorthand or an eight-digit ARGB value.
			if (hexColor1.Length != 6)
				return Color.Empty;

			string r, g, b;
			r = hexColor1.Substring(0, 2);
			g = hexColor1.Substring(2, 2);
			b = hexColor1.Substring(4, 2);

			Color color = Color.Empty;
			try
			{
				int red, green, blue;
				red = int.Parse(r, NumberStyles.HexNumber);
				green = int.Parse(g, NumberStyles.HexNumber);
				blue = int.Parse(b, NumberStyles.HexNumber);

				// The three-argument FromArgb sets alpha to 255.
				color = Color.FromArgb(red, green, blue);

			}
			catch
			{
				return Color.Empty;
			}

			return color;
		}

		/// <summary>
		/// Tests each character on its own against the pattern and keeps the hex digits in their
		/// original order, so "#ff-80 00" becomes "ff8000".
		/// </summary>
		public static string ExtractHexDigits(string input)
        {
			// remove any characters that are not hex digits (like #)

			Regex isHexDigit = new Regex("[abcdefABCDEF\\d]+", RegexOptions.Compiled);
			string newnum = "";
			foreach (char c in input)
			{
				if (isHexDigit.IsMatch(c.ToString()))
					newnum += c.ToString();
			}
			return newnum;
		}

	}

	
}
