/*
 * Keeps an ordered, persisted list of Body objects for an owning storage object and mirrors each
 * change into the display graph and plug-in events. The add methods store a handle to the body,
 * point the body's Owner at this collection's owner, send an attach request to the collection's
 * graphics factory and fire a body-added event. Remove and DeleteBodies send detach requests and
 * then drop the handles. Bodies are held as StorageObjectHandle wrappers and are converted back to
 * Body for enumeration, indexing and ActiveBody. Save writes the base part, owner, body list and
 * graphics-cache handle, and Load reads them according to the stored object version.
 */
using System.Collections;
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Interfaces.Cloning;
using Autodesk.Catalyst.Components.Interfaces.Display;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Interfaces.Types;

namespace Autodesk.Catalyst.Components.Body.Objects
{
   public class Bodies : StorageObjectIdentified, IEnumerable<Body>, IStorageObjectCloneable, IDisplayNode
   {
      /// <summary>
      /// Every added body's Owner is set to this handle's target, and events carry the handle
      /// itself.
      /// </summary>
      private StorageObjectHandle<IStorageObject> mOwner = null;
      /// <summary>
      /// Left null by the activation-context constructor until Load assigns it.
      /// </summary>
      private LinkedList<StorageObjectHandle<Body>> mBodies = null;
      /// <summary>
      /// Only stored, exposed through GraphicsCache and treated as a cut-off when cloning.
      /// </summary>
      private StorageObjectHandle<IStorageObject> mGraphicsCache = null;

      // Stored versions (the factory registers version 2).
      protected const ulong VERSION_ORIGINAL_0 = 0;
      protected const ulong VERSION_ORIGINAL_1 = 1;
      protected const ulong VERSION_FIX_DESTRUCTOR_2 = 2;

      public Bodies(IStorageObject owner) : base(owner.StorageProvider)
      {
         mOwner = new StorageObjectHandle<IStorageObject>(owner);
         mBodies = new LinkedList<StorageObjectHandle<Body>>();
      }

      /// <summary>
      /// Used for storage activation; the fields come from Load.
      /// </summary>
      public Bodies(IRegisteredTypeActivationContext context) : base(context)
      {
      }

      virtual public void Add(Body body)
      {
         // The body is converted to a handle for the lookup, so duplicates are found by handle
         // equality; a body already present gets no attach request and no event.
         if (!mBodies.Contains(body))
         {
            StorageObjectHandle<Body> handle = new StorageObjectHandle<Body>(body);
            mBodies.AddLast(handle);
            body.Owner = Owner;

            var parentpo = new Core.Utility.TypedPathedObject<IDisplayNode, IDisplayNode>(this as IDisplayNode);
            var childpo = new Core.Utility.TypedPathedObject<IDisplayNode, IDisplayNode>(body as IDisplayNode);
            var request = new DisplayNodeGraphicsFactoryAttachRequest(parentpo, childpo);
            parentpo.Object.GraphicsFactory.Attach(request);
            this.FireAddEvent(body);
         }
      }

      public void AddAfter(Body body, Body after)
      {
         StorageObjectHandle<Body> handle = new StorageObjectHandle<Body>(body);
         StorageObjectHandle<Body> afterHandle = new StorageObjectHandle<Body>(after);
         // The anchor is found by handle equality; if it is missing, the body is appended at the
         // end. This method does no duplicate check, unlike Add.
         LinkedListNode<StorageObjectHandle<Body>> node = mBodies.Find(afterHandle);
         if (node != null)
         {
            mBodies.AddAfter(node, handle);
         }
         else
         {
            mBodies.AddLast(handle);
         }
         // Must come before FireAddEvent, which finds the document through body.Owner.
         body.Owner = Owner;

         var parentpo = new Core.Utility.TypedPathedObject<IDisplayNode, IDisplayNode>(this as IDisplayNode);
         var childpo = new Core.Utility.TypedPathedObject<IDisplayNode, IDisplayNode>(body as IDisplayNode);
         var request = new DisplayNodeGraphicsFactoryAttachRequest(parentpo, childpo);
         parentpo.Object.GraphicsFactory.Attach(request);
         this.FireAddEvent(body);
      }

