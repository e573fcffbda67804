using System.IO;
using JalbeMex.InvAIRLookResources.ToolTip;
using Xunit;

// Tooltip images come from one file indexed by command, tool clips from an index of video files.
public class ToolTipFileTests
{
    static string TempFile()
    {
        return Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
    }

    [Fact]
    public void ImageFile_GivesEachCommandsBytes()
    {
        string file = TempFile();
        byte[] line = { 1, 2, 3 }, circle = { 9, 8 };
        // header: its length and the entry count, then key, offset and length per entry (4 + 7 + 8 and
        // 4 + 9 + 8 bytes); the data follows the header
        int headerLength = 8 + 19 + 21;
        using (FileStream stream = File.Create(file))
        {
            Util.WriteStream(stream, headerLength);
            Util.WriteStream(stream, 2);
            Util.WriteStream(stream, "LineCmd");
            Util.WriteStream(stream, headerLength);
            Util.WriteStream(stream, line.Length);
            Util.WriteStream(stream, "CircleCmd");
            Util.WriteStream(stream, headerLength + line.Length);
            Util.WriteStream(stream, circle.Length);
            stream.Write(line, 0, line.Length);
            stream.Write(circle, 0, circle.Length);
        }

        FileImage image = new FileImage(file);
        Assert.Equal(new byte[] { 9, 8 }, ((MemoryStream)image.GetMemoryFile("CircleCmd")).ToArray());
        Assert.Equal(new byte[] { 1, 2, 3 }, ((MemoryStream)image.GetMemoryFile("LineCmd")).ToArray());
        Assert.Null(image.GetMemoryFile("ArcCmd"));
        Assert.Null(new FileImage(file + ".missing").GetMemoryFile("LineCmd"));
    }

    [Fact]
    public void VideoIndex_MapsCommandsToClips_AndKeepsWhatPrecedesABrokenEntry()
    {
        string file = TempFile();
        using (FileStream stream = File.Create(file))
        {
            Util.WriteStream(stream, 2);
            Util.WriteStream(stream, "LineCmd");
            Util.WriteStream(stream, "line.avi");
            Util.WriteStream(stream, "CircleCmd");
            Util.WriteStream(stream, 500);
        }

        VideoFileIdxImage index = new VideoFileIdxImage(file);
        Assert.Equal("line.avi", index["LineCmd"]);
        Assert.False(index.Contains("CircleCmd"));
        Assert.Null(index["ArcCmd"]);
    }
}
