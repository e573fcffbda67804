using System;
using System.Collections.Generic;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Freeway.Components.Requests;
using Autodesk.Catalyst.Freeway.Components.FITransaction;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
    /// <summary>
    /// Request that applies a matrix transformation to the Sketch. The transformation is represented by a Matrix3d object.
    /// </summary>
    public class FIMoveSketchRequest : FIModificationRequest
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="gcDocument">reference on the FreewayDocument</param>
        /// <param name="gcComponent">the reference on the preview component</param>
        /// <param name="gcSketches">the Sketches to modify</param>
        /// <param name="transformationMatrix">the transformation matrix</param>
        /// <param name="bPreview">flag to specify wheather it's a preview or not</param>
        public FIMoveSketchRequest(FreewayDocument gcDocument, FreewayComponent gcComponent, List<Sketch> gcSketches, Matrix3d transformationMatrix, bool bPreview) :
                        base(gcDocument, gcComponent)
        {
            try
            {
                // The lists must exist before SetSketches, which clears them.
                mgcSketches = new List<Sketch>();
                mgcSketchXforms = new List<Matrix3d>();

                SetSketches(gcSketches);
                mTransformationMatrix = transformationMatrix;
            }
            catch (Exception)
            {
                Dispose(true);
                throw;
            }
        }

        /// <summary>
        /// Set the transformation matrix
        /// </summary>
        /// <param name="transformationMatrix">the transformation matrix</param>
        public void SetTransformationMatrix(Matrix3d transformationMatrix)
        {
            mTransformationMatrix = transformationMatrix;
        }

        /// <summary>
        /// Sets the sketches to transform
        /// </summary>
        /// <param name="gcSketches">list of sketches</param>
        public void SetSketches(List<Sketch> gcSketches)
        {
            mgcSketches.Clear();
            mgcSketchXforms.Clear();

            for (int i = 0; i < gcSketches.Count; i++)
            {
                mgcSketches.Add(gcSketches[i]);
                Matrix3d transforms = gcSketches[i].Transform;
                mgcSketchXforms.Add(transforms);
            }
        }

        // Documentation in en-us/FIRequests.shared
        public override void Execute(ref FreewayStatus stat)
        {
            for (int i = 0; i < mgcSketches.Count; i++)
            {
                Matrix3d transformedMatrix;
                Matrix3d savedMatrix = mgcSketchXforms[i];
                // The move goes on the left of the saved transform: with T a translation by
                // (5,0,0) and saved S, each sketch becomes T*S, so the move happens after S in
                // world space. Because the base is always the saved transform, running Execute
                // again during a drag replaces the move instead of adding to it.
                transformedMatrix = mTransformationMatrix * savedMatrix; //transform the saved matrix

                mgcSketches[i].Transform = transformedMatrix; //apply the modification matrix to the sketch
                // Cameras depend on the sketch transform, so they are recomputed after every
                // change.
                mgcSketches[i].RecomputeCameraInfo(); //Update the associated cameras
            }
        }

        // Documentation in en-us/FIRequests.shared
        public override void PostExecute(ref FreewayStatus stat)
        {
            //Save the request in the transaction
            FIMoveSketchTransaction moveSketchTransaction = new FIMoveSketchTransaction(GetFreewayDocument(), mgcSketches, mgcSketchXforms, GetPreviewFlag());

            //Add the transaction to the multi-transaction
            mTransactionManager.AddToMultiTransaction(moveSketchTransaction, false);
        }

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected override void Dispose(Boolean fDisposing)
        {
            if (fDisposing)
            {
                try
                {
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }

        private Matrix3d mTransformationMatrix; //matrix operation to do on the item (used for dragging)
        private List<Sketch> mgcSketches; //List of Sketch that are concerned
        private List<Matrix3d> mgcSketchXforms; //List of matrix transforms of each sketch
    }
}
