using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Interfaces.Display;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Interfaces.Types;
using Autodesk.Catalyst.Components.Body.Graphics;

namespace Autodesk.Catalyst.Components.Body.Objects
{
	// LineListKey could conceivably hash the Payload,
	// but all those hash codes tend to do the same thing
	// anyway, so my GetHashCode and Equals
	// implementations use object identity.  The Storage
	// Document is implictly already part of this key.
	internal class CoalescedLineListKey
	{
		private Payload mPayload;

		internal CoalescedLineListKey(Payload payload)
		{
			mPayload = payload;
		}

		internal Payload Payload
		{
			get { return this.mPayload; }
		}

		public override bool Equals(object obj)
		{
			CoalescedLineListKey key = obj as CoalescedLineListKey;

			if (key == null)
			{
				return false;
			}

			return key.Payload == this.Payload;
		}

		public override int GetHashCode()
		{
			// Payload must not be null.
			return this.Payload.GetHashCode();
		}
	}

	// This CoalescedLineListValue just
	// contains the Participants and NumberOfIndices.
	internal class CoalescedLineListValue
	{
		List<CoalescedLineListParticipant> mParticipants;
		int mNumberOfIndices;

		internal CoalescedLineListValue()
		{
		}

		internal List<CoalescedLineListParticipant> Participants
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

	// CoalescedLineLists groups the lines and edges of a body that share
	// a payload into CoalescedLineLists.
	//
	// CoalescedLineLists are never exposed to the end user.
	internal class CoalescedLineLists : CoalescedEntities<CoalescedLineList, Line, CoalescedLineListParticipant>
	{
		internal CoalescedLineLists(Body body) :
			base(body)
		{
		}

		internal CoalescedLineLists(IRegisteredTypeActivationContext context) :
			base(context)
		{
		}

		internal override List<CoalescedLineListParticipant> GetParticipants(CoalescedLineList coalescedEntity)
		{
			return coalescedEntity.Participants;
		}

		/// <summary>
		/// Lines carry no material, so this event does nothing here.
		/// </summary>
		protected override void OnEntityMaterialUpdated(Line entity)
		{
			// Don't do anything!  This will never happen for Lines.
		}

		protected override void OnEntityPayloadUpdated(Line entity)
		{
			if (!this.Coalesced)
			{
				return;
			}

			CoalescedLineList coalescedLine = entity as CoalescedLineList;

			if (coalescedLine == null)
			{
				// This isn't a coalesced line, so get the parent
				coalescedLine = GetCoalescedEntityForEntity(entity);

				// Was there a coalesced line covering this one?
				if (coalescedLine != null)
				{
					if (coalescedLine.Participants.Count == 1)
					{
						// This line is the only line in this coalesced line, so update the payload
						coalescedLine.UpdatePayload(entity.Payload, entity.PayloadIndicesArray);
						return;
					}
					else
					{
						// This line is not the only participant in  this coalesced
						// line, so remove it and add it back to get it in a new line list.
						coalescedLine.Remove(entity);
						// The line is shown on its own until the next coalesce places it in a
						// batch again.
						this.OnEntityAdded(entity);
						return;
					}
				}
				else
				{
					// A line with no covering batch is made visible on its own when its payload
					// changes.
					this.ShowUncoalescedEntity(entity);
				}
			}
		}

		protected override void OnEntityAdded(Line entity)
		{
			if (!this.Coalesced)
			{
				return;
			}

			this.ShowUncoalescedEntity(entity);
		}

		protected override void OnEntityRemoved(Line entity)
		{
			if (!this.Coalesced)
			{
				return;
			}

			CoalescedLineList coalescedLine = entity as CoalescedLineList;

			if (coalescedLine == null)
			{
				coalescedLine = this.GetCoalescedEntityForEntity(entity);

				// Was there a single entity coalesced line covering this one?
				if (coalescedLine != null)
				{
					if (coalescedLine.Participants.Count == 1)
					{
						// This line is the only line covered by coalescedLine,
						// so we can simply delete coalescedLine
						coalescedLine.UpdatePayload(null);
						this.Remove(coalescedLine);

						if (!this.Coalesced)
						{
							this.Body.UpdateBodyState();
						}
					}
					else
					{
						// This line is not the only participant in coalescedLine
						// so we just need to remove this one.
						coalescedLine.Remove(entity);
					}
				}

				this.HideUncoalescedEntity(entity);
			}
		}

