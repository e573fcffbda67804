using System;
using System.Collections;

namespace Autodesk.AutoCAD.Customization
{
	
  /// <summary>Represents a collection of ButtonGroup
  /// NOTE: This collection cannot hold null items.</summary>
  public class ButtonGroupCollection : MenuGroupItemsCollection
  {
    // layouts and pickboxes are managed by their respective classes
    // but even if those classes create an individual ButtonGroupCollection,
    // this class is adjusted to handle the proper prefix internally.
    private BUTTONPREFIX prefix;
    /// <summary>This is for internal use only.</summary>
    internal ButtonGroupCollection() : base(null)
    { }

    internal ButtonGroupCollection(
        MenuGroup owner, BUTTONPREFIX pref)
      : base(owner)
    {
      // The prefix decides which alias text GetGroupByNumber searches for and which prefix
      // NextAlias writes.
      this._internalPrefix = pref;
    }

    public void Add(ButtonGroup buttonGroup)
    {
      // Outside parsing, a group already present (by reference) is not added again.
      if ((CustomizationSection.IsParsing || !this.Contains(buttonGroup)))
      {
        List.Add(buttonGroup);
      }
    }
    /// <summary>
    /// Removes a cButton Group object at the specified index.
    /// </summary>
    public void Remove(
      int index)
    {
      List.RemoveAt(index);
    }
    /// <summary>
    /// Removes a cButtonGroup object from the button Group.
    /// </summary>
    public void Remove(
      ButtonGroup element)
    {
      if (List.Contains(element))
        List.Remove(element);
    }
    /// <summary>
    /// Helper collection indexer.
    /// </summary>
    public ButtonGroup this[int index]
    {
        get
        {
           return ((ButtonGroup)(List[index]));
        }
        set
        {
           List[index] = value;
        }
    }
    /// <summary>
    /// Inserts an cButtons at the given position.
    /// The specified position should be within the
    /// range of the collection. 
    /// The previous index of the collection should be used to add
    /// an item in the end of the collection.
    /// </summary>
    public void Insert(int index, ButtonGroup value)
    {
        List.Insert(index, value);
    }
    /// <summary>
    /// Finds the index of the specified cButtonGroup object inside this
    /// collection. Returns -1 if not found
    /// </summary>
    public int IndexOf(ButtonGroup value)
    {
        return List.IndexOf(value);
    }
    /// <summary>
    /// Returns true or false Depending on if the item exists in the
    /// collection.
    /// </summary>
    public bool Contains(ButtonGroup value)
    {
        return List.Contains(value);
    }
    /// <summary>
    /// Copies the collection array of cButtons to a new array.
    /// </summary>
    public void CopyTo(ButtonGroup[] array, int index)
    {
        List.CopyTo(array, index);
    }
    // Helpers

    internal BUTTONPREFIX Prefix
    {
      get
      {
        return prefix;
      }
    }
    internal string PrefixStr
    {
      get {
        // NONE and any other value give null, so NextAlias then produces just the number.
        switch(prefix)
        {
          case BUTTONPREFIX.AUX:
            return "ALTERNATE AUX";
          case BUTTONPREFIX.BUTTONS:
            return "ALTERNATE BUTTONS";
        }
        return null;
      }
    }

    /// <summary>Internal helper that exposes the internal prefix.
    /// This should only be used when explicitly initializing 
    /// ButtonGroupCollection.</summary>
    internal BUTTONPREFIX _internalPrefix
    {
      get
      {
        return prefix;
      }
      set
      {
        prefix = value;
      }
    }

    /// <summary>
    /// Gets the group of buttons by a group number
    /// </summary>
    /// <param name="groupNumber">group number to search for</param>
    /// <returns>found button group or null</returns>
    public ButtonGroup GetGroupByNumber(int groupNumber)
    {
      // Looks for the enum name inside each alias and parses everything after it as the number.
      // Aliases whose remainder is not a number are skipped.
      string searchStr = Prefix.ToString();
      foreach (ButtonGroup buttonGroup in List)
        foreach (string aliasStr in buttonGroup.Aliases)
          if (aliasStr.Contains(searchStr))
          {
            int groupNumberTmp = -1;
            try
            {
              groupNumberTmp 
                = int.Parse(
                aliasStr.Substring(
                aliasStr.IndexOf(searchStr) + searchStr.Length));
            }
            catch (FormatException)
            { continue; }
            if (groupNumberTmp == groupNumber)
              return buttonGroup;
          }
      return null;
    }

