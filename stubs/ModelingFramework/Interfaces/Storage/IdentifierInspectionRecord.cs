// Stand-in for the modelling framework: the inspection record of an object identifier of a storage.
using System.Collections.Generic;

namespace Autodesk.Catalyst.Components.Interfaces.Storage
{
    public class IdentifierInspectionRecord : InspectionRecord
    {
        public IdentifierInspectionRecord(string identifier, Dictionary<string, object> properties)
            : base(identifier, properties)
        {
        }
    }
}
