using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using Cube.Utilities;
using Xunit;

namespace Cube.Tests
{
    [ServiceContract]
    public interface IPing
    {
        [OperationContract]
        string Ping(string text);
    }

    public class PingService : IPing
    {
        public string Ping(string text) { return text + "@" + Process.GetCurrentProcess().Id; }
    }

    public class WcfChannelTests
    {
        [Fact]
        public void ProxyReachesHostOverTcp()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            WCFSettings.Transport.Value = "NET.TCP";
            WCFSettings.IPAddress.Value = "127.0.0.1";
            WCFSettings.IPPort.Value = port;
            int pid = Process.GetCurrentProcess().Id;
            Assert.Equal("net.tcp://127.0.0.1:" + port + "/" + pid.ToString("0000000") + "/TestServices/Cube.Tests.IPing", TestServiceFactory.UriString<IPing>(pid));
            ServiceHost host = new ServiceHost(typeof(PingService));
            host.AddServiceEndpoint(typeof(IPing), TestServiceFactory.GetBinding(), TestServiceFactory.UriString<IPing>(pid));
            host.Open();
            try
            {
                ContextController<IPing> controller = new ContextController<IPing>();
                IPing proxy = controller.Get(pid);
                Assert.Equal("hi@" + pid, proxy.Ping("hi"));
                Assert.Same(proxy, controller.Get(pid));
                controller.Close();
            }
            finally
            {
                host.Close();
            }
        }
    }
}
