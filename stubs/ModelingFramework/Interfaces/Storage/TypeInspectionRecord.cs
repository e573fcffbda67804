// Stand-in for the modelling framework: the inspection record of a type in a storage's type table.
using System.Collections.Generic;

namespace Autodesk.Catalyst.Components.Interfaces.Storage
{
    public class TypeInspectionRecord : InspectionRecord
    {
        public TypeInspectionRecord(string identifier, Dictionary<string, object> properties)
            : base(identifier, properties)
        {
        }
    }
}
