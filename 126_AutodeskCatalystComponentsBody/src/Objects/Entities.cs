/*
 * Keeps an ordered, persisted list of handles to one kind of Body entity and keeps the display
 * graph in step with it. Adding, removing, clearing or pasting entities attaches or detaches each
 * entity's display node under this collection's node through the collection's GraphicsFactory. Add
 * and Remove bracket each change with precondition and postcondition body events. The collection
 * also holds a handle to its Body and a handle to its most recent display node, and it saves,
 * loads and clones these along with the entity handles.
 */
using System;
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Body.Events;
using Autodesk.Catalyst.Components.Body.Graphics;
using Autodesk.Catalyst.Components.Body.PlugInImplementation;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Display.Common;
using Autodesk.Catalyst.Components.Display.Graph;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Interfaces.Cloning;
using Autodesk.Catalyst.Components.Interfaces.Core;
using Autodesk.Catalyst.Components.Interfaces.Display;
using Autodesk.Catalyst.Components.Interfaces.Framework;
using Autodesk.Catalyst.Components.Interfaces.Framework.Events;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Interfaces.Types;

namespace Autodesk.Catalyst.Components.Body.Objects
{
    public class Entities<T>
        : StorageObjectIdentified, IEnumerable<T>, IDisplayNode, IStorageObjectCloneable
        where T : Entity
    {
        #region Construction
        /// <summary>
        /// Only this constructor creates the list; the activation-context constructor leaves mBody
        /// and mEntities unset, and Load assigns both.
        /// </summary>
        public Entities(Body body)
            : base(body._StorageProvider)
        {
            mBody = body;
            mEntities = new LinkedList<StorageObjectHandle<T>>();
        }

        public Entities(IRegisteredTypeActivationContext context)
            : base(context)
        {}
        #endregion

        public Body Body
        {
            get { return mBody; }
        }

        /// <summary>
        /// A new handle is compared against the stored ones, so whether a match is found depends on
        /// how StorageObjectHandle defines equality; the list is walked from the front.
        /// </summary>
        public bool Contains(T entity)
        {
            StorageObjectHandle<T> entityCheck = new StorageObjectHandle<T>(entity);
            return mEntities.Contains(entityCheck);
        }

        #region Entity Management
        /// <summary>
        /// The order is: precondition event, append to the end of the list, attach the entity's
        /// display node under this collection's node, then postcondition event. The attach goes
        /// through this collection's GraphicsFactory, so a subclass that overrides GraphicsFactory
        /// changes how entities are attached.
        /// </summary>
        public virtual void Add(T entity)
        {
            BodyEventEntityContext preContext = new BodyEventEntityContext(entity, EventContextTiming.Precondition);
            PlugInImplementation.PlugIn.gBodyEvents.FireEntityAdded(preContext);

            StorageObjectHandle<T> entityHandle = new StorageObjectHandle<T>(entity);
            mEntities.AddLast(entityHandle);

            TypedPathedObject<IDisplayNode, IDisplayNode> nodePath =
                new TypedPathedObject<IDisplayNode, IDisplayNode>(this);
            TypedPathedObject<IDisplayNode, IDisplayNode> entityPath =
                new TypedPathedObject<IDisplayNode, IDisplayNode>(entity);

            DisplayNodeGraphicsFactoryAttachRequest entityToDatumRequest =
                new DisplayNodeGraphicsFactoryAttachRequest(nodePath, entityPath);

            nodePath.Object.GraphicsFactory.Attach(entityToDatumRequest);

            // The post event reuses the pre context with only Timing changed, so listeners see the
            // same entity in both events.
            BodyEventEntityContext postContext = preContext;
            postContext.Timing = EventContextTiming.Postcondition;
            PlugInImplementation.PlugIn.gBodyEvents.FireEntityAdded(postContext);
        }

        /// <summary>
        /// Mirrors Add in reverse: the entity's adorners are dropped and its node is detached
        /// before its handle leaves the list, and the entity is marked DurableDeleted only after
        /// the postcondition event has fired.
        /// </summary>
        public virtual void Remove(T entity)
        {
            BodyEventEntityContext preContext = new BodyEventEntityContext(entity, EventContextTiming.Precondition);
            PlugInImplementation.PlugIn.gBodyEvents.FireEntityRemoved(preContext);

            //Remove the entity's adorners from the application.
            Application.ApplicationInstance.ActiveDocument.Adorners.RemoveAll(entity, false);

            TypedPathedObject<IDisplayNode, IDisplayNode> nodePath =
                new TypedPathedObject<IDisplayNode, IDisplayNode>(this);
            TypedPathedObject<IDisplayNode, IDisplayNode> entityPath =
                new TypedPathedObject<IDisplayNode, IDisplayNode>(entity);

            DisplayNodeGraphicsFactoryDetachRequest entityToDatumRequest =
                new DisplayNodeGraphicsFactoryDetachRequest(nodePath, entityPath);

            nodePath.Object.GraphicsFactory.Detach(entityToDatumRequest);

            StorageObjectHandle<T> entityHandle = new StorageObjectHandle<T>(entity);
            mEntities.Remove(entityHandle);

            BodyEventEntityContext postContext = preContext;
            postContext.Timing = EventContextTiming.Postcondition;
            PlugInImplementation.PlugIn.gBodyEvents.FireEntityRemoved(postContext);

            //Remember to bypass the restored Durable states
            entity._StorageChangeState(StorageObjectStates.DurableDeleted);
        }

        /// <summary>
        /// Unlike Remove, this fires no events and removes no adorners. Each entity is detached,
        /// marked DurableDeleted and given a null payload while the list is still being enumerated,
        /// and the list is emptied only after the loop ends.
        /// </summary>
        public virtual void Clear()
        {
            foreach (T entity in this)
            {
                TypedPathedObject<IDisplayNode, IDisplayNode> nodePath =
                    new TypedPathedObject<IDisplayNode, IDisplayNode>(this);
                TypedPathedObject<IDisplayNode, IDisplayNode> entityPath =
                    new TypedPathedObject<IDisplayNode, IDisplayNode>(entity);

                DisplayNodeGraphicsFactoryDetachRequest entityToDatumRequest =
                    new DisplayNodeGraphicsFactoryDetachRequest(nodePath, entityPath);

                nodePath.Object.GraphicsFactory.Detach(entityToDatumRequest);

                entity._StorageChangeState(StorageObjectStates.DurableDeleted);
                entity.UpdatePayload((Payload)null);
            }
            mEntities.Clear();
        }
        #endregion

        #region Access/Info
        public int Count
        {
            get { return mEntities.Count; }
        }

        /// <summary>
        /// The index-th entity in order.
        /// </summary>
        public T this[int index]
        {
            // ElementAt walks the linked list from the start, so the cost grows with index; an
            // index below zero, or at or above Count, throws ArgumentOutOfRangeException.
            get { return System.Linq.Enumerable.ElementAt(this, index); }
        }
        #endregion

        #region Storage, Serialization & Evolution
        /// <summary>
        /// Writes the base state under a "StorageObjectIdentified" scope, then the body handle, the
        /// entity handle list and the graphics cache handle; Load case 1 reads this same layout
        /// back.
        /// </summary>
        public override void Save(IStorageContext context)
        {
            context.CurrentStream.PushBase("StorageObjectIdentified");
            base.Save(context);
            context.CurrentStream.PopBase();

            context.CurrentStream.SaveHandle("Body", mBody);
            context.CurrentStream.SaveLinkedListHandles("Entities", mEntities);
            context.CurrentStream.SaveHandle("GraphicsCache", mGraphicsCache);
        }

        public override void Load(IStorageContext context)
        {
            ulong storageObjectVersion = context.CurrentObject.StorageObjectVersion;
            switch (storageObjectVersion)
            {
            case 0:
                {
                    context.CurrentStream.PushBase("StorageObjectIdentified");
                    base.Load(context);
                    context.CurrentStream.PopBase();

                    context.CurrentStream.LoadHandle("Body", out mBody);
                    context.CurrentStream.LoadLinkedListHandles("Entities", out mEntities);

                    // Version 0 stored a DisplayNodeGraphicsCache object rather than a handle;
                    // only its NodeHandle is kept, and any other stored object leaves the cache
                    // empty.
                    StorageObject legacyCache;
                    context.CurrentStream.LoadStorageObject("GraphicsCache", out legacyCache);
                    DisplayNodeGraphicsCache cache = legacyCache as DisplayNodeGraphicsCache;
                    if (cache != null)
                    {
                        mGraphicsCache = cache.NodeHandle;
                    }
                    else
                    {
                        mGraphicsCache = null;
                    }
                }
                break;
            case 1:
                {
                    context.CurrentStream.PushBase("StorageObjectIdentified");
                    base.Load(context);
                    context.CurrentStream.PopBase();

                    context.CurrentStream.LoadHandle("Body", out mBody);
                    context.CurrentStream.LoadLinkedListHandles("Entities", out mEntities);

                    context.CurrentStream.LoadHandle("GraphicsCache", out mGraphicsCache);
                }
                break;
            default:
                {
                    //unrecognized version 
                }
                break;
            }
        }
        #endregion

        #region IEnumerable<T>
        IEnumerator<T> IEnumerable<T>.GetEnumerator()
        {
            // Both enumerators wrap the linked-list enumerator and yield entities from their
            // handles in list order.
            StorageObjectHandleEnumerator<T> enumerator = new StorageObjectHandleEnumerator<T>(mEntities.GetEnumerator());
            return enumerator;
        }
        #endregion

        #region IEnumerable
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            StorageObjectHandleEnumerator<T> enumerator = new StorageObjectHandleEnumerator<T>(mEntities.GetEnumerator());
            return enumerator;
        }
        #endregion

