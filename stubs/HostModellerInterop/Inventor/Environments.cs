// Stand-in for the host modeller's interop: the host's environments, found by internal name.
using System.Collections;
using System.Collections.Generic;

namespace Inventor
{
    public class Environments : IEnumerable
    {
        private readonly List<Environment> _items = new List<Environment>();

        public Environment this[string InternalName]
        {
            get { return _items.Find(e => e.InternalName == InternalName); }
        }

        internal Environment Add(string InternalName)
        {
            Environment environment = new Environment(InternalName);
            _items.Add(environment);
            return environment;
        }

        public IEnumerator GetEnumerator()
        {
            return _items.GetEnumerator();
        }
    }
}
