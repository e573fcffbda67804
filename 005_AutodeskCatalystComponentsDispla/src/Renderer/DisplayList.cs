using System;
using System.Collections;
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Display.Scene;
using Autodesk.Catalyst.Components.Display.Attributes;

namespace Autodesk.Catalyst.Components.Display.Renderer
{
	/// <summary>
	/// The DisplayList is a list of <see cref="DisplayListItem"/>s. It provides methods for adding <see cref="DisplayListItem"/>s
	/// that ensure that the order that items are added does not matter. For example, it enables:
	///    (1) add a shadow before its shadow caster, or
	///    (2) add a grid with render hints before the grid. (Such render hints may cause the grid to display when it would otherwise be invisible.)
	///    
	/// Items are kept in a single linked list, grouped by Depth Layer (0-255) in ascending order. Within each Depth Layer,
	/// opaque items come before transparent items.
	///     
	/// Associated with each Depth Layer L is a member mFirstItems, which points to the first item in L, a member
	/// mLastOpaqueItems, which points to the last opaque item in L, a member mLastTransparentItems, which points to
	/// the last transparent item in L, and a member mLastItems, which points to the last item in L.
	/// 
	///       (Item1) - mFirstItems[L], first item in Depth Layer L
	///       (Item2) (opaque)
	///       (Item3) - mLastOpaqueItems[L], last opaque item in Depth Layer L
	///       (Item4) (transparent)
	///       (Item5) - mLastItems[L], last item in Depth Layer L
	///       
	/// </summary>

	public class DisplayList : IEnumerable<DisplayListItem>
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		public DisplayList(Scene.Scene scene)
		{
			// The scene is required here because display list items are created against it.
			if (scene == null)
			{
				throw new ArgumentNullException();
			}

			this.mScene = scene;

			this.mItems = new LinkedList<DisplayListItem>();

			// There are 256 slots, one for every possible byte depth layer, so indexing by
			// DepthLayer is always in range.
			UInt32 maxDepthLayers = ((UInt32)System.Byte.MaxValue) + 1;

			this.mFirstItems = new LinkedListNode<DisplayListItem>[maxDepthLayers];

			this.mLastOpaqueItems = new LinkedListNode<DisplayListItem>[maxDepthLayers];

			this.mLastTransparentItems = new LinkedListNode<DisplayListItem>[maxDepthLayers];

			this.mLastItems = new LinkedListNode<DisplayListItem>[maxDepthLayers];
		}

		private LinkedListNode<DisplayListItem> AddTransparentItem(DisplayListItem item)
		{
			LinkedListNode<DisplayListItem> node = null;

			// The first transparent item in a layer goes after the last opaque item, or starts the
			// layer if there is none, through AddOpaqueItem.
			LinkedListNode<DisplayListItem> lastTransparentItemInLevel = mLastTransparentItems[item.Attributes.DepthLayer];
			if (lastTransparentItemInLevel == null)
			{
				// Then start a Transparent List
				node = AddOpaqueItem(item);
			}
			else
			{
				node = this.mItems.AddAfter(lastTransparentItemInLevel, item);
			}

			return node;
		}

		private LinkedListNode<DisplayListItem> AddOpaqueItem(DisplayListItem item)
		{
			LinkedListNode<DisplayListItem> node = null;

			byte depthLayer = item.Attributes.DepthLayer;

			LinkedListNode<DisplayListItem> lastOpaqueItemInLevel = mLastOpaqueItems[depthLayer];
			// A missing last opaque item does not mean the layer is empty, because transparent
			// items may already exist and mFirstItems may already be set.
			if (lastOpaqueItemInLevel == null)
			{
				// When there is no last opaque item then start a new group. Note, that the group might be empty.

				if (node == null)
				{
					// Look thru lower depthLayers for preceding items.
					for (int index = depthLayer - 1; index >= 0 && node == null; index--)
					{
						LinkedListNode<DisplayListItem> lastAssignedItemInLevel = mLastItems[index];
						if (lastAssignedItemInLevel != null)
						{
							node = this.mItems.AddAfter(lastAssignedItemInLevel, item);
						}
					}
				}

				if (node == null)
				{
					// Look thru this and high depthLayers for subsequent items
					for (int index = depthLayer; index <= byte.MaxValue && node == null; index++)
					{
						LinkedListNode<DisplayListItem> firstAssignedItemInLevel = mFirstItems[index];
						if (firstAssignedItemInLevel != null)
						{
							node = this.mItems.AddBefore(firstAssignedItemInLevel, item);
						}
					}
				}

				if (node == null)
				{
					// No assigned items in any depthLayer yet, so add this first item.
					node = this.mItems.AddFirst(item);
				}

				// Save the node in the list of item.
				mFirstItems[depthLayer] = node;
			}
			else
			{
				// When there is a last opaque item then append to it and block further
				// lists from being started.
				node = this.mItems.AddAfter(lastOpaqueItemInLevel, item);
			}

			return node;
		}

