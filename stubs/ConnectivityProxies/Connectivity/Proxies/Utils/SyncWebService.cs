// Stand-in for the data server client's call wrapper: calls a proxy's web method by name, hands
// out parameters back through an object[] holder, and with AutoReSignIn signs in again once when
// the server reports the session ticket as unknown.
using System;
using System.Reflection;
using System.Web.Services.Protocols;

namespace Connectivity.Proxies.Utils
{
    public class SyncWebService
    {
        public static bool AutoReSignIn;

        private object m_service;

        public SyncWebService(object service)
        {
            m_service = service;
        }

        public object CallMethod(string methodName, params object[] args)
        {
            object outArgs = null;
            return CallMethod(methodName, args, ref outArgs);
        }

        public object CallMethod(string methodName, object[] args, ref object outArgs)
        {
            MethodInfo method = m_service.GetType().GetMethod(methodName);
            object[] callArgs = new object[method.GetParameters().Length];
            Array.Copy(args, callArgs, args.Length);
            object result;
            try
            {
                result = Invoke(method, callArgs);
            }
            catch (SoapException e)
            {
                ISecurityService security = m_service as ISecurityService;
                if (!AutoReSignIn || security == null || e.Detail == null || e.Detail.InnerText != SecurityUtilities.SignedOutCode)
                    throw;
                security.ReSignIn();
                result = Invoke(method, callArgs);
            }
            object[] outs = outArgs as object[];
            if (outs != null)
                Array.Copy(callArgs, args.Length, outs, 0, Math.Min(outs.Length, callArgs.Length - args.Length));
            return result;
        }

        private object Invoke(MethodInfo method, object[] callArgs)
        {
            try
            {
                return method.Invoke(m_service, callArgs);
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException;
            }
        }
    }
}
