using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using ConsumerHelpers.Storage;
using ConsumerHelpers.TokenManagers;
using DotNetOpenAuth.OAuth;
using Xunit;

public class StorageClientTests : IDisposable
{
    private readonly string m_temp = Path.Combine(Path.GetTempPath(), "st" + Guid.NewGuid().ToString("N"));

    public StorageClientTests()
    {
        Directory.CreateDirectory(m_temp);
    }

    public void Dispose()
    {
        Directory.Delete(m_temp, true);
    }

    private static string[] Listed(DesktopStorageConsumer storage, string token)
    {
        return (storage.List(token, "").Response.files ?? new ConsumerHelpers.Storage.Response.XML.File[0]).Select(f => f.name).OrderBy(n => n).ToArray();
    }

    [Fact]
    public void FilesArePutListedGotCopiedAndDeletedAfterTheUserAuthorizesTheClient()
    {
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        Environment.SetEnvironmentVariable("IDENTITY_SERVICE_URL", "http://127.0.0.1:" + port + "/");
        Environment.SetEnvironmentVariable("STORAGE_SERVICE_URL", "http://127.0.0.1:" + port + "/");
        using (new StorageServer.StorageServer(Path.Combine(m_temp, "server"), port, "key", "secret"))
        {
            DesktopStorageConsumer storage = new DesktopStorageConsumer("key", "secret") { ServiceId = "drawings", UserId = "u1" };
            string requestToken;
            Uri page = storage.RequestUserAuthorization(out requestToken);
            string verifier = new WebClient().DownloadString(page);
            string token = storage.ProcessUserAuthorization(requestToken, verifier).AccessToken;

            string local = Path.Combine(m_temp, "part.txt");
            File.WriteAllText(local, "bolt M8");
            storage.PutFile(token, local, "", "part.txt", "xml", new Dictionary<string, string> { { "x-ads-meta-size", "M8" } });
            Assert.Equal(new[] { "part.txt" }, Listed(storage, token));

            WebHeaderCollection headers;
            Assert.Equal("bolt M8", Encoding.UTF8.GetString(storage.GetFile(token, "", "part.txt", out headers)));
            Assert.Equal("M8", headers["x-ads-meta-size"]);

            storage.CopyFile(token, "part.txt", "", "copy.txt", "");
            storage.DeleteFile(token, "", "part.txt");
            Assert.Equal(new[] { "copy.txt" }, Listed(storage, token));
        }
    }

    private class Posted : System.Web.HttpPostedFileBase
    {
        public override string FileName { get { return "posted.txt"; } }
        public override Stream InputStream { get; } = new MemoryStream(Encoding.UTF8.GetBytes("nut M8"));
    }

    private class Identity : ConsumerHelpers.Identity.IdentityOAuthConsumer
    {
        public static ServiceProviderDescription Description { get { return ServiceDescription; } }
    }

    [Fact]
    public void PostedFiles_AreStoredWithTheirMetadata()
    {
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        Environment.SetEnvironmentVariable("IDENTITY_SERVICE_URL", "http://127.0.0.1:" + port + "/");
        Environment.SetEnvironmentVariable("STORAGE_SERVICE_URL", "http://127.0.0.1:" + port + "/");
        using (new StorageServer.StorageServer(Path.Combine(m_temp, "server"), port, "key", "secret"))
        {
            DesktopStorageConsumer storage = new DesktopStorageConsumer("key", "secret") { ServiceId = "drawings", UserId = "u1" };
            string requestToken;
            Uri page = storage.RequestUserAuthorization(out requestToken);
            var access = storage.ProcessUserAuthorization(requestToken, new WebClient().DownloadString(page));

            ITokenManager tokens = TokenManagerFactory.GetTokenManager(TokenManagerType.InMemoryTokenManager);
            tokens.ConsumerKey = "key";
            tokens.ConsumerSecret = "secret";
            tokens.ExpireRequestTokenAndStoreNewAccessToken("key", "", access.AccessToken, access.TokenSecret);
            StorageRestClient.PostFile(new DesktopConsumer(Identity.Description, tokens), access.AccessToken, "drawings", "u1",
                new System.Web.HttpPostedFileBase[] { new Posted() }, "", new Dictionary<string, string> { { "x-ads-meta-size", "M8" } });

            WebHeaderCollection headers;
            Assert.Equal("nut M8", Encoding.UTF8.GetString(storage.GetFile(access.AccessToken, "", "posted.txt", out headers)));
            Assert.Equal("M8", headers["x-ads-meta-size"]);
        }
    }
}
