// Stand-in for the file server explorer's document framework: the program that makes a file's view.
namespace Connectivity.Explorer.Document
{
    public enum UpdateViewExtensionHandlerCadFileType
    {
        Autodesk_AutoCAD
    }
}
