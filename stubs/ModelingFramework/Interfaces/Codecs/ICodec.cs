// Stand-in for the modelling framework: a storage codec, one decoder and one encoder.
namespace Autodesk.Catalyst.Components.Interfaces.Codecs
{
    public interface ICodec
    {
        ICodecDecoder Decoder { get; }
        ICodecEncoder Encoder { get; }
    }
}
