/*
 * Ribbon command that shows the surface mode group by passing its identifier to the shared
 * GroupModeSelectionManager; enabling, selection use and handling of the ribbon reset are
 * inherited from GroupModeSelectionCommand.
 */
namespace Autodesk.Catalyst.Freeway.UI.MiscCommands
{
    using Autodesk.Catalyst.Components.Controls.Objects;
    using Autodesk.Catalyst.Components.Framework.Events;
    using Autodesk.Catalyst.Components.Framework.Objects;
    using Autodesk.Catalyst.Components.Interfaces.Framework.Events;
    using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
    using Autodesk.Catalyst.Freeway.PlugIns.Events;
    using Autodesk.Catalyst.Freeway.PlugIns.Objects;
    using Autodesk.Catalyst.Freeway.UI.CommandFramework;
    using Autodesk.Catalyst.Freeway.UI.Core;
    using Autodesk.Catalyst.Freeway.UI.Utility;
    using Names = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names;

    public class SurfaceModeSelectionCommand : GroupModeSelectionCommand
    {
        public SurfaceModeSelectionCommand( Application application ) : base(application) 
        {
        }

        /// <summary>
        /// This empty finalizer still chains to the base finalizer, which removes the ribbon-reset
        /// handler.
        /// </summary>
        ~SurfaceModeSelectionCommand()
        {
        }

        public override string UniqueIdentifier
        {
            get
            {
                return Names.Commands.SurfaceModeSelectionCommand;
            }
        }

        protected override void OnExecute()
        {
            // The identifier is the mode key, so this shows the group that matches
            // Names.Commands.SurfaceModeSelectionCommand.
            GroupModeSelectionManager.GetInstance().DisplayMode( this.UniqueIdentifier, this.Application.ControlManager );
        }
    }
}
