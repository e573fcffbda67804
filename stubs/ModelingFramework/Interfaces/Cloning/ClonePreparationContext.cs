// Stand-in for the modelling framework: the objects a copy takes; references to any other object are cut off.
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Interfaces.Storage;

namespace Autodesk.Catalyst.Components.Interfaces.Cloning
{
    public class ClonePreparationContext
    {
        private readonly HashSet<IStorageObject> mIncluded;

        public ClonePreparationContext(IEnumerable<IStorageObject> included)
        {
            mIncluded = new HashSet<IStorageObject>(included);
        }

        public bool IsCutOff(IStorageObject storageObject)
        {
            return !mIncluded.Contains(storageObject);
        }
    }
}
