// Stand-in for the modelling framework: what a manipulation changes while it is dragged.
namespace Autodesk.Catalyst.Components.Framework.Objects
{
    public class Modifier
    {
        public Modifier()
        {
        }

        /// <summary>A modifier of the document's model.</summary>
        public Modifier(Document document)
        {
            Document = document;
        }

        public Document Document { get; private set; }

        /// <summary>The parts of the model the modifier changes.</summary>
        public virtual ModifierComponents ModifierComponents
        {
            get { return new ModifierComponents(); }
        }
    }
}
