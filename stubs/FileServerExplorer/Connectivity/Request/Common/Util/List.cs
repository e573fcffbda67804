// Stand-in for the file server client's request framework: list helpers.
namespace Connectivity.Request.Common.Util
{
    public static class List
    {
        public static bool IsNullOrEmpty<T>(System.Collections.Generic.List<T> list)
        {
            return list == null || list.Count == 0;
        }
    }
}
