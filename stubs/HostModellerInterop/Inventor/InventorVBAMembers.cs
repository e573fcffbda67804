// Stand-in for the host modeller's interop: the procedures of a VBA module, by name.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Inventor
{
    public class InventorVBAMembers : IEnumerable
    {
        private readonly List<InventorVBAMember> _items = new List<InventorVBAMember>();

        public InventorVBAMember this[object Index]
        {
            get
            {
                InventorVBAMember member = _items.Find(m => m.Name == (string)Index);
                if (member == null)
                {
                    throw new ArgumentException("No procedure named " + Index);
                }
                return member;
            }
        }

        internal void Add(InventorVBAMember member)
        {
            _items.Add(member);
        }

        public IEnumerator GetEnumerator()
        {
            return _items.GetEnumerator();
        }
    }
}
