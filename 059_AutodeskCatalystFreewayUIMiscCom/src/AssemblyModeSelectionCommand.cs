/*
 * Ribbon command that switches the displayed mode group to assembly mode by passing its own
 * identifier to the shared GroupModeSelectionManager. Enabling, selection use and handling of the
 * ribbon reset are inherited from GroupModeSelectionCommand.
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
    using Autodesk.Catalyst.Freeway.UI.Core;
    using Autodesk.Catalyst.Freeway.UI.Utility;
    using Names = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names;

    public class AssemblyModeSelectionCommand : GroupModeSelectionCommand
    {
        private RibbonPageGroup mModeGroup;
        private RibbonPageGroup mSolidGroup;
        private RibbonPageGroup mSurfaceGroup;
        private RibbonPageGroup mManageGroup;
        private RibbonPage mHomePage;
        private RibbonPageCategory mHomeRibbonPageCategory;
        private bool mbRibbonGroupsSearched;

        public AssemblyModeSelectionCommand( Application application ) : base(application) 
        {
        }

        /// <summary>
        /// This empty finalizer still chains to the base finalizer, which removes the ribbon-reset
        /// handler.
        /// </summary>
        ~AssemblyModeSelectionCommand()
        {
        }

        public override string UniqueIdentifier
        {
            get
            {
                return Names.Commands.AssemblyModeSelectionCommand;
            }
        }

        protected override void OnExecute()
        {
            // The command identifier is the key given to DisplayMode, so changing UniqueIdentifier
            // changes the key that selects the shown group.
            GroupModeSelectionManager.GetInstance().DisplayMode( this.UniqueIdentifier, this.Application.ControlManager );
        }
    }
}
