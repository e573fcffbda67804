/*
 * Ribbon command that shows the solid mode group, using its identifier as the mode key for the
 * shared GroupModeSelectionManager. Besides running on demand, it also subscribes to the
 * application close event and shows solid mode again once the close notification arrives with
 * After timing.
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

    public class SolidModeSelectionCommand : GroupModeSelectionCommand
    {
        public SolidModeSelectionCommand( Application application ) : base(application) 
        {
            // Only this mode command hooks the close event, in addition to the ribbon-reset
            // subscription made by the base constructor.
            application.ApplicationEvents.OnApplicationEventClose += new ApplicationEventContextHandler( this.ApplicationEvents_OnApplicationClose );
        }

        ~SolidModeSelectionCommand()
        {
        }

        public override string UniqueIdentifier
        {
            get
            {
                return Names.Commands.SolidModeSelectionCommand;
            }
        }

        protected override void OnExecute()
        {
            GroupModeSelectionManager.GetInstance().DisplayMode( this.UniqueIdentifier, this.Application.ControlManager );
        }

        private void ApplicationEvents_OnApplicationClose( ApplicationEventContext context )
        {
            // Notifications at other timings are ignored; only the After notification resets the
            // displayed mode.
            if (EventContextTiming.After == context.Timing)
            {
                GroupModeSelectionManager.GetInstance().DisplayMode( this.UniqueIdentifier, this.Application.ControlManager );
            }            
        }
    }
}
