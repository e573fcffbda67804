/*
 * Represents several lines merged into one line whose payload index array holds all their indices,
 * with one participant record per source line giving the slice of that array it owns. Removing a
 * line does not rewrite the array at once: its slice is queued as an invalidated range, and the
 * payload cache is marked dirty. The next read of PayloadIndicesArray compacts the array to the
 * ranges that were not invalidated, recomputes each remaining participant's range and clears the
 * queue. Saving writes the base line and then the participant list, and loading reads them back in
 * that order.
 */
using System;
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Interfaces;
using Autodesk.Catalyst.Components.Interfaces.Traits;
using Autodesk.Catalyst.Components.Interfaces.Types;
using Autodesk.Catalyst.Components.Body.Interfaces;
using Autodesk.Catalyst.Components.Display.Scene;
using Autodesk.Catalyst.Components.Display.Attributes;
using Autodesk.Catalyst.Components.Body.Graphics;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Interfaces.Cloning;
using Autodesk.Catalyst.Components.Interfaces.Display;


namespace Autodesk.Catalyst.Components.Body.Objects
{
    internal class CoalescedLineList : Line, ICoalescedEntity
    {

        /// <summary>
        /// One entry per merged line; each holds inclusive first and last positions in the index
        /// array.
        /// </summary>
        private List<CoalescedLineListParticipant> mCoalescedParticipants;
        /// <summary>
        /// Ranges removed since the last compaction. Null means nothing is pending, and the
        /// PayloadIndicesArray getter checks for that before doing any work.
        /// </summary>
        private List<IndexRange> mInvalidatedIndices;

        /// <summary>
        /// Wraps a single line as the only participant, owning positions 0 through length minus 1;
        /// for example, a line with 6 indices owns 0..5.
        /// </summary>
        internal CoalescedLineList(
            Payload payload,
            Line line
            ) : base(payload, line.PayloadIndicesArray, null)
        {
            mCoalescedParticipants = new List<CoalescedLineListParticipant>(1);
            CoalescedLineListParticipant part = new CoalescedLineListParticipant(line, 0, line.PayloadIndicesArray.Length - 1);
            mCoalescedParticipants.Add(part);
        }

        /// <summary>
        /// The list is stored by reference, so the caller's participant ranges must already match
        /// coalescedIndices.
        /// </summary>
        internal CoalescedLineList(
            Payload payload,
            List<CoalescedLineListParticipant> coalescedParticipants,
            int[] coalescedIndices
            ) : base(payload, coalescedIndices, null)
        {
            mCoalescedParticipants = coalescedParticipants;
        }

        /// <summary>
        /// Used when loading from storage. The participant list stays null until Load fills it, so
        /// Format and the lookups depend on Load having run.
        /// </summary>
        internal CoalescedLineList(IRegisteredTypeActivationContext context)
            : base(context)
        {
        }

        internal List<CoalescedLineListParticipant> Participants
        {
            get
            {
                return mCoalescedParticipants;
            }
        }

        /// <summary>
        /// Compares each participant's entity with == and returns null when the line is not part of
        /// this list.
        /// </summary>
        internal CoalescedLineListParticipant GetParticipantInfoFromLine(Line line)
        {
            foreach (CoalescedLineListParticipant candidate in mCoalescedParticipants)
            {
                if (candidate.Entity == line)
                {
                    return candidate;//found intended coalesced line
                }
            }

            return null;
        }

        /// <summary>
        /// Ranges accumulate, so several removals before the next read are compacted together in
        /// one pass.
        /// </summary>
        internal void InvalidateIndices(IndexRange indexRange)
        {
            if (null == mInvalidatedIndices)
            {
                mInvalidatedIndices = new List<IndexRange>();
            }
            mInvalidatedIndices.Add(indexRange);

            // notify Graphics Factory the display node is dirty
            TypedPathedObject<IDisplayNode, IDisplayNode> displayNodeByPath = new TypedPathedObject<IDisplayNode, IDisplayNode>(this);
            // Marks only the payload cache of this node dirty through the shared
            // LineGraphicsFactory.
            DisplayNodeGraphicsFactoryDirtyCachesRequest dirtyCachesRequest = new DisplayNodeGraphicsFactoryDirtyCachesRequest(
                displayNodeByPath, DisplayNodeGraphicsFactoryDirtyCachesRequest.CacheTypes.Payload);
            LineGraphicsFactory.Instance.Dirty(dirtyCachesRequest);
        }

        public bool Contains(Line candidate)
        {
            CoalescedLineListParticipant participant = GetParticipantInfoFromLine(candidate);
            return (null != participant ? true : false);
        }

