/*
 * LidarLayer whose Type is Vector, so Open rejects files detected as raster.
 */
using System;

using PriveRo.LidarAccessAPI.Core;

namespace PriveRo.LidarAccessAPI
{
    public sealed class VectorLayer: LidarLayer
    {
        public VectorLayer()
        {
        }

        public override LayerType Type
        {
            get
            {
                return (LayerType.Vector);
            }
        }
    }
}
