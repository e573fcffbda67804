/*
 * Raster bridge for codecs with float cells. It only sets the Syvotro object type to
 * AttributeFloat, and RasterCodecBridge does the rest.
 */
using PriveRo.Syvotro.Core.SdeBridge;
using PriveRo.Syvotro.Core.SdeBridge.IsdConverter.Core;
using PriveRo.IsdCodecAPI.Common;

namespace PriveRo.IsdCodecAPI.Core
{
    sealed class RasterAttributeFloatCodecBridge : RasterCodecBridge<float>
    {
        public RasterAttributeFloatCodecBridge(IRasterCodec<float> codec)
            : base(codec)
        {
        }

        public override SystemNet.ObjectsNetEnum SyvotroDataType
        {
            get { return SystemNet.ObjectsNetEnum.AttributeFloat; }
        }
    }
}
