// Stand-in for Word's automation interop: the open documents.
using System.IO;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Word
{
    public class Documents
    {
        private readonly Application m_application;

        internal Documents(Application application)
        {
            m_application = application;
        }

        public Document Open(string FileName, bool ConfirmConversions, bool ReadOnly)
        {
            if (!File.Exists(FileName))
                throw new COMException("This file could not be found. (" + FileName + ")");
            return new Document(m_application, Path.GetFullPath(FileName));
        }
    }
}
