// Stand-in for the modelling framework: which references a load observer wants to hear of.
using System;

namespace Autodesk.Catalyst.Components.Interfaces.Storage
{
    [Flags]
    public enum StorageObjectLoadObserverFlags
    {
        None = 0,
        InternalReferences = 1,
        ExternalReferences = 2,
        ExternalParentObserver = ExternalReferences,
    }
}
