// Stand-in for the modelling framework: one keyed value of an attribute set.
namespace Autodesk.Catalyst.Components.Interfaces.Core
{
    public class Attribute
    {
        public Attribute(object key)
        {
            Key = key;
        }

        public object Key { get; private set; }

        public object Value { get; set; }
    }
}
