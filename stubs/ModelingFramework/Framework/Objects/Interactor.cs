// Stand-in for the modelling framework: the interaction a running command holds in a document
// (the active tool); it says when it has what it needs.
namespace Autodesk.Catalyst.Components.Framework.Objects
{
    public class Interactor
    {
        public Interactor(Command command)
        {
            Command = command;
        }

        /// <summary>The command that runs this interaction.</summary>
        public Command Command { get; private set; }

        /// <summary>Whether the interaction has its input and can be finished.</summary>
        public bool IsReady { get; set; }
    }
}
