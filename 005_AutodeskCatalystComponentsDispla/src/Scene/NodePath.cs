using System;
using System.Collections.Generic;

using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Interfaces.Types;
using static Autodesk.Catalyst.Components.Display.PlugIn.Globals;
using Autodesk.Catalyst.Components.Core.Utility;

namespace Autodesk.Catalyst.Components.Display.Scene
{
    /// <summary>
    /// Because we well never be able to transmit a pointer in C# you cant push node path components onto a collected stack
    /// and relocated it. You will have to copy the path into an array first. Then visit path elements of the array
    /// for example when no overrides where encountered and you have to discard old front nodes and push new ones you 
    /// can simply assign a new array in place of the current one. I would create a class for this that has a node path
    /// object plus an array of the same size. So when you find a derived node you have work with the current array
    /// content instead to avoid aliasing and they push nodes onto the cleared stack. Then you assign the upated array.
    /// </summary>
    public class NodePath
        : StorageObject
        , System.Collections.Generic.IEnumerable<Node>
    {
        #region Construction

        // Copy Construct
        public NodePath( NodePath other )
            : base( other._StorageProvider )
        { 
            // The new path gets its own copy of the stored nodes, so later pushes and pops on
            // either path leave the other unchanged.
            mPath.Copy(other.mPath);
        }

        /// <summary>
        /// Create a new node path before a predefined type is registered
        /// </summary>
        public NodePath(IStorageProvider provider)
            : base(provider)
        {
        }

        /// <summary>
        /// Create a node path after a predefined type is registered
        /// </summary>
        public NodePath(IRegisteredTypeActivationContext context)
            : base(context)
        {
        }

        #endregion

        #region General Services

        #region IsComplete - Defines Subset algorithm

        /// <summary>
        /// Will compare node path targets to get partial-match condition and return true if passed node path is subpath to current one
        /// </summary>
        /// <returns></returns>
        public bool Includes(NodePath nodePath)
        {
            // A null or empty path is never reported as included.
            if (null == nodePath)
            {
                return false;
            }

            // a longer passed path cannot be included in this one
            if (nodePath.Count > this.Count)
            {
                return false;
            }

            // to avoid pointers on c# let's align with instant of increment
            int startingPathInstanceNumber = 0;

            // first priority atm is to find any node from this nodepath inside given nodepath
            // pathInstanceNumber will represent instance number in passed nodepath found for first element matching
            int pathInstanceNumber = 0;

            if (nodePath.Count == 0)
            {
                return false;
            }

            // Finds the first node of this path that matches the head of the passed path; only
            // that one starting place is tried, and no later match is looked for.
            while (pathInstanceNumber < mPath.Count &&
                !nodePath.First.MatchesForPath(mPath[pathInstanceNumber]))
            {
                pathInstanceNumber++;
            }

            // make sure we found first element match
            if (pathInstanceNumber >= mPath.Count)
            {
                return false;
            }

            // then loop the passed path and continue if subset algorithm success or return false on fail
            while (startingPathInstanceNumber < nodePath.mPath.Count)
            {
                // the passed path must not run past the end of this path
                if (pathInstanceNumber >= mPath.Count)
                {
                    return false;
                }

                if (!nodePath.mPath[startingPathInstanceNumber].MatchesForPath(mPath[pathInstanceNumber]))
                {
                    return false;
                }

                pathInstanceNumber++;
                startingPathInstanceNumber++;
            }

            return true;
        }

        #endregion
        #region BeginsOrEndsWith - Defines subset algorithm, similiar to Contains

        /// <summary>
        /// Checks node path match without order. Will return true if this node path begins with given node path without exactness result concequence
        /// or if this node path ends with given node path without exactness result concequence
        /// </summary>
        /// <returns></returns>
        public bool BeginsOrEndsWith(NodePath nodePath)
        {
            if (null == nodePath)
            {
                return false;
            }

            // to avoid pointers on c# let's align with instant of increment
            int pathInstanceIterator = 0;
            int passedPathInstanceIterator = 0;

            // find smaller and greater nodepath to start process
            TypedPath<Node> smallPath = null;
            TypedPath<Node> largePath = null;

            // select smaller and large paths to start comparison process
            if (nodePath.Count > this.Count)
            {
                smallPath = this.mPath;
                largePath = nodePath.mPath;
            }
            else
            {
                smallPath = nodePath.mPath;
                largePath = this.mPath;
            }

            bool begins = true;
            while (begins && pathInstanceIterator < smallPath.Count)
            {
                // Both indices move together from the start, so this checks a common prefix; equal
                // lengths amount to full equality.
                if (!smallPath[pathInstanceIterator++].MatchesForPath(largePath[passedPathInstanceIterator++]))
                {
                    begins = false;
                }
            }

            if (begins)
            {
                return true;
            }

            // otherwise walk both paths from their ends to check a common suffix
            pathInstanceIterator = smallPath.Count - 1;
            passedPathInstanceIterator = largePath.Count - 1;
            while (-1 < pathInstanceIterator)
            {
                if (!smallPath[pathInstanceIterator--].MatchesForPath(largePath[passedPathInstanceIterator--]))
                {
                    return false;
                }
            }

            return true;
        }

        #endregion

        /// <summary>
        /// Return true if this nodepath ends with given nodepath. Candidate for removal
        /// </summary>
        /// <param name="nodePath"></param>
        /// <returns></returns>
        public bool EndsWith(NodePath nodePath)
        {
            // cannot accept
            if (null == nodePath)
            {
                return false;
            }

            if (this.Count < nodePath.Count)
            {
                return false;
            }

            int pathInstanceNumber = this.mPath.Count - 1;
            int passedNodePathInstanceNumber = nodePath.mPath.Count - 1;
            // Walks both paths from their ends toward the front, so the passed path must match
            // this path's tail node for node.
            while (-1 < passedNodePathInstanceNumber)
            {
                if (!this.mPath[pathInstanceNumber--].MatchesForPath(nodePath.mPath[passedNodePathInstanceNumber--]))
                {
                    return false;
                }
            }

			return true;
        }

        /// <summary>
        /// Returns true if this nodepath begins with given nodepath. Candidate for removal
        /// </summary>
        /// <param name="nodePath"></param>
        /// <returns></returns>
        public bool BeginsWith( NodePath nodePath )
        {
            // cannot accept
            if ( null == nodePath )
            {
                return false;
            }

            if ( this.Count < nodePath.Count )
            {
                return false;
            }

            // Uses one index for both paths, so this compares the front nodes; the length check
            // above keeps the index in range for this path.
            for ( int passedNodePathInstanceNumber = nodePath.mPath.Count - 1; -1 < passedNodePathInstanceNumber; passedNodePathInstanceNumber-- )
            {
                if ( !this.mPath[ passedNodePathInstanceNumber ].MatchesForPath( nodePath.mPath[ passedNodePathInstanceNumber ] ) )
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Compare node paths
        /// </summary>
        /// <returns>True if nodes are fully identical</returns>
        public bool Compare(NodePath nodePath)
        {
            if (null == nodePath)
            {
                return false;
            }

            // Paths of different length are never equal; equal-length paths then need every node
            // to match in order.
            if (this.Count != nodePath.Count)
            {
                return false;
            }

            int pathInstanceNumber = 0;
            int passedNodePathInstanceNumber = 0;

            while (
                (pathInstanceNumber < mPath.Count) &&
                (passedNodePathInstanceNumber < nodePath.mPath.Count))
            {
                if (!mPath[pathInstanceNumber++].MatchesForPath(nodePath.mPath[passedNodePathInstanceNumber++]))
                {
                    return false;
                }
            }

            return true;
        }

        #endregion

        #region Stack Access

        /// <summary>The first node pushed onto the path stack</summary>
        public Node First { get { return mPath.First; } }

        /// <summary>The last pushed path stack element</summary>
        public Node Last { get { return mPath.Last; } }

        /// <summary>The number items on the current path</summary>
        public int Count { get { return mPath.Count; }}

        public bool Contains(Node node)
        {
            return mPath.Contains(node);
        }

        #endregion

        #region Stack Modification

        /// <summary>Push a node on top of the current path</summary>
        /// <param name="node">The item being pushed onto the stack</param>
        public void PushFirst( Node node )
        {
            mPath.AddFirst(node);
        }

        public Node PopFirst()
        {
            Node node = this.First;
            mPath.RemoveFirst();
            return node;
        }

        /// <summary>
        /// Pops nodes from the front up to and including the given node and returns them in the
        /// order they were popped.
        /// </summary>
        public NodePath PopFirstPast(Node node)
        {
            NodePath poppedPath = new NodePath(_StorageProvider);

            int iter = mPath.Find( node );
            while (   iter < mPath.Count && iter-- >= 0 )
            {
                poppedPath.PushLast(PopFirst());
            }

            return poppedPath;
        }

        /// <summary>
        /// Push a node onto an existing stack
        /// </summary>
        public void PushLast(Node node)
        {
            // The node's PathNode is stored rather than the node itself, so an imposter group is
            // recorded as its source group.
            mPath.Push(node.PathNode);
        }

        /// <summary>
        /// Push a node onto an existing stack
        /// </summary>
        public void PushLast(NodePath nodePath)
        {
            foreach (Node node in nodePath)
            {
                PushLast(node);
            }
        }

        /// <summary>Remove a node from the end of the path</summary>
        /// <returns>The top of the stack</returns>
        public Node PopLast()
        {
            return mPath.Pop();
        }

        #endregion

        #region Conversion

        /// <summary>
        /// Reverse the stack and copy it to an array equal in size to the number of active stack elements
        /// </summary>
        /// <returns>Array of the stack items from last (leaf) to first (root)</returns>
        public Node[] ToArray()
        {
            if( 0 < Count )
            {
                Node[] array = mPath.ToArray();
                // The stored order is reversed to give leaf first and root last.
                Array.Reverse( array );
                return array;
            }
            else
            {
                return new Node[ 0 ];
            }
        }

        /// <summary>
        /// Reverse copy to an array equal in size to the number of active stack elements
        /// </summary>
        /// <returns>Array of the stack items from last (leaf) to first (root)</returns>
        public Node[] CreateArray()
        {
            // Unlike ToArray, an empty path gives null here rather than an empty array.
            if (0 == Count)
                return null;
            return ToArray();
        }

        /// <summary>Concatenate the path elements into a string</summary>
        /// <returns>The path elements each preceded by \ starting from the root</returns>
        public override string ToString()
        {
            string temporary = "";
            foreach (Node node in this)
            {
                // Each node is prefixed with a backslash, so a path of A then B gives "\A\B" and
                // an empty path gives "".
                temporary = String.Format("{0}\\{1}", temporary, node.ToString());
            }
            return temporary;
        }

        #endregion

        #region Node Services

        public bool IsValid
        {
            get
            {
                bool valid = true;
                for (int i = 0; valid && i < Count; i++)
                {
                    valid = !(null == mPath[i]);
                }
                return valid;
            }
        }


        public void Clear()
        {
            if (null == mPath)
            {
                return;
            }
            mPath.Clear();
        }

        #endregion

        #region Serialization

        public override void Save(IStorageContext context)
        {
            context.CurrentStream.SaveTypedPathBase<Node>("Path", mPath);
        }

        public override void Load(IStorageContext context)
        {
            RegisteredTypeVersions.NodePath nodePathRevision = (RegisteredTypeVersions.NodePath)context.CurrentObject.StorageObjectVersion;
            switch (nodePathRevision)
            {
                case RegisteredTypeVersions.NodePath.Initial:
                    {
                        LinkedList<Node> temporaryPath;
                        context.CurrentStream.LoadLinkedListBase<Node>("Stack", out temporaryPath);
                        // Older stored data kept the nodes in a linked list; the nodes are pushed
                        // in list order to rebuild the typed path, with the list count as the
                        // starting capacity.
                        mPath = new TypedPath<Node>(temporaryPath.Count); // Capacity at least
                        foreach (Node node in temporaryPath)
                        {
                            mPath.Push(node);
                        }
                        break;
                    }
                case RegisteredTypeVersions.NodePath.StorageChange:
                    {
                        context.CurrentStream.LoadTypedPathBase<Node>("Path", out mPath);
                        break;
                    }
                // Unknown versions leave the path as it was before Load was called.
                default:
                    {
                        break;
                    }
            }
        }

        #endregion

        #region IEnumerable Members

        System.Collections.Generic.IEnumerator<Node> System.Collections.Generic.IEnumerable<Node>.GetEnumerator()
        {
            return ((System.Collections.Generic.IEnumerable<Node>)mPath).GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return ((System.Collections.Generic.IEnumerable<Node>)mPath).GetEnumerator();
        }

        #endregion

        public override bool Equals(object obj)
        {
            NodePath other = obj as NodePath;
            if (null == other)
            {
                return false;
            }
            // Equality is node-by-node path matching, and GetHashCode mixes every node's hash in
            // order, so paths used as dictionary keys must not change while they are stored.
            return Compare(other);
        }

        public override int GetHashCode()
        {
            int code = 0;
            foreach (Node node in this)
            {
                code = HashUtil.MixCodes(node.GetHashCode(), code);
            }
            return code;
        }

        #region Data

        TypedPath<Node> mPath = new TypedPath<Node>();

        #endregion
    }
}
