/*
 * Defines the line and region feature kinds that add a parts list to a multipoint base.
 * PolyLineNet and RegionNet extend MultiPointNet, PolyLineZNet extends MultiPointZNet, and
 * PolyLineZANet extends MultiPointZANet, each taking the matching locator array. Each constructor
 * forwards layer, map directory, object id, style index, 2D extent and locations to its base. It
 * then sets objectType to its own kind and wraps the Parts list in an ObjectPartsNet. PolyLineNet
 * and RegionNet take identical arguments and differ only in the objectType they set, so that tag
 * alone tells them apart.
 */
namespace PriveRo.Syvotro.Core.SdeBridge
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    using System.Drawing;

    //----------------------------------------------------------------------------------------
    // Class PolyLineNet
    //-------------------------------------------------------------------
    [DataContract]
    public class PolyLineNet : MultiPointNet
    {
        /// <summary>
        /// Marked as a data member so it travels with the object under data contract serialization;
        /// it is the only field PolyLineNet adds to its base.
        /// </summary>
        [DataMember]
        public ObjectPartsNet
            ObjectParts;        //- .NET ObjectParts structure; initialized using IList !!!!.

        //-------------------------------------------
        public PolyLineNet(uint layerId, uint mapDirectoryId, UInt64 objectId, Int32 styleIndex,
                           Box2DNet extent2D, LocatorNet[] locations, List<int> Parts)
            : base(layerId, mapDirectoryId, objectId, styleIndex, extent2D, locations)
        {
            // Assigned after the base constructor has finished, so this value is the kind the
            // object reports, whatever the base left in objectType.
            objectType = SystemNet.ObjectsNetEnum.PolyLine;
            // The Parts list goes to ObjectPartsNet as given; nothing here checks it against the
            // number of locations.
            ObjectParts = new ObjectPartsNet(Parts);
        }
        //----------------------------------------------------
    };
    //----------------------------------------------------------------------------------------
    // Class PolyLineZNet
    //-------------------------------------------------------------------
    [DataContract]
    public class PolyLineZNet : MultiPointZNet
    {
        /// <summary>
        /// Same role as in PolyLineNet; the parts describe an object whose locators carry Z values.
        /// </summary>
        [DataMember]
        public ObjectPartsNet
            ObjectParts;        //- .NET ObjectParts structure; initialized using IList !!!!.

        //-------------------------------------------
        //-------------------------------------------
        public PolyLineZNet(uint layerId, uint mapDirectoryId, UInt64 objectId, Int32 styleIndex,
                           Box2DNet extent2D, LocatorZNet[] locationsZ, List<int> Parts)
            : base(layerId, mapDirectoryId, objectId, styleIndex, extent2D, locationsZ)
        {
            // Set after the base constructor, so the object reports PolyLineZ rather than any kind
            // the Z multipoint base stored.
            objectType = SystemNet.ObjectsNetEnum.PolyLineZ;
            ObjectParts = new ObjectPartsNet(Parts);
        }
        //----------------------------------------------------
    };
    //----------------------------------------------------------------------------------------
    // Class PolyLineZANet
    //-------------------------------------------------------------------
    [DataContract]
    public class PolyLineZANet : MultiPointZANet
    {
        /// <summary>
        /// Serialized with the object; built from the Parts list passed to the constructor.
        /// </summary>
        [DataMember]
        public ObjectPartsNet
            ObjectParts;        //- .NET ObjectParts structure; initialized using IList !!!!.

        //-------------------------------------------
        public PolyLineZANet(uint layerId, uint mapDirectoryId, UInt64 objectId, Int32 styleIndex,
                           Box2DNet extent2D, LocatorZANet[] locationsZA, List<int> Parts)
            : base(layerId, mapDirectoryId, objectId, styleIndex, extent2D, locationsZA)
        {
            // Tags the object as PolyLineZA once the base has stored the LocatorZANet array.
            objectType = SystemNet.ObjectsNetEnum.PolyLineZA;
            ObjectParts = new ObjectPartsNet(Parts);
        }
        //----------------------------------------------------
    };
    //----------------------------------------------------------------------------------------
    // Class RegionNet
    //-------------------------------------------------------------------
    [DataContract]
    public class RegionNet : MultiPointNet
    {
        /// <summary>
        /// Holds the parts of the region, built from the constructor's Parts list exactly as for
        /// PolyLineNet.
        /// </summary>
        [DataMember]
        public ObjectPartsNet
            ObjectParts;        //- .NET ObjectParts structure; initialized using IList !!!!.

        //-------------------------------------------
        //-------------------------------------------
        public RegionNet(uint layerId, uint mapDirectoryId, UInt64 objectId, Int32 styleIndex,
                         Box2DNet extent2D, LocatorNet[] locations, List<int> Parts)
            : base(layerId, mapDirectoryId, objectId, styleIndex, extent2D, locations)
        {
            // Region is the only difference from PolyLineNet's constructor, so code that handles
            // both must branch on objectType.
            objectType = SystemNet.ObjectsNetEnum.Region;
            ObjectParts = new ObjectPartsNet(Parts);
        }
        //----------------------------------------------------
    };


    //-------------------------------------------------------------------
    // Class MultiPointFactory
    //-------------------------------------------------------------------
    [DataContract]
    public class MultiPointFactory
    {

        //-------------------------------------------
        public MultiPointFactory()
        {
        }
    }
}
