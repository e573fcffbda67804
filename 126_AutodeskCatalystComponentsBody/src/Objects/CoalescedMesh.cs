namespace Autodesk.Catalyst.Components.Body.Objects
{
    using System;
    using System.Collections.Generic;
    using Autodesk.Catalyst.Components.Core.Math;
    using Autodesk.Catalyst.Components.Core.Utility;
    using Autodesk.Catalyst.Components.Interfaces.Core;
    using Autodesk.Catalyst.Components.Interfaces.Display;
    using Autodesk.Catalyst.Components.Interfaces.Storage;
    using Autodesk.Catalyst.Components.Interfaces.Types;
    using Autodesk.Catalyst.Components.Interfaces.Cloning;
    using Autodesk.Catalyst.Components.Body.Graphics;
    using Autodesk.Catalyst.Components.Body.Interfaces;
    using Autodesk.Catalyst.Components.Body.Traits.MeshTraits;

    /// <summary>
    /// 	CoalescedMesh represents a mesh compromised of multiple
    ///     meshes that are coalesced into a single mesh.  The mesh
    ///     graphics factory augments updates that may result from a
    ///     change notification that the graphics cache needs to be
    ///     updated.
    /// </summary>
    /// <seealso cref="Autodesk.Catalyst.Components.Body.Objects.Mesh" />
    /// <seealso cref="Autodesk.Catalyst.Components.Body.Interfaces.ICoalescedEntity" />
    internal class CoalescedMesh : Mesh, ICoalescedEntity
    {
        /// <summary>
        /// One entry per coalesced mesh, each holding an inclusive range into this mesh's payload
        /// indices. The ranges are recomputed whenever invalidated ranges are compacted out.
        /// </summary>
        private List<CoalescedMeshParticipant> mCoalescedParticipants;
        /// <summary>
        /// Ranges waiting to be dropped from the payload indices, or null when none are waiting.
        /// They are applied on the next read of PayloadIndicesArray.
        /// </summary>
        private List<IndexRange> mInvalidatedIndices;

        /// <summary>
        /// 	Initializes a new instance of the <see cref="T:Autodesk.Catalyst.Components.Body.Objects.CoalescedMesh" /> class.
        /// </summary>
        /// <description>
        /// 	<para>
        /// 		This internal constructor (rooted from the default
        /// 		constructor) is used within the Body framework as a result of a
        /// 		possible operation - Coalesce.
        ///     </para>
        /// 	<para>
        /// 		When a body is coalesce (since there are currently multiple
        /// 		meshes in the body that can be combined), the body coalesce
        /// 		logic can combine multiple meshes into a single, consolidated
        /// 		mesh.
        ///     </para>
        /// </description>
        /// <param name="payload">The payload for the consolidated mesh.</param>
        /// <param name="mesh">
        /// 	The mesh that will be used as the representative mesh in the
        /// 	coalesced mesh.  All other meshes in the body are coalesced onto
        /// 	this entities (outside geometry) and tracked in a collection of
        /// 	participants for access at a later time.
        /// </param>
        /// <param name="opacity">The opacity set on the coalesced mesh.</param>
        /// <param name="twoSide">Whether the coalesced mesh is two-sided.</param>
        /// <param name="visible">Whether the coalesced mesh is visible.</param>
        /// <param name="textureMaps">
        /// 	The set of texture maps applied to all geometry in the coalesced
        /// 	mesh.
        /// </param>
        internal CoalescedMesh(Payload payload, Mesh mesh, float opacity, bool twoSide, bool visible, TextureMaps textureMaps)
            : base(payload, mesh.PayloadIndicesArray, null)
        {
            // A null material on the representative mesh leaves the material set up by the base
            // constructor as it is.
            if (mesh.Material != null)
            {
                Material = mesh.Material;
            }

            if (mesh.ProteinMaterial != null)
            {
                mProteinMaterial = new ProteinMaterialTrait(this, mesh.ProteinMaterial);
            }
            
            TextureMaps = mesh.TextureMaps;

            mOpacity = new OpacityTrait(this, opacity);
            mTwoSided = twoSide;
            mVisible = visible;
            // This replaces the representative mesh's texture maps assigned above, so the
            // textureMaps argument is what the coalesced mesh keeps.
            TextureMaps = textureMaps;

            mCoalescedParticipants = new List<CoalescedMeshParticipant>(1);
            // The representative mesh starts as the only participant and owns every index, as an
            // inclusive range: 6 indices give 0..5.
            CoalescedMeshParticipant participant = new CoalescedMeshParticipant(
                mesh,
                0,
                mesh.PayloadIndicesArray.Length-1);
            mCoalescedParticipants.Add(participant);
        }

        /// <summary>
        /// Used when the participants and combined indices are already built. The participant list
        /// is kept by reference, not copied, so later changes to it show up here.
        /// </summary>
        internal CoalescedMesh( 
            Payload payload,
            Material material, 
            ProteinMaterial proteinMaterial,
            float opacity, 
            bool twoSide, 
            bool visible,
            TextureMaps textureMaps, 
            List<CoalescedMeshParticipant> coalescedParticipants,
            int[] coalescedIndices)
            : base(payload, coalescedIndices, null)
        {
            if (material != null)
            {
                Material = material;
            }

            if (proteinMaterial != null)
            {
                mProteinMaterial = new ProteinMaterialTrait(this, proteinMaterial);
            }

            TextureMaps = textureMaps;
            mCoalescedParticipants = coalescedParticipants;

            mOpacity = new OpacityTrait(this, opacity);
            mTwoSided = twoSide;
            mVisible = visible;
        }

        /// <summary>
        /// 	Initializes a new instance of the <see cref="T:Autodesk.Catalyst.Components.Body.Objects.CoalescedMesh" /> class.
        /// </summary>
        /// <description>
        /// 	Used by the cloning support within the framework.
        /// </description>
        /// <param name="context">The registered type activation context.</param>
        internal CoalescedMesh(IRegisteredTypeActivationContext context) : base(context)
        {
        }

        /// <summary>
        /// Returns the live list, so changes made through it alter this mesh's participant
        /// bookkeeping directly.
        /// </summary>
        internal List<CoalescedMeshParticipant> Participants
        {
            get
            {
                return mCoalescedParticipants;
            }
        }

        /// <summary>
        /// Returns the first participant whose entity is the given mesh, or null when that mesh was
        /// not coalesced here.
        /// </summary>
        internal CoalescedMeshParticipant GetParticipantInfoFromMesh(Mesh mesh)
        {
            CoalescedMeshParticipant coalescedMeshParticipant = null;

            foreach (CoalescedMeshParticipant participant in mCoalescedParticipants)
            {
                if (participant.Entity == mesh)
                {
                    coalescedMeshParticipant = participant;
                    break;
                }
            }

            return coalescedMeshParticipant;
        }

        /// <summary>
        /// Only records the range and dirties the graphics cache. The indices stay in place until
        /// PayloadIndicesArray is next read, and ranges from several calls build up until then.
        /// </summary>
        internal void InvalidateIndices(IndexRange indexRange)
        {
            if (mInvalidatedIndices == null)
            {
                mInvalidatedIndices = new List<IndexRange>();
            }

            mInvalidatedIndices.Add(indexRange);

            // The path is this mesh itself, so the dirty request targets this mesh's graphics
            // cache.
            var dnPath = new TypedPathedObject<IDisplayNode, IDisplayNode>(this);

            var request = new DisplayNodeGraphicsFactoryDirtyCachesRequest(
                dnPath,
                DisplayNodeGraphicsFactoryDirtyCachesRequest.CacheTypes.GraphicsCache);
            MeshGraphicsFactory.Instance.Dirty(request);
        }

        #region Mesh Management
        
        public bool Contains(Mesh candidate)
        {
            CoalescedMeshParticipant participant = GetParticipantInfoFromMesh(candidate);
            return (null != participant);
        }

        /// <summary>
        /// A mesh that is not a participant is ignored.
        /// </summary>
        public void Remove(Mesh candidate)
        {
            CoalescedMeshParticipant participant = GetParticipantInfoFromMesh(candidate);

            if (participant != null)
            {
                // The range is captured before the participant is dropped, because it is all that
                // is needed later to compact the indices.
                IndexRange indices = default(IndexRange);
                indices.FirstIndex = participant.FirstCoalescedIndex;
                indices.LastIndex = participant.LastCoalescedIndex;
                mCoalescedParticipants.Remove(participant);

                InvalidateIndices(indices);
            }
        }

        #endregion

        #region Mesh Overrides

        /// <summary>
        /// Reading this property has side effects. Pending ranges are cut out of the indices and
        /// the participant ranges are recomputed, once for each batch of invalidations.
        /// </summary>
        public override int[] PayloadIndicesArray
        {
            get
            {
                if (mInvalidatedIndices != null)
                {
                    IndexRange fullRange = new IndexRange(0, mPayloadIndices.Length - 1);
                    IndexRange.SortLowToHigh(mInvalidatedIndices);

                    // The inverse ranges are the indices to keep. With 10 indices and 3..5
                    // invalidated, 0..2 and 6..9 are kept, which gives 7 indices.
                    var inverseRanges = IndexRange.GetInverseRanges(mInvalidatedIndices, fullRange);

                    int newIndicesCount = 0;
                    foreach (IndexRange range in inverseRanges)
                    {
                        newIndicesCount += range.Length;
                    }

                    int[] newPayloadIndices = new int[newIndicesCount];

                    int idx = 0;
                    foreach (IndexRange range in inverseRanges)
                    {
                        Array.Copy(
                            mPayloadIndices,
                            range.FirstIndex,
                            newPayloadIndices,
                            idx,
                            range.Length);

                        idx += range.Length;
                    }

                    // Update all the participant ranges
                    foreach (CoalescedMeshParticipant participant in Participants)
                    {
                        // Each remaining participant's range is recomputed from its old range and
                        // the invalidated ranges before those are cleared below. Participants
                        // removed earlier are already out of the list.
                        IndexRange participantRange = new IndexRange(
                            participant.FirstCoalescedIndex,
                            participant.LastCoalescedIndex);

                        var updatedParticipantRange = IndexRange.Subtract(participantRange, mInvalidatedIndices);

                        participant.UpdateRange(updatedParticipantRange.FirstIndex, updatedParticipantRange.LastIndex);
                    }

                    mPayloadIndices = newPayloadIndices;
                    // Clearing the pending list makes the compaction run only once per batch.
                    mInvalidatedIndices = null;
                }

                return base.PayloadIndicesArray;
            }
            set { base.PayloadIndicesArray = value; } 
        }

        /// <summary>
        /// The base mesh data is written inside a "Mesh" scope and the participants after it. Load
        /// reads them back in the same order and under the same names.
        /// </summary>
        public override void Save(IStorageContext context)
        {
            context.CurrentStream.PushBase("Mesh");
            base.Save(context);
            context.CurrentStream.PopBase();
            context.CurrentStream.SaveListBase("CoalescedParticipants", mCoalescedParticipants);
        }

        public override void Load(IStorageContext context)
        {
            ulong version = context.CurrentObject.StorageObjectVersion;

            // Only storage version 0 is read. Any other version leaves both the base data and the
            // participants unloaded.
            if (0UL == version)
            {
                context.CurrentStream.PushBase("Mesh");
                base.Load(context);
                context.CurrentStream.PopBase();
                context.CurrentStream.LoadListBase("CoalescedParticipants", out mCoalescedParticipants);
            }
        }

        public override void PostPasteFixup(PasteContainerContext context)
        {
            // Participants are fixed up before the base mesh.
            context.PostPasteFixup(mCoalescedParticipants);
            base.PostPasteFixup(context);
        }
        #endregion

    }
}
