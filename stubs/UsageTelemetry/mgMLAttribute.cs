// Stand-in for the usage telemetry library: one name/value pair of a state.
namespace MC3DotNetWrapper
{
    public class mgMLAttribute
    {
        private readonly string mName;
        private readonly string mValue;

        public mgMLAttribute(string name, string value)
        {
            mName = name;
            mValue = value;
        }

        public override string ToString()
        {
            return mName + "=" + mValue;
        }
    }
}
