using System.IO;
using System.Linq;
using Autodesk.Catalyst.Components.Codecs.ZLib;
using Autodesk.Catalyst.Components.Interfaces.Codecs;
using Autodesk.Catalyst.Components.IO;
using Xunit;
using BinaryReader = Autodesk.Catalyst.Components.IO.BinaryReader;
using BinaryWriter = Autodesk.Catalyst.Components.IO.BinaryWriter;

public class IOTests
{
    [Fact]
    public void Reader_ByteOrderFindAndPositionStack()
    {
        var reader = new BinaryReader(new MemoryStream(new byte[] { 0, 0, 1, 2, 0xAA, 0xBB, 0xCC, 0xAA, 0xBB }));
        Assert.Equal(258, reader.ReadInt32(ByteOrder.BigEndian));
        reader.Position = 0;
        Assert.Equal(0x02010000, reader.ReadInt32(ByteOrder.LittleEndian));
        Assert.Equal(0xAABBu, reader.ReadUInt16(ByteOrder.BigEndian));

        reader.PushPosition();
        Assert.Equal(7, reader.Find(new byte[] { 0xAA, 0xBB }, Direction.Forward)); // 6 is CC: next match
        reader.Position = 9;
        Assert.Equal(7, reader.Find(new byte[] { 0xAA, 0xBB }, Direction.Backward));
        Assert.Equal(-1, reader.Find(new byte[] { 0xDD }, Direction.Backward));
        Assert.Equal(9, reader.Position);
        reader.PopPosition();
        Assert.Equal(6, reader.Position);
    }

    // After a partial match each search goes on from the next candidate, and never returns a partial one.
    [Fact]
    public void Reader_FindAfterAPartialMatch_FindsTheNextCandidate()
    {
        var reader = new BinaryReader(new MemoryStream(new byte[] { 1, 1, 2, 2, 0, 1 }));
        Assert.Equal(1, reader.Find(new byte[] { 1, 2 }, Direction.Forward));
        reader.Position = 3;
        Assert.Equal(-1, reader.Find(new byte[] { 0, 1, 2 }, Direction.Forward));
        reader.Position = 4;
        Assert.Equal(1, reader.Find(new byte[] { 1, 2 }, Direction.Backward));
        reader.Position = 1;
        Assert.Equal(-1, reader.Find(new byte[] { 0, 0, 1 }, Direction.Backward));
    }

    // The storage stream's shape (part 015): a length slot, a compressed section, then plain data.
    [Fact]
    public void CodecSection_WrittenCompressed_ReadsBack()
    {
        byte[] payload = Enumerable.Range(0, 20000).Select(i => (byte)(i % 7)).ToArray();
        var stream = new MemoryStream();
        var writer = new BinaryWriter(stream);
        writer.PushPosition();
        writer.Write(0);
        ICodec codec = new Codec();
        codec.Encoder.EncoderInitialize();
        writer.PushCodec(codec);
        writer.Write(payload);
        writer.Write(12345);
        writer.PopCodec();
        int end = (int)writer.Position;
        writer.PopPosition();
        ((System.IO.BinaryWriter)writer).Write(end - (int)writer.Position - 4);
        writer.Position = end;
        writer.Write("after");
        Assert.True(end < 1000); // compressed

        stream.Position = 0;
        var reader = new BinaryReader(stream);
        int length = reader.ReadInt32();
        codec = new Codec();
        codec.Decoder.DecoderInitialize();
        reader.PushCodec(codec, length);
        reader.Skip(5); // before anything is decoded
        Assert.Equal(payload.Skip(5).Take(5), reader.ReadBytes(5));
        reader.Skip(payload.Length - 10);
        Assert.Equal(12345, reader.ReadInt32());
        reader.PopCodec();
        codec.Decoder.DecoderDeinitialize();
        Assert.Equal("after", reader.ReadString());
    }

