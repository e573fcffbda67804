using System.Drawing;

using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Interfaces.Core;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Interfaces.Display;
using Autodesk.Catalyst.Components.Interfaces.Types;

namespace Autodesk.Catalyst.Components.Display.Geometry
{
  /// <summary>
  /// This item takes in an external geometry item which supports rendering cache interface.
  /// This item will manage the rendering cache in the prioritity of external item's rendering cache
  /// </summary>
  public abstract class BaseMeshExternal : Geometry, IBaseMesh
  {
    /// <summary>
    /// the storage handle to the external geoemtry
    /// it has to be IStorageObject in order for the object to be properly persistent inside storage
    /// </summary>
    protected StorageObjectHandle<IStorageObject> m_dataSource;

    public BaseMeshExternal(IStorageProvider provider, IStorageObject dataSource)
      : base(provider)
    {
      // The handle is set before attaching, because attaching finds the external cache container
      // through it.
      m_dataSource = new StorageObjectHandle<IStorageObject>(dataSource);
      // A data source that is not a render cache container gets no dirty hook here, and this mesh
      // then keeps its own caches.
      AttachExternalCacheContainer();
    }

    /// <summary>
    /// Activation path for loading: m_dataSource stays null until Load runs, so every member
    /// forwarding through ExternalBaseMesh returns its empty default until then.
    /// </summary>
    public BaseMeshExternal( IRegisteredTypeActivationContext context )
      : base( context )
    {
    }

    /// <summary>
    /// Return the effectively IBaseMesh (external item's IBaseMesh object)
    /// </summary>
    /// <returns>IBaseMesh external item</returns>
    protected IBaseMesh ExternalBaseMesh
    {
      get 
      {
        IBaseMesh externalBaseMesh = null;

        // Null when the handle was never set or its target is not an IBaseMesh; callers must
        // handle both the same way.
        if (m_dataSource != null)
        {
          externalBaseMesh = m_dataSource.Target as IBaseMesh;
        }

        return externalBaseMesh; 
      }
    }

    #region Storage Functions

    public override void Save(IStorageContext context)
    {
      // The base data sits in its own "Geometry" section so its field names cannot clash with
      // "DataSource"; Load must push the same name in the same order.
      context.CurrentStream.PushBase("Geometry");
      base.Save(context);
      context.CurrentStream.PopBase();
      context.CurrentStream.SaveHandle<IStorageObject>("DataSource", m_dataSource);
    }

    public override void Load(IStorageContext context)
    {
      context.CurrentStream.PushBase("Geometry");
      base.Load(context);
      context.CurrentStream.PopBase();
      context.CurrentStream.LoadHandle<IStorageObject>("DataSource", out m_dataSource);
      // The dirty hook is not itself stored, so it is attached again after every load, once the
      // handle exists.
      AttachExternalCacheContainer();
    }

    #endregion

    #region IBaseMesh Members

    public bool HasPositions
    {
      get 
      {
        var externalBaseMesh = ExternalBaseMesh;
        // Without a data source every capability reports absent, counts report 0 and arrays report
        // null, so callers see an empty mesh rather than an exception.
        return externalBaseMesh == null ? false : externalBaseMesh.HasPositions;
      }
    }

    public bool HasColors
    {
      get 
      {
        var externalBaseMesh = ExternalBaseMesh;
        return externalBaseMesh == null ? false : externalBaseMesh.HasColors;
      }
    }

    public bool HasNormals
    {
      get 
      {
        var externalBaseMesh = ExternalBaseMesh;
        return externalBaseMesh == null ? false : externalBaseMesh.HasNormals;
      }
    }

    public bool HasTextureCoordinates
    {
      get 
      { 
        var externalBaseMesh = ExternalBaseMesh;
        return externalBaseMesh == null ? false : externalBaseMesh.HasTextureCoordinates;
      }
    }

    public bool HasIndices
    {
      get 
      {
        var externalBaseMesh = ExternalBaseMesh;
        return externalBaseMesh == null ? false : externalBaseMesh.HasIndices;
      }
    }

    public int PositionCount
    {
      get 
      {
        var externalBaseMesh = ExternalBaseMesh;
        return externalBaseMesh == null ? 0 : externalBaseMesh.PositionCount;
      }
    }

    public virtual float[] Positions
    {
      get 
      {
        var externalBaseMesh = ExternalBaseMesh;
        return externalBaseMesh == null ? null : externalBaseMesh.Positions;
      }
    }

