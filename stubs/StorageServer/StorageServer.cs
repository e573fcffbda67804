// Stand-in for the identity and storage services. OAuth 1.0 (PLAINTEXT signatures) for the one
// registered consumer: OAuth/RequestToken, OAuth/Authorize (the user's page: it approves the token
// for the user and shows the verifier), OAuth/AccessToken. Storage, for signed requests only:
// storage/{service}/{user}/folders/{folder}[/files[/{file}]] with GET, PUT, POST and DELETE.
// Folders and files are kept under <root>/{service}/{user}: folders/<id>.xml holds a folder,
// files/<folder>/<id> a file's data and <id>.meta its record (the root folder's id is "").
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Web;
using System.Xml.Linq;

namespace StorageServer
{
    public class StorageServer : IDisposable
    {
        private readonly string m_root;
        private readonly string m_consumerKey;
        private readonly string m_consumerSecret;
        private readonly HttpListener m_listener = new HttpListener();
        private readonly Dictionary<string, string> m_requestTokens = new Dictionary<string, string>();
        private readonly Dictionary<string, string> m_verifiers = new Dictionary<string, string>();
        private readonly Dictionary<string, string> m_accessTokens = new Dictionary<string, string>();

        public StorageServer(string root, int port, string consumerKey, string consumerSecret)
        {
            m_root = root;
            m_consumerKey = consumerKey;
            m_consumerSecret = consumerSecret;
            m_listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            m_listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            m_listener.Close();
        }

