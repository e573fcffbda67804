using Autodesk.Catalyst.Components.Display.Common;
using Autodesk.Catalyst.Components.Display.Geometry;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Interfaces.Types;

namespace Autodesk.Catalyst.Components.Display.Scene
{
  /// <summary>
  /// This class represents a viewport in a scene.
  /// </summary>
  public class Viewport : Autodesk.Catalyst.Components.Display.Scene.Group
  {
    public Viewport(IRegisteredTypeActivationContext ctx)
      :
      base(ctx)
    {
    }

    /// <summary>
    /// Constructor of a viewport class.
    /// </summary>
    /// <param name="clipRegion">Clipping region of thsi viewport. Must be a closed region.</param>
    /// <param name="view">Camera and projection used viewing this viewport.</param>
    /// <param name="light">Viewporty specific lighting for this viewport.</param>
    public Viewport(Geometry.Geometry clipRegion, View view = null, Lighting light = null)
      :
      base(clipRegion._StorageProvider)
    {
      // The clip region is wrapped in an instance attached to this viewport, so Bounds reads it
      // through mShape.
      var shape = new Instance(clipRegion);
      shape.Attach(this);
      mShape = shape;
      mView = view;
      mLight = light;
    }

    /// <summary>
    /// Gets and sets the view camera and projection used viewing this viewport.
    /// </summary>
    public View View
    {
      get { return mView; }
      set { mView = value; }
    }

    /// <summary>
    /// Gets the shape instance with the clip regeion for this viewport.
    /// </summary>
    public Instance Shape { get { return mShape; } }

    /// <summary>
    /// Gets the viewport specific lighting for this viewport.
    /// </summary>
    public Lighting Light { get { return mLight; } }

    /// <summary>
    /// Gets the bounds of the clip region of this viewport.
    /// </summary>
    public override Bounds Bounds
    {
      get
      {
        if (mShape == null || !mShape.HasTarget)
        {
          return new Bounds(_StorageProvider);
        }
        return mShape.Target.Bounds;
      }
    }

    public override Bounds GetBoundsByNodePath(NodePath nodePath, out bool isOverride)
    {
      // With no shape or no target, an empty bounds is transformed instead, so callers still get a
      // bounds object.
      bool isEmpty = mShape == null || !mShape.HasTarget;
      var bounds = BoundsTransformedByNodePath(nodePath, isEmpty ? new Bounds(_StorageProvider) : mShape.Target.Bounds, out isOverride);
      // The copy is taken before the attribute loop, so attribute updates to bounds do not reach
      // the returned value except for ExtraScreenRadius below.
      var tmpBounds = new Bounds(bounds);
      for (int i = 0; i < Attributes.Count; ++i)
      {
        Attributes[i].Update(bounds, Attributes);
      }
      // Only a positive screen radius from the attributes is carried over; zero or negative leaves
      // the copy's own value.
      if(bounds.ExtraScreenRadius > 0)
      {
        tmpBounds.ExtraScreenRadius = bounds.ExtraScreenRadius;
      }
      return tmpBounds;
    }

    public override void Save(IStorageContext context)
    {
      // Base data is written inside its own "Viewport" scope; Load must push and pop the same name
      // in the same order.
      context.CurrentStream.PushBase("Viewport");
      base.Save(context);
      context.CurrentStream.PopBase();
      // The handle names and order here must match those read in Load.
      context.CurrentStream.SaveHandle<View>("View", mView);
      context.CurrentStream.SaveHandle<Lighting>("Light", mLight);
      context.CurrentStream.SaveHandle<Instance>("Shape", mShape);
    }

    public override void Load(IStorageContext context)
    {
      // Only storage version 0 is read; any other version leaves the view, light and shape handles
      // as they were.
      if (0 == context.CurrentObject.StorageObjectVersion)
      {
        context.CurrentStream.PushBase("Viewport");
        base.Load(context);
        context.CurrentStream.PopBase();
        context.CurrentStream.LoadHandle<View>("View", out mView);
        context.CurrentStream.LoadHandle<Lighting>("Light", out mLight);
        context.CurrentStream.LoadHandle<Instance>("Shape", out mShape);
      }
    }

    StorageObjectHandle<View> mView;
    StorageObjectHandle<Lighting> mLight;
    StorageObjectHandle<Instance> mShape;
  }
}