    public virtual Color[] Colors
    {
      get 
      {
        var externalBaseMesh = ExternalBaseMesh;
        return externalBaseMesh == null ? null : externalBaseMesh.Colors;
      }
    }

    public virtual float[] Normals
    {
      get 
      {
        var externalBaseMesh = ExternalBaseMesh;
        return externalBaseMesh == null ? null : externalBaseMesh.Normals;
      }
    }

    public virtual float[] TextureCoordinates
    {
      get 
      {
        var externalBaseMesh = ExternalBaseMesh;
        return externalBaseMesh == null ? null : externalBaseMesh.TextureCoordinates;
      }
    }

    public virtual int[] Indices
    {
      get 
      {
        var externalBaseMesh = ExternalBaseMesh;
        return externalBaseMesh == null ? null : externalBaseMesh.Indices;
      }
    }

    public virtual int PrimitiveCount
    {
      get 
      {
        var externalBaseMesh = ExternalBaseMesh;
        return externalBaseMesh == null ? 0 : externalBaseMesh.PrimitiveCount;
      }
    }

    /// <summary>
    /// Unlike the properties, the vertex accessors do not check for null and throw when there is no
    /// external mesh.
    /// </summary>
    public virtual Point3f GetVertex(int index)
    {
      var externalBaseMesh = ExternalBaseMesh;
      return externalBaseMesh.GetVertex(index);
    }

    public virtual Vector3f GetVertexNormal(int index)
    {
      var externalBaseMesh = ExternalBaseMesh;
      return externalBaseMesh.GetVertexNormal(index);
    }

    public void GetVertex(int src, int dst, float[] arrPositions, Color[] arrColors, float[] arrNormals, float[] arrTexCoords)
    {
      var externalBaseMesh = ExternalBaseMesh;
      externalBaseMesh.GetVertex(src, dst, arrPositions, arrColors, arrNormals, arrTexCoords);
    }

    public override bool IsTransparent
    {
      get
      {
        var externalBaseMesh = ExternalBaseMesh;
        return externalBaseMesh == null ? false : externalBaseMesh.IsTransparent;
      }
    }

    public IVertexBufferData VertexBufferFor(object targetKey)
    {
      var externalBaseMesh = ExternalBaseMesh;
      return externalBaseMesh == null ? null : externalBaseMesh.VertexBufferFor(targetKey);
    }

    public int DecalTextureCoordinatesSetCount
    {
      get 
      {
        var externalBaseMesh = ExternalBaseMesh;
        return externalBaseMesh == null ? 0 : externalBaseMesh.DecalTextureCoordinatesSetCount;
      }
    }

    public float[] GetDecalTextureCoordinateByIndex(int index)
    {
      var externalBaseMesh = ExternalBaseMesh;
      return externalBaseMesh == null ? null : externalBaseMesh.GetDecalTextureCoordinateByIndex(index);
    }

    public void MapVertexBuffer()
    {
      var externalBaseMesh = ExternalBaseMesh;
      if (externalBaseMesh != null)
      {
        externalBaseMesh.MapVertexBuffer();
      }
    }

    public void UnMapVertexBuffer()
    {
      var externalBaseMesh = ExternalBaseMesh;
      if (externalBaseMesh != null)
      {
        externalBaseMesh.UnMapVertexBuffer();
      }    
    }

    #endregion

    #region Cache Management Functions

    /// <summary>
    /// Return external geometry's cache container
    /// </summary>
    /// <returns>cache container object</returns>
    private IRenderCacheContainer GetExternalCacheContainer()
    {
      // Null when the data source is missing or does not implement IRenderCacheContainer.
      return ExternalBaseMesh as IRenderCacheContainer;
    }

    /// <summary>
    /// Either return external item's cache container or the internal one if 
    /// the external object does not support the requested capabilities
    /// </summary>
    /// <param name="cacheCapabilities">flags for the cache type being requested</param>
    /// <returns>cache container supporting the requested cache capabilities</returns>
    public override IRenderCacheContainer GetCacheContainer(RenderCacheContainerCapabilities cacheCapabilities)
    {
      var container = GetExternalCacheContainer();
      // Falls back to this object's own container when the external one is absent or shares none
      // of the requested capability flags; one shared flag is enough to use it.
      return ((container == null) || ((container.CacheCapabilities & cacheCapabilities) == RenderCacheContainerCapabilities.None)) 
        ? base.GetCacheContainer(cacheCapabilities)
        : container.GetCacheContainer(cacheCapabilities);
    }

