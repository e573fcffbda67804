// Stand-in for the OAuth library: a received HTTP response.
using System.IO;
using System.Net;

namespace DotNetOpenAuth.Messaging
{
    public class IncomingWebResponse
    {
        private StreamReader m_reader;

        internal IncomingWebResponse(HttpWebResponse response)
        {
            Headers = response.Headers;
            ResponseStream = response.GetResponseStream();
        }

        public WebHeaderCollection Headers { get; private set; }

        public Stream ResponseStream { get; private set; }

        public StreamReader GetResponseReader()
        {
            if (m_reader == null)
                m_reader = new StreamReader(ResponseStream);
            return m_reader;
        }
    }
}
