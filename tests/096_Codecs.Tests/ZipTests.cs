using System.IO;
using System.Linq;
using System.Text;
using Autodesk.Catalyst.Components.Codecs.Model.Zip;
using Autodesk.Catalyst.Components.Codecs.ZLib;
using Xunit;

public class ZipTests
{
    [Fact]
    public void ZipArchive_WrittenAndReadBack()
    {
        string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".zip");
        byte[] text = Encoding.ASCII.GetBytes(string.Concat(Enumerable.Repeat("catalyst zip ", 500)));
        try
        {
            var zip = new ZipFile();
            Assert.True(zip.OpenForWrite(path, ZipOpenCodes.Create));
            foreach (string name in new[] { "a.txt", "dir/b.txt" })
                using (Stream s = zip.Add(name).OpenStream())
                {
                    s.Write(new byte[] { 0, 1 }, 0, 2);
                    s.Write(text, 0, text.Length);
                }
            Assert.True(zip.Close());
            Assert.True(new FileInfo(path).Length < text.Length); // deflated

            zip = new ZipFile();
            Assert.True(zip.OpenForRead(path));
            Assert.Equal(new[] { "a.txt", "dir/b.txt" }, zip.Select(p => p.Path));
            ZipFilePart part = zip.Last();
            Assert.Equal((uint)text.Length + 2, part.UncompressedSize);
            using (Stream s = part.OpenStream())
            {
                var read = new byte[text.Length + 10];
                int n = s.Read(read, 0, 2);
                n += s.Read(read, 2, read.Length - 2); // offset path
                Assert.Equal(text.Length + 2, n);
                Assert.Equal(text, read.Skip(2).Take(text.Length));
            }
            Assert.True(zip.Close());
        }
        finally { File.Delete(path); }
    }

    [Fact]
    public void ZipEntryWithDamagedData_ReadThrowsInsteadOfEnding()
    {
        string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".zip");
        byte[] text = Encoding.ASCII.GetBytes(string.Concat(Enumerable.Repeat("catalyst zip ", 500)));
        try
        {
            var zip = new ZipFile();
            Assert.True(zip.OpenForWrite(path, ZipOpenCodes.Create));
            using (Stream s = zip.Add("a.txt").OpenStream())
                s.Write(text, 0, text.Length);
            Assert.True(zip.Close());
            byte[] file = File.ReadAllBytes(path);
            file[30 + file[26] + file[28]] = 0x07; // first deflate block header: an invalid block type
            File.WriteAllBytes(path, file);

            zip = new ZipFile();
            Assert.True(zip.OpenForRead(path));
            using (Stream s = zip.First().OpenStream())
                Assert.Throws<IOException>(() => s.Read(new byte[text.Length], 0, text.Length));
            zip.Close();
        }
        finally { File.Delete(path); }
    }
}
