/*
 * Records which slice of a coalesced line list's index array belongs to one line, and stores it by
 * handing off to the base participant inside a base scope named "CoalescedEntityParticipant". Load
 * reads that scope back only for stored version zero.
 */
using System.Diagnostics.CodeAnalysis;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Interfaces.Display;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Interfaces.Types;

namespace Autodesk.Catalyst.Components.Body.Objects
{
	// CoalescedLineListParticipant records the range of indices
	// within a CoalescedLineList that belongs to a given Line.
	internal class CoalescedLineListParticipant : CoalescedEntityParticipant<Line>
	{
		/// <summary>
		/// The range is inclusive: a strip of 4 indices becomes 6 segment indices, so starting at
		/// 10 it covers 10 to 15.
		/// </summary>
		internal CoalescedLineListParticipant(Line line, int firstCoalescedIndex, int lastCoalescedIndex) :
			base(line, firstCoalescedIndex, lastCoalescedIndex)
		{
		}

		internal CoalescedLineListParticipant(IRegisteredTypeActivationContext context) :
			base(context)
		{
		}

		public override void Save(IStorageContext context)
		{
			context.CurrentStream.PushBase("CoalescedEntityParticipant");
			base.Save(context);
			context.CurrentStream.PopBase();
		}

		public override void Load(IStorageContext context)
		{
			ulong version = context.CurrentObject.StorageObjectVersion;

			if (0x0UL == version)
			{
				// The scope name must match the one Save pushes, so the base reads the section
				// Save wrote.
				context.CurrentStream.PushBase("CoalescedEntityParticipant");
				base.Load(context);
				context.CurrentStream.PopBase();
			}
		}
	}
}
