/*
 * Base class for commands that switch which mode group the ribbon shows. It is enabled only while
 * a document is open and reports that it uses the selection. Each instance subscribes to the
 * command manager's ribbon-reset event, and on that event it asks the shared
 * GroupModeSelectionManager to show the solid mode group. Derived classes supply the identifier
 * and an OnExecute that shows their own mode.
 */
namespace Autodesk.Catalyst.Freeway.UI.MiscCommands
{
    using Autodesk.Catalyst.Components.Controls.Objects;
    using Autodesk.Catalyst.Components.Controls.Objects.Tag;
    using Autodesk.Catalyst.Components.Display.Common;
    using Autodesk.Catalyst.Components.Framework.Events;
    using Autodesk.Catalyst.Components.Framework.Objects;
    using Autodesk.Catalyst.Components.Interfaces.Framework.Events;
    using Autodesk.Catalyst.Freeway.Components.FITag;
    using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
    using Autodesk.Catalyst.Freeway.Components.Requests;
    using Autodesk.Catalyst.Freeway.PlugIns.Events;
    using Autodesk.Catalyst.Freeway.PlugIns.Objects;
    using Autodesk.Catalyst.Freeway.UI.CommandFramework;
    using Autodesk.Catalyst.Freeway.UI.Core;
    using Autodesk.Catalyst.Freeway.UI.Utility;
    using System;
    using Autodesk.Catalyst.Components.Core.Utility;
    using Autodesk.Catalyst.Components.Display.Objects.Visuals;
    using static Autodesk.Catalyst.Components.Framework.Objects.Interactor;
    using Autodesk.Catalyst.Freeway.Components.FreewayFramework;
    using Autodesk.Catalyst.Freeway.UI.Dialogs;
    using Autodesk.Catalyst.Components.Model;

    public abstract class GroupModeSelectionCommand : Command
    {
        private RibbonPageGroup mModeGroup;
        private RibbonPageGroup mSolidGroup;
        private RibbonPageGroup mSurfaceGroup;
        private RibbonPageGroup mManageGroup;
        private RibbonPage mHomePage;
        private RibbonPageCategory mHomeRibbonPageCategory;
        private bool mbRibbonGroupsSearched;

        public GroupModeSelectionCommand( Application application ) : base(application) 
        {
            // Every derived instance subscribes here, so one reset reaches each mode command, and
            // each one sends the same fixed mode key.
            this.Application.CommandManager.OnResetRibbonMenuItemSelection += new EventHandler( this.CommandManager_OnResetRibbonMenuItemSelection );
        }

        ~GroupModeSelectionCommand()
        {
            // Delegates compare equal by target and method, so this new delegate removes the one
            // added in the constructor; derived finalizers chain to this one.
            this.Application.CommandManager.OnResetRibbonMenuItemSelection -= new EventHandler( this.CommandManager_OnResetRibbonMenuItemSelection );
        }

        public override bool Enabled
        {
            get
            {
                // With no active document the command is disabled, since there is nothing to
                // switch modes for.
                return (this.Application.ActiveDocument != null);
            }
        }

        public override bool IsSelectionUsed() 
        { 
            return true; 
        }

        private void CommandManager_OnResetRibbonMenuItemSelection( object sender, EventArgs args )
        {
            // Uses a fixed key rather than a Names constant: a reset always returns to the solid
            // group, whichever mode was showing.
            GroupModeSelectionManager.GetInstance().DisplayMode( "RibbonGroup_Mode_Solid", this.Application.ControlManager );
        }
    }
}
