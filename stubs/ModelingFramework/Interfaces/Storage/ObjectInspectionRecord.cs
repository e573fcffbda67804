// Stand-in for the modelling framework: the inspection record of a stored object.
using System.Collections.Generic;

namespace Autodesk.Catalyst.Components.Interfaces.Storage
{
    public class ObjectInspectionRecord : InspectionRecord
    {
        public ObjectInspectionRecord(string identifier, Dictionary<string, object> properties)
            : base(identifier, properties)
        {
        }
    }
}