        #region Instantiation

        #region IDisplayNode
        //Store a link to the most recent display node implementation
        public virtual IStorageObject GraphicsCache
        {
            // Resolves the stored handle to its target, or returns null when no handle is held.
            get
            {
                return mGraphicsCache == null ? null : mGraphicsCache.Target;
            }
            set
            {
                // A null value drops the handle. A non-null value replaces it only when it points
                // at a different target, so setting the same node again keeps the existing handle.
                if (value == null)
                {
                    if (mGraphicsCache != null)
                    {
                        mGraphicsCache = null;
                    }
                }
                else if (mGraphicsCache == null || mGraphicsCache.Target != value)
                {
                    mGraphicsCache = new StorageObjectHandle<IStorageObject>(value);
                }
            }
        }

        public virtual IDisplayNodeGraphicsFactory GraphicsFactory 
        { 
            // Every collection, whatever its entity type, returns the shared
            // EntitiesGraphicsFactory unless a subclass overrides this property.
            get { return EntitiesGraphicsFactory.Instance; }
        }
        #endregion

        #endregion

        #region Cloning, copy support
        /// <summary>
        /// Throws unless the owning Body is already being processed in the same clone, so a
        /// collection cannot be copied on its own. The entity handles are prepared and the graphics
        /// cache handle is set as a cut-off before the base preparation runs.
        /// </summary>
        public override void PrepareForCloning(ClonePreparationContext context)
        {
            if (!context.IsObjectProcessedForClone(mBody))
            {
                throw new Exception("Attempting to copy Entities independent of Body. Clone Failed");
            }
            context.PrepareForCloning(mEntities);
            context.SetCutOff<IStorageObject>(mGraphicsCache);
            base.PrepareForCloning(context);
        }

