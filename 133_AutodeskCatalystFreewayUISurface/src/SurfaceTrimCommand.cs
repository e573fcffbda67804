/*
 * Defines the surface trim action as an edit command. It is identified by a shared name constant.
 * The actual interaction is handed to a SurfaceTrimCmdInteractor built for the application's
 * active document.
 */
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Autodesk.Catalyst.Freeway.CommandFramework;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Names = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names;

namespace Autodesk.Catalyst.Freeway.UI.SurfaceCommands
{
    public class SurfaceTrimCommand : FreewayCommand
    {
        #region Constructors

        public SurfaceTrimCommand(Autodesk.Catalyst.Components.Framework.Objects.Application application)
            : base( application ) { }

        #endregion

        #region Properties

        public override string UniqueIdentifier
        {
            get
            {
                // Returning the shared constant rather than a literal keeps this identifier equal
                // to the value in Names.Commands.
                return Names.Commands.SurfaceTrimCommand;
            }
        }
        #endregion // Properties

        #region Operations

        protected override void SetCommandType()
        {
            // Sets the inherited command type field, marking this command as one that edits the
            // document.
            mCommandType = CommandType.Edit;
        }

        protected override FreewayCmdInteractor CreateCommandInteractor()
        {
            // The as cast yields null when the active document is not a FreewayDocument, and that
            // null is passed to the interactor as it is.
            return new SurfaceTrimCmdInteractor( Application,
                                                 Application.ActiveDocument as FreewayDocument,
                                                 this );
        }

        #endregion
    }
}
