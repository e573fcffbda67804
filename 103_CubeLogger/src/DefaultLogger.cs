/*
 * Turns each logging call into one or more Trace.WriteLine strings that start with TraceTag
 * prefixes, which the registered trace listeners then parse. Internal messages from Log carry a
 * [CUBE] marker after the type tag, while Log_External messages do not. This lets XmlListener keep
 * external Info, Debug and Highlight lines and drop internal ones. Type filtering reads the
 * Logging settings on every call.
 */
using System;
using System.Linq;
using System.Diagnostics;
using System.Drawing;

namespace Cube.Logger
{
    public class DefaultLogger : ILogging
    {

        #region ILogging Members

        public void Log(InfoType iType, string info)
        {
            // With EnableCubeLog off, internal messages are dropped before any type check.
            if (!RunTimeOutput.Settings.EnableCubeLog.Value) { return; }
            string allowedCubeLogTypes = RunTimeOutput.Settings.AllowedCubeLogType.Value;
            // A substring test on the configured list, e.g. "Debug|Info|Error|Highlight" accepts
            // Error; an Error message "disk" becomes "[Error][CUBE]disk".
            if (allowedCubeLogTypes.Contains(iType.ToString()))
                Trace.WriteLine(string.Format("[{0}]{1}{2}", iType.ToString(), TraceTag.TAG_CUBE, info));
        }

        public void Log_InternalException(string info)
        {
            Trace.WriteLine(TraceTag.TAG_INTERNAL_EXCEPTION + info);
        }

        /// <summary>
        /// Unlike Log, this ignores EnableCubeLog and adds no [CUBE] marker, so only
        /// AllowedProjectLogType decides what is written.
        /// </summary>
        public void Log_External(InfoType iType, string info)
        {
            string allowedProjectLogTypes = RunTimeOutput.Settings.AllowedProjectLogType.Value;
            if (allowedProjectLogTypes.Contains(iType.ToString()))
                Trace.WriteLine(string.Format("[{0}]{1}", iType.ToString(), info));
        }


        public void LogException(Exception exception)
        {
            Trace.WriteLine(TraceTag.TAG_INTERNAL_EXCEPTION + RunTimeOutput.GetExceptionText(exception));
        }

        public void LogFail(string msg)
        {
            Trace.WriteLine(TraceTag.TAG_TEST_FAIL + msg);
        }

        public void LogPass(string msg)
        {
            Trace.WriteLine(TraceTag.TAG_TEST_PASS + msg);
        }

        public void LogScreenBitmap(string fileName)
        {
            Trace.WriteLine(TraceTag.TAG_TEST_BITMAP + fileName);
        }

        /// <summary>
        /// Each path goes out as its own [Bitmap] line, so XmlListener adds one Bitmap element per
        /// file.
        /// </summary>
        public void LogBmpCompareFail(string sBaselineBmp, string sActualBmp)
        {
            Trace.WriteLine(TraceTag.TAG_TEST_BITMAP + sBaselineBmp);
            Trace.WriteLine(TraceTag.TAG_TEST_BITMAP + sActualBmp);
        }

        public void LogBmpCompareFail(string sBaselineBmp, string sActualBmp, string sResultBmp)
        {
            Trace.WriteLine(TraceTag.TAG_TEST_BITMAP + sBaselineBmp);
            Trace.WriteLine(TraceTag.TAG_TEST_BITMAP + sActualBmp);
            Trace.WriteLine(TraceTag.TAG_TEST_BITMAP + sResultBmp);
        }

        public void LogTestcaseStart(string caseID, string caseAuthor, string caseCategory, string caseDescription, string caseMethod)
        {
            // Fields are joined with "||", e.g. "[TestcaseStart]TC01||Author||Cat||Desc||Method";
            // the listeners split on the same separator and read five fields.
            string msg = string.Format(TraceTag.TAG_TESTCASE_START + "{0}||{1}||{2}||{3}||{4}", caseID, caseAuthor, caseCategory, caseDescription, caseMethod);
            Trace.WriteLine(msg);
        }

        public void LogTestcaseEnd(int passCount, int failCount)
        {
            Trace.WriteLine(string.Format(TraceTag.TAG_TESTCASE_END + "{0}||{1}", passCount, failCount));
        }

        public void LogTestStart()
        {
            // Environment lines go out before the test start marker.
            LogTestEnvironment();
            Trace.WriteLine(TraceTag.TAG_TEST_START);
        }

        public void LogTestEnd()
        {
            Trace.WriteLine(TraceTag.TAG_TEST_END);
        }

        public void LogReRunStart(int round)
        {
            Trace.WriteLine(string.Format(TraceTag.TAG_TEST_RERUN_START + "{0}", round));
        }

        public void LogReRunEnd()
        {
            Trace.WriteLine(TraceTag.TAG_TEST_RERUN_END);
        }

        public void LogTestEnvironment()
        {
            Trace.WriteLine(TraceTag.TAG_TEST_ENVIRONMENT_START);
            // Each line is the environment tag plus a sub-tag and a value, e.g.
            // "[TestEnviroment][Machine]HOST"; XmlListener copies each value into the matching
            // System element.
            Trace.WriteLine(TraceTag.TAG_TEST_ENVIRONMENT + TraceTag.TAG_TEST_MACHINE + Environment.MachineName);
            Trace.WriteLine(TraceTag.TAG_TEST_ENVIRONMENT + TraceTag.TAG_TEST_OS + Environment.Version.ToString());
            Trace.WriteLine(TraceTag.TAG_TEST_ENVIRONMENT + TraceTag.TAG_TEST_PLATFORM + GetOSPlatform());
            Trace.WriteLine(TraceTag.TAG_TEST_ENVIRONMENT + TraceTag.TAG_TEST_USER_NAME + Environment.UserName);
            Trace.WriteLine(TraceTag.TAG_TEST_ENVIRONMENT + TraceTag.TAG_TEST_START_TIME + System.DateTime.Now.ToString());
            Trace.WriteLine(TraceTag.TAG_TEST_ENVIRONMENT_END);
        }

        public void EmbedImage(InfoType infoType, string name, Image image)
        {

            // The image is not written; only a placeholder message goes through Log, so the same
            // enable and type checks apply.
            Log(infoType,"Image not embedded");
        }

        public void StartSection(string sectionName, string sectionText)
        {
            // Section lines use the Info tag without [CUBE], so XmlListener records them as Info
            // under the current test case.
            Trace.WriteLine(string.Format("{0}Section '{1}' started - {2}",TraceTag.TAG_TEST_INFO,sectionName,sectionText));
        }

        public void StopSection(string sectionName)
        {
            Trace.WriteLine(string.Format("{0}Section '{1}' completed",TraceTag.TAG_TEST_INFO,sectionName));
        }

        public void EmbedXml(string section, string attachmentName, string xml)
        {
            // The XML text goes out untagged: the console and text listeners write it as is, and
            // XmlListener records nothing for it.
            Trace.WriteLine(xml);
        }
        #endregion

        private static string GetOSPlatform()
        {
            // Reports the bitness of the running process: 4-byte pointers give x86, any other size
            // gives x64.
            if (IntPtr.Size == 4)
            {
                return "x86";
            }
            else
            {
                return "x64";
            }
        }
    }
}
