// Stand-in for the host modeller's interop: the command bars a panel bar offers.
using System.Collections;
using System.Collections.Generic;

namespace Inventor
{
    public class CommandBarList : IEnumerable
    {
        private readonly List<CommandBar> _items = new List<CommandBar>();

        public void Add(CommandBar CommandBar)
        {
            _items.Add(CommandBar);
        }

        public IEnumerator GetEnumerator()
        {
            return _items.GetEnumerator();
        }
    }
}
