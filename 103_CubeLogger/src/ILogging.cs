using System;

namespace Cube.Logger
{
    /// <summary>
    /// Log levels to be supported by all loggers.
    /// </summary>
    public enum InfoType
    {
        /// <summary>
        /// For regular output infomation. 
        /// </summary>
        Info = 1,

        /// <summary>
        /// For critical messages in the test.
        /// </summary>
        Error = 2,

        /// <summary>
        /// For messages intended to help in test maintenance sessions.
        /// </summary>
        Debug = 3,

        /// <summary>
        /// A new heading, or something that must be really obvious in the log.
        /// </summary>
        Highlight = 4,

        /// <summary>
        /// Output one test execution step
        /// </summary>
        Step = 5,

        /// <summary>
        /// Output one screen defect information, which describes the defect of the UI
        /// </summary>
        Defect = 6,

        /// <summary>
        /// Output performance testing result
        /// </summary>
        Performance =7
    };


    /// <summary>
    /// Common contract every logger implements, so test code can log without knowing where the
    /// output goes. The interface holds no state, so each implementation decides how calls are
    /// stored, ordered and nested.
    /// </summary>
    public interface ILogging
    {
        /// <summary>
        /// The level selects one of the InfoType values 1 to 7. Values outside that range are not
        /// defined by the enum, so it is up to each implementation how it handles them.
        /// </summary>
        void Log(InfoType iType, string info);

        /// <summary>
        /// Records an exception raised inside the logging or test framework itself. Only a message
        /// string is taken, so there is no stack trace unless the caller puts it in the text.
        /// </summary>
        void Log_InternalException(string info);

        /// <summary>
        /// Same level and text shape as Log, kept as a separate member so each implementation can
        /// treat messages from outside the framework differently.
        /// </summary>
        void Log_External(InfoType iType, string info);

        /// <summary>
        /// Takes the exception object itself rather than text, so an implementation can record its
        /// type, message and inner exceptions.
        /// </summary>
        void LogException(Exception exception);

        /// <summary>
        /// Log failed information
        /// </summary>
        void LogFail(string msg);

        /// <summary>
        /// Log passed information
        /// </summary>
        void LogPass(string msg);

        /// <summary>
        /// Log screen bitmap
        /// </summary>
        void LogScreenBitmap(string fileName);

        /// <summary>
        /// Log compare failed bitmaps
        /// </summary>
        void LogBmpCompareFail(string sBaselineBmp, string sActualBmp);

        /// <summary>
        /// Log compare failed bitmaps attach with result bitmap
        /// </summary>
        void LogBmpCompareFail(string sBaselineBmp, string sActualBmp, string sResultBmp);


        /// <summary>
        /// Log the automated testcase starting information, including TestCaseID, author, etc
        /// </summary>
        void LogTestcaseStart(string caseID,
                                    string caseAuthor,
                                    string caseCategory,
                                    string caseDescription,
                                    string caseMethod);

        /// <summary>
        /// Log the automated testcase end information, including how many steps passed or failed
        /// </summary>
        void LogTestcaseEnd(int passCount, int failCount);

        /// <summary>
        /// Log test start information
        /// </summary>
        void LogTestStart();

        /// <summary>
        /// Log test end information
        /// </summary>
        void LogTestEnd();

        /// <summary>
        /// Log round start information for a rerun round
        /// </summary>
        void LogReRunStart(int round);

        /// <summary>
        /// Log round end information
        /// </summary>
        void LogReRunEnd();

        /// <summary>
        /// Log test environment information
        /// </summary>
        void LogTestEnvironment();

        /// <summary>
        /// This API embeds an image to the test results. For screenshot log, this API should be called to embed the image to results
        /// </summary>
        void EmbedImage(InfoType infoType, string name, System.Drawing.Image image);

        /// <summary>
        /// Start the log section
        /// </summary>
        void StartSection(string sectionName, string sectionText);

        /// <summary>
        /// Stop the log section
        /// </summary>
        void StopSection(string sectionName);

        /// <summary>
        /// Embed xml fragment to one section in the xml document
        /// </summary>
        void EmbedXml(string section, string attachmentName, string xml);
    }
}
