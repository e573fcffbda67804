using System;
using System.Runtime.Serialization;

namespace ProxyContent
{
    /// <summary>
    /// A SOAP fault from a server proxy plug-in with the server's error code, so the caller's
    /// domain can look up the "TU.SoapExCode:" text without the plug-in's types.
    /// </summary>
    [Serializable]
    public class ProxySoapException : Exception
    {
        private string m_soapCode;

        public ProxySoapException(string soapCode, Exception inner)
            : base(inner.Message, inner)
        {
            m_soapCode = soapCode;
        }

        protected ProxySoapException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            m_soapCode = info.GetString("SoapCode");
        }

        public string SoapCode
        {
            get { return m_soapCode; }
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("SoapCode", m_soapCode);
        }
    }
}
