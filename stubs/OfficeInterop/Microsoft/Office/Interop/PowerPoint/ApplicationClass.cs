// Stand-in for PowerPoint's automation interop: the class that starts the program.
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.PowerPoint
{
    public class ApplicationClass : Application
    {
        // REGDB_E_CLASSNOTREG: the program is not installed on this machine.
        public ApplicationClass()
        {
            throw new COMException("Class not registered", unchecked((int)0x80040154));
        }
    }
}
