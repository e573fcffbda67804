// Stand-in for the modelling framework: the inspection record of a stream (segment) of a storage.
using System.Collections.Generic;

namespace Autodesk.Catalyst.Components.Interfaces.Storage
{
    public class StreamInspectionRecord : InspectionRecord
    {
        public StreamInspectionRecord(string identifier, Dictionary<string, object> properties)
            : base(identifier, properties)
        {
        }
    }
}
