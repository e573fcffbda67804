// Stand-in for the modelling framework: an object's property sets, by Guid.
using System;
using System.Collections.Generic;

namespace Autodesk.Catalyst.Components.Interfaces.Core
{
    public class PropertySets : Dictionary<Guid, PropertySet>
    {
        /// <summary>Adds a new set under the Guid and returns it.</summary>
        public PropertySet Add(Guid key)
        {
            PropertySet set = new PropertySet(key);
            Add(key, set);
            return set;
        }
    }
}
