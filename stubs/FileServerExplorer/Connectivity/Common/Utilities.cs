// Stand-in for the file server client's common library: file type helpers.
using System;
using System.IO;

namespace Connectivity.Common
{
    public static class Utilities
    {
        private static readonly string[] VisualizationExtensions = { ".dwf", ".dwfx" };

        public static bool CheckForVisualizationFileExtension(string fileName)
        {
            return Array.IndexOf(VisualizationExtensions, Path.GetExtension(fileName).ToLowerInvariant()) >= 0;
        }
    }
}
