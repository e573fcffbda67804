// Stand-in for the modelling framework: its own Exit command, which closes the main window (the
// application ends when its window is closed).
namespace Autodesk.Catalyst.Components.Framework.Objects
{
    public class ExitCommand : Command
    {
        public ExitCommand(Application application)
            : base(application)
        {
        }

        public override string UniqueIdentifier
        {
            get { return Interfaces.Names.Commands.CommandExit; }
        }

        protected override void OnExecute()
        {
            Application.MDIParent.Window.Close();
        }
    }
}
