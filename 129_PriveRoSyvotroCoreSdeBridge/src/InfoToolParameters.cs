/*
 * Bundles the inputs of an info query: a 3D locator, the layer's coordinate system and projection,
 * a normal choice and a distance, all kept exactly as passed with no checks.
 */
using System;
using System.Runtime.Serialization;
using PriveRo.Syvotro.Common;

namespace PriveRo.Syvotro.Core.SdeBridge
{
    [DataContract]
    public class InfoToolParameters
    {
        [DataMember]
        public LocatorZNet Locator;

        [DataMember]
        public CoorSys LayerCoorSys;

        [DataMember]
        public Projection LayerProjection;

        [DataMember]
        public SystemNet.Normal Normal;

        [DataMember]
        public Double Distance;

        public InfoToolParameters(LocatorZNet locator, CoorSys layerCoorSys, Projection layerProjection, SystemNet.Normal normal, Double distance)
        {
            Locator = locator;
            LayerCoorSys = layerCoorSys;
            LayerProjection = layerProjection;
            Normal = normal;
            Distance = distance;
        }
    }
}