      public void AddBefore(Body body, Body before)
      {
         StorageObjectHandle<Body> handle = new StorageObjectHandle<Body>(body);
         StorageObjectHandle<Body> beforeHandle = new StorageObjectHandle<Body>(before);
         // Like AddAfter, a missing anchor appends at the end, not the front.
         LinkedListNode<StorageObjectHandle<Body>> node = mBodies.Find(beforeHandle);
         if (node != null)
         {
            mBodies.AddBefore(node, handle);
         }
         else
         {
            mBodies.AddLast(handle);
         }
         body.Owner = Owner;
         var parentpo = new Core.Utility.TypedPathedObject<IDisplayNode, IDisplayNode>(this as IDisplayNode);
         var childpo = new Core.Utility.TypedPathedObject<IDisplayNode, IDisplayNode>(body as IDisplayNode);
         var request = new DisplayNodeGraphicsFactoryAttachRequest(parentpo, childpo);
         parentpo.Object.GraphicsFactory.Attach(request);
         this.FireAddEvent(body);
      }

      virtual public void Remove(Body body)
      {
         var parentpo = new Core.Utility.TypedPathedObject<IDisplayNode, IDisplayNode>(this);
         var childpo = new Core.Utility.TypedPathedObject<IDisplayNode, IDisplayNode>(body);
         var request = new DisplayNodeGraphicsFactoryDetachRequest(parentpo, childpo);
         // The graphics detach is sent while the body is still in the list, then the handle is
         // removed and the event fires.
         parentpo.Object.GraphicsFactory.Detach(request);

         StorageObjectHandle<Body> handle = new StorageObjectHandle<Body>(body);
         mBodies.Remove(handle);
         this.FireRemoveEvent(body);
      }

      virtual public void Clear()
      {
         // Only empties the list: unlike DeleteBodies, it sends no detach requests, and unlike
         // Remove, it fires no events.
         mBodies.Clear();
      }

      public int Count
      {
         get
         {
            return (mBodies.Count);
         }
      }

      /// <summary>
      /// The index-th body in order.
      /// </summary>
      public Body this[int index]
      {
         get
         {
            // ElementAt walks the linked list from the head, so the cost grows with index; an
            // index outside 0..Count-1 throws ArgumentOutOfRangeException.
            return (Body)System.Linq.Enumerable.ElementAt(mBodies, index);
         }
      }

      public Body ActiveBody()
      {
         // The first body in list order is the active one; an empty list gives null.
         return (mBodies.Count > 0) ? (Body)mBodies.First.Value : null;
      }

      public IStorageObject Owner
      {
         get
         {
            return mOwner.Target;
         }
      }

      public void DeleteBodies()
      {
         // Each body is detached first and the list is cleared once after the loop, since changing
         // a LinkedList during foreach throws; no remove events are fired.
         foreach (Body b in mBodies)
         {
            var parentpo = new Core.Utility.TypedPathedObject<IDisplayNode, IDisplayNode>(this);
            var childpo = new Core.Utility.TypedPathedObject<IDisplayNode, IDisplayNode>(b);
            var request = new DisplayNodeGraphicsFactoryDetachRequest(parentpo, childpo);
            parentpo.Object.GraphicsFactory.Detach(request);
         }
         mBodies.Clear();
      }

      public void FireAddEvent(Body body)
      {
         // Events fire only when the body's owner is an IComponentDefinition; otherwise nothing is
         // raised.
         var document = body.Owner as Components.Interfaces.Framework.IComponentDefinition;
         if (null != document)
         {
            var da = document.Document as Framework.Objects.Document;
            // The context carries the application, this collection's owner handle, the document
            // and the body.
            Events.BodiesEventContext eventContext = new Events.BodiesEventContext(da.Application, this.mOwner, da, body);
            Components.Body.PlugInImplementation.PlugIn.gBodiesEvents.FireBodyAdded(eventContext);
         }
      }

      public void FireRemoveEvent(Body body)
      {
         // Same lookup as FireAddEvent, but raises the removal event.
         var document = body.Owner as Components.Interfaces.Framework.IComponentDefinition;
         if (null != document)
         {
            var da = document.Document as Framework.Objects.Document;
            Events.BodiesEventContext eventContext = new Events.BodiesEventContext(da.Application, this.mOwner, da, body);
            Components.Body.PlugInImplementation.PlugIn.gBodiesEvents.FireBodyRemoved(eventContext);
         }
      }