    /// <summary>
    /// Gets the group of buttons by an alias
    /// </summary>
    /// <param name="searchAlias">group alias to search for</param>
    /// <returns>found button group or null</returns>
    public ButtonGroup GetGroupByAlias(string searchAlias)
    {
      // Comparison ignores case by upper-casing both sides. A null searchAlias throws.
      searchAlias = searchAlias.ToUpper();
      foreach (ButtonGroup buttonGroup in List)
        foreach (string aliasStr in buttonGroup.Aliases)
        {
          string tmpAlias = aliasStr.ToUpper();
          if (tmpAlias.CompareTo(searchAlias) == 0)
          {
            return buttonGroup;
          }
        }
      return null;
    }

    /// <summary>
    /// This function returns the next available alias string
    /// in the form of prefix and number, e.g. ALTERNATE BUTTONS 1
    /// </summary>
    public string NextAlias()
    {
      // Returns the lowest unused number from 1 up. For example, with groups 1, 2 and 4 it returns
      // prefix + "3". If 1..Count are all used, it returns Count + 1.
      for (int i = 1; i < List.Count + 1; i++)
      {
        ButtonGroup bg = GetGroupByNumber(i);
        if (bg == null)
          return PrefixStr + i.ToString();
      }
      return PrefixStr + (List.Count + 1).ToString();
    }

    /// <summary>
    /// Gets groups with numbers greater than 4.
    /// </summary>
    public ArrayList GetCustomGroups()
    {
      // Works on a copy, so the collection itself is not changed.
      ArrayList groups = new ArrayList(List);
      for (int i = 1; i < 5; i++)
        // remove first four
      {
        ButtonGroup buttonGroup = GetGroupByNumber(i);
        if (buttonGroup != null)
          groups.Remove(buttonGroup);
      }
      return groups;
    }

    public override CustomizationElement Clone(
      CustomizationElement source,
      CustomizationElement insertBefore,
      ref ContainerCloneAction action)
    {
      ButtonGroup sourceButton = ((object)source) as ButtonGroup;
      ButtonGroup insertButton = ((object)insertBefore) as ButtonGroup;
      if (sourceButton == null)
        throw new InvalidCastException
          (LocalAPIResources.GetString("API_Invalid_Type"));

      return Clone(sourceButton, insertButton, ref action, this.Prefix);
    }

    /// <summary>
    /// Generates a copy of a button group and sets
    /// its prefix if BUTTONPREFIX.NONE is used.
    /// </summary>
    public ButtonGroup Clone(
      ButtonGroup sourceButtonGroup, 
      ButtonGroup insertBefore, 
      ref ContainerCloneAction cAction,
      BUTTONPREFIX prefix)
    {
      int destPos = -1;
      // A destPos of -1 stands for insertBefore being null or not found in this collection.
      if (insertBefore != null)
        destPos = this.IndexOf(insertBefore);

      ButtonGroup newGroup = new ButtonGroup(sourceButtonGroup, 
        this.Owner, destPos, prefix);

      if(newGroup != null)
        foreach (ButtonItem buttonItem in sourceButtonGroup.ButtonItems)
          newGroup.ButtonItems.Clone(buttonItem, null);
      return newGroup;
    }
    /// <summary>
    /// The owner must be set on the collection before each group is post-processed.
    /// </summary>
    internal override void PostProcessCollection(MenuGroup owner)
    {
      base.PostProcessCollection(owner);
      
      // Call PostProcess on each ButtonGroup.
      // This is needed since they are not at the root of a 
      // CustomizationSection. Most other elements have their
      // PostProcess called due to this.
      foreach(ButtonGroup bGroup in List)
      {
        bGroup.PostProcess(owner);
      }
    }
  }
}
