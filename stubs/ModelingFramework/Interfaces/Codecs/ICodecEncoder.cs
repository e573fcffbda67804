// Stand-in for the modelling framework: the encoding half of a codec.
namespace Autodesk.Catalyst.Components.Interfaces.Codecs
{
    public interface ICodecEncoder
    {
        void EncoderInitialize();
        CodecContext EncoderBegin();
        void Encode(CodecContext context);
        void EncoderFinish(CodecContext context);
        void EncoderDeinitialize();
    }
}
