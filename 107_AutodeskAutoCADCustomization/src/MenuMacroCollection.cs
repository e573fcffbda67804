using System;
using System.Collections;

namespace Autodesk.AutoCAD.Customization
{ 
  /// <summary>Represents a collection of menu macros
  /// NOTE: This collection cannot hold null items.
  /// </summary>
  public class MenuMacroCollection : CollectionBase
  {
    public void Add(
      MenuMacro menuMacro)
    {
      // Outside parsing, adding a macro that is already in the list (by reference) is silently
      // ignored. While parsing, duplicates are allowed.
      if(!CustomizationSection.IsParsing && 
          Contains(menuMacro)) 
      {
        return;
      }

      List.Add(menuMacro); 
    }

    public void Remove(
      int index)
    {
      // Throws ArgumentOutOfRangeException for an index outside the list.
      List.RemoveAt(index);
    }

    public void Remove(
      MenuMacro element)
    {
      if (List.Contains(element))
        List.Remove(element);
    }

    public MenuMacro this[int index]
    {
        get
        {
           return ((MenuMacro)(List[index]));
        }
        set
        {
           List[index] = value;
        }
    }
    /// <summary>
    /// Inserts an item at the given position.
    /// The specified position should be within the
    /// range of the collection. 
    /// The previous index of the collection should be used to add
    /// an item in the end of the collection.
    /// </summary>
    public void Insert(int index, MenuMacro value)
    {
        List.Insert(index, value);
    }

    public int IndexOf(MenuMacro item)
    {
        return List.IndexOf(item);
    }
    public int IndexOf(string macroID)
    {
      int index = 0;
      foreach(MenuMacro mMacro in List)
      {
        if(Util.IsEqualNoCase(mMacro.ElementID, macroID))
          return index;
        index++;
      }
      return -1;
    }
    public bool Contains(MenuMacro value)
    {
        return List.Contains(value);
    }

    public void CopyTo(MenuMacro[] array, int index)
    {
        List.CopyTo(array, index);
    }
    /// <summary>
    /// Method called when the collection gets cleared.
    /// </summary>
    protected override void OnClear()
    {
      foreach (object obj in List)
        RemoveReferences(obj);

      base.OnClear();
    }

    /// <summary>
    /// Method called when an object has been removed from the collection.
    /// </summary>
    protected override void OnRemoveComplete(int idx, object o)
    {
      // References are kept during parsing so that loading does not remove UIDs.
      if (!CustomizationSection.IsParsing)
        RemoveReferences(o);
    }

    /// <summary>
    /// Remove references of element in our reference table if needed.
    /// </summary>
    protected void RemoveReferences(object o)
    {
      // The section is reached through the first remaining item. When the last item is removed,
      // the list is already empty and the UID is left in the table.
      CustomizationElement ce = o as CustomizationElement;

      // Just remove the GUID, not necessary to recompute it.
      if (List.Count > 0)
        this[0].CustomizationSection.UIDTable.Remove(ce.ElementID);
    }

    /// <summary>
    /// Method called when an object has been inserted to the collection.
    /// </summary>
    protected override void OnInsertComplete(int idx, object o)
    {
      if (!CustomizationSection.IsParsing)
      {
        CustomizationElement ce = o as CustomizationElement;

        if (ce != null)
        {
          CustomizationElement ceTmp = null;
          if (this.List.Count > 0)
            ceTmp = this[0].GetCUI().getMenuObj(ce.ElementID) 
              as CustomizationElement;
        }
      }
    }
    /// <summary>
    /// A sorted list of distinct tags taken from every macro. Each tag appears once, even when
    /// several macros share it.
    /// </summary>
    public ArrayList AllTags
    {
        get
        {
          ArrayList arrayTags = new ArrayList();
          foreach(MenuMacro menuMacro in List )
          {
            foreach(string s in menuMacro.macro.Tags )
            {
              if(!arrayTags.Contains(s))
                arrayTags.Add(s);
            }
          }
          arrayTags.Sort();
          return arrayTags;
        }
    }
  }
}
