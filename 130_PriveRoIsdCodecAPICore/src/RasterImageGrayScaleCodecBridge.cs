/*
 * Raster bridge for codecs with byte cells. It reports the Syvotro object type ImageGrayScale and
 * takes validation and adapter creation from RasterCodecBridge.
 */
using PriveRo.Syvotro.Core.SdeBridge;
using PriveRo.Syvotro.Core.SdeBridge.IsdConverter.Core;
using PriveRo.IsdCodecAPI.Common;

namespace PriveRo.IsdCodecAPI.Core
{
    sealed class RasterImageGrayScaleCodecBridge : RasterCodecBridge<byte>
    {
        public RasterImageGrayScaleCodecBridge(IRasterCodec<byte> codec)
            : base(codec)
        {
        }

        public override SystemNet.ObjectsNetEnum SyvotroDataType
        {
            get { return SystemNet.ObjectsNetEnum.ImageGrayScale; }
        }
    }
}
