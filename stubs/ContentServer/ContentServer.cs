// Stand-in for the data server's web services: answers SOAP calls on 127.0.0.1 one at a time.
// An operation is the public method of this class with the request's name; its parameters are
// read from the request body and its result and out parameters written back with the XML
// serializer. <root>/server.xml names the product and version the server reports and its users:
//   <Server Product="..." Version="16.0.0.0"><User Name="..." Password="..." Permissions="69 72"/></Server>
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;

namespace ContentServer
{
    public partial class ContentServer : IDisposable
    {
        private static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";
        private static readonly XNamespace ErrorNs = "http://AutodeskDM/Services/";
        private static readonly string[] Services = { "ContentService", "KnowledgeLibraryService", "SecurityService", "AdminService", "InformationService" };

        private readonly string m_root;
        private readonly XElement m_settings;
        private readonly HttpListener m_listener = new HttpListener();
        private readonly Dictionary<string, XmlSerializer> m_serializers = new Dictionary<string, XmlSerializer>();
        private readonly Dictionary<string, long> m_tickets = new Dictionary<string, long>();
        private string m_ticket;
        private string m_libraryName;

        public ContentServer(string root, int port)
        {
            m_root = root;
            m_settings = XElement.Load(Path.Combine(root, "server.xml"));
            BaseUrl = "http://127.0.0.1:" + port + "/";
            m_listener.Prefixes.Add(BaseUrl);
            // clients that name the server "localhost" send that host name
            m_listener.Prefixes.Add("http://localhost:" + port + "/");
            m_listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public string BaseUrl { get; private set; }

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
                    Handle(ctx);
                }
                finally
                {
                    ctx.Response.Close();
                }
            }
        }

        private void Handle(HttpListenerContext ctx)
        {
            string path = ctx.Request.Url.AbsolutePath;
            string service = Path.GetFileNameWithoutExtension(path);
            if (!path.StartsWith("/AutodeskDM/Services/") || Array.IndexOf(Services, service) < 0)
            {
                ctx.Response.StatusCode = 404;
                return;
            }
            if (ctx.Request.HttpMethod != "POST")
            {
                Write(ctx, 200, "text/plain", service);
                return;
            }

            XElement envelope = XElement.Load(ctx.Request.InputStream);
            XElement request = envelope.Element(Soap + "Body").Elements().First();
            XNamespace ns = request.Name.Namespace;
            XElement header = envelope.Element(Soap + "Header");
            m_ticket = HeaderValue(header, "Ticket");
            m_libraryName = HeaderValue(header, "KnowledgeLibrary");

            XElement response;
            int status = 200;
            try
            {
                MethodInfo op = GetType().GetMethod(request.Name.LocalName, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                if (op == null || op.Name == "Dispose")
                    throw new ServerFault("0", "Unknown operation " + request.Name.LocalName);
                ParameterInfo[] ps = op.GetParameters();
                object[] args = new object[ps.Length];
                for (int i = 0; i < ps.Length; i++)
                {
                    XElement arg = request.Element(ns + ps[i].Name);
                    if (!ps[i].IsOut && arg != null)
                        args[i] = Serializer(ps[i].ParameterType, ps[i].Name, ns).Deserialize(XmlReader.Create(new StringReader(arg.ToString())));
                }
                object result;
                try
                {
                    result = op.Invoke(this, args);
                }
                catch (TargetInvocationException e)
                {
                    throw e.InnerException;
                }
                response = new XElement(ns + (op.Name + "Response"));
                if (op.ReturnType != typeof(void))
                    response.Add(ToXml(op.ReturnType, op.Name + "Result", ns, result));
                for (int i = 0; i < ps.Length; i++)
                {
                    if (ps[i].IsOut)
                        response.Add(ToXml(ps[i].ParameterType.GetElementType(), ps[i].Name, ns, args[i]));
                }
            }
            catch (Exception e)
            {
                ServerFault fault = e as ServerFault;
                status = 500;
                response = new XElement(Soap + "Fault",
                    new XElement("faultcode", "soap:Server"),
                    new XElement("faultstring", e.Message),
                    new XElement("detail", new XElement(ErrorNs + "sldetail", new XAttribute(XNamespace.Xmlns + "sl", ErrorNs),
                        new XElement(ErrorNs + "errorcode", fault != null ? fault.Code : "0"))));
            }
            Write(ctx, status, "text/xml; charset=utf-8",
                new XElement(Soap + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", Soap), new XElement(Soap + "Body", response)).ToString(SaveOptions.DisableFormatting));
        }

        private static string HeaderValue(XElement header, string name)
        {
            XElement value = header == null ? null : header.Descendants().FirstOrDefault(e => e.Name.LocalName == name);
            return value == null ? null : value.Value;
        }

        private static void Write(HttpListenerContext ctx, int status, string contentType, string text)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(text);
            ctx.Response.StatusCode = status;
            ctx.Response.ContentType = contentType;
            ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
        }

        private XmlSerializer Serializer(Type type, string root, XNamespace ns)
        {
            string key = type.FullName + "|" + root + "|" + ns;
            XmlSerializer serializer;
            if (!m_serializers.TryGetValue(key, out serializer))
            {
                serializer = new XmlSerializer(type, new XmlRootAttribute(root) { Namespace = ns.NamespaceName });
                m_serializers[key] = serializer;
            }
            return serializer;
        }

        private XElement ToXml(Type type, string root, XNamespace ns, object value)
        {
            if (value == null)
                return null;
            StringWriter text = new StringWriter();
            Serializer(type, root, ns).Serialize(text, value);
            return XElement.Parse(text.ToString());
        }
    }
}
