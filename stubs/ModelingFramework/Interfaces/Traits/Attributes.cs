// Stand-in for the modelling framework: the attributes of one set, by key.
using System.Collections.Generic;

using Autodesk.Catalyst.Components.Interfaces.Core;

namespace Autodesk.Catalyst.Components.Interfaces.Traits
{
    public class Attributes : Dictionary<object, Attribute>
    {
        /// <summary>Adds a new attribute under the key and returns it.</summary>
        public Attribute Add(object key)
        {
            Attribute attribute = new Attribute(key);
            Add(key, attribute);
            return attribute;
        }
    }
}
