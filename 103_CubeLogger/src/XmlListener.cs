/*
 * Builds a test result XML document in memory from the tagged Trace lines and saves it to the file
 * after every message. The constructor writes a skeleton with System and Results nodes, and
 * environment lines fill System. A test-case start line adds a Testcase element, and later pass,
 * fail, bitmap and message lines are appended under the Testcase whose ID was last started.
 * Between re-run start and end lines, the same records go under a ReRun/Results node for that
 * round instead. So a test-case start line must come before its records, and a re-run start must
 * come before the test cases of that round.
 */
using System;
using System.Linq;
using System.Xml;
using System.Diagnostics;

namespace Cube.Logger
{
    public class XmlListener : TraceListener
    {
        /// <summary>
        /// Path passed to the constructor; every save overwrites this file.
        /// </summary>
        private string xmlFile = string.Empty;
        private XmlDocument xdoc;

        /// <summary>
        /// ID from the last test-case start line, used in every XPath that finds the Testcase to
        /// append to.
        /// </summary>
        private string curTestcaseID = string.Empty;
        private bool isReRun = false;
        private int reRunRound;

        /// <summary>
        /// The file name is also passed to TraceListener as the listener's name.
        /// </summary>
        public XmlListener(string fileName)
            : base(fileName)
        {
            xmlFile = fileName;
            xdoc = new XmlDocument();
            // The stylesheet href comes from the ResultXsl setting and is written as an
            // xml-stylesheet processing instruction.
            xdoc.LoadXml("<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n" +

                                "<?xml-stylesheet type=\"text/xsl\" href=\"" + RunTimeOutput.Settings.ResultXsl.Value + "\"?>\r\n" +

                                "<TestResult>\r\n" +
                                "    <System>\r\n" +
                                "        <Machine></Machine>\r\n" +
                                "        <OS></OS>\r\n" +
                                "        <Platform></Platform>\r\n" +
                                "        <UserName></UserName>\r\n" +
                                "        <StartTime></StartTime>\r\n" +
                                "        <EndTime></EndTime>\r\n" +
                                "    </System>\r\n" +
                                "    <Results/>                                                           \r\n" +
                                "</TestResult>");
            // Saving right away creates or overwrites the file before any message arrives.
            xdoc.Save(fileName);
        }
        public override void Write(string message)
        {
            // Partial writes are treated as whole lines, so each fragment is parsed on its own.
            WriteLine(message);

        }

        public override void WriteLine(string message)
        {
            LogToXml(message);
        }

