// Stand-in for the modelling framework: a keyed set of attributes.
using Autodesk.Catalyst.Components.Interfaces.Traits;

namespace Autodesk.Catalyst.Components.Interfaces.Core
{
    public class AttributeSet
    {
        public AttributeSet(object key)
        {
            Key = key;
            Attributes = new Traits.Attributes();
        }

        public object Key { get; private set; }

        public Traits.Attributes Attributes { get; private set; }
    }
}
