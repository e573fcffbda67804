/*
 * Keeps a per-application text log of command names in a temporary file, starting empty each time
 * it is constructed. Each LogHistory call flushes immediately, so lines already written stay on
 * disk if the process dies. After Close, further logging is silently ignored, and Delete closes
 * the log before removing the file.
 */
using Autodesk.Catalyst.Components.Core.Win32;
using System.IO;
using Autodesk.Catalyst.Components.Core.Utility;

namespace Autodesk.Catalyst.Components.Infrastructure
{
    public class CommandHistoryLogger
    {
        StreamWriter mStreamWriter;
        string mFilePathName = string.Empty;
        public CommandHistoryLogger(string AppName)
        {
            TemporaryFile tmp = TemporaryFile.AcquireByPrefix(string.Format("{0}_CommandHistory", AppName));
            mFilePathName = (string)tmp;
            // Any file left at the acquired path is deleted, so the history starts empty.
            if (File.Exists(mFilePathName))
            {
                File.Delete(mFilePathName);
            }

            mStreamWriter = new StreamWriter(mFilePathName);
        }

        public void LogHistory(string commandName)
        {
            if (mStreamWriter != null)
            {
                mStreamWriter.WriteLine(commandName);
                mStreamWriter.Flush();
            }
        }

        public void Close()
        {
            if (mStreamWriter != null)
            {
                mStreamWriter.Flush();
                mStreamWriter.Close();
                mStreamWriter = null;
            }
        }

        public void Delete()
        {
            Close();
            File.Delete(mFilePathName);
        }

        public string LogFilePathName
        {
            get
            {
                return mFilePathName;
            }
        }
    }
}
