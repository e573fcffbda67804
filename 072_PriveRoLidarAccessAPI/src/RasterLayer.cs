/*
 * LidarLayer whose Type is Raster, so Open rejects files detected as vector data.
 */
using System;

using PriveRo.Syvotro.Core.SdeBridge;
using PriveRo.LidarAccessAPI.Core;

namespace PriveRo.LidarAccessAPI
{
    public sealed class RasterLayer: LidarLayer
    {
        public RasterLayer()
        {
        }

        public override LayerType Type
        {
            get
            {
                return (LayerType.Raster);
            }
        }
    }
}
