/*
 * Immutable 3D point parsed from text. Numbers use the en-US format with a dot decimal separator,
 * a point's components are separated by commas, and points are separated by single spaces.
 */
using System;

namespace PriveRo.Syvotro.Common.XmlBasedParser
{
	public class XmlBasedCoordinate
	{
		private double x;
		private double y;
		private double z;

		public double X
		{
			get { return x; }
		}
		public double Y
		{
			get { return y; }
		}
		public double Z
		{
			get { return z; }
		}

		public XmlBasedCoordinate(double x, double y, double z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static XmlBasedCoordinate GetCoordinate(string coordinate)
		{
			coordinate = coordinate.Trim();
			System.Globalization.CultureInfo Provider = new System.Globalization.CultureInfo("en-US", false);
			System.Globalization.NumberFormatInfo formatInfo = Provider.NumberFormat;
			string[] parts = coordinate.Split(new char[] { ',' });
			double x = Convert.ToDouble(parts[0], formatInfo);
			double y = Convert.ToDouble(parts[1], formatInfo);
			double z = 0;
			// With exactly three parts the third becomes Z, otherwise Z stays 0, so "1.5,2" gives
			// (1.5, 2, 0). A single part makes parts[1] throw IndexOutOfRangeException.
			if (parts.Length == 3)
			{
				z = Convert.ToDouble(parts[2],formatInfo);
			}
			return new XmlBasedCoordinate(x, y, z);
		}

		public static XmlBasedCoordinateCollection GetCoordinatesCollection(string coordinates)
		{
			coordinates = coordinates.Trim();
			XmlBasedCoordinateCollection coordinateCollection = new XmlBasedCoordinateCollection();
			// Splits on each single space, so "0,0 10,5" gives two points. Two spaces in a row
			// leave an empty part, and converting it throws FormatException.
			string[] coorList = coordinates.Split(new char[] { ' ' });
            foreach (string coor in coorList)
            {
				XmlBasedCoordinate coordinate = GetCoordinate(coor);
				coordinateCollection.Add(coordinate);
            }
			return coordinateCollection;
		}
	}
	
}
