// Stand-in for the drafting host's web services sign-in: signs in the local user.
using System;

namespace Autodesk.AutoCAD.Internal
{
    public static class WSUtils
    {
        public static bool Login()
        {
            DataSyncManager.GetManager().LogIn(Environment.UserName);
            return true;
        }
    }
}
