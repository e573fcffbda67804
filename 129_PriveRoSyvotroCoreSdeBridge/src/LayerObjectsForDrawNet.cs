/*
 * Groups everything drawn for one layer: its ID, the per-map object batches and the styles they
 * use. Both lists are created empty, so callers can add without null checks.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace PriveRo.Syvotro.Core.SdeBridge
{
    [DataContract]
    public class LayerObjectsForDrawNet
    {
        [DataMember]
        public Int32 LayerID;

        [DataMember]
        public List<MapObjectsForDrawNet> Maps;

        [DataMember]
        public List<BaseStyleNet> Styles;

        public LayerObjectsForDrawNet(Int32 layerID)
        {
            LayerID = layerID;
            Maps = new List<MapObjectsForDrawNet>();
            Styles = new List<BaseStyleNet>();
        }
    }
}