        public void Remove(Line candidate)
        {
            CoalescedLineListParticipant target = GetParticipantInfoFromLine(candidate);
            if (null != target)
            {
                // The removed line's slice is only queued. The array length and the other
                // participants' ranges stay as they are until the next compaction.
                IndexRange indexRange = new IndexRange();
                indexRange.FirstIndex = target.FirstCoalescedIndex;
                indexRange.LastIndex = target.LastCoalescedIndex;

                mCoalescedParticipants.Remove(target);

                InvalidateIndices(indexRange);
            }
        }

        public override int[] PayloadIndicesArray
        {
            get
            {
                if (null != mInvalidatedIndices)
                {
                    // Covers the whole current array, from 0 to length minus 1, and serves as the
                    // span the invalidated ranges are inverted against.
                    IndexRange originalHighToLow = new IndexRange(0, mPayloadIndices.Length - 1);
                    // Sorted in place before both the inversion and the per-participant
                    // subtraction below use the list.
                    IndexRange.SortLowToHigh(mInvalidatedIndices);

                    // The inverse gives the ranges to keep. If 0..9 with 3..5 invalidated inverts
                    // to 0..2 and 6..9, the new array holds 3 + 4 = 7 entries.
                    List<IndexRange> invertedRanges = IndexRange.GetInverseRanges(mInvalidatedIndices, originalHighToLow);
                    int newSize = 0;
                    foreach (IndexRange candidate in invertedRanges)
                    {
                        newSize += candidate.Length;
                    }

                    int[] coalescedIndices = new int[newSize];

                    int copyStartIndex = 0;
                    foreach (IndexRange invertedRange in invertedRanges)
                    {
                        // Each kept range is copied to the next free slot, so the kept indices
                        // keep their relative order.
                        Array.Copy(mPayloadIndices, invertedRange.FirstIndex, coalescedIndices, copyStartIndex, invertedRange.Length);
                        copyStartIndex += invertedRange.Length;
                    }

                    foreach (CoalescedLineListParticipant info in Participants)
                    {
                        IndexRange highToLow = new IndexRange(info.FirstCoalescedIndex, info.LastCoalescedIndex);
                        // Each surviving participant's range is recomputed against the same
                        // invalidated ranges. In the example above, the indices that sat at 6..9
                        // now sit at 3..6 in the compacted array.
                        IndexRange updatedHighToLow = IndexRange.Subtract(highToLow, mInvalidatedIndices);
                        info.UpdateRange(updatedHighToLow.FirstIndex, updatedHighToLow.LastIndex);
                    }

                    // The array is replaced and the queue cleared only after every participant is
                    // updated, so the next read returns the stored array without work.
                    mPayloadIndices = coalescedIndices;
                    mInvalidatedIndices = null;
                }
                return base.PayloadIndicesArray;
            }
            set
            {
                base.PayloadIndicesArray = value;
            }

        }

        public override LineFormat Format
        {
            get
            {
                // A single participant keeps its source line's format. Any other count, including
                // zero after removals, draws as Solid.
                if (mCoalescedParticipants.Count == 1)
                {
                    return mCoalescedParticipants[0].Entity.Format;
                }
                return LineFormat.Solid;
            }
        }

        /// <summary>
        /// Save Line.
        /// </summary>
        /// <param name="context"></param>
        public override void Save(IStorageContext context)
        {
            // The base line is written inside a "Line" base scope that Load must push with the
            // same name.
            context.CurrentStream.PushBase("Line");
            base.Save(context);
            context.CurrentStream.PopBase();

            context.CurrentStream.SaveListBase<CoalescedLineListParticipant>("CoalescedParticipants", mCoalescedParticipants);
        }

        /// <summary>
        /// Load Line.
        /// </summary>
        /// <param name="context"></param>
        public override void Load(IStorageContext context)
        {
            // Only Version1 is read; any other stored version leaves the base line and the
            // participant list unloaded.
            ulong version = context.CurrentObject.StorageObjectVersion;

            switch (version)
            {
                case (ulong)RegisteredTypeVersions.Version1:
                    context.CurrentStream.PushBase("Line");
                    base.Load(context);
                    context.CurrentStream.PopBase();

                    context.CurrentStream.LoadListBase<CoalescedLineListParticipant>("CoalescedParticipants", out mCoalescedParticipants);
                    break;
            }
        }

        public override void PostPasteFixup(PasteContainerContext context)
        {
            // Participants are fixed up before the base line.
            context.PostPasteFixup<CoalescedLineListParticipant>(mCoalescedParticipants);

            base.PostPasteFixup(context);
        }
    }
}
