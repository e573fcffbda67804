using System;
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Body.Objects;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Freeway.Components.FreewayFramework;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

namespace Autodesk.Catalyst.Freeway.Components.ComponentRequests
{
   #region AddToFavoritesRequest
   /// <summary>
   /// AddToFavoritesRequest
   /// </summary>
   public class AddToFavoritesRequest : BaseComponentRequest
   {
      private FreewayFavorites mFolder;
      private List<PathedObject> mObjsToAdd;

      /// <summary>
      /// Reset to true after each Execute, so turning it off applies to one call only.
      /// </summary>
      private bool mbKeepUndoTransaction = true;

      /// <summary>
      /// AddToFavoritesRequest Constructor
      /// </summary>
      /// <param name="fwDoc"></param>
      /// <param name="folder"></param>
      /// <param name="objsToAdd"></param>
      public AddToFavoritesRequest(FreewayDocument fwDoc, FreewayFavorites folder, List<PathedObject> objsToAdd)
         : base(fwDoc)
      {
         mFolder = folder;
         mObjsToAdd = objsToAdd;
      }

      /// <summary>
      /// Keep Undo Transaction
      /// </summary>
      public bool KeepUndoTransaction
      {
         set { mbKeepUndoTransaction = value; }
      }

      /// <summary>
      /// Execute AddToFavoritesRequest
      /// </summary>
      /// <param name="status"></param>
      public override void Execute(ref FreewayStatus status)
      {
         FreewayDocument fullyExpandedDoc = FreewayDocument;

         // * get the selection set from this doc
         Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects.SelectionSet.FreewaySelectionSet selSet = fullyExpandedDoc.SelectionSet;

         List<PathedObject> facePathedObjectsDroppedOntoTarget = new List<PathedObject>();


         // * setup the undo list
         List<IFreewayBrowserObject> tList = new List<IFreewayBrowserObject>();

         // * first add all the non-face objects to the favorites folder
         foreach (PathedObject po in mObjsToAdd)
         {
            // Browser objects go straight into the folder; faces are gathered for one face set.
            if (po.Object is IFreewayBrowserObject)
            {
               mFolder.Add(po.Object as IFreewayBrowserObject);
               tList.Add(po.Object as IFreewayBrowserObject);
            }
            else if (po.Object is FreewayFace)
            {
               facePathedObjectsDroppedOntoTarget.Add(po);
            }
         }

         // * create a new FreewayFaceSet if necessary
         if (facePathedObjectsDroppedOntoTarget.Count > 0)
         {
            // All dropped faces share a single new face set, added to the folder as one entry.
            FreewayFaceSet faceSet = new FreewayFaceSet(FreewayDocument, mFolder);
            foreach (PathedObject facePO in facePathedObjectsDroppedOntoTarget)
            {
               Face selFace = facePO.Object as Face;
               FreewayProviderInformationForFace providerInfo = selFace.ProviderInformation as FreewayProviderInformationForFace;
               // Assumes every face carries Freeway provider information; anything else throws
               // here.
               faceSet.AddFace(providerInfo.mFaceID); 
            }
            mFolder.Add(faceSet);
            // * and undo list up the face sets
            tList.Add(faceSet);
         }

         // * create a undo transaction unless someone doesn't want one
         if (mbKeepUndoTransaction)
         {
            // Undo removes exactly the objects in tList, including the new face set.
            AddToFavoritesRequestTransaction command = new AddToFavoritesRequestTransaction(FreewayDocument, tList, mFolder);
         }
         // Restored so the next Execute records undo again unless told otherwise.
         mbKeepUndoTransaction = true;
      }
   }
   #endregion
}
