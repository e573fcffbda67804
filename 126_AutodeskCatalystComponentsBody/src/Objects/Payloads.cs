namespace Autodesk.Catalyst.Components.Body.Objects
{
    using System.Collections.Generic;
    using Autodesk.Catalyst.Components.Core.Math;
    using Autodesk.Catalyst.Components.Core.Utility;
    using Autodesk.Catalyst.Components.Interfaces.Display;
    using Autodesk.Catalyst.Components.Interfaces.Storage;
    using Autodesk.Catalyst.Components.Interfaces.Types;
    using Autodesk.Catalyst.Components.Interfaces.Cloning;
    using Autodesk.Catalyst.Components.Body.Metrics;

    // Internal class to assist in payload coalescing.
    internal class PayloadDescriptor
    {
        /// <summary>
        /// Record for one feature set, used by Coalesce. It holds the vertex count the merged
        /// payload needs, the merged payload itself, and the next free vertex slot during copying.
        /// </summary>
        public PayloadDescriptor(PayloadFeatures features)
        {
            mPayloadFeatures = features;
        }

        public PayloadFeatures PayloadFeatures
        {
            get { return mPayloadFeatures; }
        }

        public Payload Payload
        {
            get { return mPayload; }
            set { mPayload = value;} 
        }

        public int PayloadSize
        {
            get { return mPayloadSize;  }
            set { mPayloadSize = value;  }
        }

        public int PayloadOffset
        {
            get { return mPayloadOffset; }
            set { mPayloadOffset = value; }
        }

        private PayloadFeatures mPayloadFeatures;
        private Payload mPayload;
        private int mPayloadSize;
        /// <summary>
        /// Next destination vertex in Payload. It advances as each source range is copied, across
        /// all old payloads that share these features.
        /// </summary>
        private int mPayloadOffset;
    }

    /// <summary>
    ///     This class implements a storage object container that contains a Face's
    ///     payload and monitors them.
    /// </summary>
    /// <seealso cref="Autodesk.Catalyst.Components.Body.Objects.Entities" />
    public class Payloads : 
        StorageObjectIdentified,
        IStorageObjectCloneable,
        IEnumerable<Payload>
    {
        private StorageObjectHandle<Body> mBody;
        /// <summary>
        /// Handles kept in insertion order; Add appends at the end.
        /// </summary>
        private LinkedList<StorageObjectHandle<Payload>> mPayloads;

        /// <summary>
        /// 	Initializes a new instance of the <see cref="T:Autodesk.Catalyst.Components.Body.Objects.Payloads" /> class.
        /// </summary>
        /// <remarks>
        /// 	This method was required for embedded storage objects, but is not
        /// 	used by faces.
        /// </remarks>
        /// <param name="body">The body.</param>
        public Payloads(Body body)
            : base(body._StorageProvider)
        {
            mBody = body;
            mPayloads = new LinkedList<StorageObjectHandle<Payload>>();
        }

        /// <summary>
        /// 	Initializes a new instance of the <see cref="T:Autodesk.Catalyst.Components.Body.Objects.Payloads" /> class.
        /// </summary>
        /// <remarks>
        /// 	General constructor used by the
        /// 	Autodesk.Catalyst.Components.Core.Types.TypeTable and cloning support.
        /// </remarks>
        /// <param name="context">
        /// 	The context passed from the
        /// 	Autodesk.Catalyst.Components.Core.Types.TypeTable type
        /// 	construction.
        /// </param>
        public Payloads(IRegisteredTypeActivationContext context)
            : base(context)
        {
        }

        /// <summary>
        /// Coalesces the payloads into a single payload for graphics display optimizing.
        /// </summary>
        /// <remarks>
        /// <para>
        /// Purpose for this call is to coalesce multiple payloads (with indices) to use the
        /// least amount of graphics memory in the draw process.
        /// It is called whenever the graphics cache for a body are deemed to
        /// be out of date.
        /// It is also called as part of the save process, before the old payload
        /// data is removed to new larger payloads, and before the memory
        /// for the payloads is copied out of the Frankstein (sparse) section and
        /// into a contiguous larger memory allocation.
        /// </para>
        /// </remarks>
        internal void Coalesce()
        {
            // Whatever coalesce means, it means at least consider coalesce when we have more than one payload
            if (this.Count < 2)
            {
                // With fewer than two payloads there is nothing to merge.
                return;
            }

            // At a minimum we will reduce the count or payloads
            int oldCount = this.Count;

            // One slot per PayloadFeatures value, indexed by that value, so every value must be
            // below 16. Payloads with the same features share a descriptor and are merged into one
            // payload.
            PayloadDescriptor[] payloadDescriptors = new PayloadDescriptor[16];
            int payloadCount = 0;

            // First pass (in which the payload Array sizes are determined by the
            // counting of the vertices that (will result) from their combination.
            foreach (Payload payload in this)
            {
                PayloadFeatures payloadFeatures = payload.Features;
                PayloadDescriptor payloadDescriptor = payloadDescriptors[(int)payloadFeatures];

                if (payloadDescriptor == null)
                {
                    payloadDescriptor = new PayloadDescriptor(payloadFeatures);
                    payloadDescriptors[(int)payloadFeatures] = payloadDescriptor;
                    ++payloadCount;
                }

                // The merged size counts only surviving vertices. Two payloads with the same
                // features, of 8 and 6 vertices, where the first has 2 invalidated indices, need
                // 12 vertices.
                payloadDescriptor.PayloadSize += payload.Count;
                List<IndexRange> invalidatedIndices = payload.InvalidatedIndices;
                if (invalidatedIndices != null)
                {
                    foreach (IndexRange indexRange in invalidatedIndices)
                    {
                        payloadDescriptor.PayloadSize -= indexRange.Length;
                    }
                }
            }

            // Nothing to do
            if (oldCount == payloadCount)
            {
                // Every payload already has a feature set of its own, so merging would not lower
                // the count.
                return;
            }

            // Second pass - copy all the data from the first pass payloads to the new payloads.
            for (int i = 0; i < 16; ++i)
            {
                PayloadDescriptor payloadDescriptor = payloadDescriptors[i];
                if (payloadDescriptor != null)
                {
                    Payload payload = new Payload(Body);

                    // Arrays are sized per vertex: 3 floats for coordinates and normals, 2 for
                    // texture coordinates, and one color. 12 vertices give 36, 36, 24 and 12
                    // entries.
                    if ((payloadDescriptor.PayloadFeatures & PayloadFeatures.Coordinates) > 0)
                    {
                        payload.CoordinatesArray = new float[payloadDescriptor.PayloadSize * 3];
                    }

                    if ((payloadDescriptor.PayloadFeatures & PayloadFeatures.Normals) > 0)
                    {
                        payload.NormalsArray = new float[payloadDescriptor.PayloadSize * 3];
                    }

                    if ((payloadDescriptor.PayloadFeatures & PayloadFeatures.TextureCoordinates) > 0)
                    {
                        payload.TextureCoordinatesArray = new float[payloadDescriptor.PayloadSize * 2];
                    }

                    if ((payloadDescriptor.PayloadFeatures & PayloadFeatures.Colors) > 0)
                    {
                        payload.FaceVertexColorsArray = new System.Drawing.Color[payloadDescriptor.PayloadSize];
                    }

                    payloadDescriptor.Payload = payload;
                }
            }

            // Snapshot of the old payloads, taken before any participant is moved onto a merged
            // payload.
            List<Payload> oldPayloads = new List<Payload>(this.Count);
            foreach (Payload payload in this)
            {
                oldPayloads.Add(payload);
            }

            foreach (Payload oldPayload in oldPayloads)
            {
                PayloadDescriptor dstPayloadDescriptor = payloadDescriptors[(int)oldPayload.Features];

                // Start by copying all indexes (valid and invalid)
                IndexRange oldRange = new IndexRange(0, oldPayload.Count - 1);

                // Set up invalid indexes for special treatment
                List<IndexRange> invalidIndexes = null;
                if (oldPayload.InvalidatedIndices != null)
                {
                    // Create invalid indexes copy so we don't destroy the original one
                    invalidIndexes = new List<IndexRange>(oldPayload.InvalidatedIndices);
                }

                // Sorting ascending keeps the surviving vertices in their original relative order
                // in the merged payload.
                IndexRange.SortLowToHigh(invalidIndexes);

                var validRanges = IndexRange.GetInverseRanges(invalidIndexes, oldRange);

                // Start of this old payload's surviving vertices inside the merged payload. The
                // participant ranges are shifted by this value below.
                int destPayloadOffset = dstPayloadDescriptor.PayloadOffset;
                foreach (IndexRange range in validRanges)
                {
                    oldPayload.CopyVerticesTo(
                        range.FirstIndex,
                        dstPayloadDescriptor.PayloadOffset,
                        range.Length,
                        (dstPayloadDescriptor.Payload.HasCoordinates) ? dstPayloadDescriptor.Payload.CoordinatesArray : null,
                        (dstPayloadDescriptor.Payload.HasColors) ? dstPayloadDescriptor.Payload.FaceVertexColorsArray : null,
                        (dstPayloadDescriptor.Payload.HasNormals) ? dstPayloadDescriptor.Payload.NormalsArray : null,
                        (dstPayloadDescriptor.Payload.HasTextureCoordinates) ? dstPayloadDescriptor.Payload.TextureCoordinatesArray : null);

                    // Advancing the shared offset makes the next old payload with the same
                    // features append after this one.
                    dstPayloadDescriptor.PayloadOffset += range.Length;
                }

                // Clone the participant list since we will be modifying it
                List<PayloadParticipant> participants = new List<PayloadParticipant>(oldPayload.Participants.Count);
                foreach (PayloadParticipant participant in oldPayload.Participants)
                {
                    participants.Add(participant);
                }

                // Each entity receives the merged payload together with both its old range and its
                // new range.
                foreach (PayloadParticipant participant in participants)
                {
                    IndexRange payloadParticipantIndexRange = new IndexRange(
                        participant.FirstPayloadIndex,
                        participant.LastPayloadIndex);

                    var updatedParticipantRange = IndexRange.Subtract(payloadParticipantIndexRange, invalidIndexes);
                    // The range that Subtract returns is moved to this payload's block: a result
                    // of 2..5 with a block starting at 8 becomes 10..13.
                    updatedParticipantRange.Shift(destPayloadOffset);

                    // Update participants
                    participant.Entity.UpdatePayload(
                        dstPayloadDescriptor.Payload,
                        payloadParticipantIndexRange,
                        updatedParticipantRange);
                }
            }

            // Clear the existing payloads
            this.Clear();
            
            // Add the new payloads
            for (int i = 0; i < 16; ++i)
            {
                // The old handles were dropped with Clear, which skips the InvalidateCache call
                // that Remove makes. The merged payloads are then added in ascending feature
                // order.
                PayloadDescriptor payloadDescriptor = payloadDescriptors[i];
                if (payloadDescriptor != null)
                {
                    this.Add(payloadDescriptor.Payload);
                }
            }

            // Collect performance metrics
            // We have to check every time because the
            // metrics can be turned on at any time

            if (ApplicationInformation.IsPerfMonActive)
            {
                // Only record the difference between the base body and the coalesced one
                NumberOfPayloadsCoalesced.Instance.IncrementBy(oldCount - Count);
            }
        }
        
        /// <summary>
		///     Gets the associated Body.
		/// </summary>
		/// <value>The associated Body.</value>
		public Body Body
        {
            get { return (Body)mBody; }
        }

        /// <summary>
		///     Returns the number of elements in a container.
		/// </summary>
		/// <value>
		///     Number of elements in the container.
		/// </value>
		public int Count
        {
            get { return mPayloads.Count; }
        }

        /// <summary>
        ///     Adds the specified entity to a container.
        /// </summary>
        /// <param name="payload">
        ///     The <paramref name="payload" /> to be added.
        /// </param>
        /// <remarks>
        ///     Performs no canonicalization or referential
        ///     consistency that requires allocation or deallocation of storage
        ///     object. All items in the containers must (currently) be gclobally
        ///     allocated and deleted externally.
        /// </remarks>
        public void Add(Payload payload)
        {
            // The payload is assigned to this container's body before it is added.
            payload.Body = Body;
            mPayloads.AddLast(payload);
        }
        
        /// <summary>
        ///     Removes the specified entity from the container.
        /// </summary>
        /// <param name="payload">
        ///     The <paramref name="payload" /> to be removed.
        /// </param>
        /// <remarks>
        ///     Performs no canonicalization or referential
        ///     consistency that requires allocation or deallocation of storage
        ///     object. All items in the containers must (currently) be gclobally
        ///     allocated and deleted externally.
        /// </remarks>
        public void Remove(Payload payload)
        {
            // The cache is invalidated before the handle is removed. A null payload skips the
            // invalidation.
            IRenderCacheContainer container = payload;
            if (container != null)
            {
                container.InvalidateCache();
            }

            mPayloads.Remove(payload);
        }
        
        /// <summary>
		///     Removes all elements from the container.
		/// </summary>
		public void Clear()
        {
            mPayloads.Clear();
        }
        
        /// <summary>
		///     Determines whether contains has the specified payload.
		/// </summary>
		/// <param name="payload">The payload to locate.</param>
		/// <returns><c>true</c> if found; otherwise, <c>false</c>.</returns>
		public bool Contains(Payload payload)
        {
            // Linear scan that compares by reference.
            foreach (Payload item in this)
            {
                if (item == payload)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
		///     Creates the payload for curve Curve3d.
		/// </summary>
		/// <param name="curve3d">The curve Curve3d.</param>
		/// <param name="payload">The payload.</param>
		/// <param name="arrPayloadIndices">The ArrayPayloadIndices.</param>
		/// <returns><c>true</c> if created successfully; otherwise, <c>false</c>.</returns>
		public bool CreatePayloadForCurve3d(
            Curve3d curve3d,
            out Payload payload,
            out int[] arrPayloadIndices)
        {
            // A line segment needs only its two end points; every other curve is sampled.
            if (curve3d is LineSeg3d)
            {
                return CreatePayloadForLineSeg3d((LineSeg3d)curve3d, out payload, out arrPayloadIndices);
            }

            return CreateStrokedPayloadForCurve3d(curve3d, out payload, out arrPayloadIndices);
        }

        private bool CreateStrokedPayloadForCurve3d(
            Curve3d curve3d,
            out Payload payload,
            out int[] arrPayloadIndices)
        {
            // Takes nSegments + 1 evenly spaced samples across the curve's interval, packed as x,
            // y, z. For interval 0..1 with 4 segments the samples fall at 0, 0.25, 0.5, 0.75 and
            // 1, giving 15 floats and indices 0..4.
            int nSegments = Stroker.GetCurve3DTolUnit(curve3d);
            double delta = (curve3d.interval.upper - curve3d.interval.lower)/nSegments;
            float[] rgArrIndices = new float[3 * (nSegments + 1)];
            // Indices are the identity sequence, so the vertices are referenced in sample order.
            arrPayloadIndices = new int[nSegments + 1];
            for (int i = 0; i <= nSegments; ++i)
            {
                Point3d res = curve3d.evalPoint(curve3d.interval.lower + i * delta);
                rgArrIndices[i * 3] = (float)res.x;
                rgArrIndices[i * 3 + 1] = (float)res.y;
                rgArrIndices[i * 3 + 2] = (float)res.z;
                arrPayloadIndices[i] = i;
            }

            payload = new Payload(this.Body, rgArrIndices);

            return true;
        }

        /// <summary>
        /// Two vertices, start then end, with indices 0 and 1. This method always returns true.
        /// </summary>
        private bool CreatePayloadForLineSeg3d(LineSeg3d lineSegment, out Payload payload, out int[] arrPayloadIndices)
        {
            float[] rgArrIndices = new float[6];
            rgArrIndices[0] = (float)lineSegment.start.x;
            rgArrIndices[1] = (float)lineSegment.start.y;
            rgArrIndices[2] = (float)lineSegment.start.z;
            rgArrIndices[3] = (float)lineSegment.end.x;
            rgArrIndices[4] = (float)lineSegment.end.y;
            rgArrIndices[5] = (float)lineSegment.end.z;
            arrPayloadIndices = new int[2];
            arrPayloadIndices[0] = 0;
            arrPayloadIndices[1] = 1;
            payload = new Payload(this.Body, rgArrIndices);

            return true;
        }

        /// <summary>
        /// 	Serializes/streams this instance out for file storage.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <remarks>
        /// 	<para>
        /// 		The responsibility of saving data in a Catalyst storage system is
        /// 		with the container class. The container is responsibile for
        /// 		saving data directly linked to its containing type external to
        /// 		poinst within the member items containd in the container itself.
        /// 	</para>
        /// 	<para>
        /// 		The save function is called from the container class that
        /// 		descends from TopLevelStorageObject, an abstract class that is
        /// 		saved and assigned a unique ID within a storaege system for
        /// 		access.
        /// 	</para>
        /// 	<para>
        /// 		This save function in this container class will save the internal
        /// 		data of the container and will also walk all items within the
        /// 		container and save the data of all containd entities.  Entities
        /// 		themselves in turn call their container items to save all child
        /// 		data items within the container.
        ///     </para>
        /// 	<para>
        /// 		In this manner the TopLevelStorageObject and all child items,
        /// 		(including nested containers) are all save through the point of
        /// 		the "save" call.
        ///     </para>
        /// </remarks>
        public override void Save(IStorageContext context)
        {
            // Written in this order: the base data in a "StorageObjectIdentified" scope, the Body
            // handle, then the payload handles. Load reads them back in the same order and under
            // the same names.
            context.CurrentStream.PushBase("StorageObjectIdentified");
            base.Save(context);
            context.CurrentStream.PopBase();
            context.CurrentStream.SaveHandle("Body", mBody);
            context.CurrentStream.SaveLinkedListHandles("Payloads", mPayloads);
        }

        /// <summary>
        /// 	Serializes/streams in this instance from file storage.
        /// </summary>
        /// <remarks>
        /// 	Like the save, the context passed in is in to support Entity
        /// 	streaming based on the version of the file format being re_read
        /// 	(loaded).  This Load function is called by the BodyContainer (the
        /// 	TopLevelStorageObject) when the Body is loaded from a file.
        /// </remarks>
        /// <param name="context">The stream/load context.</param>
        public override void Load(IStorageContext context)
        {
            ulong version = context.CurrentObject.StorageObjectVersion;

            // Only storage version 0 is read. For other versions the body handle and the payload
            // list stay unset.
            if (0UL == version)
            {
                context.CurrentStream.PushBase("StorageObjectIdentified");
                base.Load(context);
                context.CurrentStream.PopBase();
                context.CurrentStream.LoadHandle("Body", out mBody);
                context.CurrentStream.LoadLinkedListHandles("Payloads", out mPayloads);
            }
        }

        #region IEnumerable<Payload> Members

        /// <summary>
        /// Yields the payloads behind the stored handles, in insertion order.
        /// </summary>
        IEnumerator<Payload> IEnumerable<Payload>.GetEnumerator()
        {
            StorageObjectHandleEnumerator<Payload> enumerator = new StorageObjectHandleEnumerator<Payload>(mPayloads.GetEnumerator());
            return enumerator;
        }

        #endregion

        #region IEnumerable Members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            StorageObjectHandleEnumerator<Payload> enumerator = new StorageObjectHandleEnumerator<Payload>(mPayloads.GetEnumerator());
            return enumerator; 
        }

        #endregion

        #region StorageObject members

        public override void PrepareForCloning(ClonePreparationContext context)
        {
            context.PrepareForCloning(mPayloads);
        }

        public override void PostPasteFixup(PasteContainerContext context)
        {
            // The payload handles are fixed up before the base object.
            context.PostPasteFixup(mPayloads);
            base.PostPasteFixup(context);
        }

        #endregion
    }
}
