/*
 * Deletes a component instance from its parent and removes the drawing tags of every place it
 * occurs in the model. Execute finds all occurrence paths of the instance from the active 3D
 * sheet's root, saves its index in the parent, and asks the document to delete it. On success,
 * with undo recording on, UpdateOccurrencePathOnDelete removes the tags and occurrence paths of
 * the instance and of its nested sub-assemblies, collecting copies of the paths and the tag
 * handles. These, together with the index, go into the delete transaction. PostExecute refreshes
 * dimensions before assembly constraints, the reverse of the base order.
 */
using System.Collections.Generic;
using Autodesk.Catalyst.Freeway.PlugIns;
using Autodesk.Catalyst.Freeway.Components.FreewayFramework;
using Autodesk.Catalyst.Freeway.Components.FITransaction;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.Components.Browser.PlugIn;
using System;
using System.Linq;

using Autodesk.Catalyst.Freeway.Components.FIAssemblyUtil;
using Autodesk.Catalyst.Freeway.Components.FIDwg;
using Autodesk.Catalyst.Freeway.Components.FIDwgUtility;
using Autodesk.Catalyst.Freeway.Components.FIModeling;
using Autodesk.Catalyst.Freeway.Components.FIUtility;
using Autodesk.Catalyst.Freeway.Components.FITag;
using Autodesk.Catalyst.Freeway.Components.FISketchUtil;
using Autodesk.Catalyst.Freeway.Components.ComponentUtility;

