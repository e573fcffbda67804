/*
 * Writes a plain-text transfer report into the user's temp folder. The caller builds it with a
 * file name and version text, then calls SetSrcDestLocationByType once for the source and once for
 * the destination. Next it calls WriteHeader, which opens the file and writes the header. It then
 * calls WriteLibraryStatus once per library and finally WriteSummary. AutoFlush is off, so text
 * may reach disk only at WriteSummary's Flush or Dispose's Close. Every write swallows its own
 * exceptions, so a failed write leaves the log short instead of stopping the transfer.
 */
using System;
using System.IO;
using System.Collections.Specialized;
using System.Threading;

namespace TransferUtility
{
    /// <summary>
    /// write a log for transfer data
    /// </summary>
    /// 
    class LogUtil:  IDisposable
    {
        /// <summary>
        /// The type of source and destination
        /// </summary>
        public enum SrcDestType {
            eDC,         //DC
            eRC          //Server
        }
        private const string VS_STR = "Autodesk Vault Server";
        private const string DC_STR = "Inventor Desktop Content";
        private const string TRAN_SUCCESS = "Transfer Successful.";
        private const string TRAN_FAILED = "Transfer Failed.";
        /// <summary>
        /// Created lazily by WriteHeader. It is null before that and again after Dispose, so the
        /// other write methods depend on WriteHeader having run first.
        /// </summary>
        private StreamWriter m_sw;
        private string m_logFilePath;
        private string m_inventorVersion;
        private SrcDestType m_sourceType;
        private SrcDestType m_destType;
        /// <summary>
        /// Both location fields are always printed by WriteHeader; one never set prints as empty
        /// text, because string.Format renders null as empty.
        /// </summary>
        private string m_DCDBLocation;
        private string m_VSServerName;

        public LogUtil(string fileName, string invVersion)
        {
            // The file name is joined to the temp folder, so "transfer.log" becomes "<temp
            // folder>\transfer.log".
            m_logFilePath = Path.Combine(Path.GetTempPath(), fileName);
            m_inventorVersion = invVersion;
        }

        public void Dispose()
        {
            // Clearing the writer after closing makes any later Dispose call do nothing.
            if (m_sw != null)
            {
                m_sw.Close();
                m_sw = null;
            }
        }
        public string LogFilePath
        {
            get { return m_logFilePath; }
        }

        /// <summary>
        /// decide the source and destination type
        /// </summary>
        /// <param name="target"></param>
        /// <param name="type"></param>
        /// <param name="location"></param>
        public void SetSrcDestLocationByType(TransferCommand.Target target, SrcDestType type, string location)
        {
            // The type decides which location field receives the string, and the target decides
            // which role records the type. For example, (eSource, eDC, path) stores the path and
            // marks the source as desktop content.
            if( type == LogUtil.SrcDestType.eDC )
                m_DCDBLocation = location;
            else
                m_VSServerName = location;

            if( target == TransferCommand.Target.eSource )
                m_sourceType = type;
            else
                m_destType = type;
        }

        /// <summary>
        /// write the log file header
        /// </summary>
        public void WriteHeader()
        {
            try
            {
                if (m_sw == null)
                {
                    // File.CreateText overwrites any existing file of the same name. A second
                    // WriteHeader call reuses the open writer and appends another header.
                    m_sw = File.CreateText(m_logFilePath);
                    m_sw.AutoFlush = false;
                }
                m_sw.WriteLine( string.Format("-----Content Center {0} Library Transfer {1}-----{2}", 
                    m_inventorVersion, DateTime.Now.ToString("d", Thread.CurrentThread.CurrentCulture), Environment.NewLine) );

                // Any value other than eRC gets the desktop label, so a role never set keeps the
                // enum default eDC and prints as desktop content.
                string strSrcType = (m_sourceType == LogUtil.SrcDestType.eRC) ? VS_STR : DC_STR;
                string strDestType = (m_destType == LogUtil.SrcDestType.eRC) ? VS_STR : DC_STR;
                m_sw.WriteLine(string.Format("Transfer from {0} to {1}", strSrcType, strDestType));
                m_sw.WriteLine(string.Format("Desktop Content Location of Libraries: {0}", m_DCDBLocation));
                m_sw.WriteLine(string.Format("Vault Server: {0}{1}", m_VSServerName, Environment.NewLine) );
                m_sw.WriteLine(string.Format("Transferred Libraries: {0}", Environment.NewLine) );

                 


            }
            catch { }
        }
        /// <summary>
        /// write the log of single library
        /// </summary>
        /// <param name="libName"></param>
        /// <param name="success"></param>
        /// <param name="libStatusMsgs"></param>
        public void WriteLibraryStatus(string libName, bool success, StringCollection libStatusMsgs)
        {
            try
            {
                // Needs WriteHeader first; with a null writer the exception is swallowed and
                // nothing is written for this library.
                m_sw.WriteLine(libName);
                m_sw.WriteLine(success ? TRAN_SUCCESS : TRAN_FAILED);
                foreach (string msg in libStatusMsgs)
                {
                    m_sw.WriteLine(msg);
                }
                m_sw.WriteLine();
            }
            catch { }
        }

        /// <summary>
        /// write the statistic summary of the transfer
        /// </summary>
        public void WriteSummary(int total, int success, int failed)
        {
            try
            {
                m_sw.WriteLine("-----Transfer Summary-----");
                // The counts are printed as given and are not checked to add up; for example, (5,
                // 3, 2) reports 5 processed, 3 transferred and 2 failed.
                m_sw.WriteLine("{0} libraries has been processed out of which {1} library(ies) successfully transferred, {2} library(ies) failed.", total.ToString(), success.ToString(), failed.ToString());
                m_sw.Flush();
            }
            catch { }
        }
    }
}
