// Stand-in for the modelling framework's user interface layer: the toggle command that turns the
// zebra-stripe display of the active view on and off (the stripes are the renderer's).
using Autodesk.Catalyst.Components.Framework.Objects;

namespace Autodesk.Catalyst.PlugIns.ACSupport
{
    public class CommandZebraEffect : Command
    {
        public CommandZebraEffect(Application application)
            : base(application)
        {
        }

        public override string UniqueIdentifier
        {
            get { return "CommandZebraEffect"; }
        }

        public override bool Enabled
        {
            get { return Application != null && Application.ActiveDocument != null; }
        }

        protected override void OnExecute()
        {
            Pressed = !Pressed;
        }
    }
}
