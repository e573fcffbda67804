using System;
using System.Runtime.Serialization;

namespace ProxyContent
{
    /// <summary>
    /// A transfer failure named by a "TU.*" resource key (ErrCode), which the wizard shows as the
    /// localized text.
    /// </summary>
    [Serializable]
    public class TUGeneralException : Exception
    {
        private string m_errCode;

        public TUGeneralException(string errCode)
            : base(errCode)
        {
            m_errCode = errCode;
        }

        public TUGeneralException(string errCode, Exception inner)
            : base(errCode, inner)
        {
            m_errCode = errCode;
        }

        protected TUGeneralException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            m_errCode = info.GetString("ErrCode");
        }

        public string ErrCode
        {
            get { return m_errCode; }
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("ErrCode", m_errCode);
        }
    }
}
