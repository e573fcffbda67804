using System;
using System.Collections.Generic;

using Autodesk.Catalyst.Freeway.Components.FreewayFramework;
using Autodesk.Catalyst.Freeway.Components.FITransaction;
using Autodesk.Catalyst.Freeway.Components.FIDwg;
using Autodesk.Catalyst.Freeway.Components.FIDwgUtility;
using Autodesk.Catalyst.Freeway.Components.FIBodyUtil;
using Autodesk.Catalyst.Freeway.Components.FIModeling;

using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Components.Body.Objects;


namespace Autodesk.Catalyst.Freeway.Components.SketchingRequests
{
    /// <summary>
    /// 
    /// This request is used to Paste the 3D AutoCAD Geometry Bodies and Component Instances
    /// into the target container of type FreewayComponent. The other details that are required are
    /// filepath of AutoCAD file being copied from, and the occurence path to the target container of type FreewayComponent.  
    /// 
    /// </summary>
    public class PasteAutoCAD3DGeomRequest : Request
    {

       #region Members

        FreewayDocument mDocument;
        FreewayOccurrencePath mTargetPath;

        string mAutoCADFilePath = string.Empty;

        Dictionary<FreewayComponentInstance, FreewayBody> mCIBodies = new Dictionary<FreewayComponentInstance, FreewayBody>();

        List<FreewayBody> mBodies = new List<FreewayBody>();
       #endregion

        #region Constructor

        public PasteAutoCAD3DGeomRequest(FreewayDocument document, string filePath, FreewayOccurrencePath targetPath)
        {
            if (document == null)
            {
                throw new ArgumentException("Parameter document cannot be null");
            }

            mDocument = document;
            mAutoCADFilePath = filePath;
            mTargetPath = targetPath;
        }

        #endregion

        #region Public Properties

        public FreewayDocument FreewayDocument
        {
            get { return mDocument; }
        }

        public Dictionary<FreewayComponentInstance, FreewayBody> CIBodies
        {
            get { return mCIBodies; }
        }

        public List<FreewayBody> Bodies
        {
            get { return mBodies; }
        }

       #endregion


        #region Override Methods

