// Stand-in for the modelling framework: holds the application's commands.
namespace Autodesk.Catalyst.Components.Framework.Objects
{
    public class CommandManager
    {
        private readonly Commands mCommands = new Commands();

        public Commands Commands
        {
            get { return mCommands; }
        }

        /// <summary>Raised when the ribbon's menu items go back to their default choice.</summary>
        public event System.EventHandler OnResetRibbonMenuItemSelection;

        /// <summary>Asks the user interface to show the commands' current state: each command brings its
        /// state (Pressed) up to date.</summary>
        public void UpdateUI()
        {
            foreach (Command command in new System.Collections.Generic.List<Command>(mCommands.Values))
                command.OnUpdateUI();
        }
    }
}
