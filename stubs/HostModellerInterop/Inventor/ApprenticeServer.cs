// Stand-in for the host modeller's interop: the Apprentice server (reads host files without the host running).
using System;

namespace Inventor
{
    public class ApprenticeServer
    {
        public ApprenticeServer()
        {
            SoftwareVersion = new SoftwareVersion();
            HelpManager = new HelpManager();
            FileManager = new FileManager();
            FileOptions = new FileOptions(this);
        }

        public SoftwareVersion SoftwareVersion { get; private set; }
        public HelpManager HelpManager { get; private set; }
        public FileManager FileManager { get; private set; }
        public FileOptions FileOptions { get; private set; }

        // The host runs in US English.
        public int Locale { get { return 1033; } }

        // Where the host is "installed": the setting HOST_MODELLER_INSTALL_PATH, else the program's own folder.
        public string InstallPath
        {
            get { return System.Environment.GetEnvironmentVariable("HOST_MODELLER_INSTALL_PATH") ?? AppDomain.CurrentDomain.BaseDirectory; }
        }

        public ApprenticeServerDocument Open(string FullFileName)
        {
            Document document = Document.Load(FullFileName);
            ApprenticeServerDocument result = document.DocumentType == DocumentTypeEnum.kDrawingDocumentObject
                ? new ApprenticeServerDrawingDocument() : new ApprenticeServerDocument();
            result.Document = document;
            return result;
        }

        public void Close()
        {
        }
    }
}
