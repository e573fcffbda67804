/*
 * An observable collection of InvCommand items that raises change notifications for bound UI.
 */
using System.Collections.ObjectModel;

namespace JalbeMex.InvAIRLookContent
{
    public class InvCommands : ObservableCollection<InvCommand>
    {
        public InvCommands()
        {

        }
    }
}
