// Stand-in for the file server client's common library: string helpers.
namespace Connectivity.Common
{
    public static class StringUtils
    {
        public static bool IsNullOrEmpty(string value)
        {
            return string.IsNullOrEmpty(value);
        }
    }
}
