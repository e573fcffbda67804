namespace Autodesk.Catalyst.Components.OGSLink.PlugIn
{
  using Autodesk.Catalyst.Components.Interfaces.Framework;

  public unsafe partial class PlugIn
  {
    /// <summary>
    /// Makes this the plug-in instance and keeps the application. The OGS graphics system that
    /// the native half would start here (device, fragment managers) is not rebuilt, so those stay
    /// unset; renderers come from TypeFactory.
    /// </summary>
    public virtual void OnActivate(IApplication application)
    {
      _kApp = application;
      _kInstance = this;
    }

    /// <summary>
    /// Lets go of the application; Instance is null afterwards.
    /// </summary>
    public virtual void OnDeactivate()
    {
      _kInstance = null;
      _kApp = null;
    }

    /// <summary>
    /// Creates and then compiles the shaders of one pass of a fragment, in the native half.
    /// </summary>
    private void _CompileShaders(OGS.Devices.AFragment* pFragment, int pass, OGS.Objects.UString* uTechnique)
    {
      Module1.CompileShaders(_pDevice, pFragment, pass, uTechnique);
    }
  }
}
