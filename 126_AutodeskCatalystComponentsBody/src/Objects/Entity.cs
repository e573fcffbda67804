using System;
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Interfaces.Cloning;
using Autodesk.Catalyst.Components.Interfaces.Display;
using Autodesk.Catalyst.Components.Interfaces.Providers;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Interfaces.Types;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Display.Graph;
using System.Drawing;

namespace Autodesk.Catalyst.Components.Body.Objects
{
    /// <summary>
    /// <para>
    /// Base class for entities on Body payloads. Body will contain collections of Entity objects, there
    /// are sometimes collections of derivatives of this type, but not always. Entity references a
    /// sub set of the indices contained in an associated Payload. Derivatives of this type will organize
    /// how it interprets the indices it references when rendering. Entity objects can also provide
    /// some managment of their Size and Count for Payload buffers associated to the Body they belong
    /// to. Entity objects do not have direct references to buffers within the Payload, nor do they own
    /// the buffers.
    /// </para>
    /// </summary>
    public abstract class Entity : StorageObjectIdentified, IDisplayNode, IRenderCacheContainer, IStorageObjectCloneable
    {
        // ------------------------------------------------------------------
        #region Data
        // ------------------------------------------------------------------
        private StorageObjectHandle<Payload> mPayload = null;
        private StorageObjectHandle<IStorageObjectZombie> mProviderInformation = null;
        private StorageObjectHandle<IStorageObject> mGraphicsCache = null;

        public abstract List<int> PayloadIndices { get; set; }
        public abstract int[] PayloadIndicesArray { get; set; }

        /// <summary>
        /// Event raised when the cache on this object has been invalidated.
        /// </summary>
        private event RenderCacheDirtyEventHandler mRenderCacheDirtyEvent;

        #endregion

        // ------------------------------------------------------------------
        #region Constructors
        // ------------------------------------------------------------------
        public Entity(Payload payload)
            : base(payload._StorageProvider)
        {
            mPayload = payload;
            if(payload != null)
            {
                // An empty range (first 0, last -1) registers this entity with the payload before
                // any indices are assigned; derived constructors set the real indices afterwards.
                IndexRange lNoIndices = new IndexRange(0, -1);
                payload.AddUse(this, lNoIndices);

                // Subscribes to the payload's cache dirty event so geometry changes in the shared
                // buffer reach listeners on this entity.
                AttachExternalCacheContainer();
            }         
        }

        public Entity(IRegisteredTypeActivationContext context)
            : base(context)
        {
        }
        #endregion

        // ------------------------------------------------------------------
        #region Internal Methods
        // ------------------------------------------------------------------
        //This should only be used internally within Body.
        internal void UpdatePayload(Payload payload)
        {
            if( null == payload )
            {
                // With no new payload, the use and the event subscription must be dropped while
                // mPayload still points at the old payload, because Detach reads the Payload
                // property.
                Payload lOldPayload = mPayload;
                if(null != lOldPayload)
                {
                      lOldPayload.RemoveUse( this );
                      DetachExternalCacheContainer();
                      mPayload = null;
                }
            }
            else
            {
                // Passing the current range as both old and new makes the shift zero, so only the
                // payload changes and the indices stay put.
                IndexRange lExistingIndices = PayloadIndicesRange;
                UpdatePayload( payload, lExistingIndices, lExistingIndices);
            }
        }

        //This should only be used internally within Body.
        internal void UpdatePayload(Payload payload, IndexRange originalIndexRange, IndexRange newIndexRange)
        {
            // The shift is applied before the payload changes, so derived classes move their
            // indices while the old payload still holds the use; e.g. moving from first index 10
            // to 40 shifts every index by +30.
            ShiftIndices(newIndexRange.FirstIndex - originalIndexRange.FirstIndex);

            Payload lOldPayload = mPayload;
            if( null != lOldPayload )
            {
                // Remove the use and unsubscribe before mPayload is replaced; Detach reads
                // Payload, so doing it after the assignment would unsubscribe from the new payload
                // instead.
                lOldPayload.RemoveUse( this );
                DetachExternalCacheContainer();
            }

            mPayload = payload;
            if ( null != payload )
            {
                // The use is registered with the new range, so the payload sees the indices after
                // the shift above.
                payload.AddUse( this, newIndexRange  );

                AttachExternalCacheContainer();
			}
        }

