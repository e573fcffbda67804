// Stand-in for the drafting host's COM automation interop (the current release): the system options.
namespace Autodesk.AutoCAD.Interop.Common
{
    public interface AcadPreferencesSystem
    {
        bool ShowWarningMessages { get; set; }
        bool EnableStartupDialog { get; set; }
    }
}
