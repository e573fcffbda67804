/*
 * Groups the pixels of a bitmap into connected regions of neighbouring colour.
 * EvaluateNeighborhoods cuts each row into horizontal runs and links each run to the regions of
 * runs it touches in the row above, merging regions that a run connects. The runs and the
 * surviving regions are cached together and rebuilt lazily by the ScanLines and Neighborhoods
 * getters. A separation colour, when given, changes what counts as neighbouring.
 */
using System.Collections.Generic;
using System.Drawing;

namespace Autodesk.Catalyst.Components.Display.Imaging
{
    public class RasterImage : Image
    {
        private Bitmap mRaster;
        private ScanLines mScanLines;
        private Neighborhoods mNeighborhoods;
        /// <summary>
        /// Stored as an ARGB uint so it compares directly with raw pixel values from the locked
        /// bits; read only when mSeperated is true.
        /// </summary>
        private uint mSeperationColor;
        private bool mSeperated;


        /// <summary>
        /// Without a separation colour, runs and regions only join pixels of identical ARGB value.
        /// </summary>
        public RasterImage(Bitmap bitmap) : base(bitmap)
        {
            mRaster = bitmap;
        }

        public RasterImage(Bitmap bitmap, Color seperationColor) : base(bitmap)
        {
            mRaster = bitmap;
            mSeperationColor = (uint)seperationColor.ToArgb();
            mSeperated = true;
        }

        /// <summary>
        /// In separated mode two values are neighbours if they are equal or neither is the
        /// separation colour, so all other colours fall into one class: with separation colour S,
        /// (S,S) and (A,B) are neighbours but (S,A) is not. Otherwise only equal values are.
        /// </summary>
        private bool AreColorsNeighbors(uint first, uint second)
        {
            if (mSeperated)
            {
                if (first == second) return true;
                if ((first != mSeperationColor) && (second != mSeperationColor)) return true;
                else return false;
            }
            else
            {
                return first == second;
            }
        }

