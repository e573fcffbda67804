using System;
using System.Collections;

namespace Autodesk.AutoCAD.Customization
{ 
  /// <summary>
  /// Represents a collection of CustomizationElements.
  /// </summary>
  public class CustomizationCollection : CollectionBase
  {
    /// <summary>
    /// This method marks the customization collection in a state where 
    /// view events and low level events are not fired.
    /// Typically this method would be called before modifying the 
    /// collection using the low-level functions such as Add,Remove etc.
    /// to build up a set of items to be added.
    /// EndUpdate() should be used to end the batching of updates.
    /// </summary>
    public void BeginUpdate()
    {
      // Batching suppresses only the modified notification. Reference and parent bookkeeping on
      // insert and remove still runs for every item.
      _beginUpdate = true;
    }
    /// <summary>
    /// Ends the BeginUpdate section and on committing the changes 
    /// any low level events are fired and view updation takes place.
    /// </summary>
    public void EndUpdate()
    {
      // One notification stands for the whole batch. If BeginUpdate was never called, this does
      // nothing.
      if (_beginUpdate)
        OnModified();
      _beginUpdate = false;
    }

    /// <summary>
    /// Constructor.
    /// </summary>
    protected CustomizationCollection(
      CustomizationElement owner)
    {
      Owner = owner;
    }

    /// <summary>
    /// Method called when the collection gets cleared.
    /// </summary>
    protected override void OnClear()
    {
      // References are released before the base clear, while the items can still be enumerated.
      foreach (object obj in List)
        RemoveReferences(obj);

      base.OnClear();
    }

    /// <summary>
    /// Method called when an object has been removed from the collection.
    /// </summary>
    protected override void OnRemoveComplete(int idx, object o)
    {
      // No modified notification is sent while a batch is open or while a file is being parsed, so
      // loading does not mark the document as changed.
      if (!_beginUpdate && !CustomizationSection.IsParsing)
        OnModified();

      RemoveReferences(o);
    }

    /// <summary>
    /// Remove references of element in our reference table if needed.
    /// </summary>
    protected virtual void RemoveReferences(object o)
    {
      IReference refe = o as IReference;
      CustomizationElement ce = o as CustomizationElement;
      // Only elements that are both an IReference and a CustomizationElement are counted in the
      // macro reference table.
      if (refe != null && ce != null)
        ce.GetCUI().RemoveMacroRef(refe.MacroID, ce);

      // Just remove the GUID, not necessary to recompute it.
      if (Owner != null && ce != null)
      {
        CustomizationSection cs = Owner.CustomizationSection;
        if (cs != null)
          cs.UIDTable.Remove(ce.ElementID);
      }
    }

    /// <summary>
    /// Method called when an object has been inserted to the collection.
    /// </summary>
    protected override void OnInsertComplete(
      int idx,
      object o)
    {
      if (!_beginUpdate && !CustomizationSection.IsParsing)
        OnModified();

      // During parsing the owner is not set yet. Parents and references are attached later through
      // PostProcessCollection.
      if (!CustomizationSection.IsParsing && Owner != null)
      {
        IReference refe = o as IReference;
        CustomizationElement ce = o as CustomizationElement;
        if (refe != null && ce != null && refe.MacroID != null)
        {
          CustomizationSection cs = Owner.CustomizationSection;
          if (cs != null)
            cs.CUI.AddMacroRef(
              refe.MacroID, ce);
        }

        // do not set the parent of the 
        // workspace objects to the menugroup
        if (ce != null && !(((object)ce) is Workspace))
          ce.Parent = Owner;

        // before assigning element UID, check if it is existing or not.
        // if existing, there is no need for creating new one.
        if (ce != null)
        {
          CustomizationSection cSection = Owner.CustomizationSection;
          if (cSection != null)
          {
            CustomizationElement ceTmp
              = cSection.CUI.getMenuObj(ce.ElementID)
              as CustomizationElement;
            // If the ID already resolves to a different element, assigning the ID to itself goes
            // through the setter again, which the inline comment in MenuGroupItemsCollection
            // describes as giving the duplicate a new ID.
            if (ceTmp != ce)
              ce.ElementID = ce.ElementID;
          }
        }
      }
    }

    /// <summary>
    /// Method called when an object in the collection has been replaced 
    /// with a new object.
    /// </summary>
    protected override void OnSetComplete(int idx, 
      object oldObject, object newObject)
    {
      if (!_beginUpdate && !CustomizationSection.IsParsing)
        OnModified();
    }

    /// <summary>
    /// Send modification notification to parent
    /// </summary>
    protected virtual void OnModified()
    {
      if (Owner == null)
        return;
      Owner.SetRevision();
      Owner.FireModifiedEvent();
    }

    // Helpers

    protected CustomizationElement Owner
    {
      // The owner is held by a weak reference so a collection does not keep its parent element
      // alive. It can become null once the parent is collected.
      get
      {
        if (_owner != null)
          return _owner.Target as CustomizationElement;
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
    internal virtual void PostProcessCollection(
      CustomizationElement owner)
    {
      Owner = owner;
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
      set
      {
        List[index] = value;
      }
    }

    /// <summary>
    /// Determines whether an element with the same element ID
    /// exists in this collection.
    /// </summary>
    public virtual bool Contains(
      CustomizationElement customElement)
    {
      // Elements are matched by ElementID, not by reference. A copy with the same ID counts as
      // contained, and null elements in the list would throw here.
      if (List == null)
      {
        return false;
      }
      foreach (CustomizationElement mEle in List)
        if (mEle.ElementID == customElement.ElementID)
          return true;
      
      return false;
    }

    /// <summary>
    /// Gets an item out of the collection.
    /// </summary>
    public virtual int IndexOf(string elementId)
    {
      // Returns -1 for an empty or null ID. The comparison ignores case.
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
    /// Called when an element is about to be inserted into the dependent list.
    /// </summary>
    protected virtual void OnInsert(int index, CustomizationElement element)
    {
      if (!CustomizationSection.IsParsing && Owner != null)
      {
        ElementBase owner = Owner;
        if (owner is HeaderSection)
          owner = owner.Parent;
      }
    }

    /// <summary>
    /// Replace an existing element with a new element.
    /// </summary>
    /// <param name="existElement">Existing element in collection to be removed</param>
    /// <param name="newElement">Replacement element to take place of existing element</param>
    public virtual void Replace(
      CustomizationElement existElement,
      CustomizationElement newElement)
    {
      // Returns quietly when the element is not in this list. The swap itself is done by the
      // element.
      int i = List.IndexOf(existElement);
      if (i <= -1)
        return;

      existElement.Replace(newElement);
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

      //create a temporary collection and move the
      //items from the original collection.
      //the items are moved always in the same order as the menu items.
      CustomizationCollection tmpCol =
        (CustomizationCollection)
        Activator.CreateInstance(GetType(), true);
      tmpCol.Owner = Owner;
      CustomizationElement element;
      foreach (object sel in movedItems)
        if (sel != null)
        {
          element = sel as CustomizationElement;
          if (element != null)
          {
            tmpCol.List.Add(element);
            // Removing and re-inserting fires the remove and insert hooks for each item, so
            // references and IDs are refreshed the same way as for a normal edit.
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

    private bool _beginUpdate = false;
    private WeakReference _owner;
  }
}
