/*
 * A general UI command that adds a 2D drawing sheet to the active Freeway document. When executed,
 * it sends an add-sheet change request to the document and then runs the switch-sheet command on
 * whatever sheet the document reports as active afterwards. It is enabled whenever any document is
 * open, and it is marked as not interactor-based.
 */
using Names = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Acs.Base;
using Autodesk.Catalyst.Acs.UI;
using Autodesk.Catalyst.Freeway.CommandFramework;
using Autodesk.Catalyst.Freeway.Components.ExclusionCount;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Autodesk.Catalyst.Freeway.Components.ToolCount;

namespace Autodesk.Catalyst.Freeway.UI.ViewLayoutCommands
{
    public class FreewayAddSheet2DCommand : FreewayCommand
    {

        public FreewayAddSheet2DCommand(Application application)
            : base(application)
        {
            // Unlike the insert-view command, this one supplies no interactor and is flagged as
            // not interactor-based.
            IsInteractorBased = false;
        }

        ~FreewayAddSheet2DCommand()
        {}

        public override string UniqueIdentifier
        {
            get { return Names.Commands.AddSheet2DCommand; }
        }

        protected override void SetCommandType()
        {
            // This is a general command type, not the 2D-only type used by the border and
            // insert-view commands.
            mCommandType = CommandType.eFWUIGeneralCommand;
        }

        /// <summary>
        /// Sends the add-sheet request to the active document: a new drawing sheet, made active,
        /// with its undo step; then switches to the sheet made active (SwitchSheet), which sets
        /// its environment and fires the change.
        /// </summary>
        protected override void ExecuteCommand(ref Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayStatus status)
        {
            Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayDocument document = Application.ActiveDocument as Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayDocument;
            // The cast gives null when there is no active document or it is not a FreewayDocument;
            // in that case nothing is requested and status is left unchanged.
            if (null != document)
            {
                // Status is passed by reference so the request can report its outcome back to the
                // caller.
                document.ProcessChangeRequest(new Autodesk.Catalyst.Freeway.Components.FIRequests.AddSheet2DRequest(document), ref status);
                // ActiveSheetIndex is read only after the request has run, so the switch targets
                // the sheet that is active after the add.
                Application.CommandManager.Commands[Names.Commands.SwitchSheetCommand].Execute(document.ActiveSheetIndex);
            }
        }

        public override bool Enabled
        {
            get
            {
                // This checks only that some document is open; the FreewayDocument type is checked
                // again at execution.
                return (base.Application.ActiveDocument != null);
            }
        }
    }
}
