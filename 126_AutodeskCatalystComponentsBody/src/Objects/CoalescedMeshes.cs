using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Interfaces.Display;
using Autodesk.Catalyst.Components.Interfaces.Framework.Events;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Interfaces.Types;
using Autodesk.Catalyst.Components.Interfaces.Core;
using Autodesk.Catalyst.Components.Body.Adorners;
using Autodesk.Catalyst.Components.Body.Graphics;
using Autodesk.Catalyst.Components.Body.Events;

namespace Autodesk.Catalyst.Components.Body.Objects
{
	// CoalescedMeshKey overrides GetHashCode and Equals so that meshes sharing
	// the same payload and display properties map to the same key.
	internal class CoalescedMeshKey
	{
		private Payload mPayload;
		private Material mMaterial;
		private ProteinMaterial mProteinMaterial;
		private int mOpacity; // mOpacity must be an int for GetHashCode to be snappy, and accurate.

		private bool mTwoSide = false;
		private bool mVisible = true;

		private TextureMaps mTextureMaps;

		internal CoalescedMeshKey(Payload payload, Material material, ProteinMaterial proteinMaterial, float opacity, bool twoSide, bool visible, TextureMaps textureMaps)
		{
			mPayload = payload;
			mMaterial = material;
			mProteinMaterial = proteinMaterial;
			// Opacity is stored in hundredths, truncated toward zero, so opacities that differ by
			// less than 0.01 usually share a key; for example, 0.505 and 0.509 both become 50.
			mOpacity = (int) (opacity * 100);
			mTwoSide = twoSide;
			mVisible = visible;
			mTextureMaps = textureMaps;
		}

		internal Payload Payload
		{
			get { return this.mPayload; }
		}
		internal Material Material
		{
			get { return this.mMaterial; }
		}
		internal ProteinMaterial ProteinMaterial
		{
			get { return this.mProteinMaterial; }
		}
		internal float Opacity
		{
			// This reads the truncated value back, so 0.509 returns as 0.5 and not the value
			// passed in.
			get { return this.mOpacity / 100f; }
		}
		internal bool TwoSide
		{
			get { return this.mTwoSide; }
		}
		internal bool Visible
		{
			get { return this.mVisible; }
		}
		internal TextureMaps TextureMaps
		{
			get { return this.mTextureMaps; }
		}

		public override bool Equals(object obj)
		{
			CoalescedMeshKey key = obj as CoalescedMeshKey;

			if (key == null)
			{
				return false;
			}

			// Both texture map collections are copied into lists only to count them, so neither
			// key may hold a null TextureMaps.
			List<TextureMap> mapsOther = new List<TextureMap>(key.mTextureMaps);
			List<TextureMap> mapsThis = new List<TextureMap>(this.mTextureMaps);

			// For now, we don't want to coalesce bodies with textures as it would
			// result in overwriting the texture payloads of other bodies
			if (mapsOther.Count == 0 && mapsThis.Count == 0)
			{
				// Payload, Material and ProteinMaterial are compared by reference, so two distinct
				// but identical materials still give two separate batches.
				return key.Payload == this.Payload &&
					   key.Material == this.Material &&
					   key.ProteinMaterial == this.ProteinMaterial &&
					   key.mOpacity == this.mOpacity &&
					   key.TwoSide == this.TwoSide &&
					   key.Visible == this.Visible;
			}
			else
			{
				// A key that has any texture map is unequal even to itself, so every textured mesh
				// ends up in a batch of its own.
				return false;
			}
		}

		/// <summary>
		/// The hash leaves out TwoSide, Visible and TextureMaps; keys that differ only in these
		/// fields collide in the dictionary but stay unequal. Payload must not be null here.
		/// </summary>
		public override int GetHashCode()
		{
			// The Material and Protein Materials can be null,
			// so we need to make sure we can handle those cases.
			return HashUtil.MixCodes(
				HashUtil.MixCodes(mOpacity,
								  HashUtil.MixCodes(this.Payload.GetHashCode(),
													this.Material == null ? 0 : this.Material.GetHashCode())),
				this.ProteinMaterial == null ? 0 : this.ProteinMaterial.GetHashCode());
		}
	}

	// CoalescedMeshValue only contains the Participants and NumberOfIndices.
	internal class CoalescedMeshValue
	{
		List<CoalescedMeshParticipant> mParticipants;
		int mNumberOfIndices;

		internal CoalescedMeshValue()
		{
		}

		internal List<CoalescedMeshParticipant> Participants
		{
			get { return this.mParticipants; }
			set { this.mParticipants = value; }
		}

		internal int NumberOfIndices
		{
			get { return this.mNumberOfIndices; }
			set { this.mNumberOfIndices = value; }
		}
	}

