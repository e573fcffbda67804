using System;
using System.Drawing;

using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Profiles.Objects;
using Autodesk.Catalyst.Components.Core.Math;

using Autodesk.Catalyst.Components.Shapes.PlugIn;
using Autodesk.Catalyst.Components.Shapes.Properties;

namespace Autodesk.Catalyst.Components.Shapes.Objects.Arrowheads
{
	/// <summary>
	/// Equilateral (60°) datum triangle, base on the y axis, apex on +x, sized to the limiting side
	/// of the box.
	/// </summary>
	public class BlankDatumSixty : Shape
	{
		public BlankDatumSixty()
		{
			Name = Resource.BlankDatumSixty;
			SmallBitmap = Statics.Datum60Blank;
			LargeBitmap = Statics.Datum60Blank;
		}

		public static Shape Instance
		{
			get
			{
				if (gInstance == null)
				{
					gInstance = new BlankDatumSixty();
				}
				return gInstance;
			}
		}
		public static Guid gUniqueIdentifier = new Guid("{7D2CDF61-5C49-4a2b-8385-6D4B6E59617D}");

		public override bool IsArrowHead
		{
			get { return true; }
		}

		public override bool IsLeader
		{
			get { return false; }
		}

		public override bool IsShape
		{
			get { return false; }
		}

		public override Guid UniqueIdentifier
		{
			get { return gUniqueIdentifier; }
		}

		static private BlankDatumSixty gInstance = null;

		/// <summary>
		/// Create a 60 degree datum arrow the max width and height are in the bounding box.
		/// The shape could be circumscribed or not controlled by the isCircumscribe which should
		/// be set to false.
		/// </summary>
		/// <param name="boundingBox"></param>
		/// <param name="outBoundingBox"></param>
		/// <param name="isCircumscribe"></param>
		/// <returns></returns>
		public override Profile CreateShape(Size boundingBox, out Size outBoundingBox, bool isCircumscribe, IStorageProvider storageProvider)
		{
			Size realBoundingBox = boundingBox;
			Size realInNerBox = boundingBox;
			// isCircumscribe is never read, so all three boxes equal the given size.
			outBoundingBox = boundingBox;

			// the following code will actually generate the vertices and connect them to  form the shape

			Profile shape = new Profile(storageProvider);
			Path path = new Path(storageProvider);
			Point2d pt1, pt2, pt3;

			// Height limits when it is below 2·Width/√3. Then the base spans ±Height/2 and the
			// apex sits at Height·√3/2. For 40x20: 20 < 46.2, so the base is ±10 and the apex is
			// at x 17.32.
			if (realBoundingBox.Height < (2 * realBoundingBox.Width / Math.Sqrt(3)))
			{
				pt2 = new Point2d(0, realBoundingBox.Height / 2);
				pt3 = new Point2d(0, -realBoundingBox.Height / 2);
				pt1 = new Point2d((realBoundingBox.Height) * Math.Sqrt(3) / 2, 0);
			}
			else
			{
				// Width limits otherwise: the apex is at x = Width and the base spans ±Width/√3.
				// For 10x40: 40 ≥ 11.5, so the base is ±5.77 and the apex is at 10.
				pt2 = new Point2d(0, realBoundingBox.Width / Math.Sqrt(3));
				pt3 = new Point2d(0, -realBoundingBox.Width / Math.Sqrt(3));
				pt1 = new Point2d(realBoundingBox.Width, 0);
			}

			// create the vertices and the edges

			// edge 1
			LineSeg2d line = new LineSeg2d(pt1, pt2);

			// edge 2
			LineSeg2d line2 = new LineSeg2d(pt1, pt3);

			// edge 3
			LineSeg2d line3 = new LineSeg2d(pt3, pt2);

			// add the edges to path
			path.AddEntity(line);
			path.AddEntity(line2);
			path.AddEntity(line3);

			// add the path to profile
			shape.AddPath(path);

			shape.CircumscribedBoundingBox = realBoundingBox;

			shape.InscribedBoundingBox = realInNerBox;
			shape.FilledStyle = FilledStyle.NotFilled;

			return shape;
		}
	}
}
