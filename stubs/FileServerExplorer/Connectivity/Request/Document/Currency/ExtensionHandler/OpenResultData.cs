// Stand-in for the file server client's request framework: how the explorer opens a file.
namespace Connectivity.Request.Document.Currency.ExtensionHandler
{
    public class OpenResultData
    {
        public string FileToOpen { get; set; }
        public string ApplicationPath { get; set; }
        public string Argument { get; set; }
        public bool FoundProcess { get; set; }
        public bool OpenFileUsingShell { get; set; }
        public string ProcessStartInfoVerb { get; set; }
        public string ErrorMessage { get; set; }
    }
}