        private void Serve()
        {
            while (true)
            {
                HttpListenerContext ctx;
                try
                {
                    ctx = m_listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                try
                {
                    Handle(ctx.Request, ctx.Response);
                }
                catch (FileNotFoundException)
                {
                    Reply(ctx.Response, 404, "text/xml", "<response status=\"fail\" errorCode=\"404\"/>");
                }
                finally
                {
                    ctx.Response.Close();
                }
            }
        }

        private void Handle(HttpListenerRequest request, HttpListenerResponse response)
        {
            Dictionary<string, string> oauth = OAuthParameters(request.Headers["Authorization"]);
            string path = request.Url.AbsolutePath;
            if (path == "/OAuth/Authorize")
            {
                string token = request.QueryString["oauth_token"];
                if (!m_requestTokens.ContainsKey(token))
                    throw new FileNotFoundException(token);
                m_verifiers[token] = Guid.NewGuid().ToString("N").Substring(0, 8);
                Reply(response, 200, "text/plain", m_verifiers[token]);
            }
            else if (path == "/OAuth/RequestToken" && Signed(oauth, null))
            {
                Reply(response, 200, "application/x-www-form-urlencoded", NewToken(m_requestTokens) + "&oauth_callback_confirmed=true");
            }
            else if (path == "/OAuth/AccessToken" && Signed(oauth, m_requestTokens) && m_verifiers.ContainsKey(oauth["oauth_token"])
                && m_verifiers[oauth["oauth_token"]] == oauth["oauth_verifier"])
            {
                m_requestTokens.Remove(oauth["oauth_token"]);
                Reply(response, 200, "application/x-www-form-urlencoded", NewToken(m_accessTokens));
            }
            else if (path.StartsWith("/storage/") && Signed(oauth, m_accessTokens))
            {
                Storage(request, response, path.Split('/').Select(HttpUtility.UrlDecode).ToArray());
            }
            else
            {
                Reply(response, 401, "text/xml", "<response status=\"fail\" errorCode=\"401\"/>");
            }
        }

        #region OAuth

        private static Dictionary<string, string> OAuthParameters(string authorization)
        {
            Dictionary<string, string> parameters = new Dictionary<string, string>();
            if (authorization != null && authorization.StartsWith("OAuth "))
            {
                foreach (string pair in authorization.Substring(6).Split(','))
                {
                    string[] nameValue = pair.Trim().Split(new[] { '=' }, 2);
                    parameters[nameValue[0]] = Uri.UnescapeDataString(nameValue[1].Trim('"'));
                }
            }
            return parameters;
        }

        /// <summary>
        /// Signed by the registered consumer and, unless tokens is null, with one of the tokens.
        /// </summary>
        private bool Signed(Dictionary<string, string> oauth, Dictionary<string, string> tokens)
        {
            string token, tokenSecret = "";
            if (tokens != null && (!oauth.TryGetValue("oauth_token", out token) || !tokens.TryGetValue(token, out tokenSecret)))
                return false;
            string signature;
            return oauth.TryGetValue("oauth_signature", out signature) && oauth.ContainsKey("oauth_consumer_key")
                && oauth["oauth_consumer_key"] == m_consumerKey
                && signature == Uri.EscapeDataString(m_consumerSecret) + "&" + Uri.EscapeDataString(tokenSecret);
        }

        private static string NewToken(Dictionary<string, string> tokens)
        {
            string token = Guid.NewGuid().ToString("N");
            tokens[token] = Guid.NewGuid().ToString("N");
            return "oauth_token=" + token + "&oauth_token_secret=" + tokens[token];
        }

        #endregion

        #region Storage

        // segments: "", "storage", service, user, "folders", folder[, "files"[, file]]
        private void Storage(HttpListenerRequest request, HttpListenerResponse response, string[] segments)
        {
            string store = Path.Combine(m_root, segments[2], segments[3]);
            Directory.CreateDirectory(Path.Combine(store, "folders"));
            string folder = segments[5];
            XElement reply = new XElement("response", new XAttribute("status", "ok"));
            string metaName = request.Headers["x-ads-name"];

            if (segments.Length == 6)
            {
                XElement meta = FolderMeta(store, folder);
                switch (request.HttpMethod)
                {
                    case "GET":
                        XElement parent = new XElement(meta) { Name = "parentFolder" };
                        reply.Add(parent, Directory.GetFiles(Path.Combine(store, "folders")).Select(XElement.Load).Where(f => (string)f.Attribute("parentId") == folder));
                        if (Directory.Exists(FilesPath(store, folder)))
                            reply.Add(Directory.GetFiles(FilesPath(store, folder), "*.meta").Select(XElement.Load));
                        if (request.QueryString["format"] == "json")
                        {
                            Reply(response, 200, "application/json", "{" + string.Join(",", reply.Elements().GroupBy(e => e.Name.LocalName)
                                .Select(g => "\"" + g.Key + "s\":[" + string.Join(",", g.Select(Json).ToArray()) + "]").ToArray()) + "}");
                            return;
                        }
                        break;
                    case "DELETE":
                        DeleteFolder(store, folder);
                        break;
                    default:
                        // PUT or POST with a name: a folder in this one (PUT updates one of that name);
                        // PUT without a name: this folder's metadata.
                        XElement target = meta;
                        if (metaName != null)
                        {
                            target = request.HttpMethod == "PUT" ? Directory.GetFiles(Path.Combine(store, "folders")).Select(XElement.Load)
                                .FirstOrDefault(f => (string)f.Attribute("parentId") == folder && (string)f.Attribute("name") == metaName) : null;
                            target = target ?? new XElement("folder", new XAttribute("id", Guid.NewGuid().ToString("N")), new XAttribute("name", metaName), new XAttribute("parentId", folder));
                        }
                        SaveMeta(target, request, Path.Combine(store, "folders", (string)target.Attribute("id") + ".xml"));
                        reply.Add(target);
                        break;
                }
            }
            else if (segments.Length == 8)
            {
                string data = Path.Combine(FilesPath(store, folder), segments[7]);
                XElement meta = System.IO.File.Exists(data + ".meta") ? XElement.Load(data + ".meta") : null;
                switch (request.HttpMethod)
                {
                    case "GET":
                        if (meta == null)
                            throw new FileNotFoundException(data);
                        foreach (XAttribute attribute in meta.Attributes().Where(a => a.Name != "fileSize" && a.Name != "modified" && a.Name != "mimeType"))
                            response.Headers["x-ads-" + attribute.Name.LocalName.ToLower()] = attribute.Value;
                        foreach (XElement attribute in meta.Elements("attribute"))
                            response.Headers[(string)attribute.Attribute("name")] = (string)attribute.Attribute("value");
                        byte[] bytes = System.IO.File.ReadAllBytes(data);
                        response.ContentType = (string)meta.Attribute("mimeType");
                        response.OutputStream.Write(bytes, 0, bytes.Length);
                        return;
                    case "DELETE":
                        if (meta == null)
                            throw new FileNotFoundException(data);
                        System.IO.File.Delete(data);
                        System.IO.File.Delete(data + ".meta");
                        break;
                    default:
                        // PUT: the file's data, or with an empty body its metadata only.
                        byte[] content = ReadBody(request);
                        reply.Add(content.Length == 0 && meta != null ? SaveMeta(meta, request, data + ".meta")
                            : SaveFile(store, folder, segments[7], segments[7], content, segments[3], request));
                        break;
                }
            }
            else if (request.Headers["x-ads-source-file"] != null)
            {
                string source = Path.Combine(FilesPath(store, request.Headers["x-ads-source-folder"]), request.Headers["x-ads-source-file"]);
                if (!System.IO.File.Exists(source))
                    throw new FileNotFoundException(source);
                string name = metaName ?? (string)XElement.Load(source + ".meta").Attribute("name");
                reply.Add(SaveFile(store, folder, name, name, System.IO.File.ReadAllBytes(source), segments[3], request));
            }
            else
            {
                foreach (KeyValuePair<string, byte[]> part in MultipartFiles(request))
                    reply.Add(SaveFile(store, folder, part.Key, part.Key, part.Value, segments[3], request));
            }
            Reply(response, 200, "text/xml", reply.ToString());
        }

        private static string FilesPath(string store, string folder)
        {
            return Path.Combine(store, "files", folder == "" ? "_root" : folder);
        }

        private static XElement FolderMeta(string store, string folder)
        {
            string path = Path.Combine(store, "folders", folder + ".xml");
            if (folder == "")
                return new XElement("folder", new XAttribute("id", ""), new XAttribute("name", ""), new XAttribute("parentId", ""));
            if (!System.IO.File.Exists(path))
                throw new FileNotFoundException(path);
            return XElement.Load(path);
        }

        private static void DeleteFolder(string store, string folder)
        {
            FolderMeta(store, folder);
            foreach (XElement child in Directory.GetFiles(Path.Combine(store, "folders")).Select(XElement.Load).Where(f => (string)f.Attribute("parentId") == folder).ToList())
                DeleteFolder(store, (string)child.Attribute("id"));
            if (Directory.Exists(FilesPath(store, folder)))
                Directory.Delete(FilesPath(store, folder), true);
            System.IO.File.Delete(Path.Combine(store, "folders", folder + ".xml"));
        }

        private static XElement SaveFile(string store, string folder, string id, string name, byte[] content, string owner, HttpListenerRequest request)
        {
            string data = Path.Combine(FilesPath(store, folder), id);
            Directory.CreateDirectory(FilesPath(store, folder));
            System.IO.File.WriteAllBytes(data, content);
            XElement meta = new XElement("file", new XAttribute("id", id), new XAttribute("name", name), new XAttribute("parentId", folder),
                new XAttribute("mimeType", "application/octet-stream"), new XAttribute("fileSize", content.Length), new XAttribute("ownerId", owner));
            if (System.IO.File.Exists(data + ".meta"))
                meta.Add(XElement.Load(data + ".meta").Elements("attribute"));
            return SaveMeta(meta, request, data + ".meta");
        }

        /// <summary>Stores the record with the request's x-ads-meta headers as its attributes.</summary>
        private static XElement SaveMeta(XElement meta, HttpListenerRequest request, string path)
        {
            foreach (string header in request.Headers.AllKeys.Where(h => h.StartsWith("x-ads-meta", StringComparison.OrdinalIgnoreCase)))
            {
                meta.Elements("attribute").Where(a => (string)a.Attribute("name") == header).Remove();
                meta.Add(new XElement("attribute", new XAttribute("name", header), new XAttribute("value", request.Headers[header])));
            }
            meta.SetAttributeValue("modified", DateTime.Now);
            meta.Save(path);
            return meta;
        }

        private static byte[] ReadBody(HttpListenerRequest request)
        {
            using (MemoryStream body = new MemoryStream())
            {
                request.InputStream.CopyTo(body);
                return body.ToArray();
            }
        }

        /// <summary>The files of a multipart/form-data body, by file name.</summary>
        private static IEnumerable<KeyValuePair<string, byte[]>> MultipartFiles(HttpListenerRequest request)
        {
            Encoding latin1 = Encoding.GetEncoding(28591);
            string body = latin1.GetString(ReadBody(request));
            string boundary = "--" + request.ContentType.Substring(request.ContentType.IndexOf("boundary=") + 9);
            foreach (string part in body.Split(new[] { boundary }, StringSplitOptions.None))
            {
                int nameAt = part.IndexOf("filename=\"");
                int dataAt = part.IndexOf("\r\n\r\n");
                if (nameAt < 0 || dataAt < 0)
                    continue;
                string name = part.Substring(nameAt + 10, part.IndexOf('"', nameAt + 10) - nameAt - 10);
                yield return new KeyValuePair<string, byte[]>(name, latin1.GetBytes(part.Substring(dataAt + 4, part.Length - dataAt - 6)));
            }
        }

        private static string Json(XElement item)
        {
            return "{" + string.Join(",", item.Attributes().Select(a => "\"" + a.Name.LocalName + "\":\"" + HttpUtility.JavaScriptStringEncode(a.Value) + "\"").ToArray()) + "}";
        }

        #endregion

        private static void Reply(HttpListenerResponse response, int status, string contentType, string text)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(text);
            response.StatusCode = status;
            response.ContentType = contentType;
            response.OutputStream.Write(bytes, 0, bytes.Length);
        }
    }
}