    public override IRenderCacheForVertexBuffer GetFrontVertexBufferCache()
    {
      var container = GetCacheContainer(RenderCacheContainerCapabilities.VertexBuffer);
      // When the resolved container is this object, calling through it would recurse back into
      // this override, so the base implementation is used instead.
      return (container != null) && (container != this) 
        ? container.GetFrontVertexBufferCache()
        : base.GetFrontVertexBufferCache();
    }

    public override void SetFrontVertexBufferCache(IRenderCacheForVertexBuffer cache)
    {
      var container = GetCacheContainer(RenderCacheContainerCapabilities.VertexBuffer);
      if ((container != null) && (container != this))
        container.SetFrontVertexBufferCache(cache);
      else
        base.SetFrontVertexBufferCache(cache);
    }

    public override IRenderCacheForIndexBuffer GetIndexBufferCache()
    {
      var container = GetCacheContainer(RenderCacheContainerCapabilities.IndexBuffer);
      return (container != null) && (container != this) 
        ? container.GetIndexBufferCache()
        : base.GetIndexBufferCache();
    }

    public override void SetIndexBufferCache(IRenderCacheForIndexBuffer cache)
    {
      var container = GetCacheContainer(RenderCacheContainerCapabilities.IndexBuffer);
      if ((container != null) && (container != this))
        container.SetIndexBufferCache(cache);
      else
        base.SetIndexBufferCache(cache);
    }

    public override IRenderCacheForTexture GetTextureCache()
    {
      var container = GetCacheContainer(RenderCacheContainerCapabilities.Texture);
      return ((container != null) && (container != this)) 
        ? container.GetTextureCache()
        : base.GetTextureCache();
    }

    public override void SetTextureCache(IRenderCacheForTexture cache)
    {
      var container = GetCacheContainer(RenderCacheContainerCapabilities.Texture);
      if ((container != null) && (container != this))
        container.SetTextureCache(cache);
      else
        base.SetTextureCache(cache);
    }

    /// <summary>
    /// Aborting the render first keeps a render in progress from reading caches that are about to
    /// be dropped.
    /// </summary>
    public override void InvalidateCache()
    {
      // NOTE: this member gets invoked indirectly by render cache event handler in
      // this item instance when the external item's cache container fires a dirty
      // event.  By invoking this, we don't need to have an additional event handler
      // that handles the cache container dirty event for geometry object (normal
      // geometry does not have an event binding for cache container dirty event)
      Singletons.Application.AbortRender(true);

      // Firstly notify external item to management its cache
      var container = GetCacheContainer(RenderCacheContainerCapabilities.All);
      // The external container is invalidated before this object's own caches, and skipped when it
      // resolves to this object to avoid recursing.
      if ((container != null) && (container != this))
      {
        container.InvalidateCache();
      }

      // notify myself to manage my cache
      base.InvalidateCache();
    }

    /// <summary>
    /// Event handler when external item indicates that it's cache is dirty
    /// </summary>
    /// <param name="sender">source of the event </param>
    /// <param name="dirtyFlags">flags indicating what was being modified</param>
    protected void OnRenderCacheDirty(object sender, RenderCacheDirtyFlags dirtyFlags)
    {
      var externalMesh = sender as IBaseMesh;
      // Events from any mesh other than the current data source are ignored, for example from a
      // source that has since been replaced.
      if (externalMesh != this.ExternalBaseMesh)
      {
        return;
      }

      // NOTE: this instance is sharing the cache container being used
      // by the external item. Therefore, we do not need to do anything
      // to handle the event.  
      // However, we should fire the cache dirty event for remaining
      // FrontVertexBuffer / IndexBuffer
      RenderCacheDirtyFlags remainingFlags = dirtyFlags & (RenderCacheDirtyFlags.FrontVertexBuffer | RenderCacheDirtyFlags.IndexBuffer);     
      // Only front vertex buffer and index buffer changes are passed on, but when either is
      // present the full original flags are fired.
      if (remainingFlags != RenderCacheDirtyFlags.None)
      {
        FireCacheDirtyEvents(dirtyFlags);
      }
    }

    /// <summary>
    /// Attach external cache container to set up cache dirty event hooking
    /// </summary>
    protected void AttachExternalCacheContainer()
    {
      var container = GetExternalCacheContainer();
      if (container != null)
      {
        // Each call adds another handler; called once from the constructor and once per Load.
        container.OnCacheDirty += new RenderCacheDirtyEventHandler(OnRenderCacheDirty);
      }
    }

    #endregion
  }
}
