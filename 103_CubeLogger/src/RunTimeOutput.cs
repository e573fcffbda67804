using System;
using System.Linq;
using System.Diagnostics;
using System.Reflection;
using Cube.Configurator;
using System.Drawing;

namespace Cube.Logger
{
    /// <summary>
    /// Class relates to QA report
    /// </summary>
    public class RunTimeOutput
    {
        /// <summary>
        /// Set before the output call, so it is updated even if that call throws.
        /// </summary>
        private static string currentTestCaseId = null;

        /// <summary>
        /// All static calls forward here; replacing it sends every later message to the new logger.
        /// </summary>
        public static ILogging OutputObject { get; set; }

        static RunTimeOutput()
        {
            // Create default output
            DefaultLogger = new DefaultLogger();
            // Output is always available before LoadLogger runs.
            OutputObject = DefaultLogger;
        }

        /// <summary>
        /// Default logger that outputs all CUBE messages
        /// </summary>
        public static ILogging DefaultLogger { get; private set; }

        /// <summary>
        /// Get Current Test Case Id
        /// </summary>
        public static string CurrentTestCaseId
        {
            get { return currentTestCaseId; }
        }

        /// <summary>
        /// Internal CUBE log
        /// </summary>
        /// <param name="iType">the log type</param>
        /// <param name="info">the content</param>
        public static void Log(InfoType iType, string info)
        {
            OutputObject.Log(iType, info);
        }

        /// <summary>
        /// Log internal exception
        /// </summary>
        /// <param name="info">the content</param>
        public static void Log_InternalException(string info)
        {
            OutputObject.Log_InternalException(info);
        }

        /// <summary>
        /// Log messages different types
        /// </summary>
        /// <param name="iType">info type, shows different color on dashboard listener</param>
        /// <param name="info">message</param>
        public static void Log_External(InfoType iType, string info)
        {
            OutputObject.Log_External(iType, info);
        }

        /// <summary>
        /// Log Fail
        /// </summary>
        /// <param name="msg">the fail message</param>
        public static void LogFail(string msg)
        {
            OutputObject.LogFail(msg);
        }

        /// <summary>
        /// Log Pass
        /// </summary>
        /// <param name="msg">the pass message</param>
        public static void LogPass(string msg)
        {
            OutputObject.LogPass(msg);
        }

        /// <summary>
        /// Log screen bitmap to the specified file
        /// </summary>
        /// <param name="fileName">the specified file</param>
        /// To create the bitmap for compare
        public static void LogScreenBitmap(string fileName)
        {
            // Bitmap, image and test-case start failures are turned into log entries instead of
            // being thrown.
            try
            {
                OutputObject.LogScreenBitmap(fileName);
            }
            catch (Exception ex)
            {
                OutputObject.LogException(ex);
            }
        }

        /// <summary>
        /// Normally used to output the fail bitmap
        /// </summary>
        /// <param name="sBaselineBmp">The Baseline bitmap created manually</param>
        /// <param name="sActualBmp">The bitmap we got from our Actual Output</param>
        /// To Trace the fail bmp during the bitmap capature
        public static void LogBmpCompareFail(string sBaselineBmp, string sActualBmp)
        {
            try
            {
                OutputObject.LogBmpCompareFail(sBaselineBmp, sActualBmp);
            }
            catch (Exception ex)
            {
                OutputObject.LogException(ex);
            }
        }

        /// <summary>
        /// Log Bitmap has different scenario
        /// </summary>
        /// <param name="sBaselineBmp">The Baseline bitmap created manually</param>
        /// <param name="sActualBmp">The bitmap we got from our Actual Output</param>
        /// <param name="sResultBmp">The bitmap shows the compare result</param>
        /// To Trace bitmap for QA report
        public static void LogBmpCompareFail(string sBaselineBmp, string sActualBmp, string sResultBmp)
        {
            try
            {
                OutputObject.LogBmpCompareFail(sBaselineBmp, sActualBmp, sResultBmp);
            }
            catch (Exception ex)
            {
                OutputObject.LogException(ex);
            }
        }
        

        /// <summary>
        /// Normally used for stored the Test Case information and log the start of test case
        /// </summary>
        /// <param name="caseID">Case ID</param>
        /// <param name="caseAuthor">Current Author</param>
        /// <param name="caseCategory">Current Category</param>
        /// <param name="caseDescription">Current Description</param>
        /// <param name="caseMethod">Current Method</param>
        public static void LogTestcaseStart(string caseID, string caseAuthor, string caseCategory, string caseDescription, string caseMethod)
        {
            try
            {
                currentTestCaseId = caseID;
                OutputObject.LogTestcaseStart(caseID, caseAuthor, caseCategory, caseDescription, caseMethod);
            }
            catch (Exception ex)
            {                
                OutputObject.LogException(ex);
            }
        }

        /// <summary>
        /// Normally used to log each test result
        /// </summary>
        /// <param name="passCount">the current passCount</param>
        /// <param name="failCount">the current failCount</param>
        public static void LogTestcaseEnd(int passCount, int failCount)
        {
            OutputObject.LogTestcaseEnd(passCount, failCount);
        }

        /// <summary>
        /// Normally used for logging start of testcase
        /// </summary>
        public static void LogTestStart()
        {
            OutputObject.LogTestStart();
        }

        /// <summary>
        /// Normally used for logging end of testcase
        /// </summary>
        public static void LogTestEnd()
        {
            OutputObject.LogTestEnd();
        }