    // A string that runs past the bytes decoded so far (streaming zlib codec) is read whole.
    [Fact]
    public void CodecSection_StringPastTheDecodedBytes_ReadsWhole()
    {
        var random = new System.Random(1);
        string text = new string(Enumerable.Range(0, 20000).Select(i => (char)('a' + random.Next(26))).ToArray());
        BinaryReader reader = ZlibSectionReader(writer => writer.Write(text), out int length);
        Assert.True(length > 8192); // more than one decoding pass

        Assert.Equal(text, reader.ReadString());
    }

    // Characters of three UTF-8 bytes that run past the bytes decoded so far are read whole.
    [Fact]
    public void CodecSection_CharsPastTheDecodedBytes_ReadWhole()
    {
        var random = new System.Random(1);
        char[] text = Enumerable.Range(0, 10000).Select(i => (char)(0x4E00 + random.Next(1000))).ToArray();
        BinaryReader reader = ZlibSectionReader(writer => writer.Write(text), out _);

        Assert.Equal(text, reader.ReadChars(text.Length));
    }

    // A codec popped before its section is read to the end leaves the reader after the section.
    [Fact]
    public void CodecSection_PoppedBeforeItsEnd_ReadsOnAfterIt()
    {
        byte[] payload = new byte[20000];
        new System.Random(1).NextBytes(payload);
        BinaryReader reader = ZlibSectionReader(writer => { writer.Write(7); writer.Write(payload); }, out _, "after");

        // A collection between the codec's zlib calls, as any run may have, leaves its stream record in place.
        System.GC.Collect();
        Assert.Equal(7, reader.ReadInt32());
        reader.PopCodec();
        Assert.Equal("after", reader.ReadString());
    }

    // Writes a section with the streaming zlib codec (then the text after it, if any), and gives a reader that has
    // pushed the same codec on the section.
    static BinaryReader ZlibSectionReader(System.Action<BinaryWriter> write, out int length, string after = null)
    {
        var stream = new MemoryStream();
        var writer = new BinaryWriter(stream);
        ICodec codec = new _Codec();
        codec.Encoder.EncoderInitialize();
        writer.PushCodec(codec);
        write(writer);
        writer.PopCodec();
        length = (int)writer.Position;
        if (after != null)
            writer.Write(after);

        stream.Position = 0;
        var reader = new BinaryReader(stream);
        codec.Decoder.DecoderInitialize();
        reader.PushCodec(codec, length);
        return reader;
    }

    // A codec section at the start of another reads back through both decoders.
    [Fact]
    public void CodecSection_Nested_ReadsBack()
    {
        var stream = new MemoryStream();
        var writer = new BinaryWriter(stream);
        ICodec outer = new Codec(), inner = new Codec();
        outer.Encoder.EncoderInitialize();
        inner.Encoder.EncoderInitialize();
        writer.PushCodec(outer);
        writer.PushCodec(inner);
        writer.Write(12345);
        writer.PopCodec();
        int innerLength = (int)writer.Position;
        writer.PopCodec();
        int length = (int)writer.Position;

        stream.Position = 0;
        var reader = new BinaryReader(stream);
        outer.Decoder.DecoderInitialize();
        inner.Decoder.DecoderInitialize();
        reader.PushCodec(outer, length);
        reader.PushCodec(inner, innerLength);
        Assert.Equal(12345, reader.ReadInt32());
    }

    // A single byte written inside a codec section goes into the section with the rest.
    [Fact]
    public void CodecSection_SingleByte_ReadsBackInPlace()
    {
        var stream = new MemoryStream();
        var writer = new BinaryWriter(stream);
        ICodec codec = new Codec();
        codec.Encoder.EncoderInitialize();
        writer.PushCodec(codec);
        writer.Write((byte)7);
        writer.Write(12345);
        writer.PopCodec();
        int length = (int)writer.Position;

        stream.Position = 0;
        var reader = new BinaryReader(stream);
        codec = new Codec();
        codec.Decoder.DecoderInitialize();
        reader.PushCodec(codec, length);
        Assert.Equal(7, reader.ReadByte());
        Assert.Equal(12345, reader.ReadInt32());
    }
}
