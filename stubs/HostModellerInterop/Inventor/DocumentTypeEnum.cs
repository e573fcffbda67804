// Stand-in for the host modeller's interop: the kinds of host documents.
namespace Inventor
{
    public enum DocumentTypeEnum
    {
        kPartDocumentObject,
        kAssemblyDocumentObject,
        kDrawingDocumentObject,
    }
}