		protected override void OnCoalesce()
		{
			int numberOfEdgesInBrep = 0;

			// Enumerate through all the edge Payloads,
			// and record their (payload and count) information in a dictionary.
			Dictionary<CoalescedLineListKey, CoalescedLineListValue> linesPer = new Dictionary<CoalescedLineListKey, CoalescedLineListValue>();
			foreach (Line line in this.Body.LineAndEdgeEnumerator)
			{
				CoalescedLineListKey key = new CoalescedLineListKey(line.Payload);
				CoalescedLineListValue value = null;

				// Compute the number of indices for the results of this line
				int indicesCount = 0;

				ILineMesh lineMesh = line as ILineMesh;

				// Line lists hold separate segments, so strips are widened into pairs. For
				// example, a 5-index strip gives (5-1)*2 = 8 indices. Any other format counts 0.
				// lineMesh must not be null.
				switch (lineMesh.Format)
				{
					case LineFormat.Segments:
						indicesCount = line.PayloadIndicesArray.Length;
						break;

					case LineFormat.Strip:
						// An empty strip would give -2 here, a negative count that breaks the
						// range arithmetic.
						indicesCount = ((line.PayloadIndicesArray.Length - 1) * 2); // start and end
						break;
				}

				if (linesPer.TryGetValue(key, out value))
				{
					int firstCoalescedIndex = value.NumberOfIndices;
					// The ranges are consecutive per payload, just as for meshes.
					int lastCoalescedIndex = firstCoalescedIndex + indicesCount - 1;
					CoalescedLineListParticipant participant = new CoalescedLineListParticipant(line, firstCoalescedIndex, lastCoalescedIndex);

					value.Participants.Add(participant);
				}
				else
				{
					// This is the first line we've encountered of it's kind, so
					// create a new value, and specify just the first participant.
					value = new CoalescedLineListValue();
					value.Participants = new List<CoalescedLineListParticipant>();
					int firstCoalescedIndex = 0;
					int lastCoalescedIndex = indicesCount - 1;
					CoalescedLineListParticipant participant = new CoalescedLineListParticipant(line, firstCoalescedIndex,
					                                                              					lastCoalescedIndex);
					value.Participants.Add(participant);

					linesPer.Add(key, value);
				}

				value.NumberOfIndices += indicesCount;
				numberOfEdgesInBrep++;

				this.HideUncoalescedEntity(line);
			}

			// Use the information in the dictionary to create CoalescedLineLists,
			// and fill in their indices.
			foreach (KeyValuePair<CoalescedLineListKey, CoalescedLineListValue> entry in linesPer)
			{
				int[] indices = new int[entry.Value.NumberOfIndices];

				foreach (CoalescedLineListParticipant participant in entry.Value.Participants)
				{
					ILineMesh lineMesh = participant.Entity as ILineMesh;

					switch (lineMesh.Format)
					{
						case LineFormat.Segments:
							participant.Entity.PayloadIndicesArray.CopyTo(indices, participant.FirstCoalescedIndex);
							break;

						case LineFormat.Strip:
							int[] sourceIndices = participant.Entity.PayloadIndicesArray;
							int srcIndex = 0;
							int tgtIndex = participant.FirstCoalescedIndex;
							// The loop runs to PrimitiveCount and not to the array length. It
							// fills the range sized earlier only when PrimitiveCount equals Length
							// - 1.
							int primitiveCount = ((IBaseMesh) lineMesh).PrimitiveCount;

							for (; srcIndex < primitiveCount; srcIndex++)
							{
								indices[tgtIndex++] = sourceIndices[srcIndex];
								// Each segment repeats the shared vertex, so strip a,b,c becomes
								// a,b,b,c.
								indices[tgtIndex++] = sourceIndices[srcIndex + 1];
							}
							break;
					}
				}

				CoalescedLineList lineList = new CoalescedLineList(entry.Key.Payload, entry.Value.Participants, indices);
				this.Add(lineList);
			}
		}

		public override void Save(IStorageContext context)
		{
			context.CurrentStream.PushBase("CoalescedEntities");
			base.Save(context);
			context.CurrentStream.PopBase();
		}

		public override void Load(IStorageContext context)
		{
			ulong version = context.CurrentObject.StorageObjectVersion;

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
				return CoalescedLineListsGraphicsFactory.Instance;
			}
		}
	}
}
