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
    }
}
