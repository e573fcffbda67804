// Stand-in for the modelling framework: the inspection record of a storage embedded in another.
using System.Collections.Generic;

namespace Autodesk.Catalyst.Components.Interfaces.Storage
{
    public class StorageInspectionRecord : InspectionRecord
    {
        public StorageInspectionRecord(string identifier, Dictionary<string, object> properties)
            : base(identifier, properties)
        {
        }
    }
}
