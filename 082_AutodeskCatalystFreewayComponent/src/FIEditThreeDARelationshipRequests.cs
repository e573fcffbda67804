namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
    using Autodesk.Catalyst.Freeway.PlugIns.Objects;
    using Autodesk.Catalyst.Freeway.Components.FITransaction;

    #region Two Linear Edges Parallel Distance Relationship Request Transaction
    /// <summary>
    /// Transaction for moving two liner edge parallel distance relationship
    /// </summary>
    class FIEditTwoLinearEdgesParallelDistanceRelationshipTransaction : FIFreewayTransaction
    {
        /// <summary>
        /// The relationship whose distance is set to the old or new value on undo and redo.
        /// </summary>
        FreewayTwoLinearEdgesParallelDistanceRelationship mRel;
        /// <summary>
        /// Captured before Execute writes the new distance; if it were taken afterwards, undo would
        /// restore the new value.
        /// </summary>
        double mOldValue;
        double mNewValue;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="gcDocument"></param>
        /// <param name="rel"></param>
        /// <param name="oldValue"></param>
        /// <param name="newValue"></param>
        /// <param name="bPreview"></param>
        public FIEditTwoLinearEdgesParallelDistanceRelationshipTransaction(FreewayDocument gcDocument, FreewayTwoLinearEdgesParallelDistanceRelationship rel, double oldValue, double newValue, bool bPreview)
            : base(gcDocument, bPreview)
        {
            mRel = rel;
            mOldValue = oldValue;
            mNewValue = newValue;
        }

        /// <summary>
        /// Reverts to previous history to undo the transaction.
        /// </summary>
        public override void Undo()
        {
            // Undo only reassigns the distance; it runs no other re-solve step of its own.
            mRel.Distance = mOldValue;
        }

        /// <summary>
        /// Reapplies the new value to redo the transaction.
        /// </summary>
        public override void Redo()
        {
            mRel.Distance = mNewValue;
        }
    }
    #endregion

    #region Two Linear Edges Parallel Distance Relationship Request
    /// <summary>
    /// Request for moving two liner edge parallel distance relationship
    /// </summary>
    public class FIEditTwoLinearEdgesParallelDistanceRelationshipRequest : FIEdit3DARelationshipRequest
    {
        /// <summary>
        /// Cached from Relationship in the constructor and set again in OnLock, because the base
        /// request may swap Relationship when it locks in.
        /// </summary>
        FreewayTwoLinearEdgesParallelDistanceRelationship mRel;

        /// <summary>
        /// Constructor 
        /// </summary>
        /// <param name="gcDocument"></param>
        /// <param name="gcComponent"></param>
        /// <param name="dim"></param>
        /// <param name="bForPreview"></param>
        public FIEditTwoLinearEdgesParallelDistanceRelationshipRequest(FreewayDocument gcDocument, FreewayComponent gcComponent, Freeway3DADimension dim, bool bForPreview)
            : base(gcDocument, gcComponent, dim, bForPreview)
        {
            // The cast throws if the dimension is not linked to a parallel distance relationship,
            // so this request applies only to that kind.
            mRel = (FreewayTwoLinearEdgesParallelDistanceRelationship)Relationship;
        }

        /// <summary>
        /// Virtual method to setup before the relationship has locked in
        /// </summary>
        /// <returns></returns>
        public override FreewayRelationship OnSetup()
        {
            // The preview is set up by writing the requested value straight into the relationship
            // before it locks in.
            mRel.Distance = Value;

            return mRel;
        }

        /// <summary>
        /// Applies two liner edge parallel distance relationship
        /// </summary>
        /// <param name="status"></param>
        public override void Execute(ref FreewayStatus status)
        {
            // The old value has to be read before the assignment on the next line, or undo would
            // have nothing to restore.
            double oldValue = mRel.Distance;
            mRel.Distance = Value;

            // The base request runs after the new distance is written, so it works with the
            // updated value.
            base.Execute(ref status);
            // Value is read again here, so a change made to it inside base.Execute would be the
            // value recorded for redo.
            new FIEditTwoLinearEdgesParallelDistanceRelationshipTransaction(GetFreewayDocument(), mRel, oldValue, Value, Preview);
        }
        /// <summary>
        /// Virtual method to update the relationship after it has locked in
        /// </summary>
        public override void OnLock()
        {
            // Refreshes the cached reference so that later edits go to the relationship that
            // actually locked in.
            mRel = (FreewayTwoLinearEdgesParallelDistanceRelationship)Relationship;
        }
    }
    #endregion

    #region Linear Edge Length Relationship Transaction
    /// <summary>
    /// Transaction for moving Linear Edge Length relationship
    /// </summary>
    class FIEditLinearEdgeLengthRelationshipTransaction : FIFreewayTransaction
    {
        /// <summary>
        /// The length relationship whose value is toggled between old and new on undo and redo.
        /// </summary>
        FreewayLinearEdgeLengthRelationship mLinearRel;
        /// <summary>
        /// Read in Execute before the new length is written; for example, changing 10 to 12 stores
        /// 10 here and 12 as the new value.
        /// </summary>
        double mOldValue;
        double mNewValue;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="gcDocument"></param>
        /// <param name="rel"></param>
        /// <param name="oldValue"></param>
        /// <param name="newValue"></param>
        /// <param name="bPreview"></param>
        public FIEditLinearEdgeLengthRelationshipTransaction(FreewayDocument gcDocument, FreewayLinearEdgeLengthRelationship rel, double oldValue, double newValue, bool bPreview)
            : base(gcDocument, bPreview)
        {
            mLinearRel = rel;
            mOldValue = oldValue;
            mNewValue = newValue;
        }

        /// <summary>
        /// Reverts to previous history to undo the transaction.
        /// </summary>
        public override void Undo()
        {
            // Undo only reassigns the length; it runs no other re-solve step of its own.
            mLinearRel.Length = mOldValue;
        }

        /// <summary>
        /// Reapplies the new value to redo the transaction.
        /// </summary>
        public override void Redo()
        {
            mLinearRel.Length = mNewValue;
        }
    }
    #endregion

    #region Length Relationship Request
    /// <summary>
    /// Requests for moving Length relationship.
    /// </summary>
    public class FIEditLinearEdgeLengthRelationshipRequest : FIEdit3DARelationshipRequest
    {
        /// <summary>
        /// Refreshed in OnLock because the base request may replace Relationship once it locks in.
        /// </summary>
        FreewayLinearEdgeLengthRelationship mLinearRel;

        /// <summary>
        /// Constructor 
        /// </summary>
        /// <param name="gcDocument"></param>
        /// <param name="gcComponent"></param>
        /// <param name="linearDim"></param>
        /// <param name="bForPreview"></param>
        public FIEditLinearEdgeLengthRelationshipRequest(FreewayDocument gcDocument, FreewayComponent gcComponent, Freeway3DADimension linearDim, bool bForPreview)
            : base(gcDocument, gcComponent, linearDim, bForPreview)
        {
            // The cast throws unless the dimension is linked to a linear edge length relationship.
            mLinearRel = (FreewayLinearEdgeLengthRelationship)Relationship;
        }
        /// <summary>
        /// Virtual method to setup before the relationship has locked in.
        /// </summary>
        /// <returns></returns>
        public override FreewayRelationship OnSetup()
        {
            // The requested length is applied before the relationship locks in, and the same
            // object is returned as the one to lock.
            mLinearRel.Length = Value;

            return mLinearRel;
        }

        /// <summary>
        /// Applies Length relationship
        /// </summary>
        /// <param name="status"></param>
        public override void Execute(ref FreewayStatus status)
        {
            // This must be captured before the assignment below so that undo restores the prior
            // length.
            double oldValue = mLinearRel.Length;
            mLinearRel.Length = Value;

            // The base request runs after the new length has been written.
            base.Execute(ref status);
            // The old value and the current Value are recorded as the undo and redo pair.
            new FIEditLinearEdgeLengthRelationshipTransaction(GetFreewayDocument(), mLinearRel, oldValue, Value, Preview);
        }

        /// <summary>
        /// Virtual method to update the relationship after it has locked in.
        /// </summary>
        public override void OnLock()
        {
            // Keeps the cached reference in step with the relationship that locked in.
            mLinearRel = (FreewayLinearEdgeLengthRelationship)Relationship;
        }
    }
    #endregion

    #region Linear Edge Edge Angle Relationship Transaction
    /// <summary>
    /// Transaction for moving Linear edge edge angle relationship
    /// </summary>
    class FIEditLinearEdgeEdgeAngleRelationshipTransaction : FIFreewayTransaction
    {
        /// <summary>
        /// The angle relationship whose value is toggled between old and new on undo and redo.
        /// </summary>
        FreewayLinearEdgeEdgeAngleRelationship mAngularRel;
        /// <summary>
        /// The angle in the units the relationship's Angle property uses; it is stored as read,
        /// with no conversion.
        /// </summary>
        double mOldValue;
        double mNewValue;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="gcDocument"></param>
        /// <param name="rel"></param>
        /// <param name="oldValue"></param>
        /// <param name="newValue"></param>
        /// <param name="bPreview"></param>
        public FIEditLinearEdgeEdgeAngleRelationshipTransaction(FreewayDocument gcDocument, FreewayLinearEdgeEdgeAngleRelationship rel, double oldValue, double newValue, bool bPreview)
            : base(gcDocument, bPreview)
        {
            mAngularRel = rel;
            mOldValue = oldValue;
            mNewValue = newValue;
        }

        /// <summary>
        /// Reverts to previous history to undo the transaction.
        /// </summary>
        public override void Undo()
        {
            // Undo only reassigns the angle; it runs no other re-solve step of its own.
            mAngularRel.Angle = mOldValue;
        }

        /// <summary>
        /// Reapplies the new value to redo the transaction.
        /// </summary>
        public override void Redo()
        {
            mAngularRel.Angle = mNewValue;
        }
    }
    #endregion

    #region Angle Relationship Request
    /// <summary>
    /// Request for moving Angle relationship.
    /// </summary>
    public class FIEditLinearEdgeEdgeAngleRelationshipRequest : FIEdit3DARelationshipRequest
    {
        /// <summary>
        /// Refreshed in OnLock because the base request may replace Relationship once it locks in.
        /// </summary>
        FreewayLinearEdgeEdgeAngleRelationship mAngularRel;

        /// <summary>
        /// Constructor 
        /// </summary>
        /// <param name="gcDocument"></param>
        /// <param name="gcComponent"></param>
        /// <param name="dim"></param>
        /// <param name="bForPreview"></param>
        public FIEditLinearEdgeEdgeAngleRelationshipRequest(FreewayDocument gcDocument, FreewayComponent gcComponent, Freeway3DADimension dim, bool bForPreview)
            : base(gcDocument, gcComponent, dim, bForPreview)
        {
            // The cast throws unless the dimension is linked to an edge-to-edge angle
            // relationship.
            mAngularRel = (FreewayLinearEdgeEdgeAngleRelationship)Relationship;
        }

        /// <summary>
        /// Virtual method to setup before the relationship has locked in.
        /// </summary>
        /// <returns></returns>
        public override FreewayRelationship OnSetup()
        {
            // The requested angle is applied before the relationship locks in.
            mAngularRel.Angle = Value;

            return mAngularRel;
        }

        /// <summary>
        /// Applies Angle relationship
        /// </summary>
        /// <param name="status"></param>
        public override void Execute(ref FreewayStatus status)
        {
            // This must be captured before the assignment below so that undo restores the prior
            // angle.
            double oldValue = mAngularRel.Angle;
            mAngularRel.Angle = Value;

            // The base request runs after the new angle has been written.
            base.Execute(ref status);
            // The old value and the current Value are recorded as the undo and redo pair.
            new FIEditLinearEdgeEdgeAngleRelationshipTransaction(GetFreewayDocument(), mAngularRel, oldValue, Value, Preview);
        }

        /// <summary>
        /// Virtual method to update the relationship after it has locked in.
        /// </summary>
        public override void OnLock()
        {
            // Keeps the cached reference in step with the relationship that locked in.
            mAngularRel = (FreewayLinearEdgeEdgeAngleRelationship)Relationship;
        }
    }
    #endregion
}
