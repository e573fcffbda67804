using System.Linq;
using System.Diagnostics;

namespace Cube.Logger
{
    /// <summary>
    /// Static logger class
    /// </summary>
    public static class Logger
    {
        /// <summary>
        /// Counts LogPass calls since the last ResetCount; bitmap failures are counted in
        /// failCount, not here.
        /// </summary>
        private static int passCount = 0;

        private static int failCount = 0;

        public static int PassCount
        {
            get { return passCount; }
        }
        public static int FailCount
        {
            get { return failCount; }
        }

        /// <summary>
        /// Wrap LogInfo in RunTimeOutput
        /// </summary>
        /// <param name="iType">the log type will be logged, can be specified Debug, Info, Error, Hightlight</param>
        /// <param name="msg">message needs to be logged</param>
        public static void LogInfo(InfoType iType, string msg)
        {
            RunTimeOutput.Log_External(iType, msg);
        }

        /// <summary>
        /// Wrap LogPass in RunTimeOutput
        /// </summary>
        /// <param name="msg">Specify the info should be stored with "Pass" type</param>
        public static void LogPass(string msg)
        {
            // Counted before the message goes out, so the count rises even if the output object
            // throws.
            passCount++;
            RunTimeOutput.LogPass(msg);
        }

        /// <summary>
        /// Wrap LogFail in RunTimeOutput
        /// </summary>
        /// <param name="msg">Specify the info should be stored with "Fail" type</param>
        public static void LogFail(string msg)
        {
            failCount++;
            RunTimeOutput.LogFail(msg);
        }

        /// <summary>
        /// Wrap LogBitmapFail in RunTimeOutput
        /// </summary>
        /// <param name="sBaselineBmp">The Baseline bitmap created manually</param>
        /// <param name="sActualBmp">The bitmap we got from our Actual Output</param>
        /// <param name="msg">The comment we want to add</param>
        public static void LogBitmapFail(string sBaselineBmp, string sActualBmp, string msg)
        {
            // A bitmap failure counts once, as one fail message followed by the bitmap paths.
            failCount++;
            RunTimeOutput.LogFail(msg);
            RunTimeOutput.LogBmpCompareFail(sBaselineBmp, sActualBmp);
        }

        /// <summary>
        /// Wrap LogBitmapFail in RunTimeOutput
        /// </summary>
        /// <param name="sBaselineBmp">The Baseline bitmap created manually</param>
        /// <param name="sActualBmp">The bitmap we got from our Actual Output</param>
        /// <param name="msg">The comment we want to add</param>
        public static void LogBitmapFail(string sBaselineBmp, string sActualBmp, string sResultBmp, string msg)
        {
            failCount++;
            RunTimeOutput.LogFail(msg);
            RunTimeOutput.LogBmpCompareFail(sBaselineBmp, sActualBmp, sResultBmp);
        }

        /// <summary>
        /// Call the API to reset the total number with 0 of the Pass count and Fail count
        /// </summary>
        public static void ResetCount()
        {
            // Nothing resets these between test cases, so callers must reset before each case for
            // per-case totals.
            passCount = 0;
            failCount = 0;
        }
    }
}
