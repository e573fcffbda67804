using Names = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names;
using Autodesk.Catalyst.Freeway.CommandFramework;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Autodesk.Catalyst.Components.Framework.Objects;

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
        /// Set the command type of the command
        /// </summary>
        protected override void SetCommandType()
        {
            // Combines the flags so the command counts as both a View and a Document command.
            mCommandType = (CommandType)(CommandType.View | CommandType.Document);
        }
    }
}
