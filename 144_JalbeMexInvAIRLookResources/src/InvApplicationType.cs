/*
 * Asks the host for its application type through the message dispatcher on the first read of Type
 * and caches the answer in a nullable static field. IsOEM compares that cached value with the OEM
 * type.
 */
using System;

namespace JalbeMex.InvAIRLookResources
{
    internal static class InvApplicationType
    {
        public static ApplicationType Type
        {
            get
            {
                // Only the first read calls the dispatcher; later reads return the stored value.
                if (!sType.HasValue)
                {
                    sType = (ApplicationType) InvFlowRibbonUtil.MessageDispatcher.GetApplicationType();
                }

                return sType.Value;
            }
        }

        public static bool IsOEM { get { return Type == ApplicationType.eAppTypeInventorOEM; } }

        private static ApplicationType? sType = null;
    }
}
