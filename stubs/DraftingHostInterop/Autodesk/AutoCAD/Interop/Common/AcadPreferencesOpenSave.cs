// Stand-in for the drafting host's COM automation interop (the current release): the open and save options.
namespace Autodesk.AutoCAD.Interop.Common
{
    public interface AcadPreferencesOpenSave
    {
        bool ShowProxyDialogBox { get; set; }
        bool FullCRCValidation { get; set; }
    }
}