        public override void Execute(ref FreewayStatus status)
        {
             // The emptiness check is taken before LoadDWG runs, so it reflects the target's
             // bodies as they were before this paste.
             FreewayComponent targetComp = mTargetPath.LeafFreewayComponent;
             bool bEmptyComponent = (targetComp.Bodies.Count == 0);
             // LoadDWG fills mCIBodies with instance-to-body pairs and mBodies with loose bodies;
             // everything below reads only these two collections.
             FIRealDwg.LoadDWG(mAutoCADFilePath, mTargetPath.LeafComponentInstance, ref mCIBodies, ref mBodies, ref status);

            // create Body Transaction for Paste operation 

            if (bEmptyComponent && (mCIBodies.Count == 1))
            {
                // Empty component case -
                // Create a transaction of replacing whole geometry

                // add body to targetComp

                FreewayBody fwBody = null;
                // Only the first dictionary entry is taken; the branch condition guarantees there
                // is exactly one.
                foreach (KeyValuePair<FreewayComponentInstance, FreewayBody> entry in mCIBodies)
                {
                    FreewayBody fwbody = entry.Value;
                    fwBody = fwbody;
                    break;
                }
                // Recording is switched on before any block is written so every append below falls
                // inside one undo unit; it must be switched off again once the transactions are
                // created.
                FIDwgUtil.EnableUndoRecording();       // Must be done this way so updates to child component of first include 
                                                        // contribute to the undo in a unitary manner.
                if (fwBody != null)
                {
                    ulong bodyHandle = 0;
                    FreewayProviderInformationForBody providerInfo = fwBody.ProviderInformation as Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayProviderInformationForBody;

                    // The body goes straight into the target's own block, so no new block or
                    // occurrence path is made in this branch.
                    FIRealDwg.AppendBodyToBlock(providerInfo.mBodyID, targetComp.BlockHandle, ref bodyHandle, FIBodyUtility.IsSurfaceBody(providerInfo.mBodyID));
                    // The handle returned by the append is stored on the body so later operations
                    // can find the written entity.
                    providerInfo.SolidHandle = bodyHandle;
                }

                // Loose bodies go into the same block as the single instance body.
                foreach (FreewayBody fwbody in mBodies)
                {
                    if (fwbody != null)
                    {
                        ulong bodyHandle = 0;
                        FreewayProviderInformationForBody providerInfo = fwbody.ProviderInformation as Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayProviderInformationForBody;

                        FIRealDwg.AppendBodyToBlock(providerInfo.mBodyID, targetComp.BlockHandle, ref bodyHandle, FIBodyUtility.IsSurfaceBody(providerInfo.mBodyID));
                        providerInfo.SolidHandle = bodyHandle;
                    }
                }

                // Create the transaction in existing component semantic, which should work for both Undo and Redo if included file is not changed with the operation            
                new PasteAutoCAD3DBodyTransaction(mDocument, targetComp, fwBody, mBodies);

                // Created only after all appends, so it marks the file as modified with every new
                // entity already in it.
                FIRealDWGTransaction change = new FIRealDWGTransaction(FreewayDocument, false);

                // Must pair with the EnableUndoRecording call above; leaving recording on would
                // fold later edits into this paste.
                FIDwgUtil.DisableUndoRecording();       // See comment above on EnableUndoRecording.
            }

            else
            {
                // NB: Need to add a Tranasction here and not let Redo go ahead without it, because its replaying will cause problem
                // DwgRedo will confuse the state reconstruction.  This transaction will be the cause that side tables are updated properly 
                // (See issue #61722 for further explanation)  When in doubt, create a new transaction class rather than stepping on the semantic of another
                // one.

                List<FreewayOccurrencePath> occurenceList = new List<FreewayOccurrencePath>();


                List<UInt64> handleList = new List<UInt64>();


                // This branch runs when the target already has bodies or the load produced no
                // pairs or more than one, so each instance body gets a block of its own.
                FIDwgUtil.EnableUndoRecording();        // Pasting into an existing instanced component. CI's get added to included
                                                        // <<file>>, and we need the undo/redo to work for them as unitary transactions.
                foreach (KeyValuePair<FreewayComponentInstance, FreewayBody> entry in mCIBodies)
                {
                    FreewayBody fwbody = entry.Value;

                    if (fwbody != null)
                    {
                        // Maintain occurence path to component instance reference
                        // add it to target path Component Instance, and add  occurrence path,component instance and block to Side Tables

                        FreewayComponent checkComponent = entry.Key.Child as FreewayComponent;

                        //  Add CI to Target Path comp

                        UInt64 newBlockHandle = 0;

                        // Each pasted instance gets a new block named after its child component;
                        // that component's BlockHandle is then overwritten with the new block.
                        FIDwgUtil.CreateDwgBlock(ref newBlockHandle, checkComponent.FreewayName);

                        checkComponent.BlockHandle = newBlockHandle;

                        UInt64 bodyHandle = 0;
                        FreewayProviderInformationForBody providerInfo = fwbody.ProviderInformation as Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayProviderInformationForBody;

                        // Append body to the block created
                        FIRealDwg.AppendBodyToBlock(providerInfo.mBodyID, newBlockHandle, ref bodyHandle, FIBodyUtility.IsSurfaceBody(providerInfo.mBodyID));
                        providerInfo.SolidHandle = bodyHandle;

                        // Establish occurrence path to CI.
                        FreewayOccurrencePath occPath = new FreewayOccurrencePath(mTargetPath);
                        // The occurrence path is the target path extended by this instance, one
                        // level deeper than the target.
                        occPath.Push(entry.Key);

                        // Store occurence path in side table
                        FIModelingUtil.AddOccurrencePathAndBlockRef(entry.Key.Child as Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayComponent, occPath);

                        // Populate Occurrence Path and Handle Lists for Transaction
                        occurenceList.Add(occPath);

                        // The handle is read after the path is registered, and is kept at the same
                        // index as occPath so Redo can pair them again.
                        ulong handle = mDocument.GetHandle(occPath);
                        handleList.Add(handle);
                    }
                }

                // Loose bodies are appended to the target's existing block, not to any of the new
                // blocks.
                foreach (FreewayBody fwbody in mBodies)
                {
                    if (fwbody != null)
                    {
                        UInt64 bodyHandle = 0;
                        FreewayProviderInformationForBody providerInfo = fwbody.ProviderInformation as Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayProviderInformationForBody;

                        FIRealDwg.AppendBodyToBlock(providerInfo.mBodyID, targetComp.BlockHandle, ref bodyHandle, FIBodyUtility.IsSurfaceBody(providerInfo.mBodyID));
                        providerInfo.SolidHandle = bodyHandle;
                    }

                }

                // Body Transaction for just copied Bodies list
                new PasteAutoCAD3DBodiesTransaction(mDocument, targetComp, mCIBodies, mBodies);

                // Create Occurence Path and Handle Update Transaction (Mainly for paste inside resuable components)


                new UpdateOccPathHandleTransaction(FreewayDocument, occurenceList, handleList);

                // Commit the transaction by marking entire file as modified            

                FIRealDWGTransaction change = new FIRealDWGTransaction(FreewayDocument, false);

                // Must pair with the EnableUndoRecording call above; it comes after all three
                // transactions so they share one recorded unit.
                FIDwgUtil.DisableUndoRecording();   // We are done with the transaction work for the CI updates and other updates
                                                    // included in the Transaction above, so we should stop recording since
                                                    // we are confident that the undo and redo is now covered.
            }
        }

