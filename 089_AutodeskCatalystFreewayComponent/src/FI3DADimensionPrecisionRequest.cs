using System;
using System.Drawing;

using Autodesk.Catalyst.Components.Body;
using Autodesk;
using Autodesk.Catalyst.Components.Body.SubEntities;
using Autodesk.Catalyst.Components.Body.Objects;
using Autodesk.Catalyst.Components.Body.Utility;
using Autodesk.Catalyst.Components.Common;
using Autodesk.Catalyst.Components.Core;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Display.SE;
using Autodesk.Catalyst.Components.Dimensions;
using Autodesk.Catalyst.Components.Dimensions.Objects;
using Autodesk.Catalyst.Components.Framework;
using Autodesk.Catalyst.Components.Framework.AD;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Interfaces;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Components.Storage;

using Autodesk.Catalyst.Freeway.PlugIns;
using Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects;
using Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects.Properties;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

using Autodesk.Catalyst.Freeway.Components.FIExternalDatabaseInfo;
using Autodesk.Catalyst.Freeway.Components.FIEntityTracking;
using Autodesk.Catalyst.Freeway.Components.FITransaction;
using Autodesk.Catalyst.Freeway.Components.FIDwgUtility;
using Autodesk.Catalyst.Freeway.Components.FIDwg;
using Autodesk.Catalyst.Freeway.Components.FIDWF;


namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
    /// <summary>
    /// The FI3DADimensionPrecision Transaction class for redo / undo 3DADimension Precision request.
    /// </summary>
    /// <seealso cref="FITransaction"/>
    /// <seealso cref="FIFreewayTransaction"/>
    class FI3DADimensionPrecisionTransaction : FIFreewayTransaction
    {
        /// <summary>
        /// Constructor for undo operation.
        /// </summary>
        /// <param name="gcDocument">Pointer to the document in which this 3DADimension to be modified.</param>
        /// <param name="newPrecision">New precision.</param>
        /// <param name="oldPrecision">Old precision.</param>
        /// <param name="bAngular">Whether the precision is angular or not.</param>
        /// <param name="bPreview">Whether it is a preview only operation or not.</param>
        public FI3DADimensionPrecisionTransaction(FreewayDocument gcDocument, int newPrecision,
            int oldPrecision, bool bAngular, bool bPreview)
            : base(gcDocument, bPreview)
        {
            // Both values are kept so Undo and Redo can apply either one without asking the
            // document for its current state.
            mOldPrecision = oldPrecision;
            mNewPrecision = newPrecision;
            mIsAngular = bAngular;
        }

        public int OldPrecision
        {
            get
            {
                return mOldPrecision;
            }
        }

        public int NewPrecision
        {
            get
            {
                return mNewPrecision;
            }
        }

        /// <summary>
        /// Size of this undo transaction.
        /// </summary>
        public override uint Size
        {
            get
            {
                // Reports the size of a single Int32 as the transaction size, although the object
                // holds two ints and a bool.
                return sizeof(Int32);
            }
        }

        /// <summary>
        /// Undo last transaction operation.
        /// <para>Recompute in undo will reset the 3DA precision.</para>
        /// </summary>
        public override void Undo()
        {
            // Dimensions are recomputed only if the setting was applied. A failed set is silently
            // ignored during undo.
            if (CADDimensions.SetDimensionPrecision(this.mOldPrecision, this.mIsAngular))
            {
                ((FreewayDocument)this.Document).RecomputeDimensions();
            }
        }

        /// <summary>
        /// Redo last transaction operation.
        /// <para>Recompute in Redo will reset the 3DA precision.</para>
        /// </summary>
        public override void Redo()
        {
            // Recomputing after the set re-applies the precision to all displayed 3DA dimensions.
            if (CADDimensions.SetDimensionPrecision(this.mNewPrecision, this.mIsAngular))
            {
                ((FreewayDocument)this.Document).RecomputeDimensions();
            }
        }

        int mNewPrecision;         // new precision need to be set.
        int mOldPrecision;         // the old precision setting.
        /// <summary>
        /// The same precision store is used for linear and angular values, and this flag picks
        /// which one is set.
        /// </summary>
        bool mIsAngular;           // whether the precision need to be set is angular or not.
    };

    /// <summary>
    /// The FI3DADimensionPrecision request class for setting the precision
    /// of 3DADimensions.<para>Undo, Redo will be handled.</para>
    /// </summary>
    public class FI3DADimensionPrecisionRequest : FIBaseDimensionRequest
    {
        /// <summary>
        /// Constructor of <code>FI3DADimensionPrecisionRequest</code>.
        /// </summary>
        /// <param name="gcDocument">FreewayDocument to attach dimension on</param>
        /// <param name="gcComponent">FreewayComponent to attach dimension to</param>
        /// <param name="iNewPrecision">new precision to set</param>
        /// <param name="iOldPrecision">cached old precision</param>
        /// <param name="bAngular">whether the precision is angular</param>
        /// <param name="bForPreview">preview flag</param>
        public FI3DADimensionPrecisionRequest(FreewayDocument gcDocument,
            FreewayComponent gcComponent, int iNewPrecision, int iOldPrecision,
            bool bAngular, bool bForPreview)
            : base(gcDocument, gcComponent, bForPreview)
        {
            mNewPrecision = iNewPrecision;
            // The old precision comes from the caller. It is not read from the document, so it
            // must match the current setting for undo to restore it.
            mOldPrecision = iOldPrecision;
            mIsAngular = bAngular;
        }

        /// <summary>
        /// Constructor of <code>FI3DADimensionPrecisionRequest</code>.
        /// </summary>
        /// <param name="gcDocument">FreewayDocument to attach dimension on</param>
        /// <param name="gcComponent">FreewayComponent to attach dimension to</param>
        /// <param name="iNewPrecision">new precision to set</param>
        /// <param name="iOldPrecision">cached old precision</param>
        /// <param name="bAngular">whether the precision is angular</param>
        public FI3DADimensionPrecisionRequest(FreewayDocument gcDocument, FreewayComponent gcComponent,
            int iNewPrecision, int iOldPrecision, bool bAngular)
            : base(gcDocument, gcComponent)
        {
            // This constructor takes no preview flag, so the base's default preview setting
            // applies.
            mNewPrecision = iNewPrecision;
            mOldPrecision = iOldPrecision;
            mIsAngular = bAngular;
        }

        /// <summary>
        /// Reserved for validation work before executing operation.
        /// </summary>
        private void ValidateSheet3D()
        {
        }

        /// <summary>
        /// Overridden from the base class to perform the particular operation for this class.<para>
        /// Used to set the 3DADimension precision.</para>
        /// </summary>
        /// <param name="status">Track failures.</param>
        public override void Execute(ref FreewayStatus status)
        {
            // One precision setting covers the whole document, so every dimension is recomputed,
            // not just this component's.
            if (CADDimensions.SetDimensionPrecision(this.mNewPrecision, this.mIsAngular))
            {
                GetFreewayDocument().RecomputeDimensions();
            }
            else
            {
                // A failed precision set is reported as an unknown drawing failure. No recompute
                // follows.
                FreewayErrorCode code = new FreewayErrorCode(FreewayStatusCodes.FWY_ERROR_DWG_UNKONWN_FAILURE);
                status.AddStatusCode(code);
            }
        }

        /// <summary>
        /// Create the undo/redo transaction to record the dimension operation.<para>
        /// The Transaction structure is pushed into the undo stack.</para>
        /// </summary>
        /// <param name="status">Track failures.</param>
        public override void CreateTransaction(ref FreewayStatus status)
        {
            // This overrides the base version, so no annotation transaction is built here.
            // Precision changes need no dimension object.
            mgcTransaction = new FI3DADimensionPrecisionTransaction(
                GetFreewayDocument(), mNewPrecision, mOldPrecision, mIsAngular, GetPreviewFlag());
            
            // The drawing transaction is paired with the precision one so the undo step also
            // covers drawing database changes.
            mgcRealDWGTransaction = new FIRealDWGTransaction(GetFreewayDocument(), GetPreviewFlag());
        }

        private int mNewPrecision;         // new precision need to be set.
        private int mOldPrecision;         // the old precision setting.
        private bool mIsAngular;           // whether the precision need to be set is angular or not.
        /// <summary>
        /// This holds the transaction created in CreateTransaction. Execute never reads it.
        /// </summary>
        private FI3DADimensionPrecisionTransaction mgcTransaction;
    }
}
