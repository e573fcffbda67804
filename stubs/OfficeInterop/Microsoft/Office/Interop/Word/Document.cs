// Stand-in for Word's automation interop: an open document. Printing writes a line for the document on the console.
using System;

namespace Microsoft.Office.Interop.Word
{
    public class Document
    {
        private readonly Application m_application;

        internal Document(Application application, string fullName)
        {
            m_application = application;
            FullName = fullName;
            PageSetup = new PageSetup();
        }

        public string FullName { get; private set; }
        public PageSetup PageSetup { get; private set; }

        public void PrintOut(bool Background, int Copies)
        {
            Console.WriteLine("Word printed {0}: {1} copies on '{2}', {3}", FullName, Copies, m_application.ActivePrinter,
                PageSetup.Orientation == WdOrientation.wdOrientLandscape ? "landscape" : "portrait");
        }

        public void Close(WdSaveOptions SaveChanges)
        {
        }
    }
}
