// Stand-in for the modelling framework: an object saved as a kind of descendant of another stored object.
using System;

namespace Autodesk.Catalyst.Components.Interfaces.Storage
{
    public interface IStorageObjectDescendant
    {
        Guid Kind { get; }
        IStorageObjectAncestor Ancestor { get; }
    }
}