using Autodesk.Catalyst.Components.Model.Objects;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
    public class FIDeleteComponentInstanceRequest 
		: FICompInstModificationRequest
    {
        /// <summary>
        /// Stays null until a delete succeeds, then holds the removed paths that are handed to the
        /// transaction.
        /// </summary>
        List< FreewayOccurrencePath > mAllOccurencePathsRemoved = null;

        Autodesk.Catalyst.Components.Core.Utility.PathedObject mToDelete;      
        public FIDeleteComponentInstanceRequest( FreewayDocument                               gcDocument,
                                                 FreewayComponent                              gcComponent, 
                                                 Autodesk.Catalyst.Components.Core.Utility.PathedObject pToDelete        )
            : base( gcDocument, gcComponent )
        {
            bool succeed = false;
            try
            {
                this.mToDelete = pToDelete;
                // Preview is forced off after the base constructor has run, so this delete is
                // always a real change.
                base.Preview = false;
                succeed = true;
            }
            finally
            {
                // need to dispose member variables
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
            // Nothing happens for an empty pathed object or for an instance with no parent, and no
            // status code is added in either case.
            if( this.mToDelete.Object != null )
            {
                ComponentInstance gcInstance = 
					(ComponentInstance)( this.mToDelete.Object );
                FreewayDocument gcDocument;

				// Check to ensure the instance has a parent
                if( gcInstance.Parent != null )
                { 
                    Int32 mInstLocation;

                    #region IdTag
                    // Updating occurrence paths
                    ModelSheet3D sh = (ModelSheet3D)this.GetFreewayDocument().ActiveModelSheet;
                    Model mod = sh.Model;
                    FreewayOccurrencePath gcOccurenceToCheck = new FreewayOccurrencePath();
                    List<FreewayOccurrencePath> gctOccurencesFound = new List<FreewayOccurrencePath>();

                    // Fills gctOccurencesFound, starting from the model's root instance and the
                    // empty path built above. These are the paths whose tags are removed after a
                    // successful delete.
                    Components.ComponentUtility.ComponentUtil.RecursivelyFindInstance(gcInstance, mod.ComponentInstance, gcOccurenceToCheck, 
                                                                                       gctOccurencesFound);

                    List<FreewayOccurrencePath> gctOccurenceToCheck = new List<FreewayOccurrencePath>();
                    List<ulong> gctAllHandlesForRemovedTags = new List<ulong>();

                    // Get the info that will be required for the undo once the instance has been deleted.
                    mInstLocation = 
                        gcInstance.Parent.ReferencedComponentInstances.FindIndex( 
                            gcInstance );

                    // Get the handle for the current document.
                    gcDocument = GetFreewayDocument( );

                    // Delete the instance from the parent component
                    bool bDelete = gcDocument.DeleteInstance( 
                        (FreewayComponentInstance)gcInstance );
                    // When the delete fails no transaction is created, and the tags and occurrence
                    // paths are left as they were.
                    if( false == bDelete )
                    {
                        // The failure is reported through the status passed in by reference, and
                        // Execute does not throw for it.
                        FreewayErrorCode stat = new FreewayErrorCode( 
                            Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects.Properties.FreewayStatusCodes.
                            FWY_ERROR_DELETE_COMPONENT_FAILED );
                        status.AddStatusCode( stat );
                    }
                    else
                    { 
                        FIDwgUtil.EnableUndoRecording();
                        // Tag removal falls inside the undo-recording window. The two lists passed
                        // in start empty and are filled by this call.
                        UpdateOccurrencePathOnDelete(gcInstance, gctOccurencesFound, gctOccurenceToCheck, gctAllHandlesForRemovedTags);
                    
                        #endregion

                        // The field and gctOccurenceToCheck refer to the same list.
                        // gctAllHandlesForRemovedTags runs parallel to it, so entry i is the tag
                        // handle for path i.
                        mAllOccurencePathsRemoved = gctOccurenceToCheck;

                        FIDwgUtil.DisableUndoRecording();

                        // Built after recording is disabled, using the request's preview flag,
                        // which is false here.
                        FIRealDWGTransaction fiRealDWGTransaction = 
                            new FIRealDWGTransaction( gcDocument,
                                                      base.Preview );
                        
                        // Create a new FIComponentInstanceDeleteTransaction that will insert the instance 
                        // back into the document once undo executes.
                        FIComponentInstanceDeleteTransaction fiTransaction = 
                            new FIComponentInstanceDeleteTransaction( gcDocument, 
                                                                      (FreewayComponentInstance)gcInstance,
                                                                      mInstLocation,
																	  this.mAllOccurencePathsRemoved,
																	  gctAllHandlesForRemovedTags,
                                                                      base.Preview );


                        // Check if the instance to be deleted is a favorite , if so we need to
                        // create a branch for it from the favorites tab .
                        FreewayDocument doc = GetFreewayDocument();
                        IBrowserControl bctrl = FreewayBrowserPlugIn.BrowserManager.GetBrowserControlFor(doc);
                        bctrl.BrowserEventHandler.RemoveDeletedObjectFromFavoritesAndCreateTransaction(gcInstance);
                    }
                }
            }
        }

        public override void 
        PostExecute( ref FreewayStatus status )
        {
            // Dimensions are refreshed before assembly constraints, and unlike the base no
            // instance-modification transaction is created here.
            UpdateDimension( status );
            UpdateAssemblyConstraints( status );
        }

        /// <summary>
        /// For each path, deletes the tag block reference, removes the path from the document, and
        /// stores a copy of the path plus its handle. It then descends into each child instance
        /// that has its own Child, pushing that instance onto every path, recursing, and popping it
        /// again. Copies are stored because the same path objects keep changing as the walk goes
        /// on. Example: the instance occurs at two paths and holds a sub-assembly S and a part. The
        /// two paths are handled, then S is pushed onto both and the two extended paths are
        /// handled. The part is skipped, giving four paths and four handles.
        /// </summary>
        private 
        void 
        UpdateOccurrencePathOnDelete( ComponentInstance               componentInst,
                                      List< FreewayOccurrencePath >   occurrenceList,
                                      List< FreewayOccurrencePath >   allOccurencesRemoved,
                                      List< ulong >                   allHandlesRemoved     )
        {
            foreach(FreewayOccurrencePath eachOccurence in occurrenceList)
            {
                ulong tagHandle = GetFreewayDocument().GetHandle(eachOccurence);
                // The handle is fetched while the path is still registered in the document, before
                // RemoveOccurrencePath.
                FIDwgUtil.DeleteBlockReference(tagHandle, true);

                GetFreewayDocument().RemoveOccurrencePath(eachOccurence);

                allOccurencesRemoved.Add(new FreewayOccurrencePath(eachOccurence));
                allHandlesRemoved.Add(tagHandle);
            }

            // Traverse for child instances
            foreach (ComponentInstance eachInst in componentInst.Child.ReferencedComponentInstances)
            {
                // if its assembly
                if(eachInst.Child != null)
                {
                    foreach (FreewayOccurrencePath eachOccurence in occurrenceList)
                    {
                        // Every path gets the same child appended. The Pop loop below must match
                        // this Push so the caller's paths come back unchanged.
                        eachOccurence.Push(eachInst);
                    }

                    UpdateOccurrencePathOnDelete(eachInst,
                                                 occurrenceList, 
                                                 allOccurencesRemoved,
                                                 allHandlesRemoved    );

                    foreach (FreewayOccurrencePath eachOccurence in occurrenceList)
                    {
                        eachOccurence.Pop();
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
