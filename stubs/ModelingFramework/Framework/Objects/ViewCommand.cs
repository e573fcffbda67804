// Stand-in for the modelling framework: its view commands (navigation bar, view cube, orbit, zoom and pan,
// look at, home view, projection, rendering styles), its Cut and Copy, and the model's empty command, which the
// ribbon binds to its buttons. They work on the renderer's view, and the renderer stand-in draws nothing, so
// running one does nothing; the empty command is empty by its name.
namespace Autodesk.Catalyst.Components.Framework.Objects
{
    public class ViewCommand : Command
    {
        private readonly string mName;

        public ViewCommand(Application application, string name)
            : base(application)
        {
            mName = name;
        }

        public override string UniqueIdentifier
        {
            get { return mName; }
        }

        protected override void OnExecute()
        {
            // nothing: the renderer stand-in has no view to change
        }
    }
}
