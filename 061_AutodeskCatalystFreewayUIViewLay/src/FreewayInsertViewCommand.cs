/*
 * A 2D-only command that does its work through an InsertViewCommandInteractor. The interactor is
 * created with the application, the active Freeway document and this command. The command is
 * offered only when all of these hold: the base command allows it, the active document is a
 * FreewayDocument, that document's active model sheet is a FreewaySheet2D, and that sheet is not
 * being edited. Selection is not used.
 */
using Names = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Freeway.CommandFramework;
using Autodesk.Catalyst.Freeway.Components.ExclusionCount;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Autodesk.Catalyst.Freeway.Components.ToolCount;
using Autodesk.Catalyst.Freeway.PlugIns.Base;
using Autodesk.Catalyst.Freeway.PlugIns.Modeling;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.UI.ModelCommands;

namespace Autodesk.Catalyst.Freeway.UI.ViewLayoutCommands
{
    public class FreewayInsertViewCommand : FreewayCommand
    {

        public FreewayInsertViewCommand(Application application) :
            base(application)
        {
        }

        ~FreewayInsertViewCommand()
        {
        }

        protected override FreewayCmdInteractor CreateCommandInteractor()
        {
            // The cast yields null when the active document is not a FreewayDocument; Enabled
            // reports false in that case.
            return new InsertViewCommandInteractor(base.Application,Application.ActiveDocument as FreewayDocument,this);
        }

        protected override void SetCommandType()
        {
            mCommandType = CommandType.eFWUI2DCommand;
        }

        public override bool IsSelectionUsed()
        {
            return false;
        }

        public override string UniqueIdentifier
        {
            get { return Names.Commands.InsertViewCommand; }
        }


        public override bool Enabled
        {
            get
            {
                // Each check below must pass in turn; any failed cast or base refusal falls
                // through to false.
                if (base.Enabled)
                {
                    FreewayDocument fwDoc = Application.ActiveDocument as FreewayDocument;
                    if (fwDoc != null)
                    {
                        FreewaySheet2D currentSheet2D = fwDoc.ActiveModelSheet as FreewaySheet2D;
                        if (currentSheet2D != null)
                        {
                            // A 2D sheet that is currently being edited disables the command.
                            return (!currentSheet2D.IsEditing);
                        }
                    }
                }
                return false;
            }
        }
    }
}
