using System;
using System.Drawing;

using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Profiles.Objects;
using Autodesk.Catalyst.Components.Core.Math;

using Autodesk.Catalyst.Components.Shapes.PlugIn;
using Autodesk.Catalyst.Components.Shapes.Properties;

namespace Autodesk.Catalyst.Components.Shapes.Objects.BaseShapes
{
	/// <summary>
	/// Plain circle shape rather than an arrowhead. Instance creates one shared object on first
	/// read and returns that same object afterwards.
	/// </summary>
	public class Circle : Shape
	{
		public Circle()
		{
			Name = Resource.CircleName;
			SmallBitmap = Statics.CircleShape;
			LargeBitmap = Statics.CircleShape;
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
		public static Guid gUniqueIdentifier = new Guid("{76E03BA1-C76E-477C-A41A-208ED0F14016}");

		public override bool IsArrowHead
		{
			get { return false; }
		}

		public override bool IsLeader
		{
			get { return false; }
		}

		public override bool IsShape
		{
			get { return true; }
		}

		public override Guid UniqueIdentifier
		{
			get { return gUniqueIdentifier; }
		}

		static private Circle gInstance = null;

		/// <summary>
		/// Create a circle with the given bounding box .  The valid edges of the circle are controlled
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

			// The box is squared to its larger side first. The inner box is the square inside that
			// circle, side / √2, truncated: 100x60 becomes 100x100 with an inner box of 70x70.
			if (isCircumscribe)
			{
				// the Inscribed bounding box takes the size of the given bounding box
				// minus double of the error distance
				// the pen width is added to both height and width

				if (boundingBox.Width < boundingBox.Height)
				{
					boundingBox.Width = boundingBox.Height;
				}
				else
				{
					boundingBox.Height = boundingBox.Width;
				}
				;

				realBoundingBox = boundingBox;

				// the inscribed bounding box is matching the center of the object and it's height
				// and width are scale down so the line circumscribe the returned bounding box
				int scale = (int)((boundingBox.Width / System.Math.Sqrt(2)) < (boundingBox.Height / System.Math.Sqrt(2)) ? (boundingBox.Width / System.Math.Sqrt(2)) : (boundingBox.Height / System.Math.Sqrt(2)));

				realInNerBox = new Size(scale, scale);
				// Here the caller gets back the inner square, not the squared outer box.
				outBoundingBox = realInNerBox;
			}
			else
			{
				// The outer bounding box is derived from the height and width of the bounding box
				// some calculation is done to derived the diagonal of the circle and set it to the
				// height and width of the outer bounding box

				int scale = (boundingBox.Width > boundingBox.Height ? boundingBox.Width : boundingBox.Height);
				// The outer square side is the larger given side × √2, truncated, so the given box
				// fits inside the circle: 100x60 gives 141x141.
				realBoundingBox = new Size((int)(scale * Math.Sqrt(2)), (int)(scale * System.Math.Sqrt(2)));
				outBoundingBox = realBoundingBox;
			}

			// the following code will actually generate the vertices and connect them to  form the shape

			Profile shape = new Profile(storageProvider);
			Path path = new Path(storageProvider);

			// Centred on the origin. The radius is half the smaller outer side in integer halving:
			// 141 gives 70.
			Point2d center = new Point2d(0, 0);
			// create the vertices and the edges

			// Work out the radius of the circle
			double radius = ((realBoundingBox.Height < realBoundingBox.Width) ? (realBoundingBox.Height / 2) : (realBoundingBox.Width / 2));
			CircArc2d arc = new CircArc2d(center, radius);

			// add the edges to path
			path.AddEntity(arc);

			// add the path to profile
			shape.AddPath(path);

			shape.CircumscribedBoundingBox = realBoundingBox;

			shape.InscribedBoundingBox = realInNerBox;
			shape.KeepRatio = true;

			return shape;
		}
	}
}
