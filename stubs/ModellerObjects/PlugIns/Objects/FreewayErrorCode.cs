// Stand-in for the modeller's object model: a status entry that is an error.
namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class FreewayErrorCode : FreewayStatusCode
    {
        public FreewayErrorCode(string message)
            : base(message)
        {
        }

        public override bool IsError()
        {
            return true;
        }
    }
}