        /// <summary>
        /// Using the UpdateUI method we refresh the model as the last step in the 
        /// paste process -- this is to ensure that it is smooth with no interruptions
        /// </summary>
        public override void UpdateUI(FreewayStatus status)
        {
            // only refresh the model here
            FreewayDocument.Application.CommandManager.UpdateUI(); 
        }

       #endregion
    }

    /// <summary>
    /// Temp Transaction for Paste operation (Mostly for Parts)
    /// </summary>
    internal class PasteAutoCAD3DBodyTransaction : FreewayTransaction
    {
       #region Constructor
        /// <summary>
        /// Adds body:
        ///     for 3D, body to empty Freeway Part.
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="body"></param>
        internal PasteAutoCAD3DBodyTransaction(FreewayDocument doc, FreewayComponent pasteContainer, FreewayBody pastedBody, List<FreewayBody> Bodies)
            : base(doc, false)
        {
            // The caller's list is kept by reference, not copied, so later changes to it also
            // change what Undo and Redo touch.
            mPasteContainer = pasteContainer;
            mPastedBody = pastedBody;
            mBodies = Bodies;

        }

        #endregion

        #region Members
        FreewayBody mPastedBody;
        FreewayComponent mPasteContainer;
        List<FreewayBody> mBodies = new List<FreewayBody>();
        #endregion

       #region Override Methods
        /// <summary>
        /// Since it's a simple list of entities, just remove the component/entities(s)
        /// added previously.
        /// </summary>
        public override void Undo()
        {
            // Removes the single body plus all loose bodies; when there are no loose bodies, only
            // the one body is affected.
            mPasteContainer.Bodies.Remove(mPastedBody);
            foreach (FreewayBody body in mBodies)
            {
                mPasteContainer.Bodies.Remove(body);
            }
        }

        /// <summary>
        /// Add back the component/entities that was removed for Undo.
        /// </summary>
        public override void Redo()
        {

           // Redo adds back in the same order Execute appended: the single body first, then the
           // loose bodies.
           mPasteContainer.Bodies.Add(mPastedBody);
           foreach (FreewayBody body in mBodies)
            {
                mPasteContainer.Bodies.Add(body);
            }
        }

        public override uint Size
        {
            get
            {
                // A fixed size, not measured from the bodies held.
                return 100;
            }
        }
       #endregion
    }


    /// <summary>
    /// Amalgamated Transaction which is temporary structural transaction, used for paste operation
    /// </summary>
    internal class PasteAutoCAD3DBodiesTransaction : FreewayTransaction
    {
       #region Constructor

