/*
 * Supplies the "none" entry among the base shapes: a singleton whose profile holds no paths, only
 * the requested size as both bounding boxes. It sets a name but no bitmaps, so SmallBitmap and
 * LargeBitmap stay null. It reports itself as a shape, not as an arrowhead or a leader.
 */
using System;
using System.Drawing;
using Autodesk.Catalyst.Components.Profiles.Objects;
using Autodesk.Catalyst.Components.Shapes.Properties;

namespace Autodesk.Catalyst.Components.Shapes.Objects.BaseShapes
{
  /// <summary>
  /// This is the None Shape.
  /// </summary>
  public class NoneShape : Shape
  {
    #region Constructors

    /// <summary>
    /// With no access modifier the constructor is private, so Instance is the only source of the
    /// object.
    /// </summary>
    NoneShape()
    {
        Name = Resource.NoneName;
    }

    #endregion Constructors

    public static Shape Instance
    {
      get
      {
          if( gInstance == null )
          {
              gInstance = new NoneShape();
          }
          return gInstance;
      }
    }

    #region implementation
    public override bool IsArrowHead
    {
      get { return false; }
    }
    public override bool IsLeader
    {
      get { return false; }
    }
    public override bool IsShape
    {
      get { return true; }
    }
    public override Guid UniqueIdentifier
    {
      get { return gUniqueIdentifier; }
    }
    /// <summary>
    /// outBoundingBox and both profile boxes echo the input, and no FilledStyle is set here.
    /// </summary>
    public override Profile CreateShape( Size boundingBox, out Size outBoundingBox, bool isCircumscribe, Interfaces.Storage.IStorageProvider storageProvider )
    {
        Size halfBoundingBox = boundingBox;
        Size fullBoundingBox = boundingBox;
        outBoundingBox = boundingBox;
        var profile = new Profile( storageProvider );
        profile.CircumscribedBoundingBox = halfBoundingBox;
        profile.InscribedBoundingBox = fullBoundingBox;
        return profile;
    }
    #endregion Abstract_Methods

    #region Variables

    public static Guid gUniqueIdentifier = new Guid("{D6607CB4-CCB5-442f-ACE7-F9EE42D0D9F7}");
    private static NoneShape gInstance = null;

    #endregion Variables
  }
}
