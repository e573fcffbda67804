/*
 * Abstract base for every shape: it keeps a name and two bitmaps, and leaves the profile building,
 * the classification flags and the identifier to each subclass.
 */
using System;
using System.Drawing;

namespace Autodesk.Catalyst.Components.Shapes.Objects
{
  public abstract class Shape
  {
    #region Properties
    public String Name
    {
      get { return mName; }
      set { mName = value; }
    }
    public Bitmap SmallBitmap
    {
      get { return mSmallBitmap; }
      set { mSmallBitmap = value; }
    }
    public Bitmap LargeBitmap
    {
      get { return mLargeBitmap; }
      set { mLargeBitmap = value; }
    }
    #endregion

    #region Virtual_Members
    public abstract Profiles.Objects.Profile CreateShape( Size boundingBox, out Size outBoundingBox, bool isCircumscribe, Interfaces.Storage.IStorageProvider storageProvider );

    /// <summary>
    /// Subclasses that build from an info object, such as CircularArrow, override this method; the
    /// others keep this default, which returns null.
    /// </summary>
    public virtual Profiles.Objects.Profile CreateShape( object shapeInfo, Interfaces.Storage.IStorageProvider storageProvider )
    {
        return null;
    }
    #endregion

    #region Abstract_Members
    public abstract bool IsLeader { get; }
    public abstract bool IsArrowHead { get; }
    public abstract bool IsShape { get; }
    public abstract Guid UniqueIdentifier { get; }

    #endregion

    #region Constructors
    /// <summary>
    /// Because the constructor is internal, only classes in the same assembly can derive from
    /// Shape.
    /// </summary>
    internal Shape()
    {
    }
    #endregion
    #region Variables
    private String mName;
    private Bitmap mSmallBitmap;
    private Bitmap mLargeBitmap;

    #endregion
  }
}
