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
	/// Datum triangle with a right angle at the apex and 45° base corners. The base lies on the y
	/// axis and the apex on +x.
	/// </summary>
	public class FilledDatumFortyFive : Shape
	{
		public FilledDatumFortyFive()
		{
			Name = Resource.FilledDatumFortyFiveName;
			SmallBitmap = Statics.Datum45Filled;
			LargeBitmap = Statics.Datum45Filled;
		}

		public static Shape Instance
		{
			get
			{
				if (gInstance == null)
				{
					gInstance = new FilledDatumFortyFive();
				}
				return gInstance;
			}
		}
		public static Guid gUniqueIdentifier = new Guid("{479B4F92-4BF2-4a11-8EF6-5F9F81FFB7CC}");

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

		static private FilledDatumFortyFive gInstance = null;

		/// <summary>
		/// Create a filled 45 degree datum arrow the max width and height are in the bounding box.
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

			// Height limits when its integer half is below Width. Then the base spans ±Height/2
			// and the apex sits the same distance out. For 40x20: 10 < 40, so the base is ±10 and
			// the apex is at x 10.
			if ((realBoundingBox.Height / 2) < realBoundingBox.Width)
			{
				pt2 = new Point2d(0, realBoundingBox.Height / 2);
				pt3 = new Point2d(0, -realBoundingBox.Height / 2);
				pt1 = new Point2d((realBoundingBox.Height) / 2, 0);
			}
			else
			{
				// Width limits otherwise: the base spans ±Width and the apex is at x = Width. For
				// 10x40: 20 ≥ 10, so the base is ±10 and the apex is at 10.
				pt2 = new Point2d(0, realBoundingBox.Width);
				pt3 = new Point2d(0, -realBoundingBox.Width);
				pt1 = new Point2d(realBoundingBox.Width, 0);
			}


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
			shape.FilledStyle = FilledStyle.Empty;

			return shape;
		}
	}
}
