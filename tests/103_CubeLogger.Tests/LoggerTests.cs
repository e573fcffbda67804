using System.Diagnostics;
using System.Linq;
using System.IO;
using System.Xml;
using Cube.Logger;
using Xunit;

// Picked up by RunTimeOutput.LoadLogger: re-implements ILogging, overriding LogPass only.
public class PassRecorder : DefaultLogger, ILogging
{
    public static string Last;
    public new void LogPass(string msg) { Last = msg; }
}

// One class: the trace listeners and RunTimeOutput.OutputObject are process-wide.
public class LoggerTests
{
    static string Run(TraceListener listener, string file)
    {
        Trace.Listeners.Add(listener);
        try
        {
            RunTimeOutput.LogTestStart();
            RunTimeOutput.LogTestcaseStart("T1", "me", "cat", "desc", "M");
            Logger.ResetCount();
            Logger.LogInfo(InfoType.Info, "hello");
            Logger.LogPass("p");
            Logger.LogBitmapFail("base.bmp", "act.bmp", "f");
            RunTimeOutput.LogTestcaseEnd(Logger.PassCount, Logger.FailCount);
            RunTimeOutput.LogTestEnd();
        }
        finally
        {
            Trace.Listeners.Remove(listener);
            listener.Close();
        }
        string text = File.ReadAllText(file);
        File.Delete(file);
        return text;
    }

    [Fact]
    public void XmlListenerWritesTheCountedRun()
    {
        string file = Path.GetTempFileName();
        var xdoc = new XmlDocument();
        xdoc.LoadXml(Run(new XmlListener(file), file));
        XmlNode tc = xdoc.SelectSingleNode("TestResult/Results/Testcase[@ID='T1']");
        Assert.Equal("hello|p|f|base.bmp|act.bmp|1|1", string.Join("|", new[] { "Info", "Pass", "Fail", "Bitmap[1]", "Bitmap[2]", "PassCount", "FailCount" }.Select(n => tc.SelectSingleNode(n).InnerText)));
        Assert.NotEmpty(xdoc.SelectSingleNode("TestResult/System/Machine").InnerText);
        Assert.NotEmpty(xdoc.SelectSingleNode("TestResult/System/EndTime").InnerText);
    }

    [Fact]
    public void TextListenerWritesTheRun()
    {
        string file = Path.GetTempFileName();
        string text = Run(new TextListener(file), file);
        Assert.Contains("Test Case ID: T1", text);
        Assert.Contains("]hello", text);
        Assert.Contains("Pass count: 1\r\nFailure count: 1", text);
        Assert.DoesNotContain("[TestStart]", text);
    }

    [Fact]
    public void LoadLoggerPlugsInTheAssemblysLogger()
    {
        RunTimeOutput.LoadLogger(typeof(PassRecorder).Assembly);
        try
        {
            Logger.LogPass("via plug-in");
            Assert.Equal("via plug-in", PassRecorder.Last);
        }
        finally
        {
            RunTimeOutput.OutputObject = RunTimeOutput.DefaultLogger;
        }
    }

    [Fact]
    public void LoadLoggerSkipsTheLoggingInterfaceItself()
    {
        RunTimeOutput.LoadLogger(typeof(ILogging).Assembly);
        try
        {
            Assert.IsType<DefaultLogger>(RunTimeOutput.OutputObject);
        }
        finally
        {
            RunTimeOutput.OutputObject = RunTimeOutput.DefaultLogger;
        }
    }

    [Fact]
    public void XmlListenerTakesMessagesBeforeTheFirstCase()
    {
        string file = Path.GetTempFileName();
        var listener = new XmlListener(file);
        Trace.Listeners.Add(listener);
        try
        {
            Logger.LogInfo(InfoType.Info, "early");
            Logger.LogPass("early");
        }
        finally
        {
            Trace.Listeners.Remove(listener);
            listener.Close();
            File.Delete(file);
        }
    }
}
