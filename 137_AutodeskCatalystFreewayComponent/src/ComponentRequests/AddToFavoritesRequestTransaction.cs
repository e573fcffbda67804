/*
 * Records objects added to a favorites folder so the addition can be undone and redone. Undo
 * removes each listed object from the folder and Redo adds each one back, with null entries
 * skipped both ways.
 */
using System;
using System.Collections.Generic;
using Autodesk.Catalyst.Freeway.Components.FreewayFramework;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

namespace Autodesk.Catalyst.Freeway.Components.ComponentRequests
{
   #region AddToFavoritesRequestTransaction
   /// <summary>
   /// AddToFavoritesRequestTransaction
   /// </summary>
   public class AddToFavoritesRequestTransaction : FreewayTransaction
   {
      /// <summary>
      /// This is the caller's list reference, not a copy, so later changes to that list show up
      /// here.
      /// </summary>
      private List<IFreewayBrowserObject> mListOfObjsToAdd;
      private FreewayFavorites mFolder;

      /// <summary>
      /// AddToFavoritesRequestTransaction Construcotr
      /// </summary>
      /// <param name="doc"></param>
      /// <param name="objsToAdd"></param>
      /// <param name="folder"></param>
      public AddToFavoritesRequestTransaction(FreewayDocument doc, List<IFreewayBrowserObject> objsToAdd, FreewayFavorites folder) 
         : base(doc, false)
      {
         mListOfObjsToAdd = objsToAdd;
         mFolder = folder;
      }

      /// <summary>
      /// Undo Request
      /// </summary>
      public override void Undo()
      {
         // Null entries are skipped so that one missing object does not stop the others from being
         // removed.
         foreach (IFreewayBrowserObject browser in mListOfObjsToAdd)
         {
            if (browser != null)
            {
               mFolder.Remove(browser);
            }
         }
      }

      /// <summary>
      /// Redo Request
      /// </summary>
      public override void Redo()
      {
         foreach (IFreewayBrowserObject browser in mListOfObjsToAdd)
         {
            if (browser != null)
            {
               mFolder.Add(browser);
            }
         }
      }

      /// <summary>
      /// Size
      /// </summary>
      public override UInt32 Size
      {
         // A fixed 100, whatever the number of objects in the list.
         get { return 100; }
      }
   }
    #endregion
   
}
