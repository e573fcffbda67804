// Stand-in for the modelling framework: an unordered collection without repeats.
using System.Collections.Generic;

namespace Autodesk.Catalyst.Components.Core.Utility
{
    public class Set<T> : HashSet<T>
    {
    }
}
