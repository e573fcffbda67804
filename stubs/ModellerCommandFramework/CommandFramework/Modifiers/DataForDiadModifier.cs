// Stand-in for the modeller's command layer: what a diad modifier (two axes in a plane at an origin)
// starts from.
using Autodesk.Catalyst.Components.Model.Objects;

namespace Autodesk.Catalyst.Freeway.CommandFramework.Modifiers
{
    public class DataForDiadModifier : DataForModifier
    {
        public DataForDiadModifier(ModelSelection selection)
            : base(selection)
        {
        }
    }
}
