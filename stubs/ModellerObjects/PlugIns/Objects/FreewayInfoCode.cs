// Stand-in for the modeller's object model: a status entry that is information.
namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class FreewayInfoCode : FreewayStatusCode
    {
        public FreewayInfoCode(string message)
            : base(message)
        {
        }
    }
}
