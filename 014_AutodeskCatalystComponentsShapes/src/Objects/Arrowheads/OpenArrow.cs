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
	/// Open arrowhead: the same two flanks as the closed arrow, with no base edge.
	/// </summary>
	public class OpenArrow : Shape
	{
		public OpenArrow()
		{
			Name = Resource.OpenArrowName;
			SmallBitmap = Statics.OpenArrow;
			LargeBitmap = Statics.OpenArrow;
		}

		/// <summary>
		/// Get the static instance of this object.
		/// </summary>
		public static Shape Instance
		{
			get
			{
				if (gInstance == null)
				{
					gInstance = new OpenArrow();
				}
				return gInstance;
			}
		}
		public static Guid gUniqueIdentifier = new Guid("{A127E040-9AF3-4F88-8C37-7E9B2C9ADB15}");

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

		static private OpenArrow gInstance = null;

		/// <summary>
		/// Create an Open Arrow the height and width are in the bounding box.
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
			// isCircumscribe is never read, so every box here is the given size.
			outBoundingBox = boundingBox;

			// the following code will actually generate the vertices and connect them to  form the shape

			Profile shape = new Profile(storageProvider);
			Path path = new Path(storageProvider);

			// Tip at the origin, flank ends at x = Width and ±Height/2 (integer halving): 40x20
			// gives (40,-10) and (40,10).
			Point2d pt1 = new Point2d(0, 0);
			Point2d pt2 = new Point2d(realBoundingBox.Width, -realBoundingBox.Height / 2);
			Point2d pt3 = new Point2d(realBoundingBox.Width, +realBoundingBox.Height / 2);

			// create the vertices and the edges
			// the shape isn't closed
			// edge 1
			LineSeg2d line = new LineSeg2d(pt1, pt2);

			// edge 2
			LineSeg2d line2 = new LineSeg2d(pt1, pt3);

			// add the edges to path
			path.AddEntity(line);
			// Only the two flanks are added, so the path stays open between pt2 and pt3.
			path.AddEntity(line2);

			// add the path to profile
			shape.AddPath(path);

			shape.CircumscribedBoundingBox = realBoundingBox;

			shape.InscribedBoundingBox = realInNerBox;
			shape.FilledStyle = FilledStyle.RightHalf;

			return shape;
		}
	}
}
