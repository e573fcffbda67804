/*
 * Keeps macros in a private ArrayList ordered by Revision, highest first, with at most one macro
 * per revision. The remaining members read, remove, enumerate or copy that list directly.
 */
using System;
using System.Collections;

namespace Autodesk.AutoCAD.Customization {
	/// <summary>Represents a collection of macros.
  /// NOTE: This collection cannot hold null items.</summary>
	public class MacroCollection : ICollection	{
    /// <summary>
    /// Scans until it meets an equal revision, which it removes, or the first smaller one. With
    /// revisions 5,3,1: adding 4 stops at index 1 and gives 5,4,3,1; adding 3 replaces the old 3 at
    /// index 1; adding 0 appends at index 3.
    /// </summary>
    public int Add(Macro macro)
    {
      int i = 0;
      for ( ; i < List.Count ; i++)
      {
        Macro cMacro = (Macro)List[i];
        if(cMacro.Revision == macro.Revision)
        {
          List.RemoveAt(i);
          break;
        }
        else if(cMacro.Revision < macro.Revision)
        {
          break;
        }
      }

      // Add just before the 1st macro with smaller revision.
      List.Insert(i, macro);
      return i;
    }

    public void Remove(
      int index)
    {
      List.RemoveAt(index);
    }
    public Macro this[int index]
    {
        get
        {
           return ((Macro)(List[index]));
        }
    }

    public int IndexOf(Macro value)
    {
        return List.IndexOf(value);
    }

    public bool Contains(Macro value)
    {
        return List.Contains(value);
    }

    public void CopyTo(Array array, int index)
    {
        List.CopyTo(array, index);
    }

    private ArrayList List = new ArrayList();
    public int Count
    {
        get
        {
            return List.Count;
        }
    }

    public bool IsSynchronized
    {
        get
        {
            return List.IsSynchronized;
        }
    }

    public object SyncRoot
    {
        get
        {
            return List.SyncRoot;
        }
    }
    public IEnumerator GetEnumerator()
    {
        return List.GetEnumerator();
    }
  }
}
