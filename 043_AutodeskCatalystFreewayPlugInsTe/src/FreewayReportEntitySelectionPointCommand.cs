/*
 * Runs the report-selection-point test as a direct command. It creates a
 * ReportEntitySelectionPointCommandInteractor bound to the application and its active document,
 * and identifies itself by the shared ReportEntitySelectionPointCommand name.
 */
using Autodesk.Catalyst.Components.Framework.Interfaces;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Freeway.CommandFramework;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

namespace Autodesk.Catalyst.Freeway.PlugIns.TestCommands
{
    public class FreewayReportEntitySelectionPointCommand : FreewayCommand
    {
        public FreewayReportEntitySelectionPointCommand(Application application) : base(application) {    
        }

        protected override FreewayCmdInteractor CreateCommandInteractor() {
            // The active document is converted with "as", so a document of any other type is
            // passed to the interactor as null.
            return new ReportEntitySelectionPointCommandInteractor(base.Application, base.Application.ActiveDocument as FreewayDocument, this);
        }

        protected override void SetCommandType() {
            this.mCommandType = CommandType.COMMAND_TYPE_DIRECT;
        }
        public override string UniqueIdentifier {
            get {
                return Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names.Commands.ReportEntitySelectionPointCommand;
            }
        }
    }
}
