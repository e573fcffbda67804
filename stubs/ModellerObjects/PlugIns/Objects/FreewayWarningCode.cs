// Stand-in for the modeller's object model: a status entry that is a warning.
namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class FreewayWarningCode : FreewayStatusCode
    {
        public FreewayWarningCode(string message)
            : base(message)
        {
        }
    }
}
