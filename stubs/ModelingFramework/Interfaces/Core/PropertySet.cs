// Stand-in for the modelling framework: a set of properties identified by a Guid.
using System;

namespace Autodesk.Catalyst.Components.Interfaces.Core
{
    public class PropertySet
    {
        public PropertySet(Guid key)
        {
            Key = key;
            Properties = new Properties();
        }

        public Guid Key { get; private set; }

        public Properties Properties { get; private set; }
    }
}
