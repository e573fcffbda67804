using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Autodesk.Catalyst.Components.Codecs.ZLib;
using Autodesk.Catalyst.Components.Interfaces.Codecs;
using Xunit;

public class CodecTests
{
    // Packs the bytes with the direct zlib codec, from its initialize to its deinitialize.
    static byte[] DirectZlibPacked(byte[] text)
    {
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
        return packed.ToArray();
    }

    // Unpacks the bytes with the direct zlib codec, from its initialize to its deinitialize.
    static byte[] DirectZlibUnpacked(byte[] packed)
    {
        ICodec codec = new _Codec();
        var unpacked = new MemoryStream();
        codec.Decoder.DecoderInitialize();
        CodecContext context = codec.Decoder.DecoderBegin();
        context.Source = new MemoryStream(packed);
        context.SourceBytes = packed.Length;
        context.Target = unpacked;
        codec.Decoder.Decode(context);
        codec.Decoder.DecoderFinish(context);
        codec.Decoder.DecoderDeinitialize();
        return unpacked.ToArray();
    }

    [Fact]
    public void DirectZlibCodec_CompressedStreamReadsBack()
    {
        byte[] text = Encoding.ASCII.GetBytes(string.Concat(Enumerable.Repeat("catalyst codec ", 2000)));
        byte[] packed = DirectZlibPacked(text);
        Assert.InRange(packed.Length, 1, text.Length / 10);

        Assert.Equal(text, DirectZlibUnpacked(packed));
    }

    [Fact]
    public void DirectZlibCodec_OutputFillingTheBufferAtAChunkEnd_DecodesTheRest()
    {
        // Stored zlib blocks: the second 8 KB input chunk ends exactly where 8 KB of output is full.
        byte[] body = Enumerable.Range(0, 8192).Select(i => (byte)i).ToArray();
        byte[] tail = Encoding.ASCII.GetBytes("end of data");
        var packed = new MemoryStream();
        packed.Write(new byte[] { 0x78, 0x01 }, 0, 2);
        for (int i = 0; i < 1637; i++)
            packed.Write(new byte[] { 0, 0, 0, 0xFF, 0xFF }, 0, 5);
        packed.Write(new byte[] { 0, 0x00, 0x20, 0xFF, 0xDF }, 0, 5);
        packed.Write(body, 0, body.Length);
        packed.Write(new byte[] { 1, 11, 0, 0xF4, 0xFF }, 0, 5);
        packed.Write(tail, 0, tail.Length);
        uint a = 1, b = 0;
        foreach (byte x in body.Concat(tail)) { a = (a + x) % 65521; b = (b + a) % 65521; }
        packed.Write(new byte[] { (byte)(b >> 8), (byte)b, (byte)(a >> 8), (byte)a }, 0, 4);

        Assert.Equal(body.Concat(tail), DirectZlibUnpacked(packed.ToArray()));
    }

    [Fact]
    public void DirectZlibCodec_CorruptInput_ThrowsIOException()
    {
        byte[] text = Encoding.ASCII.GetBytes(string.Concat(Enumerable.Range(0, 3000).Select(i => i + " ")));
        byte[] corrupt = DirectZlibPacked(text);
        for (int i = corrupt.Length / 2; i < corrupt.Length / 2 + 16; i++)
            corrupt[i] = 0xFF;

        Assert.Throws<IOException>(() => DirectZlibUnpacked(corrupt));
    }

    [Fact]
    public void StorageCodec_SourceShorterThanSourceBytes_StopsAtItsEnd()
    {
        byte[] text = Encoding.ASCII.GetBytes("a short block");
        ICodec codec = new Codec();
        codec.Encoder.EncoderInitialize();
        CodecContext context = codec.Encoder.EncoderBegin();
        context.Source = new MemoryStream(text);
        context.SourceBytes = text.Length + 100;
        context.Target = new MemoryStream();
        Assert.True(Task.Run(() => codec.Encoder.Encode(context)).Wait(10000));
        codec.Encoder.EncoderFinish(context);

        codec.Decoder.DecoderInitialize();
        CodecContext decode = codec.Decoder.DecoderBegin();
        decode.Source = new MemoryStream(((MemoryStream)context.Target).ToArray());
        decode.SourceBytes = (int)decode.Source.Length + 100;
        decode.Target = new MemoryStream();
        Assert.True(Task.Run(() => codec.Decoder.Decode(decode)).Wait(10000));
        codec.Decoder.DecoderFinish(decode);
        codec.Decoder.DecoderDeinitialize();
        Assert.Equal(text, ((MemoryStream)decode.Target).ToArray());
    }
}
