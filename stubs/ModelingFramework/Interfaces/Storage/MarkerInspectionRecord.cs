// Stand-in for the modelling framework: the inspection record of a marked range of a storage (where an object is written).
using System.Collections.Generic;

namespace Autodesk.Catalyst.Components.Interfaces.Storage
{
    public class MarkerInspectionRecord : InspectionRecord
    {
        public MarkerInspectionRecord(string identifier, Dictionary<string, object> properties)
            : base(identifier, properties)
        {
        }
    }
}
