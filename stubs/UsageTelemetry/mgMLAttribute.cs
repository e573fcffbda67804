// Stand-in for the usage telemetry library: one name/value pair of a state.
namespace MC3DotNetWrapper
{
    public class mgMLAttribute
    {
        public mgMLAttribute(string name, string value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; private set; }
        public string Value { get; private set; }

        public override string ToString()
        {
            return Name + "=" + Value;
        }
    }
}
