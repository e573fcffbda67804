/*
 * Raster bridge for codecs with int cells, reported to Syvotro as ImageRGBA; everything else comes
 * from RasterCodecBridge.
 */
using PriveRo.Syvotro.Core.SdeBridge;
using PriveRo.Syvotro.Core.SdeBridge.IsdConverter.Core;
using PriveRo.IsdCodecAPI.Common;

namespace PriveRo.IsdCodecAPI.Core
{
    sealed class RasterImageRgbaCodecBridge : RasterCodecBridge<int>
    {
        public RasterImageRgbaCodecBridge(IRasterCodec<int> codec)
            : base(codec)
        {
        }

        public override SystemNet.ObjectsNetEnum SyvotroDataType
        {
            get { return SystemNet.ObjectsNetEnum.ImageRGBA; }
        }        
    }

}
