/*
 * Records a multi-body modeling change as an undoable transaction. It keeps copies of the affected
 * body ids and bodies, two kernel delta-state pointers that mark the history stream before and
 * after the change, and lists of face ids that were deleted, created and modified. Undo and
 * UndoForDiscard point the history stream back to the before state, Redo points it to the after
 * state, and each then refreshes the scene nodes from the face lists. The face lists start empty
 * and are filled through the Set methods after construction. Annotation plane locations are
 * captured at construction and written back only on discard.
 */
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.Components.FITag;
using Autodesk.Catalyst.Freeway.Components.FITransaction;
using Autodesk.Catalyst.Freeway.Components.FIModeling;
using Autodesk.Catalyst.Freeway.Components.FIBodyUtil;
using Autodesk.Catalyst.Freeway.Components.FIAssemblyUtil;

using Autodesk.Catalyst.Components.Framework.Objects;

using System;
using System.Collections.Generic;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
    public class FIASMMultiBodyTransaction : FIFreewayTransaction
    {
        /// <summary>
        /// Both body lists are copied in the constructor, so later changes to the caller's lists do
        /// not reach this transaction.
        /// </summary>
        private List<TagIdType> mgcBodyIds;
        private List<FreewayBody> mgcFreewayBodies;

        //unmanaged
        private unsafe DELTA_STATE* mpBefore;
        /// <summary>
        /// PerformUndo installs mpBefore into the history stream and Redo installs mpAfter.
        /// </summary>
        private unsafe DELTA_STATE* mpAfter;

        //managed
        private List<System.Int64> mFacesDeleted;
        private List<System.Int64> mFacesCreated;
        /// <summary>
        /// These lists are passed to UpdateSceneNode on undo and on redo, with deleted and created
        /// in opposite orders for the two directions.
        /// </summary>
        private List<System.Int64> mFacesModified;

        // Indicates whether SMI manages the history stream entirely. If this is false,
        // then the application must make decisions about when the stream is restored to the
        // state before the transaction is performed.
        private bool mbSMIManagedHistory;

        /// <summary>
        /// Holds the Components property's result, built on first access and reused afterwards.
        /// </summary>
        private List<FreewayComponent> mComponents;

        //
        // Since we don't restore annotation plane locations using the hisotry,
        // we have to do it ourselves.
        //
        private Dictionary<FreewayAnnotationPlane, BoundedPlane> mAnnotationPlaneOriginalLocations;

        /// <summary>
        /// A sequence number taken from the shared Module1.agt counter.
        /// </summary>
        private int mId;

        public unsafe FIASMMultiBodyTransaction(TransactionManager gcTransactionManager,
                                          FreewayDocument gcFreewayDocument,
                                          List<TagIdType> gcBodyIds,
                                          List<FreewayBody> gcFreewayBodies,

                                          long pBefore,
                                          long pAfter,

                                          bool bForPreview,
                                          bool bSMIManagedHistory)
            : base(gcFreewayDocument, bForPreview)
        {

            // If any step below throws, the finally block disposes the partly built transaction
            // before the exception propagates.
            bool bIsOkay = false;
            try
            {
                mgcBodyIds = new List<TagIdType>(gcBodyIds);
                mgcFreewayBodies = new List<FreewayBody>(gcFreewayBodies);

                mpBefore = (DELTA_STATE*)pBefore;
                mpAfter = (DELTA_STATE*)pAfter;
                mbSMIManagedHistory = bSMIManagedHistory;

                mFacesDeleted = new List<System.Int64>();
                mFacesCreated = new List<System.Int64>();
                mFacesModified = new List<System.Int64>();

                mAnnotationPlaneOriginalLocations = new Dictionary<FreewayAnnotationPlane, BoundedPlane>();
                // Snapshots the location of each root annotation plane, because the history stream
                // does not restore these locations. Add throws on a duplicate plane, which
                // triggers Dispose through the flag above.
                foreach (FreewayAnnotationPlane annotationPlane in gcFreewayDocument.RootComponent.AnnotationPlanes)
                {
                    mAnnotationPlaneOriginalLocations.Add(annotationPlane, annotationPlane.Location);
                }

                // Reads the shared counter and then increments it. For example, if agt is 5, this
                // transaction gets id 5 and the next one gets 6.
                mId = Module1.agt;
                ++Module1.agt;

                bIsOkay = true;
            }
            finally
            {
                if (!bIsOkay)
                {
                    this.Dispose();
                }
            }
        }

        public List<System.Int64> GetFacesDeleted()
        {
            return mFacesDeleted;
        }

        public List<System.Int64> GetFacesCreated()
        {
            return mFacesCreated;
        }

        public List<System.Int64> GetFacesModified()
        {
            return mFacesModified;
        }

        /// <summary>
        /// Each setter appends and never replaces, so passing the same list twice duplicates its
        /// entries.
        /// </summary>
        public void SetFacesDeleted(List<System.Int64> gcFacesDeleted)
        {
            foreach (System.Int64 s in gcFacesDeleted)
            {
                mFacesDeleted.Add(s);
            }
        }

        public void SetFacesCreated(List<System.Int64> gcFacesCreated)
        {
            foreach (System.Int64 s in gcFacesCreated)
            {
                mFacesCreated.Add(s);
            }
        }

        public void SetFacesModified(List<System.Int64> gcFacesModified)
        {
            foreach (System.Int64 s in gcFacesModified)
            {
                mFacesModified.Add(s);
            }
        }

        /// <summary>
        /// Changing this alters whether a preview undo reinitializes the history stream in
        /// PerformUndo.
        /// </summary>
        public bool SMIManagedHistory
        {
            get
            {
                return mbSMIManagedHistory;
            }
            set
            {
                mbSMIManagedHistory = value;
            }
        }

        public int GetId()
        {
            return mId;
        }

        //
        // Base functions
        //
        public override void Undo()
        {
            // Passing false skips the discard-only step of restoring annotation plane locations.
            PerformUndo(false);
        }

        public override void PostUndo()
        {
            UpdateDimension();

            FreewayDocument gcFreewayDocument = (FreewayDocument)this.Document;
            gcFreewayDocument.UpdateAppearance();
            gcFreewayDocument.UpdatePhysicalProperty();
        }

        // Execute undo to discard changes to the model in preparation for closing the model
        public override void UndoForDiscard()
        {
            // Clearing the flag makes PerformUndo reset the stream to mpBefore even for a preview
            // transaction.
            mbSMIManagedHistory = false;
            PerformUndo(true);
        }

        public override unsafe void Redo()
        {
            //
            // Restore the kernel's pointer to the current delta state
            //
            Module1.InitHistoryStream((HISTORY_STREAM*)((FreewayDocument)Document).ExternalDatabaseInfo.GetHistoryStream(), mpAfter);

            if (!Preview)
            {
                //
                // During preview, we do not update kernel datastructures nor trigger a view redraw
                //
                //
                // Update GL
                // 
                FIModelingUtil.UpdateSceneNode(mgcBodyIds,
                                               mgcFreewayBodies,
                                               mFacesCreated,
                                               mFacesDeleted,
                                               mFacesModified, 
                                               null,
                                               null,
                                               true,
                                               false,
                                               null,
                                               null);
            }

        }

        public override void PostRedo()
        {
            // The Components getter builds its cached list on the first call.
            foreach (FreewayComponent component in Components)
            {
                // Redo seems to lose track of what the brosweir tree looks like.
                // Refresh it.
                component.Features.UpdateBrowser(true);
            }

            UpdateDimension();

            FreewayDocument gcFreewayDocument = (FreewayDocument)this.Document;
            gcFreewayDocument.UpdateAppearance();
            gcFreewayDocument.UpdatePhysicalProperty();

        }

        public override uint Size
        {
            get
            {
                // The size is reported as 16 whatever the number of bodies or faces.
                return 16;
            }
        }

        public List<FreewayComponent> Components
        {
            get
            {   
                // Bodies whose Owner is not a FreewayComponent are skipped, and each component is
                // added once, in first-seen order. For example, two bodies owned by A and one
                // owned by B give [A, B]. mgcFreewayBodies is assigned only in the constructor, so
                // the cached list stays consistent with it.
                if (mComponents == null)
                {
                    mComponents = new List<FreewayComponent>(1);

                    foreach (FreewayBody freewayBody in mgcFreewayBodies)
                    {
                        FreewayComponent component = (freewayBody.Owner as FreewayComponent);
                        if (null != component)
                        {
                            if (!mComponents.Contains(component))
                            {
                                mComponents.Add(component);
                            }
                        }
                    }
                }
                return mComponents;
            }
        }

        private unsafe void PerformUndo(bool bForDiscard)
        {
            // Only restore history state when not previewing, or when discarding..
            // If performing a preview, the SMI managed history has already been restored for the previewing.
            // If we're discarding, we need to restore the history, regardless of SMI knowledge of history state.
            //
            bool bRestoreHistory = bForDiscard || !Preview;
            HISTORY_STREAM* pHS = (HISTORY_STREAM*)((FreewayDocument)Document).ExternalDatabaseInfo.GetHistoryStream();
            // The stream is reset unless this is a preview whose history is SMI-managed. For
            // example, a plain Undo on a preview with the flag set skips the reset and the scene
            // update, and only reaches FreeHistoryStream.
            if (!mbSMIManagedHistory || !Preview)
            {
                Module1.InitHistoryStream(pHS, mpBefore);
            }

            if (bForDiscard)
            {
                // Must also restore the annotation plane locations
                foreach (var pairs in mAnnotationPlaneOriginalLocations)
                {
                    // Writes each stored BoundedPlane back onto its annotation plane.
                    pairs.Key.Location = pairs.Value;
                }
            }

            if (bRestoreHistory)
            {
                FIModelingUtil.UpdateSceneNode(mgcBodyIds,
                                               mgcFreewayBodies,
                                               mFacesDeleted,
                                               mFacesCreated,
                                               mFacesModified,
                                               null,
                                               null,
                                               true,
                                               false,
                                               null,
                                               null);

                UpdateDimension();

                FreewayDocument gcFreewayDocument = (FreewayDocument)this.Document;
                gcFreewayDocument.UpdateAppearance();
                gcFreewayDocument.UpdatePhysicalProperty();
            }
            // This runs for every preview undo, including a discard.
            if (Preview)
            {
                // Clear the markStack entries that began in the preview.
                Module1.FreeHistoryStream(pHS);
            }

        }
    }
}
