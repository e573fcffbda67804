// Stand-in for the drafting host's COM automation interop (the current release): the running application.
using Autodesk.AutoCAD.Interop.Common;

namespace Autodesk.AutoCAD.Interop
{
    public interface IAcadApplication
    {
        bool Visible { get; set; }
        AcadPreferences Preferences { get; }
        AcadDocument ActiveDocument { get; }
        AcadDocuments Documents { get; }
        void Quit();
    }
}
