// Stand-in for the modelling framework: an inclusive range of indices, first to last (0..-1 is empty).
using System.Collections.Generic;

namespace Autodesk.Catalyst.Components.Core.Utility
{
    public struct IndexRange
    {
        public int FirstIndex;
        public int LastIndex;

        public IndexRange(int firstIndex, int lastIndex)
        {
            FirstIndex = firstIndex;
            LastIndex = lastIndex;
        }

        /// <summary>The number of indices in the range.</summary>
        public int Length
        {
            get { return LastIndex - FirstIndex + 1; }
        }

        /// <summary>Moves the range by the offset.</summary>
        public void Shift(int offset)
        {
            FirstIndex += offset;
            LastIndex += offset;
        }

        /// <summary>Sorts the ranges by their first index (nothing for null).</summary>
        public static void SortLowToHigh(List<IndexRange> ranges)
        {
            if (ranges != null)
                ranges.Sort((a, b) => a.FirstIndex.CompareTo(b.FirstIndex));
        }

        /// <summary>
        /// The parts of the full range that none of the (sorted) ranges covers, in order; e.g. 0..9
        /// less 3..5 gives 0..2 and 6..9. No ranges (null) leave the full range.
        /// </summary>
        public static List<IndexRange> GetInverseRanges(List<IndexRange> sortedRanges, IndexRange fullRange)
        {
            List<IndexRange> result = new List<IndexRange>();
            int next = fullRange.FirstIndex;
            if (sortedRanges != null)
            {
                foreach (IndexRange range in sortedRanges)
                {
                    if (range.FirstIndex > next)
                        result.Add(new IndexRange(next, System.Math.Min(range.FirstIndex - 1, fullRange.LastIndex)));
                    next = System.Math.Max(next, range.LastIndex + 1);
                    if (next > fullRange.LastIndex)
                        break;
                }
            }
            if (next <= fullRange.LastIndex)
                result.Add(new IndexRange(next, fullRange.LastIndex));
            return result;
        }

        /// <summary>
        /// The range as it stands once the indices of the removed ranges are taken out and the
        /// rest close up; e.g. 6..9 less 3..5 gives 3..6. A range removed whole becomes empty.
        /// </summary>
        public static IndexRange Subtract(IndexRange range, List<IndexRange> removedRanges)
        {
            int first = range.FirstIndex;
            int last = range.LastIndex;
            if (removedRanges != null)
            {
                foreach (IndexRange removed in removedRanges)
                {
                    first -= CountUpTo(removed, range.FirstIndex - 1);
                    last -= CountUpTo(removed, range.LastIndex);
                }
            }
            return new IndexRange(first, last);
        }

        /// <summary>How many indices of the range are at most the index.</summary>
        private static int CountUpTo(IndexRange range, int index)
        {
            int end = System.Math.Min(range.LastIndex, index);
            return end < range.FirstIndex ? 0 : end - range.FirstIndex + 1;
        }
    }
}
