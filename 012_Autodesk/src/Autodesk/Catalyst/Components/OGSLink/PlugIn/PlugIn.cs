namespace Autodesk.Catalyst.Components.OGSLink.PlugIn
{
  using System;
  using System.Drawing;
  using Autodesk.Catalyst.Components.Display;
  using Autodesk.Catalyst.Components.Display.PlugIn;
  using Autodesk.Catalyst.Components.Display.Scene;
  using Autodesk.Catalyst.Components.Display.Shaders;
  using Autodesk.Catalyst.Components.Display.Utility;
  using Autodesk.Catalyst.Components.Framework;
  using Autodesk.Catalyst.Components.Interfaces.Core;
  using Autodesk.Catalyst.Components.Interfaces.Framework;
  using Autodesk.Catalyst.Components.Interfaces.Names;
  using Autodesk.Catalyst.Components.Interfaces.Types;
  using Autodesk.Catalyst.Components.OGSLink;
  using Autodesk.Catalyst.Components.ProteinMaterialUtility;
  using CatalystStrings;

  /// <summary>
  /// Defines globals specific to this Assembly
  /// </summary>
  public unsafe partial class PlugIn : IPlugIn, IDisposable
  {
    #region Private Data Members

    /// <summary>
    /// Single shared instance, exposed through Instance; it stays null until something assigns it.
    /// </summary>
    private static PlugIn _kInstance = null;
    /// <summary>
    /// Native pointers start null, and each must be checked before use.
    /// </summary>
    private static SystemRef* _kSystem = null;
    private static IApplication _kApp = null;

    private System.Resources.ResourceManager _pResources = null;
    private OGS.Devices.AVirtualDevice* _pDevice = null;
    private OGS.Graphics.FragmentManager* _pFragmentManager = null;
    private OGS.Graphics.FragmentManager* _pCustomizedFragmentManager = null;
    private Autodesk.Catalyst.Components.Display.PlugIn.Settings _displaySettings = null;

    #endregion

    #region File scope constants

    /// <summary>
    /// Render state names shared across the plug-in; each is null until set.
    /// </summary>
    internal static OGS.Objects.UString* FillCullFrontState = null;
    internal static OGS.Objects.UString* FillCullBackState = null;
    internal static OGS.Objects.UString* HighlightFillCullNoneState = null;
    internal static OGS.Objects.UString* HighlightFillCullFrontState = null;
    internal static OGS.Objects.UString* HighlightFillCullBackState = null;
    internal static OGS.Objects.UString* OcclusionAnalysisBlendOver = null;
    internal static OGS.Objects.UString* ImmediateOverlayBlendOver = null;
    internal static OGS.Objects.UString* FinalTargetOverlayBlendOver = null;

    #endregion

    #region File scope functions

    /// <summary>
    /// Creates and then compiles the shaders contained within a fragment
    /// </summary>
    /// <param name="pFragment">Fragment</param>
    /// <param name="uTechnique">Technique</param>
    private void _CompileShaders(OGS.Devices.AFragment* pFragment, OGS.Objects.UString* uTechnique)
    {
      // Forwards with zero as the middle argument of the three-argument overload.
      _CompileShaders(pFragment, 0, uTechnique);
    }

    /// <summary>
    /// Should we force hardware (MS v10.1 driver can't render textured bodies reliably on the GPU)
    /// </summary>
    private bool _DX9_Forced_Hardware
    {
      get
      {
        // Defaults to false, so a missing or non-matching driver never forces hardware.
        bool bToRet = false;
        // Hardware is forced only when there are no settings or software rendering is not allowed;
        // when TryWithSoftware is set, the driver check is skipped.
        if (null == DisplaySettings || !DisplaySettings.TryWithSoftware)
        {
          SystemDiagnostics diagnostics = new SystemDiagnostics();

          // The vendor ID must match and the DDI version number must be 10, while the version text
          // is not "10.1". For example, vendor 0x10de with DDI number 10 and version text "10.0"
          // gives true.
          const UInt32 kMsVendorId = 0x10de;
          const UInt32 kVersion101 = 10;

          // The string compare uses != on string, which in C# compares the text by value.
          if (kMsVendorId == diagnostics.VendorID &&
              kVersion101 == diagnostics.DDIVersionNumber &&
              "10.1" != diagnostics.DDIVersion) { bToRet = true; }
        }
        return bToRet;
      }
    }

    #endregion

    #region Public properties

    /// <summary>
    /// The DX9 debug device (For rendering on CPU)
    /// </summary>
    internal OGS.Devices.AVirtualDevice* VirtualDevice { get { return _pDevice; } }

    internal static PlugIn Instance { get { return _kInstance; } }

    /// <summary>
    /// The display settings associated with this plugin
    /// </summary>
    internal Autodesk.Catalyst.Components.Display.PlugIn.Settings DisplaySettings
    {
      get
      {
        // Loaded once from the application settings; if the lookup fails or is another type, the
        // result stays null and the lookup runs again on the next call.
        if (null == _displaySettings)
        {
          _displaySettings = Autodesk.Catalyst.Components.Interfaces.Core.Singletons.Application.Settings[ Autodesk.Catalyst.Components.Interfaces.Names.Settings.DisplaySettings.UniqueIdentifier ] as Autodesk.Catalyst.Components.Display.PlugIn.Settings;
        }
        return _displaySettings;
      }
    }

    /// <summary>
    /// The catalyst application associated with this plugin
    /// </summary>
    internal IApplication Application { get { return _kApp; } }

    /// <summary>
    /// Shared Resources
    /// </summary>
    /// <remarks>
    /// The following is needed in the solution's Resources.Designer.cs file:
    /// 'protected internal' (instead of just 'internal') for the ResourceManager accessor.
    /// </remarks>
    internal System.Resources.ResourceManager Resources
    {
      get
      {
        // Created on first use and then reused; this lazy setup is not guarded against two threads
        // at once.
        if (null == _pResources)
        {
          _pResources = new System.Resources.ResourceManager(typeof(PlugIn));
        }
        return _pResources;
      }
    }

    /// <summary>
    /// Always reports the Initializing flag.
    /// </summary>
    public virtual Autodesk.Catalyst.Components.Interfaces.Framework.PlugInFlags Flags { get { return Autodesk.Catalyst.Components.Interfaces.Framework.PlugInFlags.Initializing; } }

    /// <summary>
    /// The OGS Fragment Manager to use
    /// </summary>
    internal OGS.Graphics.FragmentManager* FragmentManager
    {
      get
      {
        return _pFragmentManager;
      }
    }

    /// <summary>
    /// The OGS Customised Fragment Manager to use
    /// </summary>
    internal OGS.Graphics.FragmentManager* CustomizedFragmentManager
    {
      get
      {
        return _pCustomizedFragmentManager;
      }
    }
    #endregion

    #region Constructor and Destructor

    /// <summary>
    /// The default constructor
    /// </summary>
    public PlugIn()
    {
      // The fragment manager starts unset; FragmentManager returns null until it is assigned.
      _pFragmentManager = null;
    }

    #endregion

    #region IPlugIn Overrides

    /// <summary>
    /// The available types this plugin has available for agents to use.
    /// </summary>
    public virtual RegisteredTypeFactories RegisteredTypeFactories
    {
      get
      {
        // A new collection is built on every get, so callers never share or change one stored
        // list.
        RegisteredTypeFactories factories = new RegisteredTypeFactories();
        factories.Add(TypeFactory.Instance);
        return factories;
      }
    }

    /// <summary>
    /// The settings for this plugin
    /// </summary>
    public virtual IFrameworkSettings Settings
    {
      get
      {
        // This plug-in exposes no framework settings; callers must handle null.
        return null;
      }
    }

    /// <summary>
    /// Uniquely identifies a plugin amongst other plugins.
    /// This should be the same as the name of the plugin's assembly.
    /// </summary>
    public virtual string UniqueIdentifier
    {
      get
      {
        return Globals.UniqueIdentifier;
      }
    }

    /// <summary>
    /// Lets a corrupted-state exception raised during native cleanup reach this method rather than
    /// bypass it.
    /// </summary>
    [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
    {
    }

    /// <summary>
    /// Create commands that operate in this plugin
    /// </summary>
    public virtual void OnCreateCommands()
    {
    }

    /// <summary>
    /// Create the properties UI for this plugin's registered types (where required)
    /// </summary>
    public virtual void OnCreatePropertiesUI(IPropertyUI propertyUI)
    {
    }

    /// <summary>
    /// Utility method called for the creation required of UI elements for this plugin
    /// (Such as custom ribbon tabs and button sets)
    /// </summary>
    public virtual void OnCreateUI()
    {
    }

    /// <summary>
    /// Destroy commands for this plugin
    /// </summary>
    public virtual void OnDestroyCommands()
    {
    }

    /// <summary>
    /// Utility method called for the destruction of UI elements created for this plugin
    /// (Such as custom ribbon tabs and button sets)
    /// </summary>
    public virtual void OnDestroyUI()
    {
    }

    /// <summary>
    /// Runs the disposing path once and then removes the finalizer, so cleanup is not repeated
    /// during finalization.
    /// </summary>
    public void Dispose()
    {
      this.Dispose(true);
      GC.SuppressFinalize(this);
    }

    #endregion
  }
}
