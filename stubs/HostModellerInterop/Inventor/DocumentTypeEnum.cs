// Stand-in for the host modeller's interop: the kinds of host documents.
namespace Inventor
{
    public enum DocumentTypeEnum
    {
        kUnknownDocumentObject = 12289,
        kPartDocumentObject = 12290,
        kAssemblyDocumentObject = 12291,
        kDrawingDocumentObject = 12292,
    }
}
