using System.Collections;

namespace Autodesk.AutoCAD.Customization
{
	/// <summary>This class stores the files in the LispFiles node.</summary>
  public class LspFileCollection : CuiFileCollectionBase
  {
    /// <summary>This is for internal use only.</summary>
    /// <remarks>Initializes a new instance of a
    /// <see cref="Autodesk.AutoCAD.Customization.LspFileCollection" />
    /// object.</remarks>
    internal LspFileCollection()
    {}

    internal LspFileCollection(MenuGroup owner)
    {
      Owner = owner;
    }

    /// <summary>Called by a parent on itself and all its
    /// descendantsafter parsing.
    /// This is needed since we don't want to pass a parent reference
    /// directly into our constructors while we are still parsing.</summary>
    internal virtual void PostProcessCollection(MenuGroup owner)
    {
      Owner = owner;
    }

    /// <summary>
    /// Null and non-string entries are skipped without moving the insert position. Files already
    /// present are skipped inside Insert but still move the position on.
    /// </summary>
    public void InsertRange(int startIndex, ArrayList newItems)
    {
      int index = startIndex;
      for (int i = 0; i < newItems.Count; i++)
      {
        string file = newItems[i] as string;
        if (file != null)
        {
          this.Insert(index, file);
          index++;
        }
      }
      this.OnModified();
    }
    
  }
}