		/// <summary>
		/// Scene that this DisplayList is for.
		/// </summary>
		public Scene.Scene Scene
		{
			get { return this.mScene; }
		}

		internal bool HasTransparent()
		{
			foreach (DisplayListItem item in this)
			{
				if (item.IsTransparent())
				{
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Number of Display List Items in this container.
		/// </summary>
		public int Count
		{
			get { return this.mItems.Count; }
		}

		/// <summary>
		/// This method adds the DisplayListItem into the DisplayList at an appropriate location.
		/// </summary>
		public void Add(DisplayListItem item)
		{
			// The lock serializes Add calls only, and enumeration is not locked while items are
			// added.
			lock (this)
			{
				LinkedListNode<DisplayListItem> node = null;

				byte depthLayer = item.Attributes.DepthLayer;

				if (item.IsTransparent())
				{
					node = AddTransparentItem(item);
					// A transparent item always becomes both the last transparent item and the
					// last item of its layer.
					this.mLastTransparentItems[depthLayer] = node;

					// Always update the last item.
					this.mLastItems[depthLayer] = node;
				}
				else
				{
					node = AddOpaqueItem(item);
					this.mLastOpaqueItems[depthLayer] = node;

					// Only update last item when there are no transparent items for this depth layer.
					if (this.mLastTransparentItems[depthLayer] == null)
					{
						this.mLastItems[depthLayer] = node;
					}
				}
			}
		}

		/// <summary>
		/// Each item is added one at a time, so items are placed by their own depth layer and
		/// transparency, not by their order in the source list.
		/// </summary>
		public void Add(DisplayList displayList)
		{
			foreach (DisplayListItem item in displayList)
			{
				this.Add(item);
			}
		}

		#region IEnumerable<DisplayListItem> Members

		IEnumerator<DisplayListItem> IEnumerable<DisplayListItem>.GetEnumerator()
		{
			// The enumerator yields items in draw order: ascending depth layer, with opaque items
			// before transparent ones in each layer.
			return this.mItems.GetEnumerator();
		}

		#endregion


		#region IEnumerable Members

		IEnumerator IEnumerable.GetEnumerator()
		{
			return this.mItems.GetEnumerator();
		}

		#endregion

		#region Data Members

		/// <summary>
		/// The scene that this DisplayList is being built for. Used when creating new items.
		/// </summary>
		private Scene.Scene mScene;

		/// <summary>
		/// Stores the nodes of the display list.
		/// </summary>
		private LinkedList<DisplayListItem> mItems;

		/// <summary>
		/// Points to the first item in a given depth layer. This could be null.
		/// </summary>
		private LinkedListNode<DisplayListItem>[] mFirstItems;

		/// <summary>
		/// Points to the last opaque item in a given depth layer. This could be null.
		/// </summary>
		private LinkedListNode<DisplayListItem>[] mLastOpaqueItems;

		/// <summary>
		/// Points to the last transparent item in a given depth layer. This could be null.
		/// </summary>
		private LinkedListNode<DisplayListItem>[] mLastTransparentItems;

		/// <summary>
		/// Points to the last item - opaque or transparent - in a given depth layer. This could be null.
		/// </summary>
		private LinkedListNode<DisplayListItem>[] mLastItems;

		#endregion
	}
}
