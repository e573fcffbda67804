/*
 * Deletes a single 3D annotation dimension and queues follow-up requests for whatever still refers
 * to it. Execute detaches the dimension from its annotation plane and from the plane's component,
 * refreshes the plane's display, records an undo transaction, and removes the matching drawing
 * dimension while undo recording is on. It then creates a drawing transaction, kept in a field. It
 * queues a relationship delete if the dimension has a relationship, plus a visibility delete for
 * each named view that shows it. A null dimension makes Execute do nothing.
 */
using System;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.Components.FreewayFramework;
using Autodesk.Catalyst.Freeway.Components.FITransaction;
using Autodesk.Catalyst.Freeway.Components.FIDwgUtility;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
    public class FIDelete3DADimensionRequest : FIModificationRequest
    {
        Freeway3DADimension 
            mgcDimension;
        
        /// <summary>
        /// Set only inside Execute, after the drawing dimension is removed; it stays null if
        /// Execute never runs or the dimension is null.
        /// </summary>
        FIRealDWGTransaction mgcRealDWGTransaction;

        /// <summary>
        /// Always a non-preview request, because the base receives false for the preview flag.
        /// </summary>
        public FIDelete3DADimensionRequest( FreewayDocument gcDocument, 
                                        FreewayComponent gcComponent,
                                        Freeway3DADimension gcDimension )
            : base( gcDocument, gcComponent, false )
        {
            bool succeed = false;
            try
            {
                mgcDimension = gcDimension;
                succeed = true;
            }
            finally
            {
                // need to dispose memeber variables
                if ( !succeed )
                    base.Dispose( true );
            }
        } 
        
        private void 
        Finalize()
        {
        }

        public override void 
        Execute( ref FreewayStatus status )
        {
            // Works on a local copy of the field, so the null check and every later use see the
            // same reference.
            Freeway3DADimension gcMyFreewayDimension = mgcDimension; 
            if(null != gcMyFreewayDimension)
            {
                // Remove the 3DA Dimension from its Annotation plane, and uncache it from the component
                gcMyFreewayDimension.AnnotationPlane.RemoveFreeway3DADimension(
                                                                gcMyFreewayDimension);
                // This step and the later ones still reach the plane and its component through the
                // dimension's own AnnotationPlane property, so they depend on it still being set
                // after the dimension has been taken off the plane.
                gcMyFreewayDimension.AnnotationPlane.Component.RemoveDimension(
                                                                gcMyFreewayDimension);

                // Update the diplay node of the 3DA plane
                gcMyFreewayDimension.AnnotationPlane.UpdateAnnotationPlaneDisplayNode(); 

                // Create a transaction that will remove the 3DA Dimension from its Annotation plane, and uncache it from the component
                FIDelete3DADimensionTransaction fiChildTransaction = 
                    new FIDelete3DADimensionTransaction( GetFreewayDocument(), 
                                                            gcMyFreewayDimension,
                                                           gcMyFreewayDimension.AnnotationPlane         );      
            
                // Remove the old DWG Dimension for 3DA
                FIDwgUtil.EnableUndoRecording();   
                // Only this removal falls between enabling and disabling undo recording; the
                // FIRealDWGTransaction is created right after recording stops.
                FIDwgUtil.RemoveDimension(gcMyFreewayDimension.DimensionHandle);
                FIDwgUtil.DisableUndoRecording();

                // Create FIRealDWGTransaction
                mgcRealDWGTransaction = new FIRealDWGTransaction( GetFreewayDocument( ),
                                                                      false                                );
                            
                //ExtrusionBubble modification
                if (gcMyFreewayDimension.Relationship != null)
                {
                    FIDelete3DARelationshipRequest fiRequest = new FIDelete3DARelationshipRequest(
                        this.GetFreewayDocument(), 
                        this.GetFreewayComponent(), 
                        gcMyFreewayDimension);
                    // Queued as a request of its own instead of being carried out inside this
                    // Execute.
                    this.QueueRequest(fiRequest);
                }

                // Delete 3DA Dimension from Named Views
                foreach (FreewayNamedView gcNamedView in this.GetFreewayDocument().NamedViews)
                {
                    // A view gets at most one request, since Contains is checked once per view.
                    if (gcNamedView.VisibleDimensions.Contains(gcMyFreewayDimension))
                    {
                        FIDeleteVisibilityForNVRequest fiRequest = new FIDeleteVisibilityForNVRequest(
                            this.GetFreewayDocument(),
                            this.GetFreewayComponent(),
                            gcNamedView,
                            gcMyFreewayDimension);
                        this.QueueRequest(fiRequest);
                    }
                }
            }
           
            
        }


        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected override void Dispose( bool p )
        {
            if ( p )
            {
                try
                {
                }
                finally
                {
                    base.Dispose( true );
                }
            }
            else
            {
                base.Dispose( false );
            }
        }
    }
}
