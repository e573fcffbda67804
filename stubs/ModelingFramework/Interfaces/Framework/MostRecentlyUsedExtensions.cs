// Stand-in for the modelling framework: look-up of one entry of the most recently used files.
namespace Autodesk.Catalyst.Components.Interfaces.Framework
{
    public static class MostRecentlyUsedExtensions
    {
        /// <summary>The entry of the file (same full path, any case), or null.</summary>
        public static IMRUEntry GetMRUEntryByFileName(this IMostRecentlyUsed mostRecentlyUsed, string fileName)
        {
            foreach (IMRUEntry entry in mostRecentlyUsed.ReadMRUList())
                if (string.Equals(entry.FullFilePath, fileName, System.StringComparison.OrdinalIgnoreCase))
                    return entry;
            return null;
        }
    }
}
