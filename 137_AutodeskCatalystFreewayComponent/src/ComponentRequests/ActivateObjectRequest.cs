/*
 * Makes the first object in the document's selection set the active one in the 3D creation
 * context, and keeps what is needed to reverse that. Execute takes only the first selected pathed
 * object and replaces the active occurrence path with one built from it. When the object is a
 * body, sketch or annotation plane, it also swaps the matching active slot and remembers the value
 * that slot held before. When a sketch ends up active and the active component has changed, it
 * queues a stop-sketch request. ActivateObjectTransaction holds both paths and both objects, so
 * Undo and Redo can reassign the same context properties in either direction.
 */
namespace Autodesk.Catalyst.Freeway.Components.ComponentRequests
{
    using Autodesk.Catalyst.Components.Core.Utility;
    using Autodesk.Catalyst.Components.Framework.Objects;
    using Autodesk.Catalyst.Freeway.Components.FreewayFramework;
    using Autodesk.Catalyst.Freeway.Components.SketchingRequests;
    using Autodesk.Catalyst.Freeway.PlugIns.Objects;

    /// <summary>
    /// This request is used when activating an object.
    /// </summary>
    public class ActivateObjectRequest : BaseComponentRequest
    {
        public ActivateObjectRequest(FreewayDocument fwDoc)
            : base(fwDoc)
        {
        }

        #region Public Methods

        /// <summary>
        /// This is a virtual method that is overrided when we execute the request.
        /// </summary>
        /// <param name="status">The status of the execution of the request returned if any.</param>
        public override void Execute(ref FreewayStatus status)
        {
            // Get the seclection set to know the selected object, we only handle one object at a time
            SelectionSet cis = FreewayDocument.SelectionSet;
            // Only the first item the selection set yields is used. With an empty selection this
            // stays null and Execute changes nothing.
            PathedObject selectedPathedObject = null;
            foreach (PathedObject pathedObject in cis)
            {
                selectedPathedObject = pathedObject;
                break;
            }

            if (selectedPathedObject != null)
            {
                Freeway3DCreationContext creationContext = this.FreewayDocument.Sheet3D.Freeway3DCreationContext;

                // These are captured before any change so the transaction can restore them.
                // previousObject stays null when the selected object is not a body, sketch or
                // annotation plane.
                FreewayComponent previousBaseComponent = creationContext.ActiveComponent;
                FreewayOccurrencePath previousPath = creationContext.ActiveOccurrencePath;
                object previousObject = null;

                // We create the Path with SelectedPathObject since it always contains the full path list.
                creationContext.ActiveOccurrencePath = new FreewayOccurrencePath(selectedPathedObject);
                // At most one of the three active slots changes per call, chosen by the runtime
                // type of the selected object. Any other type changes only the occurrence path.
                if (selectedPathedObject.Object is FreewayBody)
                {
                    previousObject = creationContext.ActiveBody;
                    creationContext.ActiveBody = (FreewayBody)selectedPathedObject.Object;
                }
                else if (selectedPathedObject.Object is Sketch)
                {
                    previousObject = creationContext.ActiveSketch;
                    creationContext.ActiveSketch = (Sketch)selectedPathedObject.Object;
                }
                else if (selectedPathedObject.Object is Autodesk.Catalyst.Components.Model.Objects.AnnotationPlane)
                {
                    previousObject = creationContext.ActiveAnnotationPlane;
                    creationContext.ActiveAnnotationPlane = (Autodesk.Catalyst.Components.Model.Objects.AnnotationPlane)selectedPathedObject.Object;
                }

                // This reads the active sketch after the assignments above, so it also holds when
                // a sketch was already active and a body or plane was selected.
                if (creationContext.ActiveSketch != null)
                {
                    // Do not stop sketching while editing for sketch.
                    // Only stop sketch while out of the component session.
                    // See the "FreewayDocument:GetExitSessionMenuHost and FreewayDocument:NotifyActiveSessionChanged for details."
                    if (!(previousBaseComponent.Equals(creationContext.ActiveComponent)))
                    {
                        // The stop is queued rather than run inline. It is issued only when the
                        // component captured before the path changed differs from the current
                        // active component.
                        StopSketchRequest request = new StopSketchRequest(FreewayDocument);
                        QueueRequest(request);
                    }
                }

                // This request will create transaction, let's undo and redo if needed
                ActivateObjectTransaction activateObjectTransaction =
                    new ActivateObjectTransaction(FreewayDocument, previousPath, creationContext.ActiveOccurrencePath, selectedPathedObject.Object, previousObject);
            }
        }

        #endregion
    }

    /// <summary>
    /// Undo record for one activation: the occurrence path and object after activation, and the
    /// path and slot value from before it.
    /// </summary>
    public class ActivateObjectTransaction : FreewayTransaction
    {
        private FreewayOccurrencePath mPreviousPath;
        private FreewayOccurrencePath mCurrentPath;
        /// <summary>
        /// The runtime type of mTargetObject decides which active slot Undo and Redo write.
        /// mPreviousObject is what that slot held before, possibly null.
        /// </summary>
        private object mTargetObject;
        private object mPreviousObject;

        public ActivateObjectTransaction(FreewayDocument doc, FreewayOccurrencePath previousPath, FreewayOccurrencePath currentPath, object targetobject, object previousObject)
            : base(doc, false)
        {
            mPreviousPath = previousPath;
            mCurrentPath = currentPath;
            mTargetObject = targetobject;
            mPreviousObject = previousObject;
        }

        public override void Undo()
        {
            FreewayDocument fwDoc = this.Document as FreewayDocument;
            Freeway3DCreationContext fwContext = fwDoc.Sheet3D.Freeway3DCreationContext;

            // The path is always restored. The slot is restored only for the three known target
            // types, and a null mPreviousObject clears that slot.
            fwContext.ActiveOccurrencePath = mPreviousPath;
            if (mTargetObject != null)
            {
                if (mTargetObject is FreewayBody)
                {
                    fwContext.ActiveBody = (FreewayBody)mPreviousObject;
                }
                else if (mTargetObject is Sketch)
                {
                    fwContext.ActiveSketch = (Sketch)mPreviousObject;
                }
                else if (mTargetObject is Autodesk.Catalyst.Components.Model.Objects.AnnotationPlane)
                {
                    fwContext.ActiveAnnotationPlane = (Autodesk.Catalyst.Components.Model.Objects.AnnotationPlane)mPreviousObject;
                }
            }
        }

        public override void Redo()
        {
            FreewayDocument fwDoc = this.Document as FreewayDocument;
            Freeway3DCreationContext fwContext = fwDoc.Sheet3D.Freeway3DCreationContext;

            // This mirrors Undo with the after-state: it reapplies the new path and puts the
            // target object back into its matching slot.
            fwContext.ActiveOccurrencePath = mCurrentPath;
            if (mTargetObject != null)
            {
                if (mTargetObject is FreewayBody)
                {
                    fwContext.ActiveBody = (FreewayBody)mTargetObject;
                }
                else if (mTargetObject is Sketch)
                {
                    fwContext.ActiveSketch = (Sketch)mTargetObject;
                }
                else if (mTargetObject is Autodesk.Catalyst.Components.Model.Objects.AnnotationPlane)
                {
                    fwContext.ActiveAnnotationPlane = (Autodesk.Catalyst.Components.Model.Objects.AnnotationPlane)mTargetObject;
                }
            }
        }

        public override uint Size
        {
            get
            {
                // A fixed value, independent of what the transaction holds.
                return 100;
            }
        }
    }
}
