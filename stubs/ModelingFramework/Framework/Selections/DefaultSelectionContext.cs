// Stand-in for the modelling framework: the plain context of a selection made by a program (not a
// pick); it tells whether the selection is the last of a group made at once.
namespace Autodesk.Catalyst.Components.Framework.Selections
{
    public class DefaultSelectionContext : SelectionContext
    {
        public DefaultSelectionContext()
            : this(true)
        {
        }

        public DefaultSelectionContext(bool isLast)
        {
            IsLast = isLast;
        }

        /// <summary>Whether this is the last selection of the group (the selection events fire after it).</summary>
        public bool IsLast { get; private set; }

        public override bool IsLastSelection
        {
            get { return IsLast; }
        }
    }
}
