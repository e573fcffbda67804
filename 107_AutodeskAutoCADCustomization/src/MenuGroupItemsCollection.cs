using System;
using System.Collections;

namespace Autodesk.AutoCAD.Customization
{ 
  /// <summary>
  /// Represents a collection of menu items.
  /// </summary>
  public class MenuGroupItemsCollection : CollectionBase
  {
    /// <summary>
    /// Constructor.
    /// </summary>
    internal MenuGroupItemsCollection(MenuGroup owner)
    {
      Owner = owner;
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
      if (!CustomizationSection.IsParsing)
        OnModified();

      RemoveReferences(o);
    }

    /// <summary>
    /// Remove references of element in our reference table if needed.
    /// </summary>
    protected virtual void RemoveReferences(object o)
    {
      // Just remove the GUID, not necessary to recompute it.
      CustomizationElement ce = o as CustomizationElement;
      if (Owner != null && ce != null)
        Owner.CustomizationSection.UIDTable.Remove(ce.ElementID);
    }

    /// <summary>
    /// Method called when an object has been inserted to the collection.
    /// </summary>
    protected override void OnInsertComplete(int idx, object o)
    {
      // Unlike CustomizationCollection, this collection has no batching, and it sends no modified
      // notification when the owner is not set.
      if (!CustomizationSection.IsParsing && Owner != null)
      {
        OnModified();

        ElementBase el = o as ElementBase;
        CustomizationElement ce = o as CustomizationElement;
        // Assumes every item is an ElementBase. Any other item would throw a
        // NullReferenceException here.
        el.Parent = Owner;

        if (ce != null)
        {
          CustomizationElement ceTmp =
            Owner.GetCUI().getMenuObj(ce.ElementID) 
            as CustomizationElement;
          if (ceTmp != ce)
            ce.ElementID = ce.ElementID; // assign new ID for duplicate item
        }
      }
    }

    /// <summary>
    /// Method called when an object in the collection has been replaced 
    /// with a new object.
    /// </summary>
    protected override void OnSetComplete(int idx, object o, object o2)
    {
      if (!CustomizationSection.IsParsing)
        OnModified();
    }

    /// <summary>
    /// Send modification notification to parent
    /// </summary>
    protected virtual void OnModified()
    {
      if (Owner == null)
        return;
      // When the list is empty, no modification is recorded.
      if (List != null && List.Count > 0 && List[0] != null &&
        List[0] is ElementBase)
      {
        ((ElementBase)List[0]).SetIsModified();
      }
    }

    // Helpers

    public MenuGroup Owner
    {
      get
      {
        if (_owner != null)
          return _owner.Target as MenuGroup;
        return null;
      }
      set
      {
        if (_owner == null)
          _owner = new WeakReference(value);
        else
          _owner.Target = value;
      }
    }

    /// <summary>
    /// Called by a parent on itself and all its descendantsafter parsing.
    /// This is needed since we don't want to pass a parent reference
    /// directly into our constructors while we are still parsing.
    /// </summary>
    internal virtual void PostProcessCollection(MenuGroup owner)
    {
      Owner = owner;
    }

    /// <summary>
    /// Used for Cloning of the MenuItemsCloection.
    /// </summary>
    public virtual CustomizationElement Clone(
      CustomizationElement source,
      CustomizationElement insertBefore,
      ref ContainerCloneAction action)
    {
      // The base implementation does no cloning and returns null. Derived collections override it.
      return null;
    }

    /// <summary>
    /// Gets an item out of the collection.
    /// </summary>
    public virtual int IndexOf(string elementId)
    {
      if (List == null || Util.IsEmpty(elementId))
        return (-1);

      // Use a local copy for faster access.
      IList itemList = List;
      for (int i = 0; i < itemList.Count; ++i)
      {
        CustomizationElement element = itemList[i] as CustomizationElement;
        if (Util.IsEqualNoCase(element.ElementID, elementId))
          return (i);
      }

      return (-1);
    }

    /// <summary>
    /// Helper collection indexer.
    /// </summary>
    public CustomizationElement this[int index]
    {
      get
      {
        return (CustomizationElement)List[index];
      }
    }
    /// <summary>
    /// The items are moved into the tabItemInsertBefore position.
    /// If the tabItemInsertBefore is null the items are inserted
    /// into the last position.
    /// </summary>
    internal void MoveItems(object tabItemInsertBefore,
        ArrayList movedItems)
    {
      //verify the tabItemInsertBefore is part of this collection
      if (tabItemInsertBefore != null && List.IndexOf
        (tabItemInsertBefore) < 0)
        return;

      //if the target is itself moved, use the next item that stays
      while (tabItemInsertBefore != null && movedItems.Contains(tabItemInsertBefore))
      {
        int next = List.IndexOf(tabItemInsertBefore) + 1;
        tabItemInsertBefore = next < Count ? List[next] : null;
      }

      //create a temporary MenuGroupCollection and move the
      //items from the original collection.
      //the items are moved always in the same order as the menu items.
      MenuGroupItemsCollection tmpCol =
        new MenuGroupItemsCollection(Owner);
      CustomizationElement element;
      foreach (object sel in movedItems)
        if (sel != null)
        {
          element = sel as CustomizationElement;
          if (element != null)
          {
            tmpCol.List.Add(element);
            List.Remove(element);
          }
        }

      //insert the items back into  the menu
      int idx = tabItemInsertBefore == null
          ? Count :
          List.IndexOf(tabItemInsertBefore);
      foreach (CustomizationElement newElement in tmpCol)
      {
        List.Insert(idx++, newElement);
      }
    }

    // Member variables

    private WeakReference _owner;
  }
}
