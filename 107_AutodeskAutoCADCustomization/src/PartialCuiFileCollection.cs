namespace Autodesk.AutoCAD.Customization
{
	/// <summary>This class stores the files in the MenuGroup/PartialCui node.</summary>
	public class PartialCuiFileCollection : CuiFileCollectionBase
	{
    /// <summary>This is for internal use only.</summary>
    /// <remarks>Initializes a new instance of a
    /// <see cref="Autodesk.AutoCAD.Customization.PartialCuiFileCollection" />
    /// object.</remarks>
    internal PartialCuiFileCollection()
		{}

    /// <summary>
    /// The owner setter accepts a CommonItems only if it is a CustomizationElement or MenuGroup.
    /// Otherwise it throws.
    /// </summary>
    internal PartialCuiFileCollection(CommonItems owner)
    {
      Owner = owner;
    }

    /// <summary>Called by a parent on itself and all its
    /// descendantsafter parsing.
    /// This is needed since we don't want to pass a parent reference
    /// directly into our constructors while we are still parsing.</summary>
    internal virtual void PostProcessCollection(CommonItems owner)
    {
      Owner = owner;
    }
  }
}
