using System.IO;
using System.Linq;
using System.Text;
using Autodesk.Catalyst.Components.Codecs.ZLib;
using Autodesk.Catalyst.Components.Interfaces.Codecs;
using Xunit;

public class CodecTests
{
    [Fact]
    public void DirectZlibCodec_CompressedStreamReadsBack()
    {
        byte[] text = Encoding.ASCII.GetBytes(string.Concat(Enumerable.Repeat("catalyst codec ", 2000)));
        ICodec codec = new _Codec();
        var packed = new MemoryStream();
        codec.Encoder.EncoderInitialize();
        CodecContext context = codec.Encoder.EncoderBegin();
        context.Source = new MemoryStream(text);
        context.SourceBytes = text.Length;
        context.Target = packed;
        codec.Encoder.Encode(context);
        codec.Encoder.EncoderFinish(context);
        codec.Encoder.EncoderDeinitialize();
        Assert.InRange(packed.Length, 1, text.Length / 10);

        var unpacked = new MemoryStream();
        codec.Decoder.DecoderInitialize();
        context = codec.Decoder.DecoderBegin();
        context.Source = new MemoryStream(packed.ToArray());
        context.SourceBytes = (int)packed.Length;
        context.Target = unpacked;
        codec.Decoder.Decode(context);
        codec.Decoder.DecoderFinish(context);
        codec.Decoder.DecoderDeinitialize();
        Assert.Equal(text, unpacked.ToArray());
    }
}
