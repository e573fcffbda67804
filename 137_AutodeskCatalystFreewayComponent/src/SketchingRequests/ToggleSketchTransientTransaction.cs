using Autodesk.Catalyst.Freeway.Components.FreewayFramework;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

namespace Autodesk.Catalyst.Freeway.Components.SketchingRequests
{
    /// <summary>
    /// Transaction for setting the transient state on sketches.
    /// Can be undone.
    /// </summary>
    public class ToggleSketchTransientTransaction : FreewayTransaction
    {
        #region PossibleSettings
        /// <summary>
        /// Sketch whose WorkAsTransient flag is switched by Undo and Redo.
        /// </summary>
        Sketch mSketch;

        /// <summary>
        /// work transient flag
        /// </summary>
        bool mbTransient = true;

        #endregion // PossibleSettings

        #region PublicMethods
        /// <summary>
        /// Constructor for transaction for toggling transient state of sketches.
        /// </summary>
        /// <param name="document">The document that is affected by this transaction</param>
        /// <param name="sketch">The sketch for which to toggle to transient state.</param>
        /// <param name="toggledTransient">The new transient state.</param>
        public ToggleSketchTransientTransaction(FreewayDocument document, Sketch sketch, bool toggledTransient)
            : base(document, false)
        {
            // The constructor does not set WorkAsTransient itself; the caller is expected to have
            // already applied toggledTransient, so Undo can restore the opposite value.
            mSketch = sketch;
            mbTransient = toggledTransient;
            mSketch.FireUpdatedEvent(this);
        }

        /// <summary>
        /// The Undo implementation for a ToggleSketchTransientTransaction.  Restores the Sketch to 
        /// the original transient state.
        /// </summary>
        public override void Undo()
        {
            // The previous state is taken to be the inverse of the new one, which holds only if
            // the flag actually changed when the transaction was created.
            mSketch.WorkAsTransient = !mbTransient;
            mSketch.FireUpdatedEvent(this);
        }

        /// <summary>
        /// The Redo implementation for a ToggleSketchTransientTransaction.  Restores the Sketch to 
        /// the last transient state.
        /// </summary>
        public override void Redo()
        {
            mSketch.WorkAsTransient = mbTransient;
            mSketch.FireUpdatedEvent(this);
        }
        #endregion // PublicMethods

        #region Properties

        /// <summary>
        /// Reported size of this undo step, counted as the four bytes of a single flag.
        /// </summary>
        public override uint Size
        {
            get
            {
                uint size = 4u;
                return size;
            }
        }
        #endregion // Properties
    }
}
