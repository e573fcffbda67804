/*
 * Records moving one 3D dimension from an old annotation plane to a new one, so the move can be
 * undone and redone. The constructor only keeps references to the dimension and both planes. Undo
 * and Redo mirror each other with the same four steps: point the dimension at the target plane,
 * remove it from the source plane's list, add it to the target plane's list, then call
 * UpdateFromReferences.
 */
using Autodesk.Catalyst.Components.Core;
using Autodesk.Catalyst.Components.Storage;
using Autodesk.Catalyst.Components.Model;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.Components.FITransaction;
using Autodesk.Catalyst.Freeway.Components.ComponentUtility;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
    public unsafe class FIUpdateDimensionAPTransaction : FIFreewayTransaction
    {
        ///////////////////////////////////////////////////////////////////////
        // Private Data Members
        ///////////////////////////////////////////////////////////////////////
        private Freeway3DADimension mDimension;
        private FreewayAnnotationPlane mgcOldAnnotationPlane;
        private FreewayAnnotationPlane mgcNewAnnotationPlane;

        public FIUpdateDimensionAPTransaction(FreewayDocument gcDocument,
            Freeway3DADimension dimension,
            FreewayAnnotationPlane gcOldAnnotationPlane,
            FreewayAnnotationPlane gcNewAnnotationPlane,
            bool bPreview)
            : base(gcDocument, bPreview)
        {
            // Set only after every field is assigned. If an assignment throws, the finally block
            // disposes the partly built transaction before the exception leaves the constructor.
            bool bCtorCompleted = false;
            try
            {
                mDimension = dimension;

                mgcOldAnnotationPlane = gcOldAnnotationPlane;
                mgcNewAnnotationPlane = gcNewAnnotationPlane;
                bCtorCompleted = true;
            }
            finally
            {
                if (false == bCtorCompleted)
                {
                    Dispose();
                }
            }
        }

        ///////////////////////////////////////////////////////////////////////
        // Overrides
        ///////////////////////////////////////////////////////////////////////
        public override void Undo()
        {
            FreewayComponent freeComp = (FreewayComponent)mDimension.ComponentDefinition;
            // The dimension's own plane reference is switched before either plane's list changes.
            // UpdateFromReferences runs last, once the reference and both lists agree on the old
            // plane.
            mDimension.AnnotationPlane = mgcOldAnnotationPlane;
            mgcNewAnnotationPlane.RemoveFreeway3DADimension(mDimension);
            mgcOldAnnotationPlane.AddFreeway3DADimension(mDimension);
            mDimension.UpdateFromReferences();
        }
        public override void Redo()
        {
            FreewayComponent freeComp = (FreewayComponent)mDimension.ComponentDefinition;
            // Exact mirror of Undo: the roles of the old and new planes are swapped, so the
            // dimension ends up on the new plane.
            mDimension.AnnotationPlane = mgcNewAnnotationPlane;
            mgcOldAnnotationPlane.RemoveFreeway3DADimension(mDimension);
            mgcNewAnnotationPlane.AddFreeway3DADimension(mDimension);
            mDimension.UpdateFromReferences();
        }
    }
}
