// Stand-in for the modelling framework: an object's attribute sets, by key.
using System.Collections.Generic;

namespace Autodesk.Catalyst.Components.Interfaces.Core
{
    public class AttributeSets : Dictionary<object, AttributeSet>
    {
        /// <summary>Adds a new set under the key and returns it.</summary>
        public AttributeSet Add(object key)
        {
            AttributeSet set = new AttributeSet(key);
            Add(key, set);
            return set;
        }
    }
}
