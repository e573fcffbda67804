// Stand-in for the modelling framework: the decoding half of a codec.
namespace Autodesk.Catalyst.Components.Interfaces.Codecs
{
    public interface ICodecDecoder
    {
        void DecoderInitialize();
        CodecContext DecoderBegin();
        void Decode(CodecContext context);
        void DecoderFinish(CodecContext context);
        void DecoderDeinitialize();
    }
}
