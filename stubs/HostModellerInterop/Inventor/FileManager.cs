// Stand-in for the host modeller's interop: the host's file manager.
namespace Inventor
{
    public class FileManager
    {
        // A .dwg counts as the host's own DWG when the host can read it as a drawing.
        public bool IsInventorDWG(string FullFileName)
        {
            try
            {
                return Document.Load(FullFileName).DocumentType == DocumentTypeEnum.kDrawingDocumentObject;
            }
            catch (System.Exception)
            {
                return false;
            }
        }
    }
}
