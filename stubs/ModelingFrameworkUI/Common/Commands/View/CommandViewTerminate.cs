// Stand-in for the modelling framework's user interface layer: the command that ends the viewing
// command (orbit, pan, zoom) running over another command.
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.UI.Common.Commands.Base;

namespace Autodesk.Catalyst.UI.Common.Commands.View
{
    public class CommandViewTerminate : Command
    {
        public CommandViewTerminate(Application application)
            : base(application)
        {
        }

        public override string UniqueIdentifier
        {
            get { return "ViewTerminate"; }
        }

        /// <summary>Ends the active interaction when it is a viewing command's.</summary>
        protected override void OnExecute()
        {
            Document document = Application == null ? null : Application.ActiveDocument;
            if (document != null && document.Interactors.ActiveInteractor is CommandForViewingInteractor)
                document.Interactors.Pop();
        }
    }
}
