// Stand-in for the modelling framework: a command under a name the ribbon binds to its buttons whose work is not
// here, so running it does nothing: the framework's view commands (navigation bar, view cube, orbit, zoom and pan,
// look at, home view, projection, rendering styles) work on the renderer's view, which the renderer stand-in does
// not draw; the model's empty command is empty by its name; the modeller's lost command plug-ins' commands
// (stubs/ModellerCommands) are lost with them.
namespace Autodesk.Catalyst.Components.Framework.Objects
{
    public class PlainCommand : Command
    {
        private readonly string mName;

        public PlainCommand(Application application, string name)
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
            // nothing: the command's work is not here
        }
    }
}
