// Stand-in for the file server client's request framework: file name helpers of the file system requests.
using System.Text.RegularExpressions;

namespace Connectivity.Request.Document
{
    public static class FileSystemRequest
    {
        // Replaces every occurrence, matched without regard to case.
        public static string ReplaceString(string source, string oldValue, string newValue)
        {
            return Regex.Replace(source, Regex.Escape(oldValue), newValue.Replace("$", "$$"), RegexOptions.IgnoreCase);
        }
    }
}
