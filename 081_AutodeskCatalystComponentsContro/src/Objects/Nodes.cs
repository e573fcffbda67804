/*
 * Keeps an ordered list of Node objects in a LinkedList and reports each single insertion or
 * removal to CollectionChanged listeners, passing the item and its zero-based position. Every
 * mutator ignores null arguments and changes the list before raising the event, so a handler sees
 * the collection already updated. Positions are not stored: GetIndexOfNode and GetNode walk the
 * list from the start each time, so index-based work costs time in proportion to the list length.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Collections;
using System.Collections.Specialized;


namespace Autodesk.Catalyst.Components.Controls.Objects
{   
    public class Nodes : INotifyCollectionChanged, IEnumerable<Node>
    {
        /// <summary>
        /// Holds no null entries, because every add method skips a null node; GetIndexOfNode relies
        /// on this when it calls Equals on each element.
        /// </summary>
        LinkedList<Node> mNodes;

        public Nodes()
        {
            mNodes = new LinkedList<Node>();
        }

        public int Count
        {
            get { return mNodes.Count; }
        }

        public bool Contains(Node node)
        {
            return mNodes.Contains(node);
        }

        public void AddFirst(Node node)
        {
            if (node != null)
            {                
                mNodes.AddFirst(node);
                RaiseCollectionItemAddedEvent(node, 0);
            }
        }

        public void AddLast(Node node)
        {
            if (node != null)
            {
                mNodes.AddLast(node);
                RaiseCollectionItemAddedEvent(node, mNodes.Count - 1);
            }
        }

        public void AddBefore(Node node, Node newNode)
        {
            if (node != null && newNode != null)
            {
                LinkedListNode<Node> refNode = null;                
                // The index is read before insertion. The new node takes the reference node's slot
                // and pushes it one place along, so for [A, B, C], inserting X before B reports
                // index 1.
                int indexOfCurrentNode = GetIndexOfNode(node);

                if ((refNode = mNodes.Find(node)) != null)
                {
                    mNodes.AddBefore(refNode, newNode);
                    RaiseCollectionItemAddedEvent(newNode, indexOfCurrentNode);
                }
            }
        }

        public void AddAfter(Node node, Node newNode)
        {
            if (node != null && newNode != null)
            {
                LinkedListNode<Node> refNode = null;                                
                int indexOfCurrentNode = GetIndexOfNode(node);

                if ((refNode = mNodes.Find(node)) != null)
                {
                    mNodes.AddAfter(refNode, newNode);
                    // The new node lands one place past the reference node, so for [A, B, C],
                    // inserting X after B reports index 2.
                    RaiseCollectionItemAddedEvent(newNode, indexOfCurrentNode + 1);
                }
            }
        }

        public void Remove(Node node)
        {
            if (node != null)
            {
                if (mNodes.Contains(node))
                {
                    // The index must be read before Remove, because the node has no position
                    // afterwards. With duplicates, both the index search and LinkedList.Remove act
                    // on the first match.
                    int indexOfCurrentNode = GetIndexOfNode(node);
                    mNodes.Remove(node);                    
                    RaiseCollectionItemRemovedEvent(node, indexOfCurrentNode);
                }
            }
        }
        public void RemoveFirst()
        {
            if (mNodes.Count > 0)
            {
                Node node = mNodes.First.Value;
                mNodes.RemoveFirst();
                RaiseCollectionItemRemovedEvent(node, 0);
            }
        }

        public void RemoveLast()
        {
            if (mNodes.Count > 0)
            {
                Node node = mNodes.Last.Value;
                mNodes.RemoveLast();
                // Count is read after removal, so it equals the old last index: removing from a
                // list of 3 reports index 2.
                RaiseCollectionItemRemovedEvent(node, mNodes.Count);
            }
        }

        /// <summary>
        /// Returns the position of the first element equal to node, or Count when none matches. For
        /// that reason, the callers check membership separately with Contains or Find.
        /// </summary>
        private int GetIndexOfNode(Node node)
        {
            int index = 0;
            
            if (mNodes.Count > 0)
            {                         
                foreach (Node nd in mNodes)
                {
                    if (nd.Equals(node))
                    {
                        return index;
                    }
                    index++;
                }
            }

            return index;
        }

        public Node GetNode(int index)
        {
            // An index equal to Count passes this check but matches no element, so it falls
            // through to the final null. The result is null for any out-of-range index.
            if ((index > mNodes.Count) || (index < 0) || (mNodes.Count == 0))
            {
                return null;
            }

            int count = 0;
            foreach (Node node in mNodes)
            {
                if (index == count)
                {
                    return node;
                }
                ++count;
            }

            return null;
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return mNodes.GetEnumerator();
        }

        IEnumerator<Node> IEnumerable<Node>.GetEnumerator()
        {
            return mNodes.GetEnumerator();   
        }

        public event NotifyCollectionChangedEventHandler CollectionChanged;

        /// <summary>
        /// Builds a single-item Add notification. The index must match the item's real position,
        /// because listeners that track positions apply the change there.
        /// </summary>
        public void RaiseCollectionItemAddedEvent(Node addedNode, int index)
        {
            NotifyCollectionChangedEventArgs args = new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, addedNode, index);
            if (CollectionChanged != null)
                CollectionChanged(this, args);
        }

        public void RaiseCollectionItemRemovedEvent(Node removedNode, int index)
        {
            NotifyCollectionChangedEventArgs args = new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, removedNode, index);
            if (CollectionChanged != null)
                CollectionChanged(this, args);
        }
    }
}
