// Stand-in for the modelling framework: its own select command, the host's default command, whose interaction
// is a document's active one while no other command runs (Interactors).
namespace Autodesk.Catalyst.Components.Framework.Objects
{
    public class SelectCommand : Command
    {
        public SelectCommand(Application application)
            : base(application)
        {
        }

        public override string UniqueIdentifier
        {
            get { return Interfaces.Names.Commands.CommandSelect; }
        }

        /// <summary>Selecting is what the documents do while no other command runs: the command starts nothing of its own.</summary>
        protected override void OnExecute()
        {
        }
    }
}
