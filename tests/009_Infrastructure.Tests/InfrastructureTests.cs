using System;
using System.Diagnostics;
using System.IO;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Infrastructure;
using Microsoft.Win32;
using Xunit;

// Registry values go to Mono's per-user registry emulation (~/.mono/registry).
public class InfrastructureTests : IDisposable
{
    class AppInfo : ApplicationInformation
    {
        public AppInfo(string name) : base("Test Product")
        {
            mShortName = name;
            mProductNameInRegistry = name;
            mProductVersionInRegistry = "2013";
        }
    }

    readonly AppInfo app = new AppInfo("InfraTest" + Guid.NewGuid().ToString("N"));

    public void Dispose()
    {
        Registry.CurrentUser.DeleteSubKeyTree(@"SOFTWARE\Autodesk\" + app.ShortName, false);
    }

    [Fact]
    public void CommandHistory_OneCommandPerLine_RestartDiscards()
    {
        var logger = new CommandHistoryLogger(app.ShortName);
        logger.LogHistory("Extrude");
        logger.LogHistory("Fillet");
        logger.Close();
        Assert.Equal(new[] { "Extrude", "Fillet" }, File.ReadAllLines(logger.LogFilePathName));

        var next = new CommandHistoryLogger(app.ShortName);
        Assert.Equal(logger.LogFilePathName, next.LogFilePathName);
        next.Close();
        Assert.Empty(File.ReadAllLines(next.LogFilePathName));
        next.Delete();
        Assert.False(File.Exists(next.LogFilePathName));
    }

    [Fact]
    public void Registry_CrashCountAndUptimeAccumulate()
    {
        var registry = new RegistryManager(app);
        Assert.Equal(@"SOFTWARE\Autodesk\" + app.ShortName + @"\2013\MiniDump", registry.MiniDumpRegistryKey);
        Assert.Equal(0, registry.GetCrashCount());
        registry.UpdateCrashCount();
        registry.UpdateCrashCount();
        Assert.Equal(2, registry.GetCrashCount());

        long uptime, calUptime, calUptime2;
        registry.UpdateAccumulatedUptime();
        registry.GetUptimeData(out uptime, out calUptime);
        Assert.True(uptime > 0 && calUptime > 0);
        registry.UpdateAccumulatedUptime();
        registry.GetUptimeData(out uptime, out calUptime2);
        Assert.True(calUptime2 > calUptime);
    }

    [Fact]
    public void CIP_InitializeHandsRegistryCountsToFacade()
    {
        new RegistryManager(app).UpdateCrashCount();
        var trace = new StringWriter();
        var listener = new TextWriterTraceListener(trace);
        Trace.Listeners.Add(listener);
        try
        {
            var cip = new CIPManager(app);
            cip.Initialize();
            Assert.True(cip.IsActive());
            cip.WaypointReached("Ribbon", "Extrude");
            cip.Uninitialize();
            Assert.False(cip.IsInitialized());
        }
        finally
        {
            Trace.Listeners.Remove(listener);
        }
        Assert.Contains("crashes=1", trace.ToString());
        Assert.Contains("CatalystCommand ExecutionContext_STATE[ExecutionContext=Ribbon,CommandName=Extrude]", trace.ToString());
    }

    // Sending a report ends the process (senddmp.exe, Environment.Exit): only the report's lines are run here.
    [Fact]
    public void CER_ReportLinesFromRegistry()
    {
        var cer = new CERManager(app); // adds this run's uptime
        new RegistryManager(app).UpdateCrashCount();
        cer.CurrentFileName = "a b.ipt";
        Assert.Equal("/COUNT 1", cer.GetCrashCount());
        Assert.NotEqual("/CALUPTIME 0", cer.GetCalendarUptime());
        Assert.Equal("/DWG \"a b.ipt\"", cer.GetCurrentFileName());
        Assert.Equal("/SERIALNUM 111-11111111", cer.GetSerialNumber());
        Assert.StartsWith("/APPXML <ProductInformation name=\"" + app.ShortName + "\" ", cer.GetAppXMLInfo());
        Assert.Equal("a&amp;b &lt;c&gt;", cer.StripChars(" a&b <c> "));
        cer.DelCommandHistory();
    }
}