        /// <summary>
        /// Splits the bitmap into horizontal runs of neighbouring colour, then links runs that
        /// touch runs in the row above into regions. Pixels are read as 32-bit values, so the bits
        /// are locked as 32 bpp ARGB.
        /// </summary>
        private unsafe void EvaluateNeighborhoods()
        {
            // The bitmap is locked as 32 bpp ARGB, so each pixel reads as one uint laid out like
            // Color.ToArgb.
            System.Drawing.Rectangle rectangle = new System.Drawing.Rectangle(0, 0, mRaster.Width, mRaster.Height);
            System.Drawing.Imaging.BitmapData bmpData = mRaster.LockBits(rectangle, 
                                                        System.Drawing.Imaging.ImageLockMode.ReadWrite, 
                                                        System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            ScanLines scanLines = new ScanLines(rectangle.Height);
            Neighborhoods neighborhoods = new Neighborhoods();
            // Spans of the row above with their current regions, left to right; the next row walks
            // this list to find overlaps.
            LinkedList<ScanSpanNeighborhood> scanSpanLinePrior = null;
            LinkedList<ScanSpanNeighborhood> scanSpanLine = new LinkedList<ScanSpanNeighborhood>();
            int size = rectangle.Width * rectangle.Height;
            int count;
            ScanSpan scanSpan;
            // The pointer advances one uint per pixel and is never repositioned, so each row
            // continues where the previous row's reads stopped.
            uint* bmpDataPtr = (uint*)bmpData.Scan0.ToPointer();
            count = size;
            ScanLine scanLine = new ScanLine();
            scanLine.Spans = new ScanSpans();
            // A span keeps its first pixel's colour and later pixels are compared with that
            // colour, not with their left neighbour, so in separated mode one span can hold
            // several non-separation colours.
            scanSpan = new ScanSpan();
            scanSpan.Row = 0;
            scanSpan.Start = 0;
            scanSpan.Length = 1;
            scanSpan.Color = *bmpDataPtr++;
            for (int i = 1; i < bmpData.Width; i++)
            {
                uint color = *bmpDataPtr++;
                if (AreColorsNeighbors(color, scanSpan.Color))
                {
                    ++scanSpan.Length;
                }
                else
                {
                    // Row 0 has nothing above it, so every closed span starts a region of its own.
                    scanLine.Spans.Add(scanSpan);
                    Neighborhood neighborhood = new Neighborhood(scanSpan);
                    neighborhoods.Add(neighborhood);
                    scanSpanLine.AddLast(new ScanSpanNeighborhood(scanSpan, neighborhood));
                    scanSpan = new ScanSpan();
                    scanSpan.Row = 0;
                    scanSpan.Start = (ushort)i;
                    scanSpan.Length = 1;
                    scanSpan.Color = color;
                }
            }
            scanLine.Spans.Add(scanSpan);
            scanLines.Add(scanLine);
            Neighborhood neighborhood1 = new Neighborhood(scanSpan);
            neighborhoods.Add(neighborhood1);
            scanSpanLine.AddLast(new ScanSpanNeighborhood(scanSpan, neighborhood1));
            scanSpanLinePrior = scanSpanLine;
            // Later rows are cut the same way and each closed span is matched against the spans
            // above. Example, width 4, exact matching: row 0 A A B B gives A[0,2) and B[2,4); row
            // 1 A B B B closes A[0,1) at i = 1, which joins the region of A[0,2); the final B[1,4)
            // skips A[0,2) on colour and joins B[2,4).
            for (int j = 1; j < bmpData.Height; j++)
            {
                scanSpanLine = new LinkedList<ScanSpanNeighborhood>();
                LinkedListNode<ScanSpanNeighborhood> neighborhoodNode = scanSpanLinePrior.First;
                Neighborhood currentNeighborhood = neighborhoodNode.Value.Neighborhood;
                ScanLine rowScanLine = new ScanLine();
                rowScanLine.Spans = new ScanSpans();
                scanSpan = new ScanSpan();
                scanSpan.Row = (ushort)j;
                scanSpan.Start = 0;
                scanSpan.Length = 1;
                scanSpan.Color = *bmpDataPtr++;
                // Keys are regions already claimed or absorbed during this row, mapped to the
                // region they now belong to; a key is never absorbed twice in the same row.
                Dictionary<Neighborhood, Neighborhood> neighborhoodMap = new Dictionary<Neighborhood, Neighborhood>();
                for (int i = 1; i < bmpData.Width; i++)
                {
                    uint color = *bmpDataPtr++;
                    if (AreColorsNeighbors(color, scanSpan.Color))
                    {
                        ++scanSpan.Length;
                    }
                    else
                    {
                        rowScanLine.Spans.Add(scanSpan);
                        Neighborhood subNeighborhood = null;
                        int scanSpanEnd = 0;
                        // Walks the spans above from where the previous span of this row stopped,
                        // until one ends at or beyond this span's end.
                        do
                        {
                            scanSpanEnd = neighborhoodNode.Value.ScanSpan.Start + neighborhoodNode.Value.ScanSpan.Length;
                            // Span ends are exclusive, so a span above ending exactly where this
                            // one starts still counts, linking spans that touch only at a corner.
                            if ((scanSpanEnd >= scanSpan.Start) && (AreColorsNeighbors(currentNeighborhood.Color, scanSpan.Color)))
                            {
                                if (null == subNeighborhood)
                                {
                                    // The first matching region above is adopted and this span is
                                    // added to it.
                                    subNeighborhood = currentNeighborhood;
                                    subNeighborhood.Spans.Add(scanSpan);
                                    if (!neighborhoodMap.ContainsKey(subNeighborhood))
                                    {
                                        neighborhoodMap.Add(subNeighborhood, subNeighborhood);
                                    }
                                }
                                else if ((subNeighborhood != currentNeighborhood) && !neighborhoodMap.ContainsKey(currentNeighborhood))
                                {
                                    // A second matching region is joined to the adopted one: it is
                                    // copied in with CopyTo, removed from the region list, and the
                                    // map records where it went.
                                    neighborhoodMap.Add(currentNeighborhood, subNeighborhood);
                                    currentNeighborhood.CopyTo(subNeighborhood);
                                    neighborhoods.Remove(currentNeighborhood);
                                    LinkedListNode<ScanSpanNeighborhood> updateNeighborhoodNode = neighborhoodNode;
                                    // Later entries of the row above that still refer to the
                                    // absorbed region are pointed at the adopted one, so spans
                                    // further right in this row find the merged region.
                                    while (null != updateNeighborhoodNode)
                                    {
                                        if (updateNeighborhoodNode.Value.Neighborhood == currentNeighborhood)
                                        {
                                            updateNeighborhoodNode.Value.Neighborhood = subNeighborhood;
                                        }
                                        updateNeighborhoodNode = updateNeighborhoodNode.Next;
                                    }
                                    currentNeighborhood = subNeighborhood;
                                }
                            }
                            // Move on only when the span above ends no later than i, this span's
                            // end; one reaching past i stays for the next span. The spans above
                            // cover the whole width and i is below it, so a successor exists here.
                            if (scanSpanEnd < i + 1)
                            {
                                neighborhoodNode = neighborhoodNode.Next;
                                currentNeighborhood = neighborhoodNode.Value.Neighborhood;
                            }
                        } while ((null != neighborhoodNode) && ((scanSpan.Start + scanSpan.Length) > scanSpanEnd));
                        // No overlapping span above has a neighbouring colour, so this span starts
                        // a new region.
                        if (null == subNeighborhood)
                        {
                            subNeighborhood = new Neighborhood(scanSpan);
                            neighborhoods.Add(subNeighborhood);
                        }
                        scanSpanLine.AddLast(new ScanSpanNeighborhood(scanSpan, subNeighborhood));
                        scanSpan = new ScanSpan();
                        scanSpan.Row = (ushort)j;
                        scanSpan.Start = (ushort)i;
                        scanSpan.Length = 1;
                        scanSpan.Color = color;
                    }
                }
                // The row's last span reaches the right edge and is matched after the loop.
                rowScanLine.Spans.Add(scanSpan);
                scanLines.Add(rowScanLine);
                Neighborhood subNeighborhood1 = null;
                int scanSpanEnd1 = 0;
                // Unlike the loop above, this one advances after every check and continues while
                // the next span above starts before the right edge, so every remaining span of the
                // row above is tested.
                do
                {
                    scanSpanEnd1 = neighborhoodNode.Value.ScanSpan.Start + neighborhoodNode.Value.ScanSpan.Length;
                    if ((scanSpanEnd1 >= scanSpan.Start) && (AreColorsNeighbors(currentNeighborhood.Color, scanSpan.Color)))
                    {
                        if (null == subNeighborhood1)
                        {
                            subNeighborhood1 = currentNeighborhood;
                            subNeighborhood1.Spans.Add(scanSpan);
                            if (!neighborhoodMap.ContainsKey(subNeighborhood1))
                            {
                                neighborhoodMap.Add(subNeighborhood1, subNeighborhood1);
                            }
                        }
                        else if ((subNeighborhood1 != currentNeighborhood) && !neighborhoodMap.ContainsKey(currentNeighborhood))
                        {
                            neighborhoodMap.Add(currentNeighborhood, subNeighborhood1);
                            currentNeighborhood.CopyTo(subNeighborhood1);
                            neighborhoods.Remove(currentNeighborhood);
                            LinkedListNode<ScanSpanNeighborhood> updateNeighborhoodNode = neighborhoodNode;
                            while (null != updateNeighborhoodNode)
                            {
                                if (updateNeighborhoodNode.Value.Neighborhood == currentNeighborhood)
                                {
                                    updateNeighborhoodNode.Value.Neighborhood = subNeighborhood1;
                                }
                                updateNeighborhoodNode = updateNeighborhoodNode.Next;
                            }
                            currentNeighborhood = subNeighborhood1;
                        }
                    }
                    neighborhoodNode = neighborhoodNode.Next;
                    // Becomes null once the row above is exhausted, which also ends the loop.
                    currentNeighborhood = neighborhoodNode == null ? null : neighborhoodNode.Value.Neighborhood;
                } while ((null != neighborhoodNode) && ((scanSpan.Start + scanSpan.Length) > neighborhoodNode.Value.ScanSpan.Start));
                if (null == subNeighborhood1)
                {
                    subNeighborhood1 = new Neighborhood(scanSpan);
                    neighborhoods.Add(subNeighborhood1);
                }
                scanSpanLine.AddLast( new ScanSpanNeighborhood(scanSpan, subNeighborhood1));
                scanSpanLinePrior = scanSpanLine;
            }

            // Both caches are set together, only after every row is processed, before the bits are
            // unlocked.
            mScanLines = scanLines;
            mNeighborhoods = neighborhoods;
            mRaster.UnlockBits(bmpData);
        }

        /// <summary>
        /// Drops both caches; the next ScanLines or Neighborhoods read rebuilds them from the
        /// current bitmap.
        /// </summary>
        public void Reset()
        {
            mScanLines = null;
            mNeighborhoods = null;
        }

        public Bitmap Raster
        {
            get { return mRaster; }
        }

        public ScanLines ScanLines
        {
            get
            {
                // One evaluation fills both caches, so a later Neighborhoods read does not rescan.
                if (null == mScanLines)
                {
                    EvaluateNeighborhoods();
                }
                return mScanLines;
            }
        }

        public Neighborhoods Neighborhoods
        {
            get
            {
                if (null == mNeighborhoods)
                {
                    EvaluateNeighborhoods();
                }
                return mNeighborhoods;
            }
        }
    }
}
