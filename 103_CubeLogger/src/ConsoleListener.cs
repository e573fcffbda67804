/*
 * Formats the tagged lines that DefaultLogger sends through Trace for console display. WriteLine
 * picks the first branch whose TraceTag prefix matches the message, rewrites the text or sets a
 * console color, then strips the [CUBE] markers, writes the line and resets the color. The re-run
 * round is kept in a field so the re-run end line can print it.
 */
using System;
using System.Diagnostics;



namespace Cube.Logger
{
    public class ConsoleListener : ConsoleTraceListener
    {
        /// <summary>
        /// Round parsed from the last re-run start line; the re-run end line carries no number and
        /// prints this value.
        /// </summary>
        private int round = 0;
        public override void WriteLine(string message)
        {

            // Expects the five fields written by DefaultLogger.LogTestcaseStart joined by "||";
            // fewer than five fields would make the msgs[4] access throw.
            if (message.StartsWith(TraceTag.TAG_TESTCASE_START))
            {
                Console.ForegroundColor = ConsoleColor.Yellow;
                // Replace removes every occurrence of the tag, not only the prefix, so the same
                // text inside the message body is removed too.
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
                Console.ForegroundColor = ConsoleColor.Yellow;
                message = message.Replace(TraceTag.TAG_TESTCASE_END, "");
                string[] msgs = message.Split(new string[] { "||" }, StringSplitOptions.None);
                message = string.Format("Pass count: {0}\r\nFailure count: {1}\r\n", msgs[0], msgs[1]);
            }
            else if (message.StartsWith(TraceTag.TAG_TEST_RERUN_START))
            {
                message = message.Replace(TraceTag.TAG_TEST_RERUN_START, "");
                // A round that fails to parse leaves round at 0, e.g. "[TestReRunStart]abc" prints
                // Round 0.
                int.TryParse(message, out round);
                message = string.Format("-----------------Re-Run Start: Round {0}-----------------\r\n",
                                         round);
            }
            else if (message.StartsWith(TraceTag.TAG_TEST_RERUN_END))
            {
                message = string.Format("-----------------Re-Run End: Round {0}-------------------\r\n",
                                         round);
            }
            else if (message.StartsWith(TraceTag.TAG_TEST_INFO))
            {
                message = message.Replace(TraceTag.TAG_TEST_INFO, "");
            }
            else if (message.StartsWith(TraceTag.TAG_TEST_DEBUG))
            {
                // A debug line "[Debug][CUBE]x" turns dark green, loses the type tag here and the
                // [CUBE] marker below, and prints "x".
                Console.ForegroundColor = ConsoleColor.DarkGreen;
                message = message.Replace(TraceTag.TAG_TEST_DEBUG, "");
            }
            else if (message.StartsWith(TraceTag.TAG_TEST_ERROR))
            {
                Console.ForegroundColor = ConsoleColor.Red;
                message = message.Replace(TraceTag.TAG_TEST_ERROR, "");
            }
            else if (message.StartsWith(TraceTag.TAG_TEST_HIGHLIGHT))
            {
                Console.ForegroundColor = ConsoleColor.Yellow;
                message = message.Replace(TraceTag.TAG_TEST_HIGHLIGHT, "");
            }
            else if (message.StartsWith(TraceTag.TAG_TEST_ENVIRONMENT_START) || message.StartsWith(TraceTag.TAG_TEST_ENVIRONMENT_END))
            {
                // Environment start and end markers print as blank lines; the environment detail
                // lines between them fall to the next branch.
                message = "";
            }
            else if (message.StartsWith(TraceTag.TAG_TEST_ENVIRONMENT))
            {
                message = message.Replace(TraceTag.TAG_TEST_ENVIRONMENT, "");
            }
            else if (message.StartsWith(TraceTag.TAG_TEST_START) || message.StartsWith(TraceTag.TAG_TEST_END))
            {
                // Test start and end markers print nothing, and no color was set on this path
                // before returning.
                return;
            }
            else if (message.StartsWith(TraceTag.TAG_INTERNAL_EXCEPTION))
            {
                message = message.Replace(TraceTag.TAG_INTERNAL_EXCEPTION, "");
            }

            // Lines with no matching branch, such as [Pass], [Fail] or [Bitmap] lines, reach here
            // with their tag still in place.
            message = message.Replace(TraceTag.TAG_CUBE, "");
            base.WriteLine(message);
            Console.ResetColor();
        }

    }
}
