// Stand-in for the modeller's object model: one entry of a request's status, its text.
namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class FreewayStatusCode
    {
        public FreewayStatusCode(string message)
        {
            Message = message;
        }

        public string Message { get; private set; }

        public virtual bool IsError()
        {
            return false;
        }

        /// <summary>Whether the entry is no error.</summary>
        public bool IsOK()
        {
            return !IsError();
        }
    }
}