        private void LogToXml(string message)
        {
            // Environment lines carry a sub-tag, e.g. "[TestEnviroment][UserName]u1" sets
            // System/UserName to "u1". The environment start and end markers do not begin with
            // this tag, match no branch, and only cause a save.
            if (message.StartsWith(TraceTag.TAG_TEST_ENVIRONMENT))
            {
                message = message.Replace(TraceTag.TAG_TEST_ENVIRONMENT, "");

                if (message.StartsWith(TraceTag.TAG_TEST_MACHINE))
                {
                    message = message.Replace(TraceTag.TAG_TEST_MACHINE, "");
                    xdoc.SelectSingleNode("TestResult/System/Machine").InnerText = message;
                }
                else if (message.StartsWith(TraceTag.TAG_TEST_START_TIME))
                {
                    message = message.Replace(TraceTag.TAG_TEST_START_TIME, "");
                    xdoc.SelectSingleNode("TestResult/System/StartTime").InnerText = message;
                }
                else if (message.StartsWith(TraceTag.TAG_TEST_OS))
                {
                    message = message.Replace(TraceTag.TAG_TEST_OS, "");
                    xdoc.SelectSingleNode("TestResult/System/OS").InnerText = message;
                }
                else if (message.StartsWith(TraceTag.TAG_TEST_PLATFORM))
                {
                    message = message.Replace(TraceTag.TAG_TEST_PLATFORM, "");
                    xdoc.SelectSingleNode("TestResult/System/Platform").InnerText = message;
                }
                else if (message.StartsWith(TraceTag.TAG_TEST_USER_NAME))
                {
                    message = message.Replace(TraceTag.TAG_TEST_USER_NAME, "");
                    xdoc.SelectSingleNode("TestResult/System/UserName").InnerText = message;
                }
            }
            else if (message.StartsWith(TraceTag.TAG_TESTCASE_START))
            {
                message = message.Replace(TraceTag.TAG_TESTCASE_START, "");
                // Trim strips surrounding whitespace, so the ID and the last field carry no
                // leading or trailing spaces or line breaks.
                string fullMsg = message.Replace(TraceTag.TAG_TESTCASE_START, "").Trim();
                string[] msgs = fullMsg.Split(new string[] { "||" }, StringSplitOptions.None);
                // Every record until the next test-case start goes to the Testcase with this ID.
                curTestcaseID = msgs[0];
                XmlElement testcase = xdoc.CreateElement("Testcase");
                XmlAttribute ID = xdoc.CreateAttribute("ID");
                XmlAttribute Author = xdoc.CreateAttribute("Author");
                XmlAttribute Catetory = xdoc.CreateAttribute("Category");
                XmlAttribute Description = xdoc.CreateAttribute("Description");
                XmlAttribute Method = xdoc.CreateAttribute("Method");
                ID.Value = msgs[0];
                Author.Value = msgs[1];
                Catetory.Value = msgs[2];
                Description.Value = msgs[3];
                Method.Value = msgs[4];
                testcase.Attributes.Append(ID);
                testcase.Attributes.Append(Author);
                testcase.Attributes.Append(Catetory);
                testcase.Attributes.Append(Description);
                testcase.Attributes.Append(Method);
                if (isReRun)
                {
                    // The Results node for this round is created by the re-run start branch, which
                    // must run first.
                    xdoc.SelectSingleNode("TestResult/ReRun/Results[@Round='" + reRunRound + "']").AppendChild(testcase);
                }
                else
                {
                    xdoc.SelectSingleNode("TestResult/Results").AppendChild(testcase);
                }
            }
            else if (message.StartsWith(TraceTag.TAG_TESTCASE_END))
            {
                // Adds PassCount and FailCount children, e.g. "[TestcaseEnd]3||1" yields PassCount
                // 3 and FailCount 1.
                message = message.Replace(TraceTag.TAG_TESTCASE_END, "");
                string[] msgs = message.Split(new string[] { "||" }, StringSplitOptions.None);
                XmlElement passcount = xdoc.CreateElement("PassCount");
                XmlElement failcount = xdoc.CreateElement("FailCount");
                passcount.InnerText = msgs[0];
                failcount.InnerText = msgs[1];
                XmlNode curNode = null;
                if (isReRun)
                {
                    // SelectSingleNode returns the first match in document order, so if two test
                    // cases in the same Results share an ID, records go to the earlier one.
                    curNode = xdoc.SelectSingleNode("TestResult/ReRun/Results[@Round='" + reRunRound + "']/Testcase[@ID='" + curTestcaseID + "']");
                }
                else
                {
                    curNode = xdoc.SelectSingleNode("TestResult/Results/Testcase[@ID='" + curTestcaseID + "']");
                }
                // The Testcase with the current ID must already exist in this Results node.
                curNode.AppendChild(passcount);
                curNode.AppendChild(failcount);
            }
            else if (message.StartsWith(TraceTag.TAG_TEST_END))
            {
                // The end time is stamped when the test end marker arrives, in the current
                // culture's date format.
                xdoc.SelectSingleNode("TestResult/System/EndTime").InnerText = System.DateTime.Now.ToString();
            }
            else if (message.StartsWith(TraceTag.TAG_TEST_INFO))
            {
                message = message.Replace(TraceTag.TAG_TEST_INFO, "");
                // Internal CUBE messages still start with [CUBE] once the type tag is removed, so
                // they are skipped; external and section messages are recorded.
                if (!message.StartsWith(TraceTag.TAG_CUBE))
                {
                    XmlElement info = xdoc.CreateElement("Info");
                    info.InnerText = message;
                    XmlNode curNode = null;
                    if (isReRun)
                    {
                        curNode = xdoc.SelectSingleNode("TestResult/ReRun/Results[@Round='" + reRunRound + "']/Testcase[@ID='" + curTestcaseID + "']");
                    }
                    else
                    {
                        curNode = xdoc.SelectSingleNode("TestResult/Results/Testcase[@ID='" + curTestcaseID + "']");
                    }
                    // Records that arrive before any matching Testcase exists are dropped.
                    if (curNode != null)
                        curNode.AppendChild(info);
                }
            }
            else if (message.StartsWith(TraceTag.TAG_TEST_ERROR))
            {
                // Error lines are recorded whether internal or not; an internal one keeps its
                // [CUBE] text, e.g. "[Error][CUBE]disk" stores "[CUBE]disk".
                message = message.Replace(TraceTag.TAG_TEST_ERROR, "");
                XmlElement error = xdoc.CreateElement("Error");
                error.InnerText = message;
                XmlNode curNode = null;
                if (isReRun)
                {
                    curNode = xdoc.SelectSingleNode("TestResult/ReRun/Results[@Round='" + reRunRound + "']/Testcase[@ID='" + curTestcaseID + "']");
                }
                else
                {
                    curNode = xdoc.SelectSingleNode("TestResult/Results/Testcase[@ID='" + curTestcaseID + "']");
                }
                if (curNode != null)
                    curNode.AppendChild(error);
            }
            else if (message.StartsWith(TraceTag.TAG_TEST_DEBUG))
            {
                message = message.Replace(TraceTag.TAG_TEST_DEBUG, "");
                // Same filter as Info: internal debug lines stay out of the XML.
                if (!message.StartsWith(TraceTag.TAG_CUBE))
                {
                    XmlElement debug = xdoc.CreateElement("Debug");
                    debug.InnerText = message;
                    XmlNode curNode = null;
                    if (isReRun)
                    {
                        curNode = xdoc.SelectSingleNode("TestResult/ReRun/Results[@Round='" + reRunRound + "']/Testcase[@ID='" + curTestcaseID + "']");
                    }
                    else
                    {
                        curNode = xdoc.SelectSingleNode("TestResult/Results/Testcase[@ID='" + curTestcaseID + "']");
                    }
                    if (curNode != null)
                        curNode.AppendChild(debug);
                }
            }
            else if (message.StartsWith(TraceTag.TAG_TEST_HIGHLIGHT))
            {
                message = message.Replace(TraceTag.TAG_TEST_HIGHLIGHT, "");
                if (!message.StartsWith(TraceTag.TAG_CUBE))
                {
                    XmlElement highlight = xdoc.CreateElement("Highlight");
                    highlight.InnerText = message;
                    XmlNode curNode = null;
                    if (isReRun)
                    {
                        curNode = xdoc.SelectSingleNode("TestResult/ReRun/Results[@Round='" + reRunRound + "']/Testcase[@ID='" + curTestcaseID + "']");
                    }
                    else
                    {
                        curNode = xdoc.SelectSingleNode("TestResult/Results/Testcase[@ID='" + curTestcaseID + "']");
                    }
                    // Unlike the Info and Debug branches, the node is used without a null check,
                    // so a Testcase must already exist.
                    curNode.AppendChild(highlight);
                }
            }
            else if (message.StartsWith(TraceTag.TAG_TEST_BITMAP))
            {
                // Each bitmap path line adds one Bitmap element, so a compare failure adds two or
                // three in a row.
                message = message.Replace(TraceTag.TAG_TEST_BITMAP, "");
                XmlElement highlight = xdoc.CreateElement("Bitmap");
                highlight.InnerText = message;
                XmlNode curNode = null;
                if (isReRun)
                {
                    curNode = xdoc.SelectSingleNode("TestResult/ReRun/Results[@Round='" + reRunRound + "']/Testcase[@ID='" + curTestcaseID + "']");
                }
                else
                {
                    curNode = xdoc.SelectSingleNode("TestResult/Results/Testcase[@ID='" + curTestcaseID + "']");
                }
                curNode.AppendChild(highlight);
            }
            else if (message.StartsWith(TraceTag.TAG_TEST_PASS))
            {
                // Pass messages become Pass elements in the current Testcase; they carry no [CUBE]
                // marker, so no filter applies.
                message = message.Replace(TraceTag.TAG_TEST_PASS, "");
                XmlElement passInfo = xdoc.CreateElement("Pass");
                passInfo.InnerText = message;
                XmlNode curNode = null;
                if (isReRun)
                {
                    curNode = xdoc.SelectSingleNode("TestResult/ReRun/Results[@Round='" + reRunRound + "']/Testcase[@ID='" + curTestcaseID + "']");
                }
                else
                {
                    curNode = xdoc.SelectSingleNode("TestResult/Results/Testcase[@ID='" + curTestcaseID + "']");
                }
                if (curNode != null)
                    curNode.AppendChild(passInfo);
            }
            else if (message.StartsWith(TraceTag.TAG_TEST_FAIL))
            {
                message = message.Replace(TraceTag.TAG_TEST_FAIL, "");
                XmlElement failInfo = xdoc.CreateElement("Fail");
                failInfo.InnerText = message;
                XmlNode curNode = null;
                if (isReRun)
                {
                    curNode = xdoc.SelectSingleNode("TestResult/ReRun/Results[@Round='" + reRunRound + "']/Testcase[@ID='" + curTestcaseID + "']");
                }
                else
                {
                    curNode = xdoc.SelectSingleNode("TestResult/Results/Testcase[@ID='" + curTestcaseID + "']");
                }
                // Requires an existing Testcase, as with Highlight and Bitmap.
                curNode.AppendChild(failInfo);
                xdoc.Save(xmlFile);
            }
            else if (message.StartsWith(TraceTag.TAG_TEST_RERUN_START))
            {
                isReRun = true;
                message = message.Replace(TraceTag.TAG_TEST_RERUN_START, "");
                // A round that fails to parse leaves reRunRound at 0.
                int.TryParse(message, out reRunRound);
                // The ReRun container is created once and shared by all rounds.
                if (xdoc.SelectSingleNode("TestResult/ReRun") == null)
                {
                    xdoc.SelectSingleNode("TestResult").AppendChild(xdoc.CreateElement("ReRun"));
                }
                // There is one Results node per round number, e.g. round 2 gives
                // ReRun/Results[@Round='2']. Repeating a round reuses its node, so its test cases
                // collect together.
                if (xdoc.SelectSingleNode("TestResult/ReRun/Results[@Round='" + reRunRound + "']") == null)
                {
                    XmlElement results = xdoc.CreateElement("Results");
                    XmlAttribute round = xdoc.CreateAttribute("Round");
                    round.Value = reRunRound.ToString();
                    results.Attributes.Append(round);
                    xdoc.SelectSingleNode("TestResult/ReRun").AppendChild(results);
                }
            }
            else if (message.StartsWith(TraceTag.TAG_TEST_RERUN_END))
            {
                // Later records go back to the top-level Results; reRunRound keeps its value until
                // the next re-run start.
                isReRun = false;
                message = message.Replace(TraceTag.TAG_TEST_RERUN_END, "");
            }
            // The whole document is rewritten after every message, including ones that match no
            // branch.
            xdoc.Save(xmlFile);
        }

    }
}
