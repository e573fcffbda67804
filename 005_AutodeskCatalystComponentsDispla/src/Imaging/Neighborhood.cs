/*
 * Represents a region of scan spans that shares the color of its first span. Bounds and area come
 * from its ScanSpans and are cached on first read, and it can search for the span point nearest a
 * pixel.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Autodesk.Catalyst.Components.Display.Imaging
{
	[System.Diagnostics.DebuggerDisplay("Spans = {Spans.Count}")]
	public class Neighborhood
	{
		public ScanSpans Spans;
		public uint Color;

		/// <summary>
		/// Empty and zero mean not yet computed; after the first read the cached value is kept,
		/// even if spans are added later.
		/// </summary>
		private Rectangle mBounds = Rectangle.Empty;
		private long mArea = 0;

		public Neighborhood(ScanSpan scanSpan)
		{
			Spans = new ScanSpans();
			Spans.Add(scanSpan);
			Color = scanSpan.Color;
		}

		public void CopyTo(Neighborhood destination)
		{
			this.Spans.CopyTo(destination.Spans);
		}

		public Rectangle Bounds
		{
			get
			{
				if (Rectangle.Empty == mBounds)
				{
					mBounds = Spans.Bounds;
				}

				return mBounds;
			}
		}

		public long Area
		{
			get
			{
				if (0 == mArea)
				{
					mArea = Spans.Area;
				}

				return mArea;
			}
		}

		/// <summary>
		/// Compares pixels by Euclidean distance but returns the midpoint of the nearest pixel's
		/// span, e.g. row 4, start 10, length 6 gives (13, 4); with no spans it returns
		/// Point.Empty.
		/// </summary>
		public Point FindClosestPointOnNeighborhood(Point point)
		{
			double closestDistance = double.MaxValue;
			Point closestPoint = Point.Empty;
			int spanRow, iPixelIndex, pixelCol;
			double distance;

			foreach (ScanSpan thisSpan in this.Spans)
			{
				spanRow = thisSpan.Row;
				for (iPixelIndex = 0; iPixelIndex < thisSpan.Length; iPixelIndex++)
				{
					pixelCol = thisSpan.Start + iPixelIndex;
					distance = Math.Sqrt(Math.Pow(point.X - pixelCol, 2) + Math.Pow(point.Y - spanRow, 2));
					if (distance < closestDistance)
					{
						closestDistance = distance;
						closestPoint = new Point(thisSpan.Start + thisSpan.Length / 2, spanRow);
						if (closestPoint == point)
						{
							break;
						}
					}
				}

				if (closestPoint == point)
				{
					break;
				}
			}

			return closestPoint;
		}
	}
}
