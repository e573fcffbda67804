using Commands = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names.Commands;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names;
using Autodesk.Catalyst.Freeway.CommandFramework;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

namespace Autodesk.Catalyst.Freeway.UI.ViewLayoutCommands
{
   /// <summary>
   /// Summary:
   ///     Define class FreewayDrawingSheetPropertiesCommand.
   /// </summary>
   public class FreewayDrawingSheetPropertiesCommand : FreewayCommand
   {
      /// <summary>
      /// Constructor of the class.
      /// </summary>
      /// <param name="application">
      /// A reference of the freeway application.
      /// </param>
      public FreewayDrawingSheetPropertiesCommand(Application application)
            : base(application)
      {
         IsInteractorBased = false;
      }

      /// <summary>
      /// Destructor of the class.
      /// </summary>
      ~FreewayDrawingSheetPropertiesCommand()
      {
      }

      protected override void SetCommandType()
      {
         mCommandType = CommandType.UIGroupCommand;
      }

      public override bool IsSelectionUsed()
      {
          return false;
      }

      /// <summary>
        /// This property returns the unique identifier of the model command.
        /// </summary>
        public override string UniqueIdentifier
        {
            get { return Commands.SheetPropsCommand; }
        }

        /// <summary>
        /// Determines whether a command will be Disabled or Enabled in the Ribbon Bar
        /// according to operations performed by the user.
        /// </summary>
        /// <value>
        /// True if the command is enabled else false.
        /// </value>
        public override bool Enabled
        {
            get
            {
                // Disabled while the insert-view command has the sheet in editing mode, and also
                // when there is no active 2D model sheet.
                if (base.Enabled)
                {
                    FreewayDocument fDoc = Application.ActiveDocument as FreewayDocument;
                    if (fDoc != null)
                    {
                        FreewaySheet2D sheet2D = fDoc.ActiveModelSheet as FreewaySheet2D;
                        if (sheet2D != null)
                        {
                            return !sheet2D.IsEditing;
                        }
                    }
                }

                return false;
            }
        }

        protected override void OnExecute()
        {
            // The dialog is modal and owned by the main window. EndCommand runs after it closes,
            // whether or not a 2D sheet was found.
            base.OnExecute();

            FreewaySheet2D pFreewaySheet2D = GetActive2DSheet();

            if (null != pFreewaySheet2D)
            {
                SheetPropsForm win = new SheetPropsForm(pFreewaySheet2D.FreewayModel2D.Layout, this, Application.ActiveDocument);
                win.ShowDialog(Application.MDIParent.Window);
            }//endif not null

            EndCommand();
        }

        /// <summary>
        /// Returns null when the active document is not a FreewayDocument or its active model sheet
        /// is not a FreewaySheet2D.
        /// </summary>
        FreewaySheet2D GetActive2DSheet()
        {
            FreewayDocument active_doc = Application.ApplicationInstance.ActiveDocument as FreewayDocument;
            if (active_doc != null)
            {
                FreewaySheet2D pFreewaySheet2D = active_doc.ActiveModelSheet as FreewaySheet2D;
                if (pFreewaySheet2D != null)
                {
                    return pFreewaySheet2D;
                }
            }
            return null;
        }
    }
}
