// Stand-in for the drafting host's COM automation interop (the current release): the application object.
using System.Runtime.InteropServices;

namespace Autodesk.AutoCAD.Interop
{
    public class AcadApplicationClass
    {
        // REGDB_E_CLASSNOTREG: the drafting host is not installed on this machine.
        public AcadApplicationClass()
        {
            throw new COMException("Class not registered", unchecked((int)0x80040154));
        }

        public IAcadApplication Application { get; private set; }
    }
}