	// CoalescedMeshes is a copy of CoalescedLineLists, with all the necessary
	// changes for meshes.
	internal class CoalescedMeshes : CoalescedEntities<CoalescedMesh, Mesh, CoalescedMeshParticipant>
	{
		internal CoalescedMeshes(Body body) :
			base(body)
		{
		}

		internal CoalescedMeshes(IRegisteredTypeActivationContext context) :
			base(context)
		{
		}

		internal override List<CoalescedMeshParticipant> GetParticipants(CoalescedMesh coalescedEntity)
		{
			// The participant list is owned by the coalesced entity, so callers see changes made
			// to it.
			return coalescedEntity.Participants;
		}

		public override void Clear()
		{
			// When the body is being cleared for any reason (we are being
			// deleted, or the graphics factory is being reset) we need to
			// release our chains to our parents out of courtesy.
			foreach (CoalescedMesh mesh in this)
			{
				// Clearing Material on each batch comes before base.Clear, while the batches can
				// still be enumerated.
				mesh.Material = null;
			}

			base.Clear();
		}

		protected override void OnEntityMaterialUpdated(Mesh entity)
		{
			// No batches exist while the body is not coalesced, so there is nothing to keep in
			// step.
			if (!this.Coalesced)
			{
				return;
			}

			CoalescedMesh coalescedMesh = entity as CoalescedMesh;

			if (coalescedMesh == null)
			{
				bool coalesce = true;

				coalescedMesh = this.GetCoalescedEntityForEntity(entity);

				// With a single participant, the batch's display properties can be replaced in
				// place. A mesh that shares a batch is instead regrouped by a full Coalesce,
				// because its new key may differ.
				if (coalescedMesh != null &&
					coalescedMesh.Participants.Count == 1)
				{
					// Before re-coalescing, as an optimization, check to see if the
					// mesh is the only one in it's coalesced mesh, and if so, update
					// the coalesced chains and be done.
					if (coalescedMesh.Material != entity.Material)
					{
						coalescedMesh.Material = entity.Material;
					}

					if (coalescedMesh.ProteinMaterial != entity.ProteinMaterial)
					{
						coalescedMesh.ProteinMaterial = entity.ProteinMaterial;
					}

					if (coalescedMesh.Opacity != entity.Opacity)
					{
						coalescedMesh.Opacity = entity.Opacity;
					}

					coalesce = false;
				}

				if (coalesce)
				{
					this.Coalesce();
				}
			}
		}

		protected override void OnEntityPayloadUpdated(Mesh entity)
		{
			if (!this.Coalesced)
			{
				return;
			}

			CoalescedMesh coveringMesh = entity as CoalescedMesh;

			if (coveringMesh == null)
			{
				// This isn't a coalescedMesh, so get the parent
				coveringMesh = GetCoalescedEntityForEntity(entity);

				// Was there a coalesced mesh covering this one?
				if (coveringMesh != null)
				{
					// A sole participant lets its batch take the new payload and index array
					// directly. A shared batch would end up with indices that are out of date.
					if (coveringMesh.Participants.Count == 1)
					{
						// This mesh is the only mesh in this coalesced mesh, so update the payload
						coveringMesh.UpdatePayload(entity.Payload, entity.PayloadIndicesArray);
						return;
					}
					else
					{
						// This mesh is not the only participant in  this coalesced
						// mesh, so remove it and add it back to get it in a new coalesced mesh.
						coveringMesh.Remove(entity);
						// Once removed from its shared batch, the mesh is shown on its own again
						// through OnEntityAdded and is not put into another batch until the next
						// coalesce.
						this.OnEntityAdded(entity);
					}
				}
			}
		}

		protected override void OnEntityAdded(Mesh entity)
		{
			if (!this.Coalesced)
			{
				return;
			}

			this.ShowUncoalescedEntity(entity);
		}

		protected override void OnEntityRemoved(Mesh entity)
		{
			if (!this.Coalesced)
			{
				return;
			}

			CoalescedMesh coveringMesh = entity as CoalescedMesh;

			if (coveringMesh == null)
			{
				coveringMesh = this.GetCoalescedEntityForEntity(entity);

				// Was there a single entity coalesced mesh covering this one?
				if (coveringMesh != null)
				{
					if (coveringMesh.Participants.Count == 1)
					{
						// This mesh is the only mesh covered by coveringMesh,
						// so we can simply delete coveringMesh
						coveringMesh.UpdatePayload(null);
						this.Remove(coveringMesh);

						// Removing the last batch can leave the collection uncoalesced, so the
						// body state is refreshed.
						if (!this.Coalesced)
						{
							Body.UpdateBodyState();
						}
					}
					else
					{
						// This mesh is not the only participant in coveringMesh
						// so we just need to remove this one.
						coveringMesh.Remove(entity);
					}
				}

				// The uncoalesced mesh is hidden whether or not a batch covered it.
				this.HideUncoalescedEntity(entity);
			}
		}

