// Stand-in for the modelling framework: the context a selection is made in (a pick, a program).
namespace Autodesk.Catalyst.Components.Framework.Selections
{
    public abstract class SelectionContext
    {
        /// <summary>Whether the selection is the last of a group made at once (a single pick is).</summary>
        public virtual bool IsLastSelection
        {
            get { return true; }
        }
    }
}
