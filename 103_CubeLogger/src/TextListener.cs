/*
 * Writes the tagged Trace lines to a text file through TextWriterTraceListener, formatting them
 * much like ConsoleListener but without colors. WriteLine picks the first branch whose tag starts
 * the message and rewrites it. It then prepends an hour:minute:second:millisecond stamp when
 * ShowTimeStamp is on. The re-run round is kept in a field between the start and end lines.
 */
using System;
using System.Diagnostics;

namespace Cube.Logger
{
    public class TextListener : TextWriterTraceListener
    {
        private int round = 0;

        /// <summary>
        /// The base class opens the named file as its writer.
        /// </summary>
        public TextListener(string fileName):base(fileName)
        {
        }
        public override void WriteLine(string message)
        {
            // Any of these prefixes strips all five type and environment tags and [CUBE], e.g.
            // "[Info][CUBE]ready" becomes "ready" and "[TestEnviroment][Machine]HOST" becomes
            // "[Machine]HOST". The environment start and end markers do not begin with
            // [TestEnviroment], so they fall to the later branch.
            if (message.StartsWith(TraceTag.TAG_TEST_INFO) ||
                message.StartsWith(TraceTag.TAG_TEST_DEBUG) ||
                message.StartsWith(TraceTag.TAG_TEST_ERROR) ||
                message.StartsWith(TraceTag.TAG_TEST_HIGHLIGHT) ||
                message.StartsWith(TraceTag.TAG_TEST_ENVIRONMENT))
            {
                message = message.Replace(TraceTag.TAG_TEST_INFO, "");
                message = message.Replace(TraceTag.TAG_TEST_DEBUG, "");
                message = message.Replace(TraceTag.TAG_TEST_ERROR, "");
                message = message.Replace(TraceTag.TAG_TEST_HIGHLIGHT, "");
                message = message.Replace(TraceTag.TAG_TEST_ENVIRONMENT, "");
                message = message.Replace(TraceTag.TAG_CUBE, "");
            }
            else if (message.StartsWith(TraceTag.TAG_TESTCASE_START))
            {
                message = message.Replace(TraceTag.TAG_TESTCASE_START, "");
                string[] msgs = message.Split(new string[] { "||" }, StringSplitOptions.None);
                message = string.Format("=======================================================\r\n" +
                                                                "Test Case ID: {0}\r\n" +
                                                                "Test Case Author: {1}\r\n" +
                                                                "Test Case Category: {2}\r\n" +
                                                                "Test Case Description: {3}\r\n" +
                                                                "Test Case Method: {4}\r\n" +
                                                                "=======================================================",
                                                                msgs[0],
                                                                msgs[1],
                                                                msgs[2],
                                                                msgs[3],
                                                                msgs[4]);
            }
            else if (message.StartsWith(TraceTag.TAG_TESTCASE_END))
            {
                message = message.Replace(TraceTag.TAG_TESTCASE_END, "");
                string[] msgs = message.Split(new string[] { "||" }, StringSplitOptions.None);
                // Unlike the console text, no trailing line break is added here.
                message = string.Format("Pass count: {0}\r\nFailure count: {1}",msgs[0],msgs[1]);
            }
            else if (message.StartsWith(TraceTag.TAG_TEST_RERUN_START))
            {
                message = message.Replace(TraceTag.TAG_TEST_RERUN_START, "");
                // A round that fails to parse leaves round at 0; the end line reuses the last
                // parsed value.
                int.TryParse(message, out round);
                message = string.Format("-----------------Re-Run Start: Round {0}-----------------\r\n",
                                         round);
            }
            else if (message.StartsWith(TraceTag.TAG_TEST_RERUN_END))
            {
                message = string.Format("-----------------Re-Run End: Round {0}-------------------\r\n",
                                        round);
            }
            else if (message.StartsWith(TraceTag.TAG_TEST_ENVIRONMENT_START) || message.StartsWith(TraceTag.TAG_TEST_ENVIRONMENT_END))
            {
                // The empty text still reaches the timestamp step below, so with ShowTimeStamp on
                // these markers become stamp-only lines.
                message = "";
            }
            else if (message.StartsWith(TraceTag.TAG_TEST_START) || message.StartsWith(TraceTag.TAG_TEST_END))
            {
                // Returns before the timestamp, so test start and end markers leave no line at
                // all.
                return;
            }
            else if (message.StartsWith(TraceTag.TAG_INTERNAL_EXCEPTION))
            {
                message = message.Replace(TraceTag.TAG_INTERNAL_EXCEPTION, "");
            }

            // [Pass], [Fail] and [Bitmap] lines match no branch and keep their tag. Stamp fields
            // are not zero-padded: 9:05:03.007 gives "[9:5:3:7]".
            if (RunTimeOutput.Settings.ShowTimeStamp.Value)
            {
                message = message.Insert(0, string.Format("[{0}:{1}:{2}:{3}]", DateTime.Now.Hour, DateTime.Now.Minute, DateTime.Now.Second, DateTime.Now.Millisecond));
            }
            base.WriteLine(message);
        }
    }
}
