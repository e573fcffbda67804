// Stand-in for the modeller's plug-in objects: a handler of a document's change of units.
using Autodesk.Catalyst.Components.Framework.Objects;

namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public delegate void UnitsChangeEventHandler(FreewayDocument freewayDoc, Units oldUnits, Units newUnits);
}
