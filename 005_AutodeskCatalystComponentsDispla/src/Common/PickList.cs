using System;
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Interfaces.Display;

namespace Autodesk.Catalyst.Components.Display.Common
{
	/// <summary>
	/// PickList objects contain the results of a Pick.
	/// </summary>
	public class PickList : LinkedList<PickItem>
	{
		/// <summary>
		/// Add an item to the pick list, keeping it sorted by distance from the ray's start.
		/// </summary>
		/// <param name="item">PickItem to add to the sorted list.</param>
		public void Add(PickItem item)
		{
            // The list is ordered nearest first, with two extra rules: occluding items bring the
            // items they occlude forward with them, and occluded items are moved past the last
            // item that occludes them.
            PickItem.OcclusionTypes currentType = item.OcclusionType;

            LinkedListNode<PickItem> itemNode = this.First;

            LinkedList<PickItem> additionalOccluders = null;

            bool bAdded = false;

            // Objects behind the ray's origin are not picked.
            if (item.Distance < 0.0)
            {
                return;
            }

			while (itemNode != null)
			{   
                // The new item goes before the first existing item that Compare reports it should
                // precede.
                if (itemNode.Value.Compare(item))
                {
                    this.AddBefore(itemNode, item);
                    bAdded = true;
                    break;
                }
                else if (currentType == PickItem.OcclusionTypes.Occluding && item.OccclusionRelationWith(itemNode.Value) == PickItem.OcclusionTypes.Occluding)
                {
                    if (additionalOccluders == null)
                        additionalOccluders = new LinkedList<PickItem>();

                    additionalOccluders.AddLast(itemNode.Value);
                }

                // Get next node.
                itemNode = itemNode.Next;
			}

            if (bAdded)
            {
                // An occluded item is moved behind the last later item it is nested in, so it
                // never comes before its occluder.
                if (currentType == PickItem.OcclusionTypes.Occluded) // Nested occlusion
                {
                    LinkedListNode<PickItem> insertPoint = itemNode;
                    LinkedListNode<PickItem> lastNestedPickItem = null;
                    while (itemNode != null)
                    {
                        if (item.OccclusionRelationWith(itemNode.Value) == PickItem.OcclusionTypes.Occluded)
                            lastNestedPickItem = itemNode;

                        itemNode = itemNode.Next;
                    }

                    if (lastNestedPickItem != null)
                    {
                        // The node just before insertPoint is the item added above, so this
                        // removes it before placing it again.
                        Remove(insertPoint.Previous);
                        AddAfter(lastNestedPickItem, item);
                    }
                }
            }
            else
            {
                this.AddLast(item);
            }

            // Moves the collected items to just after the new item, keeping their original
            // relative order.
            if (currentType == PickItem.OcclusionTypes.Occluding && additionalOccluders != null)
            {
                foreach (PickItem pickItem in additionalOccluders)
                {
                    this.Remove(pickItem);
                    // When the item was appended at the end, itemNode is null, so the collected
                    // items go to the tail.
                    if (itemNode != null)
                    {
                        AddBefore(itemNode, pickItem);
                    }
                    else
                    {
                        AddLast(pickItem);
                    }
                }
            }
		}

		/// <summary>
		/// Filter out the pick items in the list that have a leaf UserData that is not
		/// in the list of allowableTypes.
		/// </summary>
		/// <param name="allowableTypes">An array of Types to not filter out</param>
		public void FilterOnFull(System.Type[] allowableTypes)
		{
			// we have to do things this way to avoid removing the last object
			// from the collection.
			List<LinkedListNode<PickItem>> removals = new List<LinkedListNode<PickItem>>();

			for (LinkedListNode<PickItem> node = First; node != null; node = node.Next)
			{
				bool found = false;

				// An item whose user data is null is always removed, whatever types are allowed.
				object data = node.Value.NearestUserDataFull;
				if (data != null)
				{
					System.Type type = data.GetType();

					foreach (System.Type allowableType in allowableTypes)
					{
						// Subclasses match as well, so passing a base type keeps every derived
						// user data.
						if (allowableType.IsAssignableFrom(type))
						{
							found = true;
						}
					}
				}

				if (!found)
				{
					// If allowableTypes is empty, every item is removed.
					removals.Add(node);
				}
			}

			foreach (LinkedListNode<PickItem> node in removals)
			{
				this.Remove(node);
			}
		}

		/// <summary>
		/// Filter out the pick items in the list that have a scoped UserData that is not
		/// in the list of allowableTypes.
		/// </summary>
		/// <param name="allowableTypes">An array of Types to not filter out</param>
		public void FilterOnScoped(System.Type[] allowableTypes)
		{
			// we have to do things this way to avoid removing the last object
			// from the collection.
			List<LinkedListNode<PickItem>> removals = new List<LinkedListNode<PickItem>>();

			for (LinkedListNode<PickItem> node = First; node != null; node = node.Next)
			{
				bool found = false;

				object data = node.Value.NearestUserDataScoped;
				if (data != null)
				{
					System.Type type = data.GetType();

					foreach (System.Type allowableType in allowableTypes)
					{
						if (allowableType.IsAssignableFrom(type))
						{
							found = true;
						}
					}
				}

				if (!found)
				{
					removals.Add(node);
				}
			}

			foreach (LinkedListNode<PickItem> node in removals)
			{
				this.Remove(node);
			}
		}

		/// <summary>
		/// Get the "nearest", non-null UserDataFull from the PickList
		/// </summary>
		/// <returns>
		/// Object containing UserDataFull or null if there are no non-null UserDataFull objects
		/// in the PickList
		/// </returns>
		public object NearestUserDataFull
		{
			get
			{
				// Because the list is sorted, the first non-null match is the nearest one.
				foreach (PickItem item in this)
				{
					if (item.NearestUserDataFull != null)
					{
						return item.NearestUserDataFull;
					}
				}

				return null;
			}
		}

		/// <summary>
		/// Get the "nearest", non-null UserDataScoped from the PickList
		/// </summary>
		/// <returns>
		/// Object containing UserDataScoped or null if there are no non-null 
		/// UserDataScoped objects in the PickList
		/// </returns>
		public object NearestUserDataScoped
		{
			get
			{
				foreach (PickItem item in this)
				{
					if (item.NearestUserDataScoped != null)
					{
						return item.NearestUserDataScoped;
					}
				}

				return null;
			}
		}

		public PickList()
		{
		}
	}
}
