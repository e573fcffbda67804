// Stand-in for the file server client's request framework: a result line of an operation.
namespace Connectivity.Request.Document.Currency
{
    public class PluginStatus
    {
        public enum PluginStatusCode
        {
            Ok, Pass, Error
        }

        public PluginStatus(string fileName, PluginStatusCode code, string message)
        {
            FileName = fileName;
            Code = code;
            Message = message;
        }

        public string FileName { get; private set; }
        public PluginStatusCode Code { get; private set; }
        public string Message { get; private set; }

        public override string ToString()
        {
            return Code + " " + FileName + ": " + Message;
        }
    }
}
