using Names = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names;
using Autodesk.Catalyst.Acs.Base;
using Autodesk.Catalyst.Acs.UI;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Freeway.CommandFramework;
using Autodesk.Catalyst.Freeway.Components.ExclusionCount;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Autodesk.Catalyst.Freeway.Components.ToolCount;
using Autodesk.Catalyst.Freeway.FreewayResources;
using Autodesk.Catalyst.Freeway.PlugIns.Modeling;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.Components.FIViewLayoutRequests;
using System.Windows.Forms;
using Application = Autodesk.Catalyst.Components.Framework.Objects.Application;
using Autodesk.Catalyst.Freeway.PlugIns.ViewLayout;

namespace Autodesk.Catalyst.Freeway.UI.ViewLayoutCommands
{
    /// <summary>
    /// Class to display Border Properties Dialog
    /// </summary>
    public class FreewayDrawingBorderPropertiesCommand : FreewayCommand
    {
        /// <summary>
        /// Command constructor
        /// </summary>
        /// <param name="application">Application object</param>
        public FreewayDrawingBorderPropertiesCommand(Application application)
        : base(application)
        {
            IsInteractorBased = false;
        }

        /// <summary>
        /// Destructor
        /// </summary>
        ~FreewayDrawingBorderPropertiesCommand()
        {
        }

        /// <summary>
        /// Set the Command Type
        /// </summary>
        protected override void SetCommandType()
        {
            mCommandType = CommandType.eFWUI2DCommand;
        }

        /// <summary>
        /// Get if selection is used in this command
        /// </summary>
        public override bool IsSelectionUsed()
        {
            return false;
        }

        /// <summary>
        /// Gets the Command Name
        /// </summary>
        public override string UniqueIdentifier
        {
            get 
            { 
                return Names.Commands.BorderPropsCommand; 
            }
        }

        /// <summary>
        /// Determines if the command is enabled
        /// </summary>
        public override bool Enabled
        {
            get
            {
                // Enabled only when the base allows it, the active sheet is 2D, and that sheet is
                // not being edited.
                if (base.Enabled)
                {
                    FreewaySheet2D sheet = GetActive2DSheet();
                    if (sheet != null)
                    {
                        return (!sheet.IsEditing);
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Command Execution Function
        /// </summary>
        protected override void OnExecute()
        {
            base.OnExecute();

            FreewaySheet2D sheet2D = GetActive2DSheet();

            // With no active 2D sheet the dialog is skipped, but the command is still ended.
            if (sheet2D != null)
            {
                // The dialog edits the border of the sheet's layout directly and is shown modal to
                // the main window.
                BorderPropsForm propsForm = new BorderPropsForm(sheet2D.FreewayModel2D.Layout.Border, this, Application.ActiveDocument);
                propsForm.ShowDialog(Application.MDIParent.Window);
            }

            // Runs after the modal dialog closes, whether or not a sheet was found.
            EndCommand();
        }

        /// <summary>
        /// Gets the Active 2D Sheet from the currently active document
        /// </summary>
        /// <returns>The active 2D Sheet</returns>
        private FreewaySheet2D GetActive2DSheet()
        {
            // Returns null when the active document is not a Freeway document or its active model
            // sheet is not 2D.
            FreewayDocument fwDoc = Application.ApplicationInstance.ActiveDocument as FreewayDocument;
            if (fwDoc != null)
            {
                FreewaySheet2D sheet2D = fwDoc.ActiveModelSheet as FreewaySheet2D;
                if (sheet2D != null)
                {
                    return sheet2D;
                }
            }
            return null;
        }

    }
}
