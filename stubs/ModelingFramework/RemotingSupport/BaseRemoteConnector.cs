// Stand-in for the modelling framework's remoting support: base of the connectors a launcher uses
// to reach a running application.
namespace Autodesk.Catalyst.Components.RemotingSupport
{
    public class BaseRemoteConnector
    {
    }
}
