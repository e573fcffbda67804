// Stand-in for the file server client's document service proxy: the file classes.
namespace Connectivity.Proxies.Document
{
    public class DocumentServiceProxy
    {
        public enum FileClassification
        {
            None, DesignDocument, Project
        }
    }
}
