// Stand-in for the modelling framework: its own customer involvement program command, which shows the
// usage reporting library's opt-in dialog over the main window.
namespace Autodesk.Catalyst.Components.Framework.Objects
{
    public class CIPCommand : Command
    {
        public CIPCommand(Application application)
            : base(application)
        {
        }

        public override string UniqueIdentifier
        {
            get { return Interfaces.Names.Commands.CommandCIP; }
        }

        protected override void OnExecute()
        {
            MC3DotNetWrapper.mgMLFacade.DisplayOptInDialog(Application.MDIParent.Window.Handle, false);
        }
    }
}
