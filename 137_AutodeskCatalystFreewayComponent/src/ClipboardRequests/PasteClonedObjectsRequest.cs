/*
 * Pastes clipboard content by cloning it into a paste container. PasteObjectsRequest holds the
 * target document and target object, and it reaches the application clipboard through the
 * document. PasteClonedObjectsRequest takes the container from the target. It fills the clone
 * manager from the clipboard seed objects when nothing is queued, clones, and stores the clones on
 * the clipboard. It then lets subclasses act through PostClonePrePasteCallback, pastes into the
 * container and records what was pasted; any exception becomes a wrong-paste status code. The
 * sketch request falls back to the active sketch, and on success it builds an undo transaction
 * before the shared post-processing runs.
 */
using System.Collections.Generic;

using Autodesk.Catalyst.Freeway.Components.FreewayFramework;

using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Interfaces;
using Names = Autodesk.Catalyst.Components.Interfaces.Names;
using Autodesk.Catalyst.Components.Interfaces.Cloning;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects.Clipboard;
using System;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects.Properties;
using Autodesk.Catalyst.Components.Framework.Utilities;
namespace Autodesk.Catalyst.Freeway.Components.ClipboardRequests
{

   /// <summary>
   /// A class that is used when someone wants to paste stuff.
   /// it derives from a Request.
   /// this guy would be the guy to do the work for pasting things
   /// </summary>
   public abstract class PasteObjectsRequest : Request
   {

      /// <summary>
      /// The pathed object the user pasted onto; subclasses read it through PasteTarget.
      /// </summary>
      private PathedObject mPasteTargetPo = null;
      private FreewayDocument mPastedDocument = null;

      internal PasteObjectsRequest(FreewayDocument  pastedDoc, PathedObject pasteTarget)
      {
         mPastedDocument = pastedDoc;
         mPasteTargetPo = pasteTarget;
      }

      protected PathedObject PasteTarget
      {
         get
         {
            return mPasteTargetPo;
         }
      }
      protected FreewayDocument PastedDocument
      {
         get { return mPastedDocument; }
      }

      protected FreewayClipboard FreewayClipboard
      {
         get 
         {
             // Yields null when the application clipboard is of another type.
             return mPastedDocument.Application.Clipboard as FreewayClipboard;
         }
      }
   }

   public abstract class PasteClonedObjectsRequest : PasteObjectsRequest
   {
       private List<IStorageObject> mCloneOfClone = null;
       /// <summary>
       /// Set by the constructor only when the target object is an IPasteContainer. Subclasses may
       /// fill it in themselves when it is left null.
       /// </summary>
       protected IPasteContainer mPasteContainer = null;
       /// <summary>
       /// Null until a paste succeeds, and reset to null on failure. PostProcessClonedPaste relies
       /// on this to skip its work.
       /// </summary>
       protected List<IStorageObject> mPastedObjects = null;

      /// <summary>
      /// PasteClonedObjectsRequest
      /// </summary>
      /// <param name="pastedDoc"></param>
      /// <param name="target"></param>
      public PasteClonedObjectsRequest(FreewayDocument pastedDoc, PathedObject target) : base( pastedDoc, target)
      {
         // * set the paste container
         if (   target.Object is IPasteContainer)
         {
            // target and target.Object are used without a null check.
            mPasteContainer = target.Object as IPasteContainer;
         }
      }

      /// <summary>
      /// List of PasteClonedObjects
      /// </summary>
      public List<IStorageObject> PastedClonedObjects
      {
         get { return mPastedObjects; }
      }

      /// <summary>
      /// Paste the cloned objects
      /// </summary>
      /// <param name="status">status</param>
      protected void PasteClonedObjects(ref FreewayStatus status)
      {
         try
         {
            // * make sure we have a paste container
            if (mPasteContainer == null)
            {
               // Thrown inside the try block, so the caller sees the wrong-paste status code
               // rather than this exception.
               throw new Exception("Paste container is null");
            }

            // * make sure there are target objects first
            if (FreewayClipboard.SeedObjects == null)
            {
               // Only null is rejected here; an empty seed list passes.
               throw new Exception("Clip board empty");
            }

            // * make sure there is something there to paste
            if (CloneManager.Instance.ObjectToClone.Count == 0)
            {
               // The clone manager is refilled only when its queue is empty, so a queue set
               // earlier is cloned as it is. Seed objects that are not storage objects are
               // skipped, and if none remain the queue is left as it was.
               List<IStorageObject> storageObjects = new List<IStorageObject>(FreewayClipboard.ClonedObjects.Count);

               foreach (PathedObject po in FreewayClipboard.SeedObjects)
               {
                  if (po.Object is IStorageObject)
                  {
                     storageObjects.Add(po.Object as IStorageObject);
                  }
               }
               if (storageObjects.Count > 0)
               {
                  CloneManager.Instance.ObjectToClone = storageObjects;
               }
            }

            // * create the clone
            List<IStorageObject> clonedObjects = CloneManager.Instance.CloneObjects(true);

            // * Put the cloned objects on the clipboard
            FreewayClipboard.ClonedObjects = clonedObjects;
            // * do anything necessary in case the cloneAndPaste command
            PostClonePrePasteCallback();

            // * paste the cloned object into the target
            {
               // Subclasses can override GetPasteContainerContext to change what the container
               // receives.
               PasteContainerContext context = GetPasteContainerContext();
               mPasteContainer.Paste(context);
               // The clipboard list is read after Paste and copied into a new list, so a later
               // Clear on the clipboard leaves this record intact.
               mPastedObjects = new List<IStorageObject>(FreewayClipboard.ClonedObjects.Count);
               mPastedObjects.AddRange(FreewayClipboard.ClonedObjects);
            }
         }
         catch (Exception ex)
         {
            // Every exception from the steps above, including the two thrown explicitly, ends up
            // as this one code.
            status.AddStatusCode(new FreewayErrorCode(FreewayStatusCodes.FWY_ERROR_WRONG_PASTE));
            // Null tells PostProcessClonedPaste to return without doing anything.
            mPastedObjects = null;
         }
      }


