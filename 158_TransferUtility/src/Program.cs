/*
 * Declares the process entry point, marked MTAThread so the starting thread joins the
 * multithreaded COM apartment.
 */
using System;
using System.Windows.Forms;
using System.Security.Principal;
using System.Resources;

using Connectivity.Library.Common.Resources;
using Connectivity.Library.Common.ContentCenter.Objects;

using CCServerProxies.Security;
using Connectivity.Proxies.Information;
using CCServerProxies;
using ProxyContent.Content;
using ProxyContent.TransferInterface;

namespace TransferUtility
{
    static class Program
    {
        [MTAThread]
        static void Main()
        {
        }
    }
}
