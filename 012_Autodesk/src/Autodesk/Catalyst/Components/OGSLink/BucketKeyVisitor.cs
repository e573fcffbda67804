namespace Autodesk.Catalyst.Components.OGSLink
{
  using Autodesk;
  using Autodesk.Catalyst.Components.Interfaces.Display.Scene;
  using Autodesk.Catalyst.Components.Display.Shaders;
  using Autodesk.Catalyst.Components.Display.Style;
  using Autodesk.Catalyst.Components.Display.Buffer;
  using Autodesk.Catalyst.Components.Interfaces.Core;
  using Autodesk.Catalyst.Components.Interfaces.Camera;
  using Autodesk.Catalyst.Components.Interfaces.Display;
  using Autodesk.Catalyst.Components.Interfaces.Display.Style;
  using Autodesk.Catalyst.Components.Interfaces.Environments;

  using ProjectCatalyst.Common.Matrix;
  using ProjectCatalyst.Common.Math;
  using ProjectCatalyst.Common.DisplayCache;

  using Autodesk.Catalyst.Components.Display.PlugIn;
  using Autodesk.Catalyst.Components.Environments.Display;
  using Autodesk.Catalyst.Components.Interfaces.Model;
  using Autodesk.Catalyst.Components.Model;
  using Autodesk.Catalyst.Components.ProteinMaterialUtility;
  using Autodesk.Catalyst.Components.Interfaces.Core.Acap;

  using OGS;
  using Autodesk.Catalyst.Components.Interfaces.Metadata.Component;
  using Autodesk.Catalyst.Components.Interfaces.Framework;
  using Autodesk.Catalyst.Components.Interfaces.UserProfile;
  using Autodesk.Catalyst.Components.Interfaces.Exception;
  using Autodesk.Catalyst.Utilities.Logging;
  using Autodesk.Catalyst.Components.Interfaces.InjectedStyle;
  using Jalranix.Catalyst.Displays;
  using Autodesk.Catalyst.Components.Core;
  

  /// <summary>
  /// A visitor to extract the bucket key of an instance.
  /// </summary>
  internal class BucketKeyVisitor : IGeometryVisitor
  {
    /// <summary>
    /// Raw pointer kept as given; the visitor does not own the key it fills.
    /// </summary>
    private unsafe CatalystBucketKey *_pBucketKey;

    /// <summary>
    /// Default constructor
    /// </summary>
    /// <param name="pKey">The key object to populate</param>
    public unsafe BucketKeyVisitor(CatalystBucketKey* pKey)
    {
      // The caller must keep the key alive and pinned for as long as this visitor may write to it.
      _pBucketKey = pKey;
    }
  }
}
