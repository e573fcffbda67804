// Stand-in for the file server client's request framework: what the viewer shows for a file.
namespace Connectivity.Request.Document.Currency.ExtensionHandler
{
    public class ViewInfo
    {
        public ViewFileType ViewFileType { get; set; }
        public string Message { get; set; }
        public System.IO.DirectoryInfo TempDirectory { get; set; }
        public bool StartProcess { get; set; }
        public string ViewerPath { get; set; }
        public string FileToView { get; set; }
        public bool HasDownloadException { get; set; }
    }
}
