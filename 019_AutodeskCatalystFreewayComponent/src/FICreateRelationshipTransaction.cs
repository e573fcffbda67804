/*
 * Records the addition of a relationship for undo and redo. Undo removes it from its component's
 * Relationships collection and Redo adds it back, and each is followed by a post step that calls
 * UpdateDimension. The transaction keeps the relationship object itself, so redo re-adds the same
 * instance.
 */
using System;
using System.Collections.Generic;

using Autodesk.Catalyst.Freeway.Components.FITag;
using Autodesk.Catalyst.Freeway.Components.FITransaction;
using Autodesk.Catalyst.Freeway.Components.FIModeling;

using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.Components.FIUtility;
using Autodesk.Catalyst.Freeway.Components.FIExternalDatabaseInfo;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
	internal class FICreateRelationshipTransaction : FIFreewayTransaction
	{
		private FreewayRelationship mRelationship;

		public FICreateRelationshipTransaction(FreewayDocument gcDocument, FreewayRelationship rel, bool bPreview)
			: base(gcDocument, bPreview)
		{
			// On an exception the transaction disposes itself through IDisposable and rethrows.
			try
			{
				mRelationship = rel;
			}
			catch
			{
				((IDisposable)this).Dispose();
				throw;
			}
		}

		public override void Undo()
		{
			mRelationship.Component.Relationships.Remove(mRelationship);
		}

		public override void PostUndo()
		{
			UpdateDimension();
		}

		public override void Redo()
		{
			mRelationship.Component.Relationships.Add(mRelationship);
		}

		public override void PostRedo()
		{
			UpdateDimension();
		}
	}
}
