/*
 * Holds an axis-aligned three-dimensional bounding box as a minimum and maximum for each axis.
 * Every constructor passes its values through SetExtentValues, which orders each pair so that the
 * minimum never exceeds the maximum, whatever order the caller used. The public setters write the
 * fields directly and skip that ordering. A collection with other than two points, or no arguments
 * at all, gives an all-zero box.
 */
namespace PriveRo.Syvotro.Common.XmlBasedParser
{
	/// <summary>
	/// Информация о границах документа
	/// </summary>
    public class DocumentExtent
    {
		private double minX;
		private double maxX;
		private double minY;
		private double maxY;
		private double minZ;
		private double maxZ;

		public double MinX
		{
			get { return minX; }
			set { minX = value; }
		}
		public double MaxX
		{
			get { return maxX; }
			set { maxX = value; }
		}
		public double MinY
		{
			get { return minY; }
			set { minY = value; }
		}
		public double MaxY
		{
			get { return maxY; }
			set { maxY = value; }
		}
		public double MinZ
		{
			get { return minZ; }
			set { minZ = value; }
		}
		public double MaxZ
		{
			get { return maxZ; }
			set { maxZ = value; }
		}

		public DocumentExtent(XmlBasedCoordinate coor1, XmlBasedCoordinate coor2)
		{
			SetExtentValues(coor1.X, coor2.X, coor1.Y, coor2.Y, coor1.Z, coor2.Z);
		}

		public DocumentExtent(XmlBasedCoordinateCollection coorCollection)
		{
			// Any count other than two, an empty collection included, falls back to a zero box
			// instead of using the points it has.
			if (coorCollection.Count == 2)
			{
				XmlBasedCoordinate coor1 = coorCollection[0];
				XmlBasedCoordinate coor2 = coorCollection[1];

				SetExtentValues(coor1.X, coor2.X, coor1.Y, coor2.Y, coor1.Z, coor2.Z);
			}
			else
			{
				SetExtentValues(0, 0, 0, 0, 0, 0);
			}
		}

		public DocumentExtent(double minX, double maxX, double minY, double maxY, double minZ, double maxZ)
		{
			SetExtentValues(minX, maxX, minY, maxY, minZ, maxZ);
		}
		public DocumentExtent(double minX, double maxX, double minY, double maxY)
		{
			// The four-argument form leaves Z flat at zero for two-dimensional data.
			SetExtentValues(minX, maxX, minY, maxY, 0, 0);
		}
		public DocumentExtent()
		{
			SetExtentValues(0, 0, 0, 0, 0, 0);
		}


		/// <summary>
		/// Swaps a pair when it is given reversed: minX 10 and maxX 2 store minX 2 and maxX 10.
		/// Equal values go through the else branch and store the same number twice.
		/// </summary>
		private void SetExtentValues(double minX, double maxX, double minY, double maxY, double minZ, double maxZ)
		{
			if (minX < maxX)
			{
				this.minX = minX;
				this.maxX = maxX;
			}
			else
			{
				this.minX = maxX;
				this.maxX = minX;
			}

			if (minY < maxY)
			{
				this.minY = minY;
				this.maxY = maxY;
			}
			else
			{
				this.minY = maxY;
				this.maxY = minY;
			}

			if (minZ < maxZ)
			{
				this.minZ = minZ;
				this.maxZ = maxZ;
			}
			else
			{
				this.minZ = maxZ;
				this.maxZ = minZ;
			}

		}
	}
}
