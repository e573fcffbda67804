// Stand-in for the host modeller's interop: the modules of a VBA project, by name.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Inventor
{
    public class InventorVBAComponents : IEnumerable
    {
        private readonly List<InventorVBAComponent> _items = new List<InventorVBAComponent>();

        public InventorVBAComponent this[object Index]
        {
            get
            {
                InventorVBAComponent component = _items.Find(c => c.Name == (string)Index);
                if (component == null)
                {
                    throw new ArgumentException("No module named " + Index);
                }
                return component;
            }
        }

        internal void Add(InventorVBAComponent component)
        {
            _items.Add(component);
        }

        public IEnumerator GetEnumerator()
        {
            return _items.GetEnumerator();
        }
    }
}
