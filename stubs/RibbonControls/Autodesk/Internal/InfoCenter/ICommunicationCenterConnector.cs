// Stand-in for the ribbon library: what the info center asks of the product it runs in (its
// profile keys, search and subscription service locations).
using System;

namespace Autodesk.Internal.InfoCenter
{
    public interface ICommunicationCenterConnector
    {
        string CurrentProfileKey { get; }
        string ProductRootKey { get; }
        string SearchServiceUrl { get; }
        string SubAwareClientInfo { get; }
        string SubAwareServiceUrl { get; }
        event EventHandler<EventArgs> CurrentProfileChanged;
    }
}
