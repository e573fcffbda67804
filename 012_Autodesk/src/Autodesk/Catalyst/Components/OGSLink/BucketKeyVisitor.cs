namespace Autodesk.Catalyst.Components.OGSLink
{
  using Autodesk;
  using Autodesk.Catalyst.Components.Display.Shaders;
  using Autodesk.Catalyst.Components.Interfaces.Core;
  using Autodesk.Catalyst.Components.Interfaces.Display;
  using Autodesk.Catalyst.Components.Interfaces.Environments;


  using Autodesk.Catalyst.Components.Display.PlugIn;
  using Autodesk.Catalyst.Components.ProteinMaterialUtility;

  using OGS;
  using Autodesk.Catalyst.Components.Interfaces.Framework;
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

    public void Visit(ILineMesh lineMesh) { Fill(lineMesh); }
    public void Visit(ITriangleMesh triangleMesh) { Fill(triangleMesh); }
    public void Visit(ITextMesh textMesh) { Fill(textMesh); }
    public void Visit(IImageSprite imageSprite) { Fill(imageSprite); }
    public void VisitPoint(IBaseMesh pointMesh) { Fill(pointMesh); }
    public void VisitCurve(ICurve curve) { Fill(curve); }

    /// <summary>
    /// The native half fills the key from the visited geometry, which it reaches through a handle
    /// for the length of the call.
    /// </summary>
    private unsafe void Fill(object geometry)
    {
      System.Runtime.InteropServices.GCHandle handle = System.Runtime.InteropServices.GCHandle.Alloc(geometry);
      try
      {
        Module1.FillBucketKey(_pBucketKey, System.Runtime.InteropServices.GCHandle.ToIntPtr(handle).ToPointer());
      }
      finally
      {
        handle.Free();
      }
    }
  }
}
