// Stand-in for the modelling framework: the inspection record of an observation of a storage (files before format version 5).
using System.Collections.Generic;

namespace Autodesk.Catalyst.Components.Interfaces.Storage
{
    public class ObservationInspectionRecord : InspectionRecord
    {
        public ObservationInspectionRecord(string identifier, Dictionary<string, object> properties)
            : base(identifier, properties)
        {
        }
    }
}
