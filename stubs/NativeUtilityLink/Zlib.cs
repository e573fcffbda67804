// Stand-in for the framework's mixed-mode native zlib link: compresses a stream section into the
// zlib format and back, through SharpZipLib.
using System.IO;
using ICSharpCode.SharpZipLib.Zip.Compression.Streams;

namespace Autodesk.Catalyst.Components.NativeUtilityLinkLink
{
    public class Zlib
    {
        public void Compress(Stream source, Stream target, int length)
        {
            DeflaterOutputStream deflater = new DeflaterOutputStream(target) { IsStreamOwner = false };
            byte[] data = new BinaryReader(source).ReadBytes(length);
            deflater.Write(data, 0, data.Length);
            deflater.Finish();
        }

        public void Uncompress(Stream source, Stream target, int length)
        {
            InflaterInputStream inflater = new InflaterInputStream(source) { IsStreamOwner = false };
            inflater.CopyTo(target);
        }
    }
}
