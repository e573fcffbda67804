/*
 * Stores a raster region as rows of scan lines, each holding spans, and looks up the span that
 * covers a pixel. A row's position in the list is its Y coordinate, so rows must be added in order
 * from the top.
 */
using System.Collections.Generic;
using System.Diagnostics;
using Autodesk.Catalyst.Components.Interfaces.Framework;
using Autodesk.Catalyst.Components.Interfaces.Names;

using System.Drawing;
using System.Drawing.Imaging;
using Autodesk.Catalyst.Components.Display.Imaging;

namespace Autodesk.Catalyst.Components.Display.Imaging
{
    public class ScanLines : IEnumerable<ScanLine>
    {

        private List<ScanLine> mLines;
        /// <summary>
        /// Capacity only preallocates storage; Count starts at zero and grows with Add.
        /// </summary>
        public ScanLines(int capacity)
        {
            mLines = new List<ScanLine>(capacity);
        }

        public int Count
        {
            get { return mLines.Count; }
        }

        public void Add(ScanLine scanLine)
        {
            mLines.Add(scanLine);
        }

        public ScanSpan GetScanSpanFromPoint(Point pt)
        {
            // pt.Y indexes the list directly, so it must lie in 0..Count-1; otherwise the List
            // indexer throws ArgumentOutOfRangeException.
            ScanLine scanLine = mLines[pt.Y];

            ScanSpan scanSpanFound = null;
            foreach (ScanSpan scanSpan in scanLine.Spans)
            {
                // Spans are half-open: Start 10 and Length 5 cover X 10 through 14 but not 15. The
                // first matching span wins, and null is returned when none covers the point.
                if (pt.X >= scanSpan.Start && pt.X < (scanSpan.Start + scanSpan.Length))
                {
                    scanSpanFound = scanSpan;
                    break;
                }
            }
            return scanSpanFound;
        }

        #region Public IEnumerable<ScanLine> Members
        IEnumerator<ScanLine> IEnumerable<ScanLine>.GetEnumerator()
        {
            return mLines.GetEnumerator();
        }
        #endregion

        #region Public IEnumerable Members
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return mLines.GetEnumerator();
        }
        #endregion
    }

    ////////////////////////////////////////////////////////////////////

    [DebuggerDisplay("Spans = {Spans.Count}")]
    public class ScanLine
    {
        /// <summary>
        /// The constructor does not set this, so Spans stays null until a caller assigns it.
        /// GetScanSpanFromPoint enumerates it for any row it reaches.
        /// </summary>
        public ScanSpans Spans;

        public ScanLine()
        {
        }
    }
}
