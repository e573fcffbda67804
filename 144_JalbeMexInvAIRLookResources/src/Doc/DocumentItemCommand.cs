using System;
using System.Windows.Input;

namespace JalbeMex.InvAIRLookResources.Doc
{
    /// <summary>
    /// Command of the document items: a window item activates its window, any other document item
    /// opens its file, through the target the host content sets.
    /// </summary>
    public class DocumentItemCommand : ICommand
    {
        public static IDocumentItemCommandTarget CommandTarget { get; set; }

        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter)
        {
            return CommandTarget != null && parameter is InvDocumentItem;
        }

        public void Execute(object parameter)
        {
            if (CommandTarget == null)
                return;

            InvWindowItem windowItem = parameter as InvWindowItem;
            if (windowItem != null)
            {
                CommandTarget.ActivateDocumentWindow(windowItem);
                return;
            }

            InvDocumentItem fileItem = parameter as InvDocumentItem;
            if (fileItem != null)
                CommandTarget.OpenFile(fileItem);
        }
    }
}
