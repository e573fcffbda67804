// Stand-in for the modelling framework: the path of imports and identifiers that finds an object in
// another storage.
using System.Collections.Generic;

namespace Autodesk.Catalyst.Components.Interfaces.Storage
{
    public class PathedStorageObjectMoniker : Stack<PathedStorageObjectMonikerEntry>
    {
    }
}
