// Stand-in for the modelling framework: string helpers.
using System.IO;
using System.Linq;

namespace Autodesk.Catalyst.Components.Core.Utility
{
    public static class StringUtil
    {
        /// <summary>The text without the characters a file name cannot hold.</summary>
        public static string RemoveSpecialCharacters(string text)
        {
            char[] invalid = Path.GetInvalidFileNameChars();
            return new string(text.Where(c => !invalid.Contains(c)).ToArray());
        }
    }
}
