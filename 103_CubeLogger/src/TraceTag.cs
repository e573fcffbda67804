/*
 * Holds the prefix strings that DefaultLogger puts at the start of each trace line and that the
 * listeners test with StartsWith and strip with Replace.
 */
namespace Cube.Logger
{
    public class TraceTag
    {
        /// <summary>
        /// Neither environment marker starts with TAG_TEST_ENVIRONMENT, so a line of one kind never
        /// matches a check for the other.
        /// </summary>
        public const string TAG_TEST_ENVIRONMENT_START = "[TestEnviromentStart]";
        public const string TAG_TEST_ENVIRONMENT_END = "[TestEnviromentEnd]";
        public const string TAG_TEST_ENVIRONMENT = "[TestEnviroment]";
        public const string TAG_TEST_START = "[TestStart]";
        public const string TAG_TEST_END = "[TestEnd]";
        public const string TAG_TESTCASE_START = "[TestcaseStart]";
        public const string TAG_TESTCASE_END = "[TestcaseEnd]";
        public const string TAG_TEST_RERUN_START = "[TestReRunStart]";
        public const string TAG_TEST_RERUN_END = "[TestReRunEnd]";
        /// <summary>
        /// Sub-tags written after TAG_TEST_ENVIRONMENT to name each environment value.
        /// </summary>
        public const string TAG_TEST_MACHINE = "[Machine]";
        public const string TAG_TEST_OS = "[OS]";
        public const string TAG_TEST_PLATFORM = "[Platform]";
        public const string TAG_TEST_USER_NAME = "[UserName]";
        public const string TAG_TEST_BITMAP = "[Bitmap]";
        public const string TAG_TEST_START_TIME = "[StartTime]";
        public const string TAG_TEST_END_TIME = "[EndTime]";
        public const string TAG_TEST_ERROR = "[Error]";
        public const string TAG_TEST_DEBUG = "[Debug]";
        public const string TAG_TEST_HIGHLIGHT = "[Highlight]";
        public const string TAG_TEST_INFO = "[Info]";
        public const string TAG_TEST_PASS = "[Pass]";
        public const string TAG_TEST_FAIL = "[Fail]";
        public const string TAG_INTERNAL_EXCEPTION = "[InternalException]";
        /// <summary>
        /// Marks internal messages; DefaultLogger.Log places it right after the type tag.
        /// </summary>
        public const string TAG_CUBE = "[CUBE]";
    }

}
