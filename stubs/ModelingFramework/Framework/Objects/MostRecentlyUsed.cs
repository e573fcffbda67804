// Stand-in for the modelling framework: the host's list of recently used documents, which the
// application menu shows. A file added goes to the top (once), with the time it was used.
using System.Collections;
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Interfaces.Framework;

namespace Autodesk.Catalyst.Components.Framework.Objects
{
    public class MostRecentlyUsed : IMostRecentlyUsed, IMRUList
    {
        private readonly List<IMRUEntry> mEntries = new List<IMRUEntry>();

        public IMRUList ReadMRUList()
        {
            return this;
        }

        public void AddMRUEntry(string fileName)
        {
            IMRUEntry entry = this.GetMRUEntryByFileName(fileName);
            mEntries.Remove(entry);
            mEntries.Insert(0, new MostRecentlyUsedEntry(fileName, entry));
        }

        public IEnumerator<IMRUEntry> GetEnumerator()
        {
            return mEntries.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
