using System;
using System.IO;
using PriveRo.IsdCodecAPI;
using PriveRo.IsdCodecAPI.Core;
using Xunit;

// 130's codec dictionary and codec loading, with 104's CustomVectorCodec as the registered codec.
public class CodecTests : IDisposable
{
    readonly string folder = Path.Combine(Path.GetTempPath(), "codecs-" + Guid.NewGuid().ToString("N"));
    readonly string codecPath = Path.Combine(Path.GetDirectoryName(typeof(CodecManager).Assembly.Location), "CustomVectorCodec.dll");

    public CodecTests() { Directory.CreateDirectory(folder); }
    public void Dispose() { Directory.Delete(folder, true); }

    string Dictionary { get { return Path.Combine(folder, "codecs.xml"); } }

    CodecInfo Info(string name, DataType dataType, bool importable, bool exportable)
    {
        return new CodecInfo(name, "CustomData", codecPath, dataType, importable, exportable);
    }

    [Fact]
    public void Codec_RegisteredListedAndUnregistered()
    {
        CodecInfo info = Info("CustomVectorCodec", DataType.Vector, false, false);
        new CodecManager(Dictionary).RegisterCodec(info);

        // The dictionary file keeps it for the next manager.
        CodecManager manager = new CodecManager(Dictionary);
        Assert.True(manager.ExistCodec(info));
        CodecInfoCollection list = manager.GetCodecInfoList("CustomData");
        Assert.Single(list);
        Assert.Equal("CustomVectorCodec", list[0].Name);
        Assert.Equal(DataType.Vector, list[0].DataType);
        Assert.Empty(manager.GetCodecInfoList("OtherData"));

        manager.UnregisterCodec(info);
        Assert.Empty(new CodecManager(Dictionary).GetAllCodecsInfo());
    }

    [Fact]
    public void Codec_LoadedFromItsAssembly_ConversionStopsAtTheNativeEngine()
    {
        // Init loads the codec by path and bridges it to 129's point converter, whose native task memory is lost.
        IsdCodecApiException e = Assert.Throws<IsdCodecApiException>(() => new ConvertProcessor().Init(Info("CustomVectorCodec", DataType.Vector, false, false)));
        Assert.Contains("SdeBridge", Assert.IsType<DllNotFoundException>(e.InnerException).Message);

        // An importable codec's importer is built at registration: 104's opens the host's native indexer plug-in.
        e = Assert.Throws<IsdCodecApiException>(() => new CodecManager(Dictionary).RegisterCodec(Info("CustomVectorCodec", DataType.Vector, true, false)));
        Assert.Contains("CustomVectorCodec", Assert.IsType<DllNotFoundException>(e.InnerException).Message);
    }

    [Fact]
    public void IncorrectCodecs_AreRefusedAndNotWritten()
    {
        CodecManager manager = new CodecManager(Dictionary);
        // No exporter behind a codec declared exportable; a vector codec registered as raster; a name the assembly lacks.
        Assert.Equal("The codec is incorrect", Assert.Throws<IsdCodecApiException>(() => manager.RegisterCodec(Info("CustomVectorCodec", DataType.Vector, false, true))).Message);
        Assert.Equal("The codec is incorrect", Assert.Throws<IsdCodecApiException>(() => manager.RegisterCodec(Info("CustomVectorCodec", DataType.Raster, false, false))).Message);
        Assert.Equal("The codec assembly specified does not contain corresponding codec",
            Assert.Throws<IsdCodecApiException>(() => manager.RegisterCodec(Info("OtherCodec", DataType.Vector, false, false))).Message);

        // A codec is registered once.
        CodecInfo info = Info("CustomVectorCodec", DataType.Vector, false, false);
        manager.RegisterCodec(info);
        Assert.Throws<IsdCodecApiException>(() => manager.RegisterCodec(info));
        Assert.Single(new CodecManager(Dictionary).GetAllCodecsInfo());
    }
}
