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
	/// The constructor is private, so Instance is the only way to get this shape.
	/// </summary>
	public class FlaredHalfTwo : Shape
	{
		private FlaredHalfTwo()
		{
			Name = Resource.FlaredHalfTwoName;
			SmallBitmap = Statics.FlaredHalfTwo;
			LargeBitmap = Statics.FlaredHalfTwo;
		}

		public static Shape Instance
		{
			get
			{
				if (gInstance == null)
				{
					gInstance = new FlaredHalfTwo();
				}
				return gInstance;
			}
		}
		public static Guid gUniqueIdentifier = new Guid("{EFB5938A-DBE2-4ee3-AB9A-7990E320DC85}");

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

		static private FlaredHalfTwo gInstance = null;

		/// <summary>
		/// Create a flared half two the max width and height are in the bounding box.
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
			// isCircumscribe is never read, so the outer, inner and returned boxes equal the given
			// size.
			outBoundingBox = boundingBox;

			Profile shape = new Profile(storageProvider);
			Path path = new Path(storageProvider);

			Point2d pt1 = new Point2d(0, 0);
			// This is a one-sided triangle: tip at the origin, an axis point at 3/5 of the width,
			// and a corner above the axis only. For 50x20 that gives (30,0) and (50,10). The width
			// math is integer, so 3/5 of 51 is 30.
			Point2d pt2 = new Point2d(realBoundingBox.Width * 3 / 5, 0);
			Point2d pt3 = new Point2d(realBoundingBox.Width, +realBoundingBox.Height / 2);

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
			shape.FilledStyle = FilledStyle.Empty;
			return shape;
		}
	}
}
