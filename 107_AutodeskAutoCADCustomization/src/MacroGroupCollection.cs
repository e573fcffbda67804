using System;
using System.Collections;

namespace Autodesk.AutoCAD.Customization {
	
	/// <summary>Represents a collection of menu categories.</summary>
	public class MacroGroupCollection : MenuGroupItemsCollection {
		/// <summary>Initializes a new instance of a
		/// <see cref="Autodesk.AutoCAD.Customization.MacroGroupCollection" /> object.</summary>
    internal MacroGroupCollection(MenuGroup owner)
      : base(owner)
		{}

    /// <summary>Adds a
    /// <see cref="Autodesk.AutoCAD.Customization.MacroGroup" />
    /// object into this collection.</summary>
    public void Add(MacroGroup macroGroup)
    {
      // While parsing, names are not checked, so a file with duplicate group names still loads.
      if(CustomizationSection.IsParsing)
      {
        List.Add(macroGroup);
        return;
      }

      // Only check for uniqueness by name if we're not parsing.
      if (Contains(macroGroup.Name))
        throw new ArgumentException();

      List.Add(macroGroup);
    }

    /// <summary>Removes a <see href="Autodesk.AutoCAD.Customization.MacroGroup" />
    /// object at the specified index from this collection.</summary>
    public void Remove(int index)
    {
      // Groups that report IsClassA cannot be removed. An index outside the list passes through to
      // RemoveAt, which throws.
      if(index < Count && this[index].IsClassA())
        throw new InvalidOperationException
          (LocalAPIResources.GetString("API_CANNOT_DELETE_CLASS_A"));
      else
        List.RemoveAt(index);
    }

    /// <summary>Gets the
    /// <see cref="Autodesk.AutoCAD.Customization.MacroGroup" />
    /// object at the specified index of this collection.
    /// Sets the an <see cref="Autodesk.AutoCAD.Customization.MacroGroup" />
    /// object at the given index of this collection.</summary>
    public MacroGroup this[int index]
    {
      get
      {
        return ((MacroGroup)(List[index]));
      }
      set
      {
        List[index] = value;
      }
    }

    /// <summary>Inserts a <see cref="Autodesk.AutoCAD.Customization.MacroGroup" />
    /// object into this collection.</summary>
    /// <remarks><para>The valid range of the given position is zero to <see
    /// cref="System.Collections.CollectionBase.Count" />.
    /// The previous index of the collection should be used to add an item in
    /// the end of the collection.</para></remarks>
    public void Insert(int index, MacroGroup value)
    {
        List.Insert(index, value);
    }

		/// <summary>Finds the index of the specified
		/// <see cref="Autodesk.AutoCAD.Customization.MacroGroup" />
		/// object inside this collection.</summary>
		/// <returns>the index of the given object in the
		/// <c>MacroGroupCollection</c>; -1, if not found.</returns>
    public int IndexOf(MacroGroup value)
    {
        return List.IndexOf(value);
    }
		/// <summary>Determines whether this collection contains the specified
		/// <see cref="Autodesk.AutoCAD.Customization.MacroGroup" />
		/// object.</summary>
    public bool Contains(MacroGroup value)
    {
        return List.Contains(value);
    }
		/// <summary>Determines whether this collection contains a
    /// <see cref="Autodesk.AutoCAD.Customization.MacroGroup" />
    /// with a given name.</summary>
    public bool Contains(string name)
    {
      foreach (MacroGroup mgroup in List)
        if (Util.IsEqualNoCase(mgroup.Name, name))
          return true;
      return false;
    }

		/// <summary>Copies the items in this collection to a new array,
		/// starting at the specified index.</summary>
    public void CopyTo(MacroGroup[] array, int index)
    {
        List.CopyTo(array, index);
    }

    /// <summary>
    /// Returns the first match across all groups, in list order. The ID is compared without regard
    /// to case.
    /// </summary>
    internal MenuMacro FindMenuMacro(string macroId)
    {
      int index;
      foreach(MacroGroup macroGroup in List)
      {
        index = macroGroup.MenuMacros.IndexOf(macroId);
        if(index > -1)
        {
          return macroGroup.MenuMacros[index];
        }
      }
      return null;
    }

    /// <summary>
    /// Returns null rather than throwing when the name is already taken. The new group is not added
    /// to this collection.
    /// </summary>
    public MacroGroup Clone(MacroGroup sourceMacroGroup)
    {
      if (this.Contains(sourceMacroGroup.Name))
        return null;
      
      MacroGroup macroGroup 
        = new MacroGroup(sourceMacroGroup.Name, 
        sourceMacroGroup.IsClassA(), this.Owner);
      foreach (MenuMacro menuMacro in sourceMacroGroup.MenuMacros)
      {
        // The constructor attaches each copied macro to the new group, so its return value is not
        // needed.
        new MenuMacro(menuMacro, macroGroup, true);
      }
      return macroGroup;
    }
  }
}