      public override void Save(IStorageContext context)
      {
         // The base part goes in a pushed "StorageObjectIdentified" section, which Load pushes
         // again to read it.
         context.CurrentStream.PushBase(@"StorageObjectIdentified");
         base.Save(context);
         context.CurrentStream.PopBase();
         context.CurrentStream.SaveHandle<IStorageObject>("Owner", mOwner);
         context.CurrentStream.SaveLinkedListHandles<Body>("Bodies", mBodies);
         // The graphics cache is written as a handle, the layout that versions 1 and 2 read back.
         context.CurrentStream.SaveHandle<IStorageObject>("GraphicsCache", mGraphicsCache);
      }

      public override void Load(IStorageContext context)
      {
         ulong currentStorageObjectVersion = context.CurrentObject.StorageObjectVersion;

         // Version 0 streams stored the graphics cache as a whole storage object; its NodeHandle
         // is kept when that object is a DisplayNodeGraphicsCache, and null is used otherwise.
         if (VERSION_ORIGINAL_0 == currentStorageObjectVersion)
         {
            context.CurrentStream.PushBase(@"StorageObjectIdentified");
            base.Load(context);
            context.CurrentStream.PopBase();
            context.CurrentStream.LoadHandle<IStorageObject>("Owner", out mOwner);
            context.CurrentStream.LoadLinkedListHandles<Body>("Bodies", out mBodies);
            Components.Interfaces.Storage.StorageObject storageObject = null;
            context.CurrentStream.LoadStorageObject<Components.Interfaces.Storage.StorageObject>("GraphicsCache", out storageObject);
            Display.Graph.DisplayNodeGraphicsCache graphicsCache = storageObject as Display.Graph.DisplayNodeGraphicsCache;
            if (graphicsCache != null)
            {
               mGraphicsCache = graphicsCache.NodeHandle;
            }
            else
            {
               mGraphicsCache = null;
            }
         }
         else if (VERSION_ORIGINAL_1 == currentStorageObjectVersion || VERSION_FIX_DESTRUCTOR_2 == currentStorageObjectVersion)
         {
            // Versions 1 and 2 share one layout; any other version reads nothing here.
            context.CurrentStream.PushBase(@"StorageObjectIdentified");
            base.Load(context);
            context.CurrentStream.PopBase();
            context.CurrentStream.LoadHandle<IStorageObject>("Owner", out mOwner);
            context.CurrentStream.LoadLinkedListHandles<Body>("Bodies", out mBodies);
            context.CurrentStream.LoadHandle<IStorageObject>("GraphicsCache", out mGraphicsCache);   
         }
      }

      IEnumerator<Body> IEnumerable<Body>.GetEnumerator()
      {
         // Wraps the handle list's enumerator so callers get Body objects rather than handles.
         var en = new StorageObjectHandleEnumerator<Body>(mBodies.GetEnumerator());
         return (en);
      }

      IEnumerator IEnumerable.GetEnumerator()
      {
         var en = new StorageObjectHandleEnumerator<Body>(mBodies.GetEnumerator());
         return (en);
      }

      public virtual IStorageObject GraphicsCache
      {
         get
         {
            return (mGraphicsCache == null) ? null : mGraphicsCache.Target;
         }
         set
         {
            // Null clears the handle; a non-null value creates a new handle only when its target
            // differs, so assigning the same object keeps the existing handle.
            if (null == value)
            {
               if (null != mGraphicsCache)
               {
                  mGraphicsCache = null;
               }
            }
            else if (null == mGraphicsCache || value != mGraphicsCache.Target)
            {
               mGraphicsCache = new StorageObjectHandle<IStorageObject>(value);
            }
         }
      }

      public virtual IDisplayNodeGraphicsFactory GraphicsFactory
      {
         get
         {
            // Every instance returns the shared BodiesGraphicsFactory singleton.
            return Components.Body.Graphics.BodiesGraphicsFactory.Instance;
         }
      }

      public override void PrepareForCloning(ClonePreparationContext context)
      {
         // The owner's target and the graphics-cache handle go to SetCutOff, while the body
         // handles are prepared for cloning.
         context.SetCutOff(this.mOwner.Target);
         context.PrepareForCloning(this.mBodies);
         context.SetCutOff(this.mGraphicsCache);
      }

      public override void PostPasteFixup(PasteContainerContext context)
      {
         // A pasted collection whose owner is missing or gone takes the current paste container as
         // its owner; the bodies are fixed up before the base.
         if (null == this.mOwner || null == this.mOwner.Target)
         {
            IStorageObject container = context.CurrentPasteContainer;
            this.mOwner = new StorageObjectHandle<IStorageObject>(container);
         }
         context.PostPasteFixup(this.mBodies);
         base.PostPasteFixup(context);
      }
   }
}
