using System;

namespace ConsumerHelpers.Utils
{
    public static class ConveterUtils
    {
        /// <summary>
        /// Picks the largest unit that the value reaches. For example, 1536 gives "1.5 KB" and 500
        /// gives "500 Bytes".
        /// </summary>
        public static string ConvertBytes(long bytes)
        {
            string[] sizes = { "GB", "MB", "KB", "Bytes" };
            // The starting limit is 1024^3, which is 1073741824, the GB threshold.
            long limit = (long)Math.Pow(1024, sizes.Length - 1);
            foreach (string size in sizes)
            {
                if (bytes >= limit)
                    return string.Format("{0:##.#} {1}", decimal.Divide(bytes, limit), size);
                limit /= 1024;
            }
            // Reached only when bytes is below 1, meaning zero or negative.
            return "0 Bytes";
        }

        public static DateTime ConvertEpochTime(long milliseconds)
        {
            DateTime utcTime = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            // The offset is added to the epoch in UTC first and the result is converted to local time
            // afterwards. The local UTC offset is the one in force at the target instant.
            return utcTime.AddMilliseconds(milliseconds).ToLocalTime();
        }
    }
}
