// Stand-in for the modelling framework: application object.
using System.Collections.Generic;

namespace Autodesk.Catalyst.Components.Interfaces.Framework
{
    public interface IMRUList : IEnumerable<IMRUEntry>
    {
    }
}
