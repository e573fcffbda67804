// Stand-in for the modelling framework: the pathed objects highlighted (pre-selected) in a document.
using Autodesk.Catalyst.Components.Core.Utility;

namespace Autodesk.Catalyst.Components.Framework.Objects
{
    public class HighlightSet : SelectionSet
    {
    }
}
