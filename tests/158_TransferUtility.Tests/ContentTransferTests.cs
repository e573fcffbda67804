using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Xml.Linq;
using ProxyContent.Content;
using ProxyContent.TransferInterface;
using Xunit;

public class ContentTransferTests : IDisposable
{
    private static readonly string Bin = AppDomain.CurrentDomain.BaseDirectory;
    private static readonly Guid LibId = Guid.NewGuid(), CatId = Guid.NewGuid(), ParamId = Guid.NewGuid(), FamId = Guid.NewGuid();
    private readonly string m_temp = Path.Combine(Path.GetTempPath(), "tu" + Guid.NewGuid().ToString("N"));
    private readonly byte[] m_familyParameters;
    private int m_port;

    public ContentTransferTests()
    {
        m_familyParameters = Encoding.UTF8.GetBytes("<FamilyParameters DomainName=\"Fasteners\"><Category InternalName=\"" + CatId + "\"/></FamilyParameters>");
        Directory.CreateDirectory(Path.Combine(m_temp, "dc"));
    }

    public void Dispose()
    {
        Directory.Delete(m_temp, true);
    }

    private string DC
    {
        get { return Path.Combine(m_temp, "dc"); }
    }

    // A data server of the given version on this machine, holding "UserLib" published through the
    // 2012 writer plug-in: a domain, a category with a parameter and a family in it.
    private ContentServer.ContentServer PublishedServer(string version, byte[] familyParameters = null)
    {
        string root = Path.Combine(m_temp, "server");
        Directory.CreateDirectory(root);
        File.WriteAllText(Path.Combine(root, "server.xml"), "<Server Product='Vault' Version='" + version + "'><User Name='admin' Password='pw' Permissions='69 72 73 96 97'/></Server>");
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        m_port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        ContentServer.ContentServer server = new ContentServer.ContentServer(root, m_port);
        using (DomainPlugConnector plug = new DomainPlugConnector(Bin, "RCServerProxies2012.dll"))
        {
            ISetContent writer = plug.GetISetContent();
            writer.SignIn("admin", "pw", "Vault", "127.0.0.1:" + m_port);
            writer.CreateLibrary("UserLib", LibId);
            writer.AddCategoryDomain("UserLib", new Domain { Name = "Fasteners", IsVisible = true });
            CategoryParameter length = new CategoryParameter { InternalName = ParamId, DisplayName = new[] { new Value { lang = "en-US", Value1 = "Length" } }, UnitType = "mm" };
            writer.AddCategories("UserLib", new[] { new Category { InternalName = CatId, DisplayName = new[] { new Value { lang = "en-US", Value1 = "Bolts" } }, CategoryParameter = new[] { length } } }, "Fasteners");
            writer.AddFamily("UserLib", "en-US", FamId, Guid.Empty, Guid.Empty, Guid.Empty, false,
                new[] { new FamilyAspect { AspectName = "FamilyParameters", Format = "XML" } }, new[] { familyParameters ?? m_familyParameters });
        }
        return server;
    }

