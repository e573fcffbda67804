/*
 * Undo and Redo each call three Module1 routines in turn; both share the first and last call and
 * differ only in the middle one. Discarding runs Undo, and Size always reports 0.
 */
using Autodesk.Catalyst.Freeway.Components.Application.PlugIns.Common;
using Autodesk.Catalyst.Freeway.Components.Application.PlugIns.Common.Transactions;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

namespace Autodesk.Catalyst.Freeway.Components.FITransaction
{
    public class FIRealDWGTransaction : FIFreewayTransaction
    {
        public FIRealDWGTransaction(FreewayDocument gcDocument, bool preview)
            : base(gcDocument, preview)
        {
        }
        public override void Undo()
        {
            Module1.wb();
            Module1.wc();
            Module1.vz();
        }

        public override void Redo()
        {
            Module1.wb();
            Module1.wa();
            Module1.vz();
        }

        /// <summary>
        /// Discarding is handled exactly as an Undo, with nothing else cleared.
        /// </summary>
        public override void UndoForDiscard()
        {
            Undo();
        }

        public override uint Size
        {
            get { return 0; }
        }
    }
}