       /// <summary>
        /// Adds body(ies):
        ///     for 3D, body (or bodies) to empty Freeway Part.
       /// </summary>
       /// <param name="doc"></param>
       /// <param name="body"></param>
       internal PasteAutoCAD3DBodiesTransaction(FreewayDocument doc, FreewayComponent pasteContainer, Dictionary<FreewayComponentInstance, FreewayBody> CIBodies, List<FreewayBody> Bodies): base(doc, false)
        {
            mPasteContainer = pasteContainer;
            mCIBodies = CIBodies;
            mBodies = Bodies;

        }
        #endregion

        #region Members
        FreewayComponent mPasteContainer;
        Dictionary<FreewayComponentInstance, FreewayBody> mCIBodies = new Dictionary<FreewayComponentInstance, FreewayBody>();
        List<FreewayBody> mBodies = new List<FreewayBody>();    //initial collection of bodies added to document. saved to be called again undo and redo
       #endregion

       #region Override Methods
        /// <summary>
        /// Since it's a simple list of entities, just remove the component/entities(s)
        /// added previously.
       /// </summary>
       public override void Undo()
        {
            foreach (KeyValuePair<FreewayComponentInstance, FreewayBody> entry in mCIBodies)
            {

                // Undo removes whole instances from the container; the blocks made for them are
                // not touched here.
                mPasteContainer.ReferencedComponentInstances.Remove(entry.Key);
            }
            foreach (FreewayBody body in mBodies)
            {
                mPasteContainer.Bodies.Remove(body);
            }

        }

       /// <summary>
       /// Add back the component/entities that was removed for Undo.     
       /// </summary>
       public override void Redo()
       {

            foreach (KeyValuePair<FreewayComponentInstance, FreewayBody> entry in mCIBodies)
            {

                // The instances are added back as references only; the blocks and side-table paths
                // are restored by UpdateOccPathHandleTransaction.
                mPasteContainer.ReferencedComponentInstances.Add(entry.Key);
            }
           foreach (FreewayBody body in mBodies)
           {
               mPasteContainer.Bodies.Add(body);
           }
       }

       public override uint Size
        {
            get
            {
                return 100;          // size does not seem to matter, but is put it for completeness
            }
        }
       #endregion
    }


    /// <summary>
    /// Temporary Transaction for updating occurence paths and handle which are added while Pasting CI into an instanced component (Mostly for Assemblies)
    /// </summary>
    public class UpdateOccPathHandleTransaction : FreewayTransaction
    {
       #region Constructor
        public UpdateOccPathHandleTransaction(FreewayDocument doc, List<FreewayOccurrencePath> occList, List<UInt64> handleList)
            : base(doc, false)
        {
            mOccurenceList = occList;
            mHandleList = handleList;
        }
       #endregion

       #region Methods
        private List<FreewayOccurrencePath> mOccurenceList;
        private List<UInt64> mHandleList;

       /// <summary>
       /// Remove the entries from the side table
       /// </summary>
        public override void Undo()
        {
            FreewayDocument doc = Document as FreewayDocument;
            { 
                // Runs through paths only; the handles are kept for Redo.
                for (int index = 0; index < mOccurenceList.Count; index++)
               {
                    FreewayOccurrencePath path = mOccurenceList[index];
                    doc.RemoveOccurrencePath(path);
				}
			}
        }

	   /// <summary>
	   /// Add back the entries from the side table
	   /// </summary>
        public override void Redo()
        {
            FreewayDocument doc = Document as FreewayDocument;
            { 
                for (int index = 0; index < mOccurenceList.Count; index++)
               {
                    FreewayOccurrencePath path = mOccurenceList[index];
                    
                    // Relies on handleList being index-aligned with occList and of equal length,
                    // as Execute builds both together.
                    ulong handle = mHandleList[index];

                    // Restores each path with the handle captured at paste time rather than a
                    // fresh one.
                    doc.AddOccurrencePath(path, handle);
                }
            }
        }

        public override uint Size
        {
            get
            {
                return 100;
            }
        }
       #endregion
 
   }

}
