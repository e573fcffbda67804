/*
 * Holds the outcome of a transfer run: an overall success, failure or cancel result, total,
 * succeeded and failed library counts, and the log file path. These are exposed through plain
 * get/set properties with no validation.
 */
namespace TransferUtility
{
    public class RunResult
    {
        #region members
        
        /// <summary>
        /// Until a caller sets Result, m_result holds eSuccess, because it is the enum's first,
        /// zero-valued member.
        /// </summary>
        public enum TransferResult { eSuccess, eFail, eCancel};
        
        TransferResult m_result;
        int m_numTotalLibs;
        int m_numSuccessedLibs;
        int m_numFailedLibs;
        string m_logFilePath;
        #endregion

        #region Properties

        public int NumTotal
        {
            get { return m_numTotalLibs; }
            set { m_numTotalLibs = value; }
        }

        public TransferResult Result
        {
            get { return m_result; }
            set { m_result = value; }
        }

        public int NumSuccess
        {
            get { return m_numSuccessedLibs; }
            set { m_numSuccessedLibs = value; }
        }

        public int NumFailed
        {
            get { return m_numFailedLibs; }
            set { m_numFailedLibs = value; }
        }

        public string LogFilePath
        {
            get { return m_logFilePath; }
            set { m_logFilePath = value; }
        }
        #endregion
    }
}