        /// <summary>
        /// After the handles are fixed up, each pasted entity's display node is attached under this
        /// collection's node, the same attach that Add performs, but without firing entity events.
        /// </summary>
        public override void PostPasteFixup(PasteContainerContext context)
        {
            context.PostPasteFixup(mEntities);
            foreach (T entity in this)
            {
                Entity child = entity;
                TypedPathedObject<IDisplayNode, IDisplayNode> nodePath =
                    new TypedPathedObject<IDisplayNode, IDisplayNode>(this);
                TypedPathedObject<IDisplayNode, IDisplayNode> entityPath =
                    new TypedPathedObject<IDisplayNode, IDisplayNode>(child);

                DisplayNodeGraphicsFactoryAttachRequest entityToDatumRequest =
                    new DisplayNodeGraphicsFactoryAttachRequest(nodePath, entityPath);

                nodePath.Object.GraphicsFactory.Attach(entityToDatumRequest);
            }
            base.PostPasteFixup(context);
        }
        #endregion

        #region Member Data
        /// <summary>
        /// Handle to the owning Body; it is saved and loaded with the collection and checked during
        /// clone preparation.
        /// </summary>
        private StorageObjectHandle<Body> mBody;
        /// <summary>
        /// Entity handles in list order; Add appends at the end and Remove takes out the matching
        /// handle.
        /// </summary>
        private LinkedList<StorageObjectHandle<T>> mEntities;
        //Valid IDisplayNode
        private StorageObjectHandle<IStorageObject> mGraphicsCache;
        #endregion
    }
}
