// Stand-in for the modelling framework: its own Close command, which closes the active document.
namespace Autodesk.Catalyst.Components.Framework.Objects
{
    public class FileCloseCommand : Command
    {
        public FileCloseCommand(Application application)
            : base(application)
        {
        }

        public override string UniqueIdentifier
        {
            get { return Interfaces.Names.Commands.CommandFileClose; }
        }

        public override bool Enabled
        {
            get { return Application.ActiveDocument != null; }
        }

        protected override void OnExecute()
        {
            if (Application.ActiveDocument != null)
                Application.ActiveDocument.Close();
        }
    }
}
