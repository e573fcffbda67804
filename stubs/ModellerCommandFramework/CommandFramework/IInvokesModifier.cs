// Stand-in for the modeller's command layer: a command state that drives a modifier (a drag
// handle) from the data its interactor gives it.
using Autodesk.Catalyst.Freeway.CommandFramework.Modifiers;

namespace Autodesk.Catalyst.Freeway.CommandFramework
{
    public interface IInvokesModifier
    {
        void SetDataForModifier(DataForModifier data);
        DataForModifier GetDataForModifier();
    }
}