        /// <summary>
        /// Normally used for logging test re-run start
        /// </summary>
        /// <param name="round">the current round of re-run</param>
        /// Re-run the test since some scenario is not stability.
        public static void LogReRunStart(int round)
        {
            OutputObject.LogReRunStart(round);
        }

        /// <summary>
        /// Normally used for logging test re-run end
        /// </summary>
        /// Re-run the test since some scenario is not stability.
        public static void LogReRunEnd()
        {
            OutputObject.LogReRunEnd();
        }

        /// <summary>
        /// Log test environment
        /// </summary>
        public static void LogTestEnvironment()
        {
            OutputObject.LogTestEnvironment();
        }

        /// <summary>
        /// embedding an image (typically a screenshot)
        /// </summary>
        /// <param name="infoType">a type of Log Info</param>
        /// <param name="attachmentName">the image caption</param>
        /// <param name="image">the image instance</param>
        /// Embedded the image to QA report
        public static void EmbedImage(InfoType infoType, string attachmentName, Image image)
        {
            try
            {
                OutputObject.EmbedImage(infoType, attachmentName, image);
            }
            catch (Exception ex)
            {               
                OutputObject.LogException(ex);
            }
        }

        /// <summary>
        /// Get the exception text created with current exception
        /// </summary>
        /// <param name="e">current exeption information</param>
        /// <returns>the string starts with exception type and return the exception text</returns>
        public static string GetExceptionText(Exception e)
        {
            // For example, ArgumentException with an inner IOException gives "ArgumentException
            // \r\nmsg" followed by "IOException (L1)\r\ninner", each level ending in a newline.
            return GetExceptionText(e, 0) + Environment.NewLine;
        }


        /// <summary>
        /// Get the exception text created with current exception
        /// </summary>
        /// <param name="e">current exeption information</param>
        /// <param name="level">the level of the exception</param>
        /// <returns>the string starts with exception type and return the exception text</returns>
        private static string GetExceptionText(Exception e, int level)
        {
            string msgLevel = (level == 0) ? "" : "(L" + level + ")";
            // A level-0 exception still gets a space after its type name.
            string err = e.GetType().Name + " " + msgLevel + Environment.NewLine + e.Message;
            if (e.InnerException != null)
            {
                level++;
                err += GetExceptionText(e.InnerException, level);
            }

            return err + Environment.NewLine;
        }

        /// <summary>
        /// Log exception
        /// </summary>
        /// <param name="exception">test exception</param>
        public static void LogException(Exception exception)
        {
            OutputObject.Log(InfoType.Error, GetExceptionText(exception));
        }

        /// <summary>
        /// Start logging a section, this section will appear in the output summary
        /// </summary>
        /// <param name="sectionName">The name of the section</param>
        /// <param name="sectionText">The text that will be diplayes as the section header</param>
        /// Two options to log the section
        public static void StartSection(string sectionName, string sectionText)
        {
            OutputObject.StartSection(sectionName, sectionText);
        }

        /// <summary>
        /// This will close the section of the name you want to totally log within the section
        /// </summary>
        /// <param name="sectionName">The name of the section</param>
        public static void StopSection(string sectionName)
        {
            OutputObject.StopSection(sectionName);
        }

        /// <summary>
        /// Embed XML into the log
        /// </summary>
        /// <param name="section">The section name that embedded xml must be outputed</param>
        /// <param name="attachmentName">The attachment name</param>
        /// <param name="xml">The xml contents</param>
        public static void EmbedXml(string section, string attachmentName, string xml)
        {
            OutputObject.EmbedXml(section, attachmentName, xml);
        }

        /// <summary>
        /// Every class in the assembly that implements ILogging is created in turn, and the last
        /// one wins.
        /// </summary>
        public static void LoadLogger(Assembly asm)
        {
            Type infc = typeof(ILogging);
            foreach (Type t in asm.GetTypes())
            {
                // Interfaces and abstract types also pass this check, so they are skipped here.
                if (infc.IsAssignableFrom(t) && !t.IsInterface && !t.IsAbstract){
                    // Needs a public parameterless constructor; otherwise CreateInstance throws.
                    ILogging logger = asm.CreateInstance(t.FullName) as ILogging;
                    if (logger == null)
                    {
                        throw new NullReferenceException("ILogger instance not created");
                    }                    
                    OutputObject = logger;
                }
            }
        }

        public class Settings
        {
            public static readonly ConfigValue<bool> EnableCubeLog         = Config.Setting<bool>("Logging", "EnableCubeLog", true);

            /// <summary>
            /// Checked with string Contains against the enum name, so a setting like "Information"
            /// also allows Info.
            /// </summary>
            public static readonly ConfigValue<string> AllowedCubeLogType = Config.Setting<string>("Logging", "AllowedCubeLogType", "Debug|Info|Error|Highlight");

            public static readonly ConfigValue<string> AllowedProjectLogType = Config.Setting<string>("Logging", "AllowedProjectLogType", "Debug|Info|Error|Highlight");

            public static readonly ConfigValue<bool> ShowTimeStamp = Config.Setting<bool>("Logging", "ShowTimeStamp", true);

            public static readonly ConfigValue<string> ResultXsl = Config.Setting<string>("Logging", "ResultXsl", "result.xsl");

            public static readonly ConfigValue<bool> LogImages = Config.Setting<bool>("Logging", "LogImages", false);
        }
    }
}
