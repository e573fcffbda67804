namespace Autodesk.Catalyst.Components.OGSLink.PlugIn
{
  using System;
  using Autodesk.Catalyst.Components.Framework.Objects;
  using Autodesk.Catalyst.Components.Interfaces.Display;
  using Autodesk.Catalyst.Components.Interfaces.Framework;
  using Autodesk.Catalyst.Components.Interfaces.Types;

  /// <summary>
  /// The type factory this plug-in hands over: it registers no types of its own and is the
  /// renderer factory the display plug-in forwards renderer creation to. The OGS renderer it
  /// would build is not rebuilt; renderers, their memory figures and the system id come from the
  /// host's renderer factory.
  /// </summary>
  public class TypeFactory : RegisteredTypeFactory, IRendererFactory
  {
    public static TypeFactory Instance = new TypeFactory();

    private readonly RegisteredTypes mRegisteredTypes = new RegisteredTypes();
    private readonly HostRendererFactory mHostRendererFactory = new HostRendererFactory();

    /// <summary>
    /// The factory's identifier is Globals.RegisteredTypeFactories.Default; while it is unset the
    /// factory reports the empty identifier.
    /// </summary>
    public override Guid UniqueIdentifier
    {
      get { return null == Globals.RegisteredTypeFactories.Default ? Guid.Empty : (Guid)Globals.RegisteredTypeFactories.Default; }
    }

    public override RegisteredTypes RegisteredTypes
    {
      get { return mRegisteredTypes; }
    }

    public override object Create(RegisteredType registeredType, IRegisteredTypeActivationContext context)
    {
      return null;
    }

    public IRenderer CreateRenderer(int iType, IWindow window)
    {
      return mHostRendererFactory.CreateRenderer(iType, window);
    }

    public IntPtr GetUsedDeviceMemory()
    {
      return mHostRendererFactory.GetUsedDeviceMemory();
    }

    public IntPtr GetUsedSystemMemory()
    {
      return mHostRendererFactory.GetUsedSystemMemory();
    }

    public void ShutDown()
    {
      mHostRendererFactory.ShutDown();
    }

    public string ActiveSystemUID
    {
      get { return mHostRendererFactory.ActiveSystemUID; }
    }
  }
}
