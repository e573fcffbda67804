// Stand-in for the usage telemetry library: a named group of attributes.
using System.Collections.Generic;

namespace MC3DotNetWrapper
{
    public class mgMLState
    {
        private readonly string mName;
        private readonly List<mgMLAttribute> mAttributes = new List<mgMLAttribute>();

        public mgMLState(string name)
        {
            mName = name;
        }

        public void AddAttribute(mgMLAttribute attribute)
        {
            mAttributes.Add(attribute);
        }

        public override string ToString()
        {
            return mName + "[" + string.Join(",", mAttributes) + "]";
        }
    }
}
