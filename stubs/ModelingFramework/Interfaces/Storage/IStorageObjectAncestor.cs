// Stand-in for the modelling framework: a stored object that hands out its descendants by kind.
using System;

namespace Autodesk.Catalyst.Components.Interfaces.Storage
{
    public interface IStorageObjectAncestor
    {
        object GetDescendant(Guid kind);
    }
}
