// Stand-in for the host modeller's interop: the host's command bars; internal names are unique.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Inventor
{
    public class CommandBars : IEnumerable
    {
        private readonly List<CommandBar> _items = new List<CommandBar>();

        public CommandBar Add(string DisplayName, string InternalName, CommandBarTypeEnum BarType, string ClientId)
        {
            if (_items.Exists(b => b.InternalName == InternalName))
            {
                throw new ArgumentException("A command bar named " + InternalName + " exists already.");
            }
            CommandBar bar = new CommandBar(InternalName);
            _items.Add(bar);
            return bar;
        }

        public IEnumerator GetEnumerator()
        {
            return _items.GetEnumerator();
        }
    }
}
