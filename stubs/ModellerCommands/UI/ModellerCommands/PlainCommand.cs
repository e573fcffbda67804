// Stand-in for the modeller's lost command plug-ins: a command under one of their names. What the command did
// (its interactor, its request) is lost with its plug-in, and no part holds it, so running it does nothing.
using Autodesk.Catalyst.Components.Framework.Objects;

namespace Autodesk.Catalyst.Freeway.UI.ModellerCommands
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
            // nothing: the command's own work is lost with its plug-in
        }
    }
}