    // Runs the add-in's command in the host stand-in and returns what it printed; with paused
    // given, the wizard waits as its transfer step opens until paused has run.
    private string RunHost(string command, string user, Action paused = null)
    {
        ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + Path.Combine(Bin, "HostModeller.exe") + "\" \"" + typeof(TransferAddIn).Assembly.Location + "\" " + command);
        start.UseShellExecute = false;
        start.RedirectStandardOutput = true;
        start.RedirectStandardInput = true;
        start.EnvironmentVariables["DATASERVER_PORT"] = m_port.ToString();
        start.EnvironmentVariables["TU_DC"] = DC;
        start.EnvironmentVariables["TMPDIR"] = m_temp;
        if (user != null)
            start.EnvironmentVariables["TU_USER"] = user;
        if (paused != null)
            start.EnvironmentVariables["TU_PAUSE"] = "1";
        StringBuilder output = new StringBuilder();
        using (Process host = Process.Start(start))
        {
            host.OutputDataReceived += (sender, e) =>
            {
                lock (output)
                    output.AppendLine(e.Data);
                if (e.Data == "paused")
                {
                    paused();
                    host.StandardInput.WriteLine();
                }
            };
            host.BeginOutputReadLine();
            if (!host.WaitForExit(120000))
                host.Kill();
            host.WaitForExit();
            Assert.Equal(0, host.ExitCode);
            lock (output)
                return output.ToString();
        }
    }

    [Fact]
    public void FamiliesAndParametersGoFromA2011ServerToDesktopContent()
    {
        using (PublishedServer("15.0.0.0"))
        using (DomainPlugConnector source = new DomainPlugConnector(Bin, "RCServerProxies2011.dll"))
        using (DomainPlugConnector destination = new DomainPlugConnector(Bin, "DCServerProxies.dll"))
        {
            IGetContent reader = source.GetIGetContent();
            reader.AnoymousSignIn("127.0.0.1:" + m_port);
            ISetContent writer = destination.GetISetContent();
            writer.SignIn("", "", DC, "");
            writer.GetAllLibraries();
            writer.CreateLibrary("UserLib", LibId);
            foreach (Domain domain in reader.GetCategoryDomains("UserLib"))
            {
                writer.AddCategoryDomain("UserLib", domain);
                writer.AddCategories("UserLib", reader.GetCategories("UserLib", domain.Name, "en-US"), domain.Name);
            }
            byte[][] data;
            foreach (TOCFamily family in reader.GetTOC("UserLib", "en-US").Families)
                writer.AddFamily("UserLib", "en-US", family.InternalName, Guid.Empty, Guid.Empty, Guid.Empty, false, reader.GetAllFamilyAspects("UserLib", family.InternalName, out data), data);

            Category category = writer.GetCategories("UserLib", "Fasteners", "en-US").Single();
            Assert.Equal("Length", category.CategoryParameter.Single().DisplayName.Single().Value1);
            Assert.Equal("FamilyParameters", writer.GetAllFamilyAspects("UserLib", FamId, out data).Single().AspectName);
            Assert.Equal(m_familyParameters, data.Single());
        }
    }

    [Fact]
    public void TheHostsLibraryTransferMovesUserLibrariesFromTheServerToDesktopContent()
    {
        using (PublishedServer("16.0.0.0"))
        {
            RunHost("LibraryTransfer", null);
        }
        using (DomainPlugConnector plug = new DomainPlugConnector(Bin, "DCServerProxies.dll"))
        {
            ISetContent dc = plug.GetISetContent();
            dc.SignIn("", "", DC, "");
            Assert.Equal("UserLib", dc.GetAllLibraries().Single().Name);
            byte[][] data;
            FamilyAspect[] aspects = dc.GetAllFamilyAspects("UserLib", FamId, out data);
            Assert.Equal(new[] { "FamilyParameters", "TransferWizardHelper" }, aspects.Select(a => a.AspectName));
            Assert.Equal("Length", dc.GetCategories("UserLib", "Fasteners", "en-US").Single().CategoryParameter.Single().DisplayName1);
        }
    }

    // Migration run a second time by the same starter, after the migrated library was removed
    // from desktop content, migrates it again.
    [Fact]
    public void ASecondMigrationOnTheSameStarterMigratesAgain()
    {
        string output;
        using (PublishedServer("16.0.0.0"))
            output = RunHost("LibraryTransfer ClearDesktopContent LibraryTransfer", null);

        Assert.Equal(2, output.Split('\n').Count(line => line.StartsWith("transfer ")));
        using (DomainPlugConnector plug = new DomainPlugConnector(Bin, "DCServerProxies.dll"))
        {
            ISetContent dc = plug.GetISetContent();
            dc.SignIn("", "", DC, "");
            Assert.Equal("UserLib", dc.GetAllLibraries().Single().Name);
        }
    }

    // A user clicks through the wizard: server to desktop content, a wrong password, then the
    // right one, the listed library, the transfer.
    [Fact]
    public void TheWizardSignsInAfterAWrongPasswordAndTransfersTheCheckedLibrary()
    {
        string output;
        using (PublishedServer("16.0.0.0"))
            output = RunHost("LibraryTransferGuide", "admin;wrong,pw;127.0.0.1:" + m_port + ";Vault");

        Assert.Contains("message: The user name or password is not correct.", output);
        Assert.Contains("result: 1 library(ies) transferred, 0 failed.", output);
        using (DomainPlugConnector plug = new DomainPlugConnector(Bin, "DCServerProxies.dll"))
        {
            ISetContent dc = plug.GetISetContent();
            dc.SignIn("", "", DC, "");
            Assert.Equal("UserLib", dc.GetAllLibraries().Single().Name);
        }
    }

    // The server stops as the transfer starts: the wizard still finishes, with nothing
    // transferred, and closes.
    [Fact]
    public void TheWizardFinishesWhenTheServerStopsAsTheTransferStarts()
    {
        string output;
        using (ContentServer.ContentServer server = PublishedServer("16.0.0.0"))
            output = RunHost("LibraryTransferGuide", "admin;pw;127.0.0.1:" + m_port + ";Vault", server.Dispose);

        Assert.Contains("result: 0 library(ies) transferred, 0 failed.", output);
        Assert.Contains("wizard OK", output);
    }

    // A family whose stored domain name is not its category's is rewritten with the category's domain.
    [Fact]
    public void AFamilyOfAnotherDomainNameArrivesAsWholeXml()
    {
        using (PublishedServer("16.0.0.0", Encoding.UTF8.GetBytes("<FamilyParameters DomainName=\"Old\"><Category InternalName=\"" + CatId + "\"/></FamilyParameters>")))
        {
            RunHost("LibraryTransfer", null);
        }
        using (DomainPlugConnector plug = new DomainPlugConnector(Bin, "DCServerProxies.dll"))
        {
            ISetContent dc = plug.GetISetContent();
            dc.SignIn("", "", DC, "");
            byte[][] data;
            dc.GetAllFamilyAspects("UserLib", FamId, out data);
            Assert.Equal("Fasteners", XDocument.Load(new MemoryStream(data[0])).Root.Attribute("DomainName").Value);
        }
    }
}