      /// <summary>
      /// Gets the paste container context.
      /// </summary>
      /// <returns></returns>
      protected virtual PasteContainerContext GetPasteContainerContext()
      {
         // By default the context wraps only the container.
         PasteContainerContext context = new PasteContainerContext(mPasteContainer);
         return context;
      }

      /// <summary>
      /// Do anything necessary before pasting has occured but after cloning has occurred
      /// </summary>
      protected virtual void PostClonePrePasteCallback()
      {
      }

      /// <summary>
      /// Does anything necessary after the Paste.
      /// </summary>
      /// <param name="status">status</param>
      protected virtual void PostProcessClonedPaste(ref FreewayStatus status)
      {

         // Null means no paste has succeeded.
         if (mPastedObjects == null)
         {
            return;
         }

         // After a copy the clipboard's clone list is emptied; after a cut it is kept.
         if (FreewayClipboard.IsCut == false)
         {
            FreewayClipboard.ClonedObjects.Clear();
         }
         bool doesPartHaveSamePartSerials = false;
         // Only the first seed object is compared. Zoom fit runs when that object is not a storage
         // object or when its storage provider differs from the pasted document's; for example,
         // pasting within the same document skips the zoom.
         if (FreewayClipboard.SeedObjects.Count > 0)
         {
            IStorageObject storageObject = FreewayClipboard.SeedObjects[0].Object as IStorageObject;
            doesPartHaveSamePartSerials = storageObject != null && PastedDocument._StorageProvider == storageObject.StorageProvider;
         }

         if (doesPartHaveSamePartSerials == false)
         {
            FreewayClipboard.Application.CommandManager.Commands[Names.Commands.CommandZoomFit].Execute();
         }

      }
   }

   public class DeepPasteSketchGeometriesRequest : PasteClonedObjectsRequest
   {
      public DeepPasteSketchGeometriesRequest(FreewayDocument pastedDoc, PathedObject targetInstance)
         : base(pastedDoc, targetInstance)
      {
         // The base constructor leaves the container null when the target is not a container. The
         // active sketch can itself be null, and then PasteClonedObjects records the error.
         if ( this.mPasteContainer == null)
         {
            mPasteContainer = ActiveSketch;
         }
      }
      public override void Execute(ref FreewayStatus status)
      {
         base.PasteClonedObjects(ref status);


         // This checks the whole status, so an error that was already in status before the call
         // also skips post-processing.
         if (status.IsError() == false)
         {
            PostProcessClonedPaste(ref status);
         }
      }

      protected override void PostProcessClonedPaste(ref FreewayStatus status)
      {
         // The copy is taken before base.PostProcessClonedPaste, which clears the clipboard's list
         // after a copy; this keeps the transaction's list filled.
         List<IStorageObject> pastedObjects = new List<IStorageObject>(FreewayClipboard.ClonedObjects.Count);

         foreach (IStorageObject cloneObject in FreewayClipboard.ClonedObjects)
         {
            pastedObjects.Add(cloneObject);
         }

         // The container is cast to Sketch, so this is null when it is of another type.
         DeepPasteSketchGeometriesTransaction transaction = new DeepPasteSketchGeometriesTransaction(
            PastedDocument,
            this.mPasteContainer as Sketch, 
            pastedObjects);

         // Must come after the copy above, because it may empty the clipboard's clone list.
         base.PostProcessClonedPaste(ref status);
      }
      private Sketch ActiveSketch
      {
         get 
         {
             // Null when the document has no 3D sheet.
             Sketch result = null;
             if (PastedDocument.Sheet3D != null)
             {
                 result = PastedDocument.Sheet3D.Freeway3DCreationContext.ActiveSketch;
             }
             return result;
         }
      }
   }

}
