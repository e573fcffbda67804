// Stand-in for the modelling framework: one file of the host's recently used documents; its time is
// when it was last added, and a file added again keeps its pin and who saved it last.
using System;
using Autodesk.Catalyst.Components.Interfaces.Framework;

namespace Autodesk.Catalyst.Components.Framework.Objects
{
    public class MostRecentlyUsedEntry : IMRUEntry
    {
        public MostRecentlyUsedEntry(string fullFilePath, IMRUEntry before)
        {
            FullFilePath = fullFilePath;
            AccessTime = (long)(DateTime.Now - new DateTime(1900, 1, 1)).TotalSeconds;
            if (before != null)
            {
                Pinned = before.Pinned;
                LastSavedBy = before.LastSavedBy;
            }
        }

        public string FullFilePath { get; private set; }

        public bool Pinned { get; set; }

        public long AccessTime { get; private set; }

        public string LastSavedBy { get; set; }
    }
}