        internal virtual IndexRange PayloadIndicesRange
        {
            get
            {
                // The result is the minimum and maximum index, not the first and last entry; e.g.
                // indices {7, 3, 9} give the range 3..9.
                IndexRange lRange = new IndexRange();
                int[] indexLocs = PayloadIndicesArray;
                // Null or empty indices give the empty range 0..-1, the same form the constructor
                // registers.
                if (null == indexLocs || indexLocs.Length == 0)
                {
                    lRange.FirstIndex = 0;
                    lRange.LastIndex = -1;
                    return lRange;
                }

                lRange.FirstIndex = indexLocs[0];
                lRange.LastIndex = indexLocs[0];

                for (int i = 1; i < indexLocs.Length; i++)
                {
                    int location = indexLocs[i];
                    if (location < lRange.FirstIndex)
                    {
                        lRange.FirstIndex = location;
                    }
                    if( location > lRange.LastIndex )
                    {
                        lRange.LastIndex = location;
                    }
                }
                return lRange;
            }
        }

        /// <summary>
        /// Don't confuse this with the index buffer cache associated to Payload. This is to facilitate
        /// lookup tables that are used on the CPU (decals).
        /// </summary>
        internal void InvalidateIndexBufferCache()
        { }
        #endregion

        // ------------------------------------------------------------------
        #region Protected Methods
        // ------------------------------------------------------------------
        protected void AttachExternalCacheContainer()
        {
            IRenderCacheContainer lExternalCacheContainer = Payload;
            if (null != lExternalCacheContainer)
            {
                lExternalCacheContainer.OnCacheDirty += OnRenderCacheDirty;
            }
        }

        protected void DetachExternalCacheContainer()
        {
            IRenderCacheContainer lExternalCacheContainer = Payload;
            if (null != lExternalCacheContainer)
            {
                lExternalCacheContainer.OnCacheDirty -= OnRenderCacheDirty;
            }
        }

        protected void OnRenderCacheDirty(object sender, RenderCacheDirtyFlags dirtyFlags)
        {
            // Events from any payload other than the current one are ignored, which covers a late
            // event from a payload that was just replaced.
            if ((sender as Payload) != Payload)
            {
                return;
            }

            // Only geometry changes are passed on; other flags stay with the payload.
            if (null != mRenderCacheDirtyEvent && (dirtyFlags & RenderCacheDirtyFlags.Geometry) != 0)
            {
                mRenderCacheDirtyEvent(this, dirtyFlags);
            }
        }
        #endregion

        // ------------------------------------------------------------------
        #region Public Methods
        // ------------------------------------------------------------------
        public Payload Payload
        {
            get
            {
                return mPayload;
            }
        }

        /// <summary>
        /// Set onto this entity when Load is called on this instance. Represents the bucket of data read in that could not be resolved.
        /// </summary>
        public ProviderInformation ProviderInformation
        {
            get
            {
                if (null == mProviderInformation)
                {
                    return null;
                }

                IStorageObjectZombie zombie = mProviderInformation.Target;
                return zombie as ProviderInformation;
            }
            set
            {
                mProviderInformation = value;
            }
        }

        public virtual void ShiftIndices( int offset )
        {
            // A zero offset changes nothing, so no cache is marked dirty.
            if (offset == 0)
            {
                return;
            }

            // The base only asks the line graphics factory to rebuild its index buffer cache;
            // derived classes move the stored indices before calling this.
            TypedPathedObject<IDisplayNode, IDisplayNode> parent = new TypedPathedObject<IDisplayNode, IDisplayNode>(this);
            DisplayNodeGraphicsFactoryDirtyCachesRequest pRequest =
                new DisplayNodeGraphicsFactoryDirtyCachesRequest(parent, DisplayNodeGraphicsFactoryDirtyCachesRequest.CacheTypes.IndexBufferCache);
            Graphics.LineGraphicsFactory.Instance.Dirty(pRequest);
        }

        public bool HasProviderInformation()
        {
            return null != mProviderInformation;
        }

        public Body Body
        {
            get
            {
                // Throws if the entity has no payload.
                return Payload.Body;
            }
        }
        #endregion

