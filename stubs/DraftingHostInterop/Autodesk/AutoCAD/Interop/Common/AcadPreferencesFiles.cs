// Stand-in for the drafting host's COM automation interop (the current release): the file options.
namespace Autodesk.AutoCAD.Interop.Common
{
    public interface AcadPreferencesFiles
    {
        string AltFontFile { get; set; }
    }
}
