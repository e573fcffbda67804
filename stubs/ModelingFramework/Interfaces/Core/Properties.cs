// Stand-in for the modelling framework: the properties of one set, by name.
using System.Collections.Generic;

namespace Autodesk.Catalyst.Components.Interfaces.Core
{
    public class Properties : Dictionary<string, Property>
    {
        /// <summary>Adds a new property under the name and returns it.</summary>
        public Property Add(string key)
        {
            Property property = new Property(key);
            Add(key, property);
            return property;
        }
    }
}