        // ------------------------------------------------------------------
        #region Storage Methods
        // ------------------------------------------------------------------
        public override void Save(IStorageContext context)
        {
            // Base data is written inside its own named section so Load can read it back with the
            // same PushBase and PopBase pair.
            context.CurrentStream.PushBase("StorageObjectIdentified");
            base.Save(context);
            context.CurrentStream.PopBase();

            context.CurrentStream.SaveHandle<Payload>("Payload", mPayload);
            context.CurrentStream.SaveHandle<IStorageObjectZombie>("ProviderInformation", mProviderInformation);
            // The graphics cache is written as a handle; version 1 loads it as a handle, while
            // version 0 data held a full cache object.
            context.CurrentStream.SaveHandle<IStorageObject>("GraphicsCache", mGraphicsCache);
        }

        public override void Load(IStorageContext context)
        {
            // Versions other than 0 and 1 load nothing, yet still attach to whatever payload is
            // current.
            ulong version = context.CurrentObject.StorageObjectVersion;
            switch (version)
            {
                case 0:
                    {
                        context.CurrentStream.PushBase("StorageObjectIdentified");
                        base.Load(context);
                        context.CurrentStream.PopBase();

                        context.CurrentStream.LoadHandle<Payload>("Payload", out mPayload);
                        context.CurrentStream.LoadHandle<IStorageObjectZombie>("ProviderInformation", out mProviderInformation);

                        StorageObject lStorageObject = null;
                        // Version 0 stored the cache as an object; only a DisplayNodeGraphicsCache
                        // keeps its node handle, and anything else leaves no cache.
                        context.CurrentStream.LoadStorageObject<StorageObject>("GraphicsCache", out lStorageObject);
                        DisplayNodeGraphicsCache lGraphicsCache = lStorageObject as DisplayNodeGraphicsCache;
                        if(null != lGraphicsCache)
                        {
                            mGraphicsCache = lGraphicsCache.NodeHandle;
                        }
                        else
                        {
                            mGraphicsCache = null;
                        }

                        break;
                    }

                case 1:
                    {
                        context.CurrentStream.PushBase("StorageObjectIdentified");
                        base.Load(context);
                        context.CurrentStream.PopBase();

                        context.CurrentStream.LoadHandle<Payload>("Payload", out mPayload);
                        context.CurrentStream.LoadHandle<IStorageObjectZombie>("ProviderInformation", out mProviderInformation);
                        context.CurrentStream.LoadHandle<IStorageObject>("GraphicsCache", out mGraphicsCache);

                        break;
                    }
            }

            // Load sets mPayload without calling AddUse, so only the cache dirty event is
            // subscribed here.
            AttachExternalCacheContainer();
        }
        #endregion

        // ------------------------------------------------------------------
        #region IDisplayNode Methods
        // ------------------------------------------------------------------
        public virtual IStorageObject GraphicsCache
        {
            get
            {
                if (null == mGraphicsCache)
                {
                    return null;
                }

                return mGraphicsCache.Target;
            }

            set
            {
                if (null == value)
                {
                    if (null != mGraphicsCache)
                    {
                        mGraphicsCache = null;
                    }
                }
                else
                {
                    // A new handle is made only when the target really changes, so setting the
                    // same object again keeps the existing handle.
                    if ((null == mGraphicsCache) ||
                        (mGraphicsCache.Target != value))
                    {
                        mGraphicsCache = new StorageObjectHandle<IStorageObject>(value);
                    }
                }
            }
        }

        public virtual IDisplayNodeGraphicsFactory GraphicsFactory
        {
            get
            {
                return null;
            }
        }
        #endregion

        // ------------------------------------------------------------------
        #region IRenderCacheContainer Methods
        // ------------------------------------------------------------------
        /// <summary>
        /// Determines if this class implements a specific IRenderCacheContainer.
        /// </summary>
        RenderCacheContainerCapabilities IRenderCacheContainer.CacheCapabilities
        {
            get
            {
                return RenderCacheContainerCapabilities.Geometry; ;
            }
        }

        /// <summary>
        /// If this container has a container of the specified capabilities, returns it.  Otherwise, returns null.
        /// </summary>
        public IRenderCacheContainer GetCacheContainer(RenderCacheContainerCapabilities cacheCapabilities)
        {
            // Cache containers come from the payload; an entity has no cache of its own beyond
            // what it forwards.
            IRenderCacheContainer lContainer = Payload;
            if (null == lContainer)
            {
                return null;
            }

            // Returns the payload only when it shares at least one of the requested capability
            // bits.
            if ((lContainer.CacheCapabilities & cacheCapabilities) == 0)
            {
                return null;
            }

            return lContainer;
        }

