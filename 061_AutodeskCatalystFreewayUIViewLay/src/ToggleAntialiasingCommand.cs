using Names = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names;
using Autodesk.Catalyst.Freeway.CommandFramework;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects.Settings;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

namespace Autodesk.Catalyst.Freeway.UI.ViewLayoutCommands
{
    /// <summary>
    /// This command toggles antialising setting
    /// </summary>
    public class ToggleAntialiasingCommand : FreewayCommand
    {
        public ToggleAntialiasingCommand(Application application)
            : base(application)
        {
        }

        /// <summary>
        /// Get/set the unique command name of the command
        /// </summary>
        public override string UniqueIdentifier
        {
            get
            {
                return Names.Commands.ToggleAntialiasingCommand;
            }
        }

        /// <summary>
        /// Flips the antialiasing kept in the view settings, which the idle render effects follow;
        /// the button follows the setting and the active document is drawn again
        /// </summary>
        protected override void OnExecute()
        {
            ViewSettings viewSettings = ((IFreewayApplication)Application).FreewayViewSettings as ViewSettings;
            if (viewSettings != null)
            {
                viewSettings.ShowAntialiased = !viewSettings.ShowAntialiased;
                Pressed = viewSettings.ShowAntialiased;
            }
            FreewayDocument doc = Application.ActiveDocument as FreewayDocument;
            if (doc != null)
            {
                ((Document)doc).Draw();
            }
        }

        /// <summary>
        /// Set the command type of the command
        /// </summary>
        protected override void SetCommandType()
        {
            // Combines the flags so the command counts as both a View and a Document command.
            mCommandType = CommandType.View | CommandType.Document;
        }
    }
}
