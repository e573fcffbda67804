// Stand-in for the modelling framework: the pathed objects selected in a document.
using Autodesk.Catalyst.Components.Core.Utility;

namespace Autodesk.Catalyst.Components.Framework.Objects
{
    public class SelectionSet : TypedPathedObjectSet<object>
    {
    }
}
