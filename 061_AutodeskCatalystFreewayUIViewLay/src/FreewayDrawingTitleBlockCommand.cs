using Names = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names;
using Autodesk.Catalyst.Freeway.CommandFramework;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Freeway.Components.FreewayFramework;
using Autodesk.Catalyst.Freeway.Components.ViewLayoutRequests;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.UI.ViewLayoutCommands;

namespace Autodesk.Catalyst.Freeway.UI.ViewLayoutCommands
{
    /// <summary>
    /// Implementation of FreewayDrawingTilteBlockCommand.
    /// 
    /// Provide the Title Block dialog.
    /// </summary>
    public class FreewayDrawingTitleBlockCommand : FreewayCommand
    {
        #region Constructor

        /// <summary> Constructor </summary>
        /// <param name="application"></param>
        public FreewayDrawingTitleBlockCommand(Application application): base(application)
        {
            // Runs entirely within OnExecute and ends there rather than waiting for user
            // interaction.
            IsInteractorBased = false;
        }

        /// <summary> Finalizer </summary>
        ~FreewayDrawingTitleBlockCommand()
        {
        }

        /// <summary>  Set the command type of the command </summary>
        protected override void SetCommandType()
        {
            mCommandType = CommandType.View;
        }

        #endregion

        #region Virtual Implementations

        /// <summary>
        /// Determines if users have to select an object before using this command.   
        /// </summary>
        /// <returns></returns>
        public override bool IsSelectionUsed()
        {
            return false;
        }

        /// <summary>  Get/set the unique command name of the command</summary>
        public override string UniqueIdentifier
        {
            get
            {
                return Names.Commands.TitleBlockCommand;
            }
        }

        /// <summary>  Get/set the enable flag of the command </summary>
        public override bool Enabled
        {
            // False when there is no active 2D model sheet or while that sheet's IsEditing is set.
            // TitleBlockForm sets that flag, which keeps a second dialog from opening on the same
            // sheet.
            get
            {   
                if (base.Enabled == false)
                {
                    return false;
                }

                FreewaySheet2D activeSheet = GetActive2DSheet();
                if (activeSheet != null)
                {
                    return !activeSheet.IsEditing;
                }

                return false;
            }
        }

        /// <summary>  Process the command when you want to run </summary>
        protected override void OnExecute()
        {
            base.OnExecute();

            FreewaySheet2D activeSheet = GetActive2DSheet();
            if (activeSheet != null)
            {
                TitleBlockForm titleBlockForm = new TitleBlockForm(activeSheet.FreewayModel2D.Layout, this, Application.ActiveDocument);  
                // ShowDialog blocks until the dialog closes, so EndCommand runs only after OK or
                // Cancel has been handled.
                titleBlockForm.ShowDialog(Application.MDIParent.Window);
            }

            EndCommand();
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Returns null when the active document is not a FreewayDocument or its active model sheet
        /// is not 2D.
        /// </summary>
        private FreewaySheet2D GetActive2DSheet()
        {
            FreewayDocument document = Autodesk.Catalyst.Components.Framework.Objects.Application.ApplicationInstance.ActiveDocument as FreewayDocument;
            if (document != null)
            {
                FreewaySheet2D sheet2d = document.ActiveModelSheet as FreewaySheet2D;
                if (sheet2d != null)
                {
                    return sheet2d;
                }
            }
            return null;
        }
        #endregion
    }
}
