/*
 * Defines a 3D network as managed data contract objects: Net3DNet owns a list of Node3DNet and a
 * list of Arc3DNet. An arc names its two end nodes by integer index, and a node lists the arcs
 * that meet at it as integers, so links between the two lists are plain numbers rather than object
 * references. Each constructor passes layer, map directory, object id, style index and a 3D extent
 * to Object3DNet and then sets objectType to its own kind. The collections start empty and callers
 * fill them after construction.
 */
namespace PriveRo.Syvotro.Core.SdeBridge
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    using PriveRo.Syvotro.Core.GISCore;


    // SDE9108 - 3D Objects as .NET objects
    //----------------------------------------------------------------------------

    //----------------------------------------------------------------------------------------
    // Class Arc3DNet
    //-------------------------------------------------------------------
    [DataContract]
    public class Arc3DNet : Object3DNet
    {
        /// <summary>
        /// Starts as an empty list in the constructor; callers append the arc's vertices
        /// afterwards, and their order is the order the vertices are kept in.
        /// </summary>
        [DataMember]
        // array of all Vertices 
        public List<LocatorZNet> Vertices;
        [DataMember]
        // references to the Object's Nodes that define the Arc's FirstNode
        public int FirstNodeIndex;
        [DataMember]
        // references to the Object's Nodes that define the Arc's SecondNode
        public int SecondNodeIndex;

        //----------------------------------------------------------------------------------
        // Conversion managed --> unmanaged
        //
        protected override unsafe BaseObject* GetUnmanagedObjectPtr()
        {
            BaseObject* unmanagedobjectptr = null;
            return unmanagedobjectptr;
        }

        //-------------------------------------------
        //-------------------------------------------
        public Arc3DNet(uint layerId, uint mapDirectoryId, UInt64 objectId, Int32 styleIndex,
                           Box3DNet extent3D, int firstNodeIndex, int secondNodeIndex)
            : base(layerId, mapDirectoryId, objectId, styleIndex, extent3D)
        {
            // The constructor receives no vertices, so an arc has none until a caller adds them.
            Vertices = new List<LocatorZNet>();
            // Both node indices are stored as given, with no range check against any node list;
            // any int, including a negative one, is accepted.
            FirstNodeIndex = firstNodeIndex;
            SecondNodeIndex = secondNodeIndex;
            // Assigned after the base constructor, so the object reports Arc3D.
            objectType = SystemNet.ObjectsNetEnum.Arc3D;
        }
    }


    //----------------------------------------------------------------------------------------
    // Class Node3DNet
    //-------------------------------------------------------------------
    [DataContract]
    public class Node3DNet : Object3DNet
    {
        /// <summary>
        /// Serialized with the node; the constructor stores the LocatorZNet it is given.
        /// </summary>
        [DataMember]
        // node's location as LocatorZNet style
        public LocatorZNet Location;
        /// <summary>
        /// Holds arcs as integers rather than Arc3DNet references, so they stay meaningful only
        /// while the arc order they refer to stays the same.
        /// </summary>
        [DataMember]
        // references to the Object's Arcs that meet at that node
        public List<int> /*uint32*/ Arcs;

        //----------------------------------------------------------------------------------
        // Conversion managed --> unmanaged
        //
        protected override unsafe BaseObject* GetUnmanagedObjectPtr()
        {
            BaseObject* unmanagedobjectptr = null;
            return unmanagedobjectptr;
        }

        //-------------------------------------------
        //-------------------------------------------
        public Node3DNet(uint layerId, uint mapDirectoryId, UInt64 objectId, Int32 styleIndex,
                    Box3DNet extent3D, LocatorZNet location)
            : base(layerId, mapDirectoryId, objectId, styleIndex, extent3D)
        {
            // Stored as passed; the extent handed to the base is a separate argument and is not
            // derived from this location.
            Location = location;
            objectType = SystemNet.ObjectsNetEnum.Node3D;
        }
    }


    //----------------------------------------------------------------------------------------
    // Class Net3DNet
    //-------------------------------------------------------------------
    [DataContract]
    public class Net3DNet : Object3DNet
    {
        /// <summary>
        /// Empty after construction; an arc's FirstNodeIndex and SecondNodeIndex are read against
        /// the order of nodes in this list.
        /// </summary>
        [DataMember]
        //array of all Nodes that define net
        public List<Node3DNet> Nodes;
        /// <summary>
        /// Empty after construction; reordering or removing arcs changes what the integers in each
        /// node's Arcs list point to.
        /// </summary>
        [DataMember]
        //array of all Arcs that define the connectivity of the net
        public List<Arc3DNet> Arcs;

        //----------------------------------------------------------------------------------
        // Conversion managed --> unmanaged
        //
        protected override unsafe BaseObject* GetUnmanagedObjectPtr()
        {
            BaseObject* unmanagedobjectptr = null;
            return unmanagedobjectptr;
        }

        //-------------------------------------------
        //-------------------------------------------
        public Net3DNet(uint layerId, uint mapDirectoryId, UInt64 objectId, Int32 styleIndex,
                    Box3DNet extent3D)
            : base(layerId, mapDirectoryId, objectId, styleIndex, extent3D)
        {
            // Both lists are created empty here, so a new net has no nodes or arcs until a caller
            // adds them.
            Nodes = new List<Node3DNet>();
            Arcs = new List<Arc3DNet>();
            // Set last, after the base constructor, so the object reports Net3D.
            objectType = SystemNet.ObjectsNetEnum.Net3D;
        }
    }
}
