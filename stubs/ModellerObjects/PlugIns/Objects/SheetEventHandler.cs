// Stand-in for the modeller's plug-in objects: a handler of a document's sheet events.
using Autodesk.Catalyst.Components.Model.Objects;

namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public delegate void SheetEventHandler(FreewayDocument freewayDoc, ModelSheet modelSheet, SheetOperationType operationType);
}
