/*
 * A toggle command that flips the alternate zoom direction flag in the application's view settings
 * and shows the new value as the command's pressed state.
 */
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Freeway.CommandFramework;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects.Settings;

namespace Autodesk.Catalyst.Freeway.UI.ViewLayoutCommands
{
    public class AlternateZoomDirectionCommand : FreewayCommand
    {
        public AlternateZoomDirectionCommand(Application application)
            : base(application)
        {
        }

        public override string UniqueIdentifier
        {
            get
            {                
                return Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names.Commands.AlternateZoomDirectionCommand; 
            }
        }

        /// <summary>
        /// Flips the zoom direction kept in the view settings; the button follows the setting.
        /// </summary>
        protected override void OnExecute()
        {
            // The direct cast to IFreewayApplication throws if the application does not implement
            // it. The "as" cast gives null when the settings are not a ViewSettings, and then
            // nothing changes, including Pressed.
            ViewSettings viewSettings = ((IFreewayApplication)Application).FreewayViewSettings as ViewSettings;
            if (viewSettings != null)
            {
                viewSettings.AlternateZoomDirection = !viewSettings.AlternateZoomDirection;
                // Pressed is read after the flip, so a setting that was false becomes true and the
                // button shows as pressed.
                Pressed = viewSettings.AlternateZoomDirection;
            }
        }

        protected override void SetCommandType()
        {
            mCommandType = CommandType.Temporary;
        }
    }
}
