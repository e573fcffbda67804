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
	/// Circle arrowhead, separate from the base circle shape. It shares the CircleName string but
	/// has its own icon and identifier, and only Instance can create it.
	/// </summary>
	public class Circle : Shape
	{
		private Circle()
		{
			Name = Resource.CircleName;
			SmallBitmap = Statics.CircleArrow;
			LargeBitmap = Statics.CircleArrow;
		}

		public static Shape Instance
		{
			get
			{
				if (gInstance == null)
				{
					gInstance = new Circle();
				}
				return gInstance;
			}
		}
		public static Guid gUniqueIdentifier = new Guid("{96F99527-7794-48de-80DC-E23F71FA08DF}");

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

		static private Circle gInstance = null;

		/// <summary>
		/// Create a Circle arrow with the given bounding box.  The valid edges of the circle are controlled
		/// by the flag.
		/// </summary>
		/// <param name="boundingBox"></param>
		/// <param name="outBoundingBox"></param>
		/// <param name="isCircumscribe"></param>
		/// <returns></returns>
		public override Profile CreateShape(Size boundingBox, out Size outBoundingBox, bool isCircumscribe, IStorageProvider storageProvider)
		{
			Size realBoundingBox = boundingBox;
			Size realInNerBox = boundingBox;

			// note: the filled circle has the same bounding box which is the diagonal of the enclosing square
			outBoundingBox = boundingBox;

			// Unlike the base circle, the box is not squared first. Circumscribed, each side is
			// divided by √2: 100x60 gives an inner box of 70x42. In both branches outBoundingBox
			// stays the given box.
			if (isCircumscribe)
			{
				realInNerBox = new Size((int)(boundingBox.Width / System.Math.Sqrt(2)), (int)(boundingBox.Height / System.Math.Sqrt(2)));
			}
			else
			{
				// Otherwise each side is multiplied by √2 and truncated: 100x60 gives 141x84.
				realBoundingBox = new Size((int)(boundingBox.Width * Math.Sqrt(2)), (int)(boundingBox.Height * System.Math.Sqrt(2)));
			}

			// the following code will actually generate the vertices and connect them to  form the shape

			Profile shape = new Profile(storageProvider);
			Path path = new Path(storageProvider);

			// create the vertices and the edges
			double radius = ((realBoundingBox.Height < realBoundingBox.Width) ? (realBoundingBox.Height / 2) : (realBoundingBox.Width / 2));
			// The radius is half the smaller outer side in integer halving: for 141x84 that is 42.
			Point2d center = new Point2d(0, 0);
			CircArc2d arc = new CircArc2d(center, radius);

			// add the edges to path
			path.AddEntity(arc);

			// add the path to profile
			shape.AddPath(path);

			shape.CircumscribedBoundingBox = realBoundingBox;

			shape.InscribedBoundingBox = realInNerBox;
			shape.FilledStyle = FilledStyle.RightHalf;

			return shape;
		}
	}
}