		protected override void OnCoalesce()
		{
			// Enumerate through all the interior and face Payloads,
			// and record their (payload,material,opacity,twoside,visible) information in a dictionary.
			int numberOfMeshesInBrep = 0;
			// Meshes whose keys are equal share one entry. Each participant gets a consecutive
			// index range in arrival order, so with meshes of 6, 9 and 3 indices the ranges are
			// [0..5], [6..14] and [15..17].
			Dictionary<CoalescedMeshKey, CoalescedMeshValue> meshesPer = new Dictionary<CoalescedMeshKey, CoalescedMeshValue>();
			foreach (Mesh mesh in Body.MeshAndFaceEnumerator)
			{
				CoalescedMeshKey key = new CoalescedMeshKey(mesh.Payload, mesh.Material, mesh.ProteinMaterial, mesh.Opacity, mesh.TwoSided, mesh.Visible, mesh.TextureMaps);
				CoalescedMeshValue value = null;

				if (meshesPer.TryGetValue(key, out value))
				{
					// Set up the participant, and start filling in the colescedMeshToIndices,
					// using information in the value.
					int firstCoalescedIndex = value.NumberOfIndices;
					// An empty index array gives last = first - 1, an empty range that still takes
					// up no slots.
					int lastCoalescedIndex = firstCoalescedIndex + mesh.PayloadIndicesArray.Length - 1;
					CoalescedMeshParticipant participant = new CoalescedMeshParticipant(mesh, firstCoalescedIndex, lastCoalescedIndex);
					value.Participants.Add(participant);
				}
				else
				{
					// This is the first mesh we've encountered of it's kind, so
					// create a new value, and specify just the first participant.
					value = new CoalescedMeshValue();
					value.Participants = new List<CoalescedMeshParticipant>();
					int firstCoalescedIndex = 0;
					int lastCoalescedIndex = mesh.PayloadIndicesArray.Length - 1;
					CoalescedMeshParticipant participant = new CoalescedMeshParticipant(mesh, firstCoalescedIndex, lastCoalescedIndex);
					value.Participants.Add(participant);

					meshesPer.Add(key, value);
				}

				// The running total always grows, whichever branch created the value, so it is the
				// next participant's first index.
				value.NumberOfIndices += mesh.PayloadIndicesArray.Length;
				numberOfMeshesInBrep++;

				// The mesh is hidden because its batch will draw it in its place.
				this.HideUncoalescedEntity(mesh);
			}

			// Use the information in the dictionary to create CoalescedMesh,
			// and fill in their indices.
			foreach (KeyValuePair<CoalescedMeshKey, CoalescedMeshValue> entry in meshesPer)
			{
				int[] indices = new int[entry.Value.NumberOfIndices];

				foreach (CoalescedMeshParticipant participant in entry.Value.Participants)
				{
					// Each participant's indices are copied into its reserved range, so the ranges
					// never overlap and the array ends up exactly full.
					participant.Entity.PayloadIndicesArray.CopyTo(indices, participant.FirstCoalescedIndex);
				}

				CoalescedMesh mesh =
					new CoalescedMesh(entry.Key.Payload, entry.Key.Material, entry.Key.ProteinMaterial,
									  entry.Key.Opacity, entry.Key.TwoSide, entry.Key.Visible, entry.Key.TextureMaps, entry.Value.Participants, indices);

				this.Add(mesh);
			}

			if (ApplicationInformation.IsPerfMonActive)
			{
				// This counts the draw entries saved: meshes enumerated minus batches made. For
				// example, 10 meshes in 3 batches adds 7.
				Autodesk.Catalyst.Components.Body.Metrics.NumberOfMeshesCoalesced.Instance.IncrementBy(
					numberOfMeshesInBrep - meshesPer.Count);
			}
		}

		public override void Save(IStorageContext context)
		{
			// The base data is wrapped in a named section; Load must push the same name.
			context.CurrentStream.PushBase("CoalescedEntities");
			base.Save(context);
			context.CurrentStream.PopBase();
		}

		public override void Load(IStorageContext context)
		{
			ulong version = context.CurrentObject.StorageObjectVersion;

			// Only storage version 0 is read. Any other version loads nothing from the base.
			if (0x0UL == version)
			{
				context.CurrentStream.PushBase("CoalescedEntities");
				base.Load(context);
				context.CurrentStream.PopBase();
			}
		}

		public override IDisplayNodeGraphicsFactory GraphicsFactory
		{
			get
			{
				return CoalescedMeshesGraphicsFactory.Instance;
			}
		}
	}
}
