// Stand-in for the file server client's common library: path helpers.
using System;

namespace Connectivity.Common.Utils
{
    public static class Path
    {
        public static bool HasExtension(string fileName, params string[] extensions)
        {
            string extension = System.IO.Path.GetExtension(fileName);
            foreach (string candidate in extensions)
            {
                if (string.Equals(extension, candidate, StringComparison.OrdinalIgnoreCase))
                    return true;
            }
            return false;
        }
    }
}
