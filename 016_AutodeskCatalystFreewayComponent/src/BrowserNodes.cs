using System.Collections;


namespace Autodesk.Catalyst.Freeway.Components.Browser
{
    using System.Collections.Generic;
    using Autodesk.Catalyst.Components.Core.Utility;
    using Autodesk.Catalyst.Components.Model.Objects;
    using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;

    /// <summary>
    /// Keeps browser nodes in the same order as their model objects appear in the parent's
    /// browseable-object list.
    /// </summary>
    public class BrowserNodes : IEnumerable<BrowserNode>
    {
        private LinkedList<BrowserNode> mNodes;

        public BrowserNodes()
        {
            //Initialize collection
            mNodes = new LinkedList<BrowserNode>();
        }

        /// <summary>
        /// Adds the BrowserNode to the collection and 
        /// orders all BrowserNodes according to the 
        /// order they have in the BrowseableObjects list
        /// of the respective IFreewayBrowserObject.
        /// </summary>
        /// <param name="node"></param>
        /// <param name="parent"></param>
        public void AddAndReorder(BrowserNode node, BrowserNode parent)
        {
            BrowserNode previousNode = null;
            List<IFreewayBrowserObject> browseableObjects = null;

            // Short-circuit order matters because the second test reads parent.Browser, so parent
            // must not be null.
            if (node.Browser is AssemblyTree &&
                parent == parent.Browser.TopComponent &&
                parent is TopBrowserComponentNode)
            {
                //Adding to the root of an AssemblyTree? Then 
                //get two set of objects, the componentdefinion conatined in
                //Browser.Document and the componentinstance conatined in
                //parent.ModelObject.

                TypedPathedObject<object, object> parentPathObject = parent.ModelObject;

                // At the assembly root, the list is the definition's browseable objects followed
                // by the instance child's, so definition entries always sort first.
                var componentDef = parent.Browser.Document as IFreewayBrowserObject;
                
                var componentInstance = parentPathObject.Object as ComponentInstance;

                // This expects the root model object to be a ComponentInstance whose Child
                // implements IFreewayBrowserObject; otherwise the next calls dereference null.
                var instanceBrowseables = (componentInstance.Child as IFreewayBrowserObject);

                //Get the browseable objects from two places
                browseableObjects = componentDef.BrowseableObjects();
                var objects = instanceBrowseables.BrowseableObjects();

                // Only the instance list is checked for null; the definition list is used directly
                // as the base list.
                if (objects != null)
                {
                    //Concatenate all nodes in the second with the first
                    browseableObjects.AddRange(objects);
                }
            }
            else
            {
                //Normal operation from here down
                TypedPathedObject<object, object> parentPathObject = parent.ModelObject;
                // A parent object that is not an IFreewayBrowserObject gives null here and throws
                // on the call.
                browseableObjects = (parentPathObject.Object as IFreewayBrowserObject).BrowseableObjects();
            }

            // Matching is by reference, through List.IndexOf and the default equality of the
            // object.
            int nodeIndex =
                browseableObjects.IndexOf(
                    node.ModelObject.Object as IFreewayBrowserObject);

            // Objects that do not appear in the browseable list are never added, so the caller
            // sees no change.
            if (nodeIndex == -1)
            {
                //This node is not in the browseable objects list, do nothing
                return;
            }

            if (nodeIndex == 0)
            {
                //As nodeIndex is the first BrowserObject in the list we can just add it first
                mNodes.AddFirst(node);
                return;
            }
            
            //Go from the nodeIndex and backwards and look for that object in the list of BrowserNodes
            //If none are found, its the first element
            for (int i = nodeIndex - 1; i >= 0; i--)
            {
                //candidate objects
                IFreewayBrowserObject pred = browseableObjects[i];

                //Go through the browserNodes list searching for that objects
                foreach (var bn in mNodes)
                {
                    // A linear scan inside the backward loop, so the cost is O(index × node
                    // count).
                    if (bn.ModelObject.Object as IFreewayBrowserObject == pred)
                    {
                        previousNode = bn;
                        break;
                    }
                }

                if (previousNode != null)
                {
                    break;
                }
            }

            // Find locates the first list entry equal to previousNode, which exists because
            // previousNode was just taken from mNodes.
            if (previousNode != null)
            {
                //We found the element predecesor, add accordingly
                LinkedListNode<BrowserNode> predNode = mNodes.Find(previousNode);
                mNodes.AddAfter(predNode, node);
            }
            else
            {
                //We didnt found the element predecesor, add as first element
                //Two results are feasible:
                //1 - All previous nodes are the result of subtractive objets
                //2 - We are adding the first node
                mNodes.AddFirst(node);
            }
        }

        /// <summary>
        /// Removes only the first matching entry and does nothing if the node is absent.
        /// </summary>
        public void Remove(BrowserNode node)
        {
            mNodes.Remove(node);
        }

        public int Count()
        {
            return mNodes.Count;
        }

        #region IEnumerable<BrowserNode> Members

        IEnumerator<BrowserNode> IEnumerable<BrowserNode>.GetEnumerator()
        {
            return mNodes.GetEnumerator();
        }

        #endregion

        #region IEnumerable Members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return mNodes.GetEnumerator();
        }

        #endregion
    }
}
