/*
 * Holds scan spans in insertion order in a linked list and exposes them by enumeration. Each read
 * of the bounding rectangle or total pixel count walks every span again.
 */
using System.Collections.Generic;
using System.Drawing;

namespace Autodesk.Catalyst.Components.Display.Imaging
{
	public class ScanSpans : IEnumerable<ScanSpan>
	{
		private LinkedList<ScanSpan> mSpans;

		public ScanSpans()
		{
			mSpans = new LinkedList<ScanSpan>();
		}

		public int Count
		{
			get
			{
				return mSpans.Count;
			}
		}

		public void Add(ScanSpan scanSpan)
		{
			mSpans.AddLast(scanSpan);
		}

		public void CopyTo(ScanSpans destination)
		{
			foreach (var span in this)
			{
				destination.Add(span);
			}
		}

		public Rectangle Bounds
		{
			get
			{
				int minStart = int.MaxValue;
				int minRow = int.MaxValue;
				int maxEnd = int.MinValue;
				int maxRow = int.MinValue;
				int tmpMaxEnd;

				foreach (var thisSpan in this)
				{
					if (thisSpan.Row > maxRow)
					{
						maxRow = thisSpan.Row;
					}

					if (thisSpan.Row < minRow)
					{
						minRow = thisSpan.Row;
					}

					if (thisSpan.Start < minStart)
					{
						minStart = thisSpan.Start;
					}

					tmpMaxEnd = thisSpan.Start + thisSpan.Length;
					if (tmpMaxEnd > maxEnd)
					{
						maxEnd = tmpMaxEnd;
					}
				}

				// Width is end minus start minus one and height is the row difference, so spans
				// (row 3, start 10, length 5) and (row 5, start 8, length 4) give (8, 3, 6, 2).
				return new Rectangle(minStart, minRow, maxEnd - minStart - 1, maxRow - minRow);
			}
		}

		public long Area
		{
			get
			{
				long area = 0;
				foreach (ScanSpan thisSpan in this)
				{
					// Sums the span lengths, so the two spans above give 9.
					area += thisSpan.Length;
				}

				return area;
			}
		}

		IEnumerator<ScanSpan> IEnumerable<ScanSpan>.GetEnumerator()
		{
			return mSpans.GetEnumerator();
		}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return mSpans.GetEnumerator();
		}
	}
}