        /// <summary>
        /// Retrieves the cached vertex data for this object from the display node.
        /// </summary>
        IRenderCacheForVertexBuffer IRenderCacheContainer.GetFrontVertexBufferCache()
        {
            IRenderCacheContainer lPayload = Payload;
            if (null == lPayload)
            {
                return null;
            }

            return lPayload.GetFrontVertexBufferCache();
        }

        /// <summary>
        /// Sets the cached vertex data for this object in the display node.
        /// </summary>
        void IRenderCacheContainer.SetFrontVertexBufferCache(IRenderCacheForVertexBuffer cache)
        {
            IRenderCacheContainer lPayload = Payload;
            // Unlike the getter, this has no null check and throws when there is no payload.
            lPayload.SetFrontVertexBufferCache(cache);
        }

        /// <summary>
        /// Retrieves the cached vertex data for this object from the display node.
        /// </summary>
        public virtual IRenderCacheForVertexBuffer GetDecalVertexBufferCache(int index)
        {
            return null;
        }

        /// <summary>
        /// Sets the cached vertex data for this object in the display node.
        /// </summary>
        public virtual void AddDecalVertexBufferCache(IRenderCacheForVertexBuffer cache)
        { }

        /// <summary>
        /// Retrieves the cached index data for this object from the display node.
        /// </summary>
        IRenderCacheForIndexBuffer IRenderCacheContainer.GetIndexBufferCache()
        {
            return null;
        }

        /// <summary>
        /// Sets the cached index data for this object in the display node.
        /// </summary>
        void IRenderCacheContainer.SetIndexBufferCache(IRenderCacheForIndexBuffer cache)
        { }

        /// <summary>
        /// Retrieves the cached image for this object from the display node.
        /// </summary>
        IRenderCacheForTexture IRenderCacheContainer.GetTextureCache()
        {
            return null;
        }

        /// <summary>
        /// Sets the cached image for this object in the display node.
        /// </summary>
        void IRenderCacheContainer.SetTextureCache(IRenderCacheForTexture cache)
        {
        }


        /// <summary>
        /// Retrieves the cached geometry for this object from the display node.
        /// </summary>
        IRenderCacheForGeometryDef IRenderCacheContainer.GetGeometryCache()
        {
            return null;
        }

        /// <summary>
        /// Sets the cached geometry for this object in the display node.
        /// </summary>
        void IRenderCacheContainer.SetGeometryCache(IRenderCacheForGeometryDef cache)
        {
        }


        /// <summary>
        /// Retrieves the cached protein bounds for this object from the display node.
        /// </summary>
        public IRenderCacheForProtein GetProteinCache()
        {
            return null;
        }

        /// <summary>
        /// Sets the cached protein for this object in the display node.
        /// </summary>
        public void SetProteinCache(IRenderCacheForProtein cache)
        {
        }

        /// <summary>
        /// Invalidates all caches (does not raise OnCacheDirty). 
        /// </summary>
        void IRenderCacheContainer.InvalidateCache()
        {
            IRenderCacheContainer lPayload = Payload;
            if (null != lPayload)
            {
                lPayload.InvalidateCache();
            }
        }

        /// <summary>
        /// Event raised when the cache on this object has been invalidated.
        /// </summary>
        event RenderCacheDirtyEventHandler IRenderCacheContainer.OnCacheDirty
        {
            add { this.mRenderCacheDirtyEvent += value; }
            remove { this.mRenderCacheDirtyEvent -= value; }
        }
        #endregion

        // ------------------------------------------------------------------
        #region IStorageObjectCloneable methods
        // ------------------------------------------------------------------
        public override void PrepareForCloning(ClonePreparationContext context)
        {
            //if the Payload is not a clone, it means the entity is not a clone.
            if (!context.IsObjectProcessedForClone(mPayload.Target.Body))
            {
                throw new Exception("Attempting to copy Entity independent of Body. Clone Failed");
            }

            context.PrepareForCloning(mPayload);
            // The graphics cache is marked as a cut-off so the clone does not copy it.
            context.SetCutOff(mGraphicsCache);
            base.PrepareForCloning(context);
        }

        public override void PostPasteFixup(PasteContainerContext context)
        {
            context.PostPasteFixup(mPayload);
            context.PostPasteFixup(mProviderInformation);
            base.PostPasteFixup(context);
        }
        #endregion
    }

}
