/*
 * One map's batch of draw-ready objects within a layer: the map ID, a MapObjectType naming the
 * kind of objects, the objects themselves, an optional applied theme, label positions and gradient
 * colours. The constructor creates every list empty and leaves AppliedTheme null.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace PriveRo.Syvotro.Core.SdeBridge
{
    [DataContract]
    public class MapObjectsForDrawNet
    {
        /// <summary>
        /// Byte-backed with explicit values from 0 to 21, so each member keeps its number if
        /// members are reordered; Undefinied is the zero default.
        /// </summary>
        public enum MapObjectType : byte
        {
            Undefinied = 0,
            Point = 1,
            MultiPoint = 2,
            Line = 3,
            PolyLine = 4,
            Region = 5,
            Point3D = 6,
            MultiPoint3D = 7,
            Line3D = 8,
            PolyLine3D = 9,
            NodeSet = 10,
            Node3DSet = 11,
            Net = 12,
            Net3D = 13,
            RegularNet = 14,
            MultiGrid = 15,
            Fence = 16,
            Graph3D = 17,
            Shell = 18,
            TIN = 19,
            Cover = 20,
            UCSO = 21
        }

        [DataMember]
        public Int32 MapID;

        [DataMember]
        public MapObjectType ObjectsType;

        [DataMember]
        public List<BaseObjectForDraw> Objects;

        [DataMember]
        public ThemeNet AppliedTheme;

        [DataMember]
        public List<LabelPositionNet> Labels;

        [DataMember]
        public List<Int32> GradientColors;

        public MapObjectsForDrawNet(Int32 mapID, MapObjectType objectsType)
        {
            MapID = mapID;
            ObjectsType = objectsType;
            Objects = new List<BaseObjectForDraw>();
            AppliedTheme = null;
            Labels = new List<LabelPositionNet>();
            GradientColors = new List<Int32>();
        }
    }
}
