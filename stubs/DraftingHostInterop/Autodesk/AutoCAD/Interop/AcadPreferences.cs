// Stand-in for the drafting host's COM automation interop (the current release): the options of the application.
using Autodesk.AutoCAD.Interop.Common;

namespace Autodesk.AutoCAD.Interop
{
    public interface AcadPreferences
    {
        AcadPreferencesSystem System { get; }
        AcadPreferencesDisplay Display { get; }
        AcadPreferencesOpenSave OpenSave { get; }
        AcadPreferencesFiles Files { get; }
    }
}
