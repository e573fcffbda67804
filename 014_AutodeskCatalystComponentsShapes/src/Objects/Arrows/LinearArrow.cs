/*
 * Builds a closed arrow outline centred on the origin from a ShapeInfo, which carries a float
 * bounding box and a shaft point; the Size overload has no shaft point to work from and returns an
 * empty profile. The outline starts at a tip at minus half the box width, widens to head corners
 * at the shaft point's x and half the box height, then runs along a shaft whose half-thickness is
 * the shaft point's y out to plus half the box width and back.
 */
using System;
using System.Drawing;

using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Profiles.Objects;
using Autodesk.Catalyst.Components.Core.Math;

using Autodesk.Catalyst.Components.Shapes.PlugIn;
using Autodesk.Catalyst.Components.Shapes.Properties;

namespace Autodesk.Catalyst.Components.Shapes.Objects.Arrows
{
	/// <summary>
	/// Read-only input for the object overload of CreateShape: ShaftPoint's x marks where head
	/// meets shaft and its y is the shaft's half-thickness.
	/// </summary>
	public class ShapeInfo
	{
		public ShapeInfo(SizeF bbox, Point2d pt)
		{
			mBoundingBox = bbox;
			mPt = pt;
		}
		SizeF mBoundingBox = new SizeF(0, 0);
		public SizeF BoundingBox
		{
			get { return mBoundingBox; }
		}

		Point2d mPt = new Point2d(0, 0);
		public Point2d ShaftPoint
		{
			get { return mPt; }
		}
	}

	public class LinearArrow : Shape
	{
		public LinearArrow()
		{
			Name = Resource.LinearArrowName;
			SmallBitmap = Resource.LinearArrow;
			LargeBitmap = Resource.LinearArrow;
		}

		public static Shape Instance
		{
			get
			{
				if (gInstance == null)
				{
					gInstance = new LinearArrow();
				}
				return gInstance;
			}
		}
		public static Guid gUniqueIdentifier = new Guid("{E2A1A5E6-39D1-4D45-A7C3-9F61BD0518B3}");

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
			get { return false; }
		}

		public override Guid UniqueIdentifier
		{
			get { return gUniqueIdentifier; }
		}

		static private LinearArrow gInstance = null;

		/// <summary>
		/// Returns a profile with no paths and echoes the input size unchanged, so only the object
		/// overload yields geometry.
		/// </summary>
		public override Profile CreateShape(Size boundingBox, out Size outBoundingBox, bool isCircumscribe, IStorageProvider storageProvider)
		{
			outBoundingBox = boundingBox;

			// This function doesn't work since we are not sure where the end of the shaft is
			Profile shape = new Profile(storageProvider);
			return shape;
		}

		public override Profile CreateShape(object Obj, IStorageProvider storageProvider)
		{
			// An argument of another type throws on this cast; a null one passes it and is turned
			// into a null result below.
			ShapeInfo shapeInfo = (ShapeInfo)Obj;

			if (shapeInfo == null)
			{
				return null;
			}

			SizeF boundingBox = shapeInfo.BoundingBox;

			SizeF realBoundingBox = shapeInfo.BoundingBox;
			SizeF realInNerBox = shapeInfo.BoundingBox;


			Point2d pt3 = shapeInfo.ShaftPoint;

			Profile shape = new Profile(storageProvider);
			Path path = new Path(storageProvider);

			Point2d pt1 = new Point2d(0, 0);

			// create the vertices and the edges
			Point2d pt1_1 = new Point2d(pt1.x - boundingBox.Width / 2, pt1.y);
			// Example: box 100 by 40 and shaft point (-10, 5) give tip (-50, 0), head corners
			// (-10, ±20), shaft corners (-10, ±5) and (50, ±5); the edges below join these in
			// order and close back at the tip.
			Point2d pt3_1 = new Point2d(pt1.x + pt3.x, pt1.y + boundingBox.Height / 2);
			Point2d pt3_2 = new Point2d(pt1.x + pt3.x, pt1.y + pt3.y);
			Point2d pt4_1 = new Point2d(pt1.x + boundingBox.Width / 2, pt1.y + pt3.y);
			Point2d pt4_2 = new Point2d(pt1.x + boundingBox.Width / 2, pt1.y - pt3.y);
			Point2d pt5_1 = new Point2d(pt1.x + pt3.x, pt1.y - pt3.y);
			Point2d pt5_2 = new Point2d(pt1.x + pt3.x, pt1.y - boundingBox.Height / 2);

			// edge 1
			LineSeg2d line1 = new LineSeg2d(pt1_1, pt3_1);

			// edge 2
			LineSeg2d line2 = new LineSeg2d(pt3_1, pt3_2);

			// edge 3
			LineSeg2d line3 = new LineSeg2d(pt3_2, pt4_1);

			// edge 4
			LineSeg2d line4 = new LineSeg2d(pt4_1, pt4_2);
			// edge 5
			LineSeg2d line5 = new LineSeg2d(pt4_2, pt5_1);
			// edge 6
			LineSeg2d line6 = new LineSeg2d(pt5_1, pt5_2);
			// edge 7
			LineSeg2d line7 = new LineSeg2d(pt5_2, pt1_1);

			// add the edges to path
			path.AddEntity(line1);
			path.AddEntity(line2);
			path.AddEntity(line3);
			path.AddEntity(line4);
			path.AddEntity(line5);
			path.AddEntity(line6);
			path.AddEntity(line7);

			// add the path to profile
			shape.AddPath(path);

			// Both boxes are the input box, truncated to whole units, so 40.7 becomes 40.
			shape.CircumscribedBoundingBox = new Size((int)realBoundingBox.Width, (int)realBoundingBox.Height);

			shape.InscribedBoundingBox = new Size((int)realInNerBox.Width, (int)realInNerBox.Height);
			shape.FilledStyle = FilledStyle.Empty;
			return shape;
		}
	}
}
