// Stand-in for the modelling framework: the inspection record of a storage imported by another.
using System.Collections.Generic;

namespace Autodesk.Catalyst.Components.Interfaces.Storage
{
    public class ImportInspectionRecord : InspectionRecord
    {
        public ImportInspectionRecord(string identifier, Dictionary<string, object> properties)
            : base(identifier, properties)
        {
        }
    }
}
