// Stand-in for the host modeller's interop: the application's documents.
namespace Inventor
{
    public class Documents
    {
        public Document Open(string FullDocumentName, bool OpenVisible = true)
        {
            return Document.Load(FullDocumentName);
        }
    }
}
