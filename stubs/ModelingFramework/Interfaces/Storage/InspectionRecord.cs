// Stand-in for the modelling framework: one row a storage inspector reports: a name and named values.
using System.Collections.Generic;

namespace Autodesk.Catalyst.Components.Interfaces.Storage
{
    public abstract class InspectionRecord
    {
        protected InspectionRecord(string identifier, Dictionary<string, object> properties)
        {
            Identifier = identifier;
            Properties = properties ?? new Dictionary<string, object>();
        }

        public string Identifier { get; private set; }

        public Dictionary<string, object> Properties { get; private set; }

        /// <summary>What the storage keeps with the record for its own use.</summary>
        public object Tag { get; set; }

        public override string ToString()
        {
            return Identifier;
        }
    }
}
