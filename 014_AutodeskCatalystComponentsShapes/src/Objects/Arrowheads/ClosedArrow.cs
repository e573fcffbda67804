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
	/// Closed triangular arrowhead with its tip at the origin, opening toward +x.
	/// </summary>
	public class ClosedArrow : Shape
	{
		public ClosedArrow()
		{
			Name = Resource.ClosedArrowName;
			SmallBitmap = Statics.ClosedArrow;
			LargeBitmap = Statics.ClosedArrow;
		}

		public static Shape Instance
		{
			get
			{
				if (gInstance == null)
				{
					gInstance = new ClosedArrow();
				}
				return gInstance;
			}
		}
		public static Guid gUniqueIdentifier = new Guid("{1F740547-6CED-4A42-ABC8-B1FC61ADCB32}");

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

		static private ClosedArrow gInstance = null;

		/// <summary>
		/// Create a Closed Arrow the max width and height are in the bounding box.
		/// The shape could be circumscribed or not controlled by the isCircumscribe which should
		/// be set to false.
		/// </summary>
		/// <param name="boundingBox"></param>
		/// <param name="outBoundingBox"></param>
		/// <param name="isCircumscribe"></param>
		/// <returns></returns>
		public override Profile CreateShape(Size boundingBox, out Size outBoundingBox, bool isCircumscribe, IStorageProvider storageProvider)
		{
			// isCircumscribe is never read. The outer, inner and returned boxes all equal the
			// given size.
			Size realBoundingBox = boundingBox;
			Size realInNerBox = boundingBox;

			outBoundingBox = boundingBox;

			// the following code will actually generate the vertices and connect them to  form the shape

			Profile shape = new Profile(storageProvider);
			Path path = new Path(storageProvider);

			// The base sits at x = Width and spans ±Height/2, with Height halved as an integer:
			// 40x20 gives a tip at (0,0) and a base from (40,-10) to (40,10).
			Point2d pt1 = new Point2d(0, 0);
			Point2d pt2 = new Point2d(realBoundingBox.Width, -realBoundingBox.Height / 2);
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
			// This base edge closes the triangle; the open arrow leaves it out.
			path.AddEntity(line3);

			// add the path to profile
			shape.AddPath(path);

			shape.CircumscribedBoundingBox = realBoundingBox;

			shape.InscribedBoundingBox = realInNerBox;
			shape.FilledStyle = FilledStyle.RightHalf;

			return shape;
		}
	}
}
