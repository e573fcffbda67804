/*
 * Defines the target that opens a document item or activates a window item.
 */
using Autodesk.Windows;


namespace JalbeMex.InvAIRLookResources.Doc
{
    public interface IDocumentItemCommandTarget
    {
        void OpenFile(InvDocumentItem fileItem);
        void ActivateDocumentWindow(InvWindowItem winItem);
    }
}
