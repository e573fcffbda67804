/*
 * Defines a context-menu command that wraps the active document and the command's execute context
 * in a new-favorite-folder change request and hands it to the document for processing. The status
 * that processing returns decides whether the command ends or aborts. The selection set is cleared
 * afterwards in either case. The command reports itself enabled whenever a document is active.
 */
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Freeway.CommandFramework;
using Autodesk.Catalyst.Freeway.Components.ComponentRequests;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Names = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names;

namespace Autodesk.Catalyst.Freeway.UI.BrowserCommands
{
    public class NewFavoriteFolderCommand : FreewayCommand
    {
        public NewFavoriteFolderCommand(Application application)
            : base(application)
        {
            IsInteractorBased = false;
        }

        ~NewFavoriteFolderCommand()
        {
        }

        public override string UniqueIdentifier
        {
            get { return Names.Commands.NewFavoriteFolderCommand; }
        }

        protected override void ExecuteCommand(ref FreewayStatus status)
        {
            var document = Application.ActiveDocument as FreewayDocument;
            var context = ExecuteContext as PathedObject;
            var request = new NewFavoriteFolderRequest(document, context);
            // Status is passed by reference, so the result of processing comes back through it and
            // decides the branch below.
            document.ProcessChangeRequest(request, ref status);

            if (status.IsOK())
                EndCommand();
            else
                AbortCommand();

            // This runs after both EndCommand and AbortCommand, so the selection is emptied
            // whether or not the request succeeded.
            document.SelectionSet.Clear();
        }

        public override bool Enabled
        {
            get { return null != Application.ActiveDocument; }
        }

        public override bool IsSelectionUsed()
        {
            return true;
        }

        protected override void SetCommandType()
        {
            mCommandType = CommandType.ContextMenu;
        }
    }
}
